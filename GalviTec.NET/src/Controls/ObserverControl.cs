/*
 * Lists the observers held by the engine's observer manager and lets the user add, place, edit,
 * rename, hide and delete them, then runs sight-range analysis from the selected ones and shows
 * the result in the 3D view. Manager events do not edit rows directly: they schedule one coalesced
 * list rebuild through RequestRefresh. Selection is mirrored both ways between the list and the
 * manager, with _SyncingSelection stopping the echo. Analyze awaits one analysis per selected
 * observer and keeps either the last result or a union in _SightResult. ShowSightResult paints
 * node colors, X-Ray and ray-sample lines, and ClearSightResult undoes them. Range wireframes and
 * the observer-eye camera view are separate overlays whose IDs and saved state live in fields.
 * Initialize must be called after the constructor that takes the main control, because only
 * Initialize subscribes to the model, view and manager events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
    /// <summary>
    /// 옵저버 시야범위 분석 UI.
    ///
    /// 옵저버를 추가·편집하고, 선택한 옵저버에서 Analyze()로 시야범위 분석을 실행해 보임/사각 개체를 구한다.
    /// 결과는 개체 색으로 표시한다: 보임 개체는 고정색 또는 가시율 히트맵 색, 사각 개체는 고정색으로 칠하며,
    /// 숨기면 원래 색으로 되돌린다.
    /// </summary>
    [ToolboxItem(false)]
    public class ObserverControl : UserControl
    {
        /// <summary>
        /// 옵저버 시점에서 화면 중심(Pivot)을 옵저버 위치에서 시선 방향으로 이 거리(mm)만큼 앞에 둔다.
        /// </summary>
        private const float PIVOT_AHEAD_MM = 10f;

        /// <summary>가시율 히트맵의 단계 수.</summary>
        private const int HEATMAP_STEP_COUNT = 10;

        /// <summary>최대 거리(mm)의 기본값.</summary>
        private const double DEFAULT_MAX_DISTANCE_MM = 10000;

        /// <summary>
        /// 광선 샘플 표시의 기준 개수. HitPoints를 이 수를 기준으로 한 간격으로 덜어 그린다.
        /// </summary>
        private const int MAX_RAY_SAMPLES = 300;

        /// <summary>광선 샘플 색 (RGB).</summary>
        private static readonly System.Drawing.Color RAY_SAMPLE_COLOR = System.Drawing.Color.FromArgb(150, 150, 150);

        /// <summary>
        /// Set while LoadSightInputs or ApplySetting writes the input boxes. sightParameter_Changed
        /// checks it and ignores the ValueChanged events those writes raise, so loaded values are
        /// not copied back into an observer or into the defaults.
        /// </summary>
        private bool _LoadingInputs;

        /// <summary>
        /// 옵저버 목록의 재구성이 예약되어 있는지 — 여러 변경이 한 묶음으로 일어날 때 재구성을 한 번만 한다.
        /// </summary>
        private bool _refreshPending;

        /// <summary>목록 선택과 ObserverManager 선택을 동기화하는 동안의 재진입 방지 플래그.</summary>
        private bool _SyncingSelection;

        // 우클릭 컨텍스트 메뉴. 항목은 런타임에 생성한다.
        private ContextMenuStrip contextMenuObservers;
        /// <summary>
        /// The menu items are created in BuildContextMenus and get their text in SetLanguage.
        /// BeforeOpenObserverMenu updates their enabled and checked state each time the menu opens.
        /// </summary>
        private ToolStripMenuItem menuObserverRename;
        private ToolStripMenuItem menuObserverEditPosition;
        private ToolStripMenuItem menuObserverMoveCamera;
        private ToolStripMenuItem menuObserverViewFrom;
        private ToolStripMenuItem menuObserverShow;
        private ToolStripMenuItem menuObserverHide;
        private ToolStripMenuItem menuObserverShowAll;
        private ToolStripMenuItem menuObserverHideAll;
        private ToolStripMenuItem menuObserverDelete;
        private ToolStripMenuItem menuObserverClear;

        /// <summary>옵저버 배치(클릭) 진행. null이 아니면 배치 중이다.</summary>
        private OsnapController _PlacePick;

        // 최근 분석 결과 표시 상태

        private SightMapResult _SightResult;
        /// <summary>
        /// True after ShowSightResult has finished painting. The display-mode, option and setting
        /// handlers repaint only while it is set.
        /// </summary>
        private bool _Shown;
        /// <summary>
        /// Holds the nodes whose color the last paint changed. ClearSightResult restores exactly
        /// these nodes, and ApplyXRay highlights the same list.
        /// </summary>
        private List<Node> _SightColoredNodes;
        /// <summary>
        /// Drives only the cache label. It is cleared when a rebuild is requested and on ClearAll,
        /// and set after a successful analysis.
        /// </summary>
        private bool _CacheReady;
        /// <summary>
        /// Number of results merged into the current union, or 0 when the result came from a single
        /// observer. PaintHeatmap colors hidden nodes only when this is above 1.
        /// </summary>
        private int _UnionCount;

        /// <summary>광선 샘플 선 세트 ID. 0은 그림 없음.</summary>
        private uint _RaySampleLineSetID;
        /// <summary>
        /// True while the view's X-Ray settings are overridden. ClearXRay restores the saved values
        /// only when it is set, so a second clear does not write stale values back.
        /// </summary>
        private bool _XRayApplied;
        /// <summary>
        /// The view's X-Ray enable flag, color type and selection type, captured by ApplyXRay just
        /// before it overrides them.
        /// </summary>
        private bool _XRayPrevEnable;
        private XRayColorTypes _XRayPrevColorType;
        private SelectionObject3DTypes _XRayPrevSelectionType;

        /// <summary>시야 범위 시각화 표시 여부 (반경 d의 구 또는 원뿔의 와이어프레임).</summary>
        private bool _RangeShown;

        /// <summary>시각화 선 세트 ID. 0은 없음.</summary>
        private uint _RangeLineSetID;

        /// <summary>원 다각선의 분할 수.</summary>
        private const int RANGE_RING_SEGMENTS = 64;

        /// <summary>원뿔의 꼭짓점과 밑면 원을 잇는 모서리 선의 수.</summary>
        private const int RANGE_GENERATRIX_COUNT = 8;

        /// <summary>시각화 선 색 (RGB 0~255, 청록색).</summary>
        private static readonly System.Drawing.Color RANGE_COLOR = System.Drawing.Color.FromArgb(0, 200, 255);

        /// <summary>옵저버 시점에서 쓰는 조작 모드 ID.</summary>
        private const string LOOK_AROUND_MODE = "LookAround";

        /// <summary>옵저버 시점 사용 여부. 꺼질 때 저장해 둔 카메라/조작 모드로 되돌린다.</summary>
        private bool _ViewFromActive;
        /// <summary>
        /// The camera and manipulation mode captured in EnterObserverView. ExitObserverView
        /// restores them or discards them, and nulls both fields either way.
        /// </summary>
        private CameraData _SavedCamera;
        private string _SavedManipulationMode;

        /// <summary>이 컨트롤이 직접 바꾼 조작 모드 이벤트 무시 플래그.</summary>
        private bool _ApplyingViewMode;

        /// <summary>
        /// Null when the parameterless constructor is used, and most handlers return early in that
        /// case.
        /// </summary>
        private GalviTecControl MainCtrl { get; set; }

        /// <summary>표시 상태(분석 중·배치 중·옵저버 건수 등)가 바뀌었을 때 발생한다.</summary>
        internal event EventHandler StateChanged;

        /// <summary>
        /// 옵저버 관리자. MainCtrl 또는 CoreCtrl이 없으면 null.
        /// </summary>
        private ObserverManager ObserverOrNull
        {
            // If either link is missing the result is null, so callers test this one value instead
            // of walking the chain themselves.
            get { return MainCtrl == null || MainCtrl.CoreCtrl == null ? null : MainCtrl.CoreCtrl.Observer; }
        }

        /// <summary>분석 진행 중 여부.</summary>
        internal bool IsAnalyzing
        {
            get
            {
                ObserverManager m = ObserverOrNull;
                return m != null && m.IsAnalyzing;
            }
        }

        /// <summary>옵저버 배치 진행 여부.</summary>
        internal bool IsPlacing { get { return _PlacePick != null; } }

        /// <summary>현재 선택(포커스) 중인 옵저버가 있는지.</summary>
        internal bool HasSelectedObserver { get { return GetSelectedObserverID() >= 0; } }

        /// <summary>옵저버가 하나라도 있는지.</summary>
        internal bool HasObservers { get { ObserverManager m = ObserverOrNull; return m != null && m.Count > 0; } }
        /// <summary>
        /// ToggleShowResult uses this to decide whether there is anything to paint.
        /// </summary>
        internal bool HasSightResult { get { return _SightResult != null && _SightResult.IsSucceeded; } }

        /// <summary>결과 표시 여부.</summary>
        internal bool IsResultShown { get { return _Shown; } }

        /// <summary>
        /// 원뿔 한정 분석 여부(기본 true) — false면 구(반경)로 분석한다.
        /// </summary>
        private bool _ConeMode = true;
        /// <summary>
        /// 원뿔 한정 분석 여부 — 끄면 구로 분석한다.
        /// </summary>
        internal bool ConeMode { get { return _ConeMode; } set { _ConeMode = value; RefreshRange(); RaiseStateChanged(); } }

        /// <summary>옵저버 시각화(범위) 표시 여부.</summary>
        internal bool IsRangeShown { get { return _RangeShown; } }

        /// <summary>옵저버 시점 사용 여부.</summary>
        internal bool IsViewFromActive { get { return _ViewFromActive; } }

        /// <summary>옵저버를 선택하지 않았을 때 쓰는 각 간격(°) 기본값.</summary>
        private double _DefaultAngularStepDeg = 1d;

        /// <summary>
        /// 옵저버를 선택하지 않았을 때 쓰는 최대 거리(mm) 기본값.
        /// </summary>
        private double _DefaultMaxDistanceMm = DEFAULT_MAX_DISTANCE_MM;

        // ----- 초기화 -----

        public ObserverControl()
        {
            // Parameterless path, used by the designer. It creates only the child controls: no
            // handlers are attached, no context menu is built and MainCtrl stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor. It wires the UI handlers, builds the menus and applies the
        /// language. Engine-side events still need a later Initialize call.
        /// </summary>
        internal ObserverControl(GalviTecControl mainCtrl)
        {
            InitializeComponent();
            MainCtrl = mainCtrl;
            // Picks the "30" entry of the 15/30/60 list. This happens before the combo's handlers
            // are attached below, so the initial choice triggers neither rangeParameter_Changed
            // nor sightParameter_Changed.
            comboBoxConeAngle.SelectedIndex = 1;

            listViewObservers.SelectedIndexChanged += new EventHandler(listViewObservers_SelectedIndexChanged);
            listViewObservers.ItemActivate += new EventHandler(listViewObservers_ItemActivate);
            listViewObservers.AfterLabelEdit += new LabelEditEventHandler(listViewObservers_AfterLabelEdit);

            buttonAddFromCamera.Click += new EventHandler(buttonAddFromCamera_Click);
            buttonDeleteObserver.Click += new EventHandler(buttonDeleteObserver_Click);
            buttonRenameObserver.Click += new EventHandler(buttonRenameObserver_Click);
            buttonEditPosition.Click += new EventHandler(buttonEditPosition_Click);

            numericUpDownTopN.ValueChanged += new EventHandler(numericUpDownTopN_ValueChanged);
            listViewTopNodes.ItemActivate += new EventHandler(listViewTopNodes_ItemActivate);

            // All three display-mode radios share one handler. That handler acts only for the
            // radio that has just become checked.
            radioButtonHitsVisible.CheckedChanged += new EventHandler(radioButtonDisplayMode_CheckedChanged);
            radioButtonHitsVisibleHidden.CheckedChanged += new EventHandler(radioButtonDisplayMode_CheckedChanged);
            radioButtonHeatmap.CheckedChanged += new EventHandler(radioButtonDisplayMode_CheckedChanged);
            checkBoxXRay.CheckedChanged += new EventHandler(displayOption_CheckedChanged);
            checkBoxRaySamples.CheckedChanged += new EventHandler(displayOption_CheckedChanged);

            // Max distance and cone angle each get two handlers: this one redraws the range
            // wireframe and the next group stores the value. The angular step changes analysis
            // only, so it is not wired to the range.
            numericUpDownMaxDistance.ValueChanged += new EventHandler(rangeParameter_Changed);
            comboBoxConeAngle.SelectedIndexChanged += new EventHandler(rangeParameter_Changed);

            numericUpDownMaxDistance.ValueChanged += new EventHandler(sightParameter_Changed);
            numericUpDownAngularStep.ValueChanged += new EventHandler(sightParameter_Changed);
            comboBoxConeAngle.SelectedIndexChanged += new EventHandler(sightParameter_Changed);

            // Delete 키로 선택한 옵저버를 삭제한다.
            listViewObservers.KeyDown += new KeyEventHandler(listViewObservers_KeyDown);

            // The menu items must exist before SetLanguage runs, because SetLanguage writes their
            // Text.
            BuildContextMenus();
            SetLanguage();
        }

        /// <summary>
        /// 우클릭 컨텍스트 메뉴를 구성한다. 항목은 기존 버튼의 처리 기능을 호출한다.
        /// </summary>
        private void BuildContextMenus()
        {
            // Rename, edit position and delete reuse the button handlers, so each menu item and
            // its button behave the same.
            menuObserverRename = new ToolStripMenuItem();
            menuObserverRename.Click += new EventHandler(buttonRenameObserver_Click);
            menuObserverEditPosition = new ToolStripMenuItem();
            menuObserverEditPosition.Click += new EventHandler(buttonEditPosition_Click);
            menuObserverMoveCamera = new ToolStripMenuItem();
            menuObserverMoveCamera.Click += new EventHandler(menuObserverMoveCamera_Click);
            menuObserverViewFrom = new ToolStripMenuItem();
            menuObserverViewFrom.Click += new EventHandler(menuObserverViewFrom_Click);
            menuObserverShow = new ToolStripMenuItem();
            menuObserverShow.Click += new EventHandler(menuObserverShow_Click);
            menuObserverHide = new ToolStripMenuItem();
            menuObserverHide.Click += new EventHandler(menuObserverHide_Click);
            menuObserverShowAll = new ToolStripMenuItem();
            menuObserverShowAll.Click += new EventHandler(menuObserverShowAll_Click);
            menuObserverHideAll = new ToolStripMenuItem();
            menuObserverHideAll.Click += new EventHandler(menuObserverHideAll_Click);
            menuObserverDelete = new ToolStripMenuItem();
            menuObserverDelete.Click += new EventHandler(buttonDeleteObserver_Click);
            menuObserverClear = new ToolStripMenuItem();
            menuObserverClear.Click += new EventHandler(menuObserverClear_Click);

            contextMenuObservers = new ContextMenuStrip();
            contextMenuObservers.Items.AddRange(new ToolStripItem[] {
                menuObserverRename, menuObserverEditPosition,
                new ToolStripSeparator(),
                menuObserverMoveCamera, menuObserverViewFrom,
                new ToolStripSeparator(),
                menuObserverShow, menuObserverHide, menuObserverShowAll, menuObserverHideAll,
                new ToolStripSeparator(),
                menuObserverDelete, menuObserverClear });
            // The menu is attached to the observer list together with BeforeOpenObserverMenu as
            // the routine to run before it opens.
            ListViewContextMenuBehavior.Attach(listViewObservers, contextMenuObservers, new Action(BeforeOpenObserverMenu));
        }

        /// <summary>
        /// 지정한 화면 좌표에 컨텍스트 메뉴를 연다.
        /// </summary>
        internal void ShowContextMenu(Point screenPoint)
        {
            // The menu is null when the control was built through the parameterless constructor.
            if (contextMenuObservers == null) return;
            BeforeOpenObserverMenu(); // 항목 상태 갱신
            contextMenuObservers.Show(screenPoint);
        }

        /// <summary>
        /// 메뉴를 열기 전에 항목의 활성화 상태와 "옵저버 시점" 체크 표시를 갱신한다.
        /// </summary>
        private void BeforeOpenObserverMenu()
        {
            ObserverItem entry = GetSelectedObserver();
            // Show and Hide depend on the focused observer's current visibility, so at most one of
            // them is enabled, and neither is enabled when nothing is selected. The other items
            // keep their default enabled state.
            menuObserverShow.Enabled = (entry != null && !entry.IsVisible);
            menuObserverHide.Enabled = (entry != null && entry.IsVisible);
            // The check mark mirrors _ViewFromActive, so the item reads as a toggle for
            // ToggleViewFromObserver.
            menuObserverViewFrom.Checked = _ViewFromActive;
        }

        private void menuObserverMoveCamera_Click(object sender, EventArgs e) { MoveCameraToObserver(); }
        private void menuObserverViewFrom_Click(object sender, EventArgs e) { ToggleViewFromObserver(); }

        // 보이기/숨기기 — 선택한 옵저버를 화면에서 빼거나 되돌린다.
        private void menuObserverShow_Click(object sender, EventArgs e) { SetSelectedObserverVisible(true); }
        private void menuObserverHide_Click(object sender, EventArgs e) { SetSelectedObserverVisible(false); }

        /// <summary>
        /// Acts only on the focused observer, even when several rows are selected. The row's gray
        /// or normal style is updated later by Observer_OnObserverVisibleChangedEvent, not here.
        /// </summary>
        private void SetSelectedObserverVisible(bool visible)
        {
            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            int id = GetSelectedObserverID();
            if (id < 0) return;
            om.SetVisible(id, visible);
        }

        // 모두 보이기/모두 숨기기 — 선택과 무관하게 등록된 전체 옵저버에 작용한다.
        private void menuObserverShowAll_Click(object sender, EventArgs e) { SetAllObserversVisible(true); }
        private void menuObserverHideAll_Click(object sender, EventArgs e) { SetAllObserversVisible(false); }

        private void SetAllObserversVisible(bool visible)
        {
            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            // Passes every ID from GetIDs in a single call. The resulting visibility event then
            // restyles each listed row.
            om.SetVisible(om.GetIDs(), visible);
        }

        /// <summary>
        /// [전체 삭제] — 옵저버 시점이면 먼저 풀어 카메라와 조작 모드를 되돌린 뒤 모든 옵저버를 지운다.
        /// </summary>
        private void menuObserverClear_Click(object sender, EventArgs e)
        {
            ObserverManager om = ObserverOrNull;
            // With no observers there is nothing to clear: observer view is left as it is and no
            // event is raised.
            if (om == null || om.Count == 0) return;
            ExitObserverView(true, true); // 시점이 지워지는 옵저버를 가리키지 않도록 먼저 되돌린다
            // The list rows are not removed here. The manager's cleared event schedules a rebuild
            // through RequestRefresh.
            om.Clear();
            RaiseStateChanged();
        }

        // Delete — 선택한 항목을 지운다(선택이 없으면 아무 일도 없다).
        private void listViewObservers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) return;
            if (listViewObservers.SelectedItems.Count == 0) return;
            // Reuses the delete button handler, which deletes every selected row, not only the
            // focused one.
            buttonDeleteObserver_Click(sender, EventArgs.Empty);
            // Marking the key as handled and suppressing the key press stops the ListView from
            // processing Delete any further.
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// 이벤트를 연결한다.
        /// </summary>
        internal void Initialize()
        {
            // Model and view events are wired whenever MainCtrl exists. Observer events are wired
            // only when ObserverOrNull returns a manager.
            if (MainCtrl == null) return;

            MainCtrl.CoreCtrl.Model.OnIModelClosedEvent += new EventManager.ModelClosedEventHandler(Model_OnModelClosedEvent);
            MainCtrl.View.OnManipulationModeChanged += new EventManager.ManipulationModeChangedEventHandler(View_OnManipulationModeChanged);
            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            om.OnObserverCreatedEvent += new EventManager.ObserverCreatedEventHandler(Observer_OnObserverCreatedEvent);
            om.OnObserverDeletedEvent += new EventManager.ObserverDeletedEventHandler(Observer_OnObserverDeletedEvent);
            om.OnObserverClearedEvent += new EventManager.ObserverClearedEventHandler(Observer_OnObserverClearedEvent);
            om.OnObserverChangedEvent += new EventManager.ObserverChangedEventHandler(Observer_OnObserverChangedEvent);
            om.OnObserverSelectedChangedEvent += new EventManager.ObserverSelectedChangedEventHandler(Observer_OnObserverSelectedChangedEvent);
            om.OnObserverVisibleChangedEvent += new EventManager.ObserverVisibleChangedEventHandler(Observer_OnObserverVisibleChangedEvent);
        }

        /// <summary>
        /// Create, delete and clear all go through RequestRefresh, so a burst of manager events
        /// leads to a single list rebuild.
        /// </summary>
        private void Observer_OnObserverCreatedEvent(object sender, EventManager.ObserverEventArgs e)
        {
            RequestRefresh();
        }

        private void Observer_OnObserverDeletedEvent(object sender, EventManager.ObserverEventArgs e)
        {
            RequestRefresh();
        }

        private void Observer_OnObserverClearedEvent(object sender, EventArgs e)
        {
            RequestRefresh();
        }

        /// <summary>
        /// 엔진 측 옵저버 선택이 바뀌었다. GetSelected()로 목록의 선택 행을 동기화한다.
        /// </summary>
        private void Observer_OnObserverSelectedChangedEvent(object sender, EventManager.ObserverEventArgs e)
        {
            ObserverManager om = ObserverOrNull;
            // Returns after disposal because manager events can still arrive once the control is
            // gone.
            if (om == null || this.IsDisposed) return;
            List<int> ids = om.GetSelected();
            // The flag makes listViewObservers_SelectedIndexChanged skip its push to the manager
            // while rows are reselected here, so engine-side changes are not written back as if
            // the user had made them.
            _SyncingSelection = true;
            try
            {
                SelectObserverRows(ids);
            }
            finally
            {
                _SyncingSelection = false;
            }
        }

        /// <summary>
        /// 보이기/숨기기 — 목록 행 표시(보이는 항목은 진하게, 숨긴 항목은 흐리게)를 맞춘다.
        /// </summary>
        private void Observer_OnObserverVisibleChangedEvent(object sender, EventManager.ObserverEventArgs e)
        {
            // Only the rows for the IDs in the event are restyled. An ID with no item or no row is
            // harmless, because ApplyRowVisibleStyle ignores a null row.
            if (e == null || e.IDs == null || this.IsDisposed) return;
            foreach (int id in e.IDs)
            {
                ObserverItem entry = GetObserver(id);
                if (entry != null) ApplyRowVisibleStyle(FindObserverRow(id), entry.IsVisible);
            }
        }

        /// <summary>
        /// 옵저버 설정 변경 — 시야 옵션이면 선택된 옵저버의 입력창을 다시 읽고, 그 밖에는 해당 행을 갱신한다.
        /// </summary>
        private void Observer_OnObserverChangedEvent(object sender, EventManager.ObserverChangedEventArgs e)
        {
            if (e == null) return;
            // Events for an observer the manager no longer returns are ignored.
            ObserverItem entry = GetObserver(e.ID);
            if (entry == null) return;
            // Sight options appear in no list column, so the row is left alone. The input boxes
            // are reloaded only when the changed observer is the focused one, and LoadSightInputs
            // guards that reload against writing back.
            if (e.Reason == ObserverChangeReason.SightOptions)
            {
                if (GetSelectedObserverID() == e.ID) LoadSightInputs(entry);
                return;
            }
            // Any other reason updates just this row's cells in place instead of rebuilding the
            // whole list.
            UpdateEntryRow(entry);
            RaiseStateChanged();
        }

        /// <summary>
        /// 언어 변경 반영.
        /// </summary>
        internal void SetLanguage()
        {
            // Without a loaded language, the designer texts stay as they are.
            if (!LanguageManager.IsLoaded()) return;

            columnHeaderObserverName.Text = LanguageManager.GetString("T02220", "이름");
            columnHeaderObserverDirection.Text = LanguageManager.GetString("T02221", "방향");
            buttonAddFromCamera.Text = LanguageManager.GetString("T02222", "카메라에서 추가");
            buttonDeleteObserver.Text = LanguageManager.GetString("T02223", "삭제");
            buttonRenameObserver.Text = LanguageManager.GetString("T02224", "이름 변경");
            buttonEditPosition.Text = LanguageManager.GetString("T02271", "위치 편집");
            menuObserverRename.Text = LanguageManager.GetString("T02224", "이름 변경");
            menuObserverEditPosition.Text = LanguageManager.GetString("T02271", "위치 편집");
            menuObserverMoveCamera.Text = LanguageManager.GetString("T02294", "카메라 이동");
            menuObserverViewFrom.Text = LanguageManager.GetString("T02197", "옵저버 시점");
            menuObserverShow.Text = LanguageManager.GetString("T01521", "보이기");
            menuObserverHide.Text = LanguageManager.GetString("T01522", "숨기기");
            menuObserverShowAll.Text = LanguageManager.GetString("T01466", "모두 보이기");
            menuObserverHideAll.Text = LanguageManager.GetString("T01467", "모두 숨기기");
            menuObserverDelete.Text = LanguageManager.GetString("T02223", "삭제");
            menuObserverClear.Text = LanguageManager.GetString("T02270", "전체 삭제");

            groupBoxSight.Text = LanguageManager.GetString("T02226", "시야 옵션");
            labelEyeHeight.Text = LanguageManager.GetString("T02227", "눈높이 (mm)");
            labelMaxDistance.Text = LanguageManager.GetString("T02228", "최대 거리 (mm)");
            labelAngularStep.Text = LanguageManager.GetString("T02229", "각 간격 (°)");
            labelConeAngle.Text = LanguageManager.GetString("T02230", "반각 (°)");
            checkBoxRebuildCache.Text = LanguageManager.GetString("T02231", "캐시 새로 빌드");

            groupBoxResult.Text = LanguageManager.GetString("T02243", "결과");
            radioButtonHitsVisible.Text = LanguageManager.GetString("T02281", "보이는 개체");
            radioButtonHitsVisibleHidden.Text = LanguageManager.GetString("T02282", "+ 사각 개체");
            radioButtonHeatmap.Text = LanguageManager.GetString("T02287", "가시율 히트맵");
            checkBoxXRay.Text = LanguageManager.GetString("T02288", "X-Ray");
            checkBoxRaySamples.Text = LanguageManager.GetString("T02289", "광선 샘플");
            labelTopN.Text = LanguageManager.GetString("T02244", "상위 N");
            columnHeaderTopNode.Text = LanguageManager.GetString("T02245", "노드");
            columnHeaderTopHit.Text = LanguageManager.GetString("T02246", "히트");
            columnHeaderTopRatio.Text = LanguageManager.GetString("T02247", "가시율 (%)");

            // The cache label text is localized too, so it is read again for the current
            // _CacheReady state.
            UpdateCacheLabel();
        }

        private void RaiseStateChanged()
        {
            // Can be called from any thread. Off the UI thread it re-posts itself with
            // BeginInvoke, so StateChanged handlers run on the control's thread, and after
            // disposal nothing is raised.
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(RaiseStateChanged));
                return;
            }

            // Copying the delegate before the null check means a handler removed in between cannot
            // cause a call on null.
            EventHandler handler = StateChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void Model_OnModelClosedEvent(object sender, EventArgs e)
        {
            // 모델이 닫히면 옵저버 목록과 결과 표시 상태를 비운다.
            ClearAll();
        }

        /// <summary>
        /// 옵저버 목록, 결과 표시, 광선 샘플, 범위 표시, 옵저버 시점 상태를 초기화한다.
        /// </summary>
        private void ClearAll()
        {
            if (this.IsDisposed) return;
            // The core work touches controls, so a call from another thread is marshalled to the
            // UI thread with BeginInvoke.
            if (this.InvokeRequired) { this.BeginInvoke(new MethodInvoker(ClearAll)); return; }
            ClearAllCore();
        }

        /// <summary>
        /// ClearAll의 실행부.
        /// </summary>
        private void ClearAllCore()
        {
            // Observer view is ended first, so the saved manipulation mode is restored while
            // _SavedManipulationMode is still set. The saved camera is dropped rather than
            // applied.
            ExitObserverView(true /* 조작 모드는 되돌린다 */, false /* 카메라는 되돌리지 않는다 */);

            // Only fields are reset here. No RestoreColor, RemoveDataSet or ClearXRay call is made
            // in this method.
            _SightResult = null;
            _Shown = false;
            _SightColoredNodes = null;
            _RangeShown = false;
            _RangeLineSetID = 0;
            _CacheReady = false;
            _RaySampleLineSetID = 0;
            _XRayApplied = false;

            // The guard keeps the row removal from being pushed to the manager as a deselection.
            _SyncingSelection = true;
            try
            {
                listViewObservers.Items.Clear();
            }
            finally
            {
                _SyncingSelection = false;
            }
            listViewTopNodes.Items.Clear();
            textBoxSummary.Text = string.Empty;
            UpdateCacheLabel();

            RaiseStateChanged();
        }
        // ----- 목록 조작 -----

        /// <summary>
        /// 현재 선택(포커스) 중인 옵저버 항목의 옵저버 ID. 없으면 -1 (일괄 작업은 GetSelectedObserverIDs).
        /// </summary>
        private int GetSelectedObserverID()
        {
            // -1 means "nothing selected". GetObserver and HasSelectedObserver treat any negative
            // ID that way.
            if (listViewObservers.SelectedItems.Count == 0) return -1;
            // 다중 선택 중에는 포커스된 항목을 "현재 대상"으로 삼는다.
            ListViewItem focused = listViewObservers.FocusedItem;
            // With several rows selected, the focused row is used only if it is itself selected;
            // otherwise the first selected row in list order is used. Example: rows A and B are
            // selected and focus is on C, so A is used.
            ListViewItem item = (focused != null && focused.Selected) ? focused : listViewObservers.SelectedItems[0];
            // A row whose Tag is not an int ID counts as no selection.
            if (!(item.Tag is int)) return -1;
            return (int)item.Tag;
        }

        /// <summary>
        /// 선택된 항목(다중 선택 포함)의 옵저버 ID 목록 — 일괄 작업(삭제·분석)용.
        /// </summary>
        private List<int> GetSelectedObserverIDs()
        {
            // Collects every selected row in list order. Rows without an int Tag are skipped, so
            // the result can be shorter than SelectedItems.
            List<int> ids = new List<int>(listViewObservers.SelectedItems.Count);
            foreach (ListViewItem item in listViewObservers.SelectedItems)
            {
                if (item.Tag is int) ids.Add((int)item.Tag);
            }
            return ids;
        }

        /// <summary>
        /// 현재 선택(포커스) 중인 옵저버 항목의 데이터 (없으면 null).
        /// </summary>
        private ObserverItem GetSelectedObserver()
        {
            return GetObserver(GetSelectedObserverID());
        }

        /// <summary>
        /// 옵저버 ID로 옵저버 항목을 구한다. 관리자가 없으면 null.
        /// </summary>
        private ObserverItem GetObserver(int id)
        {
            if (id < 0) return null;
            ObserverManager om = ObserverOrNull;
            return om == null ? null : om.GetItem(id);
        }

        private static string FormatCoordinate(double value)
        {
            // Two decimals, formatted with the current culture. Example: 1234.5 becomes "1234.50".
            return value.ToString("0.00");
        }

        private static string FormatDirection(Vector3D direction)
        {
            if (direction == null) return string.Empty;
            // The components are joined with a comma and a space. A null vector gives an empty
            // cell instead of an exception.
            return string.Format("{0}, {1}, {2}", direction.X.ToString("0.00"), direction.Y.ToString("0.00"), direction.Z.ToString("0.00"));
        }

        private static string FormatPoint(Vector3D point)
        {
            if (point == null) return string.Empty;
            return string.Format("{0}, {1}, {2}", FormatCoordinate(point.X), FormatCoordinate(point.Y), FormatCoordinate(point.Z));
        }

        /// <summary>
        /// 옵저버 항목 하나를 목록에 표시한다.
        /// </summary>
        private void AddEntryToList(ObserverItem entry, bool select)
        {
            if (entry == null) return;
            ListViewItem item = new ListViewItem();
            // The observer ID is stored in Tag, and every lookup from a row back to the manager
            // goes through it.
            item.Tag = entry.ID;
            item.Text = entry.Name;
            // Sub-items must be added in the column order X, Y, Z, direction, because
            // UpdateEntryRow writes them back by indexes 1 to 4.
            item.SubItems.Add(FormatCoordinate(entry.Position.X));
            item.SubItems.Add(FormatCoordinate(entry.Position.Y));
            item.SubItems.Add(FormatCoordinate(entry.Position.Z));
            item.SubItems.Add(FormatDirection(entry.Direction));
            ApplyRowVisibleStyle(item, entry.IsVisible);
            listViewObservers.Items.Add(item);
            // Selecting a row raises SelectedIndexChanged. RefreshObserverList calls this method
            // with _SyncingSelection set, so that selection is not pushed to the manager.
            if (select)
            {
                // Clearing first makes the new row the only selected one.
                listViewObservers.SelectedItems.Clear();
                item.Selected = true;
            }
        }

        /// <summary>
        /// 옵저버 행 보이기/숨기기 표시 — 보이는 항목은 진하게, 숨긴 항목은 흐리게 표시한다.
        /// </summary>
        private static void ApplyRowVisibleStyle(ListViewItem item, bool visible)
        {
            if (item == null) return;
            // System colors follow the Windows theme. GrayText marks a hidden observer.
            item.ForeColor = visible ? SystemColors.WindowText : SystemColors.GrayText;
        }

        /// <summary>
        /// 옵저버 항목의 행 내용(이름·위치·방향)만 갱신한다.
        /// </summary>
        private void UpdateEntryRow(ObserverItem entry)
        {
            if (entry == null) return;
            foreach (ListViewItem item in listViewObservers.Items)
            {
                // Linear search by ID. A missing row is ignored, for example when the list has not
                // yet been rebuilt after a creation event.
                if (item.Tag is int && (int)item.Tag == entry.ID)
                {
                    item.Text = entry.Name;
                    item.SubItems[1].Text = FormatCoordinate(entry.Position.X);
                    item.SubItems[2].Text = FormatCoordinate(entry.Position.Y);
                    item.SubItems[3].Text = FormatCoordinate(entry.Position.Z);
                    item.SubItems[4].Text = FormatDirection(entry.Direction);
                    return;
                }
            }
        }

        /// <summary>
        /// 새로 만든 옵저버의 초기 이름 (현재 옵저버 수 + 1).
        /// </summary>
        private string NextObserverName()
        {
            ObserverManager om = ObserverOrNull;
            // The suggestion comes from the current count only. Example: with two observers the
            // proposed name is "Observer 3".
            int count = (om == null) ? 0 : om.Count;
            return string.Format("Observer {0}", (count + 1));
        }

        /// <summary>
        /// 옵저버 전체 목록을 다시 그린다. 선택은 옵저버 ID로 복원한다.
        /// </summary>
        private void RefreshObserverList()
        {
            if (this.IsDisposed) return;
            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            // The focused ID is read before the rows are cleared, because clearing loses the
            // selection. Only that one row is selected again, so a multi-selection collapses to
            // the focused observer.
            int selectedID = GetSelectedObserverID();
            _SyncingSelection = true;
            // BeginUpdate and EndUpdate suppress repaints while every row is re-added. Both
            // EndUpdate and the flag reset run in finally, even if adding a row throws.
            listViewObservers.BeginUpdate();
            try
            {
                listViewObservers.Items.Clear();
                foreach (ObserverItem entry in om.Items)
                {
                    AddEntryToList(entry, entry.ID == selectedID);
                }
            }
            finally
            {
                listViewObservers.EndUpdate();
                _SyncingSelection = false;
            }
            RaiseStateChanged();
        }

        /// <summary>
        /// 목록 재구성을 한 번 예약한다 — 이미 예약되어 있으면 건너뛴다.
        /// </summary>
        private void RequestRefresh()
        {
            // Coalesces requests: while a rebuild is pending, further requests return at once, so
            // several manager events in one UI turn cost one rebuild.
            if (_refreshPending || this.IsDisposed) return;
            _refreshPending = true;
            if (!this.IsHandleCreated) return; // 핸들이 생기면 OnHandleCreated가 예약된 갱신을 실행한다
            // The flag is cleared inside the posted delegate. A request that arrives after that
            // point therefore schedules a fresh rebuild.
            this.BeginInvoke(new MethodInvoker(() => { _refreshPending = false; RefreshObserverList(); }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs a rebuild that was deferred while no window handle existed, since BeginInvoke
            // needs a handle.
            if (!_refreshPending) return;
            _refreshPending = false;
            RefreshObserverList();
        }

        /// <summary>
        /// 예약된 목록 재구성이 있으면 즉시 실행한다.
        /// </summary>
        private void FlushRefresh()
        {
            // Used where the new row is needed immediately, as in CreateObserver and
            // LoadObservers. A delegate already posted by RequestRefresh still runs later and
            // rebuilds once more.
            if (!_refreshPending || this.IsDisposed || !this.IsHandleCreated) return;
            _refreshPending = false;
            RefreshObserverList();
        }

        /// <summary>
        /// 옵저버 ID로 목록 항목을 찾아 선택한다.
        /// </summary>
        private void SelectObserverRow(int id)
        {
            // Selects only the first row with the ID, replacing any multi-selection, and scrolls
            // it into view. An unknown ID leaves the selection unchanged.
            if (this.IsDisposed) return;
            foreach (ListViewItem item in listViewObservers.Items)
            {
                if (item.Tag is int && (int)item.Tag == id)
                {
                    listViewObservers.SelectedItems.Clear();
                    item.Selected = true;
                    item.EnsureVisible();
                    return;
                }
            }
        }

        /// <summary>
        /// 지정한 옵저버 항목들만 선택 상태로 만든다 — 다른 항목의 선택은 풀린다.
        /// </summary>
        private void SelectObserverRows(List<int> ids)
        {
            if (this.IsDisposed) return;
            foreach (ListViewItem item in listViewObservers.Items)
            {
                if (item.Tag is int)
                {
                    // Every row is set to true or false, so rows not in ids lose their selection.
                    // Contains is a linear search, so the cost is rows times ids.
                    item.Selected = ids.Contains((int)item.Tag);
                }
            }
        }

        /// <summary>
        /// 옵저버 ID의 목록 항목 (없으면 null).
        /// </summary>
        private ListViewItem FindObserverRow(int id)
        {
            foreach (ListViewItem item in listViewObservers.Items)
            {
                if (item.Tag is int && (int)item.Tag == id) return item;
            }
            // Callers pass the result straight to ApplyRowVisibleStyle, which accepts null.
            return null;
        }

        private void LoadSightInputs(ObserverItem entry)
        {
            if (entry == null) return;
            // Without this flag, the first assignment would reach sightParameter_Changed and write
            // the still-old angular step and cone angle boxes into the observer.
            _LoadingInputs = true;
            try
            {
                // Values outside the control's range are clamped, not rejected. Example: 250000 mm
                // shows as the maximum of 200000.
                numericUpDownMaxDistance.Value = ClampToControl(numericUpDownMaxDistance, entry.MaxDistanceMm);
                numericUpDownAngularStep.Value = ClampToControl(numericUpDownAngularStep, entry.AngularStepDeg);
                // A cone angle that matches no list entry leaves the combo on its current choice.
                SelectConeAngle(entry.ConeAngleDeg);
            }
            finally
            {
                _LoadingInputs = false;
            }
        }

        private static decimal ClampToControl(NumericUpDown control, double value)
        {
            // NaN·Infinity는 decimal 변환에서 예외가 나므로 현재 값을 유지한다.
            if (double.IsNaN(value) || double.IsInfinity(value)) return control.Value;
            // Example on the angular-step box (minimum 0.1, maximum 30): 0.05 returns 0.1, 45
            // returns 30 and 2.5 passes through unchanged.
            decimal d = (decimal)value;
            if (d < control.Minimum) return control.Minimum;
            if (d > control.Maximum) return control.Maximum;
            return d;
        }

        /// <summary>
        /// 반각(°)에 맞는 원뿔 각 항목을 선택한다 (15/30/60도).
        /// </summary>
        private void SelectConeAngle(double angleDeg)
        {
            // Zero and negative angles keep the current selection.
            if (angleDeg <= 0) return;
            for (int i = 0; i < comboBoxConeAngle.Items.Count; i++)
            {
                double value;
                // Entries are compared as numbers with a small tolerance rather than as text, so
                // 30.0 matches "30".
                if (double.TryParse(comboBoxConeAngle.Items[i].ToString(), out value) && Math.Abs(value - angleDeg) <= 0.0001)
                {
                    comboBoxConeAngle.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 시야 옵션 입력창 변경 — 선택한 옵저버의 설정으로 저장하고, 선택이 없으면 기본값으로 기억한다.
        /// </summary>
        private void sightParameter_Changed(object sender, EventArgs e)
        {
            if (_LoadingInputs) return;
            ObserverItem entry = GetSelectedObserver();
            // With no observer focused, the boxes act as defaults kept in fields. The cone angle
            // is not kept as a default.
            if (entry == null)
            {
                _DefaultMaxDistanceMm = (double)numericUpDownMaxDistance.Value;
                _DefaultAngularStepDeg = (double)numericUpDownAngularStep.Value;
                return;
            }
            // With an observer focused, all three boxes are written to it, not only the one that
            // changed.
            ApplySightInputs(entry);
        }

        private void ApplySightInputs(ObserverItem entry)
        {
            if (entry == null) return;
            // The boxes hold decimals, which are converted to double. The cone angle comes from
            // GetConeAngle, which falls back to 30 when nothing parses.
            entry.MaxDistanceMm = (double)numericUpDownMaxDistance.Value;
            entry.AngularStepDeg = (double)numericUpDownAngularStep.Value;
            entry.ConeAngleDeg = GetConeAngle();
        }

        /// <summary>
        /// 목록 선택 변경 — 선택을 ObserverManager에 반영하고, 입력창·범위 표시·옵저버 시점을 선택한 옵저버에 맞춘다.
        /// </summary>
        private void listViewObservers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A user change is copied to the manager as a difference. IDs selected there but not
            // in the list are deselected, and list IDs not yet selected there are selected.
            // Example: manager {1,2} and list {2,3} give deselect {1} and select {3}.
            if (!_SyncingSelection)
            {
                ObserverManager om = ObserverOrNull;
                if (om != null)
                {
                    List<int> listed = GetSelectedObserverIDs();
                    List<int> selected = om.GetSelected();
                    // If the manager reports the change back synchronously, the row updates that
                    // follow see this flag and skip the block above.
                    _SyncingSelection = true;
                    try
                    {
                        om.SetSelected(selected.Except(listed).ToList(), false);
                        om.SetSelected(listed.Except(selected).ToList(), true);
                    }
                    finally
                    {
                        _SyncingSelection = false;
                    }
                }
            }
            // From here on, everything runs for every selection change, guarded or not, so the
            // view, inputs and range follow the focused observer. Observer view moves to the new
            // observer but is not exited when the selection becomes empty.
            if (_ViewFromActive && GetSelectedObserver() != null) ViewFromObserver();
            LoadSightInputs(GetSelectedObserver());
            RefreshRange();
            RaiseStateChanged();
        }

        private void listViewObservers_ItemActivate(object sender, EventArgs e)
        {
            // 옵저버 시점 중이면 시점을 다시 잡고, 아니면 카메라를 옵저버로 이동한다.
            if (_ViewFromActive) { ViewFromObserver(); return; }
            // Outside observer view, activating a row only moves the camera through the manager;
            // view mode is not entered.
            MoveCameraToObserver();
        }

        private void listViewObservers_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (MainCtrl == null) return;
            // A canceled edit or an empty label leaves the name unchanged. Setting CancelEdit
            // reverts the text the user typed.
            if (e.CancelEdit) return;
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            // e.Item is the row index of the edited item, and its Tag gives the observer ID.
            object tag = listViewObservers.Items[e.Item].Tag;
            if (!(tag is int)) { e.CancelEdit = true; return; }
            ObserverItem entry = GetObserver((int)tag);
            if (entry == null) { e.CancelEdit = true; return; }

            entry.Name = e.Label; // 이름 변경은 OnObserverChangedEvent로 목록을 갱신한다
            RaiseStateChanged();
        }

        private void buttonEditPosition_Click(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;
            ObserverItem entry = GetSelectedObserver();
            if (entry == null) return;

            // Passes a zero offset here, while TogglePlaceObserver passes (0, 0, eye height). The
            // dialog returns the edited position, name and figure size.
            using (ObserverPositionDialog dialog = new ObserverPositionDialog(entry.Position, new Vector3D(0, 0, 0), entry.Name, entry.SizeMm))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                entry.Position = dialog.ResultPosition;
                // An empty name from the dialog keeps the old one. Position and size are always
                // taken.
                if (!string.IsNullOrEmpty(dialog.NameText)) entry.Name = dialog.NameText;
                entry.SizeMm = dialog.SizeMm;
                // RefreshRange redraws only while the range is shown.
                RefreshRange();
            }
            RaiseStateChanged();
        }

        private void buttonAddFromCamera_Click(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;
            CameraData camera = MainCtrl.View.GetCameraData();
            if (camera == null) return;

            // The direction is normalized before it is stored. No name is given and the size is 0.
            Vector3D position = new Vector3D(camera.EyePosition);
            Vector3D direction = new Vector3D(camera.CameraDirection).GetNormalized();
            CreateObserver(position, direction, null, 0);
            RaiseStateChanged();
        }

        private int CreateObserver(Vector3D position, Vector3D direction, string name, double sizeMm)
        {
            ObserverManager om = ObserverOrNull;
            if (om == null) return -1;
            // An ID of 0 or less means Add failed. It is returned unchanged and nothing is
            // selected.
            int id = om.Add(position, direction, name, sizeMm);
            if (id <= 0) return id;

            ApplySightInputs(om.GetItem(id)); // 시야 옵션 입력창 값을 새 옵저버의 설정으로 넘긴다
            // Flushing makes the new row exist before SelectObserverRow looks for it; the creation
            // event alone would only have queued a rebuild.
            FlushRefresh();
            // Selecting here is not guarded, so the selection is pushed to the manager and the
            // inputs reload from the new observer.
            SelectObserverRow(id);
            return id;
        }

        private void buttonDeleteObserver_Click(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;
            // All selected rows are deleted, not only the focused one.
            List<int> ids = GetSelectedObserverIDs();
            if (ids.Count == 0) return;

            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            ExitObserverView(true, true); // 시점이 지워지는 옵저버를 가리키지 않도록 먼저 되돌린다
            foreach (int id in ids)
            {
                om.Delete(id); // 삭제는 OnObserverDeletedEvent 이벤트로 목록을 갱신한다
            }
            RaiseStateChanged();
        }

        private void buttonRenameObserver_Click(object sender, EventArgs e)
        {
            if (listViewObservers.SelectedItems.Count == 0) return;
            // Edits the first selected row, which can differ from the focused row used elsewhere.
            // This needs LabelEdit, which InitializeComponent turns on.
            listViewObservers.SelectedItems[0].BeginEdit();
        }

        // ----- 옵저버 목록 파일 -----

        private static string GetObserverFileFilter()
        {
            // Standard file dialog filter syntax: a description, a bar, then the pattern.
            return LanguageManager.GetString("T02290", "옵저버 목록 파일") + " (*.json)|*.json";
        }

        /// <summary>
        /// 옵저버 목록을 파일로 내보낸다.
        /// </summary>
        internal void SaveObservers()
        {
            if (MainCtrl == null) return;
            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            // With no observers there is nothing to export, so no dialog is shown.
            if (om.Count == 0) return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = GetObserverFileFilter();
                dialog.DefaultExt = "json";
                dialog.FileName = "observers.json";
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // Export reports failure by returning false, and only then is a warning shown.
                if (!om.Export(dialog.FileName))
                    MessageBox.Show(this, LanguageManager.GetString("T02291", "옵저버 목록을 저장하지 못했습니다."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 옵저버 목록을 파일에서 읽어 현재 목록에 덧붙인다.
        /// </summary>
        internal void LoadObservers()
        {
            if (MainCtrl == null) return;
            ObserverManager om = ObserverOrNull;
            if (om == null) return;

            string fileName;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = GetObserverFileFilter();
                dialog.DefaultExt = "json";
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                fileName = dialog.FileName;
            }

            // BeginUpdate and EndUpdate bracket the import and stay paired through finally even if
            // Import throws.
            MainCtrl.BeginUpdate();
            List<int> created;
            // Append mode keeps the existing observers. The return value lists the IDs that were
            // created.
            try { created = om.Import(fileName, ObserverImportMode.Append); }
            finally { MainCtrl.EndUpdate(); }
            // Rebuilding now makes the imported rows appear before the message box or the range
            // redraw.
            FlushRefresh();
            // A null or empty list is reported as an unreadable file, so a readable file with no
            // observers gets the same warning.
            if (created == null || created.Count == 0)
            {
                MessageBox.Show(this, LanguageManager.GetString("T02292", "옵저버 목록 파일을 읽지 못했습니다."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RefreshRange();
            RaiseStateChanged();
        }

        // ----- 설정 연동 -----

        /// <summary>
        /// 옵저버 시야 기본 설정을 설정 항목에 기록한다.
        /// </summary>
        internal void ReadSetting(SettingItems setting)
        {
            // Writes into setting the stored defaults, not the focused observer's box values, plus
            // the eye-height box value.
            if (setting == null) return;
            setting.ObserverAngularStepDeg = _DefaultAngularStepDeg;
            setting.ObserverMaxDistanceMm = _DefaultMaxDistanceMm;
            setting.ObserverEyeHeightMm = (double)numericUpDownEyeHeight.Value;
        }

        /// <summary>
        /// 바뀐 시야 기본 설정을 입력창에 반영한다.
        /// </summary>
        internal void ApplySetting(SettingItems setting, bool resultColorChanged)
        {
            if (setting == null) return;

            // The defaults are always updated. The boxes show them only while no observer is
            // focused.
            _DefaultAngularStepDeg = setting.ObserverAngularStepDeg;
            _DefaultMaxDistanceMm = setting.ObserverMaxDistanceMm;

            _LoadingInputs = true;
            try
            {
                // 옵저버를 선택한 동안은 입력창이 그 옵저버의 값을 보여 주므로 덮어쓰지 않는다
                if (GetSelectedObserver() == null)
                {
                    numericUpDownMaxDistance.Value = ClampToControl(numericUpDownMaxDistance, _DefaultMaxDistanceMm);
                    numericUpDownAngularStep.Value = ClampToControl(numericUpDownAngularStep, _DefaultAngularStepDeg);
                }
                // Eye height is not stored per observer, so it is always applied.
                numericUpDownEyeHeight.Value = ClampToControl(numericUpDownEyeHeight, setting.ObserverEyeHeightMm);
            }
            finally
            {
                _LoadingInputs = false;
            }

            if (resultColorChanged && _Shown) ShowSightResult(); // 결과 표시 중이면 바뀐 색으로 다시 칠한다
        }

        private OsnapController CreatePick(string commandText, bool allSnaps)
        {
            // Osnap can return null, and the caller then gives up.
            OsnapController pick = MainCtrl.GeometryUtility.Osnap();
            if (pick == null) return null;
            pick.PlaneSnap = true;
            // Plane snapping is always on. allSnaps switches the circle, cylinder, line, edge and
            // center snaps together.
            pick.CircleSnap = allSnaps;
            pick.CylinderSnap = allSnaps;
            pick.LineSnap = allSnaps;
            pick.EdgeEndpointSnap = allSnaps;
            pick.EdgeMidpointSnap = allSnaps;
            pick.CircleCenterSnap = allSnaps;
            pick.CommandText = commandText;
            return pick;
        }

        /// <summary>
        /// [옵저버 배치] / [취소] 토글. 뷰에서 점을 찍어 옵저버를 배치한다.
        /// </summary>
        internal async void TogglePlaceObserver()
        {
            if (MainCtrl == null) return;
            // A second call while a pick is pending only calls Cancel. _PlacePick is cleared by
            // the first call's finally block once its await ends.
            if (_PlacePick != null)
            {
                _PlacePick.Cancel();
                return;
            }

            // async void gives callers no task to await, so everything after the guards sits in
            // try/catch/finally and any exception ends placement quietly.
            try
            {
                OsnapController pick = CreatePick(LanguageManager.GetString("T02250", "옵저버를 배치할 지점을 선택하십시오."), true);
                if (pick == null) return;
                // Set before the await, so IsPlacing reads true for StateChanged listeners while
                // the pick is waiting.
                _PlacePick = pick;
                RaiseStateChanged();

                OsnapResult result = await pick.GetResultAsync();
                // No result, or a result of type None, ends placement without creating an
                // observer.
                if (result == null || result.Type == GeometryType.None) return;

                Vector3D position;
                string name;
                double sizeMm;
                ObserverManager om = ObserverOrNull;
                // The suggested figure size is 1700 mm when there is no manager, otherwise the
                // manager style's figure size.
                double figureSizeMm = (om == null) ? 1700d : om.Style.FigureSizeMm;
                // The dialog receives the picked point, an offset of (0, 0, eye height) from the
                // eye-height box, the next default name and the figure size. ResultPosition
                // becomes the observer position.
                using (ObserverPositionDialog dialog = new ObserverPositionDialog(result.Position, new Vector3D(0, 0, (double)numericUpDownEyeHeight.Value), NextObserverName(), figureSizeMm))
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    position = dialog.ResultPosition;
                    name = dialog.NameText;
                    sizeMm = dialog.SizeMm;
                }

                Vector3D direction = new Vector3D(0, 0, -1); // 카메라 방향을 얻지 못하면 아래 방향
                // The new observer looks along the current camera direction, normalized. Without
                // camera data the default above stays.
                CameraData camera = MainCtrl.View.GetCameraData();
                if (camera != null && camera.CameraDirection != null)
                {
                    direction = new Vector3D(camera.CameraDirection).GetNormalized();
                }

                // CreateObserver also applies the current sight inputs to the new observer and
                // selects its row.
                CreateObserver(position, direction, name, sizeMm);
            }
            catch (Exception) { /* 배치 예외 무시 */ }
            finally
            {
                // Runs on every exit path: success, cancel, dialog dismissal and a swallowed
                // exception.
                _PlacePick = null;
                RaiseStateChanged();
            }
        }

        // ----- 분석 -----

        private void UpdateCacheLabel()
        {
            // Reflects this control's _CacheReady flag only.
            if (_CacheReady)
                labelCacheStatus.Text = LanguageManager.GetString("T02233", "캐시: 사용 중");
            else
                labelCacheStatus.Text = LanguageManager.GetString("T02232", "캐시: 없음");
        }

        /// <summary>
        /// [방향 설정] — 선택한 옵저버의 방향을 카메라 방향으로 바꾼다.
        /// </summary>
        internal void SetDirectionFromCamera()
        {
            if (MainCtrl == null) return;
            ObserverItem entry = GetSelectedObserver();
            if (entry == null) return;

            CameraData camera = MainCtrl.View.GetCameraData();
            if (camera == null || camera.CameraDirection == null) return;
            // Stored normalized. The range wireframe uses this direction as its cone axis.
            entry.Direction = new Vector3D(camera.CameraDirection).GetNormalized();
            RefreshRange(); // 범위 시각화의 축은 옵저버 방향이므로 새로 그린다
            RaiseStateChanged();
        }

        /// <summary>
        /// [분석] — 선택한 옵저버마다 시야범위 분석을 실행한다. 둘 이상이면 합집합 결과를 표시한다.
        /// </summary>
        internal async void Analyze()
        {
            if (MainCtrl == null) return;
            // Only one analysis runs at a time. A second call while one is running is ignored;
            // CancelAnalyze handles cancelling.
            if (IsAnalyzing) return;
            // Every selected row is analyzed, in list order, not only the focused one.
            List<int> ids = GetSelectedObserverIDs();
            if (ids.Count == 0) return;

            try
            {
                // The checkbox is read once, so toggling it during the run does not affect this
                // run.
                bool rebuild = checkBoxRebuildCache.Checked;
                if (rebuild)
                {
                    _CacheReady = false;
                    UpdateCacheLabel();
                }

                // 새 분석이 시작되면 이전 결과 표시를 치운다
                HideSightResult();
                // Listeners learn that the result is hidden before the first await.
                RaiseStateChanged();

                SightMapResult last = null;
                // results and names grow together, one entry for each successful observer.
                List<SightMapResult> results = new List<SightMapResult>(ids.Count);
                List<string> names = new List<string>(ids.Count);
                foreach (int id in ids)
                {
                    // Options are fetched for each observer. An observer with no options is
                    // skipped and adds nothing to results.
                    ObserverOptions options = MainCtrl.Observer.GetOptions(id);
                    if (options == null) continue;

                    if (!_ConeMode) { options.ConeDirection = null; options.ConeAngleDeg = 0; } // 구 분석

                    // Example with rebuild on and three observers: the first run builds the cache
                    // (false) and the second and third reuse it (true). With rebuild off, all
                    // three reuse it.
                    options.UseObstacleCache = !rebuild || results.Count > 0; // 캐시는 첫 분석에서만 새로 빌드하고 나머지는 재사용한다
                    Task<SightMapResult> task = MainCtrl.Observer.AnalyzeAsync(options);
                    // Raised after the task starts, so listeners re-read IsAnalyzing from the
                    // manager while the run is in progress.
                    RaiseStateChanged();
                    last = await task;

                    // A failed or canceled run stops the loop. results keeps only the earlier
                    // successes, and last decides which message is shown below.
                    if (last == null || !last.IsSucceeded) break;
                    results.Add(last);
                    ObserverItem entry = GetObserver(id);
                    // A display name is recorded per success, keeping names index-aligned with
                    // results for BuildUnionSummary. A missing item falls back to the ID as text.
                    names.Add(entry == null ? id.ToString() : entry.Name);
                }

                // Success requires the final iteration to succeed. If every observer was skipped,
                // last stays null and the failure branch shows LastOperationResult.
                if (last != null && last.IsSucceeded)
                {
                    // One success gives 0 here and uses that single result. Two or more use the
                    // union built from all successful results.
                    _UnionCount = (results.Count > 1) ? results.Count : 0;
                    // The union result comes from OBSERVER_BuildUnionResult, applied to the
                    // successful results only.
                    _SightResult = (results.Count > 1) ? ManagerBase.OBSERVER_BuildUnionResult(results) : last;
                    ShowSightResult();
                    // The cache counts as ready only after a successful run.
                    _CacheReady = true;
                    textBoxSummary.Text = (results.Count > 1)
                        ? BuildUnionSummary(_SightResult, results, names)
                        : BuildSightSummary(last);
                    UpdateTopNodes();
                }
                else if (last != null && last.IsCanceled)
                {
                    textBoxSummary.Text = LanguageManager.GetString("T02253", "취소됨");
                }
                else
                {
                    // The failure text includes the manager's LastOperationResult.
                    textBoxSummary.Text = string.Format(LanguageManager.GetString("T02254", "분석 실패 : {0}"), MainCtrl.Observer.LastOperationResult);
                }

                UpdateCacheLabel();
            }
            catch (Exception) { /* 분석 예외 무시 */ }
            finally
            {
                RaiseStateChanged();
            }
        }

        private double GetConeAngle()
        {
            // Falls back to 30° when the combo has no selection or its text does not parse.
            if (comboBoxConeAngle.SelectedItem == null) return 30.0;
            double value;
            if (!double.TryParse(comboBoxConeAngle.SelectedItem.ToString(), out value)) return 30.0;
            return value;
        }

        /// <summary>
        /// 분석 중이면 분석을 취소하고, 분석이 끝난 뒤에는 결과를 숨기고 지운다.
        /// </summary>
        internal void CancelAnalyze()
        {
            if (MainCtrl == null) return;
            // During analysis the call only asks the manager to cancel. Afterwards the same action
            // restores colors, forgets the result and empties the summary and the top-node list.
            if (IsAnalyzing)
                MainCtrl.Observer.CancelAnalyzeAsync();
            else if (_SightResult != null)
            {
                HideSightResult();
                // Cleared after the colors are restored, so UpdateTopNodes below finds no result
                // and leaves the list empty.
                _SightResult = null;
                _UnionCount = 0;
                textBoxSummary.Text = string.Empty;
                UpdateTopNodes();
            }
            RaiseStateChanged();
        }

        private string BuildSightSummary(SightMapResult result)
        {
            StringBuilder sb = new StringBuilder();
            // The counts come straight from the result, and the elapsed time is shown with one
            // decimal.
            sb.AppendFormat(LanguageManager.GetString("T02255", "광선 {0} / 히트 {1} / 보임 {2} / 사각 {3} / {4}초"),
                result.RayCount, result.HitCount, result.VisibleNodes.Count, result.HiddenNodes.Count,
                result.ElapsedSeconds.ToString("0.0"));
            int obstacleCount = result.VisibleNodes.Count + result.HiddenNodes.Count;
            sb.AppendLine();
            // 사각 후보 범위 = 보임 + 사각 개체 수
            sb.AppendFormat(result.OptionsUsed != null && result.OptionsUsed.ConeDirection != null
                ? LanguageManager.GetString("T02283", "사각 후보 범위: 원뿔 안 {0}")
                : LanguageManager.GetString("T02284", "사각 후보 범위: 구 안 {0}"),
                obstacleCount);
            // 옵저버가 가장 많이 보이는 개체의 경계 상자 안에 있고 그 개체가 히트의 과반이면 경고한다
            if (result.VisibleNodes.Count > 0 && result.HitCount > 0 && result.OptionsUsed != null && result.OptionsUsed.Position != null)
            {
                // VisibleNodes[0] is taken as the most-hit node, which relies on the result being
                // sorted by visibility, as UpdateTopNodes also assumes.
                SightMapNodeHit top = result.VisibleNodes[0];
                // A hit with no node, or a node without a bounding box, skips the warning.
                BoundBox3D entryBox = (top.Node == null) ? null : top.Node.GetBoundBox();
                Vector3D cam = result.OptionsUsed.Position;
                // Example: 1000 hits in total, 620 of them on the top node, and the observer
                // position inside that node's box. Since 620*2 > 1000, the warning shows
                // (int)(100*620/1000) = 62%.
                if (entryBox != null && cam.X >= entryBox.MinX && cam.X <= entryBox.MaxX && cam.Y >= entryBox.MinY && cam.Y <= entryBox.MaxY && cam.Z >= entryBox.MinZ && cam.Z <= entryBox.MaxZ
                    && top.HitCount * 2 > result.HitCount)
                {
                    sb.AppendLine();
                    sb.AppendFormat(LanguageManager.GetString("T02286", "주의: 옵저버가 개체 '{0}' 안에 있습니다 (히트 {1}%). 위치를 옮기세요."), top.Node.NodeName, (int)(100.0 * top.HitCount / result.HitCount));
                }
            }
            // Truncated marks a result whose ray count was capped.
            if (result.Truncated)
            {
                // 광선 수가 상한으로 줄어들었음을 알린다
                sb.AppendLine();
                sb.Append(LanguageManager.GetString("T02256", "광선 수가 상한으로 줄어들었습니다."));
            }
            return sb.ToString();
        }

        // ----- TopN -----

        private void numericUpDownTopN_ValueChanged(object sender, EventArgs e)
        {
            UpdateTopNodes();
        }

        /// <summary>
        /// 가시성 순으로 정렬된 결과에서 상위 N개의 보이는 개체를 표시한다.
        /// </summary>
        private void UpdateTopNodes()
        {
            // The list is cleared even when there is no result, which is how CancelAnalyze empties
            // it.
            listViewTopNodes.BeginUpdate();
            try
            {
                listViewTopNodes.Items.Clear();
                if (_SightResult == null || !_SightResult.IsSucceeded) return;

                // The Top-N box ranges from 1 to 1000. Take returns fewer rows when there are
                // fewer visible nodes.
                int count = (int)numericUpDownTopN.Value;
                foreach (SightMapNodeHit hit in _SightResult.VisibleNodes.Take(count))
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = hit.Node;
                    item.Text = (hit.Node == null) ? string.Empty : hit.Node.NodeName;
                    item.SubItems.Add(hit.HitCount.ToString());
                    // Ratio is a fraction from 0 to 1, shown as a percent with two decimals.
                    // Example: 0.4567 shows as 45.67.
                    item.SubItems.Add((hit.Ratio * 100.0).ToString("0.00"));
                    listViewTopNodes.Items.Add(item);
                }
            }
            finally
            {
                listViewTopNodes.EndUpdate();
            }
        }

        private void listViewTopNodes_ItemActivate(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;
            // Uses the first selected row; MultiSelect is off for this list.
            if (listViewTopNodes.SelectedItems.Count == 0) return;
            Node node = listViewTopNodes.SelectedItems[0].Tag as Node;
            if (node == null) return;

            // Makes this node the 3D selection.
            MainCtrl.Object3D.Select(new List<Node> { node }, true, true);

            // A node without bounds is selected, but the view does not move. Otherwise the view
            // flies to the box with a zero time span.
            BoundBox3D bb = node.GetBoundBox();
            if (bb != null)
            {
                MainCtrl.View.FlyToBoundingBox(bb.GetVertexMin(), bb.GetVertexMax(), 1.0f, TimeSpan.Zero);
            }
        }

        // ----- 결과 표시 -----

        internal void ToggleShowResult()
        {
            if (MainCtrl == null) return;
            // Hides the result if it is shown. Otherwise it paints only when a successful result
            // exists, so with none the call just raises StateChanged.
            if (IsResultShown)
                HideSightResult();
            else if (HasSightResult)
                ShowSightResult();
            RaiseStateChanged();
        }

        private void radioButtonDisplayMode_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Each radio switch fires twice, once for the radio that lost its check and once for
            // the one that gained it. Only the checked one repaints.
            if (rb == null || !rb.Checked) return;
            if (_Shown) ShowSightResult();
        }

        private void displayOption_CheckedChanged(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;
            // X-Ray and ray-sample changes repaint only while a result is shown. Otherwise they
            // take effect on the next show.
            if (_Shown) ShowSightResult();
        }

        /// <summary>
        /// 현재 분석 결과를 3D 뷰에 표시한다 — 표시 모드별로 개체 색을 칠하고, X-Ray·광선 샘플을 적용한다.
        /// </summary>
        private void ShowSightResult()
        {
            if (MainCtrl == null) return;

            if (_SightResult == null || !_SightResult.IsSucceeded) return;

            // Node list for the solid-color modes. It is built up front even when the heatmap
            // branch does not use it.
            List<Node> visible = new List<Node>(_SightResult.VisibleNodes.Count);
            foreach (SightMapNodeHit hit in _SightResult.VisibleNodes)
            {
                visible.Add(hit.Node);
            }

            // MainCtrl.BeginUpdate and EndUpdate wrap the restore and repaint as one update, and
            // stay paired through finally.
            MainCtrl.BeginUpdate();
            try
            {
                ClearSightResult(); // 다시 표시할 때는 이전 표시를 먼저 원래 색으로 되돌린다
                if (radioButtonHeatmap.Checked)
                {
                    PaintHeatmap();
                }
                else
                {
                    // The visible-only mode passes an empty hidden list, so only visible nodes
                    // change color.
                    List<Node> hidden = (radioButtonHitsVisibleHidden.Checked) ? _SightResult.HiddenNodes : new List<Node>();
                    PaintSolidColors(visible, hidden);
                }
                // X-Ray highlights exactly the nodes the paint step just recorded.
                if (checkBoxXRay.Checked) ApplyXRay(_SightColoredNodes);
                // Ray samples are drawn or removed on every repaint, depending on their checkbox.
                DrawRaySamples();
            }
            finally
            {
                MainCtrl.EndUpdate();
            }
            // Set even when nothing was painted, so later option changes still repaint.
            _Shown = true;
        }

        /// <summary>
        /// 보이는 개체와 사각 개체를 서로 다른 고정색으로 칠한다.
        /// </summary>
        private void PaintSolidColors(List<Node> visible, List<Node> hidden)
        {
            // When both lists are empty, _SightColoredNodes stays null from ClearSightResult and
            // no color is set.
            if (visible.Count == 0 && hidden.Count == 0) return;

            _SightColoredNodes = new List<Node>(visible.Count + hidden.Count);
            // Recorded before painting, so ClearSightResult knows which nodes to restore.
            _SightColoredNodes.AddRange(visible);
            _SightColoredNodes.AddRange(hidden);
            if (visible.Count > 0) MainCtrl.Object3D.Color.SetColor(visible, MainCtrl.Observer.Style.VisibleColor);
            if (hidden.Count > 0) MainCtrl.Object3D.Color.SetColor(hidden, MainCtrl.Observer.Style.HiddenColor);
        }

        /// <summary>
        /// 가시율을 단계별 히트맵 색으로 칠한다. 합집합 결과이면 사각 개체도 고정색으로 칠한다.
        /// </summary>
        private void PaintHeatmap()
        {
            // 단계로 나눈 뒤 단계별로 묶어 칠한다 (ratio ∈ [0,1])
            List<Node>[] buckets = new List<Node>[HEATMAP_STEP_COUNT];
            foreach (SightMapNodeHit hit in _SightResult.VisibleNodes)
            {
                // Step = floor(ratio × 10), clamped to 0..9, so a ratio of 1.0 (which gives 10)
                // joins the top step. Example: 0.37 falls in step 3 and is colored with
                // GetHeatmapColor(0.35).
                int step = (int)(hit.Ratio * HEATMAP_STEP_COUNT);
                if (step < 0) step = 0;
                if (step >= HEATMAP_STEP_COUNT) step = HEATMAP_STEP_COUNT - 1;
                if (buckets[step] == null) buckets[step] = new List<Node>();
                buckets[step].Add(hit.Node);
            }

            // Sized for the visible nodes. Hidden nodes may be appended below for unions.
            _SightColoredNodes = new List<Node>(_SightResult.VisibleNodes.Count);
            for (int step = 0; step < HEATMAP_STEP_COUNT; step++)
            {
                if (buckets[step] == null) continue;
                // Each step is painted with the color of its midpoint, (step + 0.5) / 10, so there
                // is one SetColor call per non-empty step.
                MainCtrl.Object3D.Color.SetColor(buckets[step], GetHeatmapColor((step + 0.5) / HEATMAP_STEP_COUNT));
                _SightColoredNodes.AddRange(buckets[step]);
            }
            // Hidden nodes are colored only for unions of two or more observers. A single-observer
            // heatmap leaves them in their own color.
            if (_UnionCount > 1 && _SightResult.HiddenNodes.Count > 0)
            {
                MainCtrl.Object3D.Color.SetColor(_SightResult.HiddenNodes, MainCtrl.Observer.Style.HiddenColor);
                _SightColoredNodes.AddRange(_SightResult.HiddenNodes);
            }
        }

        private string BuildUnionSummary(SightMapResult union, List<SightMapResult> results, List<string> names)
        {
            StringBuilder sb = new StringBuilder();
            // The first line uses the union's counts and time. One line per observer follows,
            // using the matching entry of names.
            sb.AppendFormat(LanguageManager.GetString("T02305", "옵저버 {0}개 합집합 — 보임 {1} / 어디서도 안 보임 {2} / {3}초"),
                results.Count, union.VisibleNodes.Count, union.HiddenNodes.Count, union.ElapsedSeconds.ToString("0.0"));
            sb.AppendLine();
            sb.Append(LanguageManager.GetString("T02306", "히트맵 단계·히트 열 = 그 개체를 본 옵저버 수"));

            // names[i] belongs to results[i]; Analyze fills both lists in the same loop.
            for (int i = 0; i < results.Count; i++)
            {
                SightMapResult result = results[i];
                sb.AppendLine();
                sb.Append(names[i]).Append(": ");
                sb.AppendFormat(LanguageManager.GetString("T02255", "광선 {0} / 히트 {1} / 보임 {2} / 사각 {3} / {4}초"),
                    result.RayCount, result.HitCount, result.VisibleNodes.Count, result.HiddenNodes.Count,
                    result.ElapsedSeconds.ToString("0.0"));
            }
            // Only the union's Truncated flag is reported here, not each observer's.
            if (union.Truncated)
            {
                sb.AppendLine();
                sb.Append(LanguageManager.GetString("T02256", "광선 수가 상한으로 줄어들었습니다."));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 가시율 0.0~1.0을 히트맵 색으로 옮긴다 (낮은 가시율은 초록, 높을수록 노랑을 거쳐 빨강).
        /// </summary>
        private static System.Drawing.Color GetHeatmapColor(double ratio)
        {
            // The ratio is clamped to the range 0 to 1 first.
            if (ratio < 0.0) ratio = 0.0;
            if (ratio > 1.0) ratio = 1.0;
            int r, g;
            // Below 0.5, red rises with green fixed at 200. From 0.5 on, red is 255 and green
            // falls. Examples: 0.25 gives (127, 200, 40), 0.75 gives (255, 120, 40), and 1.0 gives
            // (255, 40, 40).
            if (ratio < 0.5)
            {
                r = (int)(510.0 * ratio);
                g = 200;
            }
            else
            {
                r = 255;
                g = (int)(200.0 - 320.0 * (ratio - 0.5));
            }
            // The floor of 40 matches the fixed blue value. Because the ratio is clamped to 1.0,
            // green reaches exactly 40 at the top anyway.
            if (g < 40) g = 40;
            return System.Drawing.Color.FromArgb(r, g, 40);
        }

        /// <summary>
        /// 결과 개체를 X-Ray로 강조한다. 원래 X-Ray 설정은 저장해 두었다가 ClearXRay에서 되돌린다.
        /// </summary>
        private void ApplyXRay(List<Node> highlight)
        {
            // Nothing is saved when there is nothing to highlight, so _XRayApplied stays false and
            // ClearXRay does nothing.
            if (highlight == null || highlight.Count == 0) return;
            // ShowSightResult calls ClearSightResult before this method, so the values captured
            // here are the view's own settings, not an earlier override.
            _XRayPrevEnable = MainCtrl.View.XRay.Enable;
            _XRayPrevColorType = MainCtrl.View.XRay.ColorType;
            _XRayPrevSelectionType = MainCtrl.View.XRay.SelectionObject3DType;
            _XRayApplied = true;
            MainCtrl.View.XRay.Enable = true;
            MainCtrl.View.XRay.ColorType = XRayColorTypes.OBJECT_COLOR;
            MainCtrl.View.XRay.SelectionObject3DType = SelectionObject3DTypes.OPAQUE_OBJECT3D;
            // The X-Ray selection is emptied before the highlight set is selected.
            MainCtrl.View.XRay.Clear();
            MainCtrl.View.XRay.Select(highlight, true, false);
        }

        private void ClearXRay()
        {
            if (!_XRayApplied) return;
            // The flag is cleared first. The saved settings are then written back, with Enable
            // restored last.
            _XRayApplied = false;
            MainCtrl.View.XRay.Clear();
            MainCtrl.View.XRay.ColorType = _XRayPrevColorType;
            MainCtrl.View.XRay.SelectionObject3DType = _XRayPrevSelectionType;
            MainCtrl.View.XRay.Enable = _XRayPrevEnable;
        }

        /// <summary>
        /// 광선 샘플 그리기 — 선택한 옵저버 위치에서 히트 지점까지의 선을 일정 간격으로 덜어 그린다.
        /// </summary>
        private void DrawRaySamples()
        {
            // Any earlier set is removed first, so turning the checkbox off simply leaves no
            // lines.
            RemoveRaySamples();
            if (!checkBoxRaySamples.Checked) return;
            if (_SightResult == null || _SightResult.HitPoints == null || _SightResult.HitPoints.Count == 0) return;
            // The lines start at the focused observer's position, even when the result is a union
            // of several observers.
            ObserverItem entry = GetSelectedObserver();
            if (entry == null || entry.Position == null) return;

            int count = _SightResult.HitPoints.Count;
            // Stride sampling. Example: 1000 hits give step 3, indexes 0, 3, ..., 999, which is
            // 334 lines. Fewer than 600 hits give step 1, so every hit is drawn.
            int step = count / MAX_RAY_SAMPLES; // 많으면 몇 개씩 건너뛰며 덜어 그린다
            if (step < 1) step = 1;

            Vector3D apex = entry.Position;
            List<float> pointsXYZ = new List<float>();
            List<int> sizes = new List<int>();
            for (int i = 0; i < count; i += step)
            {
                Vector3D hit = _SightResult.HitPoints[i];
                // Null hit points are skipped, so fewer lines than sampled indexes can be drawn.
                if (hit == null) continue;
                // Each line is two vertices: the observer position, then the hit point.
                pointsXYZ.Add(apex.X);
                pointsXYZ.Add(apex.Y);
                pointsXYZ.Add(apex.Z);
                pointsXYZ.Add(hit.X);
                pointsXYZ.Add(hit.Y);
                pointsXYZ.Add(hit.Z);
                sizes.Add(2); // 한 선의 점 수는 2
            }
            if (sizes.Count == 0) return;

            // One RGB triple per vertex, so the color array has the same length as the coordinate
            // array.
            float[] rgb = new float[pointsXYZ.Count];
            for (int i = 0; i < rgb.Length; i += 3) { rgb[i] = RAY_SAMPLE_COLOR.R / 255f; rgb[i + 1] = RAY_SAMPLE_COLOR.G / 255f; rgb[i + 2] = RAY_SAMPLE_COLOR.B / 255f; }

            DataSetOptions options = new DataSetOptions();
            options.Color = RAY_SAMPLE_COLOR;
            // The returned ID is kept so RemoveRaySamples can delete this set. 0 means there is no
            // set.
            _RaySampleLineSetID = MainCtrl.View.Effect.AddLineSet(pointsXYZ.ToArray(), sizes.ToArray(), rgb, options);
        }

        private void RemoveRaySamples()
        {
            if (MainCtrl == null) return;
            // Zeroed after removal, so a second call does nothing.
            if (_RaySampleLineSetID != 0) MainCtrl.View.Effect.RemoveDataSet(_RaySampleLineSetID);
            _RaySampleLineSetID = 0;
        }

        /// <summary>
        /// [범위 표시] 토글 — 반경 d의 구 또는 원뿔을 와이어프레임으로 시각화한다.
        /// </summary>
        internal void ToggleShowRange()
        {
            if (MainCtrl == null) return;
            if (_RangeShown)
                HideRange();
            else
                ShowRange();
            RaiseStateChanged();
        }

        private void rangeParameter_Changed(object sender, EventArgs e)
        {
            // Fires when max distance or cone angle changes. RefreshRange redraws only while the
            // range is shown.
            RefreshRange();
        }

        // 범위를 표시 중일 때만 다시 그린다.
        private void RefreshRange()
        {
            if (!_RangeShown) return;
            ShowRange();
        }

        /// <summary>
        /// 선택한 옵저버의 범위 시각화를 그린다 — 원뿔 모드이고 방향이 있으면 원뿔, 아니면 반경 d의 구.
        /// 선택한 옵저버가 없으면 표시를 끈다.
        /// </summary>
        private void ShowRange()
        {
            if (MainCtrl == null) return;

            // The previous wireframe is removed before any early return, so losing the selection
            // also clears it.
            if (_RangeLineSetID != 0) MainCtrl.View.Effect.RemoveDataSet(_RangeLineSetID);
            _RangeLineSetID = 0;

            ObserverItem entry = GetSelectedObserver();
            // No focused observer turns the range display off. ToggleShowRange then reports that
            // through StateChanged.
            if (entry == null || entry.Position == null) { _RangeShown = false; return; }

            // The radius is the max-distance box value, which holds the focused observer's setting
            // while one is focused.
            double radius = (double)numericUpDownMaxDistance.Value;
            Vector3D origin = entry.Position;
            Vector3D axis = entry.Direction;

            List<float> xyz = new List<float>();
            List<int> sizes = new List<int>();
            // A cone is drawn only in cone mode with a non-zero direction. A missing or zero
            // direction falls back to the sphere.
            if (_ConeMode && axis != null && !axis.IsZero()) BuildConeWire(origin, axis.GetNormalized(), radius, GetConeAngle(), xyz, sizes);
            else BuildSphereWire(origin, radius, xyz, sizes);

            float[] rgb = new float[xyz.Count];
            for (int i = 0; i < rgb.Length; i += 3) { rgb[i] = RANGE_COLOR.R / 255f; rgb[i + 1] = RANGE_COLOR.G / 255f; rgb[i + 2] = RANGE_COLOR.B / 255f; }

            DataSetOptions options = new DataSetOptions();
            options.Color = RANGE_COLOR;
            // AlwaysOnTop is set for the range lines but not for the ray samples.
            options.AlwaysOnTop = true;

            // The ID is kept so the next ShowRange or HideRange can remove this set.
            _RangeLineSetID = MainCtrl.View.Effect.AddLineSet(xyz.ToArray(), sizes.ToArray(), rgb, options);
            _RangeShown = true;
        }

        /// <summary>
        /// 범위 시각화를 지운다.
        /// </summary>
        private void HideRange()
        {
            if (MainCtrl == null) return;
            if (_RangeLineSetID != 0) MainCtrl.View.Effect.RemoveDataSet(_RangeLineSetID);
            _RangeLineSetID = 0;
            _RangeShown = false;
        }

        /// <summary>
        /// 원뿔 와이어프레임을 만든다 — 밑면 원, 꼭짓점과 밑면 원을 잇는 모서리 선, 축을 지나는 두 원호.
        /// </summary>
        private static void BuildConeWire(Vector3D origin, Vector3D axis, double radius, double halfAngleDeg, List<float> xyz, List<int> sizes)
        {
            // With radius r and half angle h, the base circle sits r·cos h along the axis and has
            // radius r·sin h, so every base point is r from the apex. Example: r = 10000 and h =
            // 30° give a center 8660 ahead and a ring radius of 5000.
            double half = halfAngleDeg * Math.PI / 180.0;
            Vector3D u, v;
            MakeBasis(axis, out u, out v);

            Vector3D center = origin + axis * (float)(radius * Math.Cos(half));
            double ringRadius = radius * Math.Sin(half);

            // Using SEGMENTS + 1 points closes the ring: the last point, at angle 2π, repeats the
            // first.
            List<Vector3D> ring = new List<Vector3D>(RANGE_RING_SEGMENTS + 1);
            for (int i = 0; i <= RANGE_RING_SEGMENTS; i++)
            {
                double angle = 2.0 * Math.PI * i / RANGE_RING_SEGMENTS;
                ring.Add(center + u * (float)(ringRadius * Math.Cos(angle)) + v * (float)(ringRadius * Math.Sin(angle)));
            }
            AppendPolyline(ring, xyz, sizes);

            for (int i = 0; i < RANGE_GENERATRIX_COUNT; i++)
            {
                // Generatrix i uses ring index i·64/8 = 8i, one line every 45°.
                int index = i * RANGE_RING_SEGMENTS / RANGE_GENERATRIX_COUNT;
                AppendPolyline(new List<Vector3D> { origin, ring[index] }, xyz, sizes);
            }

            // Two arcs of radius r, running from −h to +h in the axis–u and axis–v planes, outline
            // the cap between the generatrices.
            AppendPolyline(BuildArc(origin, axis, u, radius, half), xyz, sizes);
            AppendPolyline(BuildArc(origin, axis, v, radius, half), xyz, sizes);
        }

        /// <summary>
        /// 반경 구의 세 대원을 만든다.
        /// </summary>
        private static void BuildSphereWire(Vector3D origin, double radius, List<float> xyz, List<int> sizes)
        {
            Vector3D axisX = new Vector3D(1, 0, 0);
            Vector3D axisY = new Vector3D(0, 1, 0);
            Vector3D axisZ = new Vector3D(0, 0, 1);
            // Three great circles in the XY, YZ and ZX planes. All use world axes, so the sphere
            // ignores the observer direction.
            AppendPolyline(BuildCircle(origin, axisX, axisY, radius), xyz, sizes);
            AppendPolyline(BuildCircle(origin, axisY, axisZ, radius), xyz, sizes);
            AppendPolyline(BuildCircle(origin, axisZ, axisX, radius), xyz, sizes);
        }

        /// <summary>
        /// 두 직교 축 u, v가 이루는 평면 위의 원 꼭짓점 목록.
        /// </summary>
        private static List<Vector3D> BuildCircle(Vector3D center, Vector3D u, Vector3D v, double radius)
        {
            // Point i lies at angle 2πi/64. u and v must be orthonormal for this to trace a circle
            // of the given radius.
            List<Vector3D> points = new List<Vector3D>(RANGE_RING_SEGMENTS + 1);
            for (int i = 0; i <= RANGE_RING_SEGMENTS; i++)
            {
                double angle = 2.0 * Math.PI * i / RANGE_RING_SEGMENTS;
                points.Add(center + u * (float)(radius * Math.Cos(angle)) + v * (float)(radius * Math.Sin(angle)));
            }
            return points;
        }

        /// <summary>
        /// 축에서 -half부터 +half까지, side 방향으로 펼친 반경 radius의 원호.
        /// </summary>
        private static List<Vector3D> BuildArc(Vector3D origin, Vector3D axis, Vector3D side, double radius, double half)
        {
            // 32 segments give 33 points, with theta running from −half to +half. Example: a half
            // angle of 30° gives 1.875° per segment.
            int segments = 32;
            List<Vector3D> points = new List<Vector3D>(segments + 1);
            for (int i = 0; i <= segments; i++)
            {
                double theta = -half + (2.0 * half) * i / segments;
                points.Add(origin + axis * (float)(radius * Math.Cos(theta)) + side * (float)(radius * Math.Sin(theta)));
            }
            return points;
        }

        /// <summary>
        /// 축에 수직인 정규 직교 기저 u, v를 만든다.
        /// </summary>
        private static void MakeBasis(Vector3D axis, out Vector3D u, out Vector3D v)
        {
            // The helper must not be parallel to the axis. World Z is used unless the axis is
            // within about 26° of ±Z (|z| ≥ 0.9), in which case world Y is used.
            Vector3D helper = (Math.Abs(axis.Z) < 0.9) ? new Vector3D(0, 0, 1) : new Vector3D(0, 1, 0);
            // u = axis × helper, normalized, and v = axis × u, normalized. For a unit axis this
            // gives an orthonormal pair perpendicular to it.
            u = new Vector3D(axis.Y * helper.Z - axis.Z * helper.Y, axis.Z * helper.X - axis.X * helper.Z, axis.X * helper.Y - axis.Y * helper.X).GetNormalized();
            v = new Vector3D(axis.Y * u.Z - axis.Z * u.Y, axis.Z * u.X - axis.X * u.Z, axis.X * u.Y - axis.Y * u.X).GetNormalized();
        }

        private static void AppendPolyline(List<Vector3D> points, List<float> xyz, List<int> sizes)
        {
            foreach (Vector3D p in points)
            {
                xyz.Add(p.X);
                xyz.Add(p.Y);
                xyz.Add(p.Z);
            }
            // Each call adds one polyline: its coordinates go into xyz and its vertex count into
            // sizes, which keeps the two in step for AddLineSet.
            sizes.Add(points.Count);
        }

        private void HideSightResult()
        {
            if (MainCtrl == null) return;
            MainCtrl.BeginUpdate();
            // BeginUpdate and EndUpdate stay paired through finally. _Shown is cleared only after
            // the restore completes.
            try { ClearSightResult(); }
            finally { MainCtrl.EndUpdate(); }
            _Shown = false;
        }

        private void ClearSightResult()
        {
            // Undo order: ray lines first, then X-Ray, then node colors.
            RemoveRaySamples();
            ClearXRay();
            if (_SightColoredNodes != null && _SightColoredNodes.Count > 0)
                MainCtrl.Object3D.Color.RestoreColor(_SightColoredNodes);
            // Nulled so that a second call does not restore the same colors again.
            _SightColoredNodes = null;
        }

        // ----- 옵저버 시점 -----
        // 선택한 옵저버 위치에서 옵저버 방향으로 보는 시점. LookAround 조작 모드로 둘러볼 수 있다.

        internal void ToggleViewFromObserver()
        {
            // Leaving through the toggle restores both the manipulation mode and the camera from
            // before entry.
            if (_ViewFromActive)
                ExitObserverView(true, true);
            else
                EnterObserverView();
        }

        // 시점 배치:
        //  - 카메라 위치(EyePosition) = 옵저버 위치.
        //  - 카메라 시선 방향 = 옵저버 방향 (없으면 아래 방향).
        //  - 화면 중심(Pivot) = 옵저버에서 시선 방향으로 PIVOT_AHEAD_MM 앞의 점.
        //  - 선택한 옵저버의 도형은 시선을 가리지 않도록 숨긴다.
        internal void ViewFromObserver()
        {
            if (MainCtrl == null) return;
            ObserverItem entry = GetSelectedObserver();
            if (entry == null) return;

            Vector3D position, direction;
            // The minimum pivot distance passed here is PIVOT_AHEAD_MM (10 mm). The pivot is then
            // set explicitly 10 mm ahead of the eye.
            if (!PlaceCameraAtObserver(entry, PIVOT_AHEAD_MM, out position, out direction)) return;
            Vector3D pivotPosition = position + direction * PIVOT_AHEAD_MM;
            MainCtrl.View.VIEW_SetPivot(pivotPosition.X, pivotPosition.Y, pivotPosition.Z);
            MainCtrl.Observer.SuppressFigure(entry.ID); // 이 옵저버의 도형이 시선을 가리지 않게 한다
        }

        /// <summary>
        /// 카메라를 선택한 옵저버로 이동한다.
        /// </summary>
        private void MoveCameraToObserver()
        {
            if (MainCtrl == null) return;
            ObserverManager om = ObserverOrNull;
            if (om == null) return;
            int id = GetSelectedObserverID();
            if (id < 0) return;
            // The camera move is left to the manager; this control's saved camera and view state
            // are not involved.
            om.MoveCameraTo(id);
        }

        /// <summary>
        /// 카메라를 옵저버의 위치와 방향에 놓는다 — minPivotDistance가 있으면 눈에서 화면 중심까지의 거리를 최소 그만큼으로 맞춰 중심을 시선 위에 둔다.
        /// </summary>
        private bool PlaceCameraAtObserver(ObserverItem entry, float? minPivotDistance, out Vector3D position, out Vector3D direction)
        {
            // position and direction are outputs for ViewFromObserver. false means there was no
            // position or no camera data, and the camera is not changed.
            position = entry.Position;
            direction = null;
            if (position == null) return false;

            Vector3D d = entry.Direction;
            // A null or zero direction falls back to straight down, (0, 0, −1).
            direction = (d == null || d.IsZero()) ? new Vector3D(0, 0, -1) : d.GetNormalized();

            // 카메라 Up 방향은 시선 방향과 평행하지 않게 고른다.
            Vector3D worldUp = new Vector3D(0, 0, 1);
            // Up is world Z unless the view is within about 8° of vertical (|dot| > 0.99); then
            // world Y is used. Example: the straight-down fallback gives dot −1 and therefore Y
            // up.
            if (Math.Abs(direction.X * worldUp.X + direction.Y * worldUp.Y + direction.Z * worldUp.Z) > 0.99)
                worldUp = new Vector3D(0, 1, 0);

            CameraData camera = MainCtrl.View.GetCameraData();
            if (camera == null) return false;
            if (minPivotDistance.HasValue)
            {
                // Keeps the current distance between eye and pivot but moves the pivot onto the
                // new line of sight. A distance below the minimum is raised to it, for example 3
                // mm becomes 10 mm.
                float distance = (new Vector3D(camera.EyePosition)).Distance(new Vector3D(camera.PivotPosition));
                if (distance < minPivotDistance.Value) distance = minPivotDistance.Value;
                camera.PivotPosition = (position + direction * distance).ToVertex3D();
            }
            camera.EyePosition = position.ToVertex3D();
            camera.CameraDirection = direction.ToVertex3D();
            camera.UpDirection = worldUp.ToVertex3D();
            // All changes are applied in one SetCameraData call on the camera data read above.
            MainCtrl.View.SetCameraData(camera);
            return true;
        }

        private void EnterObserverView()
        {
            if (MainCtrl == null) return;
            // Entering needs a focused observer. Without one, nothing is saved or changed.
            if (GetSelectedObserver() == null) return;
            // Saved before the camera moves, so leaving the view can restore the camera from
            // before entry.
            _SavedCamera = MainCtrl.View.GetCameraData();
            _SavedManipulationMode = MainCtrl.View.ManipulationMode; // 시점을 풀 때 조작 모드를 진입 전으로 돌린다
            ViewFromObserver();
            // SetManipulationMode sets _ApplyingViewMode, so View_OnManipulationModeChanged
            // ignores this switch. _ViewFromActive is set only after it.
            SetManipulationMode(LOOK_AROUND_MODE);
            _ViewFromActive = true;
            RaiseStateChanged();
        }

        /// <summary>
        /// 옵저버 시점을 푼다. restoreMode는 조작 모드를 진입 전으로 돌릴지, restoreCamera는 진입 전 카메라를 되돌릴지 정한다.
        /// </summary>
        private void ExitObserverView(bool restoreMode, bool restoreCamera)
        {
            // Does nothing outside observer view, so delete, clear and ClearAll can call it
            // unconditionally.
            if (!_ViewFromActive) return;
            // Cleared first, so the RaiseStateChanged at the end reports the inactive state.
            _ViewFromActive = false;
            if (MainCtrl != null)
            {
                MainCtrl.Observer.SuppressFigure(-1); // 숨겼던 옵저버 도형을 되돌린다
                // When the user changed the mode, restoreMode is false and the user's new mode is
                // kept. A null saved mode becomes an empty string in SetManipulationMode.
                if (restoreMode) SetManipulationMode(_SavedManipulationMode);
                if (restoreCamera && _SavedCamera != null) MainCtrl.View.SetCameraData(_SavedCamera);
            }
            _SavedCamera = null;
            // The saved state is dropped whether or not it was restored, so a later entry captures
            // fresh values.
            _SavedManipulationMode = null;
            RaiseStateChanged();
        }

        /// <summary>
        /// 조작 모드 설정 — 이 컨트롤이 직접 바꾼 변경임을 표시해, 이벤트 핸들러가 시점을 풀지 않게 한다.
        /// </summary>
        private void SetManipulationMode(string modeId)
        {
            _ApplyingViewMode = true;
            // The flag is reset in finally, so an exception from the setter does not leave mode
            // events ignored.
            try { MainCtrl.View.ManipulationMode = (modeId == null) ? string.Empty : modeId; }
            finally { _ApplyingViewMode = false; }
        }

        /// <summary>
        /// 옵저버 시점 도중 사용자가 조작 모드를 바꾸면 시점을 푼다.
        /// </summary>
        private void View_OnManipulationModeChanged(object sender, EventManager.ManipulationModeChangedEventArgs e)
        {
            // Ignores changes this control made, changes while not in observer view, and switches
            // to LookAround itself. Any other mode change ends the view without restoring the mode
            // or the camera.
            if (_ApplyingViewMode) return;
            if (!_ViewFromActive) return;
            if (e != null && e.ManipulationMode == LOOK_AROUND_MODE) return;
            ExitObserverView(false, false);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base UserControl disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.ListView listViewObservers;
        private System.Windows.Forms.ColumnHeader columnHeaderObserverName;
        private System.Windows.Forms.ColumnHeader columnHeaderObserverX;
        private System.Windows.Forms.ColumnHeader columnHeaderObserverY;
        private System.Windows.Forms.ColumnHeader columnHeaderObserverZ;
        private System.Windows.Forms.ColumnHeader columnHeaderObserverDirection;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelObserverButtons;
        private System.Windows.Forms.Button buttonAddFromCamera;
        private System.Windows.Forms.Button buttonDeleteObserver;
        private System.Windows.Forms.Button buttonRenameObserver;
        private System.Windows.Forms.Button buttonEditPosition;
        private System.Windows.Forms.GroupBox groupBoxSight;
        private System.Windows.Forms.Label labelEyeHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownEyeHeight;
        private System.Windows.Forms.Label labelMaxDistance;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxDistance;
        private System.Windows.Forms.Label labelAngularStep;
        private System.Windows.Forms.NumericUpDown numericUpDownAngularStep;
        private System.Windows.Forms.Label labelConeAngle;
        private System.Windows.Forms.ComboBox comboBoxConeAngle;
        private System.Windows.Forms.CheckBox checkBoxRebuildCache;
        private System.Windows.Forms.Label labelCacheStatus;
        private System.Windows.Forms.GroupBox groupBoxResult;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelResult;
        private System.Windows.Forms.TextBox textBoxSummary;
        private System.Windows.Forms.Panel panelDisplayMode;
        private System.Windows.Forms.RadioButton radioButtonHitsVisible;
        private System.Windows.Forms.RadioButton radioButtonHitsVisibleHidden;
        private System.Windows.Forms.RadioButton radioButtonHeatmap;
        private System.Windows.Forms.CheckBox checkBoxXRay;
        private System.Windows.Forms.CheckBox checkBoxRaySamples;
        private System.Windows.Forms.Panel panelTopN;
        private System.Windows.Forms.Label labelTopN;
        private System.Windows.Forms.NumericUpDown numericUpDownTopN;
        private System.Windows.Forms.ListView listViewTopNodes;
        private System.Windows.Forms.ColumnHeader columnHeaderTopNode;
        private System.Windows.Forms.ColumnHeader columnHeaderTopHit;
        private System.Windows.Forms.ColumnHeader columnHeaderTopRatio;

        /// <summary>
        /// Designer layout: a four-row main table with the list at 34%, buttons at 62 px, sight
        /// options at 178 px and results at 33%. It sets numeric limits such as max distance 100 to
        /// 200000 mm and angular step 0.1 to 30°, cone choices 15/30/60, and the heatmap mode
        /// checked by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.listViewObservers = new System.Windows.Forms.ListView();
            this.columnHeaderObserverName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderObserverX = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderObserverY = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderObserverZ = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderObserverDirection = new System.Windows.Forms.ColumnHeader();
            this.flowLayoutPanelObserverButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddFromCamera = new System.Windows.Forms.Button();
            this.buttonDeleteObserver = new System.Windows.Forms.Button();
            this.buttonRenameObserver = new System.Windows.Forms.Button();
            this.buttonEditPosition = new System.Windows.Forms.Button();
            this.groupBoxSight = new System.Windows.Forms.GroupBox();
            this.labelEyeHeight = new System.Windows.Forms.Label();
            this.numericUpDownEyeHeight = new System.Windows.Forms.NumericUpDown();
            this.labelMaxDistance = new System.Windows.Forms.Label();
            this.numericUpDownMaxDistance = new System.Windows.Forms.NumericUpDown();
            this.labelAngularStep = new System.Windows.Forms.Label();
            this.numericUpDownAngularStep = new System.Windows.Forms.NumericUpDown();
            this.labelConeAngle = new System.Windows.Forms.Label();
            this.comboBoxConeAngle = new System.Windows.Forms.ComboBox();
            this.checkBoxRebuildCache = new System.Windows.Forms.CheckBox();
            this.labelCacheStatus = new System.Windows.Forms.Label();
            this.groupBoxResult = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelResult = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxSummary = new System.Windows.Forms.TextBox();
            this.panelDisplayMode = new System.Windows.Forms.Panel();
            this.radioButtonHitsVisible = new System.Windows.Forms.RadioButton();
            this.radioButtonHitsVisibleHidden = new System.Windows.Forms.RadioButton();
            this.radioButtonHeatmap = new System.Windows.Forms.RadioButton();
            this.checkBoxXRay = new System.Windows.Forms.CheckBox();
            this.checkBoxRaySamples = new System.Windows.Forms.CheckBox();
            this.panelTopN = new System.Windows.Forms.Panel();
            this.labelTopN = new System.Windows.Forms.Label();
            this.numericUpDownTopN = new System.Windows.Forms.NumericUpDown();
            this.listViewTopNodes = new System.Windows.Forms.ListView();
            this.columnHeaderTopNode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTopHit = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTopRatio = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanelMain.SuspendLayout();
            this.flowLayoutPanelObserverButtons.SuspendLayout();
            this.groupBoxSight.SuspendLayout();
            this.groupBoxResult.SuspendLayout();
            this.tableLayoutPanelResult.SuspendLayout();
            this.panelDisplayMode.SuspendLayout();
            this.panelTopN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEyeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngularStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTopN)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.listViewObservers, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelObserverButtons, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxSight, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxResult, 0, 3);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(0, 760);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(370, 760);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // listViewObservers
            // 
            this.listViewObservers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderObserverName,
            this.columnHeaderObserverX,
            this.columnHeaderObserverY,
            this.columnHeaderObserverZ,
            this.columnHeaderObserverDirection});
            this.listViewObservers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewObservers.FullRowSelect = true;
            this.listViewObservers.HideSelection = false;
            this.listViewObservers.LabelEdit = true;
            this.listViewObservers.Location = new System.Drawing.Point(3, 3);
            this.listViewObservers.MultiSelect = true;
            this.listViewObservers.Name = "listViewObservers";
            this.listViewObservers.Size = new System.Drawing.Size(364, 137);
            this.listViewObservers.TabIndex = 0;
            this.listViewObservers.UseCompatibleStateImageBehavior = false;
            this.listViewObservers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderObserverName
            // 
            this.columnHeaderObserverName.Text = "이름";
            this.columnHeaderObserverName.Width = 100;
            // 
            // columnHeaderObserverX
            // 
            this.columnHeaderObserverX.Text = "X";
            this.columnHeaderObserverX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderObserverX.Width = 60;
            // 
            // columnHeaderObserverY
            // 
            this.columnHeaderObserverY.Text = "Y";
            this.columnHeaderObserverY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderObserverY.Width = 60;
            // 
            // columnHeaderObserverZ
            // 
            this.columnHeaderObserverZ.Text = "Z";
            this.columnHeaderObserverZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderObserverZ.Width = 60;
            // 
            // columnHeaderObserverDirection
            // 
            this.columnHeaderObserverDirection.Text = "방향";
            this.columnHeaderObserverDirection.Width = 130;
            // 
            // flowLayoutPanelObserverButtons
            // 
            this.flowLayoutPanelObserverButtons.Controls.Add(this.buttonAddFromCamera);
            this.flowLayoutPanelObserverButtons.Controls.Add(this.buttonDeleteObserver);
            this.flowLayoutPanelObserverButtons.Controls.Add(this.buttonRenameObserver);
            this.flowLayoutPanelObserverButtons.Controls.Add(this.buttonEditPosition);
            this.flowLayoutPanelObserverButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelObserverButtons.Location = new System.Drawing.Point(3, 146);
            this.flowLayoutPanelObserverButtons.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.flowLayoutPanelObserverButtons.Name = "flowLayoutPanelObserverButtons";
            this.flowLayoutPanelObserverButtons.Size = new System.Drawing.Size(364, 59);
            this.flowLayoutPanelObserverButtons.TabIndex = 1;
            // 
            // buttonAddFromCamera
            // 
            this.buttonAddFromCamera.Location = new System.Drawing.Point(3, 3);
            this.buttonAddFromCamera.Name = "buttonAddFromCamera";
            this.buttonAddFromCamera.Size = new System.Drawing.Size(104, 23);
            this.buttonAddFromCamera.TabIndex = 0;
            this.buttonAddFromCamera.Text = "카메라에서 추가";
            this.buttonAddFromCamera.UseVisualStyleBackColor = true;
            // 
            // buttonDeleteObserver
            // 
            this.buttonDeleteObserver.Location = new System.Drawing.Point(113, 3);
            this.buttonDeleteObserver.Name = "buttonDeleteObserver";
            this.buttonDeleteObserver.Size = new System.Drawing.Size(52, 23);
            this.buttonDeleteObserver.TabIndex = 1;
            this.buttonDeleteObserver.Text = "삭제";
            this.buttonDeleteObserver.UseVisualStyleBackColor = true;
            // 
            // buttonRenameObserver
            // 
            this.buttonRenameObserver.Location = new System.Drawing.Point(171, 3);
            this.buttonRenameObserver.Name = "buttonRenameObserver";
            this.buttonRenameObserver.Size = new System.Drawing.Size(70, 23);
            this.buttonRenameObserver.TabIndex = 2;
            this.buttonRenameObserver.Text = "이름 변경";
            this.buttonRenameObserver.UseVisualStyleBackColor = true;
            // 
            // buttonEditPosition
            // 
            this.buttonEditPosition.Location = new System.Drawing.Point(247, 3);
            this.buttonEditPosition.Name = "buttonEditPosition";
            this.buttonEditPosition.Size = new System.Drawing.Size(70, 23);
            this.buttonEditPosition.TabIndex = 3;
            this.buttonEditPosition.Text = "위치 편집";
            this.buttonEditPosition.UseVisualStyleBackColor = true;
            // 
            // groupBoxSight
            // 
            this.groupBoxSight.Controls.Add(this.labelEyeHeight);
            this.groupBoxSight.Controls.Add(this.numericUpDownEyeHeight);
            this.groupBoxSight.Controls.Add(this.labelMaxDistance);
            this.groupBoxSight.Controls.Add(this.numericUpDownMaxDistance);
            this.groupBoxSight.Controls.Add(this.labelAngularStep);
            this.groupBoxSight.Controls.Add(this.numericUpDownAngularStep);
            this.groupBoxSight.Controls.Add(this.labelConeAngle);
            this.groupBoxSight.Controls.Add(this.comboBoxConeAngle);
            this.groupBoxSight.Controls.Add(this.checkBoxRebuildCache);
            this.groupBoxSight.Controls.Add(this.labelCacheStatus);
            this.groupBoxSight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSight.Location = new System.Drawing.Point(3, 178);
            this.groupBoxSight.Name = "groupBoxSight";
            this.groupBoxSight.Size = new System.Drawing.Size(364, 172);
            this.groupBoxSight.TabIndex = 2;
            this.groupBoxSight.TabStop = false;
            this.groupBoxSight.Text = "시야 옵션";
            // 
            // labelEyeHeight
            // 
            this.labelEyeHeight.AutoSize = true;
            this.labelEyeHeight.Location = new System.Drawing.Point(10, 24);
            this.labelEyeHeight.Name = "labelEyeHeight";
            this.labelEyeHeight.Size = new System.Drawing.Size(80, 12);
            this.labelEyeHeight.TabIndex = 0;
            this.labelEyeHeight.Text = "눈높이 (mm)";
            // 
            // numericUpDownEyeHeight
            // 
            this.numericUpDownEyeHeight.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownEyeHeight.Location = new System.Drawing.Point(130, 20);
            this.numericUpDownEyeHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownEyeHeight.Name = "numericUpDownEyeHeight";
            this.numericUpDownEyeHeight.Size = new System.Drawing.Size(100, 21);
            this.numericUpDownEyeHeight.TabIndex = 1;
            this.numericUpDownEyeHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownEyeHeight.Value = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            // 
            // labelMaxDistance
            // 
            this.labelMaxDistance.AutoSize = true;
            this.labelMaxDistance.Location = new System.Drawing.Point(10, 50);
            this.labelMaxDistance.Name = "labelMaxDistance";
            this.labelMaxDistance.Size = new System.Drawing.Size(95, 12);
            this.labelMaxDistance.TabIndex = 2;
            this.labelMaxDistance.Text = "최대 거리 (mm)";
            // 
            // numericUpDownMaxDistance
            // 
            this.numericUpDownMaxDistance.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownMaxDistance.Location = new System.Drawing.Point(130, 46);
            this.numericUpDownMaxDistance.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.numericUpDownMaxDistance.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownMaxDistance.Name = "numericUpDownMaxDistance";
            this.numericUpDownMaxDistance.Size = new System.Drawing.Size(100, 21);
            this.numericUpDownMaxDistance.TabIndex = 3;
            this.numericUpDownMaxDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaxDistance.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // labelAngularStep
            // 
            this.labelAngularStep.AutoSize = true;
            this.labelAngularStep.Location = new System.Drawing.Point(10, 76);
            this.labelAngularStep.Name = "labelAngularStep";
            this.labelAngularStep.Size = new System.Drawing.Size(75, 12);
            this.labelAngularStep.TabIndex = 4;
            this.labelAngularStep.Text = "각 간격 (°)";
            // 
            // numericUpDownAngularStep
            // 
            this.numericUpDownAngularStep.DecimalPlaces = 1;
            this.numericUpDownAngularStep.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownAngularStep.Location = new System.Drawing.Point(130, 72);
            this.numericUpDownAngularStep.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownAngularStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownAngularStep.Name = "numericUpDownAngularStep";
            this.numericUpDownAngularStep.Size = new System.Drawing.Size(100, 21);
            this.numericUpDownAngularStep.TabIndex = 5;
            this.numericUpDownAngularStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownAngularStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelConeAngle
            // 
            this.labelConeAngle.AutoSize = true;
            this.labelConeAngle.Location = new System.Drawing.Point(10, 102);
            this.labelConeAngle.Name = "labelConeAngle";
            this.labelConeAngle.Size = new System.Drawing.Size(60, 12);
            this.labelConeAngle.TabIndex = 6;
            this.labelConeAngle.Text = "반각 (°)";
            // 
            // comboBoxConeAngle
            // 
            this.comboBoxConeAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConeAngle.Items.AddRange(new object[] {
            "15",
            "30",
            "60"});
            this.comboBoxConeAngle.Location = new System.Drawing.Point(130, 98);
            this.comboBoxConeAngle.Name = "comboBoxConeAngle";
            this.comboBoxConeAngle.Size = new System.Drawing.Size(100, 20);
            this.comboBoxConeAngle.TabIndex = 7;
            // 
            // checkBoxRebuildCache
            // 
            this.checkBoxRebuildCache.AutoSize = true;
            this.checkBoxRebuildCache.Checked = true;
            this.checkBoxRebuildCache.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRebuildCache.Location = new System.Drawing.Point(12, 126);
            this.checkBoxRebuildCache.Name = "checkBoxRebuildCache";
            this.checkBoxRebuildCache.Size = new System.Drawing.Size(120, 16);
            this.checkBoxRebuildCache.TabIndex = 8;
            this.checkBoxRebuildCache.Text = "캐시 새로 빌드";
            this.checkBoxRebuildCache.UseVisualStyleBackColor = true;
            // 
            // labelCacheStatus
            // 
            this.labelCacheStatus.AutoSize = true;
            this.labelCacheStatus.Location = new System.Drawing.Point(10, 150);
            this.labelCacheStatus.Name = "labelCacheStatus";
            this.labelCacheStatus.Size = new System.Drawing.Size(80, 12);
            this.labelCacheStatus.TabIndex = 9;
            this.labelCacheStatus.Text = "캐시: 없음";
            // 
            // groupBoxResult
            // 
            this.groupBoxResult.Controls.Add(this.tableLayoutPanelResult);
            this.groupBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResult.Location = new System.Drawing.Point(3, 356);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Size = new System.Drawing.Size(364, 249);
            this.groupBoxResult.TabIndex = 5;
            this.groupBoxResult.TabStop = false;
            this.groupBoxResult.Text = "결과";
            // 
            // tableLayoutPanelResult
            // 
            this.tableLayoutPanelResult.ColumnCount = 1;
            this.tableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelResult.Controls.Add(this.textBoxSummary, 0, 0);
            this.tableLayoutPanelResult.Controls.Add(this.panelDisplayMode, 0, 1);
            this.tableLayoutPanelResult.Controls.Add(this.panelTopN, 0, 2);
            this.tableLayoutPanelResult.Controls.Add(this.listViewTopNodes, 0, 3);
            this.tableLayoutPanelResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelResult.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanelResult.Name = "tableLayoutPanelResult";
            this.tableLayoutPanelResult.RowCount = 4;
            this.tableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanelResult.Size = new System.Drawing.Size(358, 229);
            this.tableLayoutPanelResult.TabIndex = 0;
            // 
            // panelDisplayMode
            // 
            this.panelDisplayMode.Controls.Add(this.radioButtonHitsVisible);
            this.panelDisplayMode.Controls.Add(this.radioButtonHitsVisibleHidden);
            this.panelDisplayMode.Controls.Add(this.radioButtonHeatmap);
            this.panelDisplayMode.Controls.Add(this.checkBoxXRay);
            this.panelDisplayMode.Controls.Add(this.checkBoxRaySamples);
            this.panelDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisplayMode.Location = new System.Drawing.Point(3, 82);
            this.panelDisplayMode.Name = "panelDisplayMode";
            this.panelDisplayMode.Size = new System.Drawing.Size(352, 44);
            this.panelDisplayMode.TabIndex = 1;
            // 
            // radioButtonHitsVisible
            // 
            this.radioButtonHitsVisible.AutoSize = true;
            this.radioButtonHitsVisible.Location = new System.Drawing.Point(7, 2);
            this.radioButtonHitsVisible.Name = "radioButtonHitsVisible";
            this.radioButtonHitsVisible.Size = new System.Drawing.Size(100, 16);
            this.radioButtonHitsVisible.TabIndex = 1;
            this.radioButtonHitsVisible.Text = "보이는 개체";
            this.radioButtonHitsVisible.UseVisualStyleBackColor = true;
            // 
            // radioButtonHitsVisibleHidden
            // 
            this.radioButtonHitsVisibleHidden.AutoSize = true;
            this.radioButtonHitsVisibleHidden.Location = new System.Drawing.Point(115, 2);
            this.radioButtonHitsVisibleHidden.Name = "radioButtonHitsVisibleHidden";
            this.radioButtonHitsVisibleHidden.Size = new System.Drawing.Size(90, 16);
            this.radioButtonHitsVisibleHidden.TabIndex = 2;
            this.radioButtonHitsVisibleHidden.Text = "+ 사각 개체";
            this.radioButtonHitsVisibleHidden.UseVisualStyleBackColor = true;
            // 
            // radioButtonHeatmap
            // 
            this.radioButtonHeatmap.AutoSize = true;
            this.radioButtonHeatmap.Checked = true;
            this.radioButtonHeatmap.Location = new System.Drawing.Point(213, 2);
            this.radioButtonHeatmap.Name = "radioButtonHeatmap";
            this.radioButtonHeatmap.Size = new System.Drawing.Size(110, 16);
            this.radioButtonHeatmap.TabIndex = 3;
            this.radioButtonHeatmap.TabStop = true;
            this.radioButtonHeatmap.Text = "가시율 히트맵";
            this.radioButtonHeatmap.UseVisualStyleBackColor = true;
            // 
            // checkBoxXRay
            // 
            this.checkBoxXRay.AutoSize = true;
            this.checkBoxXRay.Location = new System.Drawing.Point(125, 24);
            this.checkBoxXRay.Name = "checkBoxXRay";
            this.checkBoxXRay.Size = new System.Drawing.Size(80, 16);
            this.checkBoxXRay.TabIndex = 5;
            this.checkBoxXRay.Text = "X-Ray";
            this.checkBoxXRay.UseVisualStyleBackColor = true;
            // 
            // checkBoxRaySamples
            // 
            this.checkBoxRaySamples.AutoSize = true;
            this.checkBoxRaySamples.Location = new System.Drawing.Point(7, 24);
            this.checkBoxRaySamples.Name = "checkBoxRaySamples";
            this.checkBoxRaySamples.Size = new System.Drawing.Size(100, 16);
            this.checkBoxRaySamples.TabIndex = 4;
            this.checkBoxRaySamples.Text = "광선 샘플";
            this.checkBoxRaySamples.UseVisualStyleBackColor = true;
            // 
            // textBoxSummary
            // 
            this.textBoxSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSummary.Location = new System.Drawing.Point(3, 3);
            this.textBoxSummary.Multiline = true;
            this.textBoxSummary.Name = "textBoxSummary";
            this.textBoxSummary.ReadOnly = true;
            this.textBoxSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSummary.Size = new System.Drawing.Size(352, 73);
            this.textBoxSummary.TabIndex = 0;
            // 
            // panelTopN
            // 
            this.panelTopN.Controls.Add(this.labelTopN);
            this.panelTopN.Controls.Add(this.numericUpDownTopN);
            this.panelTopN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopN.Location = new System.Drawing.Point(3, 82);
            this.panelTopN.Name = "panelTopN";
            this.panelTopN.Size = new System.Drawing.Size(352, 24);
            this.panelTopN.TabIndex = 1;
            // 
            // labelTopN
            // 
            this.labelTopN.AutoSize = true;
            this.labelTopN.Location = new System.Drawing.Point(7, 6);
            this.labelTopN.Name = "labelTopN";
            this.labelTopN.Size = new System.Drawing.Size(55, 12);
            this.labelTopN.TabIndex = 0;
            this.labelTopN.Text = "상위 N";
            // 
            // numericUpDownTopN
            // 
            this.numericUpDownTopN.Location = new System.Drawing.Point(127, 2);
            this.numericUpDownTopN.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTopN.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTopN.Name = "numericUpDownTopN";
            this.numericUpDownTopN.Size = new System.Drawing.Size(100, 21);
            this.numericUpDownTopN.TabIndex = 1;
            this.numericUpDownTopN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTopN.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // listViewTopNodes
            // 
            this.listViewTopNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTopNode,
            this.columnHeaderTopHit,
            this.columnHeaderTopRatio});
            this.listViewTopNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTopNodes.FullRowSelect = true;
            this.listViewTopNodes.HideSelection = false;
            this.listViewTopNodes.Location = new System.Drawing.Point(3, 112);
            this.listViewTopNodes.MultiSelect = false;
            this.listViewTopNodes.Name = "listViewTopNodes";
            this.listViewTopNodes.Size = new System.Drawing.Size(352, 114);
            this.listViewTopNodes.TabIndex = 2;
            this.listViewTopNodes.UseCompatibleStateImageBehavior = false;
            this.listViewTopNodes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderTopNode
            // 
            this.columnHeaderTopNode.Text = "노드";
            this.columnHeaderTopNode.Width = 190;
            // 
            // columnHeaderTopHit
            // 
            this.columnHeaderTopHit.Text = "히트";
            this.columnHeaderTopHit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderTopHit.Width = 70;
            // 
            // columnHeaderTopRatio
            // 
            this.columnHeaderTopRatio.Text = "가시율 (%)";
            this.columnHeaderTopRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderTopRatio.Width = 80;
            // 
            // ObserverControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(0, 760);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "ObserverControl";
            this.Size = new System.Drawing.Size(370, 700);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.flowLayoutPanelObserverButtons.ResumeLayout(false);
            this.groupBoxSight.ResumeLayout(false);
            this.groupBoxSight.PerformLayout();
            this.groupBoxResult.ResumeLayout(false);
            this.tableLayoutPanelResult.ResumeLayout(false);
            this.panelDisplayMode.ResumeLayout(false);
            this.panelDisplayMode.PerformLayout();
            this.panelTopN.ResumeLayout(false);
            this.panelTopN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEyeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngularStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTopN)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
#pragma warning disable CS0436
using GalviTec.NET.Manager;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Data;

namespace GalviTec.NET
{
    using Manager;
    [ToolboxItem(false)]
    public partial class GalviTecControl : UserControl
    {
        // 내부 전용 : 서브뷰 초기화 모드
        internal SubViewInitMode SubViewInitMode { get; set; }

        #region Manager Interfaces
        // 라이선스
        public LicenseManager License { get { return CoreCtrl.License; } }
        // 인쇄
        public PrintManager Print { get; private set; }
        // 모델
        public ModelManager Model
        {
            // Each guarded manager accessor in this region has this shape: it returns CoreCtrl's
            // manager only after checking both the core control and that manager, so a caller who
            // reads it too early gets an exception here instead of a null result. License above
            // and ModelTree further down have no such check and read straight through.
            get
            {
                // Both tests are needed: CoreCtrl itself may not exist yet, and even when it does,
                // its managers can still be null while its initialization is running.
                if (CoreCtrl == null || CoreCtrl.Model == null)
                {
                    // The exception is raised at the point of access with a fixed message, so the
                    // failing call site is the property read itself rather than some later member
                    // call on a null manager.
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Model;
            }
        }
        // 디버그
        public DebugManager Debug
        {
            // Same guard as Model; the debug manager becomes reachable only once CoreCtrl has
            // created it.
            get
            {
                if (CoreCtrl == null || CoreCtrl.Debug == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Debug;
            }
        }
        // 화면 표시
        public ViewManager View
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.View == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                // Nothing is cached in this control, so every read returns whatever instance
                // CoreCtrl holds at that moment, and a replaced manager is seen on the next read.
                return CoreCtrl.View;
            }
        }
        // 환경 설정
        public SettingManager Setting
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Setting == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                // Guarded like Model; reading settings before the core has finished initializing
                // throws rather than returning null.
                return CoreCtrl.Setting;
            }
        }
        // 3D 객체
        public Object3DManager Object3D
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Object3D == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Object3D;
            }
        }
        // 노트
        public NoteManager Note
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Note == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Note;
            }
        }
        // 측정
        public MeasureManager Measure
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Measure == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Measure;
            }
        }
        // 툴바
        public ToolbarManager Toolbar
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Toolbar == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                // The Toolbar manager comes from CoreCtrl, which is separate from the ToolStrip
                // objects exposed in the Toolstrip region below, since those are this control's
                // own designer fields.
                return CoreCtrl.Toolbar;
            }
        }
        // 스냅샷
        public SnapshotManager Snapshot
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Snapshot == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Snapshot;
            }
        }
        // 단면
        public SectionManager Section
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Section == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Section;
            }
        }
        // 투영
        public ProjectionManager Projection
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Projection == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Projection;
            }
        }
        // 스케치
        public SketchManager Sketch
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Sketch == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Sketch;
            }
        }
        // 데칼
        public DecalManager Decal
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Decal == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Decal;
            }
        }
        // 도형
        public ShapeManager Shape
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Shape == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Shape;
            }
        }
        // 간섭
        public ClashManager Clash
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Clash == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Clash;
            }
        }
        // 비교
        public CompareManager Compare
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Compare == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Compare;
            }
        }
        // 애니메이션
        public AnimationManager Animation
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Animation == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Animation;
            }
        }
        // PMI
        public PmiManager PMI
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.PMI == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                // Guarded like the others; the PMI tab page handled by TabPmiEnabled is shown
                // independently of whether this manager exists.
                return CoreCtrl.PMI;
            }
        }
        // 입력
        public InputManager Input
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Input == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Input;
            }
        }
        // 선택 상자
        public SelectionBoxManager SelectionBox
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.SelectionBox == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.SelectionBox;
            }
        }
        // 구역
        public ZoneManager Zone
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Zone == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Zone;
            }
        }
        // 옵저버
        public ObserverManager Observer
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Observer == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Observer;
            }
        }
        // 부가 데이터
        public GenericDataManager GenericData
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.GenericData == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.GenericData;
            }
        }
        // 컨테이너
        public FrameManager Frame
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.Frame == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Frame;
            }
        }
        // 그래픽 유틸리티
        public GeometryUtilityManager GeometryUtility
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.GeometryUtility == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.GeometryUtility;
            }
        }
        // 모델 트리
        public ModelTreeManager ModelTree { get { return ModelTreeCtrl.ModelTree; } }
        // 언어
        public LanguageManager Language
        {
            // The guard resumes here. ModelTree just above instead reads ModelTreeCtrl.ModelTree
            // directly, so it depends only on ModelTreeCtrl being non-null and never throws the
            // guarded message.
            get
            {
                if (CoreCtrl == null || CoreCtrl.Language == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                return CoreCtrl.Language;
            }
        }
        // 뷰큐브
        public ViewCubeManager ViewCube
        {
            get
            {
                if (CoreCtrl == null || CoreCtrl.ViewCube == null)
                {
                    throw new NullReferenceException("[GalviTec.OnInitializedVIZCore3D] Event is not processed or is being processed.");
                }
                // Last guarded accessor of the region; all of them share the same message text, so
                // the text does not identify which manager was missing.
                return CoreCtrl.ViewCube;
            }
        }
        #endregion

        #region Modeltree Properties
        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool ModelTreeVisible
        {
            // Maps onto the tab panel members IsTabPanelVisible and SetTabPanelVisible; this
            // property stores nothing itself.
            get
            {
                return IsTabPanelVisible;
            }
            set
            {
                SetTabPanelVisible(value);
            }
        }

        /// <summary>Gets or sets tab panel width.</summary>
        public int ModelTreeWidth
        {
            get
            {
                // Pass-through to TabPanelWidth, with no range check here, so any limit on the
                // width has to come from TabPanelWidth.
                return TabPanelWidth;
            }
            set
            {
                TabPanelWidth = value;
            }
        }
        #endregion

        #region Attribute Properties
        /// <summary>Gets or sets a value indicating whether the attribute panel is displayed.</summary>
        public bool AttributePanelVisible
        {
            set
            {
                // Setting delegates to SetAttrPanelVisible and reading to IsAttrPanelVisible; the
                // property keeps no state of its own.
                SetAttrPanelVisible(value);
            }
            get
            {
                return IsAttrPanelVisible;
            }
        }
        #endregion

        #region Modeling Properties
        /// <summary>Gets or sets a value indicating whether the modeling is displayed.</summary>
        public bool ModelingControlVisible
        {
            set
            {
                // ModelingCtrl may be null, and every modeling property below checks it first. A
                // write made while it is null is dropped and is not replayed once the control
                // exists.
                if (ViewCtrl.ModelingCtrl != null)
                {
                    ViewCtrl.ModelingCtrl.Visible = value;
                }
            }
            get
            {
                // With no modeling control the getter reports false, which matches the fact that
                // nothing can be shown.
                return ViewCtrl.ModelingCtrl != null && ViewCtrl.ModelingCtrl.Visible;
            }
        }

        /// <summary>Gets or sets the modeling control size.</summary>
        public ModelingControlSize ModelingControlSize
        {
            set
            {
                if (ViewCtrl.ModelingCtrl != null)
                {
                    // The size is applied through SetControlSize rather than by assigning
                    // ControlSize, which this getter only reads back.
                    ViewCtrl.ModelingCtrl.SetControlSize(value);
                }
            }
            get
            {
                if (ViewCtrl.ModelingCtrl == null)
                {
                    // This is a fixed fallback, not the last value written. For example, setting
                    // SMALL while ModelingCtrl is null is dropped, and a following read still
                    // returns MEDIUM.
                    return ModelingControlSize.MEDIUM;
                }

                return ViewCtrl.ModelingCtrl.ControlSize;
            }
        }

        /// <summary>Gets or sets the modeling control position.</summary>
        public ModelingControlPosition ModelingControlPosition
        {
            set
            {
                if (ViewCtrl.ModelingCtrl != null)
                {
                    // Applied through SetControlPosition; the write is dropped when there is no
                    // modeling control.
                    ViewCtrl.ModelingCtrl.SetControlPosition(value);
                }
            }
            get
            {
                if (ViewCtrl.ModelingCtrl == null)
                {
                    // Fixed fallback of RIGHT_SIDE used whenever ModelingCtrl is null.
                    return ModelingControlPosition.RIGHT_SIDE;
                }

                return ViewCtrl.ModelingCtrl.ControlPosition;
            }
        }

        /// <summary>Gets or sets the modeling orientation.</summary>
        public ModelingControlOrientation ModelingControlOrientation
        {
            set
            {
                if (ViewCtrl.ModelingCtrl != null)
                {
                    // Applied through SetControlOrientation, under the same null rule as the other
                    // modeling setters.
                    ViewCtrl.ModelingCtrl.SetControlOrientation(value);
                }
            }
            get
            {
                if (ViewCtrl.ModelingCtrl == null)
                {
                    // Fixed fallback of VERTICAL used whenever ModelingCtrl is null.
                    return ModelingControlOrientation.VERTICAL;
                }

                return ViewCtrl.ModelingCtrl.ControlOrientation;
            }
        }

        /// <summary>Gets or sets the modeling control color.</summary>
        public ModelingControlColor ModelingControlColor
        {
            set
            {
                if (ViewCtrl.ModelingCtrl != null)
                {
                    // Applied through SetControlColor; nothing is stored when ModelingCtrl is
                    // null.
                    ViewCtrl.ModelingCtrl.SetControlColor(value);
                }
            }
            get
            {
                if (ViewCtrl.ModelingCtrl == null)
                {
                    // Fixed fallback of GRAY used whenever ModelingCtrl is null.
                    return ModelingControlColor.GRAY;
                }

                return ViewCtrl.ModelingCtrl.ControlColor;
            }
        }

        /// <summary>Gets or sets the modeling control background.</summary>
        public ModelingControlBackground ModelingControlBackground
        {
            set
            {
                if (ViewCtrl.ModelingCtrl != null)
                {
                    // Applied through SetControlBackground; nothing is stored when ModelingCtrl is
                    // null.
                    ViewCtrl.ModelingCtrl.SetControlBackground(value);
                }
            }
            get
            {
                if (ViewCtrl.ModelingCtrl == null)
                {
                    // Fixed fallback of COLORED used whenever ModelingCtrl is null.
                    return ModelingControlBackground.COLORED;
                }

                return ViewCtrl.ModelingCtrl.ControlBackground;
            }
        }

        /// <summary>Gets or sets the modeling control background color.</summary>
        public ModelingControlBackgroundColor ModelingControlBackgroundColor
        {
            set
            {
                if (ViewCtrl.ModelingCtrl != null)
                {
                    // Applied through SetControlBackgroundColor; nothing is stored when
                    // ModelingCtrl is null.
                    ViewCtrl.ModelingCtrl.SetControlBackgroundColor(value);
                }
            }
            get
            {
                if (ViewCtrl.ModelingCtrl == null)
                {
                    // Fixed fallback of WHITE used whenever ModelingCtrl is null.
                    return ModelingControlBackgroundColor.WHITE;
                }

                return ViewCtrl.ModelingCtrl.ControlBackgroundColor;
            }
        }
        #endregion

        #region Toolstrip Properties
        /// <summary>Gets the toolstrip container object.</summary>
        public ToolStripContainer ToolStripContainer
        {
            get
            {
                // Returns the designer-created container by reference, so a caller can add, move
                // or hide toolstrips in the very container this control displays.
                return this.toolStripContainer1;
            }
        }

        /// <summary>Gets the toolbar main object.</summary>
        public ToolStrip ToolbarMain
        {
            get
            {
                // Named ToolbarMain here but backed by the toolbarHome field.
                return this.toolbarHome;
            }
        }

        /// <summary>Gets the toolbar snapshot object.</summary>
        public ToolStrip ToolbarSnapshot
        {
            get
            {
                // TabSnapshotEnabled indexes Items[0] and Items[1] of this strip, so the strip
                // must keep at least two items for that setter to run.
                return this.toolbarSnapshot;
            }
        }

        /// <summary>Gets the toolbar note object.</summary>
        public ToolStrip ToolbarNote
        {
            get
            {
                // TabNotetEnabled toggles Items[0] and Items[1] of this strip, so it needs at
                // least two items.
                return this.toolbarNote;
            }
        }

        /// <summary>Gets the toolbar measure object.</summary>
        public ToolStrip ToolbarMeasure
        {
            get
            {
                // TabMeasureEnabled toggles Items[0] and Items[1] of this strip, so it needs at
                // least two items.
                return this.toolbarMeasure;
            }
        }

        /// <summary>Gets the toolbar section object.</summary>
        public ToolStrip ToolbarSection
        {
            get
            {
                // TabSectionEnabled toggles Items[0] and Items[1] of this strip, so it needs at
                // least two items.
                return this.toolbarSection;
            }
        }

        /// <summary>Gets the toolbar decal object.</summary>
        public ToolStrip ToolbarDecal
        {
            get
            {
                // TabDecalEnabled toggles Items[0] and Items[1] of this strip, so it needs at
                // least two items.
                return this.toolbarDecal;
            }
        }

        /// <summary>Gets the toolbar animation object.</summary>
        public ToolStrip ToolbarAnimation
        {
            get
            {
                return this.toolbarAnimation;
            }
        }

        /// <summary>Gets the toolbar primitive object.</summary>
        public ToolStrip ToolbarPrimitive
        {
            get
            {
                return this.toolbarPrimitive;
            }
        }

        /// <summary>Gets the toolbar simulation object.</summary>
        public ToolStrip ToolbarSimulation
        {
            get
            {
                return this.toolbarSimulation;
            }
        }

        /// <summary>Gets the toolbar selection box object.</summary>
        public ToolStrip ToolbarSelectionBox
        {
            get
            {
                return this.toolbarSelectionBox;
            }
        }

        /// <summary>Gets the toolbar zone object.</summary>
        public ToolStrip ToolbarZone
        {
            get
            {
                return this.toolbarZone;
            }
        }

        /// <summary>Gets the toolbar effect object.</summary>
        public ToolStrip ToolbarEffect
        {
            get
            {
                return this.toolbarEffect;
            }
        }

        /// <summary>Gets the toolbar observer object.</summary>
        public ToolStrip ToolbarObserver
        {
            get
            {
                return this.toolbarObserver;
            }
        }
        #endregion

        #region Statusbar Properties
        /// <summary>Gets the statusbar object.</summary>
        public StatusStrip Statusbar
        {
            get
            {
                // Returns the designer's status strip by reference, so items a caller adds to it
                // appear in this control.
                return this.statusBar;
            }
        }

        /// <summary>Gets or sets the statusbar info object.</summary>
        public ToolStripStatusLabel StatusbarInfo
        {
            get
            {
                return this.statusbarInfo;
            }
            set
            {
                // Assigning only replaces the reference this property returns; the label object
                // that sits in statusBar's item list is not swapped by this code.
                this.statusbarInfo = value;
            }
        }
        #endregion

        #region Version Properties
        /// <summary>Gets the GalviTec.NET version number.</summary>
        public string GalviTecVersion
        {
            get
            {
                // GetExecutingAssembly is the assembly that contains this control rather than the
                // host application, so the text reports the library's own version.
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("GalviTec.NET V.{0}.{1}.{2}.{3}", ver.Major, ver.Minor,
                    ver.Build, ver.Revision);
            }
        }
        #endregion

        #region Panel Properties

        /// <summary>Gets or sets a value indicating whether the modeltree tab is used.</summary>
        public bool TabModelTreeEnabled
        {
            // Returns the stored flag, not whether the page is currently in tabControlMain; the
            // page can be absent while the flag is true.
            get { return _tabModelTreeEnabled; }
            set
            {
                // The flag is stored before showing or hiding because ShowModelTreeTab reads it.
                // If it were stored afterwards, enabling would reach ShowModelTreeTab with the old
                // false value and add nothing.
                _tabModelTreeEnabled = value;

                if (value == false)
                {
                    HideModelTreeTab();
                    return;
                }

                ShowModelTreeTab();
            }
        }

        internal void ShowModelTreeTab()
        {
            // Internal callers may call this at any time. It does nothing while the tab is
            // disabled or when the page is already present, so repeated calls never add the page
            // twice.
            if (!_tabModelTreeEnabled)
                return;

            if (tabControlMain.TabPages.Contains(tabPageSceneTree))
                return;

            // Inserted at index 0 so the model tree is the first page. The snapshot, note and
            // measure setters below leave page 0 where it is and rebuild only the pages after it.
            tabControlMain.TabPages.Insert(0, tabPageSceneTree);
        }

        internal void HideModelTreeTab()
        {
            // Hiding does not read the flag, so this removes the page whenever it is present; the
            // flag only governs showing.
            if (!tabControlMain.TabPages.Contains(tabPageSceneTree))
                return;

            tabControlMain.TabPages.Remove(tabPageSceneTree);
        }

        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool TabSnapshotEnabled
        {
            set
            {
                // This setter is write-only: with no getter, the state can only be inferred from
                // tabControlMain. Enabling shows the first two snapshot toolbar items and places
                // the snapshot page directly after the first page, and disabling hides the items
                // and removes the page by its name.
                if (value)
                {
                    this.ToolbarSnapshot.Items[0].Visible = true;
                    this.ToolbarSnapshot.Items[1].Visible = true;
                    int cnt = this.tabControlMain.TabPages.Count;
                    // With a single page present, the snapshot page is simply appended, which also
                    // puts it at index 1.
                    if (cnt == 1)
                    {
                        this.tabControlMain.TabPages.Add((this.tabSnapshot));
                    }
                    else
                    {
                        // ContainsKey matches on the TabPage Name, so the page must be named
                        // tabPageSnapshot for both this test and the RemoveByKey below to find it.
                        // An already present page is left where it is.
                        if (this.tabControlMain.TabPages.ContainsKey("tabPageSnapshot") == false)
                        {
                            // The array holds the snapshot page followed by every existing page
                            // except page 0. For example, pages [A, B, C] give cnt 3 and an array
                            // of [snapshot, B, C].
                            TabPage[] tab = new TabPage[cnt];
                            tab[0] = this.tabSnapshot;
                            for (int i = 1; i < cnt; i++)
                            {
                                tab[i] = this.tabControlMain.TabPages[i];
                            }

                            // Removes B and C from the control and leaves only page 0, A. Array
                            // index 0 is skipped because the snapshot page is not in the control
                            // yet.
                            for (int i = 0; i < cnt; i++)
                            {
                                if (i != 0)
                                {
                                    this.tabControlMain.TabPages.Remove(tab[i]);
                                }
                            }

                            // Re-adding in array order yields [A, snapshot, B, C]: page 0 keeps
                            // its place and the snapshot page becomes the second page.
                            foreach (TabPage t in tab)
                            {
                                this.tabControlMain.TabPages.Add(t);
                            }
                        }
                    }
                }
                else
                {
                    this.ToolbarSnapshot.Items[0].Visible = false;
                    this.ToolbarSnapshot.Items[1].Visible = false;
                    // RemoveByKey removes nothing when no page carries that name, so disabling an
                    // already removed tab leaves the pages unchanged.
                    this.tabControlMain.TabPages.RemoveByKey("tabPageSnapshot");
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool TabNotetEnabled
        {
            set
            {
                // This setter is also write-only. The note page goes right after the snapshot page
                // when that page is present and otherwise at index 1, so the order snapshot, note
                // is kept whichever of the two is enabled first.
                if (value)
                {
                    this.ToolbarNote.Items[0].Visible = true;
                    this.ToolbarNote.Items[1].Visible = true;
                    int cnt = this.tabControlMain.TabPages.Count;
                    if (cnt == 1)
                    {
                        // With one page present, the note page is appended at index 1 with no
                        // reordering needed.
                        this.tabControlMain.TabPages.Add((this.tabNote));
                    }
                    else
                    {
                        if (this.tabControlMain.TabPages.ContainsKey("tabPageNote") == false)
                        {
                            TabPage[] tab = new TabPage[cnt];

                            // A present snapshot page is assumed to sit at index 1, where
                            // TabSnapshotEnabled puts it, so the array copies the existing pages
                            // from index 2 onward.
                            if (this.tabControlMain.TabPages.ContainsKey("tabPageSnapshot") == true)
                            {
                                // For example, pages [A, snapshot, C] give cnt 3 and an array of
                                // [snapshot, note, C].
                                tab[0] = this.tabSnapshot;
                                tab[1] = this.tabNote;
                                for (int i = 2; i < cnt; i++)
                                {
                                    tab[i] = this.tabControlMain.TabPages[i];
                                }

                                // Every array entry except the note is removed, which takes out
                                // the snapshot page and C and leaves [A]. The note is skipped
                                // because it is not in the control yet.
                                for (int i = 0; i < cnt; i++)
                                {
                                    if (i != 1)
                                    {
                                        this.tabControlMain.TabPages.Remove(tab[i]);
                                    }
                                }
                            }
                            else
                            {
                                // Without a snapshot page, the note page takes index 1, using the
                                // same rebuild as TabSnapshotEnabled.
                                tab[0] = this.tabNote;
                                for (int i = 1; i < cnt; i++)
                                {
                                    tab[i] = this.tabControlMain.TabPages[i];
                                }

                                for (int i = 0; i < cnt; i++)
                                {
                                    if (i != 0)
                                    {
                                        this.tabControlMain.TabPages.Remove(tab[i]);
                                    }
                                }
                            }

                            // The array has exactly cnt slots because page 0 stays in the control
                            // while the new page fills one slot, so after re-adding, the page
                            // count is one higher than before.
                            foreach (TabPage t in tab)
                            {
                                this.tabControlMain.TabPages.Add(t);
                            }
                        }
                    }
                }
                else
                {
                    this.ToolbarNote.Items[0].Visible = false;
                    this.ToolbarNote.Items[1].Visible = false;
                    // Removes the page by its name, tabPageNote; if it is absent the pages stay as
                    // they are.
                    this.tabControlMain.TabPages.RemoveByKey("tabPageNote");
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool TabMeasureEnabled
        {
            set
            {
                // Write-only as well. The measure page is placed after whichever of the snapshot
                // and note pages are present, so the order snapshot, note, measure holds directly
                // after page 0 no matter which of them is enabled first.
                if (value)
                {
                    this.ToolbarMeasure.Items[0].Visible = true;
                    this.ToolbarMeasure.Items[1].Visible = true;
                    int cnt = this.tabControlMain.TabPages.Count;
                    if (cnt == 1)
                    {
                        this.tabControlMain.TabPages.Add((this.tabMeasure));
                    }
                    else
                    {
                        // Each of the four branches below assumes the present snapshot and note
                        // pages occupy the indices directly after page 0, which is where the two
                        // setters above put them.
                        if (this.tabControlMain.TabPages.ContainsKey("tabPageMeasure") == false)
                        {
                            TabPage[] tab = new TabPage[cnt];

                            if (this.tabControlMain.TabPages.ContainsKey("tabPageSnapshot") == true)
                            {
                                // Both pages present, so they are expected at indices 1 and 2 and
                                // pages are copied from index 3 onward.
                                if (this.tabControlMain.TabPages.ContainsKey("tabPageNote") == true)
                                {
                                    // For example, pages [A, snapshot, note, D] give cnt 4 and an
                                    // array of [snapshot, note, measure, D]. Removing all entries
                                    // except index 2 leaves [A], and re-adding gives [A, snapshot,
                                    // note, measure, D].
                                    tab[0] = this.tabSnapshot;
                                    tab[1] = this.tabNote;
                                    tab[2] = this.tabMeasure;
                                    for (int i = 3; i < cnt; i++)
                                    {
                                        tab[i] = this.tabControlMain.TabPages[i];
                                    }

                                    for (int i = 0; i < cnt; i++)
                                    {
                                        if (i != 2)
                                        {
                                            this.tabControlMain.TabPages.Remove(tab[i]);
                                        }
                                    }
                                }
                                else
                                {
                                    // Only the snapshot page is present, so measure takes index 2
                                    // and the existing pages are copied from index 2 onward.
                                    tab[0] = this.tabSnapshot;
                                    tab[1] = this.tabMeasure;
                                    for (int i = 2; i < cnt; i++)
                                    {
                                        tab[i] = this.tabControlMain.TabPages[i];
                                    }

                                    for (int i = 0; i < cnt; i++)
                                    {
                                        if (i != 1)
                                        {
                                            this.tabControlMain.TabPages.Remove(tab[i]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (this.tabControlMain.TabPages.ContainsKey("tabPageNote") == true)
                                {
                                    // No snapshot page but a note page, which is expected at index
                                    // 1, so measure follows it at index 2.
                                    tab[0] = this.tabNote;
                                    tab[1] = this.tabMeasure;
                                    for (int i = 2; i < cnt; i++)
                                    {
                                        tab[i] = this.tabControlMain.TabPages[i];
                                    }

                                    for (int i = 0; i < cnt; i++)
                                    {
                                        if (i != 1)
                                        {
                                            this.tabControlMain.TabPages.Remove(tab[i]);
                                        }
                                    }
                                }
                                else
                                {
                                    // Neither page is present, so measure takes index 1, as in
                                    // TabSnapshotEnabled.
                                    tab[0] = this.tabMeasure;
                                    for (int i = 1; i < cnt; i++)
                                    {
                                        tab[i] = this.tabControlMain.TabPages[i];
                                    }

                                    for (int i = 0; i < cnt; i++)
                                    {
                                        if (i != 0)
                                        {
                                            this.tabControlMain.TabPages.Remove(tab[i]);
                                        }
                                    }
                                }
                            }
                            // In every branch, the pages after the new one keep their original
                            // relative order.
                            foreach (TabPage t in tab)
                            {
                                this.tabControlMain.TabPages.Add(t);
                            }
                        }
                    }
                }
                else
                {
                    this.ToolbarMeasure.Items[0].Visible = false;
                    this.ToolbarMeasure.Items[1].Visible = false;
                    // Removes the page named tabPageMeasure; if it is absent the pages stay as
                    // they are.
                    this.tabControlMain.TabPages.RemoveByKey("tabPageMeasure");
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool TabSectionEnabled
        {
            set
            {
                if (value)
                {
                    // Unlike the three setters above, the section page is appended at the end
                    // without reordering, so its index depends on which pages were added before
                    // it.
                    this.ToolbarSection.Items[0].Visible = true;
                    this.ToolbarSection.Items[1].Visible = true;
                    // Both branches append. The count check only skips the duplicate-name test
                    // when exactly one page is present.
                    if (this.tabControlMain.TabPages.Count == 1)
                    {
                        this.tabControlMain.TabPages.Add(tabSection);
                    }
                    else
                    {
                        if (this.tabControlMain.TabPages.ContainsKey("tabPageSection") == false)
                        {
                            this.tabControlMain.TabPages.Add(tabSection);
                        }
                    }
                }
                else
                {
                    this.ToolbarSection.Items[0].Visible = false;
                    this.ToolbarSection.Items[1].Visible = false;
                    // Removes the page named tabPageSection; if it is absent the pages stay as
                    // they are.
                    this.tabControlMain.TabPages.RemoveByKey("tabPageSection");
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool TabDecalEnabled
        {
            set
            {
                if (value)
                {
                    // Same append-at-end rule as TabSectionEnabled, with the duplicate test keyed
                    // on the name tabPageDecal.
                    this.ToolbarDecal.Items[0].Visible = true;
                    this.ToolbarDecal.Items[1].Visible = true;
                    if (this.tabControlMain.TabPages.Count == 1)
                    {
                        this.tabControlMain.TabPages.Add(tabDecal);
                    }
                    else
                    {
                        if (this.tabControlMain.TabPages.ContainsKey("tabPageDecal") == false)
                        {
                            this.tabControlMain.TabPages.Add(tabDecal);
                        }
                    }
                }
                else
                {
                    this.ToolbarDecal.Items[0].Visible = false;
                    this.ToolbarDecal.Items[1].Visible = false;
                    // Removes the page named tabPageDecal; if it is absent the pages stay as they
                    // are.
                    this.tabControlMain.TabPages.RemoveByKey("tabPageDecal");
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether the tab panel is displayed.</summary>
        public bool TabPmiEnabled
        {
            // Returns the stored flag, which may differ from whether the PMI page is currently in
            // tabControlAttribute.
            get { return _tabPmiEnabled; }
            set
            {
                // Stored first for the same reason as in TabModelTreeEnabled: ShowPmiTab returns
                // early while the flag is false.
                _tabPmiEnabled = value;

                if (value == false)
                {
                    HidePmiTab();
                    return;
                }

                ShowPmiTab();
            }
        }

        internal void ShowPmiTab()
        {
            // This works on tabControlAttribute rather than tabControlMain and appends the PMI
            // page at the end. The Contains test keeps the page from being added twice.
            if (!_tabPmiEnabled)
                return;

            if (tabControlAttribute.TabPages.Contains(tabPagePmi))
                return;

            tabControlAttribute.TabPages.Add(tabPagePmi);
        }

        internal void HidePmiTab()
        {
            // Removes the page whatever the flag says; calling this when the page is absent does
            // nothing.
            if (!tabControlAttribute.TabPages.Contains(tabPagePmi))
                return;

            tabControlAttribute.TabPages.Remove(tabPagePmi);
        }

        #region Dialog
        /// <summary>Show clash dialog.</summary>
        public void ShowClashDialog()
        {
            // Opening is skipped when no model is open. Because the Model accessor throws until
            // the core managers exist, this method is usable only after initialization.
            if (Model.IsOpen() == false)
                return;

            // One dialog instance is kept and reused. Closing a modeless form disposes it, so
            // IsDisposed causes a fresh instance to be created on the next call.
            if (ClashDlg == null || ClashDlg.IsDisposed)
            {
                ClashDlg = new ClashDialog(this);
            }

            // A dialog that is already visible is brought to the front instead of being shown a
            // second time.
            if (ClashDlg.Visible)
            {
                ClashDlg.Activate();
                return;
            }

            // Show with this control as owner opens the dialog modeless and owned by this
            // control's window, so the caller does not block.
            ClashDlg.Show(this);
        }

        /// <summary>Show explode dialog.</summary>
        public void ShowExplodeDialog()
        {
            // Same lifecycle as ShowClashDialog: skipped when no model is open, one reusable
            // instance, and a new one after the old one is disposed.
            if (Model.IsOpen() == false)
                return;

            if (ExplodeDlg == null || ExplodeDlg.IsDisposed)
            {
                ExplodeDlg = new ExplodeDialog(this);
            }

            // A visible explode dialog is only activated, so there is never a second instance on
            // screen.
            if (ExplodeDlg.Visible)
            {
                ExplodeDlg.Activate();
                return;
            }

            ExplodeDlg.Show(this);
        }

        /// <summary>Show animation dialog.</summary>
        public void ShowAnimationDialog()
        {
            // Same lifecycle as ShowClashDialog: skipped when no model is open, one reusable
            // instance, and a new one after disposal.
            if (Model.IsOpen() == false)
                return;

            if (AnimationDlg == null || AnimationDlg.IsDisposed)
            {
                AnimationDlg = new AnimationDialog(this);
            }

            // A visible animation dialog is only activated, not reopened.
            if (AnimationDlg.Visible)
            {
                AnimationDlg.Activate();
                return;
            }

            AnimationDlg.Show(this);
        }
        #endregion

        /// <summary>Gets or sets a value indicating whether the selection box tab is used.</summary>
        public bool TabSelectionBoxEnabled
        {
            // Returns the stored flag rather than whether the page is currently shown.
            get { return _tabSelectionBoxEnabled; }
            set
            {
                // Stored before showing because ShowSelectionBoxTab tests this flag first.
                _tabSelectionBoxEnabled = value;

                if (value == false)
                {
                    HideSelectionBoxTab();
                    return;
                }

                ShowSelectionBoxTab();
            }
        }

        internal void ShowSelectionBoxTab()
        {
            if (!_tabSelectionBoxEnabled)
                return;

            // If the tabSelectionBox field is still null, enabling stores the flag but adds
            // nothing. A later internal call to this method can add the page once the field is
            // set, because the flag remains true.
            if (tabSelectionBox == null)
                return;

            if (tabControlMain.TabPages.Contains(tabSelectionBox))
                return;

            // Appended at the end of tabControlMain, so its position follows the order in which
            // pages were enabled.
            tabControlMain.TabPages.Add(tabSelectionBox);
        }

        internal void HideSelectionBoxTab()
        {
            // The null and membership checks make this a no-op when the page was never created or
            // is already hidden; the flag is not read.
            if (tabSelectionBox == null)
                return;

            if (!tabControlMain.TabPages.Contains(tabSelectionBox))
                return;

            tabControlMain.TabPages.Remove(tabSelectionBox);
        }

        /// <summary>Gets or sets a value indicating whether the zone tab is used.</summary>
        public bool TabZoneEnabled
        {
            get { return _tabZoneEnabled; }
            set
            {
                // Stored before showing because ShowZoneTab tests this flag first.
                _tabZoneEnabled = value;

                if (value == false)
                {
                    HideZoneTab();
                    return;
                }

                ShowZoneTab();
            }
        }

        internal void ShowZoneTab()
        {
            if (!_tabZoneEnabled)
                return;

            // A null tabZone field stops the add while keeping the flag, so a later internal call
            // can still add the page.
            if (tabZone == null)
                return;

            if (tabControlMain.TabPages.Contains(tabZone))
                return;

            // Appended at the end of tabControlMain, with no reordering.
            tabControlMain.TabPages.Add(tabZone);
        }

        internal void HideZoneTab()
        {
            if (tabZone == null)
                return;

            if (!tabControlMain.TabPages.Contains(tabZone))
                return;

            tabControlMain.TabPages.Remove(tabZone);
        }

        /// <summary>Gets or sets a value indicating whether the effect tab is used.</summary>
        public bool TabEffectEnabled
        {
            get { return _tabEffectEnabled; }
            set
            {
                // Stored before showing because ShowEffectTab tests this flag first.
                _tabEffectEnabled = value;

                if (value == false)
                {
                    HideEffectTab();
                    return;
                }

                ShowEffectTab();
            }
        }

        internal void ShowEffectTab()
        {
            if (!_tabEffectEnabled)
                return;

            // A null tabEffect field stops the add while keeping the flag, so a later internal
            // call can still add the page.
            if (tabEffect == null)
                return;

            if (tabControlMain.TabPages.Contains(tabEffect))
                return;

            // Appended at the end of tabControlMain, with no reordering.
            tabControlMain.TabPages.Add(tabEffect);
        }

        internal void HideEffectTab()
        {
            if (tabEffect == null)
                return;

            if (!tabControlMain.TabPages.Contains(tabEffect))
                return;

            tabControlMain.TabPages.Remove(tabEffect);
        }

        /// <summary>Gets or sets a value indicating whether the observer tab is used.</summary>
        public bool TabObserverEnabled
        {
            get { return _tabObserverEnabled; }
            set
            {
                // Stored before showing because ShowObserverTab tests this flag first.
                _tabObserverEnabled = value;

                if (value == false)
                {
                    HideObserverTab();
                    return;
                }

                ShowObserverTab();
            }
        }

        internal void ShowObserverTab()
        {
            if (!_tabObserverEnabled)
                return;

            // A null tabObserver field stops the add while keeping the flag, so a later internal
            // call can still add the page.
            if (tabObserver == null)
                return;

            if (tabControlMain.TabPages.Contains(tabObserver))
                return;

            // Appended at the end of tabControlMain, with no reordering.
            tabControlMain.TabPages.Add(tabObserver);
        }

        internal void HideObserverTab()
        {
            if (tabObserver == null)
                return;

            if (!tabControlMain.TabPages.Contains(tabObserver))
                return;

            tabControlMain.TabPages.Remove(tabObserver);
        }

        /// <summary>Gets or sets a value indicating whether the environment tab is used.</summary>
        public bool TabEnvironmentEnabled
        {
            get { return _tabEnvironmentEnabled; }
            set
            {
                // Stored before showing because ShowEnvironmentTab tests this flag first.
                _tabEnvironmentEnabled = value;

                if (value == false)
                {
                    HideEnvironmentTab();
                    return;
                }

                ShowEnvironmentTab();
            }
        }

        internal void ShowEnvironmentTab()
        {
            if (!_tabEnvironmentEnabled)
                return;

            // This page belongs to tabControlAttribute, alongside the PMI page. A null
            // tabEnvironment field stops the add while keeping the flag.
            if (tabEnvironment == null)
                return;

            if (tabControlAttribute.TabPages.Contains(tabEnvironment))
                return;

            // Appended at the end of tabControlAttribute, so its index follows the order of
            // enabling.
            tabControlAttribute.TabPages.Add(tabEnvironment);
        }

        internal void HideEnvironmentTab()
        {
            if (tabEnvironment == null)
                return;

            if (!tabControlAttribute.TabPages.Contains(tabEnvironment))
                return;

            tabControlAttribute.TabPages.Remove(tabEnvironment);
        }

        /// <summary>Gets or sets a value indicating whether the generic data tab is used.</summary>
        public bool TabGenericDataEnabled
        {
            get { return _tabGenericDataEnabled; }
            set
            {
                // Stored before showing because ShowGenericDataTab tests this flag first.
                _tabGenericDataEnabled = value;

                if (value == false)
                {
                    HideGenericDataTab();
                    return;
                }

                ShowGenericDataTab();
            }
        }

        internal void ShowGenericDataTab()
        {
            if (!_tabGenericDataEnabled)
                return;

            // This page also belongs to tabControlAttribute. A null tabGenericData field stops the
            // add while keeping the flag.
            if (tabGenericData == null)
                return;

            if (tabControlAttribute.TabPages.Contains(tabGenericData))
                return;

            // Appended at the end of tabControlAttribute, with no reordering.
            tabControlAttribute.TabPages.Add(tabGenericData);
        }

        internal void HideGenericDataTab()
        {
            if (tabGenericData == null)
                return;

            if (!tabControlAttribute.TabPages.Contains(tabGenericData))
                return;

            tabControlAttribute.TabPages.Remove(tabGenericData);
        }

        /// <summary>Gets or sets a value indicating whether the node property tab is used.</summary>
        public bool TabNodePropertyEnabled
        {
            get { return _tabNodePropertyEnabled; }
            set
            {
                // Stored before showing because ShowNodePropertyTab tests this flag first.
                _tabNodePropertyEnabled = value;

                if (value == false)
                {
                    HideNodePropertyTab();
                    return;
                }

                ShowNodePropertyTab();
            }
        }

        internal void ShowNodePropertyTab()
        {
            // Unlike the environment and generic data pages, this one has no null test on its page
            // field, so it uses tabPageNodeProperty directly.
            if (!_tabNodePropertyEnabled)
                return;

            if (tabControlAttribute.TabPages.Contains(tabPageNodeProperty))
                return;

            // Appended at the end of tabControlAttribute; the Contains test above keeps it from
            // being added twice.
            tabControlAttribute.TabPages.Add(tabPageNodeProperty);
        }

        internal void HideNodePropertyTab()
        {
            // Removes the page whatever the flag says; calling this when the page is absent does
            // nothing.
            if (!tabControlAttribute.TabPages.Contains(tabPageNodeProperty))
                return;

            tabControlAttribute.TabPages.Remove(tabPageNodeProperty);
        }

        /// <summary>Gets or sets a value indicating whether the node attribute tab is used.</summary>
        public bool TabNodeAttributeEnabled
        {
            get { return _tabNodeAttributeEnabled; }
            set
            {
                // Stored before showing because ShowNodeAttributeTab tests this flag first.
                _tabNodeAttributeEnabled = value;

                if (value == false)
                {
                    HideNodeAttributeTab();
                    return;
                }

                ShowNodeAttributeTab();
            }
        }

        internal void ShowNodeAttributeTab()
        {
            // Returns while the tab is disabled or already present; tabPageNodeAttribute is used
            // with no null test.
            if (!_tabNodeAttributeEnabled)
                return;

            if (tabControlAttribute.TabPages.Contains(tabPageNodeAttribute))
                return;

            tabControlAttribute.TabPages.Add(tabPageNodeAttribute);
        }

        internal void HideNodeAttributeTab()
        {
            // Removes the page whatever the flag says; calling this when the page is absent does
            // nothing.
            if (!tabControlAttribute.TabPages.Contains(tabPageNodeAttribute))
                return;

            tabControlAttribute.TabPages.Remove(tabPageNodeAttribute);
        }

        /// <summary>Gets or sets a value indicating whether the attribute tree tab is used.</summary>
        public bool TabAttributeTreeEnabled
        {
            get { return _tabAttributeTreeEnabled; }
            set
            {
                // Stored before showing because ShowAttributeTreeTab tests this flag first.
                _tabAttributeTreeEnabled = value;

                if (value == false)
                {
                    HideAttributeTreeTab();
                    return;
                }

                ShowAttributeTreeTab();
            }
        }

        internal void ShowAttributeTreeTab()
        {
            // Returns while the tab is disabled or already present, so repeated calls add the
            // attribute tree page at most once.
            if (!_tabAttributeTreeEnabled)
                return;

            if (tabControlAttribute.TabPages.Contains(tabPageAttributeTree))
                return;

            // Appended at the end of tabControlAttribute, so its position among the attribute
            // pages depends on which pages were enabled before it.
            tabControlAttribute.TabPages.Add(tabPageAttributeTree);
        }
        #endregion
    }
}

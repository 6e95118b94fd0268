/*
 * Shows the zone manager's pending boundary planes in a list and its zones, each with its faces,
 * in a checkable tree. User actions on these controls, the context menus and the toolbar commands
 * are turned into calls on the manager, and manager events are reflected back into the controls.
 * The constructor wires control events, and Initialize must be called afterwards to subscribe to
 * manager events, load analysis options and do the first fill. Refresh requests are merged through
 * a pending flag and posted with BeginInvoke. Programmatic filling runs inside the update guard,
 * so control events raised during it are not echoed back to the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
    [ToolboxItem(false)]
    public partial class ZoneControl : UserControl
    {
        #region Members

        /// <summary>
        /// Owning control; stays null when the parameterless constructor is used, in which case
        /// Zone is null and most methods return early.
        /// </summary>
        private GalviTecControl VIZCtrl { get; set; }

        /// <summary>
        /// Resolved on every access rather than cached, so it always follows what the owning
        /// control currently returns; every handler checks it for null before use.
        /// </summary>
        private ZoneManager Zone
        {
            get
            {
                if (VIZCtrl != null)
                    return VIZCtrl.Zone;

                return null;
            }
        }

        /// <summary>
        /// 프로그램 갱신으로 컨트롤을 채우는 구간임을 나타낸다. 이 구간의 이벤트는 뷰에게 명령하지 않는다.
        /// </summary>
        private readonly UpdateGuard _updateGuard = new UpdateGuard();

        /// <summary>
        /// 갱신 요청이 핸들 생성 전에 들어와 있었음을 기록한다.
        /// </summary>
        private bool _RefreshPending = false;

        /// <summary>
        /// 분석 결과에 보여줄 마주보는 면 상세의 최대 수.
        /// </summary>
        private const int FACING_DETAIL_COUNT = 3;

        /// <summary>
        /// 이 수보다 적은 경계 평면이면 나머지 경계는 모델 크기로 닫힌다.
        /// </summary>
        private const int ZONE_SELF_CLOSING_PLANE_COUNT = 4;

        /// <summary>
        /// Kept so SetLanguage can reformat the last shown result in the new language; IClear sets
        /// it back to null.
        /// </summary>
        private ZoneAnalysisResult _LastAnalysisResult = null;

        /// <summary>
        /// Restarted on each keystroke, so the filter runs only after typing pauses; it is created
        /// with components so the designer container disposes it with the control.
        /// </summary>
        private System.Windows.Forms.Timer _searchDebounceTimer;

        private const int SearchDebounceMs = 300;

        /// <summary>
        /// Dark grey used for every sort icon this control renders.
        /// </summary>
        private static readonly Color IconBaseColor = Color.FromArgb(66, 66, 66);

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves VIZCtrl null and wires no events, so an instance built this way only shows its
        /// designed layout.
        /// </summary>
        public ZoneControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires all control events once. Manager events are subscribed later, in Initialize,
        /// because they need VIZCtrl.Zone to exist.
        /// </summary>
        internal ZoneControl(GalviTecControl ctrl)
        {
            InitializeComponent();

            VIZCtrl = ctrl;

            // Replaces the designer's fallback texts with strings from the loaded language; it
            // changes nothing when no language is loaded.
            SetLanguage();

            // Selecting a row passes its index to the manager as the selected pending plane, and a
            // double-click flips that plane.
            listViewPlanes.SelectedIndexChanged += ListViewPlanes_SelectedIndexChanged;
            listViewPlanes.MouseDoubleClick += ListViewPlanes_MouseDoubleClick;
            // 평면 목록의 컨텍스트 메뉴를 열 때 메뉴 상태를 갱신한다
            ListViewContextMenuBehavior.Attach(listViewPlanes, contextMenuStripPlane, UpdatePlaneMenu);

            treeViewZones.AfterCheck += TreeViewZones_AfterCheck;
            treeViewZones.AfterSelect += TreeViewZones_AfterSelect;
            treeViewZones.NodeMouseClick += TreeViewZones_NodeMouseClick;
            treeViewZones.SelectionCleared += TreeViewZones_SelectionCleared;
            // The tree can change its sort order by paths other than the sort button, so the icon
            // follows the tree's event instead of the button click.
            treeViewZones.SortOrderChanged += (sender, e) => UpdateZoneSortIcon(); // 내부 토글 경로도 아이콘을 맞춘다
            UpdateZoneSortIcon(); // 초기 아이콘

            // Each click moves the tree to its next sort order, and the icon is then updated
            // through SortOrderChanged.
            tsbZoneSort.Click += (sender, e) => { treeViewZones.CycleSortOrder(); };

            // 검색 입력은 디바운스 후에 적용한다
            _searchDebounceTimer = new System.Windows.Forms.Timer(components);
            // 300 ms of quiet after the last change before the search is applied.
            _searchDebounceTimer.Interval = SearchDebounceMs;
            _searchDebounceTimer.Tick += (sender, e) =>
            {
                // Stopped first so the tick fires once per pause instead of repeating every
                // interval.
                _searchDebounceTimer.Stop();
                ApplyZoneSearch();
            };

            tsbZoneSearch.TextChanged += (sender, e) =>
            {
                // Stop followed by Start restarts the countdown; e.g., five characters typed 100
                // ms apart apply the filter once, 300 ms after the last one.
                _searchDebounceTimer.Stop();
                _searchDebounceTimer.Start();
            };

            tsbZoneSearch.KeyDown += (sender, e) =>
            {
                // Only Enter is handled here; other keys reach the search box normally.
                if (e.KeyCode != Keys.Return) return;

                // Marking the key handled and suppressing the key press keeps Enter from being
                // passed on as a character.
                e.Handled = true;
                e.SuppressKeyPress = true;

                // 디바운스 대기 중이면 필터를 먼저 적용해 현재 보이는 트리를 기준으로 다음 일치를 찾는다.
                if (_searchDebounceTimer.Enabled)
                {
                    _searchDebounceTimer.Stop();
                    ApplyZoneSearch();
                }

                // Moves to the next node that matches the search text set by ApplyZoneSearch.
                treeViewZones.FindNext();
            };

            #region Plane ContextMenu

            menuItemPlaneFlip.Click += (sender, e) =>
            {
                // Plane menu items act on the manager's pending plane list; the list view itself
                // is redrawn when the manager raises PendingPlanesChanged.
                if (Zone != null) Zone.IFlipPendingPlane();
            };

            menuItemPlaneDelete.Click += (sender, e) =>
            {
                if (Zone != null) Zone.IDeletePendingPlane();
            };

            menuItemPlaneDeleteAll.Click += (sender, e) =>
            {
                if (Zone != null) Zone.ClearPendingPlanes();
            };

            #endregion

            #region Zone ContextMenu

            menuItemZoneRename.Click += MenuItemZoneRename_Click;
            menuItemZoneClone.Click += MenuItemZoneClone_Click;
            menuItemZoneZoom.Click += MenuItemZoneZoom_Click;
            menuItemZoneFaceColor.Click += MenuItemZoneFaceColor_Click;

            // Show all and hide all use the SetVisible overload without IDs, while Isolate uses
            // the overload that takes an ID list.
            menuItemZoneShowAll.Click += (sender, e) =>
            {
                if (Zone != null) Zone.SetVisible(true);
            };

            menuItemZoneHideAll.Click += (sender, e) =>
            {
                if (Zone != null) Zone.SetVisible(false);
            };

            menuItemZoneIsolate.Click += MenuItemZoneIsolate_Click;

            menuItemZoneDelete.Click += (sender, e) =>
            {
                // Deletes the zones the manager reports as selected. Unlike MenuTargetZones, it
                // does not fall back to the node under the cursor.
                if (Zone != null) Zone.Delete(Zone.GetSelectedItems());
            };

            menuItemZoneDeleteHidden.Click += (sender, e) =>
            {
                // Routed through IDelete so the hidden-zone count and the no-hidden-zone case are
                // reported in the status label.
                IDelete(ToolbarItems.ZONE_DELETE_HIDDEN);
            };

            menuItemZoneDeleteAll.Click += (sender, e) =>
            {
                if (Zone != null) Zone.Clear();
            };

            #endregion

            // All three boxes share one handler, which copies all three values into the manager's
            // options at once.
            numericAdjacency.ValueChanged += Option_ValueChanged;
            numericCell.ValueChanged += Option_ValueChanged;
            numericAngle.ValueChanged += Option_ValueChanged;
        }

        #endregion

        /// <summary>
        /// Returns without subscribing when there is no owning control or manager. Each call adds
        /// another set of handlers to the manager's events.
        /// </summary>
        internal void Initialize()
        {
            if (VIZCtrl == null) return;
            if (Zone == null) return;

            // Structural changes (create, delete, clear, rename, geometry) all go through
            // RequestRefresh, which rebuilds both lists; visibility and selection changes instead
            // update existing nodes in place.
            Zone.OnZoneCreatedEvent += (sender, e) => { RequestRefresh(); };
            Zone.OnZoneDeletedEvent += (sender, e) => { RequestRefresh(); };
            Zone.OnZoneClearedEvent += (sender, e) => { RequestRefresh(); };
            Zone.OnZoneNameChangedEvent += (sender, e) => { RequestRefresh(); };
            Zone.OnZoneVisibleChangedEvent += Zone_OnZoneVisibleChangedEvent;
            Zone.OnZoneSelectedEvent += Zone_OnZoneSelectedEvent;
            Zone.OnZoneGeometryChangedEvent += (sender, e) => { RequestRefresh(); };
            Zone.OnZoneAnalysisCompletedEvent += Zone_OnZoneAnalysisCompletedEvent;

            Zone.PendingPlanesChanged += Zone_PendingPlanesChanged;
            // Manager status messages go straight to the label; SetStatus moves to the UI thread
            // by itself when needed.
            Zone.StatusMessageChanged += SetStatus;

            // Closing the model empties both lists and the result box and drops the stored result.
            VIZCtrl.CoreCtrl.Model.OnIModelClosedEvent += (sender, e) => { IClear(); };

            // Options are loaded before the first fill, so the numeric boxes already show the
            // manager's values when the lists appear.
            LoadOption();
            RefreshLists();
        }

        internal void SetLanguage()
        {
            // Without a loaded language the designer's texts stay as they are.
            if (!LanguageManager.IsLoaded()) return;

            columnHeaderPlaneName.Text = LanguageManager.GetString("T0203", "이름");
            columnHeaderPlaneFlip.Text = LanguageManager.GetString("T01834", "반전");

            tsbZoneSort.Text = LanguageManager.GetString("T01429", "정렬");
            tsbZoneSearch.ToolTipText = LanguageManager.GetString("T01520", "이름 검색");

            labelAdjacency.Text = LanguageManager.GetString("T01835", "인접(mm)");
            labelCell.Text = LanguageManager.GetString("T01836", "격자(mm)");
            labelAngle.Text = LanguageManager.GetString("T01837", "각도(°)");

            menuItemPlaneFlip.Text = LanguageManager.GetString("CON0457", "방향 반전");
            menuItemPlaneDelete.Text = LanguageManager.GetString("T01838", "삭제");
            menuItemPlaneDeleteAll.Text = LanguageManager.GetString("T01469", "전체 삭제");

            menuItemZoneRename.Text = LanguageManager.GetString("T0807", "이름 변경");
            menuItemZoneClone.Text = LanguageManager.GetString("T01871", "복제");
            menuItemZoneZoom.Text = LanguageManager.GetString("T01872", "공간으로 화면 맞춤");
            menuItemZoneFaceColor.Text = LanguageManager.GetString("T01873", "면 색 변경");
            menuItemZoneShowAll.Text = LanguageManager.GetString("T01466", "모두 보이기");
            menuItemZoneHideAll.Text = LanguageManager.GetString("T01467", "모두 숨기기");
            menuItemZoneIsolate.Text = LanguageManager.GetString("T01877", "선택 공간만 보임");
            menuItemZoneDelete.Text = LanguageManager.GetString("T01838", "삭제");
            menuItemZoneDeleteHidden.Text = LanguageManager.GetString("CON0472", "숨긴 공간 삭제");
            menuItemZoneDeleteAll.Text = LanguageManager.GetString("T01469", "전체 삭제");

            if (Zone != null)
            {
                // The manager's face and pending-plane names are relabelled first, because
                // RefreshLists takes row and node texts from those names.
                Zone.IRelabelFaces();
                Zone.IRelabelPendingPlanes();

                RefreshLists();
            }

            // Rebuilds the status text in the new language from the current pending-plane state.
            RefreshStatus();

            // Result text is formatted only when it is shown, so formatting it again is the only
            // way to translate a result already on screen.
            if (_LastAnalysisResult != null)
                textBoxResult.Text = FormatResult(_LastAnalysisResult);
        }

        /// <summary>
        /// Can be reached from a model event on another thread; it reposts itself to the UI thread
        /// before touching any control.
        /// </summary>
        internal void IClear()
        {
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(IClear));
                return;
            }

            // Cleared so a later language change does not bring the old result back.
            _LastAnalysisResult = null;

            // Clearing the list and tree can raise selection and check events; the guard keeps
            // those from reaching the manager.
            using (_updateGuard.Begin())
            {
                listViewPlanes.Items.Clear();
                treeViewZones.Nodes.Clear();
                textBoxResult.Text = string.Empty;
            }

            SetStatus(LanguageManager.GetString("T01839", "면을 선택해 경계를 정하고 공간을 만듭니다."));
        }

        #region Refresh

        /// <summary>
        /// Merges bursts of manager events into one RefreshLists; e.g., three zone deletions in a
        /// row post a single refresh, since the flag stays set until the posted call runs.
        /// </summary>
        private void RequestRefresh()
        {
            if (_RefreshPending) return;
            if (this.IsDisposed) return;

            // Set before the handle check so a request made before the window exists is remembered
            // and served by OnHandleCreated.
            _RefreshPending = true;

            // BeginInvoke needs a window handle; without one the request just stays pending.
            if (!this.IsHandleCreated)
                return;

            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Reset before refreshing so events raised during the refresh can post a new
                // request.
                _RefreshPending = false;
                RefreshLists();
            }));
        }

        /// <summary>
        /// Serves a refresh that was requested before the window handle existed.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // 핸들 생성 전에 들어온 갱신 요청을 처리한다.
            if (_RefreshPending)
            {
                _RefreshPending = false;
                RefreshLists();
            }
        }

        /// <summary>
        /// Rebuilds the pending-plane list and the zone tree from the manager's current state.
        /// </summary>
        internal void RefreshLists()
        {
            if (VIZCtrl == null) return;
            if (Zone == null) return;
            if (this.IsDisposed) return;

            // Manager events can arrive on other threads; the method reposts itself instead of
            // touching controls there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(RefreshLists));
                return;
            }

            // 선택을 복원하다 다시 들어오는 재진입을 막는다.
            if (_updateGuard.IsActive) return;

            // Both rebuilds share one guarded section, so clearing and reselecting rows and nodes
            // sends no selection, index or check change back to the manager.
            using (_updateGuard.Begin())
            {
                RefreshPlaneList();
                RefreshZoneTree();
            }
        }

        /// <summary>
        /// Null is shown as an empty label.
        /// </summary>
        internal void SetStatus(string text)
        {
            if (this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { SetStatus(text); }));
                return;
            }

            labelStatus.Text = text ?? string.Empty;
        }

        /// <summary>
        /// 선택 큐를 다시 그리고 선택을 복원한다.
        /// </summary>
        private void RefreshPlaneList()
        {
            // The manager's index, not the list's own selection, decides which row is selected
            // again after the rebuild.
            int selected = Zone.SelectedPendingPlaneIndex;

            listViewPlanes.BeginUpdate();
            try
            {
                listViewPlanes.Items.Clear();

                List<ZonePlaneItem> items = Zone.GetPendingPlanes();

                // The second column shows this word for a flipped plane and stays empty otherwise.
                string flipped = LanguageManager.GetString("T01834", "반전");

                for (int n = 0; n < items.Count; n++)
                {
                    ListViewItem row = new ListViewItem(items[n].Name);
                    row.SubItems.Add(items[n].IsFlipped ? flipped : string.Empty);
                    // Rows are added in the manager's order, so a row index equals the manager's
                    // pending plane index used by SelectedPendingPlaneIndex.
                    row.Tag = items[n];

                    listViewPlanes.Items.Add(row);
                }

                // An index out of range, including -1 for no selection, leaves every row
                // unselected.
                if (selected >= 0 && selected < listViewPlanes.Items.Count)
                    listViewPlanes.Items[selected].Selected = true;
            }
            finally
            {
                listViewPlanes.EndUpdate();
            }
        }

        private void RefreshZoneTree()
        {
            // Captured before the nodes are cleared so the manager's selection can be shown again
            // in the new tree.
            List<int> selected = Zone.GetSelectedItems();

            treeViewZones.BeginUpdate();
            try
            {
                treeViewZones.Nodes.Clear();

                foreach (ZoneItem zone in Zone.Items)
                {
                    // Volume is divided by 1e9, converting cubic millimetres to cubic metres;
                    // e.g., 2.5e9 is shown as 2.5 m³ with at most three decimals.
                    string title = string.Format("{0}  ({1:0.###} m³)", zone.Name, zone.Volume / 1.0e9);

                    TreeNode node = new TreeNode(title);
                    // Zone nodes carry the int ID in Tag and face nodes a ZoneFaceItem; the rest
                    // of the control tells them apart with "Tag is int".
                    node.Tag = zone.ID;

                    foreach (ZoneFaceItem face in zone.GetFaces())
                    {
                        // Area is divided by 1e6, converting square millimetres to square metres;
                        // e.g., 3,000,000 is shown as 3 m².
                        string facetitle = string.Format("{0} · {1:0.###} m²",
                                                         face.Name, face.Area / 1.0e6);

                        TreeNode facenode = new TreeNode(facetitle);
                        facenode.Tag = face;

                        node.Nodes.Add(facenode);
                    }

                    treeViewZones.Nodes.Add(node);

                    // The check box mirrors the zone's visibility; the active guard stops
                    // AfterCheck from calling SetVisible back.
                    node.Checked = zone.IsVisible;
                    node.Expand();
                    // Face nodes lose their check boxes, so only zone nodes can toggle visibility.
                    foreach (TreeNode facenode in node.Nodes) treeViewZones.HideCheckBox(facenode);

                    // When several zones are selected, the last matching one in Items order ends
                    // up as the tree's selected node, since each match overwrites the previous
                    // one.
                    if (selected.Contains(zone.ID))
                        treeViewZones.SelectedNode = node;
                }

                // Lets the tree apply its kept view state to the freshly built nodes.
                treeViewZones.ReapplyViewState();
            }
            finally
            {
                treeViewZones.EndUpdate();
            }
        }
        #endregion

        #region Zone Tree Search (NET-012)

        /// <summary>
        /// Case-insensitive substring match on the whole node text, which includes the volume or
        /// area suffix, so a query such as "m³" matches every zone node.
        /// </summary>
        private void ApplyZoneSearch()
        {
            // Null text counts as empty, and leading and trailing spaces are ignored.
            string query = tsbZoneSearch.Text == null ? string.Empty : tsbZoneSearch.Text.Trim();

            // The query is handed to the tree before filtering so FindNext looks for the same
            // text.
            treeViewZones.SetSearch(query);

            // An empty query removes the filter rather than applying one that matches everything.
            if (query.Length == 0)
            {
                treeViewZones.ClearFilter();
                return;
            }

            treeViewZones.ApplyFilter(node =>
                !(node.Text == null) && node.Text.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        #endregion

        #region Zone Tree Sort (NET-012 의뢰 사항 1)

        /// <summary>버튼 이미지가 현재 정렬 상태를 따라가게 한다.</summary>
        private void UpdateZoneSortIcon()
        {
            // Ascending and descending each get their own icon; any other order shows the plain
            // sort icon.
            switch (treeViewZones.SortOrder)
            {
                case EnhancedTreeSortOrder.Ascending:
                    tsbZoneSort.Image = RenderIcon(VectorIcons.SortAscending, IconBaseColor);
                    break;
                case EnhancedTreeSortOrder.Descending:
                    tsbZoneSort.Image = RenderIcon(VectorIcons.SortDescending, IconBaseColor);
                    break;
                default:
                    tsbZoneSort.Image = RenderIcon(VectorIcons.Sort, IconBaseColor);
                    break;
            }
        }

        /// <summary>
        /// 벡터 아이콘을 16x16 비트맵으로 그린다.
        /// </summary>
        private static Bitmap RenderIcon(Action<Graphics, Rectangle, Color, bool> draw, Color color)
        {
            // The draw delegate gets the full 16x16 area and the colour; the Graphics is disposed
            // before the bitmap is returned.
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
                draw(g, new Rectangle(0, 0, 16, 16), color, true);

            return bmp;
        }
        #endregion

        #region Selection helpers

        /// <summary>
        /// 트리에서 공간 단위 선택이면(면 노드는 부모로 올라가 공간으로) 그 ID, 아니면 -1.
        /// </summary>
        private int SelectedZoneID()
        {
            // Walks up to the first node with an int tag, so a face node yields its parent zone;
            // e.g., a selected face under zone 7 returns 7, and no selection returns -1.
            TreeNode node = treeViewZones.SelectedNode;
            while (node != null)
            {
                if (node.Tag is int) return (int)node.Tag;
                node = node.Parent;
            }

            return -1;
        }

        #endregion

        #region Options

        /// <summary>
        /// Copies the manager's options into the boxes under the guard so ValueChanged does not
        /// write them straight back.
        /// </summary>
        private void LoadOption()
        {
            if (Zone == null) return;

            ZoneAnalysisOptions option = Zone.AnalysisOptions;

            using (_updateGuard.Begin())
            {
                SetNumeric(numericAdjacency, option.AdjacencyMaxDistance);
                SetNumeric(numericCell, option.CellSize);
                SetNumeric(numericAngle, option.FacingAngleTolerance);
            }
        }

        /// <summary>
        /// Skips NaN, infinity and values decimal cannot hold, then clamps to the box range; e.g.,
        /// 0.2 into numericAdjacency (minimum 1) becomes 1, and 95 into numericAngle (maximum 90)
        /// becomes 90.
        /// </summary>
        private static void SetNumeric(NumericUpDown control, double value)
        {
            if (control == null) return;
            if (double.IsNaN(value) || double.IsInfinity(value)) return;

            decimal v;
            try
            {
                // Convert.ToDecimal throws for magnitudes beyond decimal's range; the catch then
                // leaves the box unchanged.
                v = Convert.ToDecimal(value);
            }
            catch (Exception) { return; }

            if (v < control.Minimum) v = control.Minimum;
            if (v > control.Maximum) v = control.Maximum;

            control.Value = v;
        }
        #endregion

        #region I* commands (도구 모음 단추 / 메뉴)

        /// <summary>
        /// Returns the new zone ID, or -1 when there is no manager, no pending plane, or creation
        /// failed; the last two cases also set a status message.
        /// </summary>
        internal int ICreateZone()
        {
            if (Zone == null) return -1;

            if (Zone.PendingPlaneCount == 0)
            {
                SetStatus(LanguageManager.GetString("T01867", "경계가 될 면을 먼저 선택하세요."));
                return -1;
            }

            int id = Zone.CreateZoneFromPendingPlanes(null);
            if (id < 0)
            {
                SetStatus(LanguageManager.GetString("T01864", "닫힌 공간을 만들지 못했습니다. 평면 방향을 확인하세요."));
            }

            return id;
        }

        /// <summary>
        /// Asks for two different zones, runs the set operation on them, then hides both inputs and
        /// keeps only the result selected.
        /// </summary>
        internal void IBoolean(ZoneBooleanOperation operation)
        {
            if (Zone == null) return;

            int idA, idB;
            if (!SelectOperand(operation, out idA, out idB)) return;

            // A negative result means the operation failed, and the inputs are left untouched.
            int result = Zone.Boolean(operation, idA, idB, null, false);
            if (result < 0)
            {
                SetStatus(LanguageManager.GetString("T01878", "집합 연산을 수행하지 못했습니다."));
                return;
            }

            // 입력 두 공간은 숨기고 결과만 남긴다
            Zone.SetVisible(new List<int>() { idA, idB }, false);
            // Selecting only the result raises the manager's selected event, through which the
            // tree selects the result's node.
            Zone.SetSelectedOnly(new List<int>() { result });

            // 입력 두 공간의 노드는 접는다.
            CollapseZoneNode(idA);
            CollapseZoneNode(idB);

            SetStatus(LanguageManager.GetString("T01874", "집합 연산 결과를 만들었습니다. 사용한 공간 두 개는 숨겼습니다."));
        }

        /// <summary>
        /// Searches only top-level nodes, where zone nodes live, and does nothing when no node has
        /// that ID.
        /// </summary>
        private void CollapseZoneNode(int id)
        {
            foreach (TreeNode node in treeViewZones.Nodes)
            {
                if (node.Tag is int && (int)node.Tag == id)
                {
                    node.Collapse();
                    break;
                }
            }
        }

        /// <summary>
        /// Delete-all clears the manager, delete-hidden removes zones the manager reports as
        /// hidden, and any other kind deletes the selected zones.
        /// </summary>
        internal void IDelete(ToolbarItems kind)
        {
            if (Zone == null) return;

            if (kind == ToolbarItems.ZONE_DELETE_ALL)
            {
                Zone.Clear();
                return;
            }

            if (kind == ToolbarItems.ZONE_DELETE_HIDDEN)
            {
                List<int> hidden = new List<int>();
                // Visibility is asked from the manager for each ID, not read from the tree's check
                // boxes.
                foreach (int id in Zone.GetIDs())
                    if (!Zone.GetVisible(id)) hidden.Add(id);

                if (hidden.Count == 0)
                {
                    SetStatus(LanguageManager.GetString("T01876", "숨긴 공간이 없습니다."));
                    return;
                }

                Zone.Delete(hidden);
                // Reports how many were deleted; e.g., three hidden zones give a message with 3.
                SetStatus(string.Format(LanguageManager.GetString("T01875", "숨긴 공간 {0}개를 삭제했습니다."), hidden.Count));
                return;
            }

            Zone.Delete(Zone.GetSelectedItems());
        }

        /// <summary>
        /// The same command toggles: while an analysis runs it requests cancellation instead of
        /// starting another one.
        /// </summary>
        internal async void IAnalyze()
        {
            if (Zone == null) return;

            if (Zone.IsAnalyzing)
            {
                Zone.CancelAnalyzeAsync();
                return;
            }

            int idA, idB;
            if (!SelectOperand(null, out idA, out idB)) return;

            // Copies the current box values into the manager first, so the options passed below
            // match what is shown.
            ApplyOption();

            SetStatus(LanguageManager.GetString("T01840", "분석 중입니다."));
            textBoxResult.Text = LanguageManager.GetString("T01840", "분석 중입니다.");

            // The result text itself is filled by the analysis-completed event; here only the
            // status changes, and a null result leaves the status as it was.
            ZoneAnalysisResult result = await Zone.AnalyzeAsync(idA, idB, Zone.AnalysisOptions);
            if (result == null) return;

            SetStatus(result.IsCanceled
                ? LanguageManager.GetString("T01841", "분석을 취소했습니다.")
                : LanguageManager.GetString("T01842", "분석을 마쳤습니다."));
        }

        /// <summary>
        /// 대화상자에서 두 공간을 고른다. 선택된 공간이 두 개면 그것을 미리 고른다.
        /// </summary>
        private bool SelectOperand(ZoneBooleanOperation? operation, out int idA, out int idB)
        {
            // Both outputs stay -1 on every path that returns before the dialog is accepted.
            idA = -1;
            idB = -1;

            List<int> ids = Zone.GetIDs();
            // With fewer than two zones no dialog opens; a status message explains why.
            if (ids.Count < 2)
            {
                SetStatus(LanguageManager.GetString("T01843", "공간이 두 개 이상 있어야 합니다."));
                return false;
            }

            List<string> labels = new List<string>();
            // Labels are built in ids order, so a dialog index maps back to a zone through
            // ids[index].
            foreach (int id in ids)
                labels.Add(string.Format("[{0}] {1}", id, Zone.GetName(id)));

            List<int> selected = Zone.GetSelectedItems();

            using (ZoneOperandDialog dlg = new ZoneOperandDialog(operation, labels))
            {
                // Only exactly two selected zones are preselected; IndexOf gives -1 for an ID not
                // in the list.
                if (selected.Count == 2)
                {
                    dlg.IndexA = ids.IndexOf(selected[0]);
                    dlg.IndexB = ids.IndexOf(selected[1]);
                }

                if (dlg.ShowDialog(this) != DialogResult.OK) return false;

                // Indices outside the list, such as -1 for no choice, count as cancel.
                if (dlg.IndexA < 0 || dlg.IndexA >= ids.Count) return false;
                if (dlg.IndexB < 0 || dlg.IndexB >= ids.Count) return false;

                idA = ids[dlg.IndexA];
                idB = ids[dlg.IndexB];
            }

            // Choosing the same zone twice returns false even though both outputs then hold that
            // ID.
            return idA != idB;
        }

        /// <summary>
        /// Edits a copy read from the manager's options and assigns it back, so the manager's
        /// setter receives the new values.
        /// </summary>
        private void ApplyOption()
        {
            if (Zone == null) return;

            ZoneAnalysisOptions option = Zone.AnalysisOptions;
            // The decimal box values are cast to float; the box ranges keep them within 1 to
            // 1,000,000 mm and 0 to 90 degrees.
            option.AdjacencyMaxDistance = (float)numericAdjacency.Value;
            option.CellSize = (float)numericCell.Value;
            option.FacingAngleTolerance = (float)numericAngle.Value;

            Zone.AnalysisOptions = option;
        }

        #endregion

        #region Events

        /// <summary>
        /// Ignored while the guard is active, such as during LoadOption.
        /// </summary>
        private void Option_ValueChanged(object sender, EventArgs e)
        {
            if (_updateGuard.IsActive) return;

            ApplyOption();
        }

        private void ListViewPlanes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_updateGuard.IsActive) return;
            if (Zone == null) return;

            // MultiSelect is off, so the first selected index is the only one; no selection sends
            // -1.
            Zone.SelectedPendingPlaneIndex = (listViewPlanes.SelectedIndices.Count > 0)
                                           ? listViewPlanes.SelectedIndices[0]
                                           : -1;
        }

        /// <summary>
        /// Flips the manager's selected pending plane, which SelectedIndexChanged has already set
        /// to the clicked row.
        /// </summary>
        private void ListViewPlanes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Zone == null) return;

            if (listViewPlanes.SelectedIndices.Count == 0) return;

            Zone.IFlipPendingPlane();
        }

        /// <summary>
        /// Run when the plane context menu opens; delete-all needs rows, the other two need a
        /// selected row.
        /// </summary>
        private void UpdatePlaneMenu()
        {
            bool hasSelection = listViewPlanes.SelectedIndices.Count > 0;

            menuItemPlaneFlip.Enabled = hasSelection;
            menuItemPlaneDelete.Enabled = hasSelection;
            menuItemPlaneDeleteAll.Enabled = listViewPlanes.Items.Count > 0;
        }

        private void TreeViewZones_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_updateGuard.IsActive) return;
            if (Zone == null) return;

            // Face nodes carry ZoneFaceItem tags and are skipped, since only zones have visibility
            // here.
            if (e.Node == null || !(e.Node.Tag is int)) return;

            Zone.SetVisible((int)e.Node.Tag, e.Node.Checked);
        }

        private void TreeViewZones_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_updateGuard.IsActive) return;
            if (Zone == null) return;

            // Selecting a face node still selects its parent zone, and then also that face.
            int id = SelectedZoneID();
            if (id < 0) return;

            Zone.SetSelectedOnly(new List<int>() { id });

            // 면 노드면 그 면을 선택하고, 아니면 면 선택을 지운다.
            ZoneFaceItem face = (treeViewZones.SelectedNode == null) ? null : treeViewZones.SelectedNode.Tag as ZoneFaceItem;
            if (face == null) Zone.ClearFaceSelection();
            else Zone.SelectFace(id, face.Index);
        }

        /// <summary>
        /// Deselects all zones and clears any face selection in the manager when the tree reports
        /// its selection cleared.
        /// </summary>
        private void TreeViewZones_SelectionCleared(object sender, EventArgs e)
        {
            if (_updateGuard.IsActive) return;
            if (Zone == null) return;

            Zone.SetSelected(false);
            Zone.ClearFaceSelection();
        }

        /// <summary>
        /// A right-click first selects the clicked node, which raises AfterSelect and syncs the
        /// manager, so the menu's enabled state and actions refer to that node.
        /// </summary>
        private void TreeViewZones_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            treeViewZones.SelectedNode = e.Node;

            bool hasZone = SelectedZoneID() >= 0;

            menuItemZoneRename.Enabled = hasZone;
            menuItemZoneClone.Enabled = hasZone;
            menuItemZoneZoom.Enabled = hasZone;
            menuItemZoneFaceColor.Enabled = hasZone;
            menuItemZoneIsolate.Enabled = hasZone;
            menuItemZoneDelete.Enabled = hasZone;
            // Bulk items only need at least one top-level node, whichever node was clicked.
            menuItemZoneDeleteHidden.Enabled = (treeViewZones.Nodes.Count > 0);
            menuItemZoneDeleteAll.Enabled = (treeViewZones.Nodes.Count > 0);
            menuItemZoneShowAll.Enabled = (treeViewZones.Nodes.Count > 0);
            menuItemZoneHideAll.Enabled = (treeViewZones.Nodes.Count > 0);

            // Opens at the click point in tree coordinates.
            contextMenuStripZone.Show(treeViewZones, e.Location);
        }

        private void MenuItemZoneRename_Click(object sender, EventArgs e)
        {
            if (Zone == null) return;

            int id = SelectedZoneID();
            if (id < 0) return;

            string text;
            // Cancel or empty text leaves the name unchanged; the tree picks up a new name through
            // the name-changed event.
            if (!TryGetText(LanguageManager.GetString("T0807", "이름 변경"), Zone.GetName(id), out text)) return;

            Zone.SetName(id, text);
        }

        /// <summary>
        /// Callers must check Zone for null first, since it is used here without a check.
        /// </summary>
        private List<int> MenuTargetZones()
        {
            // 여러 공간이 선택되어 있으면 그 전부, 아니면 노드가 가리키는 하나
            List<int> ids = Zone.GetSelectedItems();
            if (ids.Count > 0) return ids;

            int id = SelectedZoneID();
            if (id >= 0) ids.Add(id);

            return ids;
        }

        private void MenuItemZoneClone_Click(object sender, EventArgs e)
        {
            if (Zone == null) return;

            List<int> ids = MenuTargetZones();
            if (ids.Count == 0) return;

            // BeginUpdate and EndUpdate bracket the loop so the manager can batch its
            // notifications; EndUpdate sits in finally so an exception during a clone does not
            // leave the manager in update mode.
            Zone.BeginUpdate();
            try
            {
                foreach (int src in ids)
                    Zone.Clone(src, null);
            }
            finally
            {
                Zone.EndUpdate();
            }
        }

        private void MenuItemZoneZoom_Click(object sender, EventArgs e)
        {
            if (Zone == null || VIZCtrl == null) return;

            List<int> ids = MenuTargetZones();
            if (ids.Count == 0) return;

            BoundBox3D box = Zone.GetTotalBoundBox(ids);
            // An invalid combined box skips zooming.
            if (!box.IsValid(false)) return;

            // Zooms to the combined box of all target zones over 300 ms.
            VIZCtrl.View.BoxZoom(new Vector3D(box.MinX, box.MinY, box.MinZ),
                                 new Vector3D(box.MaxX, box.MaxY, box.MaxZ),
                                 TimeSpan.FromMilliseconds(300));
        }

        private void MenuItemZoneFaceColor_Click(object sender, EventArgs e)
        {
            if (Zone == null) return;

            List<int> ids = MenuTargetZones();
            if (ids.Count == 0) return;

            using (ColorDialog dlg = new ColorDialog())
            {
                // The dialog starts from the first target's face colour; the chosen colour is then
                // applied to every target.
                dlg.Color = Zone.GetFaceColor(ids[0]);
                dlg.FullOpen = true;

                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                Zone.BeginUpdate();
                try
                {
                    foreach (int id in ids)
                        Zone.SetFaceColor(id, dlg.Color);
                }
                finally
                {
                    Zone.EndUpdate();
                }
            }
        }

        private void MenuItemZoneIsolate_Click(object sender, EventArgs e)
        {
            if (Zone == null) return;

            List<int> ids = MenuTargetZones();
            if (ids.Count == 0) return;

            Zone.BeginUpdate();
            try
            {
                // Hiding all and then showing the targets happen inside one update, so the
                // all-hidden step is batched with the final state.
                Zone.SetVisible(false);
                Zone.SetVisible(ids, true);
            }
            finally
            {
                Zone.EndUpdate();
            }
        }

        /// <summary>
        /// Takes no parameters so it can repost itself directly as a MethodInvoker.
        /// </summary>
        private void Zone_PendingPlanesChanged()
        {
            if (this.IsDisposed) return;
            if (Zone == null) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(Zone_PendingPlanesChanged));
                return;
            }

            // Rebuilds both lists, not just the planes, and then the status text.
            RefreshLists();
            RefreshStatus();
        }

        /// <summary>
        /// Picks the first status that applies: no planes, preview not closed, seed point outside,
        /// fewer than four planes, or ready; e.g., three planes with a closed preview and the seed
        /// inside give the model-size closing message.
        /// </summary>
        private void RefreshStatus()
        {
            if (this.IsDisposed) return;
            if (Zone == null) return;

            int count = Zone.PendingPlaneCount;

            if (count == 0)
            {
                SetStatus(LanguageManager.GetString("T01839", "면을 선택해 경계를 정하고 공간을 만듭니다."));
                return;
            }

            if (!Zone.IsPendingPreviewBounded)
            {
                SetStatus(string.Format(LanguageManager.GetString("T01862", "아직 닫힌 공간이 되지 않았습니다. 경계 평면 {0}개"), count));
                return;
            }

            if (!Zone.IsPendingSeedInside)
            {
                SetStatus(LanguageManager.GetString("T01863", "시드점이 공간 밖에 있습니다. 평면 방향을 확인하세요."));
                return;
            }

            // 4개 미만이면 나머지 경계는 모델 크기로 닫힌다
            if (count < ZONE_SELF_CLOSING_PLANE_COUNT)
            {
                SetStatus(string.Format(LanguageManager.GetString("T01868", "경계 평면 {0}개 — 나머지 경계는 모델 크기로 닫습니다. 공간 생성을 누르세요."), count));
                return;
            }

            SetStatus(string.Format(LanguageManager.GetString("T01859", "경계 평면 {0}개를 골랐습니다. 공간 생성을 누르세요."), count));
        }

        /// <summary>
        /// Handles both view picks and selection changes made through the manager.
        /// </summary>
        private void Zone_OnZoneSelectedEvent(object sender, EventManager.ZoneEventArgs e)
        {
            if (this.IsDisposed) return;
            if (Zone == null) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { Zone_OnZoneSelectedEvent(sender, e); }));
                return;
            }

            // A view click only reports the picked zone (none when nothing was hit). Selecting it
            // raises the manager's own selected event, which is mirrored into the tree below.
            if (e != null && e.FromView)
            {
                Zone.SetSelectedOnly(e.IDs);
                return;
            }

            List<int> ids = Zone.GetSelectedItems();

            // When the tree's current zone is already among the selected ones the tree is left
            // alone, so a selected face node is not replaced by its parent zone.
            int mine = SelectedZoneID();
            if (mine >= 0 && ids.Contains(mine)) return;

            using (_updateGuard.Begin())
            {
                TreeNode match = null;
                // Takes the first top-level node whose ID is selected; when none matches, match
                // stays null and the tree's selection is cleared.
                foreach (TreeNode node in treeViewZones.Nodes)
                {
                    if (node.Tag is int && ids.Contains((int)node.Tag))
                    {
                        match = node;
                        break;
                    }
                }

                // Assigned only when it differs, and under the guard, so AfterSelect does not push
                // the selection back to the manager.
                if (treeViewZones.SelectedNode != match)
                    treeViewZones.SelectedNode = match;
            }
        }

        private void Zone_OnZoneVisibleChangedEvent(object sender, EventManager.ZoneEventArgs e)
        {
            if (this.IsDisposed) return;
            if (Zone == null) return;

            // Checked before marshalling so a null event or ID list posts nothing.
            if (e == null || e.IDs == null) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { Zone_OnZoneVisibleChangedEvent(sender, e); }));
                return;
            }

            using (_updateGuard.Begin())
            {
                foreach (TreeNode node in treeViewZones.Nodes)
                {
                    if (!(node.Tag is int)) continue;

                    int id = (int)node.Tag;
                    if (!e.IDs.Contains(id)) continue;

                    // Visibility is read from the manager, and Checked is set only when it differs
                    // from the node.
                    bool visible = Zone.GetVisible(id);
                    if (node.Checked != visible)
                        node.Checked = visible;
                }
            }
        }

        /// <summary>
        /// Analysis can complete on another thread, so the handler reposts itself to the UI thread.
        /// </summary>
        private void Zone_OnZoneAnalysisCompletedEvent(object sender, EventManager.ZoneAnalysisCompletedEventArgs e)
        {
            if (this.IsDisposed) return;
            if (e == null || e.Result == null) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { Zone_OnZoneAnalysisCompletedEvent(sender, e); }));
                return;
            }

            // Stored so SetLanguage can reformat it later.
            _LastAnalysisResult = e.Result;
            textBoxResult.Text = FormatResult(e.Result);
        }
        #endregion

        #region Result formatting

        /// <summary>
        /// A canceled or failed result gets a heading line, but the numeric lines follow in every
        /// case.
        /// </summary>
        private static string FormatResult(ZoneAnalysisResult result)
        {
            StringBuilder sb = new StringBuilder();

            if (result.IsCanceled) sb.AppendLine(LanguageManager.GetString("T01841", "분석을 취소했습니다."));
            else if (!result.IsSucceeded) sb.AppendLine(LanguageManager.GetString("T01844", "분석하지 못했습니다."));

            sb.AppendLine(string.Format("{0} : {1:0.#} mm{2}",
                                        LanguageManager.GetString("T01845", "최단거리"),
                                        result.MinDistance,
                                        result.IsOverlapped ? "  (" + LanguageManager.GetString("T01846", "겹침") + ")" : string.Empty));

            sb.AppendLine(string.Format("{0} : {1:0.#} mm{2}",
                                        LanguageManager.GetString("T01847", "통과 가능 최대 구 반지름"),
                                        result.MaxSphereRadius,
                                        result.HasPassage ? string.Empty : "  (" + LanguageManager.GetString("T01848", "통로 없음") + ")"));

            sb.AppendLine(string.Format("{0} : {1:0.#} %", LanguageManager.GetString("T01849", "개방 면적 비율"), result.OpennessPercent));

            // Shows the number of facing pairs and their total overlap, converted from square
            // millimetres to square metres.
            sb.AppendLine(string.Format("{0} : {1}{2} / {3:0.###} m²",
                                        LanguageManager.GetString("T01850", "마주보는 면"),
                                        result.FacingFaces.Count,
                                        LanguageManager.GetString("T01851", "쌍"),
                                        result.TotalFacingOverlapArea / 1.0e6));

            string detail = LanguageManager.GetString("T01866", "  · 거리 {0:0.#} mm, 면적 {1:0.###} m², 각오차 {2:0.#}°");
            // Lists at most FACING_DETAIL_COUNT pairs in the result's order; e.g., five pairs list
            // only the first three.
            for (int n = 0; n < result.FacingFaces.Count && n < FACING_DETAIL_COUNT; n++)
            {
                ZoneFacingFace f = result.FacingFaces[n];
                sb.AppendLine(string.Format(detail, f.Distance, f.OverlapArea / 1.0e6, f.AngleErrorDegree));
            }

            // The n0 format groups thousands and shows no decimals.
            sb.AppendLine(string.Format("{0} : {1:n0}", LanguageManager.GetString("T01852", "분석에 사용한 개체 삼각형"), result.ObstacleTriangleCount));
            sb.AppendLine(string.Format("{0} : {1:0.##}s", LanguageManager.GetString("T01853", "소요 시간"), result.ElapsedSeconds));

            return sb.ToString();
        }

        #endregion

        #region Simple text prompt

        /// <summary>
        /// 한 줄 입력 대화상자.
        /// </summary>
        internal static bool TryGetText(string title, string initial, out string text)
        {
            // Set first so that on cancel the out value is the initial text, which may be null.
            text = initial;

            using (Form form = new Form())
            using (TextBox textbox = new TextBox())
            using (Button buttonOK = new Button())
            using (Button buttonCancel = new Button())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(320, 86);
                form.Icon = Resources.VIZZARDX;

                textbox.Location = new Point(12, 14);
                textbox.Size = new Size(296, 21);
                textbox.Text = initial ?? string.Empty;
                textbox.SelectAll();

                buttonOK.Text = LanguageManager.GetString("T0002", "확인");
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.Location = new Point(152, 50);
                buttonOK.Size = new Size(75, 23);

                buttonCancel.Text = LanguageManager.GetString("T0004", "취소");
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.Location = new Point(233, 50);
                buttonCancel.Size = new Size(75, 23);

                form.Controls.Add(textbox);
                form.Controls.Add(buttonOK);
                form.Controls.Add(buttonCancel);
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;

                // Shown without an owner window; Enter and Escape map to OK and Cancel through
                // AcceptButton and CancelButton.
                if (form.ShowDialog() != DialogResult.OK) return false;
                // Empty input counts as cancel, so a name cannot be cleared through this prompt.
                if (string.IsNullOrEmpty(textbox.Text)) return false;

                text = textbox.Text;
                return true;
            }
        }

        #endregion
    }
}

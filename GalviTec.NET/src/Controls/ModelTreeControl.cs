/*
 * Hosts a scene-tree panel and a search bar, forwarding the panel's mouse, key and paint input to
 * the native SceneTree and then to a ModelTreeManager, and turning context-menu picks into calls
 * on the host GalviTecControl. The constructor only builds and localizes the controls; no input is
 * wired until Initialize creates the manager, hooks handlers in a fixed order and binds the
 * SceneTree to the panel's window handle. Mouse handlers pair render-guard calls on the
 * NodeLockManager. The node menu carries the clicked node in its Tag for the click handler to
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SWF = System.Windows.Forms;
using D = System.Drawing;
using GalviTec.NET.Utility;
using Native = GalviTec;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
    using GalviTec.NET.Data;
    /// <summary>
    /// Kept out of the toolbox; the class only has a constructor that takes the host
    /// GalviTecControl.
    /// </summary>
    [ToolboxItem(false)]

    public class ModelTreeControl : UserControl
    {
        /// <summary>
        /// Theme-tinted button icons owned by this control. They stay null until the first
        /// ApplyTheme, and until then the buttons show their designer images.
        /// </summary>
        private D.Bitmap _iconSearch;
        private D.Bitmap _iconClear;

        /// <summary>
        /// Host control through which every scene-tree, model and object call is routed; set once
        /// in the constructor.
        /// </summary>
        private GalviTecControl VIZCtrl { get; set; }
        /// <summary>
        /// Assigned by SetModelTreeControlManager, so it is null before Initialize; this is why the
        /// filter and sort helpers check it.
        /// </summary>
        public ModelTreeManager ModelTree {  get; set; }
        public IntPtr PropertyHandle { get; set; }
        public IntPtr CompartmentHandle { get; set; }

        /// <summary>
        /// Drag state: the press point and selection are captured on a left press over a node, and
        /// the flag is cleared on release or once a drag starts.
        /// </summary>
        private D.Point _dragStartPoint;
        private bool _isDragging;
        private List<Native.Node> _draggedNodes;
        /// <summary>
        /// True while a BeginTreeRenderGuard call that returned true has not yet been matched by
        /// EndTreeRenderGuard; ReleaseTreeClickGuard clears it so the end call happens once.
        /// </summary>
        private bool _treeClickGuardHeld;

        /// <summary>3D SceneTree 검색 바 표시 여부. (내부용)</summary>
        internal bool SearchBarVisible
        {
            get { return this.tsSearch.Visible; }
            set { this.tsSearch.Visible = value; }
        }

        /// <summary>
        /// Raised after the manager has handled a key; Initialize subscribes the view's handlers to
        /// these through VIZCtrl.ModelTreeCtrl.
        /// </summary>
        internal event EventManager.ModelTreeKeyDownEventHandler OnModelTreeKeyDown;
        internal event EventManager.ModelTreeKeyUpEventHandler OnModelTreeKeyUp;


        /// <summary>
        /// InitializeComponent must run first because SetModelTreeNodeContextMenu writes text into
        /// the menu items it creates. Initialize must still be called afterwards to create the
        /// manager and hook input.
        /// </summary>
        public ModelTreeControl(GalviTecControl ctrl)
        {
            InitializeComponent();
            VIZCtrl = ctrl;
            SetModelTreeNodeContextMenu();
        }

        /// <summary>
        /// One renderer built from the palette is shared by the search strip, the sort drop-down
        /// and both context menus.
        /// </summary>
        internal void ApplyTheme(ThemePalette p)
        {
            this.pnlTree.BackColor = p.Background;

            var bar = new ThemeToolStripRenderer(p);
            this.tsSearch.Renderer = bar;
            this.tsSearch.BackColor = p.HeaderBand;

            this.ddSort.DropDown.Renderer = bar;
            this.contextModelTree_Background.Renderer = bar;
            this.contextModelTree_Node.Renderer = bar;

            // 검색 텍스트박스는 배경 테마에 맞춰 명시 지정 (다른 배경에서도 가독성 확보)
            this.txtFilter.BorderStyle = BorderStyle.FixedSingle;
            this.txtFilter.BackColor = p.Background;
            this.txtFilter.ForeColor = p.Text;

            // 검색 버튼 아이콘도 배경 대비 색상으로 재생성
            int size = this.tsSearch.ImageScalingSize.Width;
            // New icons are assigned before the old ones are disposed, so the buttons never hold a
            // disposed bitmap. On the first call both old values are null, and the designer images
            // are left alone.
            var oldSearch = _iconSearch;
            var oldClear = _iconClear;
            // Icons are rendered at the strip's ImageScalingSize width, 16 in the designer, so
            // they fit the button slots.
            _iconSearch = VectorIcons.Render(VectorIcons.Search, p.Icon, size);
            _iconClear = VectorIcons.Render(VectorIcons.Clear, p.Icon, size);
            this.btnFilterApply.Image = _iconSearch;
            this.btnFilterClear.Image = _iconClear;
            if (oldSearch != null) oldSearch.Dispose();
            if (oldClear != null) oldClear.Dispose();
        }

        internal void Initialize()
        {
            // The manager must exist first, because SetModelTreeControlEvent dereferences
            // ModelTree.
            VIZCtrl.ModelTreeCtrl.SetModelTreeControlManager();
            VIZCtrl.ModelTreeCtrl.SetModelTreeControlEvent();

            // This is the first MouseDown handler. WinForms calls handlers in subscription order,
            // so the SceneTree sees the press before ModelTree_MouseDown and the drag handler,
            // which are added later.
            pnlTree.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                // Takes focus so keyboard input, including arrow keys, reaches this control's
                // KeyDown.
                this.Focus();
                NodeLockManager lockManager = VIZCtrl.CoreCtrl.Object3D?.NodeLock;
                // The tree guard is begun only when none is held, and it is recorded only when
                // Begin reports success. It then stays open across press and release until
                // ReleaseTreeClickGuard ends it.
                if (!_treeClickGuardHeld && lockManager != null && lockManager.BeginTreeRenderGuard())
                    _treeClickGuardHeld = true;
                // The view guard brackets only this one forwarded call. The finally block ends it
                // even if the SceneTree throws, and only when Begin returned true.
                bool guardHeld = lockManager != null && lockManager.BeginViewRenderGuard();
                try
                {
                    VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnMouseDown(e);
                }
                finally
                {
                    if (guardHeld)
                        lockManager.EndViewRenderGuard(true);
                }
            };

            pnlTree.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                NodeLockManager lockManager = VIZCtrl.CoreCtrl.Object3D?.NodeLock;
                bool guardHeld = lockManager != null && lockManager.BeginViewRenderGuard();
                try
                {
                    VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnMouseUp(e);
                }
                finally
                {
                    if (guardHeld)
                        lockManager.EndViewRenderGuard(true);
                }

                // Release goes through BeginInvoke, which queues it behind the remaining MouseUp
                // handlers and any messages already posted. BeginInvoke would throw without a
                // window handle, so in that case the guard is released at once.
                if (_treeClickGuardHeld)
                {
                    if (this.IsHandleCreated)
                        this.BeginInvoke((Action)ReleaseTreeClickGuard);
                    else
                        ReleaseTreeClickGuard();
                }
            };

            pnlTree.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnMouseMove(e);
            };

            // Leaving the panel or losing mouse capture also ends the tree guard, which covers
            // presses whose MouseUp never arrives here.
            pnlTree.MouseLeave += delegate(object sender, EventArgs e)
            {
                ReleaseTreeClickGuard();
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnMouseLeave(e);
            };

            pnlTree.MouseCaptureChanged += delegate (object sender, EventArgs e)
            {
                ReleaseTreeClickGuard();
            };

            // The wheel is hooked on the UserControl itself, not on pnlTree; a second wheel
            // handler added below passes it on to the manager.
            this.MouseWheel += delegate(object sender, MouseEventArgs e)
            {
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnMouseWheel(e);
            };

            // When node locking is enabled, double-clicking a locked node unlocks it and the
            // double-click is not forwarded; otherwise the SceneTree handles it. The tree guard is
            // released before Unlock runs.
            pnlTree.MouseDoubleClick += delegate(object sender, MouseEventArgs e)
            {
                NodeLockManager lockManager = VIZCtrl.CoreCtrl.Object3D?.NodeLock;
                if (lockManager != null && lockManager.Enable)
                {
                    Native.Node node = VIZCtrl.CoreCtrl.VIZCore.SceneTree.GetNode(new D.Point(e.X, e.Y));
                    if (node != null && lockManager.IsLocked((int)node.EntityID, (int)node.Index))
                    {
                        ReleaseTreeClickGuard();
                        // Wraps the native node because Unlock takes a list of Data.Node.
                        Data.Node lockNode = new Data.Node(VIZCtrl.CoreCtrl.VIZCore, node);
                        lockManager.Unlock(new List<Data.Node> { lockNode });
                        return;
                    }
                }

                VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnMouseDoubleClick(e);
            };

            // This is the first of two KeyDown handlers: the SceneTree sees the key before
            // ModelTreeControl_KeyDown, added later, passes it to the manager and listeners.
            this.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.OnKeyDown(e);
            };

            // 방향키(Left/Right/Up/Down)를 하위 컨트롤 포커스 이동이 아닌 KeyDown 입력으로 전달되도록 함
            this.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs e)
            {
                SWF::Keys key = e.KeyCode;

                if (key == SWF::Keys.Left ||
                    key == SWF::Keys.Right ||
                    key == SWF::Keys.Up ||
                    key == SWF::Keys.Down)
                {
                    e.IsInputKey = true;
                }
            };

            // The SceneTree renders first, and then the manager's paint handler, added below,
            // runs.
            pnlTree.Paint += delegate(object sender, PaintEventArgs e)
            {
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.Render();
            };

            // A null node means the right-click hit empty space, which gets the background menu. A
            // node gets the single-node menu, with its lock, close-file and expand items adjusted
            // first. Tag holds the node so toolStripMenuSceneTree_Click can read it back from
            // contextModelTree_Node, the menu registered for SINGLENODE.
            VIZCtrl.CoreCtrl.VIZCore.SceneTree.ContextMenuOpened += delegate(object sender, SceneTreeContextMenuEventArgs e)
            {
                if (e.Node == null)
                {
                    ContextMenuStrip menu = ModelTree.GetContextMenu(ModelTreeContextMenuKind.BACKGROUND);
                    menu.Tag = e.Node;
                    menu.Show(SWF::Cursor.Position);
                }
                else
                {
                    ContextMenuStrip menu = ModelTree.GetContextMenu(ModelTreeContextMenuKind.SINGLENODE);
                    UpdateNodeLockMenuVisible(e.Node);
                    UpdateFileMenuVisible(e.Node);
                    // Expand and collapse are disabled while a name filter is active.
                    tsNodeExpand.Enabled = tsNodeCollapse.Enabled = !VIZCtrl.CoreCtrl.VIZCore.SceneTree.IsNameFilterEnabled;
                    menu.Tag = e.Node;
                    menu.Show(SWF::Cursor.Position);
                }
            };

            this.KeyDown += new KeyEventHandler(ModelTreeControl_KeyDown);
            this.KeyUp += new KeyEventHandler(ModelTreeControl_KeyUp);

            // Reading pnlTree.Handle forces the panel's window to be created, so the SceneTree is
            // given a real handle here.
            VIZCtrl.CoreCtrl.VIZCore.SceneTree.Initialize(pnlTree.Handle);

            // These manager handlers are added after the SceneTree ones above, so for each event
            // the manager runs second.
            this.MouseWheel += delegate(object sender, MouseEventArgs e)
            {
                VIZCtrl.ModelTree.ModelTree_MouseWheel(sender, e);
            };
            pnlTree.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                VIZCtrl.ModelTree.ModelTree_MouseDown(sender, e);
            };
            pnlTree.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                VIZCtrl.ModelTree.ModelTree_MouseUp(sender, e);
            };
            pnlTree.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                VIZCtrl.ModelTree.ModelTree_MouseMove(sender, e);
            };

            pnlTree.Paint += delegate(object sender, PaintEventArgs e)
            {
                VIZCtrl.ModelTree.ModelTree_Paint(sender, e);
            };

            // Enter applies the filter and Escape clears it. SuppressKeyPress stops the key from
            // also reaching the text box as a character.
            txtFilter.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    ApplyNameFilter();
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    ClearNameFilter();
                    e.SuppressKeyPress = true;
                }
            };
            // Marks Escape as an input key on the inner TextBox, so it reaches the KeyDown handler
            // above instead of being handled as a dialog key.
            txtFilter.TextBox.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                    e.IsInputKey = true;
            };
            // When a model closes, only the box text is emptied; the sort checks are then resynced
            // with the manager's SortOrder.
            VIZCtrl.CoreCtrl.Model.OnIModelClosedEvent += delegate(object sender, EventArgs e)
            {
                txtFilter.Text = string.Empty;
                UpdateSortOrderChecks();
            };

            // Icons are passed by position in this order: root, assembly, part, body, body set,
            // face.
            VIZCtrl.CoreCtrl.VIZCore.SceneTree.SetTreeIcon(
                Resources.SceneTree_NodeRoot_16x16,
                Resources.SceneTree_NodeAssembly_16x16,
                Resources.SceneTree_NodePart_16x16,
                Resources.SceneTree_NodeBody_16x16,
                Resources.SceneTree_NodeBodySet_16x16,
                Resources.SceneTree_NodeFace_16x16);

            // Routes this control's key events to the view's handlers, so keys pressed in the tree
            // also reach the view.
            VIZCtrl.ModelTreeCtrl.OnModelTreeKeyDown += new EventManager.ModelTreeKeyDownEventHandler(VIZCtrl.ViewCtrl.ModelTreeCtrl_OnModelTreeKeyDown);
            VIZCtrl.ModelTreeCtrl.OnModelTreeKeyUp += new EventManager.ModelTreeKeyUpEventHandler(VIZCtrl.ViewCtrl.ModelTreeCtrl_OnModelTreeKeyUp);
            
            // Drag handlers are added last, so a drag captures the selection as it stands after
            // the SceneTree and manager MouseDown handlers have run.
            InitializeDragAndDrop();
            // Syncs the sort checkmarks now that the manager exists.
            UpdateSortOrderChecks();
        }

        /// <summary>
        /// Sends the box text and the case flag to the manager; does nothing before Initialize.
        /// </summary>
        private void ApplyNameFilter()
        {
            if (ModelTree == null)
                return;
            ModelTree.SetNameFilter(txtFilter.Text, btnFilterCaseSensitive.Checked);
        }

        /// <summary>
        /// The text is cleared even when there is no manager yet, so the box ends up empty either
        /// way.
        /// </summary>
        private void ClearNameFilter()
        {
            txtFilter.Text = string.Empty;
            if (ModelTree == null)
                return;
            ModelTree.ClearNameFilter();
        }

        /// <summary>
        /// Checks the item that matches the manager's SortOrder and unchecks the rest; any order
        /// outside these three values leaves all of them unchecked.
        /// </summary>
        private void UpdateSortOrderChecks()
        {
            if (ModelTree == null)
                return;
            ModelTreeSortOrder order = ModelTree.SortOrder;
            tsSortOriginal.Checked = order == ModelTreeSortOrder.Original;
            tsSortNameAsc.Checked = order == ModelTreeSortOrder.NameAscending;
            tsSortNameDesc.Checked = order == ModelTreeSortOrder.NameDescending;
        }

        private void btnFilterApply_Click(object sender, EventArgs e)
        {
            ApplyNameFilter();
        }

        private void btnFilterClear_Click(object sender, EventArgs e)
        {
            ClearNameFilter();
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click fires, so ApplyNameFilter reads the new state.
        /// The filter is re-run only when one is active; otherwise the flag waits for the next
        /// apply.
        /// </summary>
        private void btnFilterCaseSensitive_Click(object sender, EventArgs e)
        {
            if (ModelTree == null)
                return;
            if (ModelTree.IsNameFilterEnabled)
                ApplyNameFilter();
        }

        /// <summary>
        /// Shared by the three sort items. Any sender other than the two name items selects
        /// Original, and the checks are then refreshed from the manager rather than from the
        /// clicked item.
        /// </summary>
        private void tsSort_Click(object sender, EventArgs e)
        {
            if (ModelTree == null)
                return;
            if (sender == tsSortNameAsc)
                ModelTree.SortOrder = ModelTreeSortOrder.NameAscending;
            else if (sender == tsSortNameDesc)
                ModelTree.SortOrder = ModelTreeSortOrder.NameDescending;
            else
                ModelTree.SortOrder = ModelTreeSortOrder.Original;
            UpdateSortOrderChecks();
        }

        /// <summary>
        /// The flag is cleared before the end call, so repeated calls from MouseUp, MouseLeave,
        /// capture loss or double-click end the guard once. If Object3D or NodeLock is null, only
        /// the flag is cleared.
        /// </summary>
        private void ReleaseTreeClickGuard()
        {
            if (!_treeClickGuardHeld)
                return;
            _treeClickGuardHeld = false;
            VIZCtrl.CoreCtrl.Object3D?.NodeLock?.EndTreeRenderGuard(true);
        }

        /// <summary>
        /// Lock items appear only when locking is enabled and a node exists. Part, Body and Face
        /// nodes show the lock-selected item; any other type shows the lock and unlock children
        /// items instead. Example: an Assembly node with locking on shows the two children items
        /// and the separator but hides tsNodeLock; with locking off, all four are hidden.
        /// </summary>
        private void UpdateNodeLockMenuVisible(Native.Node node)
        {
            NodeLockManager lockManager = VIZCtrl.CoreCtrl.Object3D?.NodeLock;
            bool lockMenuVisible = lockManager != null && lockManager.Enable && node != null;
            bool selectedNodeLockVisible = false;
            if (lockMenuVisible)
            {
                NodeType nodeType = node.NodeType;
                selectedNodeLockVisible = nodeType == NodeType.Part || nodeType == NodeType.Body || nodeType == NodeType.Face;
            }

            tsNodeLock.Visible = lockMenuVisible && selectedNodeLockVisible;
            tsNodeLockChildren.Visible = lockMenuVisible && !selectedNodeLockVisible;
            tsNodeUnlockChildren.Visible = lockMenuVisible && !selectedNodeLockVisible;
            toolStripSeparator27.Visible = lockMenuVisible;
        }

        /// <summary>
        /// Close-file is offered only for a top-level node, meaning one with no Parent.
        /// </summary>
        private void UpdateFileMenuVisible(Native.Node node)
        {
            tsNodeCloseFile.Visible = node != null && node.Parent == null;
        }

        private void InitializeDragAndDrop()
        {
            pnlTree.MouseDown += delegate (object sender, MouseEventArgs e)
            {
                // Only a left press on a node arms a drag; presses elsewhere leave it unarmed,
                // because MouseUp always clears the flag.
                if (e.Button == MouseButtons.Left)
                {
                    if (VIZCtrl.CoreCtrl.VIZCore.SceneTree.GetNode(e.Location) == null)
                        return;

                    _dragStartPoint = e.Location;
                    _isDragging = true;
                    // The directly selected nodes are captured at press time and become the drag
                    // data.
                    _draggedNodes = VIZCtrl.CoreCtrl.VIZCore.SceneTree.GetDirectSelectedNodes();
                }
            };

            pnlTree.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                _isDragging = false;
            };

            pnlTree.MouseMove += delegate (object sender, MouseEventArgs e)
            {
                if (_isDragging == false)
                    return;

                // Movement under 5 pixels on both axes is ignored. Starting from (100,100), a move
                // to (103,104) keeps waiting, while (105,100) starts the drag.
                if (Math.Abs(e.X - _dragStartPoint.X) < 5 && Math.Abs(e.Y - _dragStartPoint.Y) < 5)
                    return;

                // The flag is cleared before DoDragDrop so the drag starts only once. DoDragDrop
                // blocks until the drop ends, and it offers targets only the Link effect.
                _isDragging = false;

                pnlTree.DoDragDrop(_draggedNodes, DragDropEffects.Link);
            };
        }

        /// <summary>
        /// Called from the constructor. With no language table loaded it returns early and the
        /// designer texts stay; otherwise each GetString looks up a key and falls back to the given
        /// text. Refresh redraws each menu after its texts change.
        /// </summary>
        internal void SetModelTreeNodeContextMenu()
        {
            //Language
            if (LanguageManager.IsLoaded() == false)
                return;

            this.tsNodeExpand.Text = LanguageManager.GetString("CM0054", "선택 트리 펼치기");
            this.tsNodeCollapse.Text = LanguageManager.GetString("CM0055", "선택 트리 접기");

            this.tsNodeShowObject.Text = LanguageManager.GetString("CM0056", "선택 개체 보이기");
            this.tsNodeHideObject.Text = LanguageManager.GetString("CM0057", "선택 개체 숨기기");
            this.tsNodeHideUnselectionObject.Text = LanguageManager.GetString("CM0058", "비선택 숨기기");

            this.tsNodeFlyToObject.Text = LanguageManager.GetString("CM0059", "개체로 비행");
            this.tsNodeMoveCenter.Text = LanguageManager.GetString("CM0060", "개체로 중심 이동");

            this.tsNodeChangeColor.Text = LanguageManager.GetString("CM0061", "색상 설정…");
            this.tsNodeHighlightColor.Text = LanguageManager.GetString("", "랜덤 색상 설정");
            this.tcNodeChangeAlpha.Text = LanguageManager.GetString("CM0062", "투명도 설정…");
            this.tsNodeResetColorAlpha.Text = LanguageManager.GetString("CM0063", "색상/투명도 초기화");

            this.tsNodeEnableHandle.Text = LanguageManager.GetString("CM0069", "핸들");
            this.tsNodeMoveObject.Text = LanguageManager.GetString("CM0064", "개체 이동…");
            this.tsNodeRotateObject.Text = LanguageManager.GetString("CM0065", "개체 회전…");
            this.tsNodeResetTransform.Text = LanguageManager.GetString("CM0066", "개체 이동/회전 초기화");

            this.tsNodeLock.Text = LanguageManager.GetString("CM0125", "선택 개체 잠금");
            this.tsNodeLockChildren.Text = LanguageManager.GetString("CM0126", "하위 개체 잠금");
            this.tsNodeUnlockChildren.Text = LanguageManager.GetString("CM0127", "하위 개체 잠금 해제");

            this.tsNodeCopyNodeName.Text = LanguageManager.GetString("CM0067", "개체 이름 복사");

            this.tsNodeNodeManager.Text = LanguageManager.GetString("CM0128", "노드 관리");
            this.tsNodeAddNode.Text = LanguageManager.GetString("CM0129", "추가…");
            this.tsNodePreview.Text = LanguageManager.GetString("T0486", "미리 보기");

            this.tsNodeExportNode.Text = LanguageManager.GetString("CM0130", "파일 내보내기");
            this.tsNodeCloseFile.Text = LanguageManager.GetString("CM0131", "파일 닫기");
            this.tsNodeDeleteNode.Text = LanguageManager.GetString("CM0068", "모델 삭제");
            this.contextModelTree_Node.Refresh();

            this.tsShowAll.Text = LanguageManager.GetString("CM0001", "모두 보이기");
            this.tsHideAll.Text = LanguageManager.GetString("CM0002", "모두 숨기기");
            this.contextModelTree_Background.Refresh();

            this.txtFilter.ToolTipText = LanguageManager.GetString("T02176", "이름 필터");
            this.btnFilterApply.ToolTipText = LanguageManager.GetString("T02177", "필터 적용");
            this.btnFilterClear.ToolTipText = LanguageManager.GetString("T02178", "필터 해제");
            this.btnFilterCaseSensitive.ToolTipText = LanguageManager.GetString("T02179", "대소문자 구분");
            this.ddSort.Text = LanguageManager.GetString("T02180", "정렬");
            this.tsSortOriginal.Text = LanguageManager.GetString("T02181", "원본 순서");
            this.tsSortNameAsc.Text = LanguageManager.GetString("T02182", "이름 오름차순");
            this.tsSortNameDesc.Text = LanguageManager.GetString("T02183", "이름 내림차순");
        }

        /// <summary>
        /// Creates a fresh manager for the host's VIZCore and replaces any earlier one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void SetModelTreeControlManager()
        {
            ModelTree = new ModelTreeManager(VIZCtrl.CoreCtrl.VIZCore, VIZCtrl);
        }

        /// <summary>
        /// Requires SetModelTreeControlManager first. It registers the designer menus with the
        /// manager by kind, which is how GetContextMenu in Initialize returns these same instances.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void SetModelTreeControlEvent()
        {
            ModelTree.SetModelTreeEvent();
            ModelTree.SetContextMenu(ModelTreeContextMenuKind.SINGLENODE, contextModelTree_Node);
            ModelTree.SetContextMenu(ModelTreeContextMenuKind.BACKGROUND, contextModelTree_Background);
        }

        /// <summary>
        /// The manager handles the key first; listeners then get the key code, key value and
        /// modifier flags.
        /// </summary>
        private void ModelTreeControl_KeyDown(object sender, KeyEventArgs e)
        {
            ModelTree.ModelTree_KeyDown(sender, e);

            EventManager.VIZCoreKeyDownEventArgs vizkeydown = new EventManager.VIZCoreKeyDownEventArgs(e.KeyCode, e.KeyValue, e.Control, e.Shift, e.Alt);
            OnModelTreeKeyDown(this, vizkeydown);
        }

        /// <summary>
        /// Skipped when there is no subscriber. The up event carries only the key code and
        /// modifiers, with no key value.
        /// </summary>
        private void ModelTreeControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (OnModelTreeKeyUp == null)
                return;

            EventManager.VIZCoreKeyUpEventArgs vizKeyUp = new EventManager.VIZCoreKeyUpEventArgs(e.KeyCode, e.Control, e.Shift, e.Alt);
            OnModelTreeKeyUp(this, vizKeyUp);
        }

        /// <summary>
        /// Background-menu item: shows every object through Object3DKind.ALL; the hide item below
        /// does the reverse.
        /// </summary>
        private void tsShowAll_Click(object sender, EventArgs e)
        {
            VIZCtrl.Object3D.Show(Object3DKind.ALL, true);
        }

        private void tsHideAll_Click(object sender, EventArgs e)
        {
            VIZCtrl.Object3D.Show(Object3DKind.ALL, false);
        }

        /// <summary>
        /// Shared handler for most node-menu items, dispatched on sender identity. The node comes
        /// from the Tag set when the menu opened and may be null. Only expand, collapse,
        /// unlock-children, export and close-file use it; show, hide, delete and the dialogs act on
        /// the current selection or the host's state.
        /// </summary>
        private void toolStripMenuSceneTree_Click(object sender, EventArgs e)
        {
            Native.Node node = contextModelTree_Node.Tag as Native.Node;

            if (sender == tsNodeExpand)
            {
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.Expand(node);
            }
            else if (sender == tsNodeCollapse)
            {
                VIZCtrl.CoreCtrl.VIZCore.SceneTree.Collapse(node);
            }
            else if (sender == tsNodeShowObject)
            {
                VIZCtrl.CoreCtrl.VIZCore.Scene.Query(NodeFilter.SelectedRoot).SetNodesVisible(true);
            }
            else if (sender == tsNodeHideObject)
            {
                VIZCtrl.CoreCtrl.VIZCore.Scene.Query(NodeFilter.SelectedRoot).SetNodesVisible(false);
            }
            else if (sender == tsNodeHideUnselectionObject)
            {
                VIZCtrl.CoreCtrl.VIZCore.Scene.Query(NodeFilter.DeselectedRoot).SetNodesVisible(false);
            }
            else if (sender == tsNodeFlyToObject)
            {
                VIZCtrl.View.FlyToObject3d();
            }
            else if (sender == tsNodeMoveCenter)
            {
                VIZCtrl.View.MoveCenterToObject3d();
            }
            else if (sender == tsNodeChangeColor)
            {
                VIZCtrl.Object3D.Color.ChangeColorDialog();
            }
            else if (sender == tsNodeResetColorAlpha)
            {
                VIZCtrl.Object3D.Color.Restore();
            }
            else if (sender == tsNodeMoveObject)
            {
                VIZCtrl.Object3D.Transform.MoveDialog();
            }
            else if (sender == tsNodeRotateObject)
            {
                VIZCtrl.Object3D.Transform.RotateDialog();
            }
            else if (sender == tsNodeResetTransform)
            {
                VIZCtrl.Object3D.Transform.RestoreTransform();
            }
            else if (sender == tsNodeLock || sender == tsNodeLockChildren)
            {
                // Both lock items call Lock with no arguments, so NodeLock decides what gets
                // locked.
                VIZCtrl.CoreCtrl.Object3D?.NodeLock?.Lock();
            }
            else if (sender == tsNodeUnlockChildren)
            {
                if (node != null)
                    VIZCtrl.CoreCtrl.Object3D?.NodeLock?.Unlock(new List<Data.Node> { new Data.Node(VIZCtrl.CoreCtrl.VIZCore, node) });
            }
            else if (sender == tsNodeAddNode)
            {
                VIZCtrl.Object3D.ShowAddStructureNodeDialog();
            }
            else if (sender == tsNodeExportNode)
            {
                ExportNodeWithDialog(node);
            }
            else if (sender == tsNodeCloseFile)
            {
                // Closes the first opened model whose id equals the node's EntityID, by its key;
                // if nothing matches, nothing is closed.
                if (node != null)
                {
                    foreach (KeyValuePair<string, int> model in VIZCtrl.Model.GetOpenedModels())
                    {
                        if (model.Value == (int)node.EntityID)
                        {
                            VIZCtrl.Model.Close(model.Key);
                            break;
                        }
                    }
                }
            }
            else if (sender == tsNodeDeleteNode)
            {
                VIZCtrl.CoreCtrl.VIZCore.Scene.Query(NodeFilter.SelectedRoot).DeleteNodes();
            }
        }

        /// <summary>
        /// Suggests the node name as the file name, with every invalid file-name character replaced
        /// by an underscore, e.g. Pump/A becomes Pump_A.vizx. Cancel returns silently. A failed
        /// export shows the generic message, plus LastFileOperationMessage on a new line when that
        /// is non-empty. A successful export hands the path to ExplorerHelper.Show.
        /// </summary>
        private void ExportNodeWithDialog(Native.Node node)
        {
            if (node == null)
                return;

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = LanguageManager.GetString("T01240-5", "모델 내보내기");
            dialog.Filter = "VIZX (*.vizx)|*.vizx";

            string fileName = node.Name;
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(c, '_');

            dialog.FileName = string.Format("{0}.vizx", fileName);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            Data.Node exportNode = new Data.Node(VIZCtrl.CoreCtrl.VIZCore, node);
            if (VIZCtrl.Model.ExportNode(dialog.FileName, exportNode, false) == false)
            {
                string message = LanguageManager.GetString("T02045", "파일을 내보낼 수 없습니다.");
                if (string.IsNullOrEmpty(VIZCtrl.Model.LastFileOperationMessage) == false)
                    message = string.Format("{0}{1}{2}", message, Environment.NewLine, VIZCtrl.Model.LastFileOperationMessage);

                MessageBox.Show(
                    message,
                    LanguageManager.GetString("T01302", "안내"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                return;
            }

            ExplorerHelper.Show(dialog.FileName);
        }

        /// <summary>
        /// The alpha, handle and copy-name items have their own handlers instead of the shared one;
        /// each is a single call on the host's Object3D.
        /// </summary>
        private void tcNodeChangeAlpha_Click(object sender, EventArgs e)
        {
            VIZCtrl.Object3D.Color.ChangeAlphaDialog();
        }

        private void tsNodeEnableHandle_Click(object sender, EventArgs e)
        {
            VIZCtrl.Object3D.Transform.GetHandle();
        }


        private void tsNodeCopyNodeName_Click(object sender, EventArgs e)
        {
            VIZCtrl.CoreCtrl.Object3D.CopyNodeNameToClipboard();
        }

        /// <summary>
        /// Flattens the nodes of every selected root entity into one list and shows it in a
        /// modeless preview dialog with an ISO_PLUS camera. AsParallel without AsOrdered does not
        /// keep the entity order, so the node order in the list can vary.
        /// </summary>
        private void tsNodePreview_Click(object sender, EventArgs e)
        {
            var selectedNodes = VIZCtrl.CoreCtrl.VIZCore.Scene.Query(NodeFilter.SelectedRoot).Entities.AsParallel().SelectMany(entity => entity.Nodes).ToList();
            Dialogs.PreviewDialog dlg = new Dialogs.PreviewDialog(VIZCtrl, selectedNodes, CameraDirection.ISO_PLUS, true);
            dlg.Show();
        }

        /// <summary>
        /// Designer-created fields. The components container owns the image list and both context
        /// menus, so Dispose releases them through it.
        /// </summary>
        private IContainer components;
        private ImageList imageTree;
        private ContextMenuStrip contextModelTree_Background;
        private ToolStripMenuItem tsShowAll;
        private ToolStripMenuItem tsHideAll;
        private ContextMenuStrip contextModelTree_Node;
        private ToolStripMenuItem tsNodeExpand;
        private ToolStripMenuItem tsNodeCollapse;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem tsNodeShowObject;
        private ToolStripMenuItem tsNodeHideObject;
        private ToolStripMenuItem tsNodeHideUnselectionObject;
        private ToolStripMenuItem tsNodeFlyToObject;
        private ToolStripMenuItem tsNodeMoveCenter;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem tsNodeChangeColor;
        private ToolStripMenuItem tsNodeHighlightColor;
        private ToolStripMenuItem tcNodeChangeAlpha;
        private ToolStripMenuItem tsNodeResetColorAlpha;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem tsNodeEnableHandle;
        private ToolStripMenuItem tsNodeMoveObject;
        private ToolStripMenuItem tsNodeRotateObject;
        private ToolStripMenuItem tsNodeResetTransform;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem tsNodeLock;
        private ToolStripMenuItem tsNodeLockChildren;
        private ToolStripMenuItem tsNodeUnlockChildren;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem tsNodeCopyNodeName;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem tsNodeNodeManager;
        private ToolStripMenuItem tsNodeAddNode;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripMenuItem tsNodeExportNode;
        private ToolStripMenuItem tsNodeCloseFile;
        private ToolStripMenuItem tsNodeDeleteNode;
        private ToolStripMenuItem tsNodePreview;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripSeparator toolStripSeparator24;
        private Panel pnlTree;
        private ToolStrip tsSearch;
        private ToolStripTextBox txtFilter;
        private ToolStripButton btnFilterApply;
        private ToolStripButton btnFilterClear;
        private ToolStripButton btnFilterCaseSensitive;
        private ToolStripSeparator toolStripSeparatorSearch;
        private ToolStripDropDownButton ddSort;
        private ToolStripMenuItem tsSortOriginal;
        private ToolStripMenuItem tsSortNameAsc;
        private ToolStripMenuItem tsSortNameDesc;

        /// <summary>
        /// Only the components container is disposed here; the panel and the strip are disposed as
        /// child controls by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. pnlTree is added before tsSearch, so the top-docked strip is
        /// laid out first and the panel fills the rest. The lock items, the lock separator and
        /// close-file start hidden until UpdateNodeLockMenuVisible and UpdateFileMenuVisible set
        /// them, and the Original sort item starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModelTreeControl));
            this.imageTree = new ImageList(this.components);
            this.contextModelTree_Background = new ContextMenuStrip(this.components);
            this.tsShowAll = new ToolStripMenuItem();
            this.tsHideAll = new ToolStripMenuItem();
            this.contextModelTree_Node = new ContextMenuStrip(this.components);
            this.tsNodeExpand = new ToolStripMenuItem();
            this.tsNodeCollapse = new ToolStripMenuItem();
            this.toolStripSeparator22 = new ToolStripSeparator();
            this.tsNodeShowObject = new ToolStripMenuItem();
            this.tsNodeHideObject = new ToolStripMenuItem();
            this.tsNodeHideUnselectionObject = new ToolStripMenuItem();
            this.tsNodeFlyToObject = new ToolStripMenuItem();
            this.tsNodeMoveCenter = new ToolStripMenuItem();
            this.toolStripSeparator25 = new ToolStripSeparator();
            this.tsNodeChangeColor = new ToolStripMenuItem();
            this.tsNodeHighlightColor = new ToolStripMenuItem();
            this.tcNodeChangeAlpha = new ToolStripMenuItem();
            this.tsNodeResetColorAlpha = new ToolStripMenuItem();
            this.toolStripSeparator26 = new ToolStripSeparator();
            this.tsNodeEnableHandle = new ToolStripMenuItem();
            this.tsNodeMoveObject = new ToolStripMenuItem();
            this.tsNodeRotateObject = new ToolStripMenuItem();
            this.tsNodeResetTransform = new ToolStripMenuItem();
            this.toolStripSeparator27 = new ToolStripSeparator();
            this.tsNodeLock = new ToolStripMenuItem();
            this.tsNodeLockChildren = new ToolStripMenuItem();
            this.tsNodeUnlockChildren = new ToolStripMenuItem();
            this.toolStripSeparator28 = new ToolStripSeparator();
            this.tsNodeCopyNodeName = new ToolStripMenuItem();
            this.toolStripSeparator29 = new ToolStripSeparator();
            this.tsNodeNodeManager = new ToolStripMenuItem();
            this.tsNodeAddNode = new ToolStripMenuItem();
            this.toolStripSeparator34 = new ToolStripSeparator();
            this.tsNodePreview = new ToolStripMenuItem();
            this.toolStripSeparator35 = new ToolStripSeparator();
            this.tsNodeExportNode = new ToolStripMenuItem();
            this.tsNodeCloseFile = new ToolStripMenuItem();
            this.tsNodeDeleteNode = new ToolStripMenuItem();
            this.toolStripSeparator24 = new ToolStripSeparator();
            this.pnlTree = new Panel();
            this.tsSearch = new ToolStrip();
            this.txtFilter = new ToolStripTextBox();
            this.btnFilterApply = new ToolStripButton();
            this.btnFilterClear = new ToolStripButton();
            this.btnFilterCaseSensitive = new ToolStripButton();
            this.toolStripSeparatorSearch = new ToolStripSeparator();
            this.ddSort = new ToolStripDropDownButton();
            this.tsSortOriginal = new ToolStripMenuItem();
            this.tsSortNameAsc = new ToolStripMenuItem();
            this.tsSortNameDesc = new ToolStripMenuItem();
            this.contextModelTree_Background.SuspendLayout();
            this.contextModelTree_Node.SuspendLayout();
            this.tsSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageTree
            // 
            this.imageTree.ImageStream = ((ImageListStreamer)(resources.GetObject("imageTree.ImageStream")));
            this.imageTree.TransparentColor = D.Color.Transparent;
            this.imageTree.Images.SetKeyName(0, "TreeView_16x16.png");
            // 
            // contextModelTree_Background
            // 
            this.contextModelTree_Background.Items.AddRange(new ToolStripItem[] {
            this.tsShowAll,
            this.tsHideAll});
            this.contextModelTree_Background.Name = "contextModelTree_Background";
            this.contextModelTree_Background.Size = new D.Size(139, 48);
            // 
            // tsShowAll
            // 
            this.tsShowAll.Name = "tsShowAll";
            this.tsShowAll.Size = new D.Size(138, 22);
            this.tsShowAll.Text = "모두 보이기";
            this.tsShowAll.Click += new EventHandler(this.tsShowAll_Click);
            // 
            // tsHideAll
            // 
            this.tsHideAll.Name = "tsHideAll";
            this.tsHideAll.Size = new D.Size(138, 22);
            this.tsHideAll.Text = "모두 숨기기";
            this.tsHideAll.Click += new EventHandler(this.tsHideAll_Click);
            // 
            // contextModelTree_Node
            // 
            this.contextModelTree_Node.Items.AddRange(new ToolStripItem[] {
            this.tsNodeExpand,
            this.tsNodeCollapse,
            this.toolStripSeparator22,
            this.tsNodeShowObject,
            this.tsNodeHideObject,
            this.tsNodeHideUnselectionObject,
            this.toolStripSeparator24,
            this.tsNodeFlyToObject,
            this.tsNodeMoveCenter,
            this.toolStripSeparator25,
            this.tsNodeChangeColor,
            this.tsNodeHighlightColor,
            this.tcNodeChangeAlpha,
            this.tsNodeResetColorAlpha,
            this.toolStripSeparator26,
            this.tsNodeEnableHandle,
            this.tsNodeMoveObject,
            this.tsNodeRotateObject,
            this.tsNodeResetTransform,
            this.toolStripSeparator27,
            this.tsNodeLock,
            this.tsNodeLockChildren,
            this.tsNodeUnlockChildren,
            this.toolStripSeparator28,
            this.tsNodeCopyNodeName,
            this.toolStripSeparator29,
            this.tsNodeNodeManager,
            this.toolStripSeparator34,
            this.tsNodePreview,
            this.toolStripSeparator35,
            this.tsNodeExportNode,
            this.tsNodeCloseFile,
            this.tsNodeDeleteNode});
            this.contextModelTree_Node.Name = "contextMenuStrip_ModelTreeSingleNode";
            this.contextModelTree_Node.Size = new D.Size(208, 608);
            // 
            // tsNodeExpand
            // 
            this.tsNodeExpand.Image = Resources.Tree_Expand_16x16;
            this.tsNodeExpand.Name = "tsNodeExpand";
            this.tsNodeExpand.Size = new D.Size(207, 22);
            this.tsNodeExpand.Text = "개체 트리 펼치기";
            this.tsNodeExpand.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeCollapse
            // 
            this.tsNodeCollapse.Image = Resources.Tree_Collapse_16x16;
            this.tsNodeCollapse.Name = "tsNodeCollapse";
            this.tsNodeCollapse.Size = new D.Size(207, 22);
            this.tsNodeCollapse.Text = "개체 트리 접기";
            this.tsNodeCollapse.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new D.Size(204, 6);
            // 
            // tsNodeShowObject
            // 
            this.tsNodeShowObject.Image = Resources.Command_Show_16x16;
            this.tsNodeShowObject.Name = "tsNodeShowObject";
            this.tsNodeShowObject.Size = new D.Size(207, 22);
            this.tsNodeShowObject.Text = "선택 개체 보이기";
            this.tsNodeShowObject.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeHideObject
            // 
            this.tsNodeHideObject.Image = Resources.Visibility_HideSelected_16x16;
            this.tsNodeHideObject.Name = "tsNodeHideObject";
            this.tsNodeHideObject.Size = new D.Size(207, 22);
            this.tsNodeHideObject.Text = "선택 개체 숨기기";
            this.tsNodeHideObject.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeHideUnselectionObject
            // 
            this.tsNodeHideUnselectionObject.Image = Resources.Visibility_Hide_16x16;
            this.tsNodeHideUnselectionObject.Name = "tsNodeHideUnselectionObject";
            this.tsNodeHideUnselectionObject.Size = new D.Size(207, 22);
            this.tsNodeHideUnselectionObject.Text = "비선택 숨기기";
            this.tsNodeHideUnselectionObject.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeFlyToObject
            // 
            this.tsNodeFlyToObject.Image = Resources.Camera_FitToNode_16x16;
            this.tsNodeFlyToObject.Name = "tsNodeFlyToObject";
            this.tsNodeFlyToObject.Size = new D.Size(207, 22);
            this.tsNodeFlyToObject.Text = "개체로 비행";
            this.tsNodeFlyToObject.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeMoveCenter
            // 
            this.tsNodeMoveCenter.Image = Resources.Camera_CenterOnNode_16x16;
            this.tsNodeMoveCenter.Name = "tsNodeMoveCenter";
            this.tsNodeMoveCenter.Size = new D.Size(207, 22);
            this.tsNodeMoveCenter.Text = "개체로 중심 이동";
            this.tsNodeMoveCenter.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new D.Size(204, 6);
            // 
            // tsNodeChangeColor
            // 
            this.tsNodeChangeColor.Image = Resources.Appearance_SetColor_16x16;
            this.tsNodeChangeColor.Name = "tsNodeChangeColor";
            this.tsNodeChangeColor.Size = new D.Size(207, 22);
            this.tsNodeChangeColor.Text = "색상 설정...";
            this.tsNodeChangeColor.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeHighlightColor
            // 
            this.tsNodeHighlightColor.Name = "tsNodeHighlightColor";
            this.tsNodeHighlightColor.Size = new D.Size(207, 22);
            this.tsNodeHighlightColor.Text = "색상 랜덤 설정";
            this.tsNodeHighlightColor.Visible = false;
            // 
            // tcNodeChangeAlpha
            // 
            this.tcNodeChangeAlpha.Image = Resources.Appearance_SetAlpha_16x16;
            this.tcNodeChangeAlpha.Name = "tcNodeChangeAlpha";
            this.tcNodeChangeAlpha.Size = new D.Size(207, 22);
            this.tcNodeChangeAlpha.Text = "투명도 설정...";
            this.tcNodeChangeAlpha.Click += new EventHandler(this.tcNodeChangeAlpha_Click);
            // 
            // tsNodeResetColorAlpha
            // 
            this.tsNodeResetColorAlpha.Image = Resources.Command_ResetSelected_16x16;
            this.tsNodeResetColorAlpha.Name = "tsNodeResetColorAlpha";
            this.tsNodeResetColorAlpha.Size = new D.Size(207, 22);
            this.tsNodeResetColorAlpha.Text = "색상/투명도 초기화";
            this.tsNodeResetColorAlpha.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new D.Size(204, 6);
            // 
            // tsNodeEnableHandle
            // 
            this.tsNodeEnableHandle.Image = Resources.Transform_ShowManipulator_16x16;
            this.tsNodeEnableHandle.Name = "tsNodeEnableHandle";
            this.tsNodeEnableHandle.Size = new D.Size(207, 22);
            this.tsNodeEnableHandle.Text = "핸들";
            this.tsNodeEnableHandle.Click += new EventHandler(this.tsNodeEnableHandle_Click);
            // 
            // tsNodeMoveObject
            // 
            this.tsNodeMoveObject.Image = Resources.Transform_Translate_16x16;
            this.tsNodeMoveObject.Name = "tsNodeMoveObject";
            this.tsNodeMoveObject.Size = new D.Size(207, 22);
            this.tsNodeMoveObject.Text = "개체 이동...";
            this.tsNodeMoveObject.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeRotateObject
            // 
            this.tsNodeRotateObject.Image = Resources.Transform_Rotate_16x16;
            this.tsNodeRotateObject.Name = "tsNodeRotateObject";
            this.tsNodeRotateObject.Size = new D.Size(207, 22);
            this.tsNodeRotateObject.Text = "개체 회전...";
            this.tsNodeRotateObject.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeResetTransform
            // 
            this.tsNodeResetTransform.Image = Resources.Command_ResetSelected_16x16;
            this.tsNodeResetTransform.Name = "tsNodeResetTransform";
            this.tsNodeResetTransform.Size = new D.Size(207, 22);
            this.tsNodeResetTransform.Text = "개체 이동/회전 초기화";
            this.tsNodeResetTransform.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new D.Size(204, 6);
            this.toolStripSeparator27.Visible = false;
            // 
            // tsNodeLock
            // 
            this.tsNodeLock.Image = Resources.BO_Security_Permission;
            this.tsNodeLock.Name = "tsNodeLock";
            this.tsNodeLock.Size = new D.Size(207, 22);
            this.tsNodeLock.Text = "선택 개체 잠금";
            this.tsNodeLock.Visible = false;
            this.tsNodeLock.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeLockChildren
            // 
            this.tsNodeLockChildren.Image = Resources.BO_Security_Permission;
            this.tsNodeLockChildren.Name = "tsNodeLockChildren";
            this.tsNodeLockChildren.Size = new D.Size(207, 22);
            this.tsNodeLockChildren.Text = "하위 개체 잠금";
            this.tsNodeLockChildren.Visible = false;
            this.tsNodeLockChildren.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeUnlockChildren
            // 
            this.tsNodeUnlockChildren.Name = "tsNodeUnlockChildren";
            this.tsNodeUnlockChildren.Size = new D.Size(207, 22);
            this.tsNodeUnlockChildren.Text = "하위 개체 잠금 해제";
            this.tsNodeUnlockChildren.Visible = false;
            this.tsNodeUnlockChildren.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new D.Size(204, 6);
            // 
            // tsNodeCopyNodeName
            // 
            this.tsNodeCopyNodeName.Image = Resources.Copy_16x16;
            this.tsNodeCopyNodeName.Name = "tsNodeCopyNodeName";
            this.tsNodeCopyNodeName.Size = new D.Size(207, 22);
            this.tsNodeCopyNodeName.Text = "개체 이름 복사";
            this.tsNodeCopyNodeName.Click += new EventHandler(this.tsNodeCopyNodeName_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new D.Size(204, 6);
            // 
            // tsNodeNodeManager
            // 
            this.tsNodeNodeManager.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsNodeAddNode});
            this.tsNodeNodeManager.Name = "tsNodeNodeManager";
            this.tsNodeNodeManager.Size = new D.Size(207, 22);
            this.tsNodeNodeManager.Text = "노드 관리";
            // 
            // tsNodeAddNode
            // 
            this.tsNodeAddNode.Image = Resources.Command_Add_16x16;
            this.tsNodeAddNode.Name = "tsNodeAddNode";
            this.tsNodeAddNode.Size = new D.Size(219, 22);
            this.tsNodeAddNode.Text = "추가...";
            this.tsNodeAddNode.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            this.toolStripSeparator34.Size = new D.Size(204, 6);
            // 
            // tsNodePreview
            // 
            this.tsNodePreview.Name = "tsNodePreview";
            this.tsNodePreview.Size = new D.Size(207, 22);
            this.tsNodePreview.Text = "미리 보기";
            this.tsNodePreview.Click += new EventHandler(this.tsNodePreview_Click);
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            this.toolStripSeparator35.Size = new D.Size(204, 6);
            // 
            // tsNodeExportNode
            // 
            this.tsNodeExportNode.Image = Resources.Export_16x16;
            this.tsNodeExportNode.Name = "tsNodeExportNode";
            this.tsNodeExportNode.Size = new D.Size(207, 22);
            this.tsNodeExportNode.Text = "파일 내보내기";
            this.tsNodeExportNode.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeCloseFile
            // 
            this.tsNodeCloseFile.Name = "tsNodeCloseFile";
            this.tsNodeCloseFile.Size = new D.Size(207, 22);
            this.tsNodeCloseFile.Text = "파일 닫기";
            this.tsNodeCloseFile.Visible = false;
            this.tsNodeCloseFile.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // tsNodeDeleteNode
            // 
            this.tsNodeDeleteNode.Image = Resources.Command_DeleteSelected_16x16;
            this.tsNodeDeleteNode.Name = "tsNodeDeleteNode";
            this.tsNodeDeleteNode.Size = new D.Size(207, 22);
            this.tsNodeDeleteNode.Text = "모델 삭제";
            this.tsNodeDeleteNode.Click += new EventHandler(this.toolStripMenuSceneTree_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new D.Size(204, 6);
            // 
            // pnlTree
            // 
            this.pnlTree.Dock = DockStyle.Fill;
            this.pnlTree.Location = new D.Point(0, 25);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new D.Size(895, 617);
            this.pnlTree.TabIndex = 1;
            this.pnlTree.TabStop = false;
            // 
            // tsSearch
            // 
            this.tsSearch.Dock = DockStyle.Top;
            this.tsSearch.GripStyle = ToolStripGripStyle.Hidden;
            this.tsSearch.ImageScalingSize = new D.Size(16, 16);
            this.tsSearch.Items.AddRange(new ToolStripItem[] {
            this.txtFilter,
            this.btnFilterApply,
            this.btnFilterClear,
            this.btnFilterCaseSensitive,
            this.toolStripSeparatorSearch,
            this.ddSort});
            this.tsSearch.Location = new D.Point(0, 0);
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.RenderMode = ToolStripRenderMode.System;
            this.tsSearch.Size = new D.Size(895, 25);
            this.tsSearch.TabIndex = 0;
            // 
            // txtFilter
            // 
            this.txtFilter.AutoSize = false;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new D.Size(160, 23);
            // 
            // btnFilterApply
            // 
            this.btnFilterApply.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnFilterApply.Image = Resources.Find_16x16;
            this.btnFilterApply.ImageTransparentColor = D.Color.Magenta;
            this.btnFilterApply.Name = "btnFilterApply";
            this.btnFilterApply.Size = new D.Size(23, 22);
            this.btnFilterApply.Text = "필터 적용";
            this.btnFilterApply.Click += new EventHandler(this.btnFilterApply_Click);
            // 
            // btnFilterClear
            // 
            this.btnFilterClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnFilterClear.Image = Resources.Cancel_16x16;
            this.btnFilterClear.ImageTransparentColor = D.Color.Magenta;
            this.btnFilterClear.Name = "btnFilterClear";
            this.btnFilterClear.Size = new D.Size(23, 22);
            this.btnFilterClear.Text = "필터 해제";
            this.btnFilterClear.Click += new EventHandler(this.btnFilterClear_Click);
            // 
            // btnFilterCaseSensitive
            // 
            this.btnFilterCaseSensitive.CheckOnClick = true;
            this.btnFilterCaseSensitive.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnFilterCaseSensitive.Name = "btnFilterCaseSensitive";
            this.btnFilterCaseSensitive.Size = new D.Size(28, 22);
            this.btnFilterCaseSensitive.Text = "Aa";
            this.btnFilterCaseSensitive.ToolTipText = "대소문자 구분";
            this.btnFilterCaseSensitive.Click += new EventHandler(this.btnFilterCaseSensitive_Click);
            // 
            // toolStripSeparatorSearch
            // 
            this.toolStripSeparatorSearch.Name = "toolStripSeparatorSearch";
            this.toolStripSeparatorSearch.Size = new D.Size(6, 25);
            // 
            // ddSort
            // 
            this.ddSort.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ddSort.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsSortOriginal,
            this.tsSortNameAsc,
            this.tsSortNameDesc});
            this.ddSort.Name = "ddSort";
            this.ddSort.Size = new D.Size(51, 22);
            this.ddSort.Text = "정렬";
            // 
            // tsSortOriginal
            // 
            this.tsSortOriginal.Checked = true;
            this.tsSortOriginal.CheckState = CheckState.Checked;
            this.tsSortOriginal.Name = "tsSortOriginal";
            this.tsSortOriginal.Size = new D.Size(180, 22);
            this.tsSortOriginal.Text = "원본 순서";
            this.tsSortOriginal.Click += new EventHandler(this.tsSort_Click);
            // 
            // tsSortNameAsc
            // 
            this.tsSortNameAsc.Name = "tsSortNameAsc";
            this.tsSortNameAsc.Size = new D.Size(180, 22);
            this.tsSortNameAsc.Text = "이름 오름차순";
            this.tsSortNameAsc.Click += new EventHandler(this.tsSort_Click);
            // 
            // tsSortNameDesc
            // 
            this.tsSortNameDesc.Name = "tsSortNameDesc";
            this.tsSortNameDesc.Size = new D.Size(180, 22);
            this.tsSortNameDesc.Text = "이름 내림차순";
            this.tsSortNameDesc.Click += new EventHandler(this.tsSort_Click);
            // 
            // ModelTreeControl
            // 
            this.AutoScaleDimensions = new D.SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.tsSearch);
            this.Name = "ModelTreeControl";
            this.Size = new D.Size(895, 642);
            this.contextModelTree_Background.ResumeLayout(false);
            this.contextModelTree_Node.ResumeLayout(false);
            this.tsSearch.ResumeLayout(false);
            this.tsSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

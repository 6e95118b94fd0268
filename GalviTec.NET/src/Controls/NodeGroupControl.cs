/*
 * Shows the node groups of the open scene as a tree, with a virtual list of the selected group's
 * nodes below it, and keeps that view in step with the group manager in both directions. Toolbar
 * buttons, tree events and dialogs call the group manager and then rebuild or relabel the tree.
 * Group events from the core are folded into one rebuild through a 50 ms restartable timer. Three
 * guards share the reentrancy state: one mutes tree selection events during a rebuild, one stops
 * selection changes from echoing back, and one suppresses event-driven refreshes during bulk
 * operations. The constructor runs first, then Initialize must be called once before any events
 * are wired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalviTec.NET.Dialogs;
using GroupMgr = GalviTec.NET.Manager.GroupManager;
using LangMgr = GalviTec.NET.Manager.LanguageManager;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Manager;
    /// <summary>
    /// 선택 모드 · 노드 그룹(트리 + 노드 테이블) 패널.
    /// 그룹 로직·선택 배선을 포함한다.
    /// </summary>
    [ToolboxItem(false)]
    public class NodeGroupControl : UserControl
    {
        /// <summary>
        /// 트리 갱신·선택 동기화·일괄 작업 중 재진입을 막는 가드.
        /// </summary>
        private readonly UpdateGuard _refreshTreeGuard = new UpdateGuard();
        /// <summary>
        /// Active while this control itself writes a selection, in either the tree or a group's
        /// IsSelected, so the echo of that write is ignored.
        /// </summary>
        private readonly UpdateGuard _syncSelectionGuard = new UpdateGuard();
        /// <summary>
        /// Active while many groups are cleared or created at once, so the per-group Created and
        /// Deleted events schedule nothing.
        /// </summary>
        private readonly UpdateGuard _batchOperationGuard = new UpdateGuard();
        /// <summary>
        /// Maps each group's _NodeGroup object to its tree node; rebuilt together with the tree so
        /// that expansion state can be remembered and a group can be found for selection.
        /// </summary>
        private readonly Dictionary<object, TreeNode> _groupNodeMap = new Dictionary<object, TreeNode>();

        /// <summary>
        /// 노드 리스트의 가상 모드 데이터 소스. UpdateNodeList에서 갱신한다.
        /// </summary>
        private IReadOnlyList<Node> _currentNodes = System.Array.Empty<Node>();
        /// <summary>
        /// Created in Initialize, so it is null until Initialize runs.
        /// </summary>
        private Timer _refreshDebounce;
        /// <summary>
        /// InitializeComponent does not create this container; Initialize creates it if it is still
        /// null, and the timer is owned by it so Dispose releases the timer too.
        /// </summary>
        private IContainer components;
        private ToolStrip toolStripSelectionMode;
        private ToolStripButton toolStripButtonGroupSelectionMode;
        private SplitContainer splitContainer;
        private ToolStrip toolStripGroup;
        private ToolStripButton toolStripButtonGroupCreate;
        private ToolStripButton toolStripButtonGroupAutoCreate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonGroupRename;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonGroupDelete;
        private ToolStripButton toolStripButtonGroupDeleteAll;
        private TreeView treeViewGroup;
        private ToolStrip toolStripNode;
        private ToolStripButton toolStripButtonNodeAdd;
        private ToolStripButton toolStripButtonNodeRemove;
        private ListView listViewNode;
        private ColumnHeader columnHeaderNodeName;
        private ColumnHeader columnHeaderNodeType;
        private ColumnHeader columnHeaderNodeIndex;
        private ToolStripSeparator toolStripSeparator3;
        private GalviTecControl MainCtrl { get; set; }

        /// <summary>
        /// Null when no tree node is selected or when the node's Tag is not a GroupItem.
        /// </summary>
        private GroupItem SelectedGroup => treeViewGroup.SelectedNode?.Tag as GroupItem;

        /// <summary>
        /// Maps the list's selected virtual indices back to nodes in _currentNodes, the same list
        /// the view renders from.
        /// </summary>
        private IReadOnlyList<Node> GetSelectedListViewNodes()
        {
            ListView.SelectedIndexCollection sel = listViewNode.SelectedIndices;
            var result = new List<Node>(sel.Count);
            foreach (int i in sel)
            {
                // The unsigned cast rejects negative and too-large indices in one comparison; for
                // example i = -1 becomes 4294967295, which is never below Count.
                if ((uint)i < (uint)_currentNodes.Count)
                {
                    result.Add(_currentNodes[i]);
                }
            }
            return result;
        }

        public NodeGroupControl(GalviTecControl mainCtrl)
        {
            // SetLanguage must come after InitializeComponent, because it writes to the controls
            // that InitializeComponent creates.
            InitializeComponent();
            MainCtrl = mainCtrl;
            SetLanguage();
        }

        /// <summary>
        /// 컨트롤 UI 텍스트를 현재 언어에 맞게 갱신한다.
        /// </summary>
        public void SetLanguage()
        {
            // If no language file is loaded, the designer's default texts stay. Some keys are used
            // for both Text and ToolTipText.
            if (!LangMgr.IsLoaded()) return;

            toolStripButtonGroupSelectionMode.Text = LangMgr.GetString("T0802", "그룹 선택 모드");
            toolStripButtonGroupSelectionMode.ToolTipText = LangMgr.GetString("T0803", "그룹 선택 모드 활성화");

            toolStripButtonGroupCreate.Text = LangMgr.GetString("T0804", "그룹 생성");
            toolStripButtonGroupCreate.ToolTipText = LangMgr.GetString("T0804", "그룹 생성");
            toolStripButtonGroupAutoCreate.Text = LangMgr.GetString("T0805", "자동 그룹");
            toolStripButtonGroupAutoCreate.ToolTipText = LangMgr.GetString("T0806", "자동 그룹 생성");
            toolStripButtonGroupRename.Text = LangMgr.GetString("T0807", "이름 변경");
            toolStripButtonGroupRename.ToolTipText = LangMgr.GetString("T0808", "그룹 이름 변경");
            toolStripButtonGroupDelete.Text = LangMgr.GetString("T0809", "그룹 삭제");
            toolStripButtonGroupDelete.ToolTipText = LangMgr.GetString("T0810", "선택 그룹 삭제");
            toolStripButtonGroupDeleteAll.Text = LangMgr.GetString("T0811", "모든 그룹 삭제");
            toolStripButtonGroupDeleteAll.ToolTipText = LangMgr.GetString("T0811", "모든 그룹 삭제");

            toolStripButtonNodeAdd.Text = LangMgr.GetString("T0812", "선택 노드 할당");
            toolStripButtonNodeAdd.ToolTipText = LangMgr.GetString("T0813", "씬에서 선택한 노드를 그룹에 추가");
            toolStripButtonNodeRemove.Text = LangMgr.GetString("T0814", "노드 제거");
            toolStripButtonNodeRemove.ToolTipText = LangMgr.GetString("T0815", "그룹에서 노드 제거");

            columnHeaderNodeName.Text = LangMgr.GetString("T0818", "노드");
            columnHeaderNodeType.Text = LangMgr.GetString("T0816", "타입");
            columnHeaderNodeIndex.Text = LangMgr.GetString("T0817", "인덱스");
        }

        /// <summary>
        /// 이벤트를 배선하고 트리를 채운다. 그룹 변경 이벤트는
        /// 50ms 디바운스로 묶어 한 번만 갱신한다.
        /// </summary>
        public void Initialize()
        {
            // Each call adds another set of event handlers and another timer, so this runs once
            // per control.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            // Every schedule restarts the 50 ms countdown, and the tick stops the timer before
            // rebuilding, so a burst of events ends in exactly one RefreshTree.
            _refreshDebounce = new Timer(components) { Interval = 50 };
            _refreshDebounce.Tick += (s, e) => { _refreshDebounce.Stop(); RefreshTree(); };

            // Virtual mode draws rows only through RetrieveVirtualItem, which
            // InitializeListViewEvents wires; row count comes from VirtualListSize.
            listViewNode.VirtualMode = true;

            // Sets the non-public DoubleBuffered property to reduce flicker when the tree and list
            // are rebuilt.
            EnableDoubleBuffer(treeViewGroup);
            EnableDoubleBuffer(listViewNode);

            InitializeCoreEvents();
            InitializeToolbarEvents();
            InitializeTreeViewEvents();
            InitializeListViewEvents();

            // Fills the tree and syncs the toolbar once the handlers are in place.
            RefreshTree();
            UpdateSelectionModeButton();
            UpdateToolbarState();
        }

        /// <summary>
        /// 그룹 생명주기· 씬 교체 이벤트 배선.
        /// </summary>
        private void InitializeCoreEvents()
        {
            MainCtrl.CoreCtrl.VIZCore.NodeGroupManager.Created += (s, e) =>
            {
                // Bulk operations skip this refresh because they call RefreshTree themselves when
                // they finish.
                if (!_batchOperationGuard.IsActive) ScheduleRefresh();
            };

            MainCtrl.CoreCtrl.VIZCore.NodeGroupManager.Deleted += (s, e) =>
            {
                if (!_batchOperationGuard.IsActive) ScheduleRefresh();
            };

            MainCtrl.CoreCtrl.VIZCore.NodeGroupManager.Selected += (s, e) =>
            {
                // A Selected event raised while this control is writing a selection is its own
                // echo and is dropped.
                if (_syncSelectionGuard.IsActive)
                {
                    return;
                }

                GroupItem selected = MainCtrl.Object3D.Group.GetSelectedGroup();
                if (selected != null)
                {
                    // Marks the tree node under the sync guard, so the AfterSelect that follows
                    // updates the list but does not write IsSelected back.
                    WithSyncingSelection(() => SelectGroupInTree(selected));
                }
            };

            MainCtrl.CoreCtrl.VIZCore.FileClosed += (s, e) =>
            {
                // Stops any pending debounced rebuild, so it cannot repopulate the tree after the
                // scene is gone.
                _refreshDebounce.Stop();
                treeViewGroup.Nodes.Clear();
                _groupNodeMap.Clear();
                _currentNodes = System.Array.Empty<Node>();
                // The tree, the map, the node source and the virtual size are reset together, so
                // the list never asks for rows of a closed scene.
                listViewNode.VirtualListSize = 0;
                UpdateToolbarState();
            };
        }

        /// <summary>
        /// 그룹 선택 모드·그룹 생성/이름변경/삭제·노드 할당/제거 버튼 배선.
        /// </summary>
        private void InitializeToolbarEvents()
        {
            // CheckOnClick is set on this button, so Checked already holds the new state when
            // Click runs.
            toolStripButtonGroupSelectionMode.Click += (s, e) =>
                MainCtrl.Object3D.Group.EnableGroupSelection(toolStripButtonGroupSelectionMode.Checked);

            // With a group selected the new group becomes its child; with none it is created at
            // the top level.
            toolStripButtonGroupCreate.Click += (s, e) => CreateGroup(SelectedGroup);
            toolStripButtonGroupAutoCreate.Click += (s, e) => CreateAutoGroups();
            toolStripButtonGroupDelete.Click += (s, e) => DeleteSelectedGroup();
            toolStripButtonGroupDeleteAll.Click += (s, e) => DeleteAllGroups();
            toolStripButtonGroupRename.Click += (s, e) => RenameSelectedGroup();

            toolStripButtonNodeAdd.Click += (s, e) => AddSelectedSceneNodesToGroup();
            toolStripButtonNodeRemove.Click += (s, e) => RemoveSelectedNodesFromGroup();
        }

        /// <summary>
        /// 그룹 트리: 단일 선택 확정, 더블클릭 포커싱, 빈 영역 클릭 해제.
        /// </summary>
        private void InitializeTreeViewEvents()
        {
            treeViewGroup.AfterSelect += (s, e) => ApplyGroupSelection();

            // 이미 선택된 노드를 다시 클릭하면 AfterSelect가 불리지 않으므로
            // MouseDown에서 같은 노드 클릭도 다시 적용하고, 빈 영역 클릭은
            // 선택을 해제한다.
            treeViewGroup.MouseDown += (s, e) =>
            {
                // The hit test finds which node, if any, lies under the pointer.
                TreeNode hit = treeViewGroup.HitTest(e.Location).Node;
                if (hit != null && ReferenceEquals(hit, treeViewGroup.SelectedNode))
                {
                    ApplyGroupSelection();
                }
                else if (hit == null)
                {
                    // The group is read before SelectedNode is cleared, because SelectedGroup is
                    // derived from SelectedNode.
                    GroupItem previousGroup = SelectedGroup;
                    treeViewGroup.SelectedNode = null;
                    if (previousGroup != null)
                    {
                        // Clears the group's selection in the manager under the sync guard, so its
                        // Selected event is not turned back into a tree selection.
                        WithSyncingSelection(() => previousGroup.IsSelected = false);
                    }
                }
            };

            treeViewGroup.NodeMouseDoubleClick += (s, e) =>
            {
                var group = e.Node?.Tag as GroupItem;
                // Groups with no nodes are skipped, so the view flies only to a group that has
                // something to show.
                if (group != null && group.Nodes.Count > 0)
                {
                    MainCtrl.View.FlyToObject3d(group.Nodes);
                }
            };

            treeViewGroup.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F2)
                {
                    RenameSelectedGroup();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    DeleteSelectedGroup();
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// 노드 테이블: 가상 모드 이벤트 배선(선택 변경·항목 제공).
        /// </summary>
        private void InitializeListViewEvents()
        {
            listViewNode.SelectedIndexChanged += (s, e) => UpdateToolbarState();

            listViewNode.RetrieveVirtualItem += (s, e) =>
            {
                // ItemIndex is trusted to be below VirtualListSize, which UpdateNodeList sets from
                // _currentNodes.Count.
                Node node = _currentNodes[e.ItemIndex];
                // The row holds name, kind and index; an empty or null name shows a placeholder
                // text. Tag holds the node itself.
                e.Item = new ListViewItem(new[]
                {
                    string.IsNullOrEmpty(node.NodeName)
                        ? LangMgr.GetString("T0819", "(이름 없음)")
                        : node.NodeName,
                    node.Kind.ToString(),
                    node.Index.ToString()
                })
                { Tag = node };
            };
        }

        /// <summary>
        /// 트리에서 선택한 그룹을 노드 리스트·툴바에 반영하고
        /// 그룹의 선택 상태를 설정한다.
        /// </summary>
        private void ApplyGroupSelection()
        {
            // During RefreshTree, the selection changes from Clear and from the restore are
            // ignored; RefreshTree updates the list and toolbar itself at the end.
            if (_refreshTreeGuard.IsActive)
            {
                return;
            }

            UpdateNodeList();
            UpdateToolbarState();

            // List and toolbar still follow a selection made under the sync guard, but the group's
            // IsSelected is not written back, which would echo.
            if (_syncSelectionGuard.IsActive)
            {
                return;
            }

            GroupItem selected = SelectedGroup;
            if (selected == null)
            {
                return;
            }

            // Writing IsSelected may raise the manager's Selected event; the sync guard makes that
            // handler return at once.
            WithSyncingSelection(() => selected.IsSelected = true);
        }

        /// <summary>
        /// 그룹 선택 모드 버튼을 선택 관리자 상태에 맞춘다.
        /// </summary>
        private void UpdateSelectionModeButton()
        {
            toolStripButtonGroupSelectionMode.Checked =
                MainCtrl.CoreCtrl.VIZCore.SelectionManager.IsNodeGroupSelectionEnabled;
        }

        /// <summary>
        /// 새 (하위) 그룹을 생성하고 트리에서 선택한다.
        /// </summary>
        private void CreateGroup(GroupItem parent)
        {
            // Cancelling the name dialog leaves the groups unchanged.
            var dlg = new NodeGroupNameDialog();
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            GroupItem created = parent != null
                ? MainCtrl.Object3D.Group.CreateChildGroup(parent, dlg.NameText)
                : MainCtrl.Object3D.Group.CreateGroup(dlg.NameText);

            // A null result from the manager means nothing was created, and the tree is left as it
            // was.
            if (created == null)
            {
                return;
            }

            // RefreshTree restores the old selection, which is the parent if there was one; the
            // next call then moves the selection to the new group, and through AfterSelect marks
            // it selected.
            RefreshTree();
            SelectGroupInTree(created);
        }

        /// <summary>
        /// 선택한 그룹의 이름을 변경한다.
        /// </summary>
        private void RenameSelectedGroup()
        {
            GroupItem group = SelectedGroup;
            if (group == null)
            {
                return;
            }

            var dlg = new NodeGroupNameDialog { NameText = group.Name };
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The name is set directly on the group; RefreshTree then rebuilds every label, so the
            // new name appears.
            group.Name = dlg.NameText;
            RefreshTree();
            SelectGroupInTree(group);
        }

        /// <summary>
        /// 선택한 그룹과 모든 하위 그룹을 삭제한다.
        /// </summary>
        private void DeleteSelectedGroup()
        {
            GroupItem group = SelectedGroup;
            if (group == null)
            {
                return;
            }

            string message = string.Format(
                LangMgr.GetString("T0821", "그룹 '{0}' 과(와) 모든 하위 그룹을 삭제합니다.\n계속하시겠습니까?"),
                group.Name);
            if (MessageBox.Show(
                    message,
                    LangMgr.GetString("T0820", "노드 그룹 삭제"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // This is not inside a batch, so any Deleted events also schedule a debounced rebuild
            // after the immediate one.
            MainCtrl.Object3D.Group.DeleteGroup(group);
            // If the deleted group no longer appears in Groups, its key is missing from the
            // rebuilt map and no node ends up selected.
            RefreshTree();
        }

        /// <summary>
        /// 모든 노드 그룹을 지운다. 일괄 작업 가드로 이벤트를
        /// 묶고, 끝난 뒤 명시적으로 한 번 갱신한다.
        /// </summary>
        private void DeleteAllGroups()
        {
            // With no groups there is nothing to delete and no prompt is shown.
            if (MainCtrl.Object3D.Group.Groups.Count == 0)
            {
                return;
            }

            if (MessageBox.Show(
                    LangMgr.GetString("T0822", "모든 노드 그룹을 삭제합니다.\n계속하시겠습니까?"),
                    LangMgr.GetString("T0823", "모든 노드 그룹 삭제"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // The batch guard keeps Deleted events from scheduling refreshes; the single rebuild
            // follows right after.
            WithBatchOperation(() => MainCtrl.Object3D.Group.ClearGroup());
            RefreshTree();
        }

        /// <summary>
        /// 씬에서 선택한 최상위 노드를 선택된 그룹에 추가한다.
        /// </summary>
        private void AddSelectedSceneNodesToGroup()
        {
            GroupItem group = SelectedGroup;
            if (group == null)
            {
                return;
            }

            // Only the selected top-level nodes are taken from the scene, and a null or empty
            // result triggers a notice instead.
            List<Node> selected = MainCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
            if (selected == null || selected.Count == 0)
            {
                MessageBox.Show(
                    LangMgr.GetString("T0824", "추가할 노드를 먼저 선택하세요."),
                    LangMgr.GetString("T0796", "노드 그룹"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            MainCtrl.Object3D.Group.AddNodes(group, selected);

            // Membership changes do not alter the tree's shape, so the list is reloaded and only
            // the count labels are rewritten.
            UpdateNodeList();
            RefreshTreeCounts();
        }

        /// <summary>
        /// 그룹 노드 리스트에서 선택한 노드를 그룹에서 제외한다.
        /// </summary>
        private void RemoveSelectedNodesFromGroup()
        {
            GroupItem group = SelectedGroup;
            if (group == null)
            {
                return;
            }

            // Uses whatever rows are selected, which may be none; the Remove button is enabled
            // only when at least one row is selected.
            IReadOnlyList<Node> selected = GetSelectedListViewNodes();
            MainCtrl.Object3D.Group.RemoveNodes(group, selected);

            UpdateNodeList();
            RefreshTreeCounts();
        }

        /// <summary>
        /// 전체 또는 지정 레벨에서 자동 그룹을 생성한다.
        /// </summary>
        private void CreateAutoGroups()
        {
            var dlg = new AutoGroupDialog();
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            if (MessageBox.Show(
                    LangMgr.GetString("T0825", "기존 그룹이 모두 삭제됩니다.\n계속하시겠습니까?"),
                    LangMgr.GetString("T0762", "자동 그룹 생성"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // Existing groups are cleared first, then the chosen structure is built, all inside
            // one batch so no per-group refresh is scheduled.
            GroupMgr gm = MainCtrl.Object3D.Group;
            WithBatchOperation(() =>
            {
                gm.ClearGroup();

                if (dlg.Mode == AutoGroupMode.All)
                {
                    if (dlg.Structure == AutoGroupStructure.Hierarchical)
                    {
                        // In All mode the hierarchical build is limited by the dialog's maximum
                        // depth, and the flat build takes no argument.
                        gm.CreateHierarchicalGroups(dlg.MaxGroupDepth);
                    }
                    else
                    {
                        gm.CreateFlatGroups();
                    }
                }
                else
                {
                    if (dlg.Structure == AutoGroupStructure.Hierarchical)
                    {
                        // In level mode both builds receive the dialog's level as a uint.
                        gm.CreateHierarchicalGroups((uint)dlg.Level);
                    }
                    else
                    {
                        gm.CreateFlatGroups((uint)dlg.Level);
                    }
                }
            });

            RefreshTree();
        }

        /// <summary>
        /// 그룹 트리를 다시 빌드한다(선택 유지). UI 스레드에서 호출해야 한다.
        /// </summary>
        private void RefreshTree()
        {
            // The refresh guard stays active until the end of the using block, covering the Clear,
            // the selection restore and the final list update.
            using (_refreshTreeGuard.Begin())
            {
                // Expansion is recorded by group key before the nodes are thrown away, so
                // AppendGroupNode can reopen the same groups.
                var expandedKeys = new HashSet<object>();
                foreach (KeyValuePair<object, TreeNode> pair in _groupNodeMap)
                {
                    if (pair.Value.IsExpanded)
                    {
                        expandedKeys.Add(pair.Key);
                    }
                }

                // Read before Clear, since clearing the nodes also empties SelectedNode.
                GroupItem previous = SelectedGroup;

                // BeginUpdate and EndUpdate keep the tree from repainting after each added node.
                treeViewGroup.BeginUpdate();
                treeViewGroup.Nodes.Clear();
                _groupNodeMap.Clear();

                foreach (GroupItem group in MainCtrl.Object3D.Group.Groups)
                {
                    AppendGroupNode(treeViewGroup.Nodes, group, expandedKeys);
                }

                treeViewGroup.EndUpdate();

                if (previous != null)
                {
                    // Restores the selection by key, with no sync guard; the AfterSelect it raises
                    // is ignored because the refresh guard is still active.
                    SelectGroupInTree(previous);
                }

                // Since ApplyGroupSelection was muted, the list and toolbar are updated here to
                // match the restored selection.
                UpdateNodeList();
                UpdateToolbarState();
            }
        }

        /// <summary>
        /// 트리 구조·선택·확장 상태를 유지한 채 그룹의 노드 개수 라벨만
        /// 갱신한다.
        /// </summary>
        private void RefreshTreeCounts()
        {
            // Rewrites only the Text of existing nodes; groups added or removed since the last
            // RefreshTree do not show up.
            foreach (KeyValuePair<object, TreeNode> pair in _groupNodeMap)
            {
                var group = pair.Value.Tag as GroupItem;
                if (group != null)
                {
                    pair.Value.Text = FormatGroupLabel(group);
                }
            }
        }

        /// <summary>
        /// 그룹(및 하위 그룹)을 트리 노드로 재귀 추가한다.
        /// </summary>
        /// <param name="parent">대상 트리 노드 컬렉션.</param>
        /// <param name="group">추가할 그룹.</param>
        /// <param name="expandedKeys">기존 확장 상태를 복원할 그룹 키 집합.</param>
        private void AppendGroupNode(TreeNodeCollection parent, GroupItem group,
            HashSet<object> expandedKeys)
        {
            // Tag keeps the GroupItem for SelectedGroup, and Name holds the hash code of the
            // underlying group object as text.
            var node = new TreeNode
            {
                Tag = group,
                Text = FormatGroupLabel(group),
                Name = group._NodeGroup.GetHashCode().ToString()
            };
            parent.Add(node);
            // The map key is the underlying _NodeGroup rather than the GroupItem wrapper, so
            // lookups match any wrapper of the same group.
            _groupNodeMap[group._NodeGroup] = node;

            foreach (GroupItem child in group.Groups)
            {
                AppendGroupNode(node.Nodes, child, expandedKeys);
            }

            // Runs after the children are added. Groups that were expanded before reopen, and
            // top-level groups always open, so a collapsed root is expanded again after each
            // rebuild.
            if (expandedKeys.Contains(group._NodeGroup) || group.Parent == null)
            {
                node.Expand();
            }
        }

        private static string FormatGroupLabel(GroupItem group)
        {
            // For example, a group named "Pipes" with 12 nodes is shown as "Pipes  (12)", with two
            // spaces before the count.
            return $"{group.Name}  ({group.Nodes.Count})";
        }

        /// <summary>
        /// 기존 그룹의 트리 노드를 선택 표시한다(TreeView.SelectedNode 전용).
        /// </summary>
        /// <param name="group">선택 표시할 그룹.</param>
        private void SelectGroupInTree(GroupItem group)
        {
            if (group == null)
            {
                return;
            }

            // Looks up by _NodeGroup; a group with no tree node, such as one already deleted,
            // leaves the selection as it is.
            if (_groupNodeMap.TryGetValue(group._NodeGroup, out TreeNode node))
            {
                treeViewGroup.SelectedNode = node;
            }
        }

        /// <summary>
        /// 그룹 노드 리스트를 다시 채운다.
        /// 리스트는 가상 모드라 총 개수와 노드 스냅샷으로 갱신한다.
        /// </summary>
        private void UpdateNodeList()
        {
            GroupItem group = SelectedGroup;

            // With no selected group the source becomes an empty array. The list reads the group's
            // Nodes collection itself, so it is refreshed after each add or remove.
            _currentNodes = (IReadOnlyList<Node>)group?.Nodes ?? System.Array.Empty<Node>();
            // Sets the row count for the virtual list; rows past this count are never requested.
            listViewNode.VirtualListSize = _currentNodes.Count;

            // The header shows the count; for a group of 12 nodes it reads "노드 (총 12)".
            columnHeaderNodeName.Text = group == null
                ? LangMgr.GetString("T0818", "노드")
                : string.Format(LangMgr.GetString("T0826", "노드 (총 {0})"), _currentNodes.Count);
        }

        private void UpdateToolbarState()
        {
            bool hasGroup = SelectedGroup != null;
            bool hasMain = MainCtrl != null;

            // Create and auto-create depend only on MainCtrl being set. Delete, rename and add
            // need a selected group, and remove also needs a selected row.
            toolStripButtonGroupCreate.Enabled = hasMain;
            toolStripButtonGroupAutoCreate.Enabled = hasMain;
            toolStripButtonGroupDelete.Enabled = hasGroup;
            toolStripButtonGroupDeleteAll.Enabled = hasMain
                && MainCtrl.Object3D.Group.Groups.Count > 0;
            toolStripButtonGroupRename.Enabled = hasGroup;
            toolStripButtonNodeAdd.Enabled = hasGroup;
            toolStripButtonNodeRemove.Enabled = hasGroup
                && listViewNode.SelectedIndices.Count > 0;
        }

        private void ScheduleRefresh()
        {
            // Stop then Start restarts the countdown; events at 0, 30 and 60 ms lead to one tick
            // at about 110 ms.
            _refreshDebounce.Stop();
            _refreshDebounce.Start();
        }

        private static void EnableDoubleBuffer(Control c)
        {
            // If the property cannot be found, the null-conditional call makes this do nothing.
            typeof(Control)
             .GetProperty("DoubleBuffered",
                 System.Reflection.BindingFlags.Instance |
                 System.Reflection.BindingFlags.NonPublic)
             ?.SetValue(c, true, null);
        }

        private void WithSyncingSelection(Action action)
        {
            // Disposing the guard scope in using ends it even if the action throws.
            using (_syncSelectionGuard.Begin())
            {
                action();
            }
        }

        /// <summary>
        /// 루프 내 이벤트가 반복 갱신을 일으키지 않도록 감싼다.
        /// </summary>
        private void WithBatchOperation(Action action)
        {
            // Created and Deleted handlers check this guard, so whoever calls this must refresh
            // the tree afterwards.
            using (_batchOperationGuard.Begin())
            {
                action();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the debounce timer created in Initialize; the
            // container is null if Initialize never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripSelectionMode = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonGroupSelectionMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeViewGroup = new System.Windows.Forms.TreeView();
            this.toolStripGroup = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonGroupCreate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGroupAutoCreate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGroupRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGroupDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGroupDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.listViewNode = new System.Windows.Forms.ListView();
            this.columnHeaderNodeName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNodeType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNodeIndex = new System.Windows.Forms.ColumnHeader();
            this.toolStripNode = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNodeAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNodeRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSelectionMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStripGroup.SuspendLayout();
            this.toolStripNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSelectionMode
            // 
            this.toolStripSelectionMode.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSelectionMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonGroupSelectionMode,
            this.toolStripSeparator3});
            this.toolStripSelectionMode.Location = new System.Drawing.Point(0, 0);
            this.toolStripSelectionMode.Name = "toolStripSelectionMode";
            this.toolStripSelectionMode.Size = new System.Drawing.Size(350, 25);
            this.toolStripSelectionMode.TabIndex = 0;
            // 
            // toolStripButtonGroupSelectionMode
            // 
            this.toolStripButtonGroupSelectionMode.CheckOnClick = true;
            this.toolStripButtonGroupSelectionMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupSelectionMode.Image = global::GalviTec.NET.Properties.Resources.NodeGroup_SetSelectionMode_16x16;
            this.toolStripButtonGroupSelectionMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupSelectionMode.Name = "toolStripButtonGroupSelectionMode";
            this.toolStripButtonGroupSelectionMode.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGroupSelectionMode.Text = "그룹 선택 모드";
            this.toolStripButtonGroupSelectionMode.ToolTipText = "그룹 선택 모드 활성화";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 25);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeViewGroup);
            this.splitContainer.Panel1.Controls.Add(this.toolStripGroup);
            this.splitContainer.Panel1MinSize = 80;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.listViewNode);
            this.splitContainer.Panel2.Controls.Add(this.toolStripNode);
            this.splitContainer.Panel2MinSize = 80;
            this.splitContainer.Size = new System.Drawing.Size(350, 698);
            this.splitContainer.SplitterDistance = 289;
            this.splitContainer.TabIndex = 1;
            // 
            // treeViewGroup
            // 
            this.treeViewGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewGroup.FullRowSelect = true;
            this.treeViewGroup.HideSelection = false;
            this.treeViewGroup.Location = new System.Drawing.Point(0, 25);
            this.treeViewGroup.Name = "treeViewGroup";
            this.treeViewGroup.ShowNodeToolTips = true;
            this.treeViewGroup.Size = new System.Drawing.Size(350, 264);
            this.treeViewGroup.TabIndex = 1;
            // 
            // toolStripGroup
            // 
            this.toolStripGroup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonGroupCreate,
            this.toolStripButtonGroupAutoCreate,
            this.toolStripSeparator1,
            this.toolStripButtonGroupRename,
            this.toolStripSeparator2,
            this.toolStripButtonGroupDelete,
            this.toolStripButtonGroupDeleteAll});
            this.toolStripGroup.Location = new System.Drawing.Point(0, 0);
            this.toolStripGroup.Name = "toolStripGroup";
            this.toolStripGroup.Size = new System.Drawing.Size(350, 25);
            this.toolStripGroup.TabIndex = 0;
            // 
            // toolStripButtonGroupCreate
            // 
            this.toolStripButtonGroupCreate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupCreate.Image = global::GalviTec.NET.Properties.Resources.Command_Create_16x16;
            this.toolStripButtonGroupCreate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupCreate.Name = "toolStripButtonGroupCreate";
            this.toolStripButtonGroupCreate.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGroupCreate.Text = "그룹 생성";
            this.toolStripButtonGroupCreate.ToolTipText = "그룹 생성";
            // 
            // toolStripButtonGroupAutoCreate
            // 
            this.toolStripButtonGroupAutoCreate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupAutoCreate.Image = global::GalviTec.NET.Properties.Resources.NodeGroup_AutoCreate_16x16;
            this.toolStripButtonGroupAutoCreate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupAutoCreate.Name = "toolStripButtonGroupAutoCreate";
            this.toolStripButtonGroupAutoCreate.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGroupAutoCreate.Text = "자동 그룹";
            this.toolStripButtonGroupAutoCreate.ToolTipText = "자동 그룹 생성";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonGroupRename
            // 
            this.toolStripButtonGroupRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupRename.Image = global::GalviTec.NET.Properties.Resources.Command_Rename_16x16;
            this.toolStripButtonGroupRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupRename.Name = "toolStripButtonGroupRename";
            this.toolStripButtonGroupRename.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGroupRename.Text = "이름 변경";
            this.toolStripButtonGroupRename.ToolTipText = "그룹 이름 변경";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonGroupDelete
            // 
            this.toolStripButtonGroupDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupDelete.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.toolStripButtonGroupDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupDelete.Name = "toolStripButtonGroupDelete";
            this.toolStripButtonGroupDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGroupDelete.Text = "그룹 삭제";
            this.toolStripButtonGroupDelete.ToolTipText = "선택 그룹 삭제";
            // 
            // toolStripButtonGroupDeleteAll
            // 
            this.toolStripButtonGroupDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupDeleteAll.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            this.toolStripButtonGroupDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupDeleteAll.Name = "toolStripButtonGroupDeleteAll";
            this.toolStripButtonGroupDeleteAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGroupDeleteAll.Text = "모든 그룹 삭제";
            this.toolStripButtonGroupDeleteAll.ToolTipText = "모든 그룹 삭제";
            // 
            // listViewNode
            // 
            this.listViewNode.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNodeName,
            this.columnHeaderNodeType,
            this.columnHeaderNodeIndex});
            this.listViewNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewNode.FullRowSelect = true;
            this.listViewNode.GridLines = true;
            this.listViewNode.HideSelection = false;
            this.listViewNode.Location = new System.Drawing.Point(0, 25);
            this.listViewNode.Name = "listViewNode";
            this.listViewNode.Size = new System.Drawing.Size(350, 380);
            this.listViewNode.TabIndex = 1;
            this.listViewNode.UseCompatibleStateImageBehavior = false;
            this.listViewNode.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderNodeName
            // 
            this.columnHeaderNodeName.Text = "노드";
            this.columnHeaderNodeName.Width = 200;
            // 
            // columnHeaderNodeType
            // 
            this.columnHeaderNodeType.Text = "타입";
            this.columnHeaderNodeType.Width = 80;
            // 
            // columnHeaderNodeIndex
            // 
            this.columnHeaderNodeIndex.Text = "인덱스";
            this.columnHeaderNodeIndex.Width = 80;
            // 
            // toolStripNode
            // 
            this.toolStripNode.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNodeAdd,
            this.toolStripButtonNodeRemove});
            this.toolStripNode.Location = new System.Drawing.Point(0, 0);
            this.toolStripNode.Name = "toolStripNode";
            this.toolStripNode.Size = new System.Drawing.Size(350, 25);
            this.toolStripNode.TabIndex = 0;
            // 
            // toolStripButtonNodeAdd
            // 
            this.toolStripButtonNodeAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNodeAdd.Image = global::GalviTec.NET.Properties.Resources.Command_Add_16x16;
            this.toolStripButtonNodeAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNodeAdd.Name = "toolStripButtonNodeAdd";
            this.toolStripButtonNodeAdd.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNodeAdd.Text = "선택 노드 할당";
            this.toolStripButtonNodeAdd.ToolTipText = "씬에서 선택한 노드를 그룹에 추가";
            // 
            // toolStripButtonNodeRemove
            // 
            this.toolStripButtonNodeRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNodeRemove.Image = global::GalviTec.NET.Properties.Resources.Node_Remove_16x16;
            this.toolStripButtonNodeRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNodeRemove.Name = "toolStripButtonNodeRemove";
            this.toolStripButtonNodeRemove.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNodeRemove.Text = "노드 제거";
            this.toolStripButtonNodeRemove.ToolTipText = "그룹에서 노드 제거";
            // 
            // NodeGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStripSelectionMode);
            this.Name = "NodeGroupControl";
            this.Size = new System.Drawing.Size(350, 723);
            this.toolStripSelectionMode.ResumeLayout(false);
            this.toolStripSelectionMode.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStripGroup.ResumeLayout(false);
            this.toolStripGroup.PerformLayout();
            this.toolStripNode.ResumeLayout(false);
            this.toolStripNode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

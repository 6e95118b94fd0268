// Stand-in for the native 3D engine: the scene tree control's model (viz.SceneTree).
// It keeps the tree's options, expansion state and icons; it draws nothing into its window.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum SceneTreeNameFilterType : byte { None, Contains, StartsWith, Exact }

    public enum SceneTreeSortOrder : byte { Original, NameAscending, NameDescending }

    public unsafe partial struct SceneTreeEventArgs
    {
        public int eventType;
    }

    public unsafe partial struct SceneTreeContextMenuEventArgs
    {
        public Node* node;
    }

    /// <summary>Managed state behind a scene tree block.</summary>
    internal sealed class SceneTreeData
    {
        public readonly HashSet<IntPtr> Expanded = new HashSet<IntPtr>();
        public readonly Dictionary<IntPtr, uint> NodeIcons = new Dictionary<IntPtr, uint>();
        public readonly Dictionary<uint, IntPtr> CustomIcons = new Dictionary<uint, IntPtr>();
        public string NameFilter = string.Empty;
        public Delegate EventCallback;
        public Delegate ContextMenuCallback;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct SceneTree
    {
        [FieldOffset(0)] public Core* m_core;
        [FieldOffset(8)] public HWND__* m_windowHandle;
        /// <summary>Render lock counter (callers name it both ways).</summary>
        [FieldOffset(16)] public int m_renderLockCount;
        [FieldOffset(16)] public int m_RenderLockRefCount;
        [FieldOffset(20)] public bool IsSelectionAutoExpandEnabled;
        [FieldOffset(21)] public bool IsSelectionAutoScrollEnabled;
        [FieldOffset(22)] public bool IsNameFilterCaseSensitive;
        [FieldOffset(23)] public SceneTreeNameFilterType NameFilterType;
        [FieldOffset(24)] public SceneTreeSortOrder SortOrder;
        /// <summary>Set when a render was asked for while locked.</summary>
        [FieldOffset(25)] public byte m_isRenderPending;
        [FieldOffset(28)] public int m_renderCount;
        [FieldOffset(32)] public Node* m_centeredNode;
        /// <summary>Height of one row in pixels.</summary>
        [FieldOffset(40)] public int m_rowHeight;
        /// <summary>Index of the first row shown (scroll position).</summary>
        [FieldOffset(44)] public int m_firstVisibleRow;
        /// <summary>Row under the pointer, -1 for none.</summary>
        [FieldOffset(48)] public int m_hotRow;

        private SceneTree* Self
        {
            get { fixed (SceneTree* p = &this) return p; }
        }

        internal SceneTreeData Data => EngineState<SceneTreeData>.Of(Self);

        public static SceneTree* Create(Core* core)
        {
            var t = EngineHeap.New<SceneTree>();
            t->m_core = core;
            t->IsSelectionAutoExpandEnabled = true;
            t->IsSelectionAutoScrollEnabled = true;
            t->m_rowHeight = 20;
            t->m_hotRow = -1;
            return t;
        }

        public static void Destroy(SceneTree* t)
        {
            EngineState<SceneTreeData>.Remove(t);
            EngineHeap.Free(t);
        }

        public void SetWindowHandle(HWND__* handle) { m_windowHandle = handle; }

        public void SetSortOrder(SceneTreeSortOrder order) { SortOrder = order; }

        /// <summary>Renders the tree (nothing is drawn) and reports the render; while locked, the render waits for UnlockRender.</summary>
        public void Render()
        {
            if (m_renderLockCount > 0) { m_isRenderPending = 1; return; }
            m_isRenderPending = 0;
            m_renderCount++;
            if (Data.EventCallback is GalviTec.SceneTreeEventDelegate cb)
            {
                var args = new SceneTreeEventArgs();
                cb(&args);
            }
        }

        public void UnlockRender()
        {
            if (m_renderLockCount > 0) m_renderLockCount--;
            if (m_renderLockCount == 0 && m_isRenderPending != 0) Render();
        }

        public void CollapseAll() { Data.Expanded.Clear(); }

        /// <summary>Expands the node and its ancestors.</summary>
        public void Expand(Node* node)
        {
            var set = Data.Expanded;
            for (var n = node; n != null; n = n->m_parent) set.Add((IntPtr)n);
        }

        public void Collapse(Node* node) { Data.Expanded.Remove((IntPtr)node); }

        public bool IsExpanded(Node* node) => Data.Expanded.Contains((IntPtr)node);

        /// <summary>
        /// The rows of the tree, top to bottom: every entity's root node, and the children of
        /// expanded nodes, ordered by SortOrder. While a name filter is set, only matching nodes and
        /// their ancestors are listed, all expanded.
        /// </summary>
        public List<IntPtr> GetRows()
        {
            var rows = new List<IntPtr>();
            var core = m_core;
            if (core == null || core->m_scene == null) return rows;
            var scene = core->m_scene;
            var roots = new List<IntPtr>();
            uint count = scene->GetNumEntities();
            for (int i = 0; i < count; i++)
            {
                var e = scene->GetEntityAt(i);
                var root = e->isDeleted ? null : e->GetRootNode();
                if (root != null && !root->IsObsolete()) roots.Add((IntPtr)root);
            }
            foreach (var r in Sorted(roots)) AddRows((Node*)r, rows);
            return rows;
        }

        private void AddRows(Node* node, List<IntPtr> rows)
        {
            bool filtering = NameFilterType != SceneTreeNameFilterType.None;
            if (filtering && !SubtreeMatches(node)) return;
            rows.Add((IntPtr)node);
            if (!filtering && !IsExpanded(node)) return;
            var children = new List<IntPtr>();
            for (var c = node->m_firstChild; c != null; c = c->m_next) children.Add((IntPtr)c);
            foreach (var c in Sorted(children)) AddRows((Node*)c, rows);
        }

        private List<IntPtr> Sorted(List<IntPtr> nodes)
        {
            if (SortOrder == SceneTreeSortOrder.Original) return nodes;
            nodes.Sort((a, b) => string.Compare(((Node*)a)->GetName(), ((Node*)b)->GetName(), StringComparison.CurrentCultureIgnoreCase));
            if (SortOrder == SceneTreeSortOrder.NameDescending) nodes.Reverse();
            return nodes;
        }

        public bool NameMatches(Node* node)
        {
            var filter = Data.NameFilter;
            if (string.IsNullOrEmpty(filter)) return true;
            var name = node->GetName() ?? string.Empty;
            var comparison = IsNameFilterCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (NameFilterType)
            {
                case SceneTreeNameFilterType.StartsWith: return name.StartsWith(filter, comparison);
                case SceneTreeNameFilterType.Exact: return string.Equals(name, filter, comparison);
                default: return name.IndexOf(filter, comparison) >= 0;
            }
        }

        private bool SubtreeMatches(Node* node)
        {
            if (NameMatches(node)) return true;
            for (var c = node->m_firstChild; c != null; c = c->m_next)
                if (!c->IsObsolete() && SubtreeMatches(c)) return true;
            return false;
        }

        /// <summary>The node of the row at a point of the tree window, or null.</summary>
        public Node* GetNodeAt(int x, int y)
        {
            if (y < 0 || m_rowHeight <= 0) return null;
            int row = m_firstVisibleRow + y / m_rowHeight;
            var rows = GetRows();
            return row < rows.Count ? (Node*)rows[row] : null;
        }

        /// <summary>Selects a node from the tree: directly, after deselecting every other node unless adding.</summary>
        public void SelectNode(Node* node, bool add)
        {
            var core = m_core;
            if (core == null || node == null) return;
            var scene = core->m_scene;
            if (!add)
            {
                scene->ForEachNode(p =>
                {
                    var n = (Node*)p;
                    if (n->m_parent == null && n->GetSelectionRollupState() != NodeSelectionRollupState.Deselected)
                    {
                        n->SetSelectionState(NodeSelectionState.Deselected);
                        scene->MarkChanged(NodeEventType.SelectionChanged, n);
                    }
                });
            }
            node->SetSelectionState(NodeSelectionState.DirectSelected);
            scene->MarkChanged(NodeEventType.SelectionChanged, node);
            scene->FlushNodeEvents();
        }

        /// <summary>Scrolls by a number of rows (positive: down), within the rows.</summary>
        public void Scroll(int rows)
        {
            int count = GetRows().Count;
            m_firstVisibleRow = Math.Max(0, Math.Min(Math.Max(0, count - 1), m_firstVisibleRow + rows));
        }

        public void SetNameFilter(string filter, SceneTreeNameFilterType type)
        {
            Data.NameFilter = filter ?? string.Empty;
            NameFilterType = string.IsNullOrEmpty(filter) ? SceneTreeNameFilterType.None : type;
        }

        public void ClearNameFilter()
        {
            Data.NameFilter = string.Empty;
            NameFilterType = SceneTreeNameFilterType.None;
        }

        public void OnMouseLeave() { }

        /// <summary>Keyboard navigation of the tree: Left (37) collapses, Right (39) expands the centered node.</summary>
        public void OnKeyDown(uint keyCode)
        {
            if (m_centeredNode == null) return;
            if (keyCode == 37) Collapse(m_centeredNode);
            else if (keyCode == 39) Expand(m_centeredNode);
        }

        public void ClearCustomIcons()
        {
            foreach (var icon in Data.CustomIcons.Values)
            {
                ((Image*)icon)->Release();
                EngineHeap.Free((void*)icon);
            }
            Data.CustomIcons.Clear();
        }

        public void SetNodeIcon(Node* node, uint iconID) { Data.NodeIcons[(IntPtr)node] = iconID; }

        public uint GetNodeIcon(Node* node) => Data.NodeIcons.TryGetValue((IntPtr)node, out var id) ? id : 0u;

        public void ClearNodeIcons() { Data.NodeIcons.Clear(); }

        /// <summary>Expands the node's ancestors and makes it the centered node.</summary>
        public void EnsureNodeCentered(Node* node)
        {
            if (node->m_parent != null) Expand(node->m_parent);
            m_centeredNode = node;
        }

        internal void SetOnEventCallback(GalviTec.SceneTreeEventDelegate callback) { Data.EventCallback = callback; }

        internal void SetOnContextMenuEventCallback(GalviTec.SceneTreeContextMenuEventDelegate callback) { Data.ContextMenuCallback = callback; }

        /// <summary>Reports a context menu request for a node (null for empty space).</summary>
        public void RaiseContextMenu(Node* node)
        {
            if (Data.ContextMenuCallback is GalviTec.SceneTreeContextMenuEventDelegate cb)
            {
                var args = new SceneTreeContextMenuEventArgs { node = node };
                cb(&args);
            }
        }
    }
}

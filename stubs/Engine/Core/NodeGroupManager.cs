// Stand-in for the native 3D engine: node groups (viz.NodeGroup) and their manager (viz.NodeGroupManager).
// A group has a name, member nodes and child groups (managed state keyed by the block's address);
// creation, deletion and selection are reported to the callback the public NodeGroupManager registers.
using System;
using System.Collections.Generic;

namespace viz
{
    /// <summary>
    /// Keeps a forest of node groups for a manager: each group is a heap block, and its name,
    /// member nodes and child groups live in managed state looked up by the block's address, while
    /// the manager lists the top-level groups in Roots. CreateGroup links a new group under its
    /// parent or into Roots, sets its depth to the parent's plus one (0 at top level) and raises
    /// Created. DeleteGroup collects the group and its descendants parents first, unlinks it,
    /// raises Deleted while the blocks are still valid, then frees them; Clear frees every group
    /// and raises no event. Raise copies the group list into a pinned array and passes a first/last
    /// pointer range that is valid only during the callback, and with no callback registered
    /// nothing is reported. FindContainingGroup searches every tree and keeps the deepest member
    /// group, so between groups of equal depth the one reached first wins.
    /// </summary>
    public enum NodeGroupEventType : int { Created, Deleted, Selected, Deselected }

    public unsafe partial struct NodeGroupPtrRange
    {
        public NodeGroup** first;
        public NodeGroup** last;
    }

    public unsafe partial struct NodeGroupEventArgs
    {
        public NodeGroupEventType type;
        public NodeGroupPtrRange groups;
    }

    public sealed class NodeGroupData
    {
        public string Name = string.Empty;
        public readonly List<IntPtr> Nodes = new List<IntPtr>();
        public readonly List<IntPtr> Children = new List<IntPtr>();
    }

    public unsafe partial struct NodeGroup
    {
        public NodeGroup* parent;
        public NodeGroupManager* m_manager;
        public bool m_isSelected;
        public uint m_depth;

        private NodeGroup* Self
        {
            get { fixed (NodeGroup* p = &this) return p; }
        }

        public NodeGroupData Data => EngineState<NodeGroupData>.Of(Self);

        public string GetName() => Data.Name;
        public void SetName(string name) { Data.Name = name ?? string.Empty; }

        public uint GetNumNodes() => (uint)Data.Nodes.Count;
        public Node* GetNode(int i) => (Node*)Data.Nodes[i];
        public uint GetNumChildren() => (uint)Data.Children.Count;
        public NodeGroup* GetChild(int i) => (NodeGroup*)Data.Children[i];

        public bool AddNode(Node* node)
        {
            var nodes = Data.Nodes;
            if (node == null || nodes.Contains((IntPtr)node)) return false;
            nodes.Add((IntPtr)node);
            return true;
        }

        public bool RemoveNode(Node* node) => Data.Nodes.Remove((IntPtr)node);

        public bool ContainsNode(Node* node) => Data.Nodes.Contains((IntPtr)node);

        /// <summary>True when group is this group's child or a deeper descendant.</summary>
        public bool ContainsGroup(NodeGroup* group)
        {
            for (var g = group != null ? group->parent : null; g != null; g = g->parent)
                if (g == Self) return true;
            return false;
        }

        /// <summary>Bounds of the member nodes and of the child groups, in world coordinates.</summary>
        public Bounds3 GetBoundingBox()
        {
            var r = Bounds3.Empty;
            var data = Data;
            foreach (var n in data.Nodes) r.Add(((Node*)n)->GetWorldBoundingBox());
            foreach (var c in data.Children) r.Add(((NodeGroup*)c)->GetBoundingBox());
            return r;
        }
    }

    internal sealed class NodeGroupManagerData
    {
        public readonly List<IntPtr> Roots = new List<IntPtr>();
        public GalviTec.NodeGroupEventDelegate EventCallback;
    }

    public unsafe partial struct NodeGroupManager
    {
        public Core* m_core;

        private NodeGroupManager* Self
        {
            get { fixed (NodeGroupManager* p = &this) return p; }
        }

        internal NodeGroupManagerData Data => EngineState<NodeGroupManagerData>.Of(Self);

        public static NodeGroupManager* Create(Core* core)
        {
            var m = EngineHeap.New<NodeGroupManager>();
            m->m_core = core;
            return m;
        }

        public static void Destroy(NodeGroupManager* m)
        {
            if (m == null) return;
            m->Clear();
            EngineState<NodeGroupManagerData>.Remove(m);
            EngineHeap.Free(m);
        }

        internal void SetOnEventCallback(GalviTec.NodeGroupEventDelegate callback) { Data.EventCallback = callback; }

        public uint GetNumGroups() => (uint)Data.Roots.Count;
        public NodeGroup* GetGroup(int i) => (NodeGroup*)Data.Roots[i];

        /// <summary>Creates a group under parent (null for a top-level group) and reports it.</summary>
        public NodeGroup* CreateGroup(NodeGroup* parent, string name)
        {
            var g = EngineHeap.New<NodeGroup>();
            g->parent = parent;
            g->m_manager = Self;
            g->m_depth = parent != null ? parent->m_depth + 1 : 0u;
            g->Data.Name = name ?? string.Empty;
            if (parent != null) parent->Data.Children.Add((IntPtr)g);
            else Data.Roots.Add((IntPtr)g);
            Raise(NodeGroupEventType.Created, new List<IntPtr> { (IntPtr)g });
            return g;
        }

        /// <summary>Deletes a group with its child groups; the deleted groups are reported (parents first) before they are freed.</summary>
        public bool DeleteGroup(NodeGroup* group)
        {
            if (group == null || group->m_manager != Self) return false;
            var all = new List<IntPtr>();
            Collect(group, all);
            if (group->parent != null) group->parent->Data.Children.Remove((IntPtr)group);
            else Data.Roots.Remove((IntPtr)group);
            Raise(NodeGroupEventType.Deleted, all);
            foreach (var p in all)
            {
                EngineState<NodeGroupData>.Remove((void*)p);
                EngineHeap.Free((void*)p);
            }
            return true;
        }

        private static void Collect(NodeGroup* g, List<IntPtr> into)
        {
            into.Add((IntPtr)g);
            foreach (var c in g->Data.Children) Collect((NodeGroup*)c, into);
        }

        /// <summary>The deepest group whose members include the node, or null.</summary>
        public NodeGroup* FindContainingGroup(Node* node)
        {
            NodeGroup* found = null;
            foreach (var r in Data.Roots) Find((NodeGroup*)r, node, ref found);
            return found;
        }

        private static void Find(NodeGroup* g, Node* node, ref NodeGroup* found)
        {
            if (g->ContainsNode(node) && (found == null || g->m_depth > found->m_depth)) found = g;
            foreach (var c in g->Data.Children) Find((NodeGroup*)c, node, ref found);
        }

        public void SelectGroup(NodeGroup* group, bool select)
        {
            if (group == null || group->m_isSelected == select) return;
            group->m_isSelected = select;
            Raise(select ? NodeGroupEventType.Selected : NodeGroupEventType.Deselected, new List<IntPtr> { (IntPtr)group });
        }

        /// <summary>Removes a node from every group (used when nodes are deleted).</summary>
        public void RemoveNodeEverywhere(Node* node)
        {
            foreach (var r in Data.Roots) RemoveFrom((NodeGroup*)r, node);
        }

        private static void RemoveFrom(NodeGroup* g, Node* node)
        {
            g->RemoveNode(node);
            foreach (var c in g->Data.Children) RemoveFrom((NodeGroup*)c, node);
        }

        /// <summary>Frees all groups without reporting them (the document is being closed).</summary>
        public void Clear()
        {
            var all = new List<IntPtr>();
            foreach (var r in Data.Roots) Collect((NodeGroup*)r, all);
            Data.Roots.Clear();
            foreach (var p in all)
            {
                EngineState<NodeGroupData>.Remove((void*)p);
                EngineHeap.Free((void*)p);
            }
        }

        private void Raise(NodeGroupEventType type, List<IntPtr> groups)
        {
            var callback = Data.EventCallback;
            if (callback == null) return;
            var array = groups.ToArray();
            fixed (IntPtr* first = array)
            {
                var args = new NodeGroupEventArgs { type = type };
                args.groups.first = (NodeGroup**)first;
                args.groups.last = (NodeGroup**)first + array.Length;
                callback(&args);
            }
        }
    }
}

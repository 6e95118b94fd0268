using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// A named group of nodes. Groups form a tree: a group can hold child groups.
    /// </summary>
    public class NodeGroup
    {
        private unsafe viz.NodeGroup* m_group;
        private NodeGroupManager m_manager;
        private NodeGroup m_parent;
        private List<NodeGroup> m_groups;

        internal unsafe NodeGroup(NodeGroupManager manager, viz.NodeGroup* group)
        {
            m_manager = manager;
            m_group = group;
            m_groups = new List<NodeGroup>();
        }

        #region Properties
        /// <summary>
        /// False once the group has been deleted or its document closed.
        /// </summary>
        public unsafe bool IsValid => m_group != null;

        /// <summary>
        /// Name of the group.
        /// </summary>
        public unsafe string Name
        {
            get { return IsValid ? m_group->GetName() : string.Empty; }
            set
            {
                if (IsValid)
                    m_group->SetName(value);
            }
        }

        /// <summary>
        /// Parent group, or null for a top-level group.
        /// </summary>
        public NodeGroup Parent => m_parent;

        /// <summary>
        /// Depth in the group tree; top-level groups are at depth 0.
        /// </summary>
        public unsafe uint Depth => IsValid ? m_group->m_depth : 0u;

        /// <summary>
        /// Child groups.
        /// </summary>
        public IReadOnlyList<NodeGroup> Groups => m_groups.AsReadOnly();

        /// <summary>
        /// Member nodes, in the order they were added.
        /// </summary>
        public unsafe IReadOnlyList<Node> Nodes
        {
            get
            {
                var nodes = new List<Node>();
                if (!IsValid)
                    return nodes.AsReadOnly();
                uint count = m_group->GetNumNodes();
                for (int i = 0; i < count; i++)
                {
                    viz.Node* node = m_group->GetNode(i);
                    if (!node->IsObsolete())
                        nodes.Add(new Node(node));
                }
                return nodes.AsReadOnly();
            }
        }

        /// <summary>
        /// Whether the group is selected; setting it raises the manager's Selected or Deselected.
        /// </summary>
        public unsafe bool IsSelected
        {
            get { return IsValid && m_group->m_isSelected; }
            set
            {
                if (IsValid)
                    m_group->m_manager->SelectGroup(m_group, value);
            }
        }

        /// <summary>
        /// World bounding box of the member nodes and child groups.
        /// </summary>
        public unsafe BoundingBox3 BoundingBox => IsValid ? new BoundingBox3(m_group->GetBoundingBox()) : BoundingBox3.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Creates a child group.
        /// </summary>
        public unsafe NodeGroup CreateGroup(string name)
        {
            if (!IsValid)
                return null;
            viz.NodeGroup* group = m_group->m_manager->CreateGroup(m_group, name);
            return m_manager.GetNodeGroup(group);
        }

        /// <summary>
        /// Adds a node. Returns false when it is invalid or already a member.
        /// </summary>
        public unsafe bool AddNode(Node node)
        {
            if (!IsValid || node == null || !node.IsValid)
                return false;
            return m_group->AddNode(node.GetNative());
        }

        /// <summary>
        /// Adds nodes; returns how many were added.
        /// </summary>
        public int AddNodes(IEnumerable<Node> nodes)
        {
            int added = 0;
            if (nodes != null)
                foreach (var node in nodes)
                    if (AddNode(node))
                        added++;
            return added;
        }

        /// <summary>
        /// Removes a node. Returns false when it was not a member.
        /// </summary>
        public unsafe bool RemoveNode(Node node)
        {
            if (!IsValid || node == null || !node.IsValid)
                return false;
            return m_group->RemoveNode(node.GetNative());
        }

        /// <summary>
        /// Removes nodes; returns how many were removed.
        /// </summary>
        public int RemoveNodes(IEnumerable<Node> nodes)
        {
            int removed = 0;
            if (nodes != null)
                foreach (var node in nodes)
                    if (RemoveNode(node))
                        removed++;
            return removed;
        }

        /// <summary>
        /// Whether the node is a member of this group.
        /// </summary>
        public unsafe bool ContainsNode(Node node)
        {
            if (!IsValid || node == null || !node.IsValid)
                return false;
            return m_group->ContainsNode(node.GetNative());
        }

        /// <summary>
        /// Whether the group is a child or deeper descendant of this group.
        /// </summary>
        public unsafe bool ContainsGroup(NodeGroup group)
        {
            if (!IsValid || group == null || !group.IsValid)
                return false;
            return m_group->ContainsGroup(group.m_group);
        }
        #endregion

        #region Internals
        internal unsafe viz.NodeGroup* GetNative()
        {
            return m_group;
        }

        /// <summary>
        /// This wrapper or the wrapper of a descendant for the native group, or null.
        /// </summary>
        internal unsafe NodeGroup GetNodeGroup(viz.NodeGroup* group)
        {
            if (group == null)
                return null;
            if (m_group == group)
                return this;
            foreach (var child in m_groups)
            {
                var found = child.GetNodeGroup(group);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal void AddGroup(NodeGroup group)
        {
            group.m_parent = this;
            m_groups.Add(group);
        }

        internal void RemoveGroup(NodeGroup group)
        {
            m_groups.Remove(group);
        }

        /// <summary>
        /// Invalidates this wrapper and the wrappers of the child groups.
        /// </summary>
        internal unsafe void Nullify()
        {
            foreach (var child in m_groups)
                child.Nullify();
            m_groups.Clear();
            m_group = null;
        }
        #endregion
    }
}

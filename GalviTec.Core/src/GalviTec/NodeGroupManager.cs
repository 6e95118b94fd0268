/*
 * Mirrors a native hierarchy of node groups as managed NodeGroup wrappers and republishes its
 * callbacks as .NET events. Top-level groups live in m_groups, child groups are held by their
 * parent wrapper, and pointer lookups start from the top-level list. On a group event, wrappers
 * are built on creation and resolved for the event args, deleted groups are unlinked, and the
 * event is raised before deleted wrappers are nullified. A file start event discards the whole
 * tree and raises Closed with an empty list.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class NodeGroupManager
    {
        #region Events
        public event EventHandler<NodeGroupEventArgs> Closed;
        public event EventHandler<NodeGroupEventArgs> Created;
        public event EventHandler<NodeGroupEventArgs> Deleted;
        public event EventHandler<NodeGroupEventArgs> Selected;
        public event EventHandler<NodeGroupEventArgs> Deselected;
        #endregion

        #region Properties
        public IReadOnlyList<NodeGroup> Groups => m_groups.AsReadOnly();
        #endregion

        #region Methods
        /// <summary>
        /// Returns false for a null group without calling the engine. No wrapper bookkeeping
        /// happens here: the list only changes when OnGroupEvent receives a Deleted event.
        /// </summary>
        unsafe public bool DeleteGroup(NodeGroup group)
        {
            if (group == null)
                return false;
            return m_nodeGroupManager->DeleteGroup(group.GetNative());
        }
        unsafe public NodeGroup FindContainingGroup(Node node)
        {
            if (node == null)
                return null;
            viz.NodeGroup* group = m_nodeGroupManager->FindContainingGroup(node.GetNative());
            if (group == null)
                return null;
            return GetNodeGroup(group);
        }
        #endregion

        #region Internals
        unsafe private viz.NodeGroupManager* m_nodeGroupManager;
        List<NodeGroup> m_groups;
        internal unsafe viz.NodeGroupManager* GetNative()
        {
            return m_nodeGroupManager;
        }
        /// <summary>
        /// Asks each top-level group to resolve the pointer and returns the first non-null answer,
        /// so nested groups are found through their roots; a null pointer or no match gives null.
        /// </summary>
        internal unsafe NodeGroup GetNodeGroup(viz.NodeGroup* nodeGroup)
        {
            if (nodeGroup == null)
                return null;
            foreach (var grp in m_groups)
            {
                NodeGroup ng = grp.GetNodeGroup(nodeGroup);
                if (ng != null)
                    return ng;
            }
            return null;
        }
        internal void Nullify()
        {
            foreach (var grp in m_groups)
                grp.Nullify();
            m_groups.Clear();
        }
        #endregion

        /// <summary>
        /// Held in fields so the delegates passed to native code stay reachable.
        /// </summary>
        NodeGroupEventDelegate m_eventDelegate;
        FileEventDelegate m_fileEventDelegate;
        unsafe void OnGroupEvent(viz.NodeGroupEventArgs* args)
        {
            NodeGroupEventArgs e = new NodeGroupEventArgs((uint)(args->groups.last - args->groups.first));
            if (args->type == viz.NodeGroupEventType.Created)
                for (viz.NodeGroup** grp = args->groups.first; grp != args->groups.last; ++grp)
                {
                    // A group with a null parent becomes a top-level entry; any other group is
                    // attached to its parent's wrapper, so that parent must already be registered,
                    // either earlier in this range or by an earlier event.
                    viz.NodeGroup* parent = (*grp)->parent;
                    if (parent == null)
                    {
                        NodeGroup g = new NodeGroup(this, *grp);
                        m_groups.Add(g);
                    }
                    else
                    {
                        NodeGroup pNG = GetNodeGroup(parent);
                        NodeGroup g = new NodeGroup(this, *grp);
                        pNG.AddGroup(g);
                    }
                }
            for (viz.NodeGroup** grp = args->groups.first; grp != args->groups.last; ++grp)
                e.AddGroup(GetNodeGroup(*grp));
            // Each deleted group is unlinked from its parent wrapper or from the top-level list
            // before handlers run.
            if (args->type == viz.NodeGroupEventType.Deleted)
            {
                foreach (NodeGroup g in e.Groups)
                {
                    NodeGroup parent = g.Parent;
                    if (parent == null)
                        m_groups.Remove(g);
                    else
                        parent.RemoveGroup(g);
                }
            }
            switch (args->type)
            {
                case viz.NodeGroupEventType.Created:
                    Created?.Invoke(this, e);
                    break;
                case viz.NodeGroupEventType.Deleted:
                    Deleted?.Invoke(this, e);
                    break;
                case viz.NodeGroupEventType.Selected:
                    Selected?.Invoke(this, e);
                    break;
                case viz.NodeGroupEventType.Deselected:
                    Deselected?.Invoke(this, e);
                    break;
            }
            // Wrappers are nullified only after the handlers return, so Deleted subscribers still
            // receive them before they are nullified.
            if (args->type == viz.NodeGroupEventType.Deleted)
                foreach (NodeGroup grp in e.Groups)
                    grp.Nullify();
        }
        unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            // Every file start discards all wrappers, then raises Closed with an empty group list.
            if (args->eventType == viz.FileEventType.Start)
            {
                Nullify();
                NodeGroupEventArgs e = new NodeGroupEventArgs(0);
                Closed?.Invoke(this, e);
            }
        }
    }
}

/*
 * Wraps a native node-group manager: the constructor hooks the group and file event callbacks,
 * AllGroups flattens the group tree reachable from m_groups in depth-first preorder, and
 * CreateGroup turns a new native group into its wrapper through GetNodeGroup.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class NodeGroupManager
    {
        internal unsafe NodeGroupManager(Core core, viz.NodeGroupManager* nodeGroupManager)
        {
            m_nodeGroupManager = nodeGroupManager;
            m_groups = new List<NodeGroup>();
            // The delegates are kept in fields so the collector cannot reclaim them while native
            // code holds the callbacks.
            m_eventDelegate = OnGroupEvent;
            nodeGroupManager->SetOnEventCallback(m_eventDelegate);
            m_fileEventDelegate = OnFileEvent;
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
        }

        /// <summary>
        /// Every group, parents before their children.
        /// </summary>
        public IReadOnlyList<NodeGroup> AllGroups
        {
            get
            {
                var all = new List<NodeGroup>();
                foreach (var group in m_groups)
                    Collect(group, all);
                return all.AsReadOnly();
            }
        }

        /// <summary>
        /// A group is added before its children are visited, so a group A with child B yields A,
        /// then B.
        /// </summary>
        private static void Collect(NodeGroup group, List<NodeGroup> into)
        {
            into.Add(group);
            foreach (var child in group.Groups)
                Collect(child, into);
        }

        /// <summary>
        /// Creates a top-level group.
        /// </summary>
        public unsafe NodeGroup CreateGroup(string name)
        {
            viz.NodeGroup* group = m_nodeGroupManager->CreateGroup(null, name);
            return GetNodeGroup(group);
        }
    }
}

/*
 * Carries the node groups affected by a group event: capacity comes from the native count,
 * internal code appends groups, and subscribers see a read-only view that can hold nulls when a
 * lookup finds no wrapper.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    public class NodeGroupEventArgs : EventArgs
    {
        List<NodeGroup> m_groups;

        #region Properties
        public IReadOnlyList<NodeGroup> Groups => m_groups.AsReadOnly();
        #endregion

        #region Constructor
        internal NodeGroupEventArgs(uint groupCount)
        {
            m_groups = new List<NodeGroup>((int)groupCount);
        }
        #endregion

        #region Methods
        internal void AddGroup(NodeGroup group)
        {
            m_groups.Add(group);
        }
        #endregion
    }
}

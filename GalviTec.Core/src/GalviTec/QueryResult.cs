using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using viz;

namespace GalviTec
{
    /// <summary>
    /// Query result
    /// </summary>
    /// <see cref="Core.Query(System.Int32, System.Int32, System.Int32, System.Int32, Entity[], GalviTec.QueryOption, System.EventHandler{System.Object, GalviTec.QueryEventArgs})"/>
    /// <see cref="Core.QueryUnderMouse(System.EventHandler{System.Object, GalviTec.QueryUnderMouseEventArgs})"/>
    public partial class QueryResult : NullifiableBase
    {
        /// <summary>
        /// True if query result is empty
        /// </summary>
        public unsafe bool IsEmpty
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Counts entity entries, not distinct nodes. An instanced node that matches twice
                // gives two entries, so this can be false while NodeCount is small.
                bool flag = m_entities.Count == 0;
                GC.KeepAlive(this);
                return flag;
            }
        }

        /// <summary>
        /// Entities
        /// </summary>
        public unsafe IReadOnlyList<Entity> Entities
        {
            get
            {
                // A read-only wrapper over the live list, not a copy. Entities added later through
                // AddEntity also show in views returned earlier.
                ReadOnlyCollection<Entity> result = m_entities.AsReadOnly();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Count of nodes that match search result.
        /// This can be different from the the number of members in the returned arrays because this does not
        /// count overlapping nodes. For example, if an InstanceNode, which has two instances, matches to the search
        /// result, the <paramref name="entities"/> returned from <see cref="Core.Query"/> includes two entries that 
        /// point to the same InstancedNode, but this property returns 1.
        /// </summary>
        public uint NodeCount
        {
            get
            {
                return m_nodeCount;
            }

            internal set
            {
                m_nodeCount = value;
            }
        }

        /// <summary>
        /// Set selection state for all nodes in <paramref name="entities"/>
        /// </summary>
        public unsafe void SetNodesSelectionState(NodeSelectionState selectionState)
        {
            // An invalid result does nothing at all, including no redraw and no undo flush.
            if (IsValid)
            {
                foreach (Entity entity in m_entities)
                {
                    foreach (Node node in entity.Nodes)
                    {
                        // A node that appears under several entities is set once for each time it
                        // occurs.
                        NativeMethods.VIZ_Node_SetNodeSelectionState(node.GetNative(), (viz.NodeSelectionState)selectionState);
                    }
                }

                // Invalidate and redraw run once after the whole batch, not once per node. The
                // undo buffer flush comes last, after the display has been refreshed.
                NativeMethods.VIZ_Core_InvalidateDisplay(m_core->m_viewId);
                NativeMethods.VIZ_Core_Redraw(m_core->m_viewId);
                NativeMethods.VIZ_Core_FlushUndoBuffer(m_core->m_viewId);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Ignores override color of all nodes if <paramref name="ignore"/> is <c>true</c>.
        /// </summary>
        public unsafe void SetNodesOverrideColorIgnored([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool ignore)
        {
            if (IsValid)
            {
                foreach (Entity entity in m_entities)
                {
                    foreach (Node node in entity.Nodes)
                    {
                        NativeMethods.VIZ_Node_SetOverrideColorIgnored(node.GetNative(), ignore);
                    }
                }

                // Unlike the selection change, this path does not flush the undo buffer.
                NativeMethods.VIZ_Core_InvalidateDisplay(m_core->m_viewId);
                NativeMethods.VIZ_Core_Redraw(m_core->m_viewId);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns union of the bounding box for all nodes in <paramref name="entities"/>
        /// </summary>
        public BoundingBox3 GetNodesBoundingBox()
        {
            // An invalid result returns the same Empty box as a result with no entities, so
            // callers cannot tell the two apart by the box.
            if (!IsValid)
            {
                return BoundingBox3.Empty;
            }

            // Starts from Empty and merges in each entity's box. With zero entities the result
            // stays Empty.
            BoundingBox3 result = BoundingBox3.Empty;
            foreach (Entity entity in m_entities)
            {
                BoundingBox3 boundingBox = entity.GetNodesBoundingBox();
                result.Merge(boundingBox);
            }

            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns union of the bounding box for all nodes in <paramref name="entities"/>.
        /// The box is computed without considering transform nodes.
        /// </summary>
        /// <seealso cref="Entity.GetNodesRawBoundingBox"/>
        public BoundingBox3 GetNodesRawBoundingBox()
        {
            if (!IsValid)
            {
                return BoundingBox3.Empty;
            }

            BoundingBox3 result = BoundingBox3.Empty;
            foreach (Entity entity in m_entities)
            {
                BoundingBox3 boundingBox = entity.GetNodesRawBoundingBox();
                result.Merge(boundingBox);
            }

            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Entries are appended as given and duplicates are kept. This is why Entities.Count can
        /// exceed NodeCount.
        /// </summary>
        internal void AddEntity(Entity entity)
        {
            m_entities.Add(entity);
            GC.KeepAlive(this);
        }

        private unsafe viz.Core* GetCore()
        {
            return m_core;
        }

        /// <summary>
        /// Used only for its view id, for the redraw and undo calls.
        /// </summary>
        private unsafe viz.Core* m_core;

        private List<Entity> m_entities;

        private uint m_nodeCount;
    }
}

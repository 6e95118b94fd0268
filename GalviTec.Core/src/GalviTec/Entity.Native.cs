using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class Entity
    {
        /// <summary>
        /// Wraps a native entity with an empty node list; queries fill the list with the nodes
        /// they found in this entity.
        /// </summary>
        internal unsafe Entity(viz.Entity* entity)
        {
            m_entity = entity;
            m_nodes = new List<Node>();
            Bind(CoreIDOf(entity));
        }

        internal static unsafe uint CoreIDOf(viz.Entity* entity)
        {
            if (entity == null || entity->m_scene == null || entity->m_scene->m_core == null)
                return 0u;
            return entity->m_scene->m_core->m_coreID;
        }

        /// <summary>
        /// Name of the entity (the file name of the model it was loaded from).
        /// </summary>
        public unsafe string Name
        {
            get
            {
                if (!IsValid)
                    return string.Empty;
                var result = m_entity->Data.Name;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Root node of the entity, or null when the entity is invalid or empty.
        /// </summary>
        public unsafe Node RootNode
        {
            get
            {
                if (!IsValid)
                    return null;
                viz.Node* root = m_entity->GetRootNode();
                GC.KeepAlive(this);
                return root == null ? null : new Node(root);
            }
        }

        /// <summary>
        /// Merged world bounding box of the entity's listed nodes.
        /// </summary>
        public BoundingBox3 GetNodesBoundingBox()
        {
            BoundingBox3 result = BoundingBox3.Empty;
            foreach (Node node in m_nodes)
            {
                if (node != null && node.IsValid)
                    result.Merge(node.BoundingBox);
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Merged raw (untransformed) bounding box of the entity's listed nodes.
        /// </summary>
        public BoundingBox3 GetNodesRawBoundingBox()
        {
            BoundingBox3 result = BoundingBox3.Empty;
            foreach (Node node in m_nodes)
            {
                if (node != null && node.IsValid)
                    result.Merge(node.RawBoundingBox);
            }
            GC.KeepAlive(this);
            return result;
        }
    }
}

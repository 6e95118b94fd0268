using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using viz;

namespace GalviTec
{
    /// <summary>
    /// Entity
    /// </summary>
    public partial class Entity : NullifiableBase
    {
        /// <summary>
        /// True if entity is empty
        /// </summary>
        /// <see cref="Core.Query(System.Int32, System.Int32, System.Int32, System.Int32, GalviTec.Entity[], GalviTec.QueryOption)"/>
        public unsafe bool IsEmpty
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Counts the managed node list, so it still gives an answer when the entity is no
                // longer valid.
                bool flag = m_nodes.Count == 0;
                GC.KeepAlive(this);
                return flag;
            }
        }

        /// <summary>
        /// Entity ID
        /// </summary>
        public unsafe uint ID
        {
            get
            {
                // An invalid entity reports 0, so 0 is not proof of a real entity ID.
                if (!IsValid)
                {
                    return 0u;
                }

                uint m_id = m_entity->m_id;
                GC.KeepAlive(this);
                return m_id;
            }
        }

        /// <summary>
        /// Indicates that the root node of entity is deleted or not.
        /// </summary>
        public unsafe bool IsDeleted
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // An invalid entity is reported as deleted.
                if (!IsValid)
                {
                    return true;
                }

                bool isDeleted = m_entity->isDeleted;
                GC.KeepAlive(this);
                return isDeleted;
            }
        }

        /// <summary>
        /// Nodes
        /// </summary>
        /// <seealso cref="QueryResult.Entities"/>
        public unsafe IReadOnlyList<Node> Nodes
        {
            get
            {
                // A read-only wrapper over the live list, not a copy. Nodes added later show in
                // views returned earlier.
                ReadOnlyCollection<Node> result = m_nodes.AsReadOnly();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// World transformation matrix of nodes in the entity.
        /// </summary>
        public unsafe Matrix4 TransformMatrix
        {
            get
            {
                // An invalid entity returns identity, the same value as a valid entity that has no
                // transform.
                if (!IsValid)
                {
                    Matrix4 identity = Matrix4.Identity;
                    GC.KeepAlive(this);
                    return identity;
                }

                // Taken from the matrix stored in the entity's transform node property.
                Matrix4 result = new Matrix4(m_entity->transformNode.m_nodeProperty.m_matrix);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Reset TransformMatrix property to identity matrix
        /// </summary>
        public unsafe void ResetTransformMatrix()
        {
            // Silently does nothing when the entity is invalid.
            if (IsValid)
            {
                NativeMethods.VIZ_Entity_ResetTransformNode(m_entity);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Load default property of node.
        /// </summary>
        /// <param name="propertyTypes"></param>
        /// <see cref="Core.LoadNodeDefaultNonGeometryProperties"/>
        /// <see cref="Core.LoadNodeDefaultTransformProperty"/>
        public unsafe void LoadNodeDefaultProperties(NodeDefaultPropertyType propertyTypes)
        {
            if (IsValid)
            {
                NativeMethods.VIZ_Entity_LoadNodeDefaultProperties(m_entity, (viz.NodeDefaultPropertyType)propertyTypes);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Determines whether node default properties are loaded or not
        /// </summary>
        /// <param name="propertyTypes"></param>
        /// <returns></returns>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsNodeDefaultPropertiesLoaded(NodeDefaultPropertyType propertyTypes)
        {
            // False for an invalid entity, whatever flags are passed.
            if (!IsValid)
            {
                return false;
            }

            bool result = NativeMethods.VIZ_Entity_IsNodeDefaultPropertiesLoaded(m_entity, (viz.NodeDefaultPropertyType)propertyTypes);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Unload default property of node.
        /// </summary>
        /// <param name="propertyTypes"></param>
        /// <see cref="Core.UnloadNodeDefaultNonGeometryProperties"/>
        /// <see cref="Core.UnloadNodeDefaultTransformProperty"/>
        public unsafe void UnloadNodeDefaultProperties(NodeDefaultPropertyType propertyTypes)
        {
            if (IsValid)
            {
                NativeMethods.VIZ_Entity_UnloadNodeDefaultProperties(m_entity, (viz.NodeDefaultPropertyType)propertyTypes);
                GC.KeepAlive(this);
            }
        }

        internal unsafe viz.Entity* GetNative()
        {
            return m_entity;
        }

        internal void AddNode(Node node)
        {
            m_nodes.Add(node);
            GC.KeepAlive(this);
        }

        internal void SetNodes(List<Node> nodes)
        {
            // Keeps the caller's list itself, not a copy. Later changes to that list show through
            // Nodes.
            m_nodes = nodes;
        }

        private unsafe viz.Entity* m_entity;

        private List<Node> m_nodes;        
    }
}

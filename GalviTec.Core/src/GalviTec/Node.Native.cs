using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class Node
    {
        /// <summary>
        /// Wraps a native node. The wrapper belongs to the node's core and stays valid until that
        /// core nullifies its scene references.
        /// </summary>
        unsafe internal Node(viz.Node* node)
        {
            m_node = node;
            Bind(CoreIDOf(node));
        }

        unsafe internal static uint CoreIDOf(viz.Node* node)
        {
            if (node == null || node->m_entity == null)
                return 0u;
            return Entity.CoreIDOf(node->m_entity);
        }

        /// <summary>
        /// Name of the node.
        /// </summary>
        unsafe public string Name
        {
            get
            {
                if (!IsValid)
                    return string.Empty;
                var result = m_node->GetName();
                GC.KeepAlive(this);
                return result;
            }
            set { SetName(value); }
        }

        /// <summary>
        /// Bounding box of the node and its descendants in world coordinates.
        /// </summary>
        unsafe public BoundingBox3 BoundingBox
        {
            get
            {
                if (!IsValid)
                    return BoundingBox3.Empty;
                var result = new BoundingBox3(m_node->GetWorldBoundingBox());
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Bounding box of the node and its descendants in the node's own coordinates, without
        /// its transform.
        /// </summary>
        unsafe public BoundingBox3 RawBoundingBox
        {
            get
            {
                if (!IsValid)
                    return BoundingBox3.Empty;
                var result = new BoundingBox3(m_node->GetRawBoundingBox());
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Geometry property of the node: surface area, volume, centre of volume and triangle
        /// count of the node and its descendants.
        /// </summary>
        unsafe public NodeGeometryProperty GeometryProperty
        {
            get
            {
                if (!IsValid)
                    return new NodeGeometryProperty();
                var result = new NodeGeometryProperty();
                result.SurfaceArea = m_node->GetAllChildrenSurfaceArea();
                result.Volume = m_node->GetAllChildrenVolume();
                var box = BoundingBox;
                result.CenterOfVolume = box.IsValid ? box.Center : Vector3.Zero;
                result.TriangleCount = m_node->GetAllChildrenTriangleCount();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Returns the attributes of the node, in the order they were added.
        /// </summary>
        unsafe public List<NodeAttribute> GetAttributes()
        {
            var attributes = new List<NodeAttribute>();
            if (!IsValid)
                return attributes;
            foreach (var a in m_node->Data.Attributes)
                attributes.Add(new NodeAttribute { Category = a.Category, Name = a.Name, Value = a.Value });
            GC.KeepAlive(this);
            return attributes;
        }

        /// <summary>
        /// Adds an attribute, or replaces the value of the attribute with the same category and
        /// name.
        /// </summary>
        unsafe public void AddAttribute(string category, string name, string value)
        {
            if (!IsValid || string.IsNullOrEmpty(name))
                return;
            m_node->Data.SetAttribute(category, name, value);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Removes the attribute with the given category and name. Returns false when there was
        /// none.
        /// </summary>
        unsafe public bool RemoveAttribute(string category, string name)
        {
            if (!IsValid)
                return false;
            var result = m_node->Data.RemoveAttribute(category, name);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The ID that identifies this node in queries.
        /// </summary>
        unsafe public QueryID QueryID
        {
            get { return new QueryID(EntityID, Index); }
        }
    }
}

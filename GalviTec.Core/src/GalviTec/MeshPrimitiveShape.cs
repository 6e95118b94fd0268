using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// A primitive given directly as triangles. The vertices keep their own colours and positions:
    /// only <see cref="PrimitiveShapeBase.TransformMatrix"/> is applied, not the colour or the axis anchors.
    /// </summary>
    public class MeshPrimitiveShape : PrimitiveShapeBase
    {
        List<ColorMeshVertex> m_vertices;
        List<ushort> m_indices;

        /// <summary>
        /// Initializes a new mesh primitive from copies of <paramref name="vertices"/> and <paramref name="indices"/>.
        /// </summary>
        /// <param name="vertices">The vertices.</param>
        /// <param name="indices">Three indices per triangle, each below the vertex count.</param>
        public MeshPrimitiveShape(List<ColorMeshVertex> vertices, List<ushort> indices)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException("vertices");
            }
            if (indices == null)
            {
                throw new ArgumentNullException("indices");
            }

            m_vertices = new List<ColorMeshVertex>(vertices);
            m_indices = new List<ushort>(indices);

            // Checked on copies, so the caller's lists can change afterwards without effect.
            if (m_vertices.Count > UInt16.MaxValue + 1)
            {
                throw new ArgumentOutOfRangeException("vertices", "A mesh primitive can have at most 65536 vertices.");
            }
            if (m_indices.Count % 3 != 0)
            {
                throw new ArgumentException("The index count must be a multiple of 3.", "indices");
            }
            foreach (ushort index in m_indices)
            {
                if (index >= m_vertices.Count)
                {
                    throw new ArgumentOutOfRangeException("indices", "Every index must be less than the vertex count.");
                }
            }
        }

        /// <summary>
        /// Creates the native mesh primitive with a copy of this shape's vertices and indices.
        /// </summary>
        protected override unsafe std.ack* CreateNative(std.ack* p0)
        {
            viz.MeshPrimitive* primitive = viz.PrimitiveBase.New<viz.MeshPrimitive>(viz.PrimitiveType.Mesh);
            FillNative(&primitive->header);
            viz.ColorMeshBuffer* mesh = viz.ColorMeshBuffer.Create(m_vertices.Count, m_indices.Count);
            for (int i = 0; i < m_vertices.Count; i++)
            {
                m_vertices[i].ToNative(mesh->vertices + i);
            }
            for (int i = 0; i < m_indices.Count; i++)
            {
                mesh->indices[i] = m_indices[i];
            }
            primitive->mesh = mesh;
            // The header is the first member, so its address is the primitive's.
            p0->_Myptr = &primitive->header;
            return p0;
        }
    }
}

using System;

namespace GalviTec
{
    public partial class Node
    {
        /// <summary>
        /// Gets the node's own triangles (not those of its children) in world coordinates: transformed by
        /// the node's world transform, and coloured with its custom colour and alpha where it has them.
        /// An invalid node or a node without mesh gives an empty mesh.
        /// </summary>
        public unsafe TriangleMesh<ColorMeshVertex> GetTransformedColorTriangleMesh()
        {
            var result = new TriangleMesh<ColorMeshVertex>();
            if (!IsValid)
                return result;

            Matrix4 world = new Matrix4(m_node->GetTransformMatrix());
            bool hasCustomColor = m_node->HasCustomColor();
            viz.aar customColor = m_node->m_customColor;
            float customAlpha = m_node->m_customAlpha;

            int count = m_node->GetMeshBufferCount();
            for (int i = 0; i < count; i++)
            {
                viz.ColorTriangleMesh nativeMesh = default;
                nativeMesh.m_buffer = m_node->GetMeshBuffer(i);
                TriangleMesh<ColorMeshVertex> mesh = TriangleMesh<ColorMeshVertex>.FromNativeColorTriangleMesh(&nativeMesh);
                mesh.Transform(world);

                if (hasCustomColor || customAlpha >= 0)
                {
                    var vertices = mesh.Vertices;
                    for (int v = 0; v < vertices.Count; v++)
                    {
                        ColorMeshVertex vertex = vertices[v];
                        Color4 color = vertex.Color;
                        if (hasCustomColor)
                        {
                            color.R = customColor.R;
                            color.G = customColor.G;
                            color.B = customColor.B;
                        }
                        if (customAlpha >= 0)
                            color.A = customAlpha;
                        vertex.Color = color;
                        vertices[v] = vertex;
                    }
                }

                result.Merge(mesh);
            }

            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Copies a colour mesh into a new native buffer (owned by the caller or the node it is given to).
        /// </summary>
        internal static unsafe viz.ColorMeshBuffer* CopyToNative(TriangleMesh<ColorMeshVertex> mesh)
        {
            var vertices = mesh.Vertices;
            var indices = mesh.Indices;
            viz.ColorMeshBuffer* buffer = viz.ColorMeshBuffer.Create(vertices.Count, indices.Count);
            for (int i = 0; i < vertices.Count; i++)
                vertices[i].ToNative(buffer->vertices + i);
            for (int i = 0; i < indices.Count; i++)
                buffer->indices[i] = indices[i];
            return buffer;
        }
    }
}

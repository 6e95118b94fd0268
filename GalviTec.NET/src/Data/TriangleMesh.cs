using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A coloured triangle mesh as the control library hands it to hosts. It holds the core's
    /// <see cref="GalviTec.TriangleMesh{T}"/> of <see cref="ColorMeshVertex"/> (vertices with
    /// position, normal and colour; 16-bit indices, three per triangle).
    /// </summary>
    public class TriangleMesh
    {
        /// <summary>
        /// The wrapped core mesh; null for an empty wrapper.
        /// </summary>
        internal TriangleMesh<ColorMeshVertex> _mesh;

        internal TriangleMesh(TriangleMesh<ColorMeshVertex> mesh)
        {
            _mesh = mesh;
        }

        /// <summary>
        /// True when there is no mesh or it has no triangles.
        /// </summary>
        public bool IsEmpty
        {
            get { return _mesh == null || _mesh.IsEmpty; }
        }

        /// <summary>
        /// The vertices (position, normal, colour) of the core mesh; an empty list for an empty
        /// wrapper.
        /// </summary>
        public List<ColorMeshVertex> Vertices
        {
            get { return _mesh != null ? _mesh.Vertices : new List<ColorMeshVertex>(); }
        }

        /// <summary>
        /// Vertex indices, three per triangle; an empty list for an empty wrapper.
        /// </summary>
        public List<ushort> Indices
        {
            get { return _mesh != null ? _mesh.Indices : new List<ushort>(); }
        }

        /// <summary>
        /// Number of vertices; 0 for an empty wrapper.
        /// </summary>
        public int VertexCount
        {
            get { return _mesh != null ? _mesh.Vertices.Count : 0; }
        }

        /// <summary>
        /// Number of triangles (indices / 3); 0 for an empty wrapper.
        /// </summary>
        public int TriangleCount
        {
            get { return _mesh != null ? _mesh.Indices.Count / 3 : 0; }
        }

        /// <summary>
        /// Bounds of the vertices; the default box for an empty wrapper.
        /// </summary>
        public BoundBox3D GetBoundBox()
        {
            return _mesh != null ? new BoundBox3D(_mesh.BoundingBox) : new BoundBox3D();
        }
    }
}

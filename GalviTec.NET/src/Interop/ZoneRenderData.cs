using System.Collections.Generic;
using GalviTec.NET.Utility.Zone;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// What ZONE_PrepareRender computes for one zone, so that the geometry can be built off the
    /// render lock and the shapes created afterwards in one edit.
    /// </summary>
    internal class ZoneRenderData
    {
        /// <summary>
        /// The zone the shapes belong to; the created shapes are added to its Shapes list.
        /// </summary>
        public ZoneEntry Entry;

        /// <summary>
        /// Feature edges of the zone mesh, in world coordinates.
        /// </summary>
        public List<LineSegment3> Segments = new List<LineSegment3>();

        public Color4 LineColor;

        public float Thickness;

        public bool DepthTest;

        /// <summary>
        /// Face meshes, split into chunks that fit the 16-bit index range. Empty when faces are hidden.
        /// </summary>
        public List<TriangleMesh<ColorMeshVertex>> FaceMeshes = new List<TriangleMesh<ColorMeshVertex>>();
    }
}

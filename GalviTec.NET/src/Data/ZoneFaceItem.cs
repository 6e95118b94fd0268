namespace GalviTec.NET.Data
{
    /// <summary>
    /// One planar face group of a zone: its position in the zone's face list, name, plane
    /// (normal and distance), centre, area, triangle count and index of the plane it lies on.
    /// </summary>
    public class ZoneFaceItem
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public Vector3D Normal { get; set; }
        /// <summary>Signed distance term of the face's plane.</summary>
        public float PlaneDistance { get; set; }
        public Vector3D Center { get; set; }
        public double Area { get; set; }
        public int TriangleCount { get; set; }
        public int PlaneIndex { get; set; }
    }
}

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A pair of faces of two zones that face each other: how far from exactly opposite they are,
    /// their gap, the area where they overlap, their normals and sizes, and the centre of the
    /// overlap.
    /// </summary>
    public class ZoneFacingFace
    {
        /// <summary>Deviation from 180 degrees between the two normals.</summary>
        public double AngleErrorDegree { get; set; }
        /// <summary>Gap between the faces along the first face's normal.</summary>
        public double Distance { get; set; }
        /// <summary>Overlap area (mm²).</summary>
        public double OverlapArea { get; set; }
        public Vector3D NormalA { get; set; }
        public Vector3D NormalB { get; set; }
        /// <summary>Centre of the overlap.</summary>
        public Vector3D Center { get; set; }
        /// <summary>Area of the first zone's face.</summary>
        public double AreaA { get; set; }
        /// <summary>Area of the second zone's face.</summary>
        public double AreaB { get; set; }
    }
}

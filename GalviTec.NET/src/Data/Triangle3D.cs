namespace GalviTec.NET.Data
{
    /// <summary>
    /// A triangle given by its three corners in world coordinates.
    /// </summary>
    public class Triangle3D
    {
        public Vertex3D Point1 { get; set; }
        public Vertex3D Point2 { get; set; }
        public Vertex3D Point3 { get; set; }

        public Triangle3D()
        {
            Point1 = new Vertex3D();
            Point2 = new Vertex3D();
            Point3 = new Vertex3D();
        }

        public Triangle3D(Vertex3D point1, Vertex3D point2, Vertex3D point3)
        {
            Point1 = point1;
            Point2 = point2;
            Point3 = point3;
        }

        /// <summary>
        /// The core's triangle; the core rejects coincident corners (ArgumentException).
        /// </summary>
        public Triangle3 ToTriangle3()
        {
            return new Triangle3((Point1 ?? new Vertex3D()).ToVector3(), (Point2 ?? new Vertex3D()).ToVector3(), (Point3 ?? new Vertex3D()).ToVector3());
        }
    }
}

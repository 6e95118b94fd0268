namespace GalviTec.NET.Data
{
    /// <summary>
    /// A circle in space: centre, normal of its plane and radius.
    /// </summary>
    public class CircleData
    {
        public Vertex3D Center { get; set; }
        public Vector3D Normal { get; set; }
        public float Radius { get; set; }

        public CircleData()
        {
            Center = new Vertex3D();
            Normal = new Vector3D(0f, 0f, 1f);
        }

        public CircleData(Vertex3D center, Vector3D normal, float radius)
        {
            Center = center;
            Normal = normal;
            Radius = radius;
        }

        internal CircleData(Circle3 circle)
        {
            Center = new Vertex3D(circle.Center);
            Normal = new Vector3D(circle.Normal);
            Radius = circle.Radius;
        }

        /// <summary>
        /// The core's circle with the same values.
        /// </summary>
        public Circle3 ToCircle3()
        {
            return new Circle3((Center ?? new Vertex3D()).ToVector3(), (Normal ?? new Vector3D(0f, 0f, 1f)).ToVector3(), Radius);
        }
    }
}

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A half-line from <see cref="Origin"/> along <see cref="Direction"/>.
    /// </summary>
    public class Ray3D
    {
        public Vertex3D Origin { get; set; }
        public Vector3D Direction { get; set; }

        public Ray3D()
        {
            Origin = new Vertex3D();
            Direction = new Vector3D(0f, 0f, 1f);
        }

        public Ray3D(Vertex3D origin, Vector3D direction)
        {
            Origin = origin;
            Direction = direction;
        }

        /// <summary>
        /// The core's ray; the core normalises the direction and rejects a zero one
        /// (ArgumentException).
        /// </summary>
        public Ray3 ToRay3()
        {
            Vertex3D o = Origin ?? new Vertex3D();
            Vector3D d = Direction ?? new Vector3D();
            return new Ray3(o.ToVector3(), d.ToVector3());
        }
    }
}

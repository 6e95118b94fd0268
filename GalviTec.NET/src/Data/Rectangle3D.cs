namespace GalviTec.NET.Data
{
    /// <summary>
    /// A rectangle in space: its centre, the directions of its two sides (U along the width, V
    /// along the height) and its width and height.
    /// </summary>
    public class Rectangle3D
    {
        public Vertex3D Center { get; set; }
        public Vector3D UAxis { get; set; }
        public Vector3D VAxis { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        /// <summary>
        /// A zero-size rectangle at the origin in the XY plane.
        /// </summary>
        public Rectangle3D()
        {
            Center = new Vertex3D();
            UAxis = new Vector3D(1f, 0f, 0f);
            VAxis = new Vector3D(0f, 1f, 0f);
        }

        public Rectangle3D(Vertex3D center, Vector3D uAxis, Vector3D vAxis, float width, float height)
        {
            Center = center;
            UAxis = uAxis;
            VAxis = vAxis;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The core's rectangle with the same centre, axes and size.
        /// </summary>
        public Rectangle3 ToRectangle3()
        {
            return new Rectangle3((Center ?? new Vertex3D()).ToVector3(), (UAxis ?? new Vector3D(1f, 0f, 0f)).ToVector3(),
                (VAxis ?? new Vector3D(0f, 1f, 0f)).ToVector3(), Width, Height);
        }
    }
}

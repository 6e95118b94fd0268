using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a rectangle in 3D space: a centre, two in-plane axis directions and the side lengths along them.
    /// </summary>
    public struct Rectangle3 : IEquatable<Rectangle3>
    {
        #region Fields
        public Vector3 Center;
        public Vector3 UAxis;
        public Vector3 VAxis;
        public float Width;
        public float Height;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Rectangle3"/> struct from a native <see cref="viz.Rectangle3"/> pointer.
        /// </summary>
        unsafe internal Rectangle3(viz.Rectangle3* r)
        {
            Center = new Vector3(&r->center);
            UAxis = new Vector3(&r->uAxis);
            VAxis = new Vector3(&r->vAxis);
            Width = r->width;
            Height = r->height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Rectangle3"/> struct.
        /// </summary>
        /// <param name="center">The centre of the rectangle.</param>
        /// <param name="uAxis">The direction of the width; it is normalized.</param>
        /// <param name="vAxis">The direction of the height; it is normalized.</param>
        /// <param name="width">The side length along <paramref name="uAxis"/>, greater than zero.</param>
        /// <param name="height">The side length along <paramref name="vAxis"/>, greater than zero.</param>
        public Rectangle3(Vector3 center, Vector3 uAxis, Vector3 vAxis, float width, float height)
        {
            Center = center;
            UAxis = uAxis.Normalized();
            VAxis = vAxis.Normalized();
            Width = width;
            Height = height;

            if (UAxis == Vector3.Zero || VAxis == Vector3.Zero)
                throw new ArgumentException("Axis vectors cannot be zero.");
            if (Width <= 0 || Height <= 0)
                throw new ArgumentException("Width and height must be greater than zero.");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether both axes have unit length and both sides are longer than zero.
        /// </summary>
        public bool IsValid
        {
            get { return UAxis.IsNormalized && VAxis.IsNormalized && Width > 0 && Height > 0; }
        }

        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3}, {4})", Center, UAxis, VAxis, Width, Height);
        }
        #endregion

        #region Equals
        /// <summary>
        /// Determines whether the specified System.Object is the same type and value as the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
            obj != null &&
            obj.GetType() == typeof(Rectangle3) &&
            this == (Rectangle3)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Rectangle3"/> has the same value as the current one.
        /// </summary>
        public bool Equals(Rectangle3 r)
        {
            return this == r;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="Rectangle3"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return Center.GetHashCode() ^ (UAxis.GetHashCode() << 2) ^ (VAxis.GetHashCode() >> 2) ^ Width.GetHashCode() ^ (Height.GetHashCode() << 4);
        }

        /// <summary>
        /// Indicates whether two rectangles are exactly equal.
        /// </summary>
        public static bool operator ==(Rectangle3 r1, Rectangle3 r2)
        {
            return
                r1.Center == r2.Center &&
                r1.UAxis == r2.UAxis &&
                r1.VAxis == r2.VAxis &&
                r1.Width == r2.Width &&
                r1.Height == r2.Height;
        }

        /// <summary>
        /// Indicates whether two rectangles differ.
        /// </summary>
        public static bool operator !=(Rectangle3 r1, Rectangle3 r2)
        {
            return !(r1 == r2);
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Writes this rectangle into the caller's native <see cref="viz.Rectangle3"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.Rectangle3* ToNative(viz.Rectangle3* a)
        {
            Center.ToNative(&a->center);
            UAxis.ToNative(&a->uAxis);
            VAxis.ToNative(&a->vAxis);
            a->width = Width;
            a->height = Height;
            return a;
        }
        #endregion
    }
}

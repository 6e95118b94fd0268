using System;
using System.Globalization;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A 3D point in world coordinates (or, where a method says so, in screen coordinates with the
    /// depth in Z).
    /// </summary>
    public class Vertex3D
    {
        /// <summary>X coordinate.</summary>
        public float X { get; set; }
        /// <summary>Y coordinate.</summary>
        public float Y { get; set; }
        /// <summary>Z coordinate.</summary>
        public float Z { get; set; }

        #region Ctors

        /// <summary>
        /// The origin.
        /// </summary>
        public Vertex3D()
        {
        }

        public Vertex3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Each coordinate is narrowed to float.
        /// </summary>
        public Vertex3D(double x, double y, double z)
        {
            X = (float)x;
            Y = (float)y;
            Z = (float)z;
        }

        /// <summary>
        /// Coordinates given as text; text that is not a number gives 0.
        /// </summary>
        public Vertex3D(string x, string y, string z)
        {
            X = Vector3D.ParseComponent(x);
            Y = Vector3D.ParseComponent(y);
            Z = Vector3D.ParseComponent(z);
        }

        public Vertex3D(Vector3 v)
        {
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        /// <summary>
        /// A copy of <paramref name="v"/>; null gives the origin.
        /// </summary>
        public Vertex3D(Vertex3D v)
        {
            if (v == null) return;
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        #endregion

        /// <summary>
        /// The vector from <paramref name="b"/> to <paramref name="a"/>.
        /// </summary>
        public static Vector3D operator -(Vertex3D a, Vertex3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        /// <summary>
        /// The point <paramref name="a"/> moved by <paramref name="v"/>.
        /// </summary>
        public static Vertex3D operator +(Vertex3D a, Vector3D v)
        {
            return new Vertex3D(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
        }

        /// <summary>
        /// The core's value type with the same coordinates.
        /// </summary>
        public Vector3 ToVector3()
        {
            return new Vector3(X, Y, Z);
        }

        /// <summary>
        /// Reads the point as a vector from the origin and scales it to length 1 in place. The
        /// origin stays where it is.
        /// </summary>
        public void Normalize()
        {
            double len = Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);
            if (len <= 0.0) return;
            X = (float)(X / len);
            Y = (float)(Y / len);
            Z = (float)(Z / len);
        }

        /// <summary>
        /// Distance between two points.
        /// </summary>
        public float Distance(Vertex3D other)
        {
            if (other == null) return (float)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);
            double dx = (double)X - other.X, dy = (double)Y - other.Y, dz = (double)Z - other.Z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
        }
    }
}

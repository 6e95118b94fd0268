using System;
using System.Globalization;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A 3D vector (a direction or an offset) that the control library hands to hosts in place of
    /// the core's <see cref="GalviTec.Vector3"/>.
    /// </summary>
    public class Vector3D
    {
        /// <summary>X component.</summary>
        public float X { get; set; }
        /// <summary>Y component.</summary>
        public float Y { get; set; }
        /// <summary>Z component.</summary>
        public float Z { get; set; }

        #region Ctors

        /// <summary>
        /// The zero vector.
        /// </summary>
        public Vector3D()
        {
        }

        public Vector3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Each component is narrowed to float.
        /// </summary>
        public Vector3D(double x, double y, double z)
        {
            X = (float)x;
            Y = (float)y;
            Z = (float)z;
        }

        /// <summary>
        /// Components given as text, e.g. values formatted with "0.00". Text that is not a number
        /// gives 0 for that component.
        /// </summary>
        public Vector3D(string x, string y, string z)
        {
            X = ParseComponent(x);
            Y = ParseComponent(y);
            Z = ParseComponent(z);
        }

        public Vector3D(Vector3 v)
        {
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        /// <summary>
        /// A copy of <paramref name="v"/>; null gives the zero vector.
        /// </summary>
        public Vector3D(Vector3D v)
        {
            if (v == null) return;
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        /// <summary>
        /// The vector from the origin to the point <paramref name="v"/>; null gives the zero
        /// vector.
        /// </summary>
        public Vector3D(Vertex3D v)
        {
            if (v == null) return;
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        #endregion

        #region Operators

        public static Vector3D operator +(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3D operator -(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vector3D operator -(Vector3D a)
        {
            return new Vector3D(-a.X, -a.Y, -a.Z);
        }

        public static Vector3D operator *(Vector3D a, float f)
        {
            return new Vector3D(a.X * f, a.Y * f, a.Z * f);
        }

        public static Vector3D operator *(float f, Vector3D a)
        {
            return new Vector3D(a.X * f, a.Y * f, a.Z * f);
        }

        public static Vector3D operator /(Vector3D a, float f)
        {
            return new Vector3D(a.X / f, a.Y / f, a.Z / f);
        }

        #endregion

        /// <summary>
        /// The vector from the origin to <paramref name="v"/>; null gives the zero vector.
        /// </summary>
        public static Vector3D FromVertex3D(Vertex3D v)
        {
            return v == null ? new Vector3D() : new Vector3D(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// The core's value type with the same components.
        /// </summary>
        public Vector3 ToVector3()
        {
            return new Vector3(X, Y, Z);
        }

        /// <summary>
        /// A point at the tip of this vector.
        /// </summary>
        public Vertex3D ToVertex3D()
        {
            return new Vertex3D(X, Y, Z);
        }

        /// <summary>
        /// Length (magnitude); the squares are summed in double.
        /// </summary>
        public float Length()
        {
            return (float)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);
        }

        /// <summary>
        /// True when all three components are exactly 0.
        /// </summary>
        public bool IsZero()
        {
            return X == 0f && Y == 0f && Z == 0f;
        }

        /// <summary>
        /// Scales this vector to length 1 in place. The zero vector stays zero.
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
        /// A unit-length copy; this vector is left unchanged. The zero vector gives zero.
        /// </summary>
        public Vector3D GetNormalized()
        {
            var v = new Vector3D(this);
            v.Normalize();
            return v;
        }

        /// <summary>
        /// Distance between the tips of the two vectors (both read as points).
        /// </summary>
        public float Distance(Vector3D other)
        {
            if (other == null) return Length();
            double dx = (double)X - other.X, dy = (double)Y - other.Y, dz = (double)Z - other.Z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
        }

        internal static float ParseComponent(string s)
        {
            float f;
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out f)) return f;
            return 0f;
        }
    }
}

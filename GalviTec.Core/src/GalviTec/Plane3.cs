using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a plane A*x + B*y + C*z + D = 0.
    /// </summary>
    public struct Plane3 : IEquatable<Plane3>
    {
        #region Fields
        public float A;
        public float B;
        public float C;
        public float D;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct from its coefficients.
        /// </summary>
        public Plane3(float a, float b, float c, float d)
        {
            A = a;
            B = b;
            C = c;
            D = d;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Plane3"/> struct through <paramref name="point"/> with the given normal.
        /// </summary>
        /// <param name="point">A point on the plane.</param>
        /// <param name="normal">The plane normal; it is normalized and must not be zero.</param>
        public Plane3(Vector3 point, Vector3 normal)
        {
            Vector3 n = normal.Normalized();
            if (n == Vector3.Zero)
                throw new ArgumentException("Normal vector cannot be zero.", "normal");

            // For example, point (0, 0, 5) with normal (0, 0, 2) gives z - 5 = 0.
            A = n.X;
            B = n.Y;
            C = n.Z;
            D = -n.Dot(point);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the normal (A, B, C) of the plane, as stored.
        /// </summary>
        public Vector3 Normal
        {
            get { return new Vector3(A, B, C); }
        }

        /// <summary>
        /// Gets whether the plane has a non-zero normal.
        /// </summary>
        public bool IsValid
        {
            get { return A != 0 || B != 0 || C != 0; }
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", A, B, C, D);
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
            obj.GetType() == typeof(Plane3) &&
            this == (Plane3)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Plane3"/> has the same coefficients as the current one.
        /// </summary>
        public bool Equals(Plane3 p)
        {
            return this == p;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="Plane3"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return A.GetHashCode() ^ (B.GetHashCode() << 2) ^ (C.GetHashCode() >> 2) ^ (D.GetHashCode() << 4);
        }

        /// <summary>
        /// Indicates whether two planes have exactly the same coefficients.
        /// </summary>
        public static bool operator ==(Plane3 p1, Plane3 p2)
        {
            return p1.A == p2.A && p1.B == p2.B && p1.C == p2.C && p1.D == p2.D;
        }

        /// <summary>
        /// Indicates whether two planes differ.
        /// </summary>
        public static bool operator !=(Plane3 p1, Plane3 p2)
        {
            return !(p1 == p2);
        }
        #endregion
    }
}

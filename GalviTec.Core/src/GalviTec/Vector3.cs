using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a three-dimensional vector.
    /// </summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        #region Fields
        public float X;
        public float Y;
        public float Z;
        private static Vector3 m_zero;
        private static Vector3 m_minValue;
        private static Vector3 m_maxValue;
        private static Vector3 m_unitX;
        private static Vector3 m_unitY;
        private static Vector3 m_unitZ;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> struct from a native <see cref="viz.Vector3"/> pointer.
        /// </summary>
        /// <param name="v">A pointer to a native <see cref="viz.Vector3"/> value.</param>
        unsafe internal Vector3(viz.Vector3* v)
        {
            X = v->X;
            Y = v->Y;
            Z = v->Z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> struct from a native <see cref="viz.Vector3"/> value.
        /// </summary>
        /// <param name="v">A native <see cref="viz.Vector3"/> value.</param>
        internal Vector3(viz.Vector3 v)
        {
            X = v.X;
            Y = v.Y;
            Z = v.Z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> struct from a native mesh vertex component.
        /// </summary>
        /// <param name="v">A pointer to a native <see cref="viz.qn"/> value.</param>
        unsafe internal Vector3(viz.qn* v)
        {
            X = v->x;
            Y = v->y;
            Z = v->z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> struct from a native double-precision vector.
        /// </summary>
        /// <param name="v">A pointer to a native <see cref="viz.Vector3d"/> value.</param>
        unsafe internal Vector3(viz.Vector3d* v)
        {
            // Each double is narrowed to float, so values beyond about 7 significant digits are
            // rounded.
            X = (float)v->x;
            Y = (float)v->y;
            Z = (float)v->z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> struct from the specified X, Y and Z components.
        /// </summary>
        /// <param name="x">The X-axis component of the vector.</param>
        /// <param name="y">The Y-axis component of the vector.</param>
        /// <param name="z">The Z-axis component of the vector.</param>
        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        #endregion

        #region Length
        /// <summary>
        /// Gets the length (magnitude) of the vector.
        /// </summary>
        public float Length
        {
            get
            {
                // Summed in double so that large components do not overflow before the square
                // root. For (2, 3, 6) the result is 7.
                return (float)Math.Sqrt((double)X * X + (double)Y * Y + (double)Z * Z);
            }
        }

        /// <summary>
        /// Gets the squared length (magnitude) of the vector.
        /// </summary>
        public float SquaredLength
        {
            get { return (float)((double)X * X + (double)Y * Y + (double)Z * Z); }
        }

        /// <summary>
        /// Gets whether the vector has unit length, within a tolerance of 1e-5.
        /// </summary>
        public bool IsNormalized
        {
            get
            {
                // The zero vector is never normalized. (0, 0, 1) is; (0, 0, 2) is not.
                return Math.Abs(SquaredLength - 1.0f) <= 1e-05f;
            }
        }
        #endregion

        #region this
        /// <summary>
        /// Gets or sets the component at the specified index (0 for X, 1 for Y, 2 for Z).
        /// </summary>
        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    default: throw new ArgumentOutOfRangeException("index");
                }
            }
            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    case 2: Z = value; break;
                    default: throw new ArgumentOutOfRangeException("index");
                }
            }
        }
        #endregion

        #region Operations
        /// <summary>
        /// Scales this vector to unit length in place. A vector of length at or below 1e-5 becomes zero.
        /// </summary>
        public void Normalize()
        {
            float length = Length;
            if (length > 1e-05f)
            {
                X /= length;
                Y /= length;
                Z /= length;
            }
            else
            {
                X = 0;
                Y = 0;
                Z = 0;
            }
        }

        /// <summary>
        /// Returns this vector scaled to unit length. A vector of length at or below 1e-5 gives zero.
        /// </summary>
        public Vector3 Normalized()
        {
            Vector3 result = this;
            result.Normalize();
            return result;
        }

        /// <summary>
        /// Returns the dot product of this vector and <paramref name="v"/>.
        /// </summary>
        public float Dot(Vector3 v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        /// <summary>
        /// Returns the cross product of this vector and <paramref name="v"/> (right-handed).
        /// </summary>
        public Vector3 Cross(Vector3 v)
        {
            // For example, UnitX.Cross(UnitY) is UnitZ.
            Vector3 result;
            result.X = Y * v.Z - Z * v.Y;
            result.Y = Z * v.X - X * v.Z;
            result.Z = X * v.Y - Y * v.X;
            return result;
        }

        /// <summary>
        /// Returns the angle, in radians from 0 to pi, between this vector and <paramref name="v"/>.
        /// </summary>
        public float AngleTo(Vector3 v)
        {
            double lengths = (double)Length * v.Length;
            // With a zero vector there is no direction to compare, and the angle is 0.
            if (lengths <= 1e-12)
                return 0.0f;
            double cos = Dot(v) / lengths;
            // Rounding can push the cosine just outside [-1, 1], where Acos gives NaN.
            if (cos > 1.0) cos = 1.0;
            else if (cos < -1.0) cos = -1.0;
            return (float)Math.Acos(cos);
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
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
            obj.GetType() == typeof(Vector3) &&
            this == (Vector3)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="GalviTec.Vector3"/> has the same value as the current one.
        /// </summary>
        public bool Equals(Vector3 v)
        {
            return this == v;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="GalviTec.Vector3"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Indicates whether first <see cref="GalviTec.Vector3"/> is equal to second <see cref="GalviTec.Vector3"/>.
        /// </summary>
        public static bool operator ==(Vector3 v1, Vector3 v2)
        {
            // Exact float comparison with no tolerance.
            return
                v1.X == v2.X &&
                v1.Y == v2.Y &&
                v1.Z == v2.Z;
        }

        /// <summary>
        /// Indicates whether first <see cref="GalviTec.Vector3"/> is not equal to second <see cref="GalviTec.Vector3"/>.
        /// </summary>
        public static bool operator !=(Vector3 v1, Vector3 v2)
        {
            return !(v1 == v2);
        }
        #endregion

        #region Arithmetic
        /// <summary>
        /// Adds two <see cref="GalviTec.Vector3"/>.
        /// </summary>
        public static Vector3 operator +(Vector3 v1, Vector3 v2)
        {
            Vector3 result;
            result.X = v1.X + v2.X;
            result.Y = v1.Y + v2.Y;
            result.Z = v1.Z + v2.Z;
            return result;
        }

        /// <summary>
        /// Reverses the direction of a <see cref="GalviTec.Vector3"/>.
        /// </summary>
        public static Vector3 operator -(Vector3 v)
        {
            Vector3 result;
            result.X = -v.X;
            result.Y = -v.Y;
            result.Z = -v.Z;
            return result;
        }

        /// <summary>
        /// Subtracts a <see cref="GalviTec.Vector3"/> from a <see cref="GalviTec.Vector3"/>.
        /// </summary>
        public static Vector3 operator -(Vector3 v1, Vector3 v2)
        {
            Vector3 result;
            result.X = v1.X - v2.X;
            result.Y = v1.Y - v2.Y;
            result.Z = v1.Z - v2.Z;
            return result;
        }

        /// <summary>
        /// Multiplies a <see cref="GalviTec.Vector3"/> by a scalar.
        /// </summary>
        public static Vector3 operator *(Vector3 v, float f)
        {
            Vector3 result;
            result.X = v.X * f;
            result.Y = v.Y * f;
            result.Z = v.Z * f;
            return result;
        }

        /// <summary>
        /// Multiplies a <see cref="GalviTec.Vector3"/> by a scalar.
        /// </summary>
        public static Vector3 operator *(float f, Vector3 v)
        {
            return v * f;
        }

        /// <summary>
        /// Divides a <see cref="GalviTec.Vector3"/> by a scalar.
        /// </summary>
        public static Vector3 operator /(Vector3 v, float f)
        {
            Vector3 result;
            // Float division never throws; dividing by 0 gives infinities or NaN.
            result.X = v.X / f;
            result.Y = v.Y / f;
            result.Z = v.Z / f;
            return result;
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Gets a zero <see cref="GalviTec.Vector3"/>, (0, 0, 0).
        /// </summary>
        public static Vector3 Zero
        {
            get { return m_zero; }
        }

        /// <summary>
        /// Gets a minimum <see cref="GalviTec.Vector3"/>, all components System.Single.MinValue.
        /// </summary>
        public static Vector3 MinValue
        {
            get { return m_minValue; }
        }

        /// <summary>
        /// Gets a maximum <see cref="GalviTec.Vector3"/>, all components System.Single.MaxValue.
        /// </summary>
        public static Vector3 MaxValue
        {
            get { return m_maxValue; }
        }

        /// <summary>
        /// Gets the unit <see cref="GalviTec.Vector3"/> along X, (1, 0, 0).
        /// </summary>
        public static Vector3 UnitX
        {
            get { return m_unitX; }
        }

        /// <summary>
        /// Gets the unit <see cref="GalviTec.Vector3"/> along Y, (0, 1, 0).
        /// </summary>
        public static Vector3 UnitY
        {
            get { return m_unitY; }
        }

        /// <summary>
        /// Gets the unit <see cref="GalviTec.Vector3"/> along Z, (0, 0, 1).
        /// </summary>
        public static Vector3 UnitZ
        {
            get { return m_unitZ; }
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Writes this vector into the caller's native <see cref="viz.Vector3"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.Vector3* ToNative(viz.Vector3* a)
        {
            a->X = X;
            a->Y = Y;
            a->Z = Z;
            return a;
        }

        /// <summary>
        /// Returns this vector as a native <see cref="viz.Vector3"/> value.
        /// </summary>
        internal viz.Vector3 ToNative()
        {
            viz.Vector3 a;
            a.X = X;
            a.Y = Y;
            a.Z = Z;
            return a;
        }
        #endregion

        static Vector3()
        {
            m_zero = new Vector3(0, 0, 0);
            m_minValue = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            m_maxValue = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            m_unitX = new Vector3(1, 0, 0);
            m_unitY = new Vector3(0, 1, 0);
            m_unitZ = new Vector3(0, 0, 1);
        }
    }
}

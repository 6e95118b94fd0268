using System;
using System.Runtime.InteropServices;

namespace GalviTec
{
    /// <summary>
    /// Represents a 4x4 transform matrix for column vectors, stored column by column: element
    /// [column * 4 + row], so the translation is at 12, 13 and 14. <c>a * b</c> applies <c>b</c> first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct Matrix4 : IEquatable<Matrix4>
    {
        #region Fields
        // Sixteen separate floats rather than a fixed-size buffer: Mono does not keep the size of a
        // fixed buffer for struct statics, so Identity would lose all but its first element. The
        // fields are sequential, so element i is at &m_0 + i.
        private float m_0, m_1, m_2, m_3, m_4, m_5, m_6, m_7, m_8, m_9, m_10, m_11, m_12, m_13, m_14, m_15;
        private static Matrix4 m_identity;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix4"/> struct from a native <see cref="viz.Matrix4"/> pointer.
        /// </summary>
        internal Matrix4(viz.Matrix4* m)
        {
            // The native block has the same element order, so the 16 values are copied index for
            // index.
            fixed (float* v = &m_0)
            {
                for (int i = 0; i < 16; i++)
                    v[i] = m->m[i];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix4"/> struct from 16 values in storage order.
        /// </summary>
        public Matrix4(
            float m0, float m1, float m2, float m3,
            float m4, float m5, float m6, float m7,
            float m8, float m9, float m10, float m11,
            float m12, float m13, float m14, float m15)
        {
            m_0 = m0; m_1 = m1; m_2 = m2; m_3 = m3;
            m_4 = m4; m_5 = m5; m_6 = m6; m_7 = m7;
            m_8 = m8; m_9 = m9; m_10 = m10; m_11 = m11;
            m_12 = m12; m_13 = m13; m_14 = m14; m_15 = m15;
        }
        #endregion

        #region this
        /// <summary>
        /// Gets or sets the element at the specified storage index (0 to 15).
        /// </summary>
        public float this[int index]
        {
            get
            {
                if (index < 0 || index > 15)
                    throw new ArgumentOutOfRangeException("index");
                fixed (float* v = &m_0)
                    return v[index];
            }
            set
            {
                if (index < 0 || index > 15)
                    throw new ArgumentOutOfRangeException("index");
                fixed (float* v = &m_0)
                    v[index] = value;
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified row and column (0 to 3 each).
        /// </summary>
        public float this[int row, int column]
        {
            get
            {
                if (row < 0 || row > 3)
                    throw new ArgumentOutOfRangeException("row");
                if (column < 0 || column > 3)
                    throw new ArgumentOutOfRangeException("column");
                fixed (float* v = &m_0)
                    return v[column * 4 + row];
            }
            set
            {
                if (row < 0 || row > 3)
                    throw new ArgumentOutOfRangeException("row");
                if (column < 0 || column > 3)
                    throw new ArgumentOutOfRangeException("column");
                fixed (float* v = &m_0)
                    v[column * 4 + row] = value;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether this matrix is exactly the identity.
        /// </summary>
        public bool IsIdentity
        {
            get { return this == m_identity; }
        }
        #endregion

        #region Operations
        /// <summary>
        /// Returns the inverse of this matrix. A singular matrix gives the identity.
        /// </summary>
        public Matrix4 Inversed()
        {
            // Cofactor expansion in double precision.
            double* m = stackalloc double[16];
            fixed (float* v = &m_0)
            {
                for (int i = 0; i < 16; i++)
                    m[i] = v[i];
            }

            double* inv = stackalloc double[16];
            inv[0] = m[5] * m[10] * m[15] - m[5] * m[11] * m[14] - m[9] * m[6] * m[15] + m[9] * m[7] * m[14] + m[13] * m[6] * m[11] - m[13] * m[7] * m[10];
            inv[4] = -m[4] * m[10] * m[15] + m[4] * m[11] * m[14] + m[8] * m[6] * m[15] - m[8] * m[7] * m[14] - m[12] * m[6] * m[11] + m[12] * m[7] * m[10];
            inv[8] = m[4] * m[9] * m[15] - m[4] * m[11] * m[13] - m[8] * m[5] * m[15] + m[8] * m[7] * m[13] + m[12] * m[5] * m[11] - m[12] * m[7] * m[9];
            inv[12] = -m[4] * m[9] * m[14] + m[4] * m[10] * m[13] + m[8] * m[5] * m[14] - m[8] * m[6] * m[13] - m[12] * m[5] * m[10] + m[12] * m[6] * m[9];
            inv[1] = -m[1] * m[10] * m[15] + m[1] * m[11] * m[14] + m[9] * m[2] * m[15] - m[9] * m[3] * m[14] - m[13] * m[2] * m[11] + m[13] * m[3] * m[10];
            inv[5] = m[0] * m[10] * m[15] - m[0] * m[11] * m[14] - m[8] * m[2] * m[15] + m[8] * m[3] * m[14] + m[12] * m[2] * m[11] - m[12] * m[3] * m[10];
            inv[9] = -m[0] * m[9] * m[15] + m[0] * m[11] * m[13] + m[8] * m[1] * m[15] - m[8] * m[3] * m[13] - m[12] * m[1] * m[11] + m[12] * m[3] * m[9];
            inv[13] = m[0] * m[9] * m[14] - m[0] * m[10] * m[13] - m[8] * m[1] * m[14] + m[8] * m[2] * m[13] + m[12] * m[1] * m[10] - m[12] * m[2] * m[9];
            inv[2] = m[1] * m[6] * m[15] - m[1] * m[7] * m[14] - m[5] * m[2] * m[15] + m[5] * m[3] * m[14] + m[13] * m[2] * m[7] - m[13] * m[3] * m[6];
            inv[6] = -m[0] * m[6] * m[15] + m[0] * m[7] * m[14] + m[4] * m[2] * m[15] - m[4] * m[3] * m[14] - m[12] * m[2] * m[7] + m[12] * m[3] * m[6];
            inv[10] = m[0] * m[5] * m[15] - m[0] * m[7] * m[13] - m[4] * m[1] * m[15] + m[4] * m[3] * m[13] + m[12] * m[1] * m[7] - m[12] * m[3] * m[5];
            inv[14] = -m[0] * m[5] * m[14] + m[0] * m[6] * m[13] + m[4] * m[1] * m[14] - m[4] * m[2] * m[13] - m[12] * m[1] * m[6] + m[12] * m[2] * m[5];
            inv[3] = -m[1] * m[6] * m[11] + m[1] * m[7] * m[10] + m[5] * m[2] * m[11] - m[5] * m[3] * m[10] - m[9] * m[2] * m[7] + m[9] * m[3] * m[6];
            inv[7] = m[0] * m[6] * m[11] - m[0] * m[7] * m[10] - m[4] * m[2] * m[11] + m[4] * m[3] * m[10] + m[8] * m[2] * m[7] - m[8] * m[3] * m[6];
            inv[11] = -m[0] * m[5] * m[11] + m[0] * m[7] * m[9] + m[4] * m[1] * m[11] - m[4] * m[3] * m[9] - m[8] * m[1] * m[7] + m[8] * m[3] * m[5];
            inv[15] = m[0] * m[5] * m[10] - m[0] * m[6] * m[9] - m[4] * m[1] * m[10] + m[4] * m[2] * m[9] + m[8] * m[1] * m[6] - m[8] * m[2] * m[5];

            double det = m[0] * inv[0] + m[1] * inv[4] + m[2] * inv[8] + m[3] * inv[12];
            if (Math.Abs(det) < 1e-30)
                return m_identity;

            Matrix4 result = default;
            for (int i = 0; i < 16; i++)
                (&result.m_0)[i] = (float)(inv[i] / det);
            return result;
        }

        /// <summary>
        /// Transforms a point (w = 1) by the matrix, dividing by the resulting w when it is not 1.
        /// </summary>
        public static Vector3 MultiplyPoint(Matrix4 matrix, Vector3 point)
        {
            float* m = &matrix.m_0;
            float x = point.X * m[0] + point.Y * m[4] + point.Z * m[8] + m[12];
            float y = point.X * m[1] + point.Y * m[5] + point.Z * m[9] + m[13];
            float z = point.X * m[2] + point.Y * m[6] + point.Z * m[10] + m[14];
            float w = point.X * m[3] + point.Y * m[7] + point.Z * m[11] + m[15];
            // Affine matrices give w = 1; a projective one is divided through, unless w is 0.
            if (w != 1.0f && w != 0.0f)
                return new Vector3(x / w, y / w, z / w);
            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Transforms a direction (w = 0) by the matrix: the translation is ignored.
        /// </summary>
        public static Vector3 MultiplyVector(Matrix4 matrix, Vector3 vector)
        {
            float* m = &matrix.m_0;
            return new Vector3(
                vector.X * m[0] + vector.Y * m[4] + vector.Z * m[8],
                vector.X * m[1] + vector.Y * m[5] + vector.Z * m[9],
                vector.X * m[2] + vector.Y * m[6] + vector.Z * m[10]);
        }
        #endregion

        #region Factories
        /// <summary>
        /// Gets the identity matrix.
        /// </summary>
        public static Matrix4 Identity
        {
            get { return m_identity; }
        }

        /// <summary>
        /// Creates a translation by <paramref name="translation"/>.
        /// </summary>
        public static Matrix4 CreateTranslation(Vector3 translation)
        {
            Matrix4 result = m_identity;
            (&result.m_0)[12] = translation.X;
            (&result.m_0)[13] = translation.Y;
            (&result.m_0)[14] = translation.Z;
            return result;
        }

        /// <summary>
        /// Creates a rotation of <paramref name="angle"/> radians about <paramref name="axis"/>
        /// (counter-clockwise when looking against the axis). A zero axis gives the identity.
        /// </summary>
        public static Matrix4 CreateRotation(Vector3 axis, float angle)
        {
            Vector3 n = axis.Normalized();
            if (n == Vector3.Zero)
                return m_identity;

            double c = Math.Cos(angle);
            double s = Math.Sin(angle);
            double t = 1.0 - c;
            double x = n.X, y = n.Y, z = n.Z;

            Matrix4 result = m_identity;
            // Rodrigues' formula, written column by column.
            (&result.m_0)[0] = (float)(t * x * x + c);
            (&result.m_0)[1] = (float)(t * x * y + s * z);
            (&result.m_0)[2] = (float)(t * x * z - s * y);
            (&result.m_0)[4] = (float)(t * x * y - s * z);
            (&result.m_0)[5] = (float)(t * y * y + c);
            (&result.m_0)[6] = (float)(t * y * z + s * x);
            (&result.m_0)[8] = (float)(t * x * z + s * y);
            (&result.m_0)[9] = (float)(t * y * z - s * x);
            (&result.m_0)[10] = (float)(t * z * z + c);
            return result;
        }

        /// <summary>
        /// Creates the shortest rotation that turns direction <paramref name="from"/> into direction <paramref name="to"/>.
        /// </summary>
        public static Matrix4 CreateRotation(Vector3 from, Vector3 to)
        {
            Vector3 a = from.Normalized();
            Vector3 b = to.Normalized();
            if (a == Vector3.Zero || b == Vector3.Zero)
                return m_identity;

            Vector3 axis = a.Cross(b);
            float angle = a.AngleTo(b);

            if (axis.Length <= 1e-06f)
            {
                // Parallel directions need no rotation. Opposite ones turn half a circle about
                // any axis at right angles to them.
                if (a.Dot(b) > 0)
                    return m_identity;
                axis = a.Cross(Vector3.UnitX);
                if (axis.Length <= 1e-06f)
                    axis = a.Cross(Vector3.UnitY);
                return CreateRotation(axis, (float)Math.PI);
            }

            return CreateRotation(axis, angle);
        }

        /// <summary>
        /// Creates a right-handed view matrix for an eye at <paramref name="eye"/> looking at <paramref name="center"/>.
        /// </summary>
        public static Matrix4 CreateLookAt(Vector3 eye, Vector3 center, Vector3 up)
        {
            Vector3 f = (center - eye).Normalized();
            Vector3 s = f.Cross(up).Normalized();
            Vector3 u = s.Cross(f);

            Matrix4 result = m_identity;
            // Rows are the camera axes; the camera looks down its -Z.
            (&result.m_0)[0] = s.X;
            (&result.m_0)[4] = s.Y;
            (&result.m_0)[8] = s.Z;
            (&result.m_0)[1] = u.X;
            (&result.m_0)[5] = u.Y;
            (&result.m_0)[9] = u.Z;
            (&result.m_0)[2] = -f.X;
            (&result.m_0)[6] = -f.Y;
            (&result.m_0)[10] = -f.Z;
            (&result.m_0)[12] = -s.Dot(eye);
            (&result.m_0)[13] = -u.Dot(eye);
            (&result.m_0)[14] = f.Dot(eye);
            return result;
        }
        #endregion

        #region Arithmetic
        /// <summary>
        /// Multiplies two matrices. The result applied to a point runs <paramref name="m2"/> first, then <paramref name="m1"/>.
        /// </summary>
        public static Matrix4 operator *(Matrix4 m1, Matrix4 m2)
        {
            Matrix4 result = default;
            for (int column = 0; column < 4; column++)
            {
                for (int row = 0; row < 4; row++)
                {
                    float sum = 0;
                    for (int k = 0; k < 4; k++)
                        sum += (&m1.m_0)[k * 4 + row] * (&m2.m_0)[column * 4 + k];
                    (&result.m_0)[column * 4 + row] = sum;
                }
            }
            return result;
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            var parts = new string[16];
            fixed (float* v = &m_0)
            {
                for (int i = 0; i < 16; i++)
                    parts[i] = v[i].ToString();
            }
            return "(" + string.Join(", ", parts) + ")";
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
            obj.GetType() == typeof(Matrix4) &&
            this == (Matrix4)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Matrix4"/> has the same value as the current one.
        /// </summary>
        public bool Equals(Matrix4 m)
        {
            return this == m;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="Matrix4"/>.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            fixed (float* v = &m_0)
            {
                for (int i = 0; i < 16; i++)
                    hash = (hash << 2) ^ (hash >> 30) ^ v[i].GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Indicates whether two matrices are exactly equal, element by element.
        /// </summary>
        public static bool operator ==(Matrix4 m1, Matrix4 m2)
        {
            for (int i = 0; i < 16; i++)
            {
                if ((&m1.m_0)[i] != (&m2.m_0)[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Indicates whether two matrices differ.
        /// </summary>
        public static bool operator !=(Matrix4 m1, Matrix4 m2)
        {
            return !(m1 == m2);
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Writes this matrix into the caller's native <see cref="viz.Matrix4"/> and returns the same pointer.
        /// </summary>
        internal viz.Matrix4* ToNative(viz.Matrix4* a)
        {
            fixed (float* v = &m_0)
            {
                for (int i = 0; i < 16; i++)
                    a->m[i] = v[i];
            }
            return a;
        }
        #endregion

        static Matrix4()
        {
            m_identity = new Matrix4(
                1, 0, 0, 0,
                0, 1, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1);
        }
    }
}

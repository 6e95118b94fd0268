using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a rotation as a quaternion (X, Y, Z vector part, W scalar part).
    /// </summary>
    public struct Quaternion : IEquatable<Quaternion>
    {
        #region Fields
        public float X;
        public float Y;
        public float Z;
        public float W;
        private static Quaternion m_identity;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Quaternion"/> struct from a native <see cref="viz.Quaternion"/> pointer.
        /// </summary>
        unsafe internal Quaternion(viz.Quaternion* q)
        {
            X = q->x;
            Y = q->y;
            Z = q->z;
            W = q->w;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Quaternion"/> struct from its four components.
        /// </summary>
        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", X, Y, Z, W);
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
            obj.GetType() == typeof(Quaternion) &&
            this == (Quaternion)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Quaternion"/> has the same value as the current one.
        /// </summary>
        public bool Equals(Quaternion q)
        {
            return this == q;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="Quaternion"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2) ^ (W.GetHashCode() << 4);
        }

        /// <summary>
        /// Indicates whether two quaternions are exactly equal, component by component.
        /// </summary>
        public static bool operator ==(Quaternion q1, Quaternion q2)
        {
            // q and -q describe the same rotation but compare unequal here.
            return q1.X == q2.X && q1.Y == q2.Y && q1.Z == q2.Z && q1.W == q2.W;
        }

        /// <summary>
        /// Indicates whether two quaternions differ.
        /// </summary>
        public static bool operator !=(Quaternion q1, Quaternion q2)
        {
            return !(q1 == q2);
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Gets the identity rotation, (0, 0, 0, 1).
        /// </summary>
        public static Quaternion Identity
        {
            get { return m_identity; }
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Writes this quaternion into the caller's native <see cref="viz.Quaternion"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.Quaternion* ToNative(viz.Quaternion* a)
        {
            a->x = X;
            a->y = Y;
            a->z = Z;
            a->w = W;
            return a;
        }
        #endregion

        static Quaternion()
        {
            m_identity = new Quaternion(0, 0, 0, 1);
        }
    }
}

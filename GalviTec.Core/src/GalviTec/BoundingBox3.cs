using System;

namespace GalviTec
{
    /// <summary>
    /// Represents an axis-aligned box in 3D space, given by its minimum and maximum corners.
    /// </summary>
    public partial struct BoundingBox3 : IEquatable<BoundingBox3>
    {
        #region Fields
        public Vector3 Min;
        public Vector3 Max;
        private static BoundingBox3 m_empty;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBox3"/> struct from a native <see cref="viz.Bounds3"/> pointer.
        /// </summary>
        unsafe internal BoundingBox3(viz.Bounds3* b)
        {
            Min = new Vector3(b->minX, b->minY, b->minZ);
            Max = new Vector3(b->maxX, b->maxY, b->maxZ);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBox3"/> struct from a native <see cref="viz.Bounds3"/> value.
        /// </summary>
        internal BoundingBox3(viz.Bounds3 b)
        {
            Min = new Vector3(b.minX, b.minY, b.minZ);
            Max = new Vector3(b.maxX, b.maxY, b.maxZ);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBox3"/> struct from a native <see cref="viz.abr"/> pointer.
        /// </summary>
        unsafe internal BoundingBox3(viz.abr* b)
        {
            Min = new Vector3(b->minX, b->minY, b->minZ);
            Max = new Vector3(b->maxX, b->maxY, b->maxZ);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBox3"/> struct from a native <see cref="viz.abr"/> value.
        /// </summary>
        internal BoundingBox3(viz.abr b)
        {
            Min = new Vector3(b.minX, b.minY, b.minZ);
            Max = new Vector3(b.maxX, b.maxY, b.maxZ);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBox3"/> struct from its two corners.
        /// </summary>
        public BoundingBox3(Vector3 min, Vector3 max)
        {
            // The corners are stored as given; a box whose Min exceeds Max on some axis is not
            // valid.
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundingBox3"/> struct from the coordinates of its two corners.
        /// </summary>
        public BoundingBox3(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
        {
            Min = new Vector3(minX, minY, minZ);
            Max = new Vector3(maxX, maxY, maxZ);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether the box is valid, that is Min is at most Max on every axis. <see cref="Empty"/> is not valid.
        /// </summary>
        public bool IsValid
        {
            get { return Min.X <= Max.X && Min.Y <= Max.Y && Min.Z <= Max.Z; }
        }

        /// <summary>
        /// Gets the centre of the box.
        /// </summary>
        public Vector3 Center
        {
            get { return (Min + Max) * 0.5f; }
        }

        /// <summary>
        /// Gets the extent of the box along X.
        /// </summary>
        public float LengthX
        {
            get { return Max.X - Min.X; }
        }

        /// <summary>
        /// Gets the extent of the box along Y.
        /// </summary>
        public float LengthY
        {
            get { return Max.Y - Min.Y; }
        }

        /// <summary>
        /// Gets the extent of the box along Z.
        /// </summary>
        public float LengthZ
        {
            get { return Max.Z - Min.Z; }
        }
        #endregion

        #region Merge
        /// <summary>
        /// Grows the box so that it contains <paramref name="point"/>.
        /// </summary>
        public void Merge(Vector3 point)
        {
            // Starting from Empty, the first point makes a box of zero size at that point.
            if (point.X < Min.X) Min.X = point.X;
            if (point.Y < Min.Y) Min.Y = point.Y;
            if (point.Z < Min.Z) Min.Z = point.Z;
            if (point.X > Max.X) Max.X = point.X;
            if (point.Y > Max.Y) Max.Y = point.Y;
            if (point.Z > Max.Z) Max.Z = point.Z;
        }

        /// <summary>
        /// Grows the box so that it contains <paramref name="box"/>. An invalid box adds nothing.
        /// </summary>
        public void Merge(BoundingBox3 box)
        {
            if (!box.IsValid)
                return;
            Merge(box.Min);
            Merge(box.Max);
        }

        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1})", Min, Max);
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
            obj.GetType() == typeof(BoundingBox3) &&
            this == (BoundingBox3)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="BoundingBox3"/> has the same value as the current one.
        /// </summary>
        public bool Equals(BoundingBox3 b)
        {
            return this == b;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="BoundingBox3"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return Min.GetHashCode() ^ (Max.GetHashCode() << 2);
        }

        /// <summary>
        /// Indicates whether two boxes have the same corners.
        /// </summary>
        public static bool operator ==(BoundingBox3 b1, BoundingBox3 b2)
        {
            return b1.Min == b2.Min && b1.Max == b2.Max;
        }

        /// <summary>
        /// Indicates whether two boxes differ.
        /// </summary>
        public static bool operator !=(BoundingBox3 b1, BoundingBox3 b2)
        {
            return !(b1 == b2);
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Gets the empty box: Min at System.Single.MaxValue and Max at System.Single.MinValue, so that any merge replaces it.
        /// </summary>
        public static BoundingBox3 Empty
        {
            get { return m_empty; }
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Writes this box into the caller's native <see cref="viz.Bounds3"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.Bounds3* ToNative(viz.Bounds3* a)
        {
            a->minX = Min.X; a->minY = Min.Y; a->minZ = Min.Z;
            a->maxX = Max.X; a->maxY = Max.Y; a->maxZ = Max.Z;
            return a;
        }

        /// <summary>
        /// Writes this box into the caller's native <see cref="viz.abr"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.abr* ToNative(viz.abr* a)
        {
            a->minX = Min.X; a->minY = Min.Y; a->minZ = Min.Z;
            a->maxX = Max.X; a->maxY = Max.Y; a->maxZ = Max.Z;
            return a;
        }
        #endregion

        static BoundingBox3()
        {
            m_empty = new BoundingBox3(Vector3.MaxValue, Vector3.MinValue);
        }
    }
}

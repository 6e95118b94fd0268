using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a line segment between two points in 3D space.
    /// </summary>
    public struct LineSegment3 : IEquatable<LineSegment3>
    {
        #region Fields
        public Vector3 Point1;
        public Vector3 Point2;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="LineSegment3"/> struct from its end points.
        /// </summary>
        public LineSegment3(Vector3 point1, Vector3 point2)
        {
            Point1 = point1;
            Point2 = point2;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the midpoint of the segment.
        /// </summary>
        public Vector3 Center
        {
            get { return (Point1 + Point2) * 0.5f; }
        }

        /// <summary>
        /// Gets the unit direction from Point1 to Point2, or zero when both points coincide.
        /// </summary>
        public Vector3 Direction
        {
            get { return (Point2 - Point1).Normalized(); }
        }

        /// <summary>
        /// Gets the length of the segment.
        /// </summary>
        public float Length
        {
            get { return (Point2 - Point1).Length; }
        }

        /// <summary>
        /// Gets the squared length of the segment.
        /// </summary>
        public float SquaredLength
        {
            get { return (Point2 - Point1).SquaredLength; }
        }

        /// <summary>
        /// Gets whether the two end points differ.
        /// </summary>
        public bool IsValid
        {
            get { return Point1 != Point2; }
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1})", Point1, Point2);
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
            obj.GetType() == typeof(LineSegment3) &&
            this == (LineSegment3)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="LineSegment3"/> has the same end points, in the same order.
        /// </summary>
        public bool Equals(LineSegment3 s)
        {
            return this == s;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="LineSegment3"/>.
        /// </summary>
        public override int GetHashCode()
        {
            // The shift makes the hash depend on point order, as equality does.
            return Point1.GetHashCode() ^ (Point2.GetHashCode() << 2);
        }

        /// <summary>
        /// Indicates whether two segments have the same end points in the same order.
        /// </summary>
        public static bool operator ==(LineSegment3 s1, LineSegment3 s2)
        {
            return s1.Point1 == s2.Point1 && s1.Point2 == s2.Point2;
        }

        /// <summary>
        /// Indicates whether two segments differ.
        /// </summary>
        public static bool operator !=(LineSegment3 s1, LineSegment3 s2)
        {
            return !(s1 == s2);
        }
        #endregion
    }
}

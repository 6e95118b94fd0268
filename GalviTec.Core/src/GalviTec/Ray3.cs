using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a ray in 3-dimensional space.
    /// </summary>
    public struct Ray3 : IEquatable<Ray3>
    {
        /// <summary>
        /// The starting point of the ray.
        /// </summary>
        public Vector3 Origin;
        /// <summary>
        /// The direction of the ray.
        /// </summary>
        public Vector3 Direction;

        /// <summary>
        /// Creates a ray from the origin and direction.
        /// </summary>
        /// <param name="origin">The starting point of the ray.</param>
        /// <param name="direction">The direction of the ray.</param>
        public Ray3(Vector3 origin, Vector3 direction)
        {
            Origin = origin;
            float length = direction.Length;
            // Lengths at or below 1e-5 count as zero. Example: (3, 0, 4) has length 5 and becomes
            // (0.6, 0, 0.8), while (1e-6, 0, 0) becomes the zero vector and is rejected below.
            Direction = length > 1e-05f ? direction / length : Vector3.Zero;

            // Throwing here means this constructor never yields a zero direction. Only
            // default(Ray3) or direct assignment to the public fields can produce one.
            if (Direction == new Vector3())
                throw new ArgumentException(message: "Direction must not be a zero vector.", paramName: nameof(direction));
        }

        /// <summary>
        /// Flag that indicates if this ray is initialized with <see cref="Ray3(Vector3, Vector3)"/> instead of created by default as 0.
        /// </summary>
        public bool IsValid => Direction.IsNormalized;

        /// <summary>
        /// Get a point along the ray at the given distance from the origin.
        /// </summary>
        /// <param name="distance">The distance to the point.</param>
        /// <returns>The point at the distance along the ray from the origin.</returns>
        public Vector3 PointAt(float distance)
        {
            // Distance is in the origin's units because Direction has length 1, and negative
            // values give points behind the origin. Example: origin (1, 2, 3), direction (0, 0, 1)
            // and distance 2 give (1, 2, 5).
            Vector3 direction = Direction * distance;
            return Origin + direction;
        }
        /// <summary>
        /// Returns a string that represents the current <see cref="Ray3"/> object.
        /// </summary>
        /// <returns>A string that represents the current <see cref="Ray3"/> object.</returns>
        public override string ToString()
        {
            return $"({Origin}, {Direction})";
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current <see cref="Ray3"/> object.
        /// </summary>
        /// <param name="obj">Object to compare with the current object.</param>
        /// <returns>Returns true if the specified object is equal to the current <see cref="Ray3"/> object.</returns>
        public override bool Equals(object obj)
        {
            return obj is Ray3 other && other.GetType() == GetType() && this == other;
        }

        /// <summary>
        /// Indicates whether the current <see cref="Ray3"/> object is equal to another <see cref="Ray3"/> object.
        /// </summary>
        /// <param name="other">A <see cref="Ray3"/> to compare with this object.</param>
        /// <returns>Returns true if the current <see cref="Ray3"/> object is equal to another <see cref="Ray3"/>.</returns>
        public bool Equals(Ray3 other)
        {
            return this == other;
        }

        /// <summary>
        /// Returns the hash code for the current <see cref="Ray3"/> object.
        /// </summary>
        /// <returns>Returns the hash code for the current <see cref="Ray3"/> object.</returns>
        public override int GetHashCode()
        {
            int origin = Origin.GetHashCode();
            // The shift keeps a ray and the same ray with origin and direction swapped from
            // hashing alike, which a plain XOR of the two hashes would do.
            return (Direction.GetHashCode() << 2) ^ origin;
        }

        /// <summary>
        /// Compares two <see cref="Ray3"/> objects. The result specifies whether the values of the <see cref="Origin"/> and <see cref="Direction"/> fields of the two <see cref="Ray3"/> objects are equal.
        /// </summary>
        /// <param name="ray1">A <see cref="Ray3"/> object to compare.</param>
        /// <param name="ray2">A <see cref="Ray3"/> object to compare.</param>
        /// <returns>Returns true if the values of <see cref="Origin"/> and <see cref="Direction"/> fields of <paramref name="ray1"/> and <paramref name="ray2"/> are equal, false otherwise.</returns>
        public static bool operator ==(Ray3 ray1, Ray3 ray2)
        {
            // Compares field by field, so two rays on the same line with different origins are
            // unequal.
            return ray1.Origin == ray2.Origin && ray1.Direction == ray2.Direction;
        }

        /// <summary>
        /// Compares two <see cref="Ray3"/> objects. The result specifies whether the values of the <see cref="Origin"/> and <see cref="Direction"/> fields of the two <see cref="Ray3"/> objects are unequal.
        /// </summary>
        /// <param name="ray1">A <see cref="Ray3"/> object to compare.</param>
        /// <param name="ray2">A <see cref="Ray3"/> object to compare.</param>
        /// <returns>Returns true if the values of <see cref="Origin"/> and <see cref="Direction"/> fields of <paramref name="ray1"/> and <paramref name="ray2"/> are unequal, false otherwise.</returns>
        public static bool operator !=(Ray3 ray1, Ray3 ray2)
        {
            return ray1.Origin != ray2.Origin || ray1.Direction != ray2.Direction;
        }

        /// <summary>
        /// Runs the same test as IsValid. The exception always names "ray" as the parameter,
        /// whatever the caller's argument is called.
        /// </summary>
        internal void ThrowIfInvalid()
        {
            if (!Direction.IsNormalized)
                throw new ArgumentException("Ray is not initialized. Use the Ray3(origin, direction) constructor.", "ray");
        }
    }
}

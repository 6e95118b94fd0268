using System;

namespace GalviTec;

/// <summary>Represents a 3D triangle.</summary>
public struct Triangle3 : IEquatable<Triangle3>
{
    /// <summary>The first point.</summary>
    public Vector3 Point1;

    /// <summary>The second point.</summary>
    public Vector3 Point2;

    /// <summary>The third point.</summary>
    public Vector3 Point3;

    /// <summary>
    /// Initializes a new instance of the <see cref="Triangle3"/> struct from a native <see cref="viz.Triangle3"/> pointer.
    /// </summary>
    /// <param name="triangle">A pointer to a native <see cref="viz.Triangle3"/> value.</param>
    unsafe internal Triangle3( viz.Triangle3* triangle )
    {
        // Copied as stored, without the distinct-points check of the public constructor.
        Point1 = new Vector3( &triangle->point1 );
        Point2 = new Vector3( &triangle->point2 );
        Point3 = new Vector3( &triangle->point3 );
    }

    /// <summary>Creates a 3D triangle by the points.</summary>
    /// <param name="point1">The first point.</param>
    /// <param name="point2">The second point.</param>
    /// <param name="point3">The third point.</param>
    /// <exception cref="ArgumentException">Thrown when no triangle can be built from these points.</exception>
    public Triangle3( Vector3 point1, Vector3 point2, Vector3 point3 )
    {
        // The fields are set before the check because the check reads the fields, not the
        // parameters.
        Point1 = point1;
        Point2 = point2;
        Point3 = point3;

        // Only coincident points are rejected. Distinct collinear points pass and give a triangle
        // with zero area and a zero normal.
        if( Point1 == Point2 || Point2 == Point3 || Point1 == Point3 )
        {
            throw new ArgumentException( "Triangle points must be distinct." );
        }
    }

    /// <summary>Gets whether this triangle is valid.</summary>
    /// <value>
    /// <c>true</c> if the points forming it are distinct, <c>false</c> otherwise.
    /// </value>
    public bool IsValid => Point1 != Point2 && Point2 != Point3 && Point1 != Point3;

    /// <summary>Gets the normal vector.</summary>
    /// <value>The normal.</value>
    public Vector3 Normal => CalculateNormal( Point1, Point2, Point3 );

    /// <summary>Gets the area.</summary>
    /// <value>The area.</value>
    public float Area => CalculateArea( Point1, Point2, Point3 );

    /// <summary>Gets the centroid.</summary>
    /// <value>The centroid.</value>
    public Vector3 Centroid => ( Point1 + Point2 + Point3 ) / 3.0f;

    #region Methods

    /// <summary>Returns a string representation of the three points.</summary>
    /// <returns>
    /// A <see cref="string" /> listing the points.
    /// </returns>
    public override string ToString()
    {
        return string.Format( "({0}, {1}, {2})", Point1, Point2, Point3 );
    }

    /// <summary>Indicates whether this instance and a specified object are equal.</summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns>
    /// <b>true</b> if <paramref name="obj" /> and this instance are the same type and represent the same value; otherwise, <b>false</b>.
    /// </returns>
    public override bool Equals( object obj )
    {
        // The exact type test means a boxed value of any other type is unequal, even one that
        // converts. A null object returns false.
        return null != obj && obj.GetType() == typeof( Triangle3 ) && this == (Triangle3)obj;
    }

    /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns><b>true</b> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <b>false</b>.</returns>
    public bool Equals( Triangle3 other )
    {
        return this == other;
    }

    /// <summary>Returns the hash code for this instance.</summary>
    /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
    public override int GetHashCode()
    {
        // Use x^y to combine hash codes, with shifts so that the
        // order of the points matters.
        return Point1.GetHashCode() ^ ( Point2.GetHashCode() << 2 ) ^ ( Point3.GetHashCode() >> 2 );
    }
    #endregion

    #region Static methods

    /// <summary>Calculates the area by Heron formula.</summary>
    /// <param name="point1">The first point.</param>
    /// <param name="point2">The second point.</param>
    /// <param name="point3">The third point.</param>
    /// <returns>The area.</returns>
    public static float CalculateArea( Vector3 point1, Vector3 point2, Vector3 point3 )
    {
        var seg1 = point2 - point1;
        var seg1Length = seg1.Length;

        var seg2 = point3 - point2;
        var seg2Length = seg2.Length;

        var seg3 = point1 - point3;
        var seg3Length = seg3.Length;

        // Heron's formula: s = (a + b + c) / 2, and area = sqrt(s(s-a)(s-b)(s-c)).
        var semiPerimeter = ( seg1Length + seg2Length + seg3Length ) * 0.5f;

        // Float rounding on a near-degenerate triangle can make a factor slightly negative.
        // Clamping to 0 keeps Sqrt from returning NaN. Example: sides 3, 4, 5 give s = 6, so
        // 6*3*2*1 = 36 and the area is 6.
        return (float)Math.Sqrt( (double)Math.Max( 0.0f, semiPerimeter - seg1Length ) * semiPerimeter
            * Math.Max( 0.0f, semiPerimeter - seg2Length )
            * Math.Max( 0.0f, semiPerimeter - seg3Length ) );
    }

    /// <summary>Calculates the normal vector by cross product.</summary>
    /// <param name="point1">The first point.</param>
    /// <param name="point2">The second point.</param>
    /// <param name="point3">The third point.</param>
    /// <returns>The normal vector.</returns>
    public static Vector3 CalculateNormal( Vector3 point1, Vector3 point2, Vector3 point3 )
    {
        Vector3 p1p2 = point2 - point1;
        Vector3 p1p3 = point3 - point1;
        // The cross product's direction depends on point order, so swapping point2 and point3
        // flips the normal.
        Vector3 crossProduct = p1p2.Cross( p1p3 );

        float length = crossProduct.Length;
        // Below 1e-5 the triangle counts as degenerate and gets a zero vector, not a division by a
        // near-zero length. Otherwise the result has unit length.
        return length > 0.00001f ? crossProduct / length : Vector3.Zero;
    }

    /// <summary>Compares two triangles for equality.</summary>
    /// <param name="t1">The first triangle.</param>
    /// <param name="t2">The second triangle.</param>
    /// <returns><c>true</c> if equal, <c>false</c> otherwise.</returns>
    public static bool operator ==( Triangle3 t1, Triangle3 t2 )
    {
        // Point order matters: the same three points in rotated order are not equal, which matches
        // the order-sensitive hash.
        return t1.Point1 == t2.Point1 && t1.Point2 == t2.Point2 && t1.Point3 == t2.Point3;
    }

    /// <summary>Compares two triangles for inequality.</summary>
    /// <param name="t1">The first triangle.</param>
    /// <param name="t2">The second triangle.</param>
    /// <returns><c>true</c> if not equal, <c>false</c> otherwise.</returns>
    public static bool operator !=( Triangle3 t1, Triangle3 t2 )
    {
        return t1.Point1 != t2.Point1 || t1.Point2 != t2.Point2 || t1.Point3 != t2.Point3;
    }

    #endregion
}

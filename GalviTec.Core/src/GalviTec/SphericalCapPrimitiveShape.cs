/*
 * Describes a spherical cap primitive as a radius and a height, with segment counts defaulting to
 * 6 and 12. The constructor requires a positive radius and a height strictly between 0 and twice
 * the radius; for radius 2 that is any height in (0, 4), so 4 throws. The setters check each new
 * value against the other field's current value, so the order of updates matters when both change.
 * CreateNative copies all four values into a newly allocated native cap after FillNative has
 * filled the header.
 */
using System;

namespace GalviTec;

public class SphericalCapPrimitiveShape : PrimitiveShapeBase
{
    private float m_radius;
    private float m_height;
    private ushort m_latitudeSegmentCount;
    private ushort m_longitudeSegmentCount;

    public SphericalCapPrimitiveShape(float radius, float height)
    {
        m_radius = radius;
        m_height = height;
        m_latitudeSegmentCount = 6;
        m_longitudeSegmentCount = 12;

        if (radius <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(radius), message: "Radius must be greater than zero.");
        }

        // Example: radius 1 and height 2 throws because 2 equals the diameter, while height 1.9 is
        // accepted.
        if (height <= 0 || height >= (radius * 2))
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(height), message: "Height must be greater than zero and less than the diameter of the sphere (2 * Radius).");
        }
    }

    public float Radius
    {
        get { return m_radius; }
        set
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "Radius must be greater than zero.");
            }

            // Example: with height 3, radius 1 throws because 1 is less than 1.5.
            if (value < (m_height * 0.5))
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "Radius must be greater than or equal to Height / 2.");
            }

            m_radius = value;
        }
    }

    public float Height
    {
        get { return m_height; }
        set
        {
            // Checked against the current radius: going from radius 2, height 1 to radius 5,
            // height 8 needs Radius set first, as Height = 8 would meet 8 >= 4 and throw;
            // shrinking back needs Height set first.
            if (value <= 0 || value >= (m_radius * 2))
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "Height must be greater than zero and less than the diameter of the sphere (2 * Radius).");
            }

            m_height = value;
        }
    }

    public ushort LatitudeSegmentCount
    {
        get { return m_latitudeSegmentCount; }
        set
        {
            if (value < 4)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "LatitudeSegmentCount must be greater than or equal to 4.");
            }

            m_latitudeSegmentCount = value;
        }
    }

    public ushort LongitudeSegmentCount
    {
        get { return m_longitudeSegmentCount; }
        set
        {
            if (value < 8)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "LongitudeSegmentCount must be greater than or equal to 8.");
            }

            m_longitudeSegmentCount = value;
        }
    }

    /// <summary>
    /// Creates the native spherical cap primitive with this shape's radius, height and segment counts.
    /// </summary>
    protected override unsafe std.ack* CreateNative(std.ack* p0)
    {
        // The native primitive is created with the spherical cap type tag before its fields are
        // filled.
        viz.SphericalCapPrimitive* primitive = viz.PrimitiveBase.New<viz.SphericalCapPrimitive>(viz.PrimitiveType.SphericalCap);
        FillNative(&primitive->header);
        primitive->radius = m_radius;
        primitive->height = m_height;
        primitive->latitudeSegmentCount = m_latitudeSegmentCount;
        primitive->longitudeSegmentCount = m_longitudeSegmentCount;
        // The header is the first member, so its address is the primitive's.
        p0->_Myptr = &primitive->header;
        return p0;
    }
}

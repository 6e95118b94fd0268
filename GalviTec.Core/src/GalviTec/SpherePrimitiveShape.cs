/*
 * Describes a sphere primitive whose radius and segment counts are validated and kept in managed
 * fields. CreateNative allocates the native sphere, fills its shared header through FillNative,
 * copies the fields across and stores the header address in the holder it was passed.
 */
using System;

namespace GalviTec;

public class SpherePrimitiveShape : PrimitiveShapeBase
{
    private float m_radius;
    private ushort m_latitudeSegmentCount;
    private ushort m_longitudeSegmentCount;

    /// <summary>
    /// The default segment counts of 6 and 12 already satisfy the setters' minimums of 4 and 8.
    /// </summary>
    public SpherePrimitiveShape(float radius)
    {
        m_radius = radius;
        m_latitudeSegmentCount = 6;
        m_longitudeSegmentCount = 12;

        // The fields are assigned first, but a throw here means the caller never receives the
        // object.
        if (radius <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(radius), message: "Radius must be greater than zero.");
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

            m_radius = value;
        }
    }

    public ushort LatitudeSegmentCount
    {
        get { return m_latitudeSegmentCount; }
        set
        {
            // Example: 3 throws while 4 is accepted; ushort caps the count at 65535.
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
            // Example: 7 throws while 8, the smallest allowed, is accepted.
            if (value < 8)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "LongitudeSegmentCount must be greater than or equal to 8.");
            }

            m_longitudeSegmentCount = value;
        }
    }

    /// <summary>
    /// Creates the native sphere primitive with this shape's radius and segment counts.
    /// </summary>
    protected override unsafe std.ack* CreateNative(std.ack* p0)
    {
        // The native primitive is created with the sphere type tag before its fields are filled.
        viz.SpherePrimitive* primitive = viz.PrimitiveBase.New<viz.SpherePrimitive>(viz.PrimitiveType.Sphere);
        FillNative(&primitive->header);
        primitive->radius = m_radius;
        primitive->latitudeSegmentCount = m_latitudeSegmentCount;
        primitive->longitudeSegmentCount = m_longitudeSegmentCount;
        // The header is the first member, so its address is the primitive's.
        p0->_Myptr = &primitive->header;
        return p0;
    }
}

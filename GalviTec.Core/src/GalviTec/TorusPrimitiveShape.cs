/*
 * Describes a torus primitive by a torus radius, a tube radius, an arc in degrees and two segment
 * counts, both defaulting to 12. Both constructors require 0 < tubeRadius < torusRadius; the
 * four-argument form also requires a start angle in [0, 360) and an end angle in (start, 360],
 * while the two-argument form uses the full 0 to 360 arc. The setters check each value against the
 * current related fields, so the order of updates matters. CreateNative allocates the native
 * torus, fills the header through FillNative and copies every field, with angles passed on in
 * degrees.
 */
using System;

namespace GalviTec;

public class TorusPrimitiveShape : PrimitiveShapeBase
{
    private float m_torusRadius;
    private float m_tubeRadius;
    private float m_startAngleDegree;
    private float m_endAngleDegree;
    private ushort m_torusSegmentCount;
    private ushort m_tubeSegmentCount;

    public TorusPrimitiveShape(float torusRadius, float tubeRadius, float startAngleDegree, float endAngleDegree)
    {
        m_torusRadius = torusRadius;
        m_tubeRadius = tubeRadius;
        m_startAngleDegree = startAngleDegree;
        m_endAngleDegree = endAngleDegree;
        m_torusSegmentCount = 12;
        m_tubeSegmentCount = 12;

        if (torusRadius <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(torusRadius), message: "TorusRadius must be greater than zero.");
        }

        if (tubeRadius <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(tubeRadius), message: "TubeRadius must be greater than zero.");
        }

        // Example: 5 and 1 pass; 1 and 1 throw, since the torus radius must be strictly larger.
        if (torusRadius <= tubeRadius)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(torusRadius), message: "TorusRadius must be greater than TubeRadius.");
        }

        if (startAngleDegree < 0 || startAngleDegree >= 360)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(startAngleDegree), message: "StartAngleDegree must be between 0 and 360.");
        }

        // Example: start 90 with end 90 throws, start 350 with end 360 passes; an arc crossing 0,
        // such as 300 to 30, fails here because the end must exceed the start.
        if (endAngleDegree <= startAngleDegree || endAngleDegree > 360)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(endAngleDegree), message: "EndAngleDegree must be greater than StartAngleDegree and less than or equal to 360.");
        }
    }

    public TorusPrimitiveShape(float torusRadius, float tubeRadius)
    {
        m_torusRadius = torusRadius;
        m_tubeRadius = tubeRadius;
        m_startAngleDegree = 0;
        m_endAngleDegree = 360;
        m_torusSegmentCount = 12;
        m_tubeSegmentCount = 12;

        if (torusRadius <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(torusRadius), message: "TorusRadius must be greater than zero.");
        }

        if (tubeRadius <= 0)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(tubeRadius), message: "TubeRadius must be greater than zero.");
        }

        if (torusRadius <= tubeRadius)
        {
            throw new ArgumentOutOfRangeException(paramName: nameof(torusRadius), message: "TorusRadius must be greater than TubeRadius.");
        }
    }

    public float TorusRadius
    {
        get { return m_torusRadius; }
        set
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "TorusRadius must be greater than zero.");
            }

            // Checked against the current tube radius: going from torus 5, tube 4 to torus 3, tube
            // 2 needs TubeRadius set first, because TorusRadius = 3 would meet 3 <= 4 and throw.
            if (value <= m_tubeRadius)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "TorusRadius must be greater than TubeRadius.");
            }

            m_torusRadius = value;
        }
    }

    public float TubeRadius
    {
        get { return m_tubeRadius; }
        set
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "TubeRadius must be greater than zero.");
            }

            // Example: with torus radius 5, a tube radius of 5 throws while 4.9 is accepted.
            if (value >= m_torusRadius)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "TubeRadius must be less than TorusRadius.");
            }

            m_tubeRadius = value;
        }
    }

    public float StartAngleDegree
    {
        get { return m_startAngleDegree; }
        set
        {
            // Only the [0, 360) range is checked here; the end angle is not compared.
            if (value < 0 || value >= 360)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "StartAngleDegree must be between 0 and 360.");
            }

            m_startAngleDegree = value;
        }
    }

    public float EndAngleDegree
    {
        get { return m_endAngleDegree; }
        set
        {
            // Compared with the current start angle: to move an arc from 200–300 to 0–90, set
            // StartAngleDegree = 0 first, since EndAngleDegree = 90 would meet 90 <= 200 and
            // throw.
            if (value <= m_startAngleDegree || value > 360)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "EndAngleDegree must be greater than StartAngleDegree and less than or equal to 360.");
            }

            m_endAngleDegree = value;
        }
    }

    public ushort TorusSegmentCount
    {
        get { return m_torusSegmentCount; }
        set
        {
            // Example: 7 throws while 8 is accepted; the constructor default of 12 is above this
            // minimum.
            if (value < 8)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "TorusSegmentCount must be greater than or equal to 8.");
            }

            m_torusSegmentCount = value;
        }
    }

    public ushort TubeSegmentCount
    {
        get { return m_tubeSegmentCount; }
        set
        {
            if (value < 8)
            {
                throw new ArgumentOutOfRangeException(paramName: nameof(value), message: "TubeSegmentCount must be greater than or equal to 8.");
            }

            m_tubeSegmentCount = value;
        }
    }

    /// <summary>
    /// Creates the native torus primitive with this shape's radii, arc and segment counts.
    /// </summary>
    protected override unsafe std.ack* CreateNative(std.ack* p0)
    {
        viz.TorusPrimitive* primitive = viz.PrimitiveBase.New<viz.TorusPrimitive>(viz.PrimitiveType.Torus);
        FillNative(&primitive->header);
        primitive->torusRadius = m_torusRadius;
        primitive->tubeRadius = m_tubeRadius;
        // The stored angle values are copied unchanged, with no conversion in this code.
        primitive->startAngle = m_startAngleDegree;
        primitive->endAngle = m_endAngleDegree;
        primitive->torusSegmentCount = m_torusSegmentCount;
        primitive->tubeSegmentCount = m_tubeSegmentCount;
        // The header is the first member, so its address is the primitive's.
        p0->_Myptr = &primitive->header;
        return p0;
    }
}

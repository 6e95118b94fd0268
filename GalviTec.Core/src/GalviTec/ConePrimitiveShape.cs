/*
 * Describes a cone or truncated cone as managed values and turns them into a native
 * viz.ConePrimitive on request. Constructors and setters require the bottom radius and height to
 * be above zero and the top radius to be zero or more. Segment count starts at 12, and its setter
 * refuses values below 8. Setters only change managed fields; the values reach native memory when
 * CreateNative copies them.
 */
using System;

namespace GalviTec
{
    public class ConePrimitiveShape : PrimitiveShapeBase
    {
        float m_radius;
        float m_height;
        float m_topRadius;
        Vector2 m_topOffset;
        /// <summary>
        /// This is a UInt16, so the setter accepts 8 to 65535; constructors start it at 12.
        /// </summary>
        UInt16 m_segmentCount;

        /// <summary>
        /// Fields are assigned before validation, so a rejected argument throws from the
        /// constructor and no instance is returned. For example, (2, 0, 5, Vector2.Zero) passes
        /// every check, while (2, -1, 5, Vector2.Zero) throws for topRadius.
        /// </summary>
        public ConePrimitiveShape(float bottomRadius, float topRadius, float height, Vector2 topOffset)
        {
            m_radius = bottomRadius;
            m_height = height;
            m_topRadius = topRadius;
            m_topOffset = topOffset;
            m_segmentCount = 12;

            if (bottomRadius <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("bottomRadius", "BottomRadius must be greater than zero.");
            }
            if (topRadius < 0.0f)
            {
                throw new ArgumentOutOfRangeException("topRadius", "TopRadius must be greater than or equal to zero.");
            }
            if (height <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("height", "Height must be greater than zero.");
            }
        }
        
        /// <summary>
        /// Applies the same checks as the four-argument form, with the top offset at Vector2.Zero.
        /// </summary>
        public ConePrimitiveShape(float bottomRadius, float topRadius, float height)
        {
            m_radius = bottomRadius;
            m_height = height;
            m_topRadius = topRadius;
            m_topOffset = Vector2.Zero;
            m_segmentCount = 12;

            if (bottomRadius <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("bottomRadius", "BottomRadius must be greater than zero.");
            }
            if (topRadius < 0.0f)
            {
                throw new ArgumentOutOfRangeException("topRadius", "TopRadius must be greater than or equal to zero.");
            }
            if (height <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("height", "Height must be greater than zero.");
            }
        }

        /// <summary>
        /// The top radius is fixed at 0 here, so only radius and height need checking.
        /// </summary>
        public ConePrimitiveShape(float radius, float height, Vector2 topOffset)
        {
            m_radius = radius;
            m_height = height;
            m_topRadius = 0.0f;
            m_topOffset = topOffset;
            m_segmentCount = 12;

            if (radius <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("radius", "Radius must be greater than zero.");
            }
            if (height <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("height", "Height must be greater than zero.");
            }
        }

        /// <summary>
        /// Same as the three-argument form, with the top offset set to Vector2.Zero.
        /// </summary>
        public ConePrimitiveShape(float radius, float height)
        {
            m_radius = radius;
            m_height = height;
            m_topRadius = 0.0f;
            m_topOffset = Vector2.Zero;
            m_segmentCount = 12;

            if (radius <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("radius", "Radius must be greater than zero.");
            }
            if (height <= 0.0f)
            {
                throw new ArgumentOutOfRangeException("height", "Height must be greater than zero.");
            }
        }

        /// <summary>
        /// Holds the bottom radius given to the constructors, which is written to the native radius
        /// field.
        /// </summary>
        public float Radius
        {
            get => m_radius;
            set
            {
                if (value <= 0.0f)
                {
                    throw new ArgumentOutOfRangeException("value", "Radius must be greater than zero.");
                }

                m_radius = value;
            }
        }
        public float Height
        {
            get => m_height;
            set
            {
                if (value <= 0.0f)
                {
                    throw new ArgumentOutOfRangeException("value", "Height must be greater than zero.");
                }

                m_height = value;
            }
        }
        /// <summary>
        /// Zero is allowed here, unlike Radius and Height, which reject it.
        /// </summary>
        public float TopRadius
        {
            get => m_topRadius;
            set
            {
                if (value < 0.0f)
                {
                    throw new ArgumentOutOfRangeException("value", "TopRadius must be greater than or equal to zero.");
                }

                m_topRadius = value;
            }
        }
        /// <summary>
        /// No range check applies; the value is copied to the native topOffset through
        /// Vector2.ToNative.
        /// </summary>
        public Vector2 TopOffset
        {
            get => m_topOffset;
            set { m_topOffset = value; }
        }
        public UInt16 SegmentCount
        {
            get => m_segmentCount;
            set
            {
                if (value < 8)
                {
                    throw new ArgumentOutOfRangeException("value", "SegmentCount must be greater than or equal to 8.");
                }

                m_segmentCount = value;
            }
        }

        /// <summary>
        /// Creates the native cone primitive with this shape's radii, height, top offset and segment count.
        /// </summary>
        protected override unsafe std.ack* CreateNative(std.ack* p0)
        {
            // Allocates through viz.PrimitiveBase.New with the Cone type tag. The header is then
            // filled by the base class's FillNative before the shape fields are copied.
            viz.ConePrimitive* primitive = viz.PrimitiveBase.New<viz.ConePrimitive>(viz.PrimitiveType.Cone);
            FillNative(&primitive->header);
            primitive->radius = m_radius;
            primitive->topRadius = m_topRadius;
            primitive->height = m_height;
            m_topOffset.ToNative(&primitive->topOffset);
            primitive->segmentCount = m_segmentCount;
            // The header is the first member, so its address is the primitive's.
            p0->_Myptr = &primitive->header;
            // Returns the caller's own p0, now holding the header pointer, rather than a new
            // holder.
            return p0;
        }
    }
}

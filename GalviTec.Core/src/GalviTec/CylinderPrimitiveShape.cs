/*
 * Describes a cylinder by radius, height and segment count and writes them into a native
 * viz.CylinderPrimitive when CreateNative is called. The constructor and the Radius and Height
 * setters reject zero or negative values. Segment count starts at 12, and its setter refuses
 * values below 8.
 */
using System;

namespace GalviTec
{
    public class CylinderPrimitiveShape : PrimitiveShapeBase
    {
        float m_radius;
        float m_height;
        UInt16 m_segmentCount;

        /// <summary>
        /// Fields are set first and checked afterwards, so (1, 0), for example, throws for height
        /// and yields no instance.
        /// </summary>
        public CylinderPrimitiveShape(float radius, float height)
        {
            m_radius = radius;
            m_height = height;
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
        /// This is a UInt16, so accepted values run from 8 to 65535.
        /// </summary>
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
        /// Creates the native cylinder primitive with this shape's radius, height and segment count.
        /// </summary>
        protected override unsafe std.ack* CreateNative(std.ack* p0)
        {
            // Allocated with the Cylinder type tag; FillNative then fills the shared header before
            // the cylinder fields are copied.
            viz.CylinderPrimitive* primitive = viz.PrimitiveBase.New<viz.CylinderPrimitive>(viz.PrimitiveType.Cylinder);
            FillNative(&primitive->header);
            primitive->radius = m_radius;
            primitive->height = m_height;
            primitive->segmentCount = m_segmentCount;
            // The header is the first member, so its address is the primitive's.
            p0->_Myptr = &primitive->header;
            // Hands back the caller's p0, now pointing at the header.
            return p0;
        }
    }
}

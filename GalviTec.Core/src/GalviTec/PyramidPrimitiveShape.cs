using System;

namespace GalviTec
{
    /// <summary>
    /// Pyramid shape: a rectangular bottom, and a rectangular top (or a point when the top size is zero)
    /// at the given height, shifted by the top offset.
    /// </summary>
    public class PyramidPrimitiveShape : PrimitiveShapeBase
    {
        Vector2 m_bottomSize;
        Vector2 m_topSize;
        float m_height;
        Vector2 m_topOffset;

        /// <summary>
        /// Initializes a new frustum-like pyramid with a rectangular top of <paramref name="topSize"/>,
        /// shifted by <paramref name="topOffset"/>.
        /// </summary>
        public PyramidPrimitiveShape(Vector2 bottomSize, Vector2 topSize, float height, Vector2 topOffset)
        {
            m_bottomSize = bottomSize;
            m_topSize = topSize;
            m_height = height;
            m_topOffset = topOffset;

            CheckBottomSize(bottomSize, "bottomSize");
            CheckTopSize(topSize, "topSize");
            CheckHeight(height, "height");
        }

        /// <summary>
        /// Initializes a new frustum-like pyramid with a centred rectangular top of <paramref name="topSize"/>.
        /// </summary>
        public PyramidPrimitiveShape(Vector2 bottomSize, Vector2 topSize, float height)
            : this(bottomSize, topSize, height, Vector2.Zero)
        {
        }

        /// <summary>
        /// Initializes a new pyramid whose apex is shifted by <paramref name="topOffset"/>.
        /// </summary>
        public PyramidPrimitiveShape(Vector2 bottomSize, float height, Vector2 topOffset)
            : this(bottomSize, Vector2.Zero, height, topOffset)
        {
        }

        /// <summary>
        /// Initializes a new pyramid with its apex above the centre of the bottom.
        /// </summary>
        public PyramidPrimitiveShape(Vector2 bottomSize, float height)
            : this(bottomSize, Vector2.Zero, height, Vector2.Zero)
        {
        }

        /// <summary>
        /// Both sides of the bottom must be greater than zero.
        /// </summary>
        public Vector2 BottomSize
        {
            get => m_bottomSize;
            set
            {
                CheckBottomSize(value, "value");
                m_bottomSize = value;
            }
        }

        /// <summary>
        /// Both sides of the top must be zero or more; (0, 0) gives an apex.
        /// </summary>
        public Vector2 TopSize
        {
            get => m_topSize;
            set
            {
                CheckTopSize(value, "value");
                m_topSize = value;
            }
        }

        public float Height
        {
            get => m_height;
            set
            {
                CheckHeight(value, "value");
                m_height = value;
            }
        }

        /// <summary>
        /// Shift of the top's centre from above the bottom's centre; any value is allowed.
        /// </summary>
        public Vector2 TopOffset
        {
            get => m_topOffset;
            set => m_topOffset = value;
        }

        private static void CheckBottomSize(Vector2 size, string paramName)
        {
            if (size.X <= 0.0f || size.Y <= 0.0f)
            {
                throw new ArgumentOutOfRangeException(paramName, "BottomSize must have positive values.");
            }
        }

        private static void CheckTopSize(Vector2 size, string paramName)
        {
            if (size.X < 0.0f || size.Y < 0.0f)
            {
                throw new ArgumentOutOfRangeException(paramName, "TopSize must not have negative values.");
            }
        }

        private static void CheckHeight(float height, string paramName)
        {
            if (height <= 0.0f)
            {
                throw new ArgumentOutOfRangeException(paramName, "Height must be greater than zero.");
            }
        }

        /// <summary>
        /// Creates the native pyramid primitive with this shape's sizes, height and top offset.
        /// </summary>
        protected override unsafe std.ack* CreateNative(std.ack* p0)
        {
            viz.PyramidPrimitive* primitive = viz.PrimitiveBase.New<viz.PyramidPrimitive>(viz.PrimitiveType.Pyramid);
            FillNative(&primitive->header);
            m_bottomSize.ToNative(&primitive->bottomSize);
            m_topSize.ToNative(&primitive->topSize);
            primitive->height = m_height;
            m_topOffset.ToNative(&primitive->topOffset);
            // The header is the first member, so its address is the primitive's.
            p0->_Myptr = &primitive->header;
            return p0;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace GalviTec
{
    /// <summary>
    /// Represents a rectangular torus (doughnut with rectangular cross-section) primitive shape for high-level primitive creation.
    /// </summary>
    public class RectangularTorusPrimitiveShape : PrimitiveShapeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RectangularTorusPrimitiveShape"/> class.
        /// </summary>
        /// <param name="torusRadius">The radius of the torus.</param>
        /// <param name="tubeSize">The size of the tube (width and height).</param>
        /// <param name="startAngleDegree">The start angle of the arc in degrees (0 to &lt;360).</param>
        /// <param name="endAngleDegree">The end angle of the arc in degrees (greater than start angle and &lt;=360).</param>
        public RectangularTorusPrimitiveShape(float torusRadius, Vector2 tubeSize, float startAngleDegree, float endAngleDegree)
        {
            // Fields are set before the checks. If a check throws, the constructor does not
            // complete, so no caller ever receives an unchecked instance.
            this.m_torusRadius = torusRadius;
            this.m_tubeSize = tubeSize;
            this.m_startAngleDegree = startAngleDegree;
            this.m_endAngleDegree = endAngleDegree;

            // This is the default segment count. The TorusSegmentCount setter would reject any
            // value below 8.
            m_torusSegmentCount = 12;

            if (torusRadius <= 0.0f)
            {
                throw new System.ArgumentOutOfRangeException(nameof(torusRadius), "TorusRadius must be greater than zero.");
            }
            if (tubeSize.X <= 0.0f || tubeSize.Y <= 0.0f)
            {
                throw new System.ArgumentOutOfRangeException(nameof(tubeSize), "TubeSize must have positive values.");
            }
            // The comparison is strict: radius 2 with tube width 2 is rejected, and radius 2.5
            // with width 2 is accepted. Tube height is never compared with the radius.
            if (torusRadius <= tubeSize.X)
            {
                throw new System.ArgumentOutOfRangeException(nameof(torusRadius), "TorusRadius must be greater than TubeSize.X.");
            }
            // The start must lie in [0, 360): 0 is allowed and 360 is not.
            if (startAngleDegree < 0.0f || startAngleDegree >= 360.0f)
            {
                throw new System.ArgumentOutOfRangeException(nameof(startAngleDegree), "StartAngleDegree must be between 0 and 360.");
            }
            // The end must lie in (start, 360]. With start 90, an end of 90 fails and an end of
            // 360 passes. The arc always sweeps a positive angle of at most 360 - start.
            if (endAngleDegree <= startAngleDegree || endAngleDegree > 360.0f)
            {
                throw new System.ArgumentOutOfRangeException(nameof(endAngleDegree), "EndAngleDegree must be greater than StartAngleDegree and less than or equal to 360.");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangularTorusPrimitiveShape"/> class (full torus).
        /// </summary>
        /// <param name="torusRadius">The radius of the torus.</param>
        /// <param name="tubeSize">The size of the tube (width and height).</param>
        public RectangularTorusPrimitiveShape(float torusRadius, Vector2 tubeSize)
        {
            this.m_torusRadius = torusRadius;
            this.m_tubeSize = tubeSize;
            // This overload fixes the arc to the full 0..360 range, so only the radius and tube
            // size are validated.
            this.m_startAngleDegree = 0.0f;
            this.m_endAngleDegree = 360.0f;

            m_torusSegmentCount = 12;

            if (torusRadius <= 0.0f)
            {
                throw new System.ArgumentOutOfRangeException(nameof(torusRadius), "TorusRadius must be greater than zero.");
            }
            if (tubeSize.X <= 0.0f || tubeSize.Y <= 0.0f)
            {
                throw new System.ArgumentOutOfRangeException(nameof(tubeSize), "TubeSize must have positive values.");
            }
            if (torusRadius <= tubeSize.X)
            {
                throw new System.ArgumentOutOfRangeException(nameof(torusRadius), "TorusRadius must be greater than TubeSize.X.");
            }
        }

        public float TorusRadius
        {
            get { return this.m_torusRadius; }
            set
            {
                if (value <= 0.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "TorusRadius must be greater than zero.");
                }
                // Compared with the current tube width. When shrinking both values, set TubeSize
                // first. For example, going from radius 5 and width 4 to radius 3 and width 2
                // fails if TorusRadius is set first, because 3 <= 4.
                if (value <= this.m_tubeSize.X)
                {
                    throw new System.ArgumentOutOfRangeException("value", "TorusRadius must be greater than TubeSize.X.");
                }
                this.m_torusRadius = value;
            }
        }

        public Vector2 TubeSize
        {
            get { return this.m_tubeSize; }
            set
            {
                if (value.X <= 0.0f || value.Y <= 0.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "TubeSize must have positive values.");
                }
                // This mirrors the TorusRadius check. When growing both values, set TorusRadius
                // first.
                if (value.X >= this.m_torusRadius)
                {
                    throw new System.ArgumentOutOfRangeException("value", "TubeSize.X must be less than TorusRadius.");
                }
                this.m_tubeSize = value;
            }
        }

        public float StartAngleDegree
        {
            get { return this.m_startAngleDegree; }
            set
            {
                if (value < 0.0f || value >= 360.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "StartAngleDegree must be between 0 and 360.");
                }
                this.m_startAngleDegree = value;
            }
        }

        public float EndAngleDegree
        {
            get { return this.m_endAngleDegree; }
            set
            {
                // Compared with the current start angle. For example, moving the arc from 180..270
                // to 10..20 fails if the end is set first, because 20 <= 180. Set StartAngleDegree
                // to 10 first, then the end to 20.
                if (value <= this.m_startAngleDegree || value > 360.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "EndAngleDegree must be greater than StartAngleDegree and less than or equal to 360.");
                }
                this.m_endAngleDegree = value;
            }
        }

        public ushort TorusSegmentCount
        {
            get { return this.m_torusSegmentCount; }
            set
            {
                // Only a lower bound is enforced, so any ushort from 8 up to 65535 is accepted.
                if (value < 8)
                {
                    throw new System.ArgumentOutOfRangeException("value", "TorusSegmentCount must be greater than or equal to 8.");
                }
                this.m_torusSegmentCount = value;
            }
        }

        private float m_torusRadius;
        private Vector2 m_tubeSize;
        private float m_startAngleDegree;
        private float m_endAngleDegree;
        private ushort m_torusSegmentCount;

        /// <summary>
        /// Creates the native rectangular torus primitive with this shape's radius, tube size, arc and segment count.
        /// </summary>
        protected override unsafe std.ack* CreateNative(std.ack* p0)
        {
            viz.RectangularTorusPrimitive* primitive = viz.PrimitiveBase.New<viz.RectangularTorusPrimitive>(viz.PrimitiveType.RectangularTorus);
            FillNative(&primitive->header);
            primitive->torusRadius = m_torusRadius;
            m_tubeSize.ToNative(&primitive->tubeSize);
            primitive->startAngle = m_startAngleDegree;
            primitive->endAngle = m_endAngleDegree;
            primitive->torusSegmentCount = m_torusSegmentCount;
            // The header is the first member, so its address is the primitive's.
            p0->_Myptr = &primitive->header;
            return p0;
        }
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a shape in 3D space.
    /// </summary>
    public abstract class Shape
    {
        /// <summary>
        /// The pointer is stored as given. A null pointer makes IsValid false. Most members then
        /// return fallback values, and most setters do nothing.
        /// </summary>
        internal unsafe Shape(viz.Shape* shape)
        {
            m_shape = null;
            m_shape = shape;
        }

        /// <summary>
        /// Returns the raw pointer for internal callers. It is null once Nullify has run.
        /// </summary>
        internal unsafe viz.Shape* GetNative()
        {
            return m_shape;
        }

        /// <summary>
        /// After this, IsValid is false and IsDeleted is true. Flag getters read false and the
        /// guarded setters do nothing. The native object itself is not touched.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_shape = null;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="Shape"/> instance is valid.
        /// </summary>
        public unsafe bool IsValid
        {
            // U1 marshals the result as a one-byte bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null; }
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        public unsafe ShapeType Type
        {
            get
            {
                // The int at offset 4 of the native shape is the same type tag that the As*
                // methods test: 0 point, 1 line segment, 2 line segments, 3 polyline, 4 triangle,
                // 5 rectangle, 6 circle, 7 mesh.
                ShapeType result = m_shape != null ? *(ShapeType*)((IntPtr)m_shape + 4) : default(ShapeType);
                // KeepAlive keeps this wrapper reachable until the native memory has been read.
                // The object cannot be collected while the raw pointer is still in use.
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape is selected.
        /// </summary>
        public unsafe bool IsSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 165) != false;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    // The native setter and the view update run only when the flag actually
                    // changes. Assigning the current value therefore queues no view update.
                    if (*(bool*)((IntPtr)m_shape + 165) != value)
                    {
                        NativeMethods.shape___mthSetIsSelected(m_shape, value);
                        // The int at offset 260 of the shape's scene is passed to updPendingView
                        // to queue a view update. Every setter in this file that changes visible
                        // state ends with this step.
                        NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape is highlighted.
        /// </summary>
        public unsafe bool IsHighlighted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 166) != false;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    if (*(bool*)((IntPtr)m_shape + 166) != value)
                    {
                        NativeMethods.shape___mthSetHighlighted(m_shape, value);
                        NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape is visible.
        /// </summary>
        public unsafe bool IsVisible
        {
            // The state flags are single bytes at consecutive offsets of the native shape: 164
            // visible, 165 selected, 166 highlighted, 167 deleted, 168 selectable, 169
            // highlightable, 170 depth test, 171 picking depth test, 172 section clipping, 173
            // fixed screen size. These offsets must match the native layout exactly.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 164) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    // Like IsSelected, the native setter (which reports Shown or Hidden) and the
                    // view update run only when the flag actually changes.
                    if (*(bool*)((IntPtr)m_shape + 164) != value)
                    {
                        NativeMethods.shape___mthSetVisible(m_shape, value);
                        NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    }
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the shape is deleted.
        /// </summary>
        public unsafe bool IsDeleted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A nullified wrapper reports itself as deleted, while every other flag getter
                // reads false for it.
                if (m_shape != null)
                    return *(bool*)((IntPtr)m_shape + 167) != false;
                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape is selectable.
        /// </summary>
        public unsafe bool IsSelectable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 168) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    // This setter behaves differently from IsSelected and IsHighlighted. It calls
                    // native code and queues a view update even when the value is unchanged.
                    NativeMethods.shape___mthSetIsSelectable(m_shape, value);
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape is highlightable.
        /// </summary>
        public unsafe bool IsHighlightable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 169) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    NativeMethods.shape___mthSetIsHighlightable(m_shape, value);
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape has depth test enabled.
        /// </summary>
        public unsafe bool IsDepthTestEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 170) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    NativeMethods.shape___mthSetDepthTestEnabled(m_shape, value);
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape has picking depth test enabled.
        /// </summary>
        public unsafe bool IsPickingDepthTestEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 171) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    NativeMethods.shape___mthSetPickingDepthTestEnabled(m_shape, value);
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape has section clipping enabled.
        /// </summary>
        public unsafe bool IsSectionClippingEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 172) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    NativeMethods.shape___mthSetSectionClippingEnabled(m_shape, value);
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the shape as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Position
        {
            get
            {
                Vector3 result;
                if (m_shape != null)
                {
                    // Position is three 4-byte floats at offset 180, taking bytes 180 to 191. The
                    // rotation follows directly at 192. An invalid wrapper yields Vector3.Zero.
                    result = new Vector3((viz.Vector3*)((IntPtr)m_shape + 180));
                    GC.KeepAlive(this);
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                if (m_shape != null)
                {
                    // Written straight into the three floats at offset 180.
                    value.ToNative((viz.Vector3*)((IntPtr)m_shape + 180));
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the rotation of the shape as a <see cref="Quaternion"/>.
        /// </summary>
        public unsafe Quaternion Rotation
        {
            get
            {
                Quaternion result;
                if (m_shape != null)
                {
                    result = new Quaternion((viz.Quaternion*)((IntPtr)m_shape + 192));
                    GC.KeepAlive(this);
                }
                else
                {
                    // Identity is used instead of a zero quaternion, so an invalid wrapper reads
                    // as no rotation.
                    result = Quaternion.Identity;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                if (m_shape != null)
                {
                    // Written straight into the four floats at offset 192, as given (not normalized).
                    value.ToNative((viz.Quaternion*)((IntPtr)m_shape + 192));
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape has a fixed screen size.
        /// </summary>
        public unsafe bool IsFixedScreenSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_shape != null && *(bool*)((IntPtr)m_shape + 173) != false; }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_shape != null)
                {
                    *(bool*)((IntPtr)m_shape + 173) = value;
                    // The byte at offset 173 is written directly into native memory, not through a
                    // native setter. A view update is still queued afterwards.
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the screen size of the shape. Only effective if <see cref="IsFixedScreenSize"/> is true.
        /// </summary>
        public unsafe float ScreenSize
        {
            get
            {
                if (m_shape != null)
                {
                    float result = *(float*)((IntPtr)m_shape + 176);
                    GC.KeepAlive(this);
                    return result;
                }
                return 0.0f;
            }
            set
            {
                if (m_shape != null)
                {
                    *(float*)((IntPtr)m_shape + 176) = value;
                    // The float at offset 176 is written directly, with no range check. The value
                    // is stored even while IsFixedScreenSize is false.
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Converts the shape to a <see cref="PointShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="PointShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="PointShape"/>.</exception>
        public unsafe PointShape AsPoint()
        {
            if (m_shape != null)
            {
                // The native type tag is checked before the managed cast, and a mismatch raises
                // InvalidCastException with this message. An invalid wrapper returns null instead
                // of throwing.
                if (*(int*)((IntPtr)m_shape + 4) != 0)
                    throw new System.InvalidCastException("Shape is not PointShape.");
                GC.KeepAlive(this);
                return (PointShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="LineSegmentShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="LineSegmentShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="LineSegmentShape"/>.</exception>
        public unsafe LineSegmentShape AsLineSegment()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 1)
                    throw new System.InvalidCastException("Shape is not LineShape.");
                GC.KeepAlive(this);
                return (LineSegmentShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="LineSegmentsShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="LineSegmentsShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="LineSegmentsShape"/>.</exception>
        public unsafe LineSegmentsShape AsLineSegments()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 2)
                    throw new System.InvalidCastException("Shape is not LineSegmentsShape.");
                GC.KeepAlive(this);
                return (LineSegmentsShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="PolylineShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="PolylineShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="PolylineShape"/>.</exception>
        public unsafe PolylineShape AsPolyline()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 3)
                    throw new System.InvalidCastException("Shape is not PolylineShape.");
                GC.KeepAlive(this);
                return (PolylineShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="TriangleShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="TriangleShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="TriangleShape"/>.</exception>
        public unsafe TriangleShape AsTriangle()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 4)
                    throw new System.InvalidCastException("Shape is not TriangleShape.");
                GC.KeepAlive(this);
                return (TriangleShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="RectangleShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="RectangleShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="RectangleShape"/>.</exception>
        public unsafe RectangleShape AsRectangle()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 5)
                    throw new System.InvalidCastException("Shape is not RectangleShape.");
                GC.KeepAlive(this);
                return (RectangleShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="CircleShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="CircleShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="CircleShape"/>.</exception>
        public unsafe CircleShape AsCircle()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 6)
                    throw new System.InvalidCastException("Shape is not CircleShape.");
                GC.KeepAlive(this);
                return (CircleShape)this;
            }
            return null;
        }

        /// <summary>
        /// Converts the shape to a <see cref="MeshShape"/>.
        /// </summary>
        /// <returns>The shape as a <see cref="MeshShape"/>.</returns>
        /// <exception cref="System.InvalidCastException">The shape is not a <see cref="MeshShape"/>.</exception>
        public unsafe MeshShape AsMesh()
        {
            if (m_shape != null)
            {
                if (*(int*)((IntPtr)m_shape + 4) != 7)
                    throw new System.InvalidCastException("Shape is not MeshShape.");
                GC.KeepAlive(this);
                return (MeshShape)this;
            }
            return null;
        }

        /// <summary>
        /// Null after Nullify or when constructed with null. IsValid reports this state.
        /// </summary>
        /// <summary>
        /// Gets or sets the category of the shape, a free text the application uses to group shapes.
        /// </summary>
        public unsafe string Category
        {
            get { return m_shape != null ? NativeMethods.shape___mthGetCategory(m_shape) : string.Empty; }
            set
            {
                if (m_shape != null)
                {
                    NativeMethods.shape___mthSetCategory(m_shape, value ?? string.Empty);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the description of the shape, a free text.
        /// </summary>
        public unsafe string Description
        {
            get { return m_shape != null ? NativeMethods.shape___mthGetDescription(m_shape) : string.Empty; }
            set
            {
                if (m_shape != null)
                {
                    NativeMethods.shape___mthSetDescription(m_shape, value ?? string.Empty);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Writes a vector into the geometry (the tagged union at offset 80) at <paramref name="offset"/>,
        /// after checking that the geometry holds alternative <paramref name="tag"/>, and queues a view update.
        /// An invalid wrapper ignores the value.
        /// </summary>
        private protected unsafe void SetGeometryVector(sbyte tag, int offset, Vector3 value)
        {
            if (m_shape == null)
                return;
            std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)m_shape + 80);
            if (*(sbyte*)((IntPtr)m_arguments + 44) != tag)
            {
                NativeMethods.ThrowBadVariantAccess();
                return;
            }
            value.ToNative((viz.Vector3*)((IntPtr)m_arguments + offset));
            NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes a float into the geometry at <paramref name="offset"/>, like <see cref="SetGeometryVector"/>.
        /// </summary>
        private protected unsafe void SetGeometryFloat(sbyte tag, int offset, float value)
        {
            if (m_shape == null)
                return;
            std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)m_shape + 80);
            if (*(sbyte*)((IntPtr)m_arguments + 44) != tag)
            {
                NativeMethods.ThrowBadVariantAccess();
                return;
            }
            *(float*)((IntPtr)m_arguments + offset) = value;
            NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(m_shape) + 260));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns <paramref name="axis"/> with unit length; a zero vector throws.
        /// </summary>
        private protected static Vector3 NormalizedAxis(Vector3 axis)
        {
            Vector3 result = axis.Normalized();
            if (result == Vector3.Zero)
            {
                throw new System.ArgumentException("The vector cannot be zero.", "value");
            }
            return result;
        }

        private unsafe viz.Shape* m_shape;
    }

    /// <summary>
    /// Represents a shape with a stroked outline.
    /// </summary>
    public abstract class StrokedShape : Shape
    {
        /// <summary>
        /// Gets or sets the stroke thickness.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">Value is less than 1 or greater than 10.</exception>
        public unsafe float StrokeThickness
        {
            get
            {
                if (!IsValid)
                {
                    return 0.0f;
                }
                // Offset 56 holds the stroke thickness. PointShape reads its Size from the same
                // offset.
                float result = *(float*)((IntPtr)GetNative() + 56);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                if (IsValid)
                {
                    // The range is inclusive, so 1.0 and 10.0 are stored and 0.5 throws. On an
                    // invalid wrapper the setter returns before this check, so an out-of-range
                    // value raises nothing there.
                    if (value >= 1.0f && value <= 10.0f)
                    {
                        *(float*)((IntPtr)GetNative() + 56) = value;
                        NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(GetNative()) + 260));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        throw new System.ArgumentOutOfRangeException("value", "StrokeThickness must be between 1 and 10.");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the stroke pattern.
        /// </summary>
        public unsafe StrokePattern StrokePattern
        {
            get
            {
                StrokePattern result;
                if (IsValid)
                {
                    // The raw int is cast to StrokePattern without checking that it is a defined
                    // member. The setter stores any value in the same way.
                    int num = *(int*)((IntPtr)GetNative() + 60);
                    GC.KeepAlive(this);
                    result = (StrokePattern)num;
                }
                else
                {
                    result = StrokePattern.Solid;
                }
                return result;
            }
            set
            {
                if (IsValid)
                {
                    *(int*)((IntPtr)GetNative() + 60) = (int)value;
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(GetNative()) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the stroke color as a <see cref="Color4"/>.
        /// </summary>
        public unsafe Color4 StrokeColor
        {
            get
            {
                Color4 result;
                if (IsValid)
                {
                    // The stroke colour is read as a Color4 starting at offset 64.
                    ushort* m_r = (ushort*)((IntPtr)GetNative() + 64);
                    result = new Color4((viz.Color4*)m_r);
                    GC.KeepAlive(this);
                }
                else
                {
                    result = Color4.Empty;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                if (IsValid)
                {
                    value.ToNative((viz.Color4*)((IntPtr)GetNative() + 64));
                    NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(GetNative()) + 260));
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets the per-vertex colours of the stroke, in vertex order, as a new list. An empty list
        /// means the whole stroke has <see cref="StrokeColor"/>.
        /// </summary>
        public unsafe System.Collections.Generic.List<Color4> GetVertexColors()
        {
            var result = new System.Collections.Generic.List<Color4>();
            if (IsValid)
            {
                int count = NativeMethods.shape___mthGetVertexColorCount(GetNative());
                for (int i = 0; i < count; i++)
                {
                    viz.Color4 color = NativeMethods.shape___mthGetVertexColor(GetNative(), i);
                    result.Add(new Color4(&color));
                }
                GC.KeepAlive(this);
            }
            return result;
        }

        /// <summary>
        /// Replaces the per-vertex colours of the stroke; an empty list goes back to <see cref="StrokeColor"/>.
        /// </summary>
        public unsafe void SetVertexColors(System.Collections.Generic.List<Color4> colors)
        {
            if (colors == null)
            {
                throw new System.ArgumentNullException("colors");
            }
            if (IsValid)
            {
                var nativeColors = new viz.Color4[colors.Count];
                for (int i = 0; i < colors.Count; i++)
                {
                    fixed (viz.Color4* c = &nativeColors[i])
                    {
                        colors[i].ToNative(c);
                    }
                }
                NativeMethods.shape___mthSetVertexColors(GetNative(), nativeColors);
                NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(GetNative()) + 260));
                GC.KeepAlive(this);
            }
        }

        internal unsafe StrokedShape(viz.Shape* shape) : base(shape)
        {
        }
    }

    /// <summary>
    /// Represents a point shape in 3D space.
    /// </summary>
    public class PointShape : Shape
    {
        /// <summary>
        /// Gets or sets the point position as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Point
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    // The geometry is a tagged union that starts at offset 80 of the native shape,
                    // and the byte at offset 44 inside it says which alternative is stored. A
                    // point is alternative 0. Any other tag goes to ThrowBadVariantAccess instead
                    // of reading those bytes as a point.
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 0)
                    {
                        result = new Vector3((viz.Vector3*)m_arguments);
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(0, 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the point size.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">Value is less than 4 or greater than 10.</exception>
        public unsafe float Size
        {
            get
            {
                if (!IsValid)
                {
                    return 0.0f;
                }
                float result = *(float*)((IntPtr)GetNative() + 56);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                if (IsValid)
                {
                    // Accepts 4 to 10 inclusive, which is a higher lower bound than
                    // StrokeThickness uses for the same offset. For example, 3.5 throws and 4.0 is
                    // stored. On an invalid wrapper the value is ignored without any check.
                    if (value >= 4.0f && value <= 10.0f)
                    {
                        *(float*)((IntPtr)GetNative() + 56) = value;
                        NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(GetNative()) + 260));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        throw new System.ArgumentOutOfRangeException("value", "Size must be between 4 and 10.");
                    }
                }
            }
        }

        internal unsafe PointShape(viz.Shape* shape) : base(shape)
        {
        }
    }

    /// <summary>
    /// Represents a line segment shape in 3D space.
    /// </summary>
    public class LineSegmentShape : StrokedShape
    {
        /// <summary>
        /// Gets or sets the first end point as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Point1
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    // A line segment is alternative 1, and Point1 is at the start of the variant.
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 1)
                    {
                        result = new Vector3((viz.Vector3*)m_arguments);
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(1, 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the second end point as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Point2
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 1)
                    {
                        // Point2 is read at offset 12, right after Point1, because each Vector3 is
                        // three 4-byte floats.
                        result = new Vector3((viz.Vector3*)((IntPtr)m_arguments + 12));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(1, 12, value);
            }
        }

        internal unsafe LineSegmentShape(viz.Shape* shape) : base(shape)
        {
        }
    }

    /// <summary>
    /// Represents a triangle shape in 3D space.
    /// </summary>
    public class TriangleShape : StrokedShape
    {
        /// <summary>
        /// Gets the triangle as a read-only <see cref="Triangle3"/>.
        /// </summary>
        public unsafe Triangle3 Triangle
        {
            get
            {
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    // A triangle is alternative 4 and is read as a whole Triangle3 from the start
                    // of the variant.
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 4)
                    {
                        Triangle3 result = new Triangle3((viz.Triangle3*)m_arguments);
                        GC.KeepAlive(this);
                        return result;
                    }
                    NativeMethods.ThrowBadVariantAccess();
                    return default(Triangle3);
                }
                return default(Triangle3);
            }
        }

        /// <summary>
        /// Gets or sets the first point of the triangle as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Point1
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 4)
                    {
                        result = new Vector3((viz.Vector3*)m_arguments);
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(4, 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the second point of the triangle as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Point2
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 4)
                    {
                        result = new Vector3((viz.Vector3*)((IntPtr)m_arguments + 12));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(4, 12, value);
            }
        }

        /// <summary>
        /// Gets or sets the third point of the triangle as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Point3
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 4)
                    {
                        // The vertices sit at offsets 0, 12 and 24, so the third vertex is read at
                        // 24.
                        result = new Vector3((viz.Vector3*)((IntPtr)m_arguments + 24));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(4, 24, value);
            }
        }

        internal unsafe TriangleShape(viz.Shape* shape) : base(shape)
        {
        }
    }

    /// <summary>
    /// Represents a rectangle shape in 3D space.
    /// </summary>
    public class RectangleShape : StrokedShape
    {
        /// <summary>
        /// Gets the rectangle as a read-only <see cref="Rectangle3"/>.
        /// </summary>
        public unsafe Rectangle3 Rectangle
        {
            get
            {
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    // A rectangle is alternative 5. Its layout is center at 0, U axis at 12, V
                    // axis at 24, width at 36 and height at 40. The height float ends exactly
                    // where the tag byte at 44 begins.
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 5)
                    {
                        Rectangle3 result = new Rectangle3((viz.Rectangle3*)m_arguments);
                        GC.KeepAlive(this);
                        return result;
                    }
                    NativeMethods.ThrowBadVariantAccess();
                    return default(Rectangle3);
                }
                return default(Rectangle3);
            }
        }

        /// <summary>
        /// Gets or sets the center point as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Center
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 5)
                    {
                        result = new Vector3((viz.Vector3*)m_arguments);
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(5, 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the U axis direction vector as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 UAxis
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 5)
                    {
                        result = new Vector3((viz.Vector3*)((IntPtr)m_arguments + 12));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    // An invalid wrapper reports UnitX here and UnitY for VAxis instead of zero
                    // vectors, so the two fallback axes still span a plane.
                    result = Vector3.UnitX;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(5, 12, NormalizedAxis(value));
            }
        }

        /// <summary>
        /// Gets or sets the V axis direction vector as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 VAxis
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 5)
                    {
                        result = new Vector3((viz.Vector3*)((IntPtr)m_arguments + 24));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.UnitY;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(5, 24, NormalizedAxis(value));
            }
        }

        /// <summary>
        /// Gets or sets the width of the rectangle.
        /// </summary>
        public unsafe float Width
        {
            get
            {
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 5)
                    {
                        float result = *(float*)((IntPtr)m_arguments + 36);
                        GC.KeepAlive(this);
                        return result;
                    }
                    NativeMethods.ThrowBadVariantAccess();
                    return 0.0f;
                }
                return 0.0f;
            }
            set
            {
                if (value <= 0.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "Width must be greater than zero.");
                }
                SetGeometryFloat(5, 36, value);
            }
        }

        /// <summary>
        /// Gets or sets the height of the rectangle.
        /// </summary>
        public unsafe float Height
        {
            get
            {
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 5)
                    {
                        float result = *(float*)((IntPtr)m_arguments + 40);
                        GC.KeepAlive(this);
                        return result;
                    }
                    NativeMethods.ThrowBadVariantAccess();
                    return 0.0f;
                }
                return 0.0f;
            }
            set
            {
                if (value <= 0.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "Height must be greater than zero.");
                }
                SetGeometryFloat(5, 40, value);
            }
        }

        internal unsafe RectangleShape(viz.Shape* shape) : base(shape)
        {
        }
    }

    /// <summary>
    /// Represents a circle shape in 3D space.
    /// </summary>
    public class CircleShape : StrokedShape
    {
        /// <summary>
        /// Gets the circle as a read-only <see cref="Circle3"/>.
        /// </summary>
        public unsafe Circle3 Circle
        {
            get
            {
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    // A circle is alternative 6, with center at 0, normal at 12 and radius at 24.
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 6)
                    {
                        Circle3 result = new Circle3((viz.Circle3*)m_arguments);
                        GC.KeepAlive(this);
                        return result;
                    }
                    NativeMethods.ThrowBadVariantAccess();
                    return default(Circle3);
                }
                return default(Circle3);
            }
        }

        /// <summary>
        /// Gets or sets the center point as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Center
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 6)
                    {
                        result = new Vector3((viz.Vector3*)m_arguments);
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    result = Vector3.Zero;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(6, 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the normal vector as a <see cref="Vector3"/>.
        /// </summary>
        public unsafe Vector3 Normal
        {
            get
            {
                Vector3 result;
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 6)
                    {
                        result = new Vector3((viz.Vector3*)((IntPtr)m_arguments + 12));
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                        result = default;
                    }
                }
                else
                {
                    // UnitZ keeps the fallback normal non-zero for an invalid wrapper.
                    result = Vector3.UnitZ;
                    GC.KeepAlive(this);
                }
                return result;
            }
            set
            {
                SetGeometryVector(6, 12, NormalizedAxis(value));
            }
        }

        /// <summary>
        /// Gets or sets the radius of the circle.
        /// </summary>
        public unsafe float Radius
        {
            get
            {
                if (IsValid)
                {
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 6)
                    {
                        float result = *(float*)((IntPtr)m_arguments + 24);
                        GC.KeepAlive(this);
                        return result;
                    }
                    NativeMethods.ThrowBadVariantAccess();
                    return 0.0f;
                }
                return 0.0f;
            }
            set
            {
                if (value <= 0.0f)
                {
                    throw new System.ArgumentOutOfRangeException("value", "Radius must be greater than zero.");
                }
                SetGeometryFloat(6, 24, value);
            }
        }

        internal unsafe CircleShape(viz.Shape* shape) : base(shape)
        {
        }
    }

    /// <summary>
    /// Represents a mesh shape in 3D space.
    /// </summary>
    public class MeshShape : Shape
    {
        /// <summary>
        /// Gets the triangle mesh as a read-only <see cref="TriangleMesh{ColorMeshVertex}"/>.
        /// </summary>
        public unsafe TriangleMesh<ColorMeshVertex> Mesh
        {
            get
            {
                if (!IsValid)
                {
                    return null;
                }
                // The mesh lives at offset 140 of the native shape, outside the geometry variant,
                // so no tag is checked. This getter returns null for an invalid wrapper, while the
                // value-type getters fall back to defaults.
                TriangleMesh<ColorMeshVertex> result = TriangleMesh<ColorMeshVertex>.FromNativeColorTriangleMesh((viz.ColorTriangleMesh*)((IntPtr)GetNative() + 140));
                GC.KeepAlive(this);
                return result;
            }
        }
        internal unsafe MeshShape(viz.Shape* shape) : base(shape)
        {
        }
    }
}

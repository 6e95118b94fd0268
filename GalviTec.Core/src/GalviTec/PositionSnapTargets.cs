using System.Runtime.InteropServices;

namespace GalviTec
{
    /// <summary>
    /// Class PositionSnapTargets.
    /// </summary>
    public sealed class PositionSnapTargets
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PositionSnapTargets"/> class.
        /// </summary>
        public PositionSnapTargets()

        {
            // Every target starts off.
            m_IsEdgeEndpointEnabled = false;
            m_IsEdgeMidpointEnabled = false;
            m_IsCircleCenterEnabled = false;
            m_IsPlaneEnabled = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is edge endpoint enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is edge endpoint enabled; otherwise, <c>false</c>.</value>
        public bool IsEdgeEndpointEnabled
        {
            // U1 marshals the flag as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsEdgeEndpointEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsEdgeEndpointEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is edge midpoint enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is edge midpoint enabled; otherwise, <c>false</c>.</value>
        public bool IsEdgeMidpointEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsEdgeMidpointEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsEdgeMidpointEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is circle center enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is circle center enabled; otherwise, <c>false</c>.</value>
        public bool IsCircleCenterEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsCircleCenterEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsCircleCenterEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is plane enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is plane enabled; otherwise, <c>false</c>.</value>
        public bool IsPlaneEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsPlaneEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsPlaneEnabled = value; }
        }

        /// <summary>
        /// Writes the flags into the caller's buffer, one byte each: endpoint at offset 0, midpoint
        /// at 1, circle centre at 2 and plane at 3. Plane sits at 3 here but at 5 in
        /// GeometrySnapTargets, so the two layouts are not interchangeable. Returns the same
        /// pointer so the call can be used inline.
        /// </summary>
        unsafe internal viz.PositionSnapTargets* ToNative(viz.PositionSnapTargets* snapTargets)
        {
            *(sbyte*)((byte*)snapTargets + 1) = 0;
            *(sbyte*)((byte*)snapTargets + 2) = 0;
            *(sbyte*)((byte*)snapTargets + 3) = 0;
            *((bool*)snapTargets) = m_IsEdgeEndpointEnabled;
            *((bool*)snapTargets + 1) = m_IsEdgeMidpointEnabled;
            *((bool*)snapTargets + 2) = m_IsCircleCenterEnabled;
            *((bool*)snapTargets + 3) = m_IsPlaneEnabled;

            return snapTargets;
        }

        #region Data members
        /// <summary>
        /// Field order mirrors the byte offsets in ToNative, so keep both in step when adding a
        /// target.
        /// </summary>
        bool m_IsEdgeEndpointEnabled;
        bool m_IsEdgeMidpointEnabled;
        bool m_IsCircleCenterEnabled;
        bool m_IsPlaneEnabled;
        #endregion
    }
}

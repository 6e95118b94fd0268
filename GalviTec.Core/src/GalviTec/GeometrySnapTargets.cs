using System.Runtime.InteropServices;


namespace GalviTec
{
    /// <summary>
    /// Class GeometrySnapTargets.
    /// </summary>
    public sealed class GeometrySnapTargets
    {
        /// <summary>
        /// Initializes a new instance with every snap target disabled (002's GeometryUtilityManager
        /// builds one with an object initializer).
        /// </summary>
        public GeometrySnapTargets()
        {
        }

        /// <summary>
        /// Built from a native struct. Reads seven
        /// one-byte flags: endpoint at 0, midpoint at 1, circle centre at 2, edge at 3, circle at
        /// 4, plane at 5 and cylinder at 6.
        /// </summary>
        unsafe internal GeometrySnapTargets(viz.GeometrySnapTargets* snapTargets)
        {

            m_IsEdgeEndpointEnabled = *((bool*)snapTargets) ? true : false;
            m_IsEdgeMidpointEnabled = *((bool*)snapTargets + 1) ? true : false;
            m_IsCircleCenterEnabled = *((bool*)snapTargets + 2) ? true : false;
            m_IsEdgeEnabled = *((bool*)snapTargets + 3) ? true : false;
            m_IsCircleEnabled = *((bool*)snapTargets + 4) ? true : false;
            m_IsPlaneEnabled = *((bool*)snapTargets + 5) ? true : false;
            m_IsCylinderEnabled = *((bool*)snapTargets + 6) ? true : false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is edge endpoint enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is edge endpoint enabled; otherwise, <c>false</c>.</value>
        public bool IsEdgeEndpointEnabled
        {
            // U1 marshals the flag as a single byte, matching the native one-byte slots.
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
        /// Gets or sets a value indicating whether this instance is edge enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is edge enabled; otherwise, <c>false</c>.</value>
        public bool IsEdgeEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsEdgeEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsEdgeEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is circle enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is circle enabled; otherwise, <c>false</c>.</value>
        public bool IsCircleEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsCircleEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsCircleEnabled = value; }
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
        /// Gets or sets a value indicating whether this instance is cylinder enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is cylinder enabled; otherwise, <c>false</c>.</value>
        public bool IsCylinderEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsCylinderEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsCylinderEnabled = value; }
        }

        /// <summary>
        /// Writes back with the same offsets the constructor reads, so reading a struct and writing
        /// it out again leaves every flag in its slot. Bytes 1 to 6 are zeroed first, then every
        /// byte from 0 to 6 is set from a field. Returns the given pointer for inline use.
        /// </summary>
        unsafe internal viz.GeometrySnapTargets* ToNative(viz.GeometrySnapTargets* snapTargets)
        {
            *(sbyte*)((byte*)snapTargets + 1) = 0;
            *(sbyte*)((byte*)snapTargets + 2) = 0;
            *(sbyte*)((byte*)snapTargets + 3) = 0;
            *(sbyte*)((byte*)snapTargets + 4) = 0;
            *(sbyte*)((byte*)snapTargets + 5) = 0;
            *(sbyte*)((byte*)snapTargets + 6) = 0;
            *((bool*)snapTargets) = m_IsEdgeEndpointEnabled;
            *((bool*)snapTargets + 1) = m_IsEdgeMidpointEnabled;
            *((bool*)snapTargets + 2) = m_IsCircleCenterEnabled;
            *((bool*)snapTargets + 3) = m_IsEdgeEnabled;
            *((bool*)snapTargets + 4) = m_IsCircleEnabled;
            *((bool*)snapTargets + 5) = m_IsPlaneEnabled;
            *((bool*)snapTargets + 6) = m_IsCylinderEnabled;

            return snapTargets;
        }

        #region Data members
        /// <summary>
        /// Declaration order matches offsets 0 to 6. Adding a target means updating the
        /// constructor, ToNative and this list together.
        /// </summary>
        bool m_IsEdgeEndpointEnabled;
        bool m_IsEdgeMidpointEnabled;
        bool m_IsCircleCenterEnabled;
        bool m_IsEdgeEnabled;
        bool m_IsCircleEnabled;
        bool m_IsPlaneEnabled;
        bool m_IsCylinderEnabled;
        #endregion
    }
}

using System;

namespace GalviTec
{
    /// <summary>
    /// Represents the geometry information of a node.
    /// </summary>
    public class NodeGeometryProperty
    {
        private float m_surfaceArea;
        private float m_volume;
        private Vector3 m_centerOfVolume;
        private UInt64 m_triangleCount;

        /// <summary>
        /// Reads the native block by byte offset: surface area and volume as doubles at 0 and 8,
        /// the centre as a Vector3d at 16, and the triangle count as a UInt64 at 40. Both doubles
        /// are narrowed to float, so precision is lost.
        /// </summary>
        unsafe internal NodeGeometryProperty(viz.NodeGeometryProperty* nodeGeometryProperty)
        {
            m_surfaceArea = (float)*((double*)nodeGeometryProperty);
            m_volume = (float)*((double*)nodeGeometryProperty + 1);
            m_centerOfVolume = new Vector3((viz.Vector3d*)(((byte*)nodeGeometryProperty) + 16));
            m_triangleCount = *((UInt64*)(((byte*)nodeGeometryProperty )+ 40));
        }

        /// <summary>
        /// All-zero value for callers that have no native geometry to read.
        /// </summary>
        internal NodeGeometryProperty()
        {
            m_surfaceArea = 0.0f;
            m_volume = 0.0f;
            m_centerOfVolume = Vector3.Zero;
            m_triangleCount = 0;
        }

        /// <summary>
        /// Surface area that the node has.
        /// </summary>
        public float SurfaceArea
        {
            get { return m_surfaceArea; }
            set { m_surfaceArea = value; }
        }
        /// <summary>
        /// Volume that the node has.
        /// </summary>
        public float Volume
        {
            get { return m_volume; }
            set { m_volume = value; }
        }
        /// <summary>
        /// Center of volume that the node has.
        /// </summary>
        public Vector3 CenterOfVolume
        {
            get { return m_centerOfVolume; }
            set { m_centerOfVolume = value; }
        }
        /// <summary>
        /// The number of triangles that the node has.
        /// </summary>
        public UInt64 TriangleCount
        {
            get { return m_triangleCount; }
            set { m_triangleCount = value; }
        }
    }
}

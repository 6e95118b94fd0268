/*
 * Reads the origin, the u and v axes and the normal of a native coordinate system into managed
 * Vector3 fields at construction.
 */
namespace GalviTec
{
    public sealed partial class ProjectionCoordinateSystem
    {
        internal unsafe ProjectionCoordinateSystem(viz.ProjectionCoordinateSystem* coordinateSystem)
        {
            m_origin = new Vector3(&coordinateSystem->m_origin);
            m_uAxis = new Vector3(&coordinateSystem->m_uAxis);
            m_vAxis = new Vector3(&coordinateSystem->m_vAxis);
            m_normal = new Vector3(&coordinateSystem->m_normal);
        }
    }
}

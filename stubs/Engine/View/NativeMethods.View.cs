// Stand-in for the native 3D engine: camera, view and view-settings functions called as NativeMethods.X.
using viz;

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
        public static void VIZ_Camera_OrbitMode_set(viz.Camera* camera, viz.CameraOrbitMode mode)
        {
            camera->OrbitMode = mode;
        }

        public static void VIZ_Camera_ProjectionType_set(viz.Camera* camera, viz.CameraProjectionType type)
        {
            camera->ProjectionType = type;
            camera->m_state.ProjectionType = type;
        }

        /// <summary>Rebuilds the projection of the view's camera after its projection type changed.</summary>
        public static void VIZ_Camera_UpdatePerspective(int viewId)
        {
            viz.View* view = viz.View.FromId(viewId);
            if (view != null && view->Camera != null)
            {
                view->Camera->m_perspectiveRevision++;
                view->Camera->m_state.Fov = view->Camera->ProjectionType == viz.CameraProjectionType.Perspective ? (float)view->Camera->Fov : 0f;
            }
        }

        /// <summary>Requests a frame of the view so that the new projection is shown.</summary>
        public static void VIZ_View_FitScreen(int viewId)
        {
            viz.View* view = viz.View.FromId(viewId);
            if (view != null)
            {
                ViewExports.viz_View_RequestRender(view);
            }
        }

        public static void VIZ_CameraSettings_ZoomRate_set(ref viz.CameraSettings settings, double value)
        {
            // The engine keeps the rate positive: a zoom step must change the distance.
            settings.zoomRate = value > 0.0 ? value : settings.zoomRate;
        }

        public static void VIZ_LightingSettings_Shininess_set(ref viz.LightingSettings settings, float value)
        {
            settings.shininess = value < 0f ? 0f : value;
        }

        public static void VIZ_LightingSettings_SpecularIntensity_set(ref viz.LightingSettings settings, float value)
        {
            settings.specularIntensity = value < 0f ? 0f : value;
        }
    }
}

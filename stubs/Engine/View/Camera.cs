// Stand-in for the native 3D engine: the camera of a view and a stored camera state.
namespace viz
{
    public unsafe partial struct Camera
    {
        public int m_viewId;
        public CameraOrbitMode OrbitMode;
        public CameraProjectionType ProjectionType;
        public double Fov;
        public bool m_isPivotEnabled;
        public bool m_isCameraLocked;
        public bool m_isRotationLocked;
        public bool m_isTranslationLocked;
        public bool m_isZoomLocked;
        public CameraState m_state;
        public uint m_perspectiveRevision;

        /// <summary>Allocates the camera of the view with the given id, looking down -Z at the origin.</summary>
        public static Camera* Create(int viewId)
        {
            Camera* c = EngineHeap.New<Camera>();
            c->m_viewId = viewId;
            c->Fov = 45.0;
            c->m_isPivotEnabled = true;
            c->m_state.EyePosition = new Vector3 { Z = 10f };
            c->m_state.CameraDirection = new Vector3 { Z = -1f };
            c->m_state.UpDirection = new Vector3 { Y = 1f };
            c->m_state.Zoom = 1f;
            c->m_state.Fov = 45f;
            return c;
        }
    }

    /// <summary>Camera position, orientation, projection, zoom and field of view, stored by value in views, notes and measures.</summary>
    public unsafe partial struct CameraState
    {
        public Vector3 EyePosition;
        public Vector3 CameraDirection;
        public Vector3 UpDirection;
        public Vector3 PivotPosition;
        public CameraProjectionType ProjectionType;
        public float Zoom;
        public float Fov;
    }
}

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A camera as plain values: eye, viewing direction, up direction and pivot in world
    /// coordinates, plus projection, zoom and field of view. Changing a value changes only this
    /// object; a view takes it over when it is passed back to the view.
    /// </summary>
    public class CameraData
    {
        public Vertex3D EyePosition { get; set; }
        public Vertex3D CameraDirection { get; set; }
        public Vertex3D UpDirection { get; set; }
        public Vertex3D PivotPosition { get; set; }
        public ProjectionType ProjectionType { get; set; }
        public float Zoom { get; set; }
        public float Fov { get; set; }

        /// <summary>
        /// Bounds of the model the camera looks at; null when the creator did not set them.
        /// </summary>
        public BoundBox3D ModelBoundBox { get; set; }

        internal Core VIZCore;

        public CameraData()
        {
            EyePosition = new Vertex3D();
            CameraDirection = new Vertex3D(0f, 0f, -1f);
            UpDirection = new Vertex3D(0f, 1f, 0f);
            PivotPosition = new Vertex3D();
        }

        /// <summary>
        /// Copies the values of the core's camera state; a null state gives the defaults of the
        /// parameterless constructor.
        /// </summary>
        internal CameraData(Core vizcore, CameraState state) : this()
        {
            VIZCore = vizcore;
            if (state == null) return;
            EyePosition = new Vertex3D(state.EyePosition);
            CameraDirection = new Vertex3D(state.CameraDirection);
            UpDirection = new Vertex3D(state.UpDirection);
            PivotPosition = new Vertex3D(state.PivotPosition);
            ProjectionType = state.ProjectionType;
            Zoom = state.Zoom;
            Fov = state.Fov;
        }

        /// <summary>
        /// The core's camera state with these values (null members give zero vectors).
        /// </summary>
        internal CameraState ToCameraState()
        {
            var state = new CameraState();
            state.EyePosition = (EyePosition ?? new Vertex3D()).ToVector3();
            state.CameraDirection = (CameraDirection ?? new Vertex3D()).ToVector3();
            state.UpDirection = (UpDirection ?? new Vertex3D()).ToVector3();
            state.PivotPosition = (PivotPosition ?? new Vertex3D()).ToVector3();
            state.ProjectionType = ProjectionType;
            state.Zoom = Zoom;
            state.Fov = Fov;
            return state;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Interop;
using GalviTec.NET.Rendering;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    using Node = GalviTec.NET.Data.Node;
    using EventManager = GalviTec.NET.Event.EventManager;

    /// <summary>
    /// The control's view: camera, display options, lighting, background, selection style, the
    /// display modes (X-ray, plastic, transparent), overlays and captures. Options that the core
    /// keeps are read from and written to the core (active view, camera, settings); the others
    /// are kept here and applied where the view uses them.
    /// </summary>
    public partial class ViewManager : ManagerBase
    {
        /// <summary>
        /// Owning control.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        internal ViewManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        private GalviTec.View ActiveView
        {
            get { return VIZCore?.ViewManager.ActiveView; }
        }

        private GalviTec.Camera Camera
        {
            get { return ActiveView?.Camera; }
        }

        private void Render()
        {
            if (VIZCore != null && !IsRenderLockHeld) VIZCore.ViewManager.RenderViews();
        }

        #region Sub-managers
        private XRayManager _XRay;
        private PlasticManager _Plastic;
        private TransparentManager _Transparent;
        private MiniViewManager _MiniView;
        private ViewToolbarManager _Toolbar;
        private EffectManager _Effect;
        private EnvironmentManager _Environment;
        private PreSelectManager _PreSelect;
        private MessageManager _Message;
        private PreviewManager _Preview;
        private AxisIndicator _MarineAxis;

        // Created on first use: ViewManager is built before the control's other managers, and
        // these reach the control's managers when they start.
        public XRayManager XRay { get { return _XRay ?? (_XRay = new XRayManager(VIZCtrl)); } }
        public PlasticManager Plastic { get { return _Plastic ?? (_Plastic = new PlasticManager(VIZCtrl)); } }
        public TransparentManager Transparent { get { return _Transparent ?? (_Transparent = new TransparentManager(VIZCtrl)); } }
        public MiniViewManager MiniView { get { return _MiniView ?? (_MiniView = new MiniViewManager(VIZCtrl)); } }
        public ViewToolbarManager Toolbar { get { return _Toolbar ?? (_Toolbar = new ViewToolbarManager(VIZCtrl)); } }
        public EffectManager Effect { get { return _Effect ?? (_Effect = new EffectManager(VIZCtrl)); } }
        public EnvironmentManager Environment { get { return _Environment ?? (_Environment = new EnvironmentManager(VIZCtrl)); } }
        public PreSelectManager PreSelect { get { return _PreSelect ?? (_PreSelect = new PreSelectManager(VIZCtrl)); } }
        public MessageManager Message { get { return _Message ?? (_Message = new MessageManager(VIZCtrl)); } }
        public PreviewManager Preview { get { return _Preview ?? (_Preview = new PreviewManager(VIZCtrl)); } }

        /// <summary>
        /// The axis indicator drawn in a corner of the view.
        /// </summary>
        public AxisIndicator MarineAxis { get { return _MarineAxis ?? (_MarineAxis = new AxisIndicator(this)); } }

        /// <summary>
        /// Shows or hides the view's axis indicator.
        /// </summary>
        public class AxisIndicator
        {
            private readonly ViewManager _Owner;
            internal AxisIndicator(ViewManager owner) { _Owner = owner; }

            public bool Visible
            {
                get { return _Owner.ActiveView != null && _Owner.ActiveView.IsAxisEnabled; }
                set
                {
                    if (_Owner.ActiveView == null) return;
                    _Owner.ActiveView.IsAxisEnabled = value;
                    _Owner.Render();
                }
            }
        }

        private ExternalRenderingHost _ExternalHost;

        /// <summary>
        /// Host of the OpenGL layers drawn into the view (environment, effects); created on first use.
        /// </summary>
        internal ExternalRenderingHost GetExternalHost()
        {
            if (VIZCore == null) return null;
            return _ExternalHost ?? (_ExternalHost = new ExternalRenderingHost(VIZCore));
        }

        /// <summary>
        /// Removes every external layer before the core goes away.
        /// </summary>
        internal void ITeardownExternalRendering()
        {
            if (_ExternalHost == null) return;
            _ExternalHost.DisableAll();
            _ExternalHost = null;
        }
        #endregion

        #region Events
        public event EventManager.ViewContextMenuOpenedEventHandler OnViewContextMenuOpened;
        public event EventManager.ViewDragDropEventHandler OnViewDragEnter;
        public event EventManager.ViewDragDropEventHandler OnViewDragOver;
        public event EventManager.ViewDragDropEventHandler OnViewDragDrop;
        public event EventManager.ViewDragLeaveEventHandler OnViewDragLeave;
        public event EventManager.ManipulationModeChangedEventHandler OnManipulationModeChanged;

        internal void FireViewContextMenuOpenedEvent(GalviTec.ViewContextMenuEventArgs e)
        {
            if (e == null) return;
            var position = new Vector3D(e.Position.X, e.Position.Y, e.Position.Z);
            OnViewContextMenuOpened?.Invoke(this, new EventManager.ViewContextMenuEventArgs(position, e.SelectedObject));
        }

        internal void FireViewDragEnterEvent(EventManager.ViewDragDropEventArgs e) { OnViewDragEnter?.Invoke(this, e); }
        internal void FireViewDragOverEvent(EventManager.ViewDragDropEventArgs e) { OnViewDragOver?.Invoke(this, e); }
        internal void FireViewDragDropEvent(EventManager.ViewDragDropEventArgs e) { OnViewDragDrop?.Invoke(this, e); }
        internal void FireViewDragLeaveEvent() { OnViewDragLeave?.Invoke(this, EventArgs.Empty); }
        #endregion

        #region Manipulation modes and input
        internal const string WalkModeId = "Walk";
        internal const string FlyModeId = "Fly";
        internal const string ZoomBoxModeId = "ZoomBox";

        private string _ManipulationMode = string.Empty;

        /// <summary>
        /// Id of the active manipulation mode of the binding profile; empty for the base bindings.
        /// Setting it hands the id on to the active view and raises OnManipulationModeChanged when the id changes.
        /// </summary>
        public string ManipulationMode
        {
            get { return _ManipulationMode; }
            set
            {
                string id = value ?? string.Empty;
                if (id == _ManipulationMode) return;
                _ManipulationMode = id;
                if (ActiveView != null) ActiveView.ManipulationModeId = id;
                OnManipulationModeChanged?.Invoke(this, new EventManager.ManipulationModeChangedEventArgs(id));
            }
        }

        internal void ClearManipulationMode()
        {
            ManipulationMode = string.Empty;
        }

        private NavigationDragMode _NavigationDragMode = NavigationDragMode.NONE;

        /// <summary>
        /// Left-drag navigation picked from the toolbar: rotate, pan or zoom instead of the base
        /// bindings. NONE returns to the base bindings.
        /// </summary>
        public NavigationDragMode NavigationDragMode
        {
            get { return _NavigationDragMode; }
            set
            {
                _NavigationDragMode = value;
                switch (value)
                {
                    case NavigationDragMode.ROTATE: ManipulationMode = "Orbit"; break;
                    case NavigationDragMode.PAN: ManipulationMode = "Pan"; break;
                    case NavigationDragMode.NONE: ManipulationMode = string.Empty; break;
                    default: ManipulationMode = "Zoom"; break;
                }
            }
        }

        private bool HasMode(string id)
        {
            if (VIZCore == null) return false;
            InputBindingProfile profile = VIZCore.InputManager.GetBindingProfile();
            return profile != null && profile.Modes.Any(m => m.Id == id);
        }

        public bool IsWalkModeAvailable { get { return HasMode(WalkModeId); } }
        public bool IsFlyModeAvailable { get { return HasMode(FlyModeId); } }
        public bool IsWalkModeActive { get { return ManipulationMode == WalkModeId; } }
        public bool IsFlyModeActive { get { return ManipulationMode == FlyModeId; } }

        /// <summary>
        /// True when the active manipulation mode binds the key, so the control's shortcut must
        /// not take it.
        /// </summary>
        internal bool IsKeyOwnedByManipulationMode(Keys key, bool ctrl, bool shift, bool alt)
        {
            if (string.IsNullOrEmpty(ManipulationMode)) return false;
            ModifierKeyFlags modifiers = ModifierKeyFlags.None;
            if (ctrl) modifiers |= ModifierKeyFlags.Control;
            if (shift) modifiers |= ModifierKeyFlags.Shift;
            if (alt) modifiers |= ModifierKeyFlags.Alt;
            return INPUT_HasKeyBinding(ManipulationMode, key, modifiers);
        }

        /// <summary>
        /// Adds the box-selection and box-zoom modes: a left drag picks in the dragged region
        /// (Object3DManager.SelectByBox) or zooms to it (BoxZoom).
        /// </summary>
        internal void ApplyDragModeSelectionBlock(InputBindingProfileBuilder builder, InputPreset preset)
        {
            if (builder == null) return;
            builder.AddMode(Object3DManager.BoxSelectionModeId, m =>
            {
                m.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
            });
            builder.AddMode(Object3DManager.BoxSelectionMultiModeId, m =>
            {
                m.Drag(MouseButtonFlags.Left, ModifierKeyFlags.None).Does(DragAction.PickInRegion);
                m.Drag(MouseButtonFlags.Left, ModifierKeyFlags.Control).Does(DragAction.PickInRegion);
            });
            builder.AddMode(ZoomBoxModeId, m =>
            {
                m.Drag(MouseButtonFlags.Left).Does(DragAction.ZoomDrag);
            });
        }

        /// <summary>
        /// A left double click fits the view at the cursor when auto fit is on.
        /// </summary>
        internal void ApplyDoubleClickFitBinding(InputBindingProfileBuilder builder)
        {
            if (builder == null || !EnableAutoFit) return;
            builder.Global(m =>
            {
                m.DoubleClick(MouseButtonFlags.Left).Does(DiscreteAction.FitAtCursor);
            });
        }
        #endregion

        #region Camera
        public ProjectionType Projection
        {
            get { return Camera == null ? ProjectionType.Perspective : Camera.ProjectionType; }
            set
            {
                if (Camera == null) return;
                Camera.ProjectionType = value;
                Render();
            }
        }

        public CameraData GetCameraData()
        {
            if (Camera == null) return null;
            CameraState s = Camera.State;
            var data = new CameraData();
            data.EyePosition = new Vertex3D(s.EyePosition);
            data.CameraDirection = new Vertex3D(s.CameraDirection);
            data.UpDirection = new Vertex3D(s.UpDirection);
            data.PivotPosition = new Vertex3D(s.PivotPosition);
            data.ProjectionType = s.ProjectionType;
            data.Zoom = s.Zoom;
            data.Fov = s.Fov;
            if (IsFileOpenedSafe()) data.ModelBoundBox = MODEL_GetBoundBox();
            return data;
        }

        public void SetCameraData(CameraData data)
        {
            if (Camera == null || data == null) return;
            CameraState s = Camera.State;
            if (data.EyePosition != null) s.EyePosition = data.EyePosition.ToVector3();
            if (data.CameraDirection != null) s.CameraDirection = data.CameraDirection.ToVector3();
            if (data.UpDirection != null) s.UpDirection = data.UpDirection.ToVector3();
            if (data.PivotPosition != null) s.PivotPosition = data.PivotPosition.ToVector3();
            s.ProjectionType = data.ProjectionType;
            s.Zoom = data.Zoom;
            s.Fov = data.Fov;
            Camera.State = s;
            Render();
        }

        public Vector3D GetCameraEyePosition()
        {
            if (Camera == null) return new Vector3D(0, 0, 0);
            Vector3 eye = Camera.State.EyePosition;
            return new Vector3D(eye.X, eye.Y, eye.Z);
        }

        public CameraMode GetCameraOrbitMode()
        {
            if (IsWalkModeActive) return CameraMode.Walk;
            if (IsFlyModeActive) return CameraMode.Flight;
            if (Camera == null) return CameraMode.FreeOrbit;
            switch (Camera.OrbitMode)
            {
                case CameraOrbitMode.FixedUp: return CameraMode.FixedUpOrbit;
                case CameraOrbitMode.Trackball: return CameraMode.TrackballOrbit;
                case CameraOrbitMode.Arcball: return CameraMode.ArcballOrbit;
                default: return CameraMode.FreeOrbit;
            }
        }

        public void SetCameraOrbitMode(CameraMode mode)
        {
            SetCameraMode(mode);
        }

        /// <summary>
        /// Orbit kinds set the camera's orbit mode and leave walk or fly; Walk and Flight switch
        /// to those manipulation modes when the binding profile has them.
        /// </summary>
        public void SetCameraMode(CameraMode mode)
        {
            switch (mode)
            {
                case CameraMode.Walk:
                    if (IsWalkModeAvailable) ManipulationMode = WalkModeId;
                    return;
                case CameraMode.Flight:
                    if (IsFlyModeAvailable) ManipulationMode = FlyModeId;
                    return;
            }
            if (IsWalkModeActive || IsFlyModeActive) ManipulationMode = string.Empty;
            if (Camera == null) return;
            switch (mode)
            {
                case CameraMode.FixedUpOrbit: Camera.OrbitMode = CameraOrbitMode.FixedUp; break;
                case CameraMode.TrackballOrbit: Camera.OrbitMode = CameraOrbitMode.Trackball; break;
                case CameraMode.ArcballOrbit: Camera.OrbitMode = CameraOrbitMode.Arcball; break;
                default: Camera.OrbitMode = CameraOrbitMode.Free; break;
            }
        }

        public void ResetView()
        {
            if (VIZCore == null) return;
            VIEW_ResetView();
        }

        public void FitToView()
        {
            if (VIZCore == null) return;
            VIEW_FitToView();
        }

        /// <summary>
        /// Looks at the model from one of the fixed directions and fits it.
        /// </summary>
        public void MoveCamera(Data.CameraDirection direction)
        {
            if (Camera == null) return;
            Camera.SetCameraDirection(direction == Data.CameraDirection.ISO_MINUS ? GalviTec.CameraDirection.ISO : MiniView.GetCameraDirection(direction));
            if (direction == Data.CameraDirection.ISO_MINUS)
            {
                // The core has one isometric direction; the minus one looks from the opposite corner.
                CameraState s = Camera.State;
                Vector3 d = s.CameraDirection;
                Vector3 p = s.PivotPosition;
                Vector3 e = s.EyePosition;
                s.CameraDirection = new Vector3(-d.X, -d.Y, d.Z);
                s.EyePosition = new Vector3(2 * p.X - e.X, 2 * p.Y - e.Y, e.Z);
                Camera.State = s;
            }
            if (EnableAutoFit) Camera.Fit();
            Render();
        }

        /// <summary>
        /// Keeps the viewing direction and places the eye at distance from a point, looking at
        /// it; with setPivot the point also becomes the rotation pivot.
        /// </summary>
        public void MoveCamera(float x, float y, float z, float distance, bool setPivot)
        {
            if (Camera == null) return;
            CameraState s = Camera.State;
            Vector3 d = Normalize(s.CameraDirection);
            s.EyePosition = new Vector3(x - d.X * distance, y - d.Y * distance, z - d.Z * distance);
            if (setPivot) s.PivotPosition = new Vector3(x, y, z);
            Camera.State = s;
            Render();
        }

        /// <summary>
        /// Moves the selected nodes' centre to the middle of the view without zooming.
        /// </summary>
        public void MoveCenterToObject3d()
        {
            if (Camera == null || !IsFileOpenedSafe()) return;
            List<Node> nodes = OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            if (nodes.Count == 0) return;
            BoundBox3D box = OBJECT3D_GEOMETRY_PROPERTY_GetBoundBox(nodes);
            CameraState s = Camera.State;
            Vector3 e = s.EyePosition, p = s.PivotPosition;
            var c = new Vector3(box.CenterX, box.CenterY, box.CenterZ);
            s.EyePosition = new Vector3(e.X + c.X - p.X, e.Y + c.Y - p.Y, e.Z + c.Z - p.Z);
            s.PivotPosition = c;
            Camera.State = s;
            Render();
        }

        /// <summary>
        /// Fits the selected nodes.
        /// </summary>
        public void FlyToObject3d()
        {
            FlyToObject3d(1F, (List<Node>)null);
        }

        public void FlyToObject3d(List<Node> nodes)
        {
            FlyToObject3d(nodes, 1F, TimeSpan.Zero);
        }

        /// <summary>
        /// Fits the given nodes, or the selected ones when nodes is null, enlarged by zoomRatio.
        /// </summary>
        public void FlyToObject3d(float zoomRatio, List<Node> nodes)
        {
            FlyToObject3d(nodes, zoomRatio, EnableAnimation ? TimeSpan.FromMilliseconds(300) : TimeSpan.Zero);
        }

        public void FlyToObject3d(List<Node> nodes, float zoomRatio, TimeSpan duration)
        {
            if (Camera == null || !IsFileOpenedSafe()) return;
            if (nodes == null) nodes = OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            var coreNodes = nodes.Where(n => n != null && n._Node != null).Select(n => n._Node).ToList();
            if (coreNodes.Count == 0) return;
            double scale = zoomRatio > 0 ? 1.0 / zoomRatio : 1.0;
            Camera.Fit(coreNodes, VIZCore.SettingsManager.View.Camera.MarginRatio, scale, duration);
            Render();
        }

        /// <summary>
        /// Fits a box given by two corners, enlarged by zoomRatio.
        /// </summary>
        public void FlyToBoundingBox(Vertex3D min, Vertex3D max, float zoomRatio, TimeSpan duration)
        {
            if (Camera == null || min == null || max == null) return;
            float ratio = zoomRatio > 0 ? zoomRatio : 1F;
            float cx = (min.X + max.X) / 2F, cy = (min.Y + max.Y) / 2F, cz = (min.Z + max.Z) / 2F;
            float hx = Math.Abs(max.X - min.X) / 2F / ratio, hy = Math.Abs(max.Y - min.Y) / 2F / ratio, hz = Math.Abs(max.Z - min.Z) / 2F / ratio;
            Camera.Fit(new BoundingBox3(cx - hx, cy - hy, cz - hz, cx + hx, cy + hy, cz + hz), duration);
            Render();
        }

        /// <summary>
        /// Fits a box given by two corners.
        /// </summary>
        public void BoxZoom(Vector3D min, Vector3D max, TimeSpan duration)
        {
            if (min == null || max == null) return;
            FlyToBoundingBox(new Vertex3D(min.X, min.Y, min.Z), new Vertex3D(max.X, max.Y, max.Z), 1F, duration);
        }

        private int _BoxZoomDurationMs;

        /// <summary>
        /// Starts an interactive zoom box: the next left drag zooms to the dragged region, with the
        /// given animation time in milliseconds.
        /// </summary>
        public void BoxZoom(int durationMs)
        {
            _BoxZoomDurationMs = Math.Max(0, durationMs);
            ManipulationMode = ZoomBoxModeId;
        }

        /// <summary>
        /// Zooms by wheel steps: 120 is one notch in, -120 one notch out, each by ZoomRatio percent.
        /// </summary>
        public void Zoom(int delta)
        {
            if (Camera == null || delta == 0) return;
            CameraState s = Camera.State;
            float ratio = ZoomRatio > 0 ? ZoomRatio : 10F;
            double factor = Math.Pow(1.0 + ratio / 100.0, delta / 120.0);
            if (s.ProjectionType == ProjectionType.Orthographic)
            {
                s.Zoom = (float)(s.Zoom / factor); // Zoom is the half-height of the view: smaller is closer.
            }
            else
            {
                Vector3 e = s.EyePosition, p = s.PivotPosition;
                double k = 1.0 / factor;
                s.EyePosition = new Vector3((float)(p.X + (e.X - p.X) * k), (float)(p.Y + (e.Y - p.Y) * k), (float)(p.Z + (e.Z - p.Z) * k));
            }
            Camera.State = s;
            Render();
        }

        /// <summary>
        /// Step of the rotate buttons, in degrees.
        /// </summary>
        public float RotationAngle { get; set; } = 15F;

        /// <summary>
        /// Rotates the camera about a model axis through the pivot.
        /// </summary>
        public void RotateCameraByAxis(Axis axis, Directions direction, float angle)
        {
            if (Camera == null) return;
            Vector3 a = axis == Axis.X ? new Vector3(1, 0, 0) : axis == Axis.Y ? new Vector3(0, 1, 0) : new Vector3(0, 0, 1);
            RotateCamera(a, direction == Directions.PLUS ? angle : -angle);
            Render();
        }

        /// <summary>
        /// Rotates the camera about the screen's horizontal (x), vertical (y) and viewing (z)
        /// axes through the pivot, in degrees.
        /// </summary>
        public void RotateCameraByScreenAxis(float x, float y, float z)
        {
            if (Camera == null) return;
            CameraState s = Camera.State;
            Vector3 dir = Normalize(s.CameraDirection);
            Vector3 up = Normalize(s.UpDirection);
            Vector3 right = Normalize(Cross(dir, up));
            if (x != 0) RotateCamera(right, x);
            if (y != 0) RotateCamera(up, y);
            if (z != 0) RotateCamera(dir, z);
            Render();
        }

        private void RotateCamera(Vector3 axis, float degrees)
        {
            CameraState s = Camera.State;
            double rad = degrees * Math.PI / 180.0;
            Vector3 p = s.PivotPosition;
            Vector3 e = s.EyePosition;
            Vector3 rel = Rotate(new Vector3(e.X - p.X, e.Y - p.Y, e.Z - p.Z), axis, rad);
            s.EyePosition = new Vector3(p.X + rel.X, p.Y + rel.Y, p.Z + rel.Z);
            s.CameraDirection = Rotate(s.CameraDirection, axis, rad);
            s.UpDirection = Rotate(s.UpDirection, axis, rad);
            Camera.State = s;
        }

        private static Vector3 Normalize(Vector3 v)
        {
            double len = Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
            return len < 1e-12 ? v : new Vector3((float)(v.X / len), (float)(v.Y / len), (float)(v.Z / len));
        }

        private static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Rodrigues' rotation of v about a unit axis k by rad radians.
        /// </summary>
        private static Vector3 Rotate(Vector3 v, Vector3 axis, double rad)
        {
            Vector3 k = Normalize(axis);
            double c = Math.Cos(rad), s = Math.Sin(rad);
            double dot = k.X * v.X + k.Y * v.Y + k.Z * v.Z;
            Vector3 kxv = Cross(k, v);
            return new Vector3(
                (float)(v.X * c + kxv.X * s + k.X * dot * (1 - c)),
                (float)(v.Y * c + kxv.Y * s + k.Y * dot * (1 - c)),
                (float)(v.Z * c + kxv.Z * s + k.Z * dot * (1 - c)));
        }

        /// <summary>
        /// Start the camera from InitialCameraBoundBox instead of the model's box when a model opens.
        /// </summary>
        public bool EnableInitialCamera
        {
            get { return VIZCore != null && VIZCore.SettingsManager.View.Camera.IsInitialCameraBoundingBoxEnabled; }
            set { if (VIZCore != null) VIZCore.SettingsManager.View.Camera.IsInitialCameraBoundingBoxEnabled = value; }
        }

        private BoundBox3D _InitialCameraBoundBox;

        /// <summary>
        /// Box fitted on open when EnableInitialCamera is on. The core exposes its initial box
        /// read-only, so a box set here is kept here and fitted by FitInitialCamera.
        /// </summary>
        public BoundBox3D InitialCameraBoundBox
        {
            get { return _InitialCameraBoundBox ?? (VIZCore == null ? new BoundBox3D() : new BoundBox3D(VIZCore.SettingsManager.View.Camera.InitialCameraBoundingBox)); }
            set { _InitialCameraBoundBox = value; }
        }

        private double? _InitialFov;

        /// <summary>
        /// Field of view, in degrees, that a model opens with.
        /// </summary>
        public double InitialFov
        {
            get { return _InitialFov ?? (VIZCore == null ? 45.0 : VIZCore.SettingsManager.View.Camera.InitialFov); }
            set { _InitialFov = value; }
        }

        /// <summary>
        /// Applies the initial camera: the initial field of view and, when enabled, the initial box.
        /// </summary>
        internal void FitInitialCamera()
        {
            if (Camera == null) return;
            CameraState s = Camera.State;
            s.Fov = (float)InitialFov;
            Camera.State = s;
            if (EnableInitialCamera)
            {
                BoundBox3D box = InitialCameraBoundBox;
                Camera.Fit(new BoundingBox3(box.MinX, box.MinY, box.MinZ, box.MaxX, box.MaxY, box.MaxZ), TimeSpan.Zero);
            }
            Render();
        }

        /// <summary>
        /// Camera moves animate (fly-to, box zoom).
        /// </summary>
        public bool EnableAnimation { get; set; }

        /// <summary>
        /// Fit after a view direction change and on double click.
        /// </summary>
        public bool EnableAutoFit { get; set; } = true;

        /// <summary>
        /// Percent per wheel notch.
        /// </summary>
        public float ZoomRatio
        {
            get { return VIZCore == null ? 10F : (float)(VIZCore.SettingsManager.View.Camera.ZoomRate * 100.0); }
            set { if (VIZCore != null) VIZCore.SettingsManager.View.Camera.ZoomRate = value / 100.0; }
        }
        #endregion

        #region Rendering options
        public RenderModes GetRenderMode()
        {
            if (ActiveView == null) return RenderModes.SMOOTH;
            switch (ActiveView.RenderingMode)
            {
                case RenderingMode.Wireframe: return RenderModes.WIRE;
                case RenderingMode.VisibleWireframe: return RenderModes.VISIBLE_WIRE;
                default: return RenderModes.SMOOTH;
            }
        }

        public void SetRenderMode(RenderModes mode)
        {
            if (ActiveView == null) return;
            switch (mode)
            {
                case RenderModes.WIRE: ActiveView.RenderingMode = RenderingMode.Wireframe; break;
                case RenderModes.VISIBLE_WIRE: ActiveView.RenderingMode = RenderingMode.VisibleWireframe; break;
                default: ActiveView.RenderingMode = RenderingMode.Shaded; break;
            }
            Render();
        }

        /// <summary>
        /// Edge (silhouette) lines.
        /// </summary>
        public bool SilhouetteEdge
        {
            get { return ActiveView != null && ActiveView.IsEdgeEnabled; }
            set { if (VIZCore == null) return; VIEW_EnableEdge(value); }
        }

        private Color _EdgeColor = Color.Black;

        /// <summary>
        /// Colour of edge lines. The core keeps no edge colour, so it is kept here.
        /// </summary>
        public Color EdgeColor
        {
            get { return _EdgeColor; }
            set { _EdgeColor = value; }
        }

        public bool RealtimeShadow
        {
            get { return ActiveView != null && ActiveView.IsShadowEnabled; }
            set { if (VIZCore == null) return; VIEW_EnableShadow(value); }
        }

        public bool Ssao
        {
            get { return ActiveView != null && ActiveView.IsSsaoEnabled; }
            set { if (VIZCore == null) return; VIEW_EnableSsao(value); }
        }

        public bool EnvironmentLight
        {
            get { return ActiveView != null && ActiveView.IsEnvironmentMapEnabled; }
            set { if (VIZCore == null) return; VIEW_EnableEnvironmentMap(value); }
        }

        /// <summary>
        /// Shading with specular light; off gives flat diffuse shading.
        /// </summary>
        public bool ShadingEffect
        {
            get { return ActiveView != null && ActiveView.SpecularIntensity > 0F; }
            set
            {
                if (ActiveView == null) return;
                if (value)
                {
                    ActiveView.SpecularIntensity = _SpecularIntensity > 0F ? _SpecularIntensity : 1F;
                }
                else
                {
                    if (ActiveView.SpecularIntensity > 0F) _SpecularIntensity = ActiveView.SpecularIntensity;
                    ActiveView.SpecularIntensity = 0F;
                }
                Render();
            }
        }

        private float _SpecularIntensity;

        public float RenderScale
        {
            get { return ActiveView == null ? 1F : ActiveView.RenderScale; }
            set
            {
                if (ActiveView == null) return;
                ActiveView.RenderScale = value;
                _ExternalHost?.RefreshRenderScale();
                Render();
            }
        }

        public float Shininess
        {
            get { return ActiveView == null ? 0F : ActiveView.Shininess; }
            set { if (ActiveView == null) return; ActiveView.Shininess = value; Render(); }
        }

        public float SpecularIntensity
        {
            get { return ActiveView == null ? 0F : ActiveView.SpecularIntensity; }
            set { if (ActiveView == null) return; ActiveView.SpecularIntensity = value; Render(); }
        }

        private Color4n? _AmbientColor;
        private Color4n? _LightColor;
        private Vector3D _LightDirection;

        /// <summary>
        /// Ambient light. The core exposes its light colours and direction read-only, so a value
        /// set here is kept here.
        /// </summary>
        public Color4n AmbientColor
        {
            get
            {
                if (_AmbientColor.HasValue || ActiveView == null) return _AmbientColor ?? new Color4n(0.2F, 0.2F, 0.2F, 1F);
                Color3 c = ActiveView.AmbientColor;
                return new Color4n(c.R, c.G, c.B, 1F);
            }
            set { _AmbientColor = value; }
        }

        public Color4n LightColor
        {
            get
            {
                if (_LightColor.HasValue || ActiveView == null) return _LightColor ?? new Color4n(1F, 1F, 1F, 1F);
                Color3 c = ActiveView.LightColor;
                return new Color4n(c.R, c.G, c.B, 1F);
            }
            set { _LightColor = value; }
        }

        public Vector3D LightDirection
        {
            get
            {
                if (_LightDirection != null || ActiveView == null) return _LightDirection ?? new Vector3D(0, 0, -1);
                Vector3 d = ActiveView.LightDirection;
                return new Vector3D(d.X, d.Y, d.Z);
            }
            set { _LightDirection = value; }
        }

        private List<string> _FallbackFontFamilies = new List<string>(DefaultFallbackFontFamilies);

        /// <summary>
        /// Font families tried, in order, for characters that the text font lacks.
        /// </summary>
        public static readonly List<string> DefaultFallbackFontFamilies = new List<string>
        {
            "Malgun Gothic", "Meiryo", "Microsoft YaHei", "Segoe UI Symbol", "Arial Unicode MS"
        };

        public List<string> FallbackFontFamilies
        {
            get { return _FallbackFontFamilies; }
            set { _FallbackFontFamilies = value == null ? new List<string>(DefaultFallbackFontFamilies) : new List<string>(value); }
        }

        /// <summary>
        /// Rearranges note and measure labels in the view so that they do not overlap.
        /// </summary>
        public void FitAndArrangeText()
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            Control container = ViewContainerHandle == IntPtr.Zero ? null : Control.FromHandle(ViewContainerHandle);
            Size size = container != null ? container.ClientSize : (VIZCtrl != null ? VIZCtrl.ClientSize : Size.Empty);
            if (size.Width <= 0 || size.Height <= 0) return;
            MARKUP_FitAndArrangeTextInView(size);
            Render();
        }

        /// <summary>
        /// Window that holds the view; its client size is the view size.
        /// </summary>
        internal IntPtr ViewContainerHandle { get; set; }

        public Color CommandMessageTextColor { get; set; } = Color.FromArgb(255, 0x00, 0xE5, 0x00);
        #endregion

        #region Background
        public BackgroundModes BackgroundMode { get; set; }
        public BackgroundColorCount BackgroundColorCount { get; set; }
        public Color BackgroundColor1 { get; set; } = Color.LightGray;
        public Color BackgroundColor2 { get; set; } = Color.White;
        public Color BackgroundColor3 { get; set; } = Color.White;
        public float GradientPosition1 { get; set; }
        public float GradientPosition2 { get; set; } = 1F;
        public float GradientPosition3 { get; set; } = 1F;
        public float GradientVectorX { get; set; }
        public float GradientVectorY { get; set; } = 1F;

        /// <summary>
        /// Background drawn by the view: one colour, or a linear gradient with its stops
        /// (positions 0..1) and direction. Kept here; the core offers no background call.
        /// </summary>
        internal List<KeyValuePair<Color, float>> BackgroundStops { get; private set; } = new List<KeyValuePair<Color, float>>();
        internal PointF BackgroundGradientVector { get; private set; } = new PointF(0F, 1F);
        internal bool BackgroundIsGradient { get; private set; }

        public void SetBackgroundOneColor(Color color)
        {
            BackgroundColor1 = color;
            BackgroundStops = new List<KeyValuePair<Color, float>> { new KeyValuePair<Color, float>(color, 0F) };
            BackgroundIsGradient = false;
            Render();
        }

        public void SetBackgroundTwoColor(List<Color> colors, List<float> positions, bool linear, List<float> vector)
        {
            SetBackgroundColors(colors, positions, linear, vector, 2);
        }

        public void SetBackgroundThreeColor(List<Color> colors, List<float> positions, bool linear, List<float> vector)
        {
            SetBackgroundColors(colors, positions, linear, vector, 3);
        }

        private void SetBackgroundColors(List<Color> colors, List<float> positions, bool linear, List<float> vector, int count)
        {
            if (colors == null || positions == null || colors.Count < count || positions.Count < count) return;
            var stops = new List<KeyValuePair<Color, float>>();
            for (int i = 0; i < count; i++) stops.Add(new KeyValuePair<Color, float>(colors[i], positions[i]));
            BackgroundStops = stops;
            BackgroundIsGradient = true;
            // Without a vector (radial gradients) the direction stays as it was.
            if (linear && vector != null && vector.Count >= 2) BackgroundGradientVector = new PointF(vector[0], vector[1]);
            BackgroundColor1 = colors[0];
            BackgroundColor2 = colors[1];
            if (count > 2) BackgroundColor3 = colors[2];
            Render();
        }
        #endregion

        #region Selection
        public Color SelectionColor { get; set; } = Color.Red;

        public bool SelectionColorEnabled
        {
            get { return ActiveView != null && ActiveView.IsSelectionColorEnabled; }
            set { _SelectionColorWanted = value; if (ActiveView == null) return; ActiveView.IsSelectionColorEnabled = value; Render(); }
        }

        public bool SelectionOutlineEnabled
        {
            get { return ActiveView != null && ActiveView.IsSelectionOutlineEnabled; }
            set { if (ActiveView == null) return; ActiveView.IsSelectionOutlineEnabled = value; Render(); }
        }

        public Color SelectionOutlineColor { get; set; } = Color.Yellow;

        public OverrideColorModeSelectionColor OverrideColorModeSelectionColor
        {
            get { return VIZCore == null ? default(OverrideColorModeSelectionColor) : VIZCore.SettingsManager.UI.OverrideColorModeSelectionColor; }
            set { if (VIZCore != null) VIZCore.SettingsManager.UI.OverrideColorModeSelectionColor = value; }
        }

        public bool EnableBoxSelectionFrontObjectOnly
        {
            get { return VIZCore != null && VIEW_EnableBoxSelectionFrontObjectOnly; }
            set { if (VIZCore != null) VIEW_EnableBoxSelectionFrontObjectOnly = value; }
        }

        /// <summary>Fill colour of the box drawn while box-selecting.</summary>
        public Color SelectionBoxFillColor { get; set; } = Color.FromArgb(51, 178, 178, 76);
        /// <summary>Outline colour of the box drawn while box-selecting.</summary>
        public Color SelectionBoxStrokeColor { get; set; } = Color.FromArgb(255, 178, 178, 76);

        /// <summary>Kinds of objects that a click picks.</summary>
        public PickableObjectFilter PointPickingFilter { get; set; } = PickableObjectFilter.All;
        /// <summary>Kinds of objects that a region drag picks.</summary>
        public PickableObjectFilter RegionPickingFilter { get; set; } = PickableObjectFilter.All;

        private SelectionObject3DTypes _SelectionObject3DType = SelectionObject3DTypes.ALL;

        /// <summary>
        /// Which objects the display modes (X-ray, plastic, transparent) act on; setting it
        /// passes it on to every mode.
        /// </summary>
        public SelectionObject3DTypes SelectionObject3DType
        {
            get { return _SelectionObject3DType; }
            set
            {
                if (_SelectionObject3DType == value) return;
                SynchronizeSelectionType(value);
                SetSelectionObject3DType();
            }
        }

        /// <summary>
        /// Gives every display mode the same selection type; each mode calls this when its own
        /// type changes.
        /// </summary>
        internal void SynchronizeSelectionType(SelectionObject3DTypes value)
        {
            if (_Synchronizing) return;
            _Synchronizing = true;
            try
            {
                _SelectionObject3DType = value;
                XRay.SelectionObject3DType = value;
                Plastic.SelectionObject3DType = value;
                Transparent.SelectionObject3DType = value;
            }
            finally
            {
                _Synchronizing = false;
            }
        }

        private bool _Synchronizing;

        /// <summary>
        /// Applies the selection type: while a display mode is on and the type is not ALL, only
        /// the objects shown solid by the mode (the highlighted ones) take the selection colour;
        /// otherwise selected objects are coloured as usual.
        /// </summary>
        internal void SetSelectionObject3DType()
        {
            if (ActiveView == null) return;
            bool modeOn = (_XRay != null && _XRay.Enable) || (_Plastic != null && _Plastic.Enable) || (_Transparent != null && _Transparent.Enable);
            ActiveView.IsSelectionColorEnabled = !(modeOn && _SelectionObject3DType != SelectionObject3DTypes.ALL) && _SelectionColorWanted;
            Render();
        }

        private bool _SelectionColorWanted = true;
        #endregion

        #region Snap and zoom box
        public float SnapPointSize
        {
            get { return VIZCore == null ? 0F : VIZCore.SettingsManager.UI.SnapPointSize; }
            set { if (VIZCore != null) VIZCore.SettingsManager.UI.SnapPointSize = value; }
        }

        public float SnapPlaneSize
        {
            get { return VIZCore == null ? 0F : VIZCore.SettingsManager.UI.SnapPlaneSize; }
            set { if (VIZCore != null) VIZCore.SettingsManager.UI.SnapPlaneSize = value; }
        }

        public float SnapCylinderAxisSize
        {
            get { return VIZCore == null ? 0F : VIZCore.SettingsManager.UI.SnapCylinderAxisSize; }
            set { if (VIZCore != null) VIZCore.SettingsManager.UI.SnapCylinderAxisSize = value; }
        }

        /// <summary>Snap marker colours; the core keeps none, so they are kept here.</summary>
        public Color SnapColor { get; set; } = Color.White;
        public Color SnapHighlightColor { get; set; } = Color.FromArgb(255, 0, 255, 0);

        private Color? _ZoomBoxFillColor;
        private Color? _ZoomBoxStrokeColor;

        /// <summary>
        /// Zoom box colours. The core exposes them read-only, so a colour set here is kept here.
        /// </summary>
        public Color ZoomBoxFillColor
        {
            get { return _ZoomBoxFillColor ?? (VIZCore == null ? Color.Empty : VIZCore.SettingsManager.View.Camera.ZoomBoxFillColor.ToColor()); }
            set { _ZoomBoxFillColor = value; }
        }

        public Color ZoomBoxStrokeColor
        {
            get { return _ZoomBoxStrokeColor ?? (VIZCore == null ? Color.Empty : VIZCore.SettingsManager.View.Camera.ZoomBoxStrokeColor.ToColor()); }
            set { _ZoomBoxStrokeColor = value; }
        }

        public StrokePattern ZoomBoxStrokePattern
        {
            get { return VIZCore == null ? default(StrokePattern) : VIZCore.SettingsManager.View.Camera.ZoomBoxStrokePattern; }
            set { if (VIZCore != null) VIZCore.SettingsManager.View.Camera.ZoomBoxStrokePattern = value; }
        }

        public float ZoomBoxStrokeThickness
        {
            get { return VIZCore == null ? 0F : VIZCore.SettingsManager.View.Camera.ZoomBoxStrokeThickness; }
            set { if (VIZCore != null) VIZCore.SettingsManager.View.Camera.ZoomBoxStrokeThickness = value; }
        }
        #endregion

        #region Capture
        /// <summary>
        /// Image of the view as it is drawn now, or null without a view. The core hands the image
        /// out through a snapshot, which is removed again at once.
        /// </summary>
        public Image CaptureImage()
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return null;
            GalviTec.Markup.Snapshot snapshot = VIZCore.SnapshotManager.CreateSnapshot(string.Empty, false);
            if (snapshot == null) return null;
            try
            {
                Image image = snapshot.Image;
                return image == null ? null : new Bitmap(image);
            }
            finally
            {
                VIZCore.SnapshotManager.DeleteSnapshots(new[] { snapshot });
            }
        }

        /// <summary>
        /// Copies the view image to the clipboard. Returns false when there is no image.
        /// </summary>
        public bool CaptureImageToClipboard()
        {
            using (Image image = CaptureImage())
            {
                if (image == null) return false;
                Clipboard.SetImage(image);
                return true;
            }
        }
        #endregion
    }
}

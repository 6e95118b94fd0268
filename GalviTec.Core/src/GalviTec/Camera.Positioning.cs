using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class Camera
    {
        /// <summary>
        /// Position, orientation, projection, zoom and field of view. Reading copies the state;
        /// assigning one moves the camera to it at once.
        /// </summary>
        public unsafe CameraState State
        {
            get
            {
                CameraState result = new CameraState(&m_camera->m_state);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                m_camera->m_state.EyePosition = value.EyePosition.ToNative();
                m_camera->m_state.CameraDirection = value.CameraDirection.ToNative();
                m_camera->m_state.UpDirection = value.UpDirection.ToNative();
                m_camera->m_state.PivotPosition = value.PivotPosition.ToNative();
                m_camera->m_state.ProjectionType = (viz.CameraProjectionType)value.ProjectionType;
                m_camera->m_state.Zoom = value.Zoom;
                m_camera->m_state.Fov = value.Fov;
                m_camera->ProjectionType = (viz.CameraProjectionType)value.ProjectionType;
                viz.Camera.NotifyMoved(m_camera);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Resets the camera to the isometric direction and fits the whole model.
        /// </summary>
        public void Initialize()
        {
            Initialize(CameraDirection.ISO);
        }

        /// <summary>
        /// Resets the camera to the given direction and fits the whole model.
        /// </summary>
        public unsafe void Initialize(CameraDirection direction)
        {
            viz.Camera.SetDirection(m_camera, (int)direction);
            viz.Camera.FitBounds(m_camera, viz.Camera.GetSceneBounds(m_camera), viz.Camera.GetMarginRatio(m_camera));
            viz.Camera.NotifyMoved(m_camera);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns the camera to the given direction about its pivot, keeping the distance.
        /// </summary>
        public unsafe void SetCameraDirection(CameraDirection direction)
        {
            viz.Camera.SetDirection(m_camera, (int)direction);
            viz.Camera.NotifyMoved(m_camera);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Fits the whole model into the view, keeping the direction.
        /// </summary>
        public unsafe void Fit()
        {
            FitNative(viz.Camera.GetSceneBounds(m_camera), viz.Camera.GetMarginRatio(m_camera));
        }

        /// <summary>
        /// Fits the nodes into the view. The camera moves at once; duration is the time the
        /// engine would animate the move over.
        /// </summary>
        public unsafe void Fit(IEnumerable<Node> nodes, TimeSpan duration)
        {
            Fit(nodes, viz.Camera.GetMarginRatio(m_camera), 1.0, duration);
        }

        /// <summary>
        /// Fits the nodes into the view with the margin ratio around them; scale enlarges (above 1)
        /// or shrinks the fitted size.
        /// </summary>
        public unsafe void Fit(IEnumerable<Node> nodes, double marginRatio, double scale, TimeSpan duration)
        {
            var bounds = viz.Bounds3.Empty;
            if (nodes != null)
            {
                foreach (Node node in nodes)
                {
                    viz.Node* nativeNode = node != null ? node.GetNative() : null;
                    if (nativeNode != null)
                    {
                        bounds.Add(nativeNode->GetWorldBoundingBox());
                    }
                }
            }
            double factor = scale > 0.0 ? scale : 1.0;
            FitNative(bounds, (1.0 + marginRatio) * factor - 1.0);
        }

        /// <summary>
        /// Fits the box into the view.
        /// </summary>
        public unsafe void Fit(BoundingBox3 boundingBox, TimeSpan duration)
        {
            viz.Bounds3 bounds;
            boundingBox.ToNative(&bounds);
            FitNative(bounds, viz.Camera.GetMarginRatio(m_camera));
        }

        /// <summary>
        /// Window position of a world point: X and Y in pixels from the top-left corner of the
        /// view, Z the distance in front of the camera.
        /// </summary>
        public unsafe Vector3 ToScreenPosition(Vector3 position)
        {
            Vector3 result = new Vector3(viz.Camera.WorldToScreen(m_camera, position.ToNative()));
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void FitNative(viz.Bounds3 bounds, double marginRatio)
        {
            if (bounds.IsEmpty)
            {
                GC.KeepAlive(this);
                return;
            }

            viz.Camera.FitBounds(m_camera, bounds, marginRatio);
            viz.Camera.NotifyMoved(m_camera);
            GC.KeepAlive(this);
        }
    }
}

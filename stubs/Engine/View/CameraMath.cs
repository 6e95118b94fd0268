// Stand-in for the native 3D engine: camera placement (preset directions, fitting to bounds) and world-to-screen
// projection. Z is up; the camera looks along CameraDirection from EyePosition, rotating about PivotPosition.
using System;

namespace viz
{
    public unsafe partial struct Camera
    {
        private static Vector3 V(float x, float y, float z) => new Vector3 { X = x, Y = y, Z = z };
        private static Vector3 Sub(Vector3 a, Vector3 b) => V(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        private static Vector3 Add(Vector3 a, Vector3 b) => V(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        private static Vector3 Mul(Vector3 a, float s) => V(a.X * s, a.Y * s, a.Z * s);
        private static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        private static Vector3 Cross(Vector3 a, Vector3 b) => V(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        private static float Length(Vector3 a) => (float)Math.Sqrt(Dot(a, a));

        private static Vector3 Normalize(Vector3 a, Vector3 fallback)
        {
            float l = Length(a);
            return l > 1e-12f ? Mul(a, 1f / l) : fallback;
        }

        /// <summary>
        /// View direction and up vector of a preset: 0 Front, 1 Back, 2 Left, 3 Right, 4 Top, 5 Bottom, 6 ISO,
        /// 7 ship ISO, 8 front seen from slightly above.
        /// </summary>
        public static void GetPresetDirection(int preset, out Vector3 direction, out Vector3 up)
        {
            up = V(0f, 0f, 1f);
            switch (preset)
            {
                case 0: direction = V(0f, 1f, 0f); break;
                case 1: direction = V(0f, -1f, 0f); break;
                case 2: direction = V(1f, 0f, 0f); break;
                case 3: direction = V(-1f, 0f, 0f); break;
                case 4: direction = V(0f, 0f, -1f); up = V(0f, 1f, 0f); break;
                case 5: direction = V(0f, 0f, 1f); up = V(0f, -1f, 0f); break;
                case 7: direction = Normalize(V(1f, 1f, -1f), V(0f, 1f, 0f)); break;
                case 8: direction = Normalize(V(0f, 1f, -0.5f), V(0f, 1f, 0f)); break;
                default: direction = Normalize(V(-1f, 1f, -1f), V(0f, 1f, 0f)); break;
            }
            // Up is made perpendicular to the direction.
            up = Normalize(Cross(Cross(direction, up), direction), V(0f, 0f, 1f));
        }

        /// <summary>Turns the camera to a preset direction about its pivot, keeping the distance.</summary>
        public static void SetDirection(Camera* c, int preset)
        {
            GetPresetDirection(preset, out Vector3 direction, out Vector3 up);
            float distance = Length(Sub(c->m_state.PivotPosition, c->m_state.EyePosition));
            if (distance < 1e-6f) distance = 10f;
            c->m_state.CameraDirection = direction;
            c->m_state.UpDirection = up;
            c->m_state.EyePosition = Sub(c->m_state.PivotPosition, Mul(direction, distance));
        }

        /// <summary>Places the camera so that the box fills the view with the margin ratio around it.</summary>
        public static void FitBounds(Camera* c, Bounds3 bounds, double marginRatio)
        {
            if (bounds.IsEmpty) return;
            Vector3 center = V((bounds.minX + bounds.maxX) * 0.5f, (bounds.minY + bounds.maxY) * 0.5f, (bounds.minZ + bounds.maxZ) * 0.5f);
            float radius = 0.5f * Length(V(bounds.maxX - bounds.minX, bounds.maxY - bounds.minY, bounds.maxZ - bounds.minZ));
            if (radius < 1e-6f) radius = 1f;
            radius *= (float)(1.0 + Math.Max(0.0, marginRatio));
            double fov = c->Fov > 1.0 ? c->Fov : 45.0;
            float distance = (float)(radius / Math.Sin(fov * Math.PI / 360.0));
            Vector3 direction = Normalize(c->m_state.CameraDirection, V(0f, 0f, -1f));
            c->m_state.CameraDirection = direction;
            if (Length(c->m_state.UpDirection) < 1e-6f) c->m_state.UpDirection = V(0f, 1f, 0f);
            c->m_state.PivotPosition = center;
            c->m_state.EyePosition = Sub(center, Mul(direction, distance));
            c->m_state.Zoom = radius;
            c->m_state.Fov = (float)fov;
        }

        /// <summary>Bounds of everything in the scene of the camera's view; empty when there is none.</summary>
        public static Bounds3 GetSceneBounds(Camera* c)
        {
            var result = Bounds3.Empty;
            View* view = View.FromId(c->m_viewId);
            if (view == null || view->m_viewManager == null || view->m_viewManager->m_core == null) return result;
            Scene* scene = view->m_viewManager->m_core->m_scene;
            if (scene == null) return result;
            for (int i = 0; i < (int)scene->GetNumEntities(); i++)
            {
                Node* root = scene->GetEntityAt(i)->GetRootNode();
                if (root != null) result.Add(root->GetWorldBoundingBox());
            }
            return result;
        }

        /// <summary>Size in pixels of the window the camera's view draws into (1x1 before it is initialised).</summary>
        public static void GetViewportSize(Camera* c, out int width, out int height)
        {
            width = height = 1;
            View* view = View.FromId(c->m_viewId);
            if (view == null || view->m_hwnd == null) return;
            var control = System.Windows.Forms.Control.FromHandle((IntPtr)view->m_hwnd);
            if (control != null)
            {
                width = Math.Max(1, control.ClientSize.Width);
                height = Math.Max(1, control.ClientSize.Height);
            }
        }

        /// <summary>
        /// Projects a world point to window pixels (x right, y down from the top-left) and depth along the view
        /// (distance in front of the eye).
        /// </summary>
        public static Vector3 WorldToScreen(Camera* c, Vector3 point)
        {
            GetViewportSize(c, out int width, out int height);
            Vector3 forward = Normalize(c->m_state.CameraDirection, V(0f, 0f, -1f));
            Vector3 right = Normalize(Cross(forward, c->m_state.UpDirection), V(1f, 0f, 0f));
            Vector3 up = Cross(right, forward);
            Vector3 d = Sub(point, c->m_state.EyePosition);
            float x = Dot(d, right), y = Dot(d, up), z = Dot(d, forward);
            float halfHeight;
            if (c->ProjectionType == CameraProjectionType.Orthographic)
            {
                halfHeight = c->m_state.Zoom > 1e-6f ? c->m_state.Zoom : 1f;
            }
            else
            {
                double fov = c->Fov > 1.0 ? c->Fov : 45.0;
                halfHeight = (float)(Math.Max(z, 1e-6f) * Math.Tan(fov * Math.PI / 360.0));
            }
            float halfWidth = halfHeight * width / height;
            float sx = (x / halfWidth + 1f) * 0.5f * width;
            float sy = (1f - y / halfHeight) * 0.5f * height;
            return V(sx, sy, z);
        }
    }
}

namespace viz
{
    public unsafe partial struct Camera
    {
        /// <summary>Margin ratio of the view settings of the camera's core (0.1 when the camera has no core).</summary>
        public static double GetMarginRatio(Camera* c)
        {
            View* view = View.FromId(c->m_viewId);
            if (view == null || view->m_viewManager == null || view->m_viewManager->m_core == null) return 0.1;
            CoreSettings* settings = view->m_viewManager->m_core->m_settings;
            return settings != null && settings->m_view != null ? settings->m_view->cameraSettings.marginRatio : 0.1;
        }

        /// <summary>Tells the view that its camera moved: a frame is requested and the camera-updated callback runs.</summary>
        public static void NotifyMoved(Camera* c)
        {
            View* view = View.FromId(c->m_viewId);
            if (view == null) return;
            ViewExports.viz_View_RequestRender(view);
            var callback = EngineState<ViewCallbacks>.Of(view).CameraUpdated;
            if (callback != null)
            {
                CameraUpdatedEventArgs args = default;
                args.View = view;
                args.ViewMatrix = Matrix4.Identity;
                args.ProjectionMatrix = Matrix4.Identity;
                callback(&args);
            }
        }
    }
}

namespace viz
{
    public unsafe partial struct Camera
    {
        /// <summary>The ray from the eye through a window pixel (x right, y down from the top-left).</summary>
        public static void ScreenToRay(Camera* c, float sx, float sy, out Vector3 origin, out Vector3 direction)
        {
            GetViewportSize(c, out int width, out int height);
            Vector3 forward = Normalize(c->m_state.CameraDirection, V(0f, 0f, -1f));
            Vector3 right = Normalize(Cross(forward, c->m_state.UpDirection), V(1f, 0f, 0f));
            Vector3 up = Cross(right, forward);
            float nx = sx / width * 2f - 1f, ny = 1f - sy / height * 2f;
            if (c->ProjectionType == CameraProjectionType.Orthographic)
            {
                float halfHeight = c->m_state.Zoom > 1e-6f ? c->m_state.Zoom : 1f;
                float halfWidth = halfHeight * width / height;
                origin = Add(c->m_state.EyePosition, Add(Mul(right, nx * halfWidth), Mul(up, ny * halfHeight)));
                direction = forward;
            }
            else
            {
                double fov = c->Fov > 1.0 ? c->Fov : 45.0;
                float tanHalf = (float)Math.Tan(fov * Math.PI / 360.0);
                origin = c->m_state.EyePosition;
                direction = Normalize(Add(forward, Add(Mul(right, nx * tanHalf * width / height), Mul(up, ny * tanHalf))), forward);
            }
        }

        /// <summary>Distance along the ray to the box, or -1 when the ray misses it.</summary>
        public static float RayHitsBox(Vector3 origin, Vector3 direction, Bounds3 b)
        {
            float tMin = 0f, tMax = float.MaxValue;
            float[] o = { origin.X, origin.Y, origin.Z }, d = { direction.X, direction.Y, direction.Z };
            float[] lo = { b.minX, b.minY, b.minZ }, hi = { b.maxX, b.maxY, b.maxZ };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return -1f;
            }
            return tMin;
        }

        /// <summary>Visible nodes with geometry whose bounds the ray through the pixel hits, nearest first.</summary>
        public static System.Collections.Generic.List<IntPtr> PickNodes(Camera* c, float sx, float sy)
        {
            var hits = new System.Collections.Generic.List<(float distance, IntPtr node)>();
            View* view = View.FromId(c->m_viewId);
            if (view != null && view->m_viewManager != null && view->m_viewManager->m_core != null && view->m_viewManager->m_core->m_scene != null)
            {
                ScreenToRay(c, sx, sy, out Vector3 origin, out Vector3 direction);
                view->m_viewManager->m_core->m_scene->ForEachNode(p =>
                {
                    Node* n = (Node*)p;
                    if (n->m_isHidden != 0 || n->m_localBounds.IsEmpty) return;
                    float t = RayHitsBox(origin, direction, n->GetWorldBoundingBox());
                    if (t >= 0f) hits.Add((t, p));
                });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            var result = new System.Collections.Generic.List<IntPtr>(hits.Count);
            foreach (var h in hits) result.Add(h.node);
            return result;
        }
    }
}

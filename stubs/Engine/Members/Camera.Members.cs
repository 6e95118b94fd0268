// Stand-in for the native 3D engine: screen-to-world unprojection and which nodes a view shows or covers
// with a window rectangle, by the nodes' bounds (the stand-in draws nothing, so "shown" means visible and
// inside the camera's view volume).
using System;
using System.Collections.Generic;

namespace viz
{
    public unsafe partial struct Camera
    {
        /// <summary>
        /// The world point at window pixel (sx, sy) (x right, y down from the top-left) and depth z in front
        /// of the eye: the inverse of WorldToScreen.
        /// </summary>
        public static Vector3 ScreenToWorld(Camera* c, Vector3 screen)
        {
            GetViewportSize(c, out int width, out int height);
            Vector3 forward = Normalize(c->m_state.CameraDirection, V(0f, 0f, -1f));
            Vector3 right = Normalize(Cross(forward, c->m_state.UpDirection), V(1f, 0f, 0f));
            Vector3 up = Cross(right, forward);
            float halfHeight;
            if (c->ProjectionType == CameraProjectionType.Orthographic)
            {
                halfHeight = c->m_state.Zoom > 1e-6f ? c->m_state.Zoom : 1f;
            }
            else
            {
                double fov = c->Fov > 1.0 ? c->Fov : 45.0;
                halfHeight = (float)(Math.Max(screen.Z, 1e-6f) * Math.Tan(fov * Math.PI / 360.0));
            }
            float halfWidth = halfHeight * width / height;
            float x = (screen.X / width * 2f - 1f) * halfWidth;
            float y = (1f - screen.Y / height * 2f) * halfHeight;
            return Add(c->m_state.EyePosition, Add(Mul(forward, screen.Z), Add(Mul(right, x), Mul(up, y))));
        }

        /// <summary>
        /// Window rectangle covered by a world box (left, top, right, bottom in pixels); false when the box
        /// is empty or, in perspective, wholly behind the eye.
        /// </summary>
        public static bool ProjectBounds(Camera* c, Bounds3 b, out float left, out float top, out float right, out float bottom)
        {
            left = top = float.MaxValue;
            right = bottom = float.MinValue;
            if (b.IsEmpty) return false;
            bool perspective = c->ProjectionType != CameraProjectionType.Orthographic;
            bool any = false;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = V((i & 1) != 0 ? b.maxX : b.minX, (i & 2) != 0 ? b.maxY : b.minY, (i & 4) != 0 ? b.maxZ : b.minZ);
                if (perspective && Dot(Sub(corner, c->m_state.EyePosition), Normalize(c->m_state.CameraDirection, V(0f, 0f, -1f))) <= 1e-6f)
                    continue;
                Vector3 s = WorldToScreen(c, corner);
                any = true;
                left = Math.Min(left, s.X); right = Math.Max(right, s.X);
                top = Math.Min(top, s.Y); bottom = Math.Max(bottom, s.Y);
            }
            return any;
        }

        /// <summary>Visible nodes of a type whose geometry (their subtree's bounds) lies at least partly in the view.</summary>
        public static List<IntPtr> GetRenderedNodes(Camera* c, NodeType type)
        {
            var result = new List<IntPtr>();
            Scene* scene = SceneOf(c);
            if (scene == null) return result;
            GetViewportSize(c, out int width, out int height);
            scene->ForEachNode(p =>
            {
                Node* n = (Node*)p;
                if (n->m_nodeType != type || n->m_isObsolete != 0 || !n->IsActuallyVisible()) return;
                if (!ProjectBounds(c, n->GetWorldBoundingBox(), out var l, out var t, out var r, out var bt)) return;
                if (r >= 0f && l <= width && bt >= 0f && t <= height) result.Add(p);
            });
            return result;
        }

        /// <summary>
        /// Visible nodes with geometry of their own whose projected bounds lie wholly inside the window
        /// rectangle (fullContainsOnly) or overlap it.
        /// </summary>
        public static List<IntPtr> GetNodesInRectangle(Camera* c, float left, float top, float right, float bottom, bool fullContainsOnly)
        {
            var result = new List<IntPtr>();
            Scene* scene = SceneOf(c);
            if (scene == null) return result;
            scene->ForEachNode(p =>
            {
                Node* n = (Node*)p;
                if (n->m_isObsolete != 0 || n->m_localBounds.IsEmpty || !n->IsActuallyVisible()) return;
                var own = n->m_localBounds.Transformed(n->GetTransformMatrix());
                if (!ProjectBounds(c, own, out var l, out var t, out var r, out var b)) return;
                bool hit = fullContainsOnly
                    ? l >= left && r <= right && t >= top && b <= bottom
                    : r >= left && l <= right && b >= top && t <= bottom;
                if (hit) result.Add(p);
            });
            return result;
        }

        private static Scene* SceneOf(Camera* c)
        {
            View* view = View.FromId(c->m_viewId);
            if (view == null || view->m_viewManager == null || view->m_viewManager->m_core == null) return null;
            return view->m_viewManager->m_core->m_scene;
        }
    }
}

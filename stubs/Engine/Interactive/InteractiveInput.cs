// Stand-in for the native 3D engine: interactive input modes. A markup manager starts an operation in the active
// view; the view's mouse input (the window's own mouse events, or the viz_EventDispatcher_OnMouse* exports) feeds it
// the points the user clicks, each picked against the scene (camera ray -> nearest node bounds), and the operation
// creates its markup when it has its points. Esc cancels, Enter / double click / right click finishes an open list.
using System;
using System.Collections.Generic;

namespace viz
{
    public enum InteractiveMouseButton : byte { None = 0, Left = 1, Right = 2, Middle = 4 }

    /// <summary>A point the user clicked in a view, picked against the scene.</summary>
    public unsafe struct InteractivePick
    {
        /// <summary>Window pixel (x right, y down from the top-left).</summary>
        public float ScreenX, ScreenY;
        /// <summary>Nearest visible leaf node whose world bounds the camera ray hits; null when it hits none.</summary>
        public Node* Node;
        /// <summary>The hit point; without a hit, where the ray crosses the plane through the camera pivot facing the camera.</summary>
        public Vector3 Position;
        /// <summary>Normal of the bounds face that was hit; without a hit, pointing back to the camera.</summary>
        public Vector3 Normal;
        public Vector3 RayOrigin, RayDirection;

        public bool HasHit => Node != null;
    }

    /// <summary>A pending interactive operation: how it takes its points and what it does with them.</summary>
    internal sealed class InteractiveOperation
    {
        /// <summary>Points needed before the operation completes by itself; int.MaxValue for an open list that Enter/right click/double click finishes.</summary>
        public int MaxPoints = 1;
        /// <summary>Points an open list needs at least; finishing with fewer cancels.</summary>
        public int MinPoints = 1;
        /// <summary>Whether the point at an index must hit the model (a miss is ignored, the mode stays).</summary>
        public Func<int, bool> RequiresHit = i => false;
        /// <summary>Extra check of a picked point at an index; a rejected pick is ignored.</summary>
        public Func<InteractivePick, int, bool> Accept;
        /// <summary>Points are taken while the left button is held: press starts, moves add, release completes.</summary>
        public bool Drag;
        /// <summary>
        /// A left-button drag that starts where this says (e.g. on a handle): called while the pointer moves with
        /// the pick at the press and the current pick, and once more with released = true. Such a drag adds no point.
        /// </summary>
        public Func<InteractivePick, bool> DragStartsAt;
        public Action<InteractivePick, InteractivePick, bool> DragMove;
        /// <summary>A right click; when set it replaces the right click that finishes an open list.</summary>
        public Action<InteractivePick> RightClick;
        /// <summary>Called with the collected points; the operation has ended when it runs.</summary>
        public Action<List<InteractivePick>> Complete;
        /// <summary>Called when the operation ends without completing (Esc, another operation, too few points).</summary>
        public Action Cancelled;

        public readonly List<InteractivePick> Points = new List<InteractivePick>();
        /// <summary>The point under the cursor while the mode waits (drawn as preview by the engine).</summary>
        public InteractivePick? Hover;
    }

    /// <summary>Per-view input state of the interactive modes.</summary>
    internal sealed class InteractiveState
    {
        public InteractiveOperation Current;
        public InteractiveMouseButton PressedButton;
        public float PressX, PressY;
        public InteractivePick PressPick;
        public bool IsDragging;
        public System.Windows.Forms.Control HookedControl;
        public System.Windows.Forms.MouseEventHandler MouseDown, MouseMove, MouseUp, MouseDoubleClick;
    }

    internal static unsafe class InteractiveInput
    {
        /// <summary>Largest pointer travel (pixels) between press and release that still counts as a click.</summary>
        private const float ClickTolerance = 4f;

        /// <summary>Starts the operation in the view; an operation already pending there is cancelled.</summary>
        public static void Begin(View* view, InteractiveOperation op)
        {
            if (view == null || op == null) return;
            var s = EngineState<InteractiveState>.Of(view);
            var previous = s.Current;
            s.Current = null;
            previous?.Cancelled?.Invoke();
            s.Current = op;
            s.PressedButton = InteractiveMouseButton.None;
            HookWindow(view, s);
            ViewExports.viz_View_RequestRender(view);
        }

        /// <summary>The view the interactive modes of a core run in: its active view; null without one.</summary>
        public static View* ActiveView(Core* core) => core != null && core->m_viewManager != null ? core->m_viewManager->View : null;

        public static InteractiveOperation Current(View* view) => view == null ? null : EngineState<InteractiveState>.Of(view).Current;

        /// <summary>Ends the pending operation of the view without creating anything.</summary>
        public static void Cancel(View* view)
        {
            var op = End(view);
            op?.Cancelled?.Invoke();
        }

        /// <summary>For View.Destroy: cancels the view's pending operation and drops its input state.</summary>
        public static void OnViewDestroyed(View* view)
        {
            if (view == null) return;
            Cancel(view);
            EngineState<InteractiveState>.Remove(view);
        }

        /// <summary>Ends the operation if it is still the view's pending one, without calling it back.</summary>
        public static void EndSilently(View* view, InteractiveOperation op)
        {
            if (view != null && op != null && Current(view) == op) End(view);
        }

        private static InteractiveOperation End(View* view)
        {
            if (view == null) return null;
            var s = EngineState<InteractiveState>.Of(view);
            var op = s.Current;
            s.Current = null;
            s.PressedButton = InteractiveMouseButton.None;
            s.IsDragging = false;
            UnhookWindow(s);
            if (op != null) ViewExports.viz_View_RequestRender(view);
            return op;
        }

        private static void Completed(View* view, InteractiveOperation op)
        {
            End(view);
            op.Complete?.Invoke(op.Points);
        }

        /// <summary>Completes an open list when it has enough points, otherwise cancels.</summary>
        public static void Finish(View* view)
        {
            var op = Current(view);
            if (op == null) return;
            if (op.Points.Count >= op.MinPoints) Completed(view, op);
            else Cancel(view);
        }

        public static void OnMouseDown(View* view, float x, float y, InteractiveMouseButton button)
        {
            var s = EngineState<InteractiveState>.Of(view);
            var op = s.Current;
            if (op == null) return;
            s.PressedButton = button;
            s.PressX = x;
            s.PressY = y;
            s.IsDragging = false;
            if (op.DragMove != null && button == InteractiveMouseButton.Left)
            {
                var pick = Pick(view, x, y);
                if (op.DragStartsAt == null || op.DragStartsAt(pick))
                {
                    s.PressPick = pick;
                    s.IsDragging = true;
                }
                return;
            }
            if (op.Drag && button == InteractiveMouseButton.Left)
            {
                op.Points.Clear();
                TryAdd(view, op, x, y);
            }
        }

        public static void OnMouseMove(View* view, float x, float y)
        {
            var s = EngineState<InteractiveState>.Of(view);
            var op = s.Current;
            if (op == null) return;
            if (s.IsDragging && s.PressedButton == InteractiveMouseButton.Left)
            {
                op.DragMove(s.PressPick, Pick(view, x, y), false);
                ViewExports.viz_View_RequestRender(view);
                return;
            }
            if (op.Drag && s.PressedButton == InteractiveMouseButton.Left && op.Points.Count > 0)
            {
                var last = op.Points[op.Points.Count - 1];
                if (Math.Abs(last.ScreenX - x) + Math.Abs(last.ScreenY - y) >= 2f) TryAdd(view, op, x, y);
                return;
            }
            op.Hover = Pick(view, x, y);
            ViewExports.viz_View_RequestRender(view);
        }

        public static void OnMouseUp(View* view, float x, float y, InteractiveMouseButton button)
        {
            var s = EngineState<InteractiveState>.Of(view);
            var op = s.Current;
            if (op == null || s.PressedButton != button) return;
            s.PressedButton = InteractiveMouseButton.None;
            if (s.IsDragging)
            {
                s.IsDragging = false;
                op.DragMove(s.PressPick, Pick(view, x, y), true);
                ViewExports.viz_View_RequestRender(view);
                return;
            }
            if (op.Drag && button == InteractiveMouseButton.Left)
            {
                if (op.Points.Count > 0) TryAdd(view, op, x, y);
                Finish(view);
                return;
            }
            // A press that moved further is a camera drag, not a click.
            if (Math.Abs(x - s.PressX) > ClickTolerance || Math.Abs(y - s.PressY) > ClickTolerance) return;
            if (button == InteractiveMouseButton.Right)
            {
                if (op.RightClick != null) { op.RightClick(Pick(view, x, y)); return; }
                if (op.MaxPoints == int.MaxValue) Finish(view);
                return;
            }
            if (button != InteractiveMouseButton.Left) return;
            if (TryAdd(view, op, x, y) && op.Points.Count >= op.MaxPoints) Completed(view, op);
        }

        /// <summary>A double click finishes an open list (its clicks have already added the point).</summary>
        public static void OnMouseDoubleClick(View* view, float x, float y)
        {
            var op = Current(view);
            if (op != null && op.MaxPoints == int.MaxValue && !op.Drag) Finish(view);
        }

        /// <summary>Esc cancels the pending operation; Enter finishes an open list.</summary>
        public static void OnKeyDown(View* view, uint key)
        {
            var op = Current(view);
            if (op == null) return;
            if (key == (uint)System.Windows.Forms.Keys.Escape) Cancel(view);
            else if (key == (uint)System.Windows.Forms.Keys.Enter && op.MaxPoints == int.MaxValue) Finish(view);
        }

        private static bool TryAdd(View* view, InteractiveOperation op, float x, float y)
        {
            var pick = Pick(view, x, y);
            int index = op.Points.Count;
            if (op.RequiresHit != null && op.RequiresHit(index) && !pick.HasHit) return false;
            if (op.Accept != null && !op.Accept(pick, index)) return false;
            op.Points.Add(pick);
            ViewExports.viz_View_RequestRender(view);
            return true;
        }

        /// <summary>
        /// Picks the window pixel: the camera ray through it against the world bounds of the visible leaf nodes,
        /// nearest first (a ray starting inside a box hits it at its origin).
        /// </summary>
        public static InteractivePick Pick(View* view, float x, float y)
        {
            var pick = new InteractivePick { ScreenX = x, ScreenY = y };
            Camera* camera = view->Camera;
            if (camera == null) return pick;
            Camera.ScreenToRay(camera, x, y, out Vector3 origin, out Vector3 direction);
            pick.RayOrigin = origin;
            pick.RayDirection = direction;
            IntPtr best = IntPtr.Zero;
            float bestT = float.MaxValue;
            Bounds3 bestBox = default;
            Scene* scene = view->m_viewManager != null && view->m_viewManager->m_core != null ? view->m_viewManager->m_core->m_scene : null;
            if (scene != null)
            {
                scene->ForEachNode(p =>
                {
                    var n = (Node*)p;
                    if (!n->IsLeaf() || !n->IsActuallyVisible()) return;
                    var box = n->GetWorldBoundingBox();
                    if (box.IsEmpty) return;
                    float t = Camera.RayHitsBox(origin, direction, box);
                    if (t >= 0f && t < bestT) { bestT = t; best = p; bestBox = box; }
                });
            }
            if (best != IntPtr.Zero)
            {
                pick.Node = (Node*)best;
                pick.Position = At(origin, direction, bestT);
                pick.Normal = FaceNormal(bestBox, pick.Position);
                return pick;
            }
            // No hit: the plane through the pivot that faces the camera.
            Vector3 forward = camera->m_state.CameraDirection;
            Vector3 pivot = camera->m_state.PivotPosition;
            float denom = Dot(direction, forward);
            float tp = Math.Abs(denom) < 1e-9f ? 0f : Dot(Sub(pivot, origin), forward) / denom;
            pick.Position = At(origin, direction, Math.Max(0f, tp));
            pick.Normal = Scale(forward, -1f);
            return pick;
        }

        /// <summary>
        /// The nearest hit of a ray with the world bounds of the visible leaf nodes (of the given nodes and their
        /// descendants, or of the whole scene when targets is null); hits closer than minDistance are skipped.
        /// False when the ray hits nothing.
        /// </summary>
        public static bool Raycast(Scene* scene, Vector3 origin, Vector3 direction, IEnumerable<IntPtr> targets, float minDistance, out IntPtr node, out Vector3 point, out Vector3 normal)
        {
            node = IntPtr.Zero;
            point = normal = default;
            if (scene == null) return false;
            var leaves = new List<IntPtr>();
            if (targets != null)
            {
                foreach (var t in targets) if (t != IntPtr.Zero) CollectLeaves((Node*)t, leaves);
            }
            else
            {
                scene->ForEachNode(p => { if (((Node*)p)->IsLeaf()) leaves.Add(p); });
            }
            float bestT = float.MaxValue;
            Bounds3 bestBox = default;
            foreach (var p in leaves)
            {
                var n = (Node*)p;
                if (!n->IsActuallyVisible()) continue;
                var box = n->GetWorldBoundingBox();
                if (box.IsEmpty) continue;
                float t = Camera.RayHitsBox(origin, direction, box);
                if (t >= minDistance && t < bestT) { bestT = t; node = p; bestBox = box; }
            }
            if (node == IntPtr.Zero) return false;
            point = At(origin, direction, bestT);
            normal = FaceNormal(bestBox, point);
            return true;
        }

        private static void CollectLeaves(Node* n, List<IntPtr> into)
        {
            if (n->IsLeaf()) { into.Add((IntPtr)n); return; }
            for (var c = n->m_firstChild; c != null; c = c->m_next) CollectLeaves(c, into);
        }

        /// <summary>Where the pick's camera ray crosses the plane through the point that faces the camera.</summary>
        public static Vector3 OnPlaneFacingCamera(View* view, InteractivePick pick, Vector3 through)
        {
            Vector3 forward = view != null && view->Camera != null ? view->Camera->m_state.CameraDirection : pick.RayDirection;
            float denom = Dot(pick.RayDirection, forward);
            if (Math.Abs(denom) < 1e-9f) return through;
            float t = Dot(Sub(through, pick.RayOrigin), forward) / denom;
            return At(pick.RayOrigin, pick.RayDirection, Math.Max(0f, t));
        }

        /// <summary>Outward normal of the box face the point lies on (the face nearest to the point).</summary>
        public static Vector3 FaceNormal(Bounds3 b, Vector3 p)
        {
            float[] d = { Math.Abs(p.X - b.minX), Math.Abs(p.X - b.maxX), Math.Abs(p.Y - b.minY), Math.Abs(p.Y - b.maxY), Math.Abs(p.Z - b.minZ), Math.Abs(p.Z - b.maxZ) };
            int face = 0;
            for (int i = 1; i < 6; i++) if (d[i] < d[face]) face = i;
            float sign = face % 2 == 0 ? -1f : 1f;
            return new Vector3 { X = face / 2 == 0 ? sign : 0f, Y = face / 2 == 1 ? sign : 0f, Z = face / 2 == 2 ? sign : 0f };
        }

        private static Vector3 At(Vector3 o, Vector3 d, float t) => new Vector3 { X = o.X + d.X * t, Y = o.Y + d.Y * t, Z = o.Z + d.Z * t };
        private static Vector3 Sub(Vector3 a, Vector3 b) => new Vector3 { X = a.X - b.X, Y = a.Y - b.Y, Z = a.Z - b.Z };
        private static Vector3 Scale(Vector3 a, float s) => new Vector3 { X = a.X * s, Y = a.Y * s, Z = a.Z * s };
        private static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>
        /// While an operation is pending, the view's window reports its mouse input here, as the engine's own
        /// window procedure does. Handlers look the view up by id so a destroyed view is never touched.
        /// </summary>
        private static void HookWindow(View* view, InteractiveState s)
        {
            if (s.HookedControl != null || view->m_hwnd == null) return;
            System.Windows.Forms.Control control;
            try { control = System.Windows.Forms.Control.FromHandle((IntPtr)view->m_hwnd); }
            catch (Exception) { return; }
            if (control == null) return;
            int viewId = view->m_viewId;
            s.MouseDown = (sender, e) => { var v = View.FromId(viewId); if (v != null) ViewExports.viz_EventDispatcher_OnMouseDown(v, e.X, e.Y, ToButton(e.Button)); };
            s.MouseMove = (sender, e) => { var v = View.FromId(viewId); if (v != null) ViewExports.viz_EventDispatcher_OnMouseMove(v, e.X, e.Y); };
            s.MouseUp = (sender, e) => { var v = View.FromId(viewId); if (v != null) ViewExports.viz_EventDispatcher_OnMouseUp(v, e.X, e.Y, ToButton(e.Button)); };
            s.MouseDoubleClick = (sender, e) => { var v = View.FromId(viewId); if (v != null) ViewExports.viz_EventDispatcher_OnMouseDoubleClick(v, e.X, e.Y); };
            control.MouseDown += s.MouseDown;
            control.MouseMove += s.MouseMove;
            control.MouseUp += s.MouseUp;
            control.MouseDoubleClick += s.MouseDoubleClick;
            s.HookedControl = control;
        }

        private static void UnhookWindow(InteractiveState s)
        {
            var control = s.HookedControl;
            if (control == null) return;
            control.MouseDown -= s.MouseDown;
            control.MouseMove -= s.MouseMove;
            control.MouseUp -= s.MouseUp;
            control.MouseDoubleClick -= s.MouseDoubleClick;
            s.HookedControl = null;
        }

        private static InteractiveMouseButton ToButton(System.Windows.Forms.MouseButtons b)
        {
            switch (b)
            {
                case System.Windows.Forms.MouseButtons.Left: return InteractiveMouseButton.Left;
                case System.Windows.Forms.MouseButtons.Right: return InteractiveMouseButton.Right;
                case System.Windows.Forms.MouseButtons.Middle: return InteractiveMouseButton.Middle;
                default: return InteractiveMouseButton.None;
            }
        }
    }

    public static unsafe partial class ViewExports
    {
        // Mouse input of a view's window (pixels, x right, y down). The engine's window procedure calls these;
        // they drive the view's pending interactive operation.

        public static void viz_EventDispatcher_OnMouseDown(View* view, float x, float y, InteractiveMouseButton button)
        {
            if (view != null) InteractiveInput.OnMouseDown(view, x, y, button);
        }

        public static void viz_EventDispatcher_OnMouseMove(View* view, float x, float y)
        {
            if (view != null) InteractiveInput.OnMouseMove(view, x, y);
        }

        public static void viz_EventDispatcher_OnMouseUp(View* view, float x, float y, InteractiveMouseButton button)
        {
            if (view != null) InteractiveInput.OnMouseUp(view, x, y, button);
        }

        public static void viz_EventDispatcher_OnMouseDoubleClick(View* view, float x, float y)
        {
            if (view != null) InteractiveInput.OnMouseDoubleClick(view, x, y);
        }

        /// <summary>Called by viz_EventDispatcher_OnKeyDown: Esc cancels the view's interactive operation, Enter finishes it.</summary>
        static partial void OnKeyDownInteractive(View* view, uint key, ModifierKeyFlag modifiers);

        static partial void OnKeyDownInteractive(View* view, uint key, ModifierKeyFlag modifiers)
        {
            if (view != null) InteractiveInput.OnKeyDown(view, key);
        }
    }
}

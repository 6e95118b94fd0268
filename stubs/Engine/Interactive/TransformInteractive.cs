// Stand-in for the native 3D engine: the interactive transform of nodes or a section. The manipulator's handle
// stands at the target; a left-button drag that starts on the handle moves it in the plane facing the camera
// (Transforming reports each step), a right click raises ContextMenu, Enter applies, Esc drops. When the
// adjustment ends applied, the engine hands the total transform to the target.
using System;

namespace viz
{
    /// <summary>What an interactive manipulator works on and where its input mode runs.</summary>
    internal sealed class TransformInteraction
    {
        public int ViewId;
        public InteractiveOperation Operation;
        public Action<Matrix4> Apply;
        public Vector3 StartPosition;
        /// <summary>Translation of the drags already released.</summary>
        public Vector3 Committed;
        /// <summary>Total translation at the last Transforming report.</summary>
        public Vector3 Reported;
    }

    public unsafe partial struct TransformManipulator
    {
        /// <summary>Largest distance (pixels) from the handle's centre where a press grabs the handle.</summary>
        private const float HandleRadius = 40f;

        /// <summary>
        /// Creates a manipulator at the position and starts its input mode in the view (a mode pending there is
        /// cancelled). apply receives the total world transform when the adjustment ends applied.
        /// </summary>
        internal static TransformManipulator* BeginInteractive(View* view, Vector3 position, Action<Matrix4> apply)
        {
            TransformManipulator* m = Create(position);
            var t = EngineState<TransformInteraction>.Of(m);
            t.ViewId = view != null ? view->m_viewId : 0;
            t.Apply = apply;
            t.StartPosition = position;
            IntPtr mp = (IntPtr)m;
            t.Operation = new InteractiveOperation
            {
                MaxPoints = int.MaxValue,
                MinPoints = 0,
                Accept = (pick, index) => false,
                DragStartsAt = pick => IsOnHandle(view, (TransformManipulator*)mp, pick),
                DragMove = (start, current, released) => Drag(view, (TransformManipulator*)mp, start, current, released),
                RightClick = pick => Raise((TransformManipulator*)mp, TransformManipulatorEventType.ContextMenu),
                Complete = points => ApplyAdjustment((TransformManipulator*)mp, true),
                Cancelled = () => ApplyAdjustment((TransformManipulator*)mp, false),
            };
            if (view != null) InteractiveInput.Begin(view, t.Operation);
            return m;
        }

        private static bool IsOnHandle(View* view, TransformManipulator* m, InteractivePick pick)
        {
            if (m->m_isAdjustmentFinished || view == null || view->Camera == null) return false;
            var p = Camera.WorldToScreen(view->Camera, m->m_position);
            float dx = p.X - pick.ScreenX, dy = p.Y - pick.ScreenY;
            return p.Z > 0f && dx * dx + dy * dy <= HandleRadius * HandleRadius;
        }

        /// <summary>Moves the handle with the pointer in the plane through the handle that faces the camera.</summary>
        private static void Drag(View* view, TransformManipulator* m, InteractivePick start, InteractivePick current, bool released)
        {
            if (m->m_isAdjustmentFinished) return;
            var t = EngineState<TransformInteraction>.Of(m);
            var through = Add(t.StartPosition, t.Committed);
            var a = InteractiveInput.OnPlaneFacingCamera(view, start, through);
            var b = InteractiveInput.OnPlaneFacingCamera(view, current, through);
            var total = Add(t.Committed, Sub(b, a));
            var step = Sub(total, t.Reported);
            t.Reported = total;
            if (released) t.Committed = total;
            m->m_position = Add(t.StartPosition, total);
            m->m_transformMatrix = Translation(total);
            if (step.X == 0f && step.Y == 0f && step.Z == 0f && !released) return;
            TransformManipulatorEventArgs args = default;
            args.m_eventType = TransformManipulatorEventType.Transforming;
            args.m_manipulator = m;
            args.m_stepTransformMatrix = Translation(step);
            args.m_transformMatrix = m->m_transformMatrix;
            args.m_isApplied = false;
            EngineState<TransformManipulatorData>.Of(m).OnEvent?.Invoke(&args);
        }

        /// <summary>Called by ApplyAdjustment before Finished is raised: ends the input mode and, when applied, transforms the target.</summary>
        static partial void OnAdjustmentFinished(TransformManipulator* m, bool apply);

        static partial void OnAdjustmentFinished(TransformManipulator* m, bool apply)
        {
            var t = EngineState<TransformInteraction>.Of(m);
            InteractiveInput.EndSilently(View.FromId(t.ViewId), t.Operation);
            if (apply) t.Apply?.Invoke(m->m_transformMatrix);
            t.Apply = null;
        }

        private static Matrix4 Translation(Vector3 v)
        {
            var r = Matrix4.Identity;
            r.m[12] = v.X;
            r.m[13] = v.Y;
            r.m[14] = v.Z;
            return r;
        }

        private static Vector3 Add(Vector3 a, Vector3 b) => new Vector3 { X = a.X + b.X, Y = a.Y + b.Y, Z = a.Z + b.Z };
        private static Vector3 Sub(Vector3 a, Vector3 b) => new Vector3 { X = a.X - b.X, Y = a.Y - b.Y, Z = a.Z - b.Z };
    }
}

namespace viz
{
    public unsafe partial struct SectionManager
    {
        /// <summary>
        /// Transforms the section's faces (origins as points, normals as directions) and raises Move.
        /// </summary>
        public void TransformSection(Section* s, Matrix4 transform)
        {
            for (int i = 0; i < s->m_faceCount; i++)
            {
                SectionFace* f = s->FaceAt(i);
                transform.TransformPoint(f->m_origin.X, f->m_origin.Y, f->m_origin.Z, out f->m_origin.X, out f->m_origin.Y, out f->m_origin.Z);
                Vector3 n = f->m_normalDirection;
                float x = n.X * transform.m[0] + n.Y * transform.m[4] + n.Z * transform.m[8];
                float y = n.X * transform.m[1] + n.Y * transform.m[5] + n.Z * transform.m[9];
                float z = n.X * transform.m[2] + n.Y * transform.m[6] + n.Z * transform.m[10];
                float l = (float)Math.Sqrt(x * x + y * y + z * z);
                if (l > 1e-12f) f->m_normalDirection = new Vector3 { X = x / l, Y = y / l, Z = z / l };
            }
            UpdateRenderingSpace();
            Raise(SectionEvent.Move, s);
        }
    }
}

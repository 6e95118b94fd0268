// Stand-in for the native 3D engine: the transform manipulator (move/rotate handle) and its events.
// It keeps its options and state; the interactive dragging is the engine's and does not happen here.
namespace viz
{
    public unsafe partial struct TransformManipulatorFlags
    {
        public bool m_originTranslationEnabled;
        public bool m_axisTranslationEnabled;
        public bool m_planeTranslationEnabled;
        public bool m_rotationEnabled;
    }

    public unsafe partial struct TransformManipulatorEventArgs
    {
        public TransformManipulatorEventType m_eventType;
        public TransformManipulator* m_manipulator;
        public Matrix4 m_stepTransformMatrix;
        public Matrix4 m_transformMatrix;
        public bool m_isApplied;
    }

    /// <summary>Registration of a manipulator's callback in the engine's event dispatcher.</summary>
    public unsafe partial struct TransformManipulatorEventDispatcherHandles
    {
        public TransformManipulator* m_manipulator;
        public int m_isRegistered;
    }

    internal sealed class TransformManipulatorData
    {
        public GalviTec.TransformManipulatorEventDelegate OnEvent;
    }

    public unsafe partial struct TransformManipulator
    {
        public TransformManipulatorFlags m_flags;
        public bool m_isXAxisEnabled;
        public bool m_isYAxisEnabled;
        public bool m_isZAxisEnabled;
        public Vector3 m_xAxisDirection;
        public Vector3 m_yAxisDirection;
        public Vector3 m_zAxisDirection;
        public float m_normalTranslationStep;
        public float m_fineTranslationStep;
        public float m_normalRotationStepDegree;
        public float m_fineRotationStepDegree;
        public bool m_isAdjustmentFinished;
        public bool m_isApplied;
        public TransformTarget m_target;
        public TransformStep m_step;
        public Vector3 m_position;
        public Matrix4 m_transformMatrix;

        /// <summary>Allocates a manipulator at the position with every handle enabled and world axes.</summary>
        public static TransformManipulator* Create(Vector3 position)
        {
            TransformManipulator* m = EngineHeap.New<TransformManipulator>();
            m->m_flags.m_originTranslationEnabled = true;
            m->m_flags.m_axisTranslationEnabled = true;
            m->m_flags.m_planeTranslationEnabled = true;
            m->m_flags.m_rotationEnabled = true;
            m->m_isXAxisEnabled = m->m_isYAxisEnabled = m->m_isZAxisEnabled = true;
            m->m_xAxisDirection = new Vector3 { X = 1f };
            m->m_yAxisDirection = new Vector3 { Y = 1f };
            m->m_zAxisDirection = new Vector3 { Z = 1f };
            m->m_normalTranslationStep = 10f;
            m->m_fineTranslationStep = 1f;
            m->m_normalRotationStepDegree = 15f;
            m->m_fineRotationStepDegree = 1f;
            m->m_position = position;
            m->m_transformMatrix = Matrix4.Identity;
            return m;
        }

        public static void Destroy(TransformManipulator* m)
        {
            if (m == null) return;
            EngineState<TransformManipulatorData>.Remove(m);
            EngineHeap.Free(m);
        }

        internal static TransformManipulatorEventDispatcherHandles* Register(TransformManipulator* m, GalviTec.TransformManipulatorEventDelegate callback)
        {
            EngineState<TransformManipulatorData>.Of(m).OnEvent = callback;
            TransformManipulatorEventDispatcherHandles* h = EngineHeap.New<TransformManipulatorEventDispatcherHandles>();
            h->m_manipulator = m;
            h->m_isRegistered = 1;
            return h;
        }

        public static void Unregister(TransformManipulatorEventDispatcherHandles* h)
        {
            if (h == null) return;
            if (h->m_isRegistered != 0 && h->m_manipulator != null)
            {
                EngineState<TransformManipulatorData>.Of(h->m_manipulator).OnEvent = null;
            }
            EngineHeap.Free(h);
        }

        private static void Raise(TransformManipulator* m, TransformManipulatorEventType type)
        {
            TransformManipulatorEventArgs args = default;
            args.m_eventType = type;
            args.m_manipulator = m;
            args.m_stepTransformMatrix = Matrix4.Identity;
            args.m_transformMatrix = m->m_transformMatrix;
            args.m_isApplied = m->m_isApplied;
            EngineState<TransformManipulatorData>.Of(m).OnEvent?.Invoke(&args);
        }

        public static bool IsAxisEnabled(TransformManipulator* m, AxisType axis)
        {
            return axis == AxisType.AXIS_TYPE_X ? m->m_isXAxisEnabled : axis == AxisType.AXIS_TYPE_Y ? m->m_isYAxisEnabled : m->m_isZAxisEnabled;
        }

        public static Vector3* GetAxisDirection(TransformManipulator* m, AxisType axis)
        {
            return axis == AxisType.AXIS_TYPE_X ? &m->m_xAxisDirection : axis == AxisType.AXIS_TYPE_Y ? &m->m_yAxisDirection : &m->m_zAxisDirection;
        }

        public static void SetNormalTranslationStep(TransformManipulator* m, float value) { if (value > 0f) m->m_normalTranslationStep = value; }

        public static void SetFineTranslationStep(TransformManipulator* m, float value) { if (value > 0f) m->m_fineTranslationStep = value; }

        public static void SetNormalRotationStep(TransformManipulator* m, float value) { if (value > 0f) m->m_normalRotationStepDegree = value; }

        public static void SetFineRotationStep(TransformManipulator* m, float value) { if (value > 0f) m->m_fineRotationStepDegree = value; }

        /// <summary>Ends the adjustment: applied keeps the transform, otherwise it is dropped. Raises Finished once.</summary>
        public static void ApplyAdjustment(TransformManipulator* m, bool apply)
        {
            if (m->m_isAdjustmentFinished) return;
            m->m_isAdjustmentFinished = true;
            m->m_isApplied = apply;
            if (!apply) m->m_transformMatrix = Matrix4.Identity;
            OnAdjustmentFinished(m, apply);
            Raise(m, TransformManipulatorEventType.Finished);
        }
    }
}

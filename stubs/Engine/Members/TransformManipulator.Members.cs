// Stand-in for the native 3D engine: changing the options of a running transform manipulator.
namespace viz
{
    public unsafe partial struct TransformManipulator
    {
        public static void SetOriginTranslationEnabled(TransformManipulator* m, bool value) { m->m_flags.m_originTranslationEnabled = value; }
        public static void SetAxisTranslationEnabled(TransformManipulator* m, bool value) { m->m_flags.m_axisTranslationEnabled = value; }
        public static void SetPlaneTranslationEnabled(TransformManipulator* m, bool value) { m->m_flags.m_planeTranslationEnabled = value; }
        public static void SetRotationEnabled(TransformManipulator* m, bool value) { m->m_flags.m_rotationEnabled = value; }

        public static void SetAxisEnabled(TransformManipulator* m, AxisType axis, bool value)
        {
            if (axis == AxisType.AXIS_TYPE_X) m->m_isXAxisEnabled = value;
            else if (axis == AxisType.AXIS_TYPE_Y) m->m_isYAxisEnabled = value;
            else m->m_isZAxisEnabled = value;
        }

        public static void SetAxisDirections(TransformManipulator* m, Vector3 x, Vector3 y, Vector3 z)
        {
            m->m_xAxisDirection = x;
            m->m_yAxisDirection = y;
            m->m_zAxisDirection = z;
        }

        public static void SetTarget(TransformManipulator* m, TransformTarget target) { m->m_target = target; }
        public static void SetStep(TransformManipulator* m, TransformStep step) { m->m_step = step; }

        /// <summary>Tells the manipulator's listeners that its state (options) changed.</summary>
        public static void NotifyStateChanged(TransformManipulator* m) { Raise(m, TransformManipulatorEventType.StateChanged); }
    }
}

namespace GalviTec
{
    public sealed unsafe partial class TransformManipulator
    {
        /// <summary>
        /// The transform the manipulator has made so far (identity before the first drag); after
        /// the adjustment ends, the final one.
        /// </summary>
        public Matrix4 TransformMatrix => IsValid ? new Matrix4(&m_manipulator->m_transformMatrix) : m_finalTransformMatrix;

        /// <summary>
        /// Moves the handle; with the model as target the target moves with it (reported through
        /// Transforming and applied by Complete). Body of the Position setter.
        /// </summary>
        internal void SetPosition(Vector3 position)
        {
            if (IsValid)
                viz.TransformManipulator.MoveHandle(m_manipulator, position.ToNative());
        }

        /// <summary>
        /// Turns the rotation handles on or off. Body of the IsRotationEnabled setter.
        /// </summary>
        internal void SetRotationEnabled(bool value)
        {
            if (IsValid)
                m_manipulator->m_flags.m_rotationEnabled = value;
        }

        /// <summary>
        /// Starts the interactive transform in the active view of the core: the handle stands at
        /// the position, apply receives the total world transform when the adjustment is applied.
        /// Null when the core has no view.
        /// </summary>
        internal static TransformManipulator BeginInteractive(viz.Core* core, Vector3 position, System.Action<viz.Matrix4> apply)
        {
            viz.View* view = viz.InteractiveInput.ActiveView(core);
            if (view == null)
                return null;
            return new TransformManipulator(core, viz.TransformManipulator.BeginInteractive(view, position.ToNative(), apply));
        }
    }
}

/*
 * Writes manipulator settings into the native manipulator. TransformManipulatorOptions holds
 * optional values, and SetOptions copies only those that have a value, leaving the rest of the
 * native state as it was. SetTarget and SetStep each change a single setting. Every path that
 * writes ends with one NotifyStateChanged call, which comes back through the native event handler
 * as a StateChanged event. When there is no valid native manipulator, each writer returns early
 * without notifying.
 */
using System;

namespace GalviTec
{
    public sealed partial class TransformManipulatorOptions
    {
        /// <summary>The axis directions given with SetAxisDirections; false when none were given.</summary>
        internal bool TryGetAxisDirections(out Vector3 xAxis, out Vector3 yAxis, out Vector3 zAxis)
        {
            xAxis = m_xAxisDirection;
            yAxis = m_yAxisDirection;
            zAxis = m_zAxisDirection;
            // The out values are filled even when the flag is false, so callers must check the
            // return value before using them.
            return m_hasAxisDirections;
        }
    }

    public sealed unsafe partial class TransformManipulator
    {
        private void SetTarget(TransformTarget target)
        {
            // With no valid native manipulator, nothing is written and no StateChanged event is
            // raised.
            if (!IsValid)
                return;
            // The managed enum is cast straight to the native one, so both enums must keep the
            // same numeric values.
            viz.TransformManipulator.SetTarget(m_manipulator, (viz.TransformTarget)target);
            viz.TransformManipulator.NotifyStateChanged(m_manipulator);
            // Keeps this wrapper reachable until the native calls above have returned.
            GC.KeepAlive(this);
        }

        private void SetStep(TransformStep step)
        {
            if (!IsValid)
                return;
            viz.TransformManipulator.SetStep(m_manipulator, (viz.TransformStep)step);
            viz.TransformManipulator.NotifyStateChanged(m_manipulator);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Changes the manipulator's options: every option that is set (not null) in options replaces the
        /// current one, the others stay as they are. Raises StateChanged. Does nothing without a handle.
        /// </summary>
        public void SetOptions(TransformManipulatorOptions options)
        {
            // A null options object changes nothing and raises no event.
            if (!IsValid || options == null)
                return;
            var m = m_manipulator;
            if (options.IsOriginTranslationEnabled.HasValue) viz.TransformManipulator.SetOriginTranslationEnabled(m, options.IsOriginTranslationEnabled.Value);
            if (options.IsAxisTranslationEnabled.HasValue) viz.TransformManipulator.SetAxisTranslationEnabled(m, options.IsAxisTranslationEnabled.Value);
            if (options.IsPlaneTranslationEnabled.HasValue) viz.TransformManipulator.SetPlaneTranslationEnabled(m, options.IsPlaneTranslationEnabled.Value);
            if (options.IsRotationEnabled.HasValue) viz.TransformManipulator.SetRotationEnabled(m, options.IsRotationEnabled.Value);
            if (options.IsXAxisEnabled.HasValue) viz.TransformManipulator.SetAxisEnabled(m, viz.AxisType.AXIS_TYPE_X, options.IsXAxisEnabled.Value);
            if (options.IsYAxisEnabled.HasValue) viz.TransformManipulator.SetAxisEnabled(m, viz.AxisType.AXIS_TYPE_Y, options.IsYAxisEnabled.Value);
            if (options.IsZAxisEnabled.HasValue) viz.TransformManipulator.SetAxisEnabled(m, viz.AxisType.AXIS_TYPE_Z, options.IsZAxisEnabled.Value);
            // The three directions are sent together, and only when SetAxisDirections was called
            // on the options.
            if (options.TryGetAxisDirections(out var x, out var y, out var z))
                viz.TransformManipulator.SetAxisDirections(m, x.ToNative(), y.ToNative(), z.ToNative());
            if (options.Target.HasValue) viz.TransformManipulator.SetTarget(m, (viz.TransformTarget)options.Target.Value);
            if (options.Step.HasValue) viz.TransformManipulator.SetStep(m, (viz.TransformStep)options.Step.Value);
            if (options.NormalTranslationStep.HasValue) viz.TransformManipulator.SetNormalTranslationStep(m, options.NormalTranslationStep.Value);
            if (options.FineTranslationStep.HasValue) viz.TransformManipulator.SetFineTranslationStep(m, options.FineTranslationStep.Value);
            if (options.NormalRotationStepDegree.HasValue) viz.TransformManipulator.SetNormalRotationStep(m, options.NormalRotationStepDegree.Value);
            if (options.FineRotationStepDegree.HasValue) viz.TransformManipulator.SetFineRotationStep(m, options.FineRotationStepDegree.Value);
            // One notification after all settings are written, so listeners see a single
            // StateChanged event for the whole batch.
            viz.TransformManipulator.NotifyStateChanged(m);
            GC.KeepAlive(this);
        }
    }
}

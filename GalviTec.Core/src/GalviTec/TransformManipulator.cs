/*
 * Wraps a native transform manipulator and exposes its enabled modes and axes, its step sizes,
 * target, step mode and position. Complete and Cancel end an adjustment by calling the native
 * ApplyAdjustment with different flags. The property getters that read the native object, along
 * with Complete and Cancel, check IsValid (a non-null pointer) first. When it is null, they return
 * a default such as false, zero, a unit axis or Model, or do nothing. Explicit disposal cancels
 * before releasing the native link, while the finalizer only releases it.
 */
using viz;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

// ReSharper disable all

namespace GalviTec
{
    public sealed unsafe partial class TransformManipulator : IDisposable
    {
        public event EventHandler<TransformManipulatorTransformingEventArgs> Transforming;
        public event EventHandler StateChanged;
        public event EventHandler ContextMenuOpened;

        private viz.Core* m_core;
        private viz.TransformManipulator* m_manipulator;
        /// <summary>
        /// Fallback returned by Result once the native pointer is gone.
        /// </summary>
        private OperationResult m_result;
        private Matrix4 m_finalTransformMatrix;
        private TransformManipulatorEventDelegate m_eventDelegate;
        private System.Runtime.InteropServices.GCHandle m_nativeEventHandlerRoot;
        private TaskCompletionSource<OperationResult> m_taskCompletionSource;
        private TransformManipulatorEventDispatcherHandles* m_eventDispatcherHandles;

        public bool IsValid => m_manipulator is null == false;

        #region TransformManipulatorSettings

        public bool IsOriginTranslationEnabled => IsValid && m_manipulator->m_flags.m_originTranslationEnabled;

        public bool IsAxisTranslationEnabled => IsValid && m_manipulator->m_flags.m_axisTranslationEnabled;

        public bool IsPlaneTranslationEnabled => IsValid && m_manipulator->m_flags.m_planeTranslationEnabled;

        public bool IsRotationEnabled { get => IsValid && m_manipulator->m_flags.m_rotationEnabled; set => SetRotationEnabled(value); }

        public bool IsXAxisEnabled => IsValid && viz.TransformManipulator.IsAxisEnabled(m_manipulator, viz.AxisType.AXIS_TYPE_X);

        public bool IsYAxisEnabled => IsValid && viz.TransformManipulator.IsAxisEnabled(m_manipulator, viz.AxisType.AXIS_TYPE_Y);

        public bool IsZAxisEnabled => IsValid && viz.TransformManipulator.IsAxisEnabled(m_manipulator, viz.AxisType.AXIS_TYPE_Z);

        /// <summary>
        /// Without a native object, the axes fall back to the unit vectors along X, Y and Z.
        /// </summary>
        public Vector3 XAxisDirection => IsValid ? new Vector3(viz.TransformManipulator.GetAxisDirection(m_manipulator, viz.AxisType.AXIS_TYPE_X)) : Vector3.UnitX;

        public Vector3 YAxisDirection => IsValid ? new Vector3(viz.TransformManipulator.GetAxisDirection(m_manipulator, viz.AxisType.AXIS_TYPE_Y)) : Vector3.UnitY;

        public Vector3 ZAxisDirection => IsValid ? new Vector3(viz.TransformManipulator.GetAxisDirection(m_manipulator, viz.AxisType.AXIS_TYPE_Z)) : Vector3.UnitZ;

        public float NormalTranslationStep
        {
            // The native step is narrowed to float on reading; an invalid handle reads 0, and
            // setting on it does nothing.
            get { return (float)(IsValid ? m_manipulator->m_normalTranslationStep : 0.0); }
            set { if (IsValid) viz.TransformManipulator.SetNormalTranslationStep(m_manipulator, value); }
        }

        public float FineTranslationStep
        {
            get { return (float)(IsValid ? m_manipulator->m_fineTranslationStep : 0.0); }
            set { if (IsValid) viz.TransformManipulator.SetFineTranslationStep(m_manipulator, value); }
        }

        public float NormalRotationStepDegree
        {
            get { return (float)(IsValid ? m_manipulator->m_normalRotationStepDegree : 0.0); }
            set { if (IsValid) viz.TransformManipulator.SetNormalRotationStep(m_manipulator, value); }
        }

        public float FineRotationStepDegree
        {
            get { return (float)(IsValid ? m_manipulator->m_fineRotationStepDegree : 0.0); }
            set { if (IsValid) viz.TransformManipulator.SetFineRotationStep(m_manipulator, value); }
        }

        #endregion

        #region Read-Only States

        /// <summary>
        /// XOR with true negates the finished flag: an unfinished adjustment gives 1 and a finished
        /// one gives 0, cast to OperationResult. Once the handle is invalid, the stored m_result is
        /// returned instead.
        /// </summary>
        public OperationResult Result => IsValid ? (OperationResult)(m_manipulator->m_isAdjustmentFinished ^ true ? 1 : 0) : m_result;

        public TransformTarget Target { get => IsValid ? (TransformTarget)m_manipulator->m_target : TransformTarget.Model; set => SetTarget(value); }

        public TransformStep Step { get => IsValid ? (TransformStep)m_manipulator->m_step : TransformStep.NormalStep; set => SetStep(value); }

        public Vector3 Position { get => IsValid ? new Vector3(&m_manipulator->m_position) : Vector3.Zero; set => SetPosition(value); }

        /// <summary>
        /// Does not check IsValid; it depends only on the completion source.
        /// </summary>
        public Task<OperationResult> Completion => m_taskCompletionSource.Task;

        #endregion

        /// <summary>
        /// Complete and Cancel differ only in the flag passed to ApplyAdjustment, true here and
        /// false in Cancel; both do nothing when the handle is invalid.
        /// </summary>
        public void Complete() { if (IsValid) viz.TransformManipulator.ApplyAdjustment(m_manipulator, true); }

        public void Cancel() { if (IsValid) viz.TransformManipulator.ApplyAdjustment(m_manipulator, false); }

        private void On_Disposed()
        {
            // Cancel must run before the release while the pointer is still set; after
            // ReleaseNative it would be a no-op.
            Cancel();

            ReleaseNative();
        }

        private void ReleaseNative()
        {
            Nullify();
        }

        /// <summary>
        /// disposing is true when called from Dispose(), which also cancels, and false when called
        /// from the finalizer, which only releases the native link.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
                On_Disposed();
            else
                ReleaseNative();
        }

        ~TransformManipulator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            try
            {
                Dispose(true);
                // If Dispose(true) throws, this line is skipped and the finalizer can still
                // release the native link later.
                GC.SuppressFinalize(this);
            }
            finally
            {
                // Keeps the object reachable until disposal returns, so the finalizer cannot run
                // during it.
                GC.KeepAlive(this);
            }
        }
    }
}

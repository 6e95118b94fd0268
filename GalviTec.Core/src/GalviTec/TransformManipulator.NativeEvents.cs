using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace GalviTec
{
    public sealed unsafe partial class TransformManipulator
    {
        /// <summary>
        /// Wraps a native manipulator and subscribes to its events. Completion ends when the
        /// adjustment is applied (Completed) or cancelled (Canceled).
        /// </summary>
        internal TransformManipulator(viz.Core* core, viz.TransformManipulator* manipulator)
        {
            m_core = core;
            m_manipulator = manipulator;
            m_result = OperationResult.Canceled;
            m_finalTransformMatrix = new Matrix4(&manipulator->m_transformMatrix);
            m_taskCompletionSource = new TaskCompletionSource<OperationResult>();
            m_eventDelegate = OnEvent;
            m_nativeEventHandlerRoot = GCHandle.Alloc(m_eventDelegate);
            m_eventDispatcherHandles = viz.TransformManipulator.Register(manipulator, m_eventDelegate);
        }

        /// <summary>
        /// The transform that the finished adjustment applied; identity when it was cancelled.
        /// </summary>
        public Matrix4 FinalTransformMatrix => m_finalTransformMatrix;

        private void OnEvent(viz.TransformManipulatorEventArgs* args)
        {
            switch (args->m_eventType)
            {
                case viz.TransformManipulatorEventType.Transforming:
                    Transforming?.Invoke(this, new TransformManipulatorTransformingEventArgs(
                        new Matrix4(&args->m_stepTransformMatrix), new Matrix4(&args->m_transformMatrix)));
                    break;
                case viz.TransformManipulatorEventType.StateChanged:
                    StateChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case viz.TransformManipulatorEventType.ContextMenu:
                    ContextMenuOpened?.Invoke(this, EventArgs.Empty);
                    break;
                case viz.TransformManipulatorEventType.Finished:
                    m_result = args->m_isApplied ? OperationResult.Completed : OperationResult.Canceled;
                    m_finalTransformMatrix = new Matrix4(&args->m_transformMatrix);
                    StateChanged?.Invoke(this, EventArgs.Empty);
                    m_taskCompletionSource.TrySetResult(m_result);
                    break;
            }
        }

        /// <summary>
        /// Drops the native manipulator: the event registration is released and the wrapper keeps
        /// only its last result. Completion ends as Canceled if it had not ended.
        /// </summary>
        internal void Nullify()
        {
            if (m_eventDispatcherHandles != null)
            {
                viz.TransformManipulator.Unregister(m_eventDispatcherHandles);
                m_eventDispatcherHandles = null;
            }
            if (m_nativeEventHandlerRoot.IsAllocated)
            {
                m_nativeEventHandlerRoot.Free();
            }
            m_manipulator = null;
            m_core = null;
            m_taskCompletionSource?.TrySetResult(m_result);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace GalviTec
{
    public sealed partial class ShapeSelectionController
    {
        /// <summary>
        /// Starts a shape selection on the core: a native picking handler is created and stays active
        /// until the selection is completed or cancelled; <see cref="Completion"/> then gives the result.
        /// </summary>
        internal unsafe ShapeSelectionController(viz.Core* core, ShapeManager shapeManager, ShapeSelectionOptions options)
        {
            if (options == null)
                throw new ArgumentNullException("options");

            m_core = core;
            m_shapeManager = shapeManager;
            m_selectedShapes = new List<Shape>().AsReadOnly();
            m_result = OperationResult.Canceled;
            // Continuations run asynchronously, so that an awaiter never runs inside the native
            // deactivation callback.
            m_taskCompletionSource = new TaskCompletionSource<OperationResult>(TaskCreationOptions.RunContinuationsAsynchronously);

            ShapeType[] types = options.SelectableShapeTypes ?? new ShapeType[0];
            var nativeTypes = new viz.ShapeType[types.Length];
            for (int i = 0; i < types.Length; i++)
                nativeTypes[i] = (viz.ShapeType)(int)types[i];

            m_pickingHandler = viz.ShapePickingInputHandler.Create(core, options.CommandText, nativeTypes);

            // The delegate is rooted by a GCHandle for as long as native code may call it.
            m_deactivatedEventDelegate = OnDeactivated;
            m_nativeEventHandlerRoot = GCHandle.Alloc(m_deactivatedEventDelegate);
            m_deactivatedHandle = m_pickingHandler->AppendDeactivatedListener(m_deactivatedEventDelegate);
        }

        /// <summary>
        /// Cancels the selection. <see cref="Completion"/> then ends with <see cref="OperationResult.Canceled"/>.
        /// Does nothing when the selection has already ended.
        /// </summary>
        public unsafe void Cancel()
        {
            if (m_pickingHandler != null)
                m_pickingHandler->Cancel();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Releases the native handler. A selection still running ends as cancelled.
        /// </summary>
        internal unsafe void Nullify()
        {
            if (m_pickingHandler != null)
            {
                m_pickingHandler->RemoveDeactivatedListener(m_deactivatedHandle);
                m_deactivatedHandle = null;
                viz.ShapePickingInputHandler.Destroy(m_pickingHandler);
                m_pickingHandler = null;
            }

            if (m_nativeEventHandlerRoot.IsAllocated)
                m_nativeEventHandlerRoot.Free();

            m_taskCompletionSource?.TrySetResult(m_result);
        }

        private unsafe void OnDeactivated(std.sx* args)
        {
            if (m_pickingHandler == null || args->m_handlerId != m_pickingHandler->m_handlerId)
                return;

            var shapes = new List<Shape>();
            if (m_pickingHandler->m_isCompleted != 0)
            {
                // Shapes are reported through the wrappers the shape manager already holds, in
                // the order they were picked. A native shape without a wrapper is left out.
                int count = m_pickingHandler->GetNumSelectedShapes();
                for (int i = 0; i < count; i++)
                {
                    Shape shape = m_shapeManager?.GetShape(m_pickingHandler->GetSelectedShapeAt(i));
                    if (shape != null)
                        shapes.Add(shape);
                }
                m_result = OperationResult.Completed;
            }
            else
            {
                m_result = OperationResult.Canceled;
            }

            m_selectedShapes = shapes.AsReadOnly();
            m_taskCompletionSource.TrySetResult(m_result);
        }

        ~ShapeSelectionController()
        {
            Dispose(false);
        }
    }
}

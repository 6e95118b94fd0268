using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace GalviTec
{
    public sealed partial class ShapeSelectionController : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        // ReSharper disable once InconsistentNaming
        public unsafe bool IsValid => (m_pickingHandler != null) ? true : false;

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The result.</value>
        public OperationResult Result => m_result;

        /// <summary>
        /// Gets the completion.
        /// </summary>
        /// <value>The completion.</value>
        public Task<OperationResult> Completion
        {
            get
            {
                // Every call hands back the task of the same completion source, so all awaiters
                // see one result.
                var completionTask = m_taskCompletionSource.Task;

                GC.KeepAlive(this);

                return completionTask;
            }

        }
        /// <summary>
        /// Gets the value indicating the selected shapes.
        /// </summary>
        /// <value>System.Collections.ReadOnlyList for Shape.</value>
        public IReadOnlyList<Shape> SelectedShapes => m_selectedShapes;
     

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool disposing) 
        {
            // disposing is true on an explicit Dispose and false from the finalizer. Only the
            // explicit path cancels.
            if (disposing)
            {
                // explicit dispose
                Dispose_onExplicitDispose();
            }
            else
            {
                // finalizer
                Dispose_onFinalizer();
            }
        }

        private void Dispose_onExplicitDispose()
        {
            // Cancel runs before Nullify, while the controller still holds its native state.
            Cancel();
            Nullify();
        }

        private void Dispose_onFinalizer()
        {
            Nullify();
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer path from running after an explicit dispose.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion Dispose

        #region Data members
        unsafe viz.Core* m_core;
        unsafe viz.ShapePickingInputHandler* m_pickingHandler;

        ShapeManager m_shapeManager;
        IReadOnlyList<Shape> m_selectedShapes;
        OperationResult m_result;
        /// <summary>
        /// Held in a field so the delegate handed to native code is not collected while it may
        /// still be called.
        /// </summary>
        InputHandlerDeactivatedEventDelegate m_deactivatedEventDelegate;
        GCHandle m_nativeEventHandlerRoot;
        TaskCompletionSource<OperationResult> m_taskCompletionSource;
        unsafe eventpp.internal_.gor.Handle_* m_deactivatedHandle;

        #endregion
    }
}

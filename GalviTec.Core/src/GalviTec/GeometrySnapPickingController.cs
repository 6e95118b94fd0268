using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace GalviTec
{
    /// <summary>
    /// Class GeometrySnapPickingController.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public sealed partial class GeometrySnapPickingController : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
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
                // observe one OperationResult.
                Task<OperationResult> completionTask = m_taskCompletionSource.Task;

                // Keeps the controller reachable until the task has been read.
                GC.KeepAlive(this);

                return completionTask;
            }

        }

        /// <summary>
        /// Gets the type of the snapped geometry.
        /// </summary>
        /// <value>The type of the snapped geometry.</value>
        public SnapGeometryType SnappedGeometryType => 
            m_snappedGeometryType;

        /// <summary>
        /// Gets the snapped position.
        /// </summary>
        /// <value>The snapped position.</value>
        public Vector3 SnappedPosition =>
            m_snappedPosition;

        /// <summary>
        /// Gets the snapped node.
        /// </summary>
        /// <value>The snapped node.</value>
        public Node SnappedNode =>
            m_snappedNode;

        /// <summary>
        /// Tries the get point.
        /// </summary>
        /// <returns>Vector3.</returns>
        /// <exception cref="System.InvalidOperationException">The snapped geometry is not a point.</exception>
        public Vector3 TryGetPoint()
        {
            // Despite the Try prefix, this throws instead of returning a flag, so check
            // SnappedGeometryType first. The edge, circle and plane getters follow the same rule.
            if (m_snappedGeometryType != SnapGeometryType.Point)
                throw new InvalidOperationException("The snapped geometry is not a point.");

            return m_snappedPosition;
        }

        /// <summary>
        /// Tries the get edge.
        /// </summary>
        /// <returns>LineSegment3.</returns>
        /// <exception cref="System.InvalidOperationException">The snapped geometry is not an edge.</exception>
        public LineSegment3 TryGetEdge()
        {
            if (m_snappedGeometryType != SnapGeometryType.Edge)
                throw new InvalidOperationException("The snapped geometry is not an edge.");

            return m_edge;
        }

        /// <summary>
        /// Tries the get circle.
        /// </summary>
        /// <returns>Circle3.</returns>
        /// <exception cref="System.InvalidOperationException">The snapped geometry is not a circle.</exception>
        public Circle3 TryGetCircle()
        {
            if (m_snappedGeometryType != SnapGeometryType.Circle)
                throw new InvalidOperationException("The snapped geometry is not a circle.");

            return m_circle;
        }

        /// <summary>
        /// Tries the get plane.
        /// </summary>
        /// <returns>Plane3.</returns>
        /// <exception cref="System.InvalidOperationException">The snapped geometry is not a plane.</exception>
        public Plane3 TryGetPlane()
        {
            if (m_snappedGeometryType != SnapGeometryType.Plane)
                throw new InvalidOperationException("The snapped geometry is not a plane.");

            return m_plane;
        }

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

        #region IDisposable Members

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
            // Keeps the controller reachable until Dispose returns, so finalization cannot start
            // mid-dispose.
            GC.KeepAlive(this);
        }

        #endregion

        #region Data members
        unsafe viz.Core* m_core;
        unsafe viz.GeometrySnapPickingInputHandler* m_pickingHandler;
        OperationResult m_result;
        /// <summary>
        /// Held in a field so the delegate handed to native code is not collected while native code
        /// may still call it.
        /// </summary>
        InputHandlerDeactivatedEventDelegate m_deactivatedEventDelegate;
        GCHandle m_nativeEventHandlerRoot;
        TaskCompletionSource<OperationResult> m_taskCompletionSource;
        unsafe eventpp.internal_.gor.Handle_* m_deactivatedHandle;

        /// <summary>
        /// Selects which of the position, edge, circle or plane fields below holds the snapped
        /// result.
        /// </summary>
        SnapGeometryType m_snappedGeometryType;
        Vector3 m_snappedPosition;
        LineSegment3 m_edge;
        Circle3 m_circle;
        Plane3 m_plane;
        Node m_snappedNode;
        #endregion
    }
}

using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace GalviTec
{
    public sealed partial class GeometrySnapPickingController
    {
        /// <summary>
        /// Starts a geometry snap picking on the core: a native picking handler is created and stays
        /// active until a point is picked or the picking is cancelled; <see cref="Completion"/> then gives the result.
        /// </summary>
        internal unsafe GeometrySnapPickingController(viz.Core* core, GeometrySnapPickingOptions options)
        {
            if (options == null)
                throw new ArgumentNullException("options");

            m_core = core;
            m_result = OperationResult.Canceled;
            m_snappedGeometryType = SnapGeometryType.None;
            m_snappedPosition = Vector3.Zero;
            m_taskCompletionSource = new TaskCompletionSource<OperationResult>(TaskCreationOptions.RunContinuationsAsynchronously);

            viz.GeometrySnapTargets nativeTargets = default;
            if (options.SnapTargets != null)
                options.SnapTargets.ToNative(&nativeTargets);

            m_pickingHandler = viz.GeometrySnapPickingInputHandler.Create(core, options.CommandText, &nativeTargets);

            // The delegate is rooted by a GCHandle for as long as native code may call it.
            m_deactivatedEventDelegate = OnDeactivated;
            m_nativeEventHandlerRoot = GCHandle.Alloc(m_deactivatedEventDelegate);
            m_deactivatedHandle = m_pickingHandler->AppendDeactivatedListener(m_deactivatedEventDelegate);
        }

        /// <summary>
        /// Cancels the picking. <see cref="Completion"/> then ends with <see cref="OperationResult.Canceled"/>.
        /// Does nothing when the picking has already ended.
        /// </summary>
        public unsafe void Cancel()
        {
            if (m_pickingHandler != null)
                m_pickingHandler->Cancel();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Releases the native handler. A picking still running ends as cancelled.
        /// </summary>
        internal unsafe void Nullify()
        {
            if (m_pickingHandler != null)
            {
                m_pickingHandler->RemoveDeactivatedListener(m_deactivatedHandle);
                m_deactivatedHandle = null;
                viz.GeometrySnapPickingInputHandler.Destroy(m_pickingHandler);
                m_pickingHandler = null;
            }

            if (m_nativeEventHandlerRoot.IsAllocated)
                m_nativeEventHandlerRoot.Free();

            m_taskCompletionSource?.TrySetResult(m_result);
        }

        /// <summary>
        /// Turns snapping to edge end points, edge midpoints and circle centres on or off while the picking runs.
        /// </summary>
        public unsafe void EnablePointSnap(bool edgeEndpoint, bool edgeMidpoint, bool circleCenter)
        {
            if (m_pickingHandler != null)
            {
                m_pickingHandler->m_snapTargets.isEdgeEndpointEnabled = (byte)(edgeEndpoint ? 1 : 0);
                m_pickingHandler->m_snapTargets.isEdgeMidpointEnabled = (byte)(edgeMidpoint ? 1 : 0);
                m_pickingHandler->m_snapTargets.isCircleCenterEnabled = (byte)(circleCenter ? 1 : 0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns snapping to edges on or off while the picking runs.
        /// </summary>
        public unsafe void EnableEdgeSnap(bool edge)
        {
            if (m_pickingHandler != null)
                m_pickingHandler->m_snapTargets.isEdgeEnabled = (byte)(edge ? 1 : 0);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns snapping to planes on or off while the picking runs.
        /// </summary>
        public unsafe void EnablePlaneSnap(bool plane)
        {
            if (m_pickingHandler != null)
                m_pickingHandler->m_snapTargets.isPlaneEnabled = (byte)(plane ? 1 : 0);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns snapping to circles and to cylinders on or off while the picking runs.
        /// </summary>
        public unsafe void EnableCircleSnap(bool circle, bool cylinder)
        {
            if (m_pickingHandler != null)
            {
                m_pickingHandler->m_snapTargets.isCircleEnabled = (byte)(circle ? 1 : 0);
                m_pickingHandler->m_snapTargets.isCylinderEnabled = (byte)(cylinder ? 1 : 0);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Replaces the text shown to the user while the picking runs.
        /// </summary>
        public unsafe void SetCommandText(string commandText)
        {
            if (m_pickingHandler != null)
                m_pickingHandler->SetCommandText(commandText);
            GC.KeepAlive(this);
        }

        private unsafe void OnDeactivated(std.sx* args)
        {
            viz.GeometrySnapPickingInputHandler* handler = m_pickingHandler;
            if (handler == null || args->m_handlerId != handler->m_handlerId)
                return;

            if (handler->m_isCompleted != 0)
            {
                // The snapped geometry is copied out of the handler, so it stays readable after
                // the handler is released.
                m_snappedGeometryType = (SnapGeometryType)(byte)handler->m_snappedGeometryType;
                m_snappedPosition = new Vector3(&handler->m_snappedPosition);
                m_edge = new LineSegment3(new Vector3(&handler->m_edgePoint1), new Vector3(&handler->m_edgePoint2));
                m_circle = new Circle3(&handler->m_circle);
                m_plane = new Plane3(handler->m_planeA, handler->m_planeB, handler->m_planeC, handler->m_planeD);
                m_snappedNode = handler->m_snappedNode != null ? new Node(handler->m_snappedNode) : null;
                m_result = OperationResult.Completed;
            }
            else
            {
                m_snappedGeometryType = SnapGeometryType.None;
                m_result = OperationResult.Canceled;
            }

            m_taskCompletionSource.TrySetResult(m_result);
        }

        ~GeometrySnapPickingController()
        {
            Dispose(false);
        }
    }
}

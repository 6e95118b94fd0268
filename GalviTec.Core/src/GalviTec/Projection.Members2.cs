using System;
using System.Collections.Generic;
using System.Threading;

namespace GalviTec;

public partial class Projection
{
    /// <summary>
    /// Projects the nodes on the calling thread and returns the new result, or null when there is
    /// no native projection. Throws while an execution of this projection is running, like
    /// ExecuteAsync.
    /// </summary>
    public unsafe ProjectionResult Execute(IEnumerable<Node> nodes)
    {
        if (m_projection == null)
        {
            GC.KeepAlive(this);
            return null;
        }

        if (Interlocked.CompareExchange(ref m_isExecutingFlag, 1, 0) == 1)
        {
            throw new InvalidOperationException(
                "Projection is already executing.");
        }

        // The worker releases the handles and the flag when it ends. Without a token source or
        // progress it runs to the end.
        m_pendingNodes = CreateNativeHandles(nodes);
        m_currentProgress = null;
        m_internalCts = null;

        ProjectionResult result = ExecuteAsyncWorker();
        GC.KeepAlive(this);

        return result;
    }

    /// <summary>
    /// The plane is stored as given; it takes effect at the next execution.
    /// </summary>
    private unsafe void SetPlanePosition(Vector3 value)
    {
        if (m_projection == null)
        {
            return;
        }

        value.ToNative(&m_projection->planePosition);
        GC.KeepAlive(this);
    }

    private unsafe void SetPlaneNormal(Vector3 value)
    {
        if (m_projection == null)
        {
            return;
        }

        value.ToNative(&m_projection->planeNormal);
        GC.KeepAlive(this);
    }

    private unsafe void SetEdgeStrokeColor(Color4 value)
    {
        if (m_projection == null)
        {
            return;
        }

        value.ToNative(&m_projection->edgeStrokeColor);
        // Redraws right away so the new colour appears, as EdgeStrokeThickness does.
        m_core.ViewManager.RenderViews();
        GC.KeepAlive(this);
    }
}

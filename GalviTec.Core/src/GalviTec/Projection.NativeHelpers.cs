using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace GalviTec;

public partial class Projection
{
    private unsafe void ApplyProjectionVisibility(viz.Projection* projection, bool isVisible)
    {
        projection->SetVisible(isVisible);
        m_core.ViewManager.RenderViews();
    }

    private static unsafe bool CallHasResult(viz.Projection* projection)
    {
        return projection->result != null;
    }

    /// <summary>
    /// Copies the native node pointers into one unmanaged block: the count, then the pointers.
    /// Nodes that are null or invalid are skipped.
    /// </summary>
    private static unsafe void* CreateNativeHandles(IEnumerable<Node> nodes)
    {
        var pointers = new List<IntPtr>();
        if (nodes != null)
        {
            foreach (Node node in nodes)
            {
                viz.Node* nativeNode = node != null ? node.GetNative() : null;
                if (nativeNode != null)
                {
                    pointers.Add((IntPtr)nativeNode);
                }
            }
        }

        long* block = (long*)Marshal.AllocHGlobal(sizeof(long) + pointers.Count * sizeof(IntPtr));
        block[0] = pointers.Count;
        IntPtr* items = (IntPtr*)(block + 1);
        for (int i = 0; i < pointers.Count; i++)
        {
            items[i] = pointers[i];
        }
        return block;
    }

    private static unsafe void DestroyNativeHandles(void* handles)
    {
        Marshal.FreeHGlobal((IntPtr)handles);
    }

    /// <summary>
    /// Runs on a pool thread: projects the pending nodes, reports progress, then releases the
    /// node block and the executing flag. Returns null when cancelled or when the projection
    /// went away.
    /// </summary>
    private unsafe ProjectionResult ExecuteAsyncWorker()
    {
        try
        {
            void* handles = m_pendingNodes;
            viz.Projection* projection = m_projection;
            if (handles == null || projection == null)
            {
                return null;
            }

            CancellationTokenSource cts = m_internalCts;
            IProgress<int> progress = m_currentProgress;
            int count = (int)*(long*)handles;
            viz.Node** nodes = (viz.Node**)((long*)handles + 1);

            bool completed = projection->Execute(
                nodes, count,
                progress != null ? new Action<int>(progress.Report) : null,
                () => cts != null && cts.IsCancellationRequested);
            if (!completed)
            {
                return null;
            }

            m_cachedResult = null;
            return GetResult();
        }
        finally
        {
            if (m_pendingNodes != null)
            {
                DestroyNativeHandles(m_pendingNodes);
                m_pendingNodes = null;
            }
            Interlocked.Exchange(ref m_isExecutingFlag, 0);
        }
    }
}

/*
 * Wraps a native projection object: its properties read and write the plane, edge stroke and
 * visibility fields, and the setters that write a field directly then ask the view manager to
 * redraw. ExecuteAsync claims a single execution slot through an interlocked flag, turns the nodes
 * into native handles kept in m_pendingNodes, and runs ExecuteAsyncWorker on the thread pool under
 * a fresh cancellation source. GetResult wraps the native result once and caches it until Nullify
 * or Cleanup drops it. Dispose and the finalizer both end in Cleanup, which cancels a running
 * execution and destroys any pending node handles. Once the native pointer is null, properties
 * return defaults, setters do nothing and ExecuteAsync returns a completed task with a null
 * result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GalviTec;

public partial class Projection : IDisposable
{
    /// <summary>
    /// Used only to reach the view manager, so direct field writes become visible with a redraw.
    /// </summary>
    private Core m_core;
    private unsafe viz.Projection* m_projection;
    /// <summary>
    /// Wrapper built on demand by GetResult; null means either not built yet or dropped by Nullify
    /// or Cleanup.
    /// </summary>
    private ProjectionResult m_cachedResult;
    /// <summary>
    /// 0 when idle and 1 while executing; ExecuteAsync only changes it through Interlocked, so two
    /// threads cannot both claim the slot.
    /// </summary>
    private int m_isExecutingFlag;
    /// <summary>
    /// Replaced by each ExecuteAsync call; CancelExecuteAsync cancels whichever source is stored
    /// here at that moment.
    /// </summary>
    private CancellationTokenSource m_internalCts;
    private IProgress<int> m_currentProgress;
    /// <summary>
    /// Native handles made from the nodes of the running execution, or null when there are none to
    /// release.
    /// </summary>
    private unsafe void* m_pendingNodes;

    internal unsafe Projection(Core core, viz.Projection* projection)
    {
        m_core = core;
        m_projection = projection;
        m_isExecutingFlag = 0;
        m_pendingNodes = null;
    }

    /// <summary>
    /// Lets an undisposed projection still cancel its execution and release pending handles when it
    /// is collected.
    /// </summary>
    ~Projection()
    {
        Dispose(false);
    }

    private void Destroy()
    {
        Cleanup();
    }

    private unsafe void Cleanup()
    {
        // Cancel any ongoing execution and cleanup resources
        CancelExecuteAsync();

        // Dropping the cache makes a later GetResult build a new wrapper, if the native side still
        // reports a result.
        m_cachedResult = null;

        // Cleanup pending nodes if execution is still in progress during destruction
        if (m_pendingNodes != null)
        {
            DestroyNativeHandles(m_pendingNodes);
            // Clearing the pointer keeps a later Cleanup from destroying the same handles twice.
            m_pendingNodes = null;
        }
    }

    internal unsafe viz.Projection* GetNative()
    {
        return m_projection;
    }

    /// <summary>
    /// Detaches the wrapper from its native object; the cached result, built from that object's
    /// result, is dropped with it.
    /// </summary>
    internal unsafe void Nullify()
    {
        m_projection = null;
        m_cachedResult = null;
    }

    // Properties
    //=====================================================================
    public unsafe bool IsValid
    {
        get { return m_projection != null; }
    }

    public unsafe Vector3 PlanePosition
    {
        get
        {
            if (m_projection == null)
            {
                return new Vector3();
            }

            Vector3 result = new Vector3(&m_projection->planePosition);
            // Keeps this wrapper reachable until the native read has finished, so the finalizer's
            // Cleanup cannot run during it.
            GC.KeepAlive(this);

            return result;
        }
        set { SetPlanePosition(value); }
    }

    public unsafe Vector3 PlaneNormal
    {
        get
        {
            if (m_projection == null)
            {
                return new Vector3();
            }

            Vector3 result = new Vector3(&m_projection->planeNormal);
            GC.KeepAlive(this);

            return result;
        }
        set { SetPlaneNormal(value); }
    }

    public unsafe bool IsVisible
    {
        get
        {
            if (m_projection == null)
            {
                return false;
            }

            // An enabled projection with no content reports false, so reading back a value just
            // set to true can yield false.
            bool result = m_projection->enabled && !m_projection->empty;
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            if (m_projection == null)
            {
                return;
            }

            ApplyProjectionVisibility(m_projection, value);
            GC.KeepAlive(this);
        }
    }

    public unsafe float EdgeStrokeThickness
    {
        get
        {
            if (m_projection == null)
            {
                return 0.0f;
            }

            float result = m_projection->edgeStrokeThickness;
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            if (m_projection == null)
            {
                return;
            }

            m_projection->edgeStrokeThickness = value;
            // The field is written directly, so the views are redrawn here to show the new
            // thickness.
            m_core.ViewManager.RenderViews();
            GC.KeepAlive(this);
        }
    }

    public unsafe Color4 EdgeStrokeColor
    {
        get
        {
            if (m_projection == null)
            {
                return new Color4();
            }

            Color4 result = new Color4(&m_projection->edgeStrokeColor);
            GC.KeepAlive(this);

            return result;
        }
        set { SetEdgeStrokeColor(value); }
    }

    public unsafe bool IsPlaneVisible
    {
        get
        {
            if (m_projection == null)
            {
                return false;
            }

            bool result = m_projection->planeEnabled;
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            if (m_projection == null)
            {
                return;
            }

            m_projection->planeEnabled = value;
            m_core.ViewManager.RenderViews();
            GC.KeepAlive(this);
        }
    }

    public unsafe bool IsDepthTestEnabled
    {
        get
        {
            if (m_projection == null)
            {
                return false;
            }

            bool result = m_projection->planeDepthTest;
            GC.KeepAlive(this);
            return result;
        }
        set
        {
            if (m_projection == null)
            {
                return;
            }

            m_projection->planeDepthTest = value;
            m_core.ViewManager.RenderViews();
            GC.KeepAlive(this);
        }
    }

    //=====================================================================

    public bool IsExecuting
    {
        // Comparing with 0 and writing 0 never changes the flag, so this is an atomic, fenced read
        // of its current value.
        get { return Interlocked.CompareExchange(ref m_isExecutingFlag, 0, 0) != 0; }
    }

    public unsafe Task<ProjectionResult> ExecuteAsync(IEnumerable<Node> nodes, IProgress<int> progress)
    {
        // A detached projection neither claims the flag nor creates handles.
        if (m_projection == null)
        {
            Task<ProjectionResult> emptyResult = Task.FromResult<ProjectionResult>(null);
            GC.KeepAlive(this);

            return emptyResult;
        }

        // With the flag at 0 this stores 1 and returns 0, so execution proceeds; a second call
        // while running reads 1 and throws, leaving the first run untouched.
        if (Interlocked.CompareExchange(
            ref m_isExecutingFlag,
            1,
            0) == 1)
        {
            throw new InvalidOperationException(
                "Projection is already executing.");
        }

        // Transform the nodes into native handles
        m_pendingNodes = CreateNativeHandles(nodes);

        // The worker reads progress from this field; the overload without progress stores null.
        m_currentProgress = progress;
        // A new, uncancelled source per run, so a cancel from an earlier run does not carry over
        // to this one.
        m_internalCts = new CancellationTokenSource();
        CancellationToken token = m_internalCts.Token;

        // The task always starts so the worker can release the flag and pending handles. Stopping
        // depends on the worker observing the token.
        Task<ProjectionResult> result = Task.Run(new Func<ProjectionResult>(ExecuteAsyncWorker));
        GC.KeepAlive(this);

        return result;
    }

    public Task<ProjectionResult> ExecuteAsync(IEnumerable<Node> nodes)
    {
        // Execute Projection without Progress
        return ExecuteAsync(
            nodes,
            null);
    }

    /// <summary>
    /// Only requests cancellation and returns at once; it does nothing if no execution has created
    /// a source yet.
    /// </summary>
    public void CancelExecuteAsync()
    {
        // Cancel pending or ongoing Projection tasks
        CancellationTokenSource cts = m_internalCts;
        // The field is read once into a local, so a concurrent replacement cannot change the
        // instance between the null check and Cancel.
        if (cts != null)
        {
            try
            {
                cts.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // Ignore - CTS may have been disposed between null check and Cancel()
            }
        }
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns null when detached or when the native side has no result; otherwise the first call
    /// builds the wrapper and later calls return that same instance.
    /// </summary>
    public unsafe ProjectionResult GetResult()
    {
        if (m_projection != null && CallHasResult(m_projection))
        {
            // Lazy evaluation - build result on first access if not already built
            if (m_cachedResult == null)
            {
                viz.ProjectionResult* entity = m_projection->result;
                m_cachedResult = new ProjectionResult(entity);
            }

            GC.KeepAlive(this);
            return m_cachedResult;
        }

        GC.KeepAlive(this);
        return null;
    }

    /// <summary>
    /// Unlike GetResult, this only asks the native side and never builds or caches a wrapper.
    /// </summary>
    public unsafe bool HasResult()
    {
        if (m_projection == null)
        {
            return false;
        }

        bool result = CallHasResult(m_projection);
        GC.KeepAlive(this);

        return result;
    }

    /// <summary>
    /// Both branches end in Cleanup; the disposing path simply goes through Destroy first.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destroy();
        }
        else
        {
            Cleanup();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Cleanup has already run, so the finalizer is suppressed to keep it from running again.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

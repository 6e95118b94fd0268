/*
 * Wraps a native viz.CompareManager pointer and runs one node comparison at a time on the thread
 * pool, with cancellation and a way to clear the result colouring. CompareAsync claims a busy flag
 * atomically, stores the method, nodes and progress sink in fields, and then starts
 * CompareAsyncWorker, which reads those fields. CancelCompareAsync signals the token source
 * created by the most recent CompareAsync call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using viz;

namespace GalviTec
{
    /// <summary>
    /// Manages multiple comparisons of nodes.
    /// </summary>
    public partial class CompareManager
    {
        unsafe private viz.CompareManager* m_compareManager;
        /// <summary>
        /// Set from 0 to 1 by Interlocked.CompareExchange, so when two CompareAsync calls race,
        /// exactly one wins and the other throws.
        /// </summary>
        private int m_isExecutingFlag = 0; // 0: FALSE, 1: TRUE
        private CancellationTokenSource m_internalCts;
        private IProgress<int> m_currentProgress;

        // キャンセルまで考えると、nativeメソッド呼び出しで渡すオブジェクトは 非同期関数の中に入れておきたい
        // 但し、InterOpに依存またがったAsyncを難読化すると高確率でバグるので、迂回路を使う
        private NodeCompareMethod m_pendingMethod;
        private Node m_pendingNode1;
        private Node m_pendingNode2;

        public bool IsComparing => m_isExecutingFlag != 0;

        public Task<CompareResult> CompareAsync(
            NodeCompareMethod compareMethod, Node node1, Node node2, IProgress<int> progress)
        {
            // 先に排他制御を掛ける
            if (Interlocked.CompareExchange(ref m_isExecutingFlag, 1, 0) != 0)
            {
                throw new InvalidOperationException("Compare is already executing.");
            }

            m_pendingMethod = compareMethod;
            m_pendingNode1 = node1;
            m_pendingNode2 = node2;
            m_currentProgress = progress;

            m_internalCts = new CancellationTokenSource();
            var token = m_internalCts.Token;
            
            // If the token is cancelled before the worker starts, the returned task ends as
            // cancelled without running it.
            var task = Task.Run(new Func<CompareResult>(CompareAsyncWorker), token);
            GC.KeepAlive(this);
            return task;
        }

        public Task<CompareResult> CompareAsync(
            NodeCompareMethod compareMethod, Node node1, Node node2)
        {
            return CompareAsync(compareMethod, node1, node2, null);
        }

        public void CancelCompareAsync()
        {
            // Reads the field once into a local, so the null check and Cancel act on the same
            // source.
            var cts = m_internalCts;
            if (cts != null)
            {
                try
                {
                    cts.Cancel();
                }
                catch (ObjectDisposedException)
                {
                }
            }
            GC.KeepAlive(this);
        }

        unsafe public void HideResult()
        {
            m_compareManager->UncolorizeAll();
            GC.KeepAlive(this);
        }

        unsafe internal CompareManager(viz.CompareManager* compareManager)
        {
            m_compareManager = compareManager;
        }
    }
}

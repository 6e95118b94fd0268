using System;
using System.Threading;

namespace GalviTec
{
    public partial class CompareManager
    {
        /// <summary>
        /// Compares the body nodes under <paramref name="node1"/> with those under <paramref name="node2"/>
        /// and returns the bodies found under only one of them.
        /// </summary>
        /// <exception cref="InvalidOperationException">A comparison is already running on this manager.</exception>
        public CompareResult Compare(NodeCompareMethod compareMethod, Node node1, Node node2)
        {
            if (node1 == null)
                throw new ArgumentNullException("node1");
            if (node2 == null)
                throw new ArgumentNullException("node2");

            // The same flag as CompareAsync: only one comparison per manager at a time.
            if (Interlocked.CompareExchange(ref m_isExecutingFlag, 1, 0) != 0)
                throw new InvalidOperationException("Compare is already executing.");

            try
            {
                CompareResult result = RunCompare(compareMethod, node1, node2, null, CancellationToken.None);
                GC.KeepAlive(this);
                return result;
            }
            finally
            {
                Interlocked.Exchange(ref m_isExecutingFlag, 0);
            }
        }

        /// <summary>
        /// Colours the nodes of the last comparison: bodies only under node1, bodies only under node2,
        /// and bodies under both. <see cref="Color4.Empty"/> leaves a group uncoloured.
        /// </summary>
        public unsafe void ShowResult(Color4 node1ExclusiveColor, Color4 node2ExclusiveColor, Color4 identicalColor)
        {
            viz.Color4 c1 = default, c2 = default, c3 = default;
            node1ExclusiveColor.ToNative(&c1);
            node2ExclusiveColor.ToNative(&c2);
            identicalColor.ToNative(&c3);
            m_compareManager->Colorize(&c1, &c2, &c3);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Body of the task started by CompareAsync: runs the comparison with the pending arguments and
        /// releases the executing flag when it ends, whether it completes, is cancelled or throws.
        /// </summary>
        private CompareResult CompareAsyncWorker()
        {
            CancellationTokenSource cts = m_internalCts;
            try
            {
                CancellationToken token = cts != null ? cts.Token : CancellationToken.None;
                CompareResult result = RunCompare(m_pendingMethod, m_pendingNode1, m_pendingNode2, m_currentProgress, token);
                // A cancelled comparison ends the task as cancelled rather than with a result.
                token.ThrowIfCancellationRequested();
                return result;
            }
            finally
            {
                m_pendingNode1 = null;
                m_pendingNode2 = null;
                m_currentProgress = null;
                m_internalCts = null;
                cts?.Dispose();
                Interlocked.Exchange(ref m_isExecutingFlag, 0);
            }
        }

        private unsafe CompareResult RunCompare(NodeCompareMethod compareMethod, Node node1, Node node2, IProgress<int> progress, CancellationToken token)
        {
            viz.Node* nativeNode1 = node1 != null ? node1.GetNative() : null;
            viz.Node* nativeNode2 = node2 != null ? node2.GetNative() : null;
            if (nativeNode1 == null || nativeNode2 == null)
                throw new ArgumentException("Both nodes must be valid.");

            Action<int> report = null;
            if (progress != null)
                report = percent => progress.Report(percent);

            viz.CompareResult* nativeResult = m_compareManager->Compare(
                (viz.NodeCompareMethod)(byte)compareMethod, nativeNode1, nativeNode2, report, () => token.IsCancellationRequested);

            if (nativeResult == null)
            {
                token.ThrowIfCancellationRequested();
                throw new InvalidOperationException("Compare failed.");
            }

            try
            {
                // The managed result copies the node lists, so the native block is freed at once.
                return new CompareResult(nativeResult);
            }
            finally
            {
                viz.CompareResult.Destroy(nativeResult);
            }
        }
    }
}

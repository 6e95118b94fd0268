/*
 * Source that hands out an async enumerator, optionally given a cancellation token.
 */
using System.Threading;

namespace System.Collections.Generic
{
    internal interface IAsyncEnumerable<out T>
    {
        IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default(CancellationToken));
    }
}

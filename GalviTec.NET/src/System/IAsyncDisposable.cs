/*
 * Disposal that completes asynchronously through the returned ValueTask.
 */
using System.Threading.Tasks;

namespace System
{
    internal interface IAsyncDisposable
    {
        ValueTask DisposeAsync();
    }
}

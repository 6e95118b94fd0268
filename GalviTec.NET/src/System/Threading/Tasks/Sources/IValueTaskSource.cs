/*
 * Backs a ValueTask with no result: status, continuation registration and completion are each
 * keyed by a short token.
 */
using System.Runtime.CompilerServices;

namespace System.Threading.Tasks.Sources
{
    internal interface IValueTaskSource
    {
        ValueTaskSourceStatus GetStatus(short token);

        void OnCompleted(Action<object?> continuation, object? state, short token, ValueTaskSourceOnCompletedFlags flags);

        void GetResult(short token);
    }
}

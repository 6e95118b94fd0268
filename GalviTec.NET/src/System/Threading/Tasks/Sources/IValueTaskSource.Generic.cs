/*
 * Backs a ValueTask with a result: callers check GetStatus with a token, register OnCompleted,
 * then read GetResult.
 */
using System.Runtime.CompilerServices;

namespace System.Threading.Tasks.Sources
{
    internal interface IValueTaskSource<out TResult>
    {
        ValueTaskSourceStatus GetStatus(short token);

        void OnCompleted(Action<object?> continuation, object? state, short token, ValueTaskSourceOnCompletedFlags flags);

        TResult GetResult(short token);
    }
}

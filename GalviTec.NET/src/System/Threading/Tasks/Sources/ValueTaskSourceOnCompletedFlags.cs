/*
 * Flags for OnCompleted continuations; both bits can be set together.
 */
namespace System.Threading.Tasks.Sources
{
    [Flags]
    internal enum ValueTaskSourceOnCompletedFlags
    {
        None = 0,
        UseSchedulingContext = 1,
        FlowExecutionContext = 2
    }
}

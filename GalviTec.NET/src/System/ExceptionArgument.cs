/*
 * Enum whose members name the arguments task, source and state.
 */
namespace System
{
    internal enum ExceptionArgument
    {
        task,
        source,
        state
    }
}

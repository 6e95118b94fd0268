/*
 * States of a value task source: pending, succeeded, faulted or canceled.
 */
namespace System.Threading.Tasks.Sources
{
    internal enum ValueTaskSourceStatus
    {
        Pending,
        Succeeded,
        Faulted,
        Canceled
    }
}

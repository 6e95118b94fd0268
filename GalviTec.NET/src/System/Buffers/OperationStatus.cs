/*
 * Buffer operation outcome: done, destination too small, more data needed, or invalid data.
 */
namespace System.Buffers
{
    internal enum OperationStatus
    {
        Done,
        DestinationTooSmall,
        NeedMoreData,
        InvalidData
    }
}

/*
 * Members name memory-related arguments, from length, start and destination through array, culture
 * and manager.
 */
namespace System
{
    internal enum MemoryExceptionArgument
    {
        length,
        start,
        minimumBufferSize,
        elementIndex,
        comparable,
        comparer,
        destination,
        offset,
        startSegment,
        endSegment,
        startIndex,
        endIndex,
        array,
        culture,
        manager
    }
}

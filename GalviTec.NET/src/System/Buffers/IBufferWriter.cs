/*
 * Get a span or memory to fill, then Advance by the count written.
 */
using System;

namespace System.Buffers
{
    internal interface IBufferWriter<T>
    {
        void Advance(int count);

        Memory<T> GetMemory(int sizeHint = 0);

        Span<T> GetSpan(int sizeHint = 0);
    }
}

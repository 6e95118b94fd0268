/*
 * Exposes a read-only view count from a fixed byte offset in a struct whose memory layout is set
 * explicitly.
 */
using System;
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Core
    {
        [FieldOffset(168)] private UInt32 viewCount;

        public UInt32 ViewCount
        {
            get { return viewCount; }
        }
    }
}

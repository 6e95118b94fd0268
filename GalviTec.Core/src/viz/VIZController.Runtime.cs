/*
 * Wraps a pointer to a task's state block, guards cancellation against a null block, and exposes
 * progress counters stored 8 bytes into it. Percentage turns the counters into a whole number,
 * truncated.
 */
using System;
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct ProjectionTask
    {
        [FieldOffset(0)] private byte* state;

        public void Cancel()
        {
            // With no state block there is nothing to stop, so the request is skipped.
            if (state != null)
            {
                RequestStop();
            }
        }

        public ProjectionTaskProgress* Progress
        {
            // The progress counters begin 8 bytes past the start of the state block.
            get { return (ProjectionTaskProgress*)(state + 8); }
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public partial struct ProjectionTaskProgress
    {
        [FieldOffset(0)] private UInt64 totalCount;
        [FieldOffset(8)] private UInt64 processedCount;

        public int Percentage
        {
            get
            {
                // A zero total returns 0 and avoids dividing by zero.
                if (totalCount == 0)
                {
                    return 0;
                }

                // Multiplying before dividing keeps precision under integer maths, so 3 of 8 gives
                // 300 / 8 = 37.
                return (int)(processedCount * 100 / totalCount);
            }
        }
    }
}

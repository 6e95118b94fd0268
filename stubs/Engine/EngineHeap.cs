// Stand-in for the native 3D engine: allocation of the engine's blocks.
// The real engine is native code that is not in the tree; its blocks are allocated here zeroed in unmanaged memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public static unsafe class EngineHeap
    {
        /// <summary>Size of every block, so that raw-offset reads past a struct's declared fields stay inside it.</summary>
        private const int MinimumBlockSize = 1024;

        /// <summary>Allocates a zeroed block for a T.</summary>
        public static T* New<T>() where T : unmanaged
        {
            int size = Math.Max(sizeof(T), MinimumBlockSize);
            var p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) p[i] = 0;
            return (T*)p;
        }

        public static void Free(void* p)
        {
            if (p != null) Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>Managed state that belongs to a native block, keyed by the block's address.</summary>
    public static unsafe class EngineState<TState> where TState : class, new()
    {
        private static readonly Dictionary<IntPtr, TState> s_table = new Dictionary<IntPtr, TState>();

        public static TState Of(void* block)
        {
            lock (s_table)
            {
                if (!s_table.TryGetValue((IntPtr)block, out var state))
                    s_table[(IntPtr)block] = state = new TState();
                return state;
            }
        }

        public static void Remove(void* block)
        {
            lock (s_table) s_table.Remove((IntPtr)block);
        }
    }
}

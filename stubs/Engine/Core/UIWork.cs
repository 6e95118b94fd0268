// Stand-in for the native 3D engine: work items the engine hands to the UI thread.
// A work item is an action held by a GC handle; its handle is the item's native address.
using System;
using System.Runtime.InteropServices;

namespace viz
{
    public static class UIWork
    {
        /// <summary>Makes a work item of an action; it must be run (or freed) once.</summary>
        public static IntPtr Create(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            return GCHandle.ToIntPtr(GCHandle.Alloc(action));
        }

        /// <summary>Runs a work item and frees it.</summary>
        public static void Run(IntPtr work)
        {
            var handle = GCHandle.FromIntPtr(work);
            var action = (Action)handle.Target;
            handle.Free();
            action();
        }
    }
}

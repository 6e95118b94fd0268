// Stand-in for the native 3D engine: the engine's core block (viz.Core).
// The public class GalviTec.Core wraps one of these; other parts of viz.Core live in other files
// (GalviTec.Core/src/viz/Core.cs holds viewCount at +168). Layout is explicit because public code
// reads it at raw offsets: +168 view count (uint), +260 the Scene* (pointer size).
// Offsets used here: 0..95 core fields, 168 viewCount, 260 m_scene, 272..455 native managers.
// Other parts: please take offsets from 512 up (blocks are at least 1024 bytes).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    // [StructLayout(LayoutKind.Explicit)] is on the part in GalviTec.Core/src/viz/Core.cs (once per type).
    public unsafe partial struct Core
    {
        /// <summary>Id of the core's default view, passed to the NativeMethods.VIZ_Core_* calls.</summary>
        [FieldOffset(0)] public int m_viewId;
        [FieldOffset(8)] public SceneTree* m_sceneTree;
        [FieldOffset(16)] public RTreeManager* m_RTreeManager;
        [FieldOffset(24)] public Document* m_document;
        [FieldOffset(32)] public OperationEventQueue* m_operationEventQueue;
        /// <summary>Paths of the loaded files (first..last).</summary>
        [FieldOffset(40)] public PathVector m_filePaths;
        [FieldOffset(64)] public byte m_exclusiveMode;
        /// <summary>Id under which the public wrappers of this core register (see GalviTec.NullifiableBase).</summary>
        [FieldOffset(68)] public uint m_coreID;
        [FieldOffset(260)] public Scene* m_scene;

        public bool GetExclusiveMode() => m_exclusiveMode != 0;

        /// <summary>Idle processing: the stand-in has no deferred work besides rebuilding the R-tree.</summary>
        public void OnIdle()
        {
            if (m_RTreeManager != null && m_RTreeManager->m_lockCount == 0) m_RTreeManager->m_isDirty = 0;
        }

        public static void set_IsModified(Document* document)
        {
            if (document != null) document->m_isModified = 1;
        }
    }

    /// <summary>Stand-in for the engine's spatial index manager: a dirty flag and a lock count.</summary>
    public unsafe partial struct RTreeManager
    {
        public byte m_isDirty;
        public int m_lockCount;

        public void MarkAsDirty() { m_isDirty = 1; }
        public void Lock() { m_lockCount++; }
        public void Unlock() { if (m_lockCount > 0) m_lockCount--; }
    }

    /// <summary>Stand-in for the engine's document: modified flag.</summary>
    public unsafe partial struct Document
    {
        public byte m_isModified;
    }

    /// <summary>Stand-in for the engine's operation event queue: counts raised operations.</summary>
    public unsafe partial struct OperationEventQueue
    {
        public int m_raisedCount;
    }

    /// <summary>Stand-in for a native vector of file-system paths (first, last, end of storage).</summary>
    public unsafe partial struct PathVector
    {
        public std.filesystem.path* first;
        public std.filesystem.path* last;
        public std.filesystem.path* end;

        public int Count => (int)(last - first);

        public void Add(string p)
        {
            int n = Count;
            if (last == end)
            {
                int cap = n == 0 ? 4 : n * 2;
                var block = (std.filesystem.path*)Marshal.AllocHGlobal(cap * sizeof(std.filesystem.path));
                for (int i = 0; i < n; i++) block[i] = first[i];
                if (first != null) Marshal.FreeHGlobal((IntPtr)first);
                first = block; last = block + n; end = block + cap;
            }
            *last = std.filesystem.path.FromString(p);
            last++;
        }

        public void Clear()
        {
            for (var p = first; p != last; p++) p->Free();
            if (first != null) Marshal.FreeHGlobal((IntPtr)first);
            first = last = end = null;
        }

        public Enumerator GetEnumerator() => new Enumerator(first, last);

        public unsafe partial struct Enumerator
        {
            private std.filesystem.path* m_current;
            private readonly std.filesystem.path* m_last;
            private bool m_started;
            internal Enumerator(std.filesystem.path* first, std.filesystem.path* last) { m_current = first; m_last = last; m_started = false; }
            public std.filesystem.path Current => *m_current;
            public bool MoveNext()
            {
                if (m_started) m_current++; else m_started = true;
                return m_current != null && m_current != m_last;
            }
        }
    }
}

namespace std.filesystem
{
    /// <summary>Stand-in for a native file-system path: a zero-terminated UTF-16 string in unmanaged memory.</summary>
    public unsafe partial struct path
    {
        private char* m_text;

        public char* c_str() => m_text;

        internal static path FromString(string s)
        {
            var r = new path();
            r.m_text = (char*)Marshal.StringToHGlobalUni(s);
            return r;
        }

        internal void Free()
        {
            if (m_text != null) Marshal.FreeHGlobal((IntPtr)m_text);
            m_text = null;
        }
    }
}

// Stand-in for the native 3D engine: containers and helpers shared by the markup, grid, space,
// animation, explode and PMI blocks (pointer lists, optional values, byte buffers, images), the
// engine's free functions that the public classes call through Module1 and viz_interop.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    /// <summary>
    /// Stand-in for a native vector of block pointers: first, last and end of storage in unmanaged
    /// memory. The public classes read it under several names (first/last, first/end, m_first/m_last,
    /// _Myfirst/_Mylast, begin()/end(), Data()/Size()); all of them name the same three pointers.
    /// </summary>
    public unsafe partial struct PtrList<T> where T : unmanaged
    {
        public T** _Myfirst;
        public T** _Mylast;
        public T** _Myend;

        public T** first => _Myfirst;
        public T** last => _Mylast;
        public T** end => _Mylast;
        public T** m_first => _Myfirst;
        public T** m_last => _Mylast;
        public T** begin() => _Myfirst;
        public T** Data() => _Myfirst;
        public uint Size() => (uint)(_Mylast - _Myfirst);
        public int size() => (int)(_Mylast - _Myfirst);
        public int Count => (int)(_Mylast - _Myfirst);

        public T* this[int index] => _Myfirst[index];

        public void Add(T* item)
        {
            int n = Count;
            if (_Mylast == _Myend)
            {
                int cap = n == 0 ? 4 : n * 2;
                var block = (T**)Marshal.AllocHGlobal(cap * sizeof(T*));
                for (int i = 0; i < n; i++) block[i] = _Myfirst[i];
                if (_Myfirst != null) Marshal.FreeHGlobal((IntPtr)_Myfirst);
                _Myfirst = block; _Mylast = block + n; _Myend = block + cap;
            }
            *_Mylast = item;
            _Mylast++;
        }

        public int IndexOf(T* item)
        {
            for (int i = 0; i < Count; i++) if (_Myfirst[i] == item) return i;
            return -1;
        }

        public bool Contains(T* item) => IndexOf(item) >= 0;

        public bool Remove(T* item)
        {
            int i = IndexOf(item);
            if (i < 0) return false;
            RemoveAt(i);
            return true;
        }

        public void RemoveAt(int index)
        {
            for (int i = index; i < Count - 1; i++) _Myfirst[i] = _Myfirst[i + 1];
            _Mylast--;
        }

        public void Clear() { _Mylast = _Myfirst; }

        public void Free()
        {
            if (_Myfirst != null) Marshal.FreeHGlobal((IntPtr)_Myfirst);
            _Myfirst = _Mylast = _Myend = null;
        }

        public Enumerator GetEnumerator() => new Enumerator(_Myfirst, _Mylast);

        public struct Enumerator
        {
            private T** m_current;
            private readonly T** m_last;
            private bool m_started;
            internal Enumerator(T** first, T** last) { m_current = first; m_last = last; m_started = false; }
            public T* Current => *m_current;
            public bool MoveNext()
            {
                if (m_started) m_current++; else m_started = true;
                return m_current != null && m_current != m_last;
            }
        }
    }

    /// <summary>Stand-in for a native optional value: the value first, then the has-value flag.</summary>
    public unsafe partial struct Optional<T> where T : unmanaged
    {
        public T Item1;
        public byte m_hasValue;

        public byte has_value() => m_hasValue;
        public T value() => Item1;
        public void Set(T v) { Item1 = v; m_hasValue = 1; }
        public void Reset() { Item1 = default; m_hasValue = 0; }
    }

    /// <summary>
    /// Stand-in for a native image: width, height and 32-bit BGRA pixels, rows top to bottom.
    /// </summary>
    public unsafe partial struct Image
    {
        public int m_width;
        public int m_height;
        public byte* m_pixels;

        public bool IsEmpty => m_pixels == null || m_width <= 0 || m_height <= 0;

        /// <summary>Copies BGRA pixels into the image, replacing what it held.</summary>
        public void Assign(int width, int height, byte[] bgra)
        {
            Release();
            if (width <= 0 || height <= 0 || bgra == null || bgra.Length < width * height * 4) return;
            m_pixels = (byte*)Marshal.AllocHGlobal(width * height * 4);
            Marshal.Copy(bgra, 0, (IntPtr)m_pixels, width * height * 4);
            m_width = width;
            m_height = height;
        }

        public void Release()
        {
            if (m_pixels != null) Marshal.FreeHGlobal((IntPtr)m_pixels);
            m_pixels = null;
            m_width = m_height = 0;
        }
    }

    /// <summary>Managed state of the markup stand-ins: callbacks and names behind a block.</summary>
    public sealed class MarkupData
    {
        public Delegate EventCallback;
        public Delegate CreationEventCallback;
        public string Name;
    }

    /// <summary>
    /// Closing the document (file event 4) empties the markup managers: their objects are marked
    /// deleted and dropped from the lists. The blocks stay allocated, because managed wrappers may
    /// still hold them until their managers nullify them.
    /// </summary>
    internal static unsafe class MarkupLifetime
    {
        internal static void OnDocumentClosed(Core* core, Action clear)
        {
            core->AddFileEventCallback(args =>
            {
                if (args->type == 4) clear();
            });
        }
    }

    /// <summary>Stand-in for one stage (state change) of a scene.</summary>
    public unsafe partial struct SceneStage
    {
        public uint m_id;
        /// <summary>Scene changes submitted against this stage.</summary>
        public uint m_submittedChanges;
    }
}

namespace std
{
    /// <summary>Stand-in for a native byte vector (first, finish, end of storage).</summary>
    public unsafe partial struct vd
    {
        public byte* m_first;
        public byte* m_finish;
        public byte* m_end;

        public void Assign(byte[] data)
        {
            if (m_first != null) Marshal.FreeHGlobal((IntPtr)m_first);
            m_first = m_finish = m_end = null;
            if (data == null || data.Length == 0) return;
            m_first = (byte*)Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, (IntPtr)m_first, data.Length);
            m_finish = m_end = m_first + data.Length;
        }
    }

    /// <summary>Stand-in for a native shared pointer to an image: the image pointer first.</summary>
    public unsafe partial struct bok
    {
        public viz.Image* m_ptr;
        public void* m_control;
    }
}

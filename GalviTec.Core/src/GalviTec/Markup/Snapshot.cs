/*
 * Wraps a native snapshot and keeps the managed Sketch wrappers that SketchManager files under it.
 * Its accessors read the ID, text, deleted flag, category, description, stored camera state and
 * image straight from engine memory. Every accessor checks the native pointer first; once Nullify
 * has cleared it, the snapshot reports default values (0, null or empty) instead of touching
 * memory. Nullify also detaches each owned sketch. SnapshotEventArgs carries the snapshots
 * involved in one manager event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalviTec.Markup
{
    public sealed partial class Snapshot
    {
        public unsafe bool IsValid
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get { return m_snapshot != (viz.Snapshot*)0; }
        }

        public unsafe uint ID
        {
            get
            {
                try
                {
                    // A detached snapshot reports ID 0; otherwise the int at offset 8 is returned,
                    // reinterpreted as unsigned.
                    return (m_snapshot == (viz.Snapshot*)0) ? 0 : (uint)(*(int*)((nint)m_snapshot + 8));
                }
                finally
                {
                    // Keeps this wrapper reachable until the native read has finished; the other
                    // accessors do the same.
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// The snapshot's text (its name); null once the snapshot is detached.
        /// </summary>
        public unsafe string Text
        {
            get
            {
                try
                {
                    return (m_snapshot == (viz.Snapshot*)0) ? null : m_snapshot->GetText();
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                // A null value is stored as an empty string; on a detached snapshot the assignment
                // is silently ignored.
                if (m_snapshot != (viz.Snapshot*)0)
                    m_snapshot->SetText(value ?? string.Empty);
                global::System.GC.KeepAlive(this);
            }
        }

        public unsafe bool IsDeleted
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get
            {
                try
                {
                    // True either when the wrapper is detached or when the byte at offset 12 is
                    // nonzero, so IsDeleted can be true while IsValid is still true.
                    return (m_snapshot == (viz.Snapshot*)0) ||
                           ((*(byte*)((nint)m_snapshot + 12)) != ((byte)(0)));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets the category text of this snapshot; empty when it has none.
        /// </summary>
        public unsafe string Category
        {
            get
            {
                try
                {
                    return (m_snapshot == (viz.Snapshot*)0) ? string.Empty : CustomStyleMarshal.Texts(m_snapshot).Category;
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Gets the description text of this snapshot; empty when it has none.
        /// </summary>
        public unsafe string Description
        {
            get
            {
                try
                {
                    return (m_snapshot == (viz.Snapshot*)0) ? string.Empty : CustomStyleMarshal.Texts(m_snapshot).Description;
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Moves the camera of <paramref name="view"/> to the camera state stored in this snapshot
        /// and makes it the view's active snapshot (the one sketches are drawn on).
        /// Does nothing for an invalid snapshot or view.
        /// </summary>
        public unsafe void Restore(global::GalviTec.View view)
        {
            if (view == null)
                throw new global::System.ArgumentNullException(nameof(view));
            // CameraState is null only when the pointer is cleared, so this test covers the
            // detached case; a null view throws before it is reached.
            global::GalviTec.CameraState state = CameraState;
            if (state == null || !view.IsValid)
                return;
            view.Camera.State = state;
            view.GetNativeView()->ActiveSnapshot = m_snapshot;
            global::System.GC.KeepAlive(this);
        }

        public unsafe global::GalviTec.CameraState CameraState
        {
            get
            {
                try
                {
                    // Builds a CameraState from the native memory starting at offset 16 of the
                    // snapshot; null when detached.
                    return (m_snapshot == (viz.Snapshot*)0)
                        ? null
                        : new global::GalviTec.CameraState((viz.CameraState*)((nint)m_snapshot + 16));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        public unsafe global::System.Drawing.Image Image
        {
            get
            {
                try
                {
                    if (m_snapshot == (viz.Snapshot*)0)
                        return null;
                    // The pointer-sized value at offset 148 is the image handle; zero means the
                    // snapshot has no image and yields null without a conversion.
                    std.bok* value0 = (std.bok*)((nint)m_snapshot + 148);
                    return (*(nint*)value0 == 0) ? null : global::GalviTec.Converter.Convert(*(nint*)value0);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        public global::System.Collections.Generic.IReadOnlyList<global::GalviTec.Markup.Sketch> Sketches
        {
            get
            {
                try
                {
                    // AsReadOnly wraps the live list, so AddSketch and RemoveSketch calls made
                    // later show through a collection obtained earlier.
                    return m_sketches.AsReadOnly();
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        internal unsafe Snapshot(viz.Snapshot* snapshot)
        {
            m_snapshot = snapshot;
            m_sketches = new global::System.Collections.Generic.List<global::GalviTec.Markup.Sketch>();
        }

        internal unsafe viz.Snapshot* GetNative()
        {
            return m_snapshot;
        }

        /// <summary>
        /// The pointer is cleared first, then every owned sketch is detached. The list itself is
        /// kept, so Sketches still returns the detached wrappers.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_snapshot = (viz.Snapshot*)0;
            global::System.Collections.Generic.List<global::GalviTec.Markup.Sketch>.Enumerator value0 =
                m_sketches.GetEnumerator();
            if (value0.MoveNext())
                do
                {
                    value0.Current.Nullify();
                } while (value0.MoveNext());
            global::System.GC.KeepAlive(this);
        }

        private unsafe viz.Snapshot* m_snapshot;
        private global::System.Collections.Generic.List<global::GalviTec.Markup.Sketch> m_sketches;

        internal void AddSketch(global::GalviTec.Markup.Sketch sketch)
        {
            m_sketches.Add(sketch);
            global::System.GC.KeepAlive(this);
        }

        internal void RemoveSketch(global::GalviTec.Markup.Sketch sketch)
        {
            m_sketches.Remove(sketch);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Linear search by native pointer that returns the first wrapper whose pointer matches, or
        /// null when none does, including on an empty list; SketchManager relies on it to map
        /// callback pointers back to wrappers.
        /// </summary>
        internal unsafe global::GalviTec.Markup.Sketch GetSketch(viz.Sketch* sketch)
        {
            global::System.Collections.Generic.List<global::GalviTec.Markup.Sketch>.Enumerator value0 =
                m_sketches.GetEnumerator();
            if (value0.MoveNext())
                while (true)
                {
                    GalviTec.Markup.Sketch value1 = value0.Current;
                    if (value1.GetNative() == sketch)
                        return value1;
                    if (!value0.MoveNext())
                        break;
                }

            return null;
        }
    }

    public class SnapshotEventArgs : global::System.EventArgs
    {
        public global::System.Collections.Generic.IReadOnlyList<global::GalviTec.Markup.Snapshot> Snapshots
        {
            get { return _snapshots.AsReadOnly(); }
        }

        private global::System.Collections.Generic.List<global::GalviTec.Markup.Snapshot> _snapshots;

        /// <summary>
        /// The count only sets the list's starting capacity; the list stays empty until AddSnapshot
        /// is called.
        /// </summary>
        internal SnapshotEventArgs(uint snapshotCount)
        {
            _snapshots = new global::System.Collections.Generic.List<global::GalviTec.Markup.Snapshot>
                ((global::System.Int32)(snapshotCount));
        }

        internal void AddSnapshot(global::GalviTec.Markup.Snapshot snapshot)
        {
            _snapshots.Add(snapshot);
            global::System.GC.KeepAlive(this);
        }
    }
}

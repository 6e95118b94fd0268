/*
 * Keeps one managed Snapshot per native snapshot and turns engine callbacks into managed events.
 * The constructor registers two callbacks. One is a file callback on the core, which on a close
 * detaches every wrapper and raises Closed. The other is a snapshot callback on the native
 * manager, which reads an event kind and a begin/end pair of Snapshot pointers. Created and
 * Imported add new wrappers, while Deleted removes wrappers before handlers run and detaches them
 * afterwards. GetSnapshot, the pointer-to-wrapper lookup, is also what SketchManager uses to find
 * where sketches belong.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
    public partial class SnapshotManager
    {
        /// <summary>
        /// Copying the field into a local before the null test means a handler removed concurrently
        /// cannot leave a null delegate to invoke.
        /// </summary>
        protected void raise_Loaded(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_loadedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Loaded
        {
            // Synchronized locks on this manager, so concurrent subscriptions to any of these
            // events cannot lose one another's Delegate.Combine result.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_loadedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_loadedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_loadedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_loadedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Null until the first subscription and again after the last removal.
        /// </summary>
        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_loadedHandler;

        /// <summary>
        /// OnFileEvent's close path is the one caller; by then Snapshots is already empty, so
        /// handlers cannot enumerate the wrappers that were closed.
        /// </summary>
        protected void raise_Closed(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_closedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Closed
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_closedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_closedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_closedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_closedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_closedHandler;

        /// <summary>
        /// OnSnapshotEvent reads m_createdHandler directly rather than calling this method; both
        /// paths make the same null test.
        /// </summary>
        protected void raise_Created(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_createdHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Created
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_createdHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_createdHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_createdHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_createdHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_createdHandler;

        protected void raise_Deleted(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_deletedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Deleted
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_deletedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_deletedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_deletedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_deletedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_deletedHandler;

        protected void raise_Imported(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_importedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Raised for snapshots added by an import; they get wrappers exactly as created ones do,
        /// but Created subscribers are not notified.
        /// </summary>
        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Imported
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_importedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_importedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_importedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_importedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_importedHandler;

        protected void raise_Restored(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_restoredHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Raised with the wrappers looked up for the reported pointers; the list of tracked
        /// snapshots does not change.
        /// </summary>
        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Restored
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_restoredHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_restoredHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_restoredHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_restoredHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_restoredHandler;

        protected void raise_Updated(object value0, SnapshotEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_updatedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Like Restored, Updated leaves the tracked list unchanged and hands handlers the existing
        /// wrappers.
        /// </summary>
        public event global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> Updated
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_updatedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Combine(this.m_updatedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_updatedHandler = (global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs>)
                    global::System.Delegate.Remove(this.m_updatedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> m_updatedHandler;

        /// <summary>
        /// A read-only view over the live list, so it reflects later additions, removals and the
        /// clear done by Nullify.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::GalviTec.Markup.Snapshot> Snapshots
        {
            get { return m_snapshots.AsReadOnly(); }
        }

        /// <summary>
        /// Linear search comparing native pointers; it returns null for a pointer that never
        /// arrived in a Created or Imported event, since those are the only places wrappers are
        /// added.
        /// </summary>
        internal unsafe global::GalviTec.Markup.Snapshot GetSnapshot(viz.Snapshot* snapshot)
        {
            global::System.Collections.Generic.List<global::GalviTec.Markup.Snapshot>.Enumerator value0 =
                m_snapshots.GetEnumerator();
            if (value0.MoveNext())
                while (true)
                {
                    GalviTec.Markup.Snapshot value1 = value0.Current;
                    if (value1.GetNative() == snapshot)
                        return value1;
                    if (!value0.MoveNext())
                        break;
                }

            return null;
        }

        /// <summary>
        /// Every snapshot, and through it each of its sketches, is detached before the list is
        /// emptied; clearing first would leave no wrappers to detach, and references held elsewhere
        /// would still reach engine memory.
        /// </summary>
        internal void Nullify()
        {
            global::System.Collections.Generic.List<global::GalviTec.Markup.Snapshot>.Enumerator value0 =
                m_snapshots.GetEnumerator();
            if (value0.MoveNext())
                do
                {
                    value0.Current.Nullify();
                } while (value0.MoveNext());
            m_snapshots.Clear();
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Native manager passed to the constructor; the snapshot callback is registered on it.
        /// </summary>
        private unsafe viz.SnapshotManager* m_snapshotManager;
        private global::System.Collections.Generic.List<global::GalviTec.Markup.Snapshot> m_snapshots;

        private global::GalviTec.FileEventDelegate m_fileEventDelegate;

        private global::GalviTec.Markup.SnapshotEventDelegate m_snapshotEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe SnapshotManager(Core core, viz.SnapshotManager* native)
        {
            // The list is created before either callback is registered, since both callbacks use
            // it.
            m_snapshotManager = native;
            m_snapshots = new global::System.Collections.Generic.List<global::GalviTec.Markup.Snapshot>();
            m_fileEventDelegate = OnFileEvent;
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_snapshotEventDelegate = OnSnapshotEvent;
            native->SetOnSnapshotEventCallback(m_snapshotEventDelegate);
        }

        /// <summary>
        /// Only file event kind 4 (closed) is handled: every wrapper is dropped before Closed fires
        /// with a count of zero.
        /// </summary>
        private unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            // Any other file event kind returns without effect.
            if (*(int*)args == 4)
            {
                Nullify();
                raise_Closed(this, new SnapshotEventArgs(0U));
            }
        }
        private unsafe void OnSnapshotEvent(viz.SnapshotEventArgs* args)
        {
            // Capacity is the byte distance between end (offset 16) and begin (offset 8) shifted
            // right by 3, which divides it by the 8-byte pointer slots; begin 0x2000 and end
            // 0x2010 give 2 snapshots.
            SnapshotEventArgs eventArgs = new SnapshotEventArgs((uint)(*(nint*)((nint)args + 8 + 8) - *(nint*)((nint)args + 8) >> 3));
            viz.Snapshot** current, end;
            // Created and Imported are the only kinds that add wrappers; this must run before the
            // lookup loop, which would otherwise find nothing for the new pointers.
            if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Created /* 0x0 */ ||
                *(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Imported /* 0x2 */)
            {
                current = *(viz.Snapshot***)((nint)args + 8);
                end = *(viz.Snapshot***)((nint)args + 8 + 8);
                while (current != end)
                {
                    GalviTec.Markup.Snapshot snapshot = new Snapshot(*current);
                    m_snapshots.Add(snapshot);
                    current = (viz.Snapshot**)((nint)current + 8);
                }
            }

            // Every kind resolves its pointers through GetSnapshot in native order; a pointer with
            // no wrapper adds a null entry, which is why the detaching loop below tests for null.
            current = *(viz.Snapshot***)((nint)args + 8);
            end = *(viz.Snapshot***)((nint)args + 8 + 8);
            while (current != end)
            {
                eventArgs.AddSnapshot(this.GetSnapshot(*current));
                current = (viz.Snapshot**)((nint)current + 8);
            }

            // Deleted snapshots leave the tracked list before handlers run, so Snapshots no longer
            // contains them while the args still do; List.Remove takes out only the first equal
            // entry and returns false when there is none, including for a null.
            if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Deleted /* 0x1 */)
            {
                foreach (GalviTec.Markup.Snapshot snapshot in eventArgs.Snapshots)
                {
                    m_snapshots.Remove(snapshot);
                }
            }

            // One event is raised per callback, chosen by kind; any kind other than these five
            // raises no event.
            if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Created /* 0x0 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_createdHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Deleted /* 0x1 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_deletedHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Imported /* 0x2 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_importedHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Restored /* 0x3 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_restoredHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Updated /* 0x4 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SnapshotEventArgs> handler = m_updatedHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }

            // Detaching waits until the Deleted handlers have returned, so they can still read
            // each snapshot's text, camera and image; each Nullify also detaches the snapshot's
            // sketches.
            if (*(int*)(args) == (int)viz.SnapshotEventType.SnapshotEventType_Deleted /* 0x1 */)
            {
                foreach (GalviTec.Markup.Snapshot snapshot in eventArgs.Snapshots)
                {
                    if (snapshot != null)
                        snapshot.Nullify();
                }
            }

            // Keeps the manager reachable until the callback has finished using its fields.
            global::System.GC.KeepAlive(this);
        }
    }
}

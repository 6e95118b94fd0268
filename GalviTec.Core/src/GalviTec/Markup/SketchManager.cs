/*
 * Turns native sketch callbacks into managed Created, Deleted, SelectionChanged and Moved events,
 * and keeps each snapshot's list of Sketch wrappers in step with the engine. The constructor
 * registers OnSketchEvent with the native manager. Each callback reads an event kind and a
 * begin/end pair of Sketch pointers from the native args. For a creation it first builds wrappers
 * and files each one under its owning snapshot, found through the core's SnapshotManager; it then
 * looks every pointer up to fill the event args. A deletion unlinks wrappers before handlers run
 * and detaches them only afterwards, so subscribers can still read the deleted sketches.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
    public partial class SketchManager
    {
        /// <summary>
        /// The delegate field is copied into a local before the null test, so a handler removed on
        /// another thread between the test and the call cannot leave a null delegate to invoke; the
        /// other raise_ methods follow the same pattern.
        /// </summary>
        protected void raise_Created(object value0, SketchEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_createdHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> Created
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot
            // overwrite each other's result while Delegate.Combine builds the new invocation list.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combine returns a new delegate; subscribing the same handler twice adds it
                // twice, and it is then called twice per event.
                this.m_createdHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Combine(this.m_createdHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Remove drops the last matching occurrence and leaves the field null once the
                // final handler is gone, which is why every reader tests for null.
                this.m_createdHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Remove(this.m_createdHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Backing store for Created; only the accessors above write it, while raise_Created and
        /// OnSketchEvent read it.
        /// </summary>
        private global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> m_createdHandler;

        protected void raise_Deleted(object value0, SketchEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_deletedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> Deleted
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_deletedHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Combine(this.m_deletedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_deletedHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Remove(this.m_deletedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> m_deletedHandler;

        protected void raise_SelectionChanged(object value0, SketchEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_selectionChangedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> SelectionChanged
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_selectionChangedHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Combine(this.m_selectionChangedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_selectionChangedHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Remove(this.m_selectionChangedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> m_selectionChangedHandler;

        protected void raise_Moved(object value0, SketchEventArgs value1)
        {
            global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_movedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> Moved
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_movedHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Combine(this.m_movedHandler, value);
                global::System.GC.KeepAlive(this);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_movedHandler = (global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs>)
                    global::System.Delegate.Remove(this.m_movedHandler, value);
                global::System.GC.KeepAlive(this);
            }
        }

        private global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> m_movedHandler;

        private unsafe global::viz.SketchManager* m_sketchManager;
        /// <summary>
        /// Taken from the core at construction; OnSketchEvent uses it to find the Snapshot wrapper
        /// that owns each native sketch, so a sketch's snapshot must already be tracked there when
        /// the sketch is reported.
        /// </summary>
        private global::GalviTec.Markup.SnapshotManager m_snapshotManager;

        private global::GalviTec.Markup.SketchEventDelegate m_sketchEventDelegate;

        /// <summary>
        /// Sketches belong to snapshots, so the core's SnapshotManager must exist before this manager. The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe SketchManager(Core core, viz.SketchManager* native)
        {
            m_sketchManager = native;
            m_snapshotManager = core.SnapshotManager;
            m_sketchEventDelegate = OnSketchEvent;
            native->SetOnSketchEventCallback(m_sketchEventDelegate);
        }
        private unsafe void OnSketchEvent(viz.SketchEventArgs* args)
        {
            // Capacity is the byte distance between the end pointer at offset 16 and the begin
            // pointer at offset 8, shifted right by 3, which divides it by the 8-byte pointer
            // slots the loops step through; begin 0x1000 and end 0x1018 give 24 bytes, room for 3
            // sketches.
            SketchEventArgs eventArgs = new SketchEventArgs((uint)(*(nint*)((nint)args + 8 + 8) - *(nint*)((nint)args + 8) >> 3));
            viz.Sketch** current, end;
            // The event kind is the int at the start of the native args. On creation no wrapper
            // exists yet, so one is made for each pointer and added to the snapshot whose pointer
            // sits at offset 8 of the native sketch; the lookup loop below depends on this running
            // first.
            if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_Created /* 0x0 */)
            {
                current = *(viz.Sketch***)((nint)args + 8);
                end = *(viz.Sketch***)((nint)args + 8 + 8);
                while (current != end)
                {
                    viz.Sketch* nativeSketch = *current;
                    GalviTec.Markup.Sketch sketch = new Sketch(nativeSketch);
                    this.m_snapshotManager.GetSnapshot(*(viz.Snapshot**)((nint)nativeSketch + 8)).AddSketch(sketch);
                    current = (viz.Sketch**)((nint)current + 8);
                }
            }

            // Runs for every kind: each pointer is resolved back to its wrapper through its
            // snapshot, in native order, so Sketches in the event args lines up with the native
            // array.
            current = *(viz.Sketch***)((nint)args + 8);
            end = *(viz.Sketch***)((nint)args + 8 + 8);
            while (current != end)
            {
                eventArgs.AddSketch(this.m_snapshotManager.GetSnapshot(*(viz.Snapshot**)((nint)(*current) + 8))
                    .GetSketch(*current));
                current = (viz.Sketch**)((nint)current + 8);
            }

            // Deleted sketches leave their snapshot's list before any handler runs, so a
            // subscriber enumerating the snapshot already sees them gone while still holding them
            // in the args.
            if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_Deleted /* 0x1 */)
            {
                foreach (GalviTec.Markup.Sketch sketch in eventArgs.Sketches)
                {
                    this.m_snapshotManager.GetSnapshot(*(viz.Snapshot**)((nint)sketch.GetNative() + 8)).RemoveSketch(sketch);
                }
            }

            // Exactly one event is raised per callback, chosen by kind; a kind other than these
            // four raises no event.
            if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_Created /* 0x0 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_createdHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_Deleted /* 0x1 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_deletedHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_SelectionChanged /* 0x2 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_selectionChangedHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }
            else if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_Moved /* 0x3 */)
            {
                global::System.EventHandler<global::GalviTec.Markup.SketchEventArgs> handler = m_movedHandler;
                if (handler != null)
                    handler(this, eventArgs);
            }

            // Detaching waits until the Deleted handlers have returned, so they can still read
            // each sketch's native data; after this the wrappers no longer point at engine memory.
            if (*(int*)(args) == (int)viz.SketchEventType.SketchEventType_Deleted /* 0x1 */)
            {
                foreach (GalviTec.Markup.Sketch sketch in eventArgs.Sketches)
                {
                    sketch.Nullify();
                }
            }

            // Keeps the manager reachable until the callback has finished using its fields.
            global::System.GC.KeepAlive(this);
        }
    }
}

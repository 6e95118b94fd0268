/*
 * Keeps a managed list of Space wrappers in step with a native space manager and republishes its
 * callbacks as .NET events. OnSpaceEvent adds wrappers on kind 0, removes and nullifies them on
 * kind 1, and raises one of eight events by kind. OnFileEvent nullifies and clears every wrapper
 * when a file closes and raises Closed. IsNameVisible and IsManipulatorEnabled read bytes directly
 * from the native object but write through Module1 calls. SelectSpaces selects a batch of spaces
 * inside one state change on the core's scene, then redraws once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GalviTec
{
    public partial class SpaceManager
    {
        public event EventHandler<SpaceEventArgs> Closed;
        /// <summary>
        /// The delegate is copied to a local so an unsubscribe between the null check and the call
        /// cannot leave a null to invoke; every raise_ method here repeats this.
        /// </summary>
        protected void raise_Closed(object sender, SpaceEventArgs e)
        {
            var h = Closed;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Created;
        protected void raise_Created(object sender, SpaceEventArgs e)
        {
            var h = Created;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Deleted;
        protected void raise_Deleted(object sender, SpaceEventArgs e)
        {
            var h = Deleted;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Shown;
        protected void raise_Shown(object sender, SpaceEventArgs e)
        {
            var h = Shown;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Hidden;
        protected void raise_Hidden(object sender, SpaceEventArgs e)
        {
            var h = Hidden;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Selected;
        protected void raise_Selected(object sender, SpaceEventArgs e)
        {
            var h = Selected;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Deselected;
        protected void raise_Deselected(object sender, SpaceEventArgs e)
        {
            var h = Deselected;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> Moved;
        protected void raise_Moved(object sender, SpaceEventArgs e)
        {
            var h = Moved;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<SpaceEventArgs> ColorChanged;
        protected void raise_ColorChanged(object sender, SpaceEventArgs e)
        {
            var h = ColorChanged;
            if (h != null)
            {
                h(sender, e);
            }
        }
        /// <summary>
        /// The native manager; besides receiving forwarded calls, its raw memory is read at fixed
        /// offsets by the flag getters and by SelectSpaces.
        /// </summary>
        private unsafe viz.SpaceManager* m_spaceManager;
        /// <summary>
        /// Wrappers in creation-event order; entries are added only by OnSpaceEvent kind 0 and
        /// removed only by kind 1 or by Nullify.
        /// </summary>
        private List<Space> m_spaces;
        /// <summary>
        /// A read-only view over the live list, so later changes show through a view a caller
        /// already holds.
        /// </summary>
        public IReadOnlyList<Space> Spaces { get { var spaces = m_spaces.AsReadOnly(); GC.KeepAlive(this); return spaces; } }
        private FileEventDelegate m_fileEventDelegate;
        private SpaceEventDelegate m_spaceEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe SpaceManager(Core core, viz.SpaceManager* native)
        {
            m_spaceManager = native;
            m_spaces = new List<Space>();
            m_fileEventDelegate = OnFileEvent;
            // Registered on the core's native object, so file events reach this manager through
            // the core rather than through native.
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_spaceEventDelegate = OnSpaceEvent;
            native->SetOnSpaceEventCallback(m_spaceEventDelegate);
        }
        /// <summary>
        /// The getter reads the byte at offset 100 of the native object and treats any nonzero
        /// value as true; the setter calls Module1.SpaceManager_SetNameVisible instead. U1 marshals
        /// the bool as a single byte.
        /// </summary>
        public unsafe bool IsNameVisible { [return: MarshalAs(UnmanagedType.U1)] get { var isVisible = *(byte*)((nint)m_spaceManager + 100) != 0; GC.KeepAlive(this); return isVisible; } [param: MarshalAs(UnmanagedType.U1)] set { Module1.SpaceManager_SetNameVisible(m_spaceManager, value); GC.KeepAlive(this); } }
        /// <summary>
        /// Same pattern as IsNameVisible, using the byte at offset 101 and the
        /// SetManipulatorEnabled call.
        /// </summary>
        public unsafe bool IsManipulatorEnabled { [return: MarshalAs(UnmanagedType.U1)] get { var isEnabled = *(byte*)((nint)m_spaceManager + 101) != 0; GC.KeepAlive(this); return isEnabled; } [param: MarshalAs(UnmanagedType.U1)] set { Module1.SpaceManager_SetManipulatorEnabled(m_spaceManager, value); GC.KeepAlive(this); } }
        public unsafe void SelectSpaces(IEnumerable<Space> spaces, [MarshalAs(UnmanagedType.U1)] bool isSelected)
        {
            // The core pointer is read from offset 8 of the native manager; the scene pointer at
            // offset 260 of that core is used for the begin, end and redraw calls below.
            var core = *(viz.Core**)((nint)m_spaceManager + 8);
            // All selections happen inside one BeginStateChange/EndStateChange pair followed by
            // one redraw. An empty sequence still begins, ends and redraws.
            Module1.Core_BeginStateChange(*(viz.Scene**)((nint)core + 260));
            using (var enumerator = spaces.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var space = enumerator.Current;
                    // Spaces whose IsValid is false are skipped and never passed to Space_Select.
                    if (!space.IsValid)
                    {
                        continue;
                    }
                    Module1.Space_Select(space.GetNative(), isSelected);
                }
            }
            Module1.Core_EndStateChange(*(viz.Scene**)((nint)core + 260));
            Module1.Core_Redraw(*(viz.Scene**)((nint)core + 260));
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Linear search by pointer equality; null when no wrapper holds that pointer or the list
        /// is empty.
        /// </summary>
        internal unsafe Space GetSpace(viz.Space* space)
        {
            foreach (var item in m_spaces)
            {
                if ((nint)item.GetNative() == (nint)space)
                {
                    GC.KeepAlive(this);
                    return item;
                }
            }
            return null;
        }
        internal void Nullify()
        {
            // Every wrapper is nullified before the list is cleared, since clearing first would
            // leave nothing to iterate.
            foreach (var space in m_spaces)
            {
                space.Nullify();
            }
            m_spaces.Clear();
            GC.KeepAlive(this);
        }
        private unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            // The first int of the args is the file event kind; only 4 is handled.
            if (*(int*)args == 4)
            {
                // Nullify runs before Closed so handlers see an empty Spaces list; the count
                // passed is zero.
                this.Nullify();
                var h = Closed;
                var eventArgs = new SpaceEventArgs(0U);
                if (h != null)
                {
                    h(this, eventArgs);
                }
            }
        }
        private unsafe void OnSpaceEvent(viz.SpaceEventArgs* args)
        {
            // For kind 0, wrappers are created before the lookup loop below so GetSpace can find
            // them.
            if (*(int*)args == 0)
            {
                var current = *(viz.Space***)((nint)args + 8);
                var end = *(viz.Space***)((nint)args + 8 + 8);
                if ((nint)current != (nint)end)
                {
                    do
                    {
                        var nativeSpace = *current;
                        m_spaces.Add(new Space(nativeSpace));
                        // Advances one 8-byte pointer; the inequality check above keeps an empty
                        // range from entering the do/while.
                        current = (viz.Space**)((nint)current + 8);
                    }
                    while ((nint)current != (nint)end);
                }
            }
            // The pointers at offsets 8 and 16 bound an array of 8-byte space pointers; the count
            // is their byte difference shifted right by 3. For example, bounds 40 bytes apart give
            // 5.
            var eventArgs = new GalviTec.SpaceEventArgs((uint)(((nint)(*(viz.Space***)((nint)args + 8 + 8)) - (nint)(*(viz.Space***)((nint)args + 8))) >> 3));
            var position = *(viz.Space***)((nint)args + 8);
            var last = *(viz.Space***)((nint)args + 8 + 8);
            // Each pointer is mapped to its wrapper in array order; a pointer with no wrapper is
            // passed to AddSpace as null.
            if ((nint)position != (nint)last)
            {
                do
                {
                    eventArgs.AddSpace(GetSpace(*position));
                    position = (viz.Space**)((nint)position + 8);
                }
                while ((nint)position != (nint)last);
            }
            // For kind 1 the wrappers leave m_spaces before Deleted fires, so handlers see the
            // list without them.
            if (*(int*)args == 1)
            {
                using (var enumerator = eventArgs.Spaces.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var space = enumerator.Current;
                        m_spaces.Remove(space);
                    }
                }
            }
            // Kinds 0 to 7 raise Created, Deleted, Shown, Hidden, Selected, Deselected, Moved and
            // ColorChanged in that order; any other kind raises nothing.
            switch (*(int*)args)
            {
                case 0:
                {
                    var h = Created;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 1:
                {
                    var h = Deleted;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 2:
                {
                    var h = Shown;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 3:
                {
                    var h = Hidden;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 4:
                {
                    var h = Selected;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 5:
                {
                    var h = Deselected;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 6:
                {
                    var h = Moved;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 7:
                {
                    var h = ColorChanged;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
            }
            // Deleted wrappers are nullified only after the Deleted handlers return, so handlers
            // receive them first.
            if (*(int*)args == 1)
            {
                using (var enumerator = eventArgs.Spaces.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        enumerator.Current.Nullify();
                    }
                }
            }
            GC.KeepAlive(this);
        }
    }
}

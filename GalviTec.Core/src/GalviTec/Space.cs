/*
 * Wraps a native space and exposes its flags, bounds, colours and name by reading engine memory at
 * fixed offsets. When the space has a native manager attached, setters for selection, visibility,
 * bounds and colours route through that manager so it can raise the matching event. Without a
 * manager they write the field directly. Once Nullify clears the pointer, getters return false or
 * empty values and setters do nothing. SpaceEventArgs gathers the spaces involved in one event.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class Space
    {
        public unsafe bool IsValid
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get { return m_space != (viz.Space*)0; }
        }

        public unsafe bool IsSelected
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get
            {
                try
                {
                    // Selected needs the byte at offset 9 set and the byte at offset 11 clear;
                    // IsVisible applies the same offset 11 test, so when that byte is set the
                    // space reports neither selected nor visible, whatever its own flag holds.
                    return (m_space != (viz.Space*)0) && (((*(byte*)((nint)m_space + 9)) !=
                                                           ((byte)(0)))) &&
                           (((*(byte*)((nint)m_space + 11)) == ((byte)(0))));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // The comparison uses the offset 9 byte alone; with byte 9 already 1 and byte 11
                // set, assigning true returns early, so no event fires and the getter still gives
                // false.
                if (m_space == (viz.Space*)0 || ((*(byte*)((nint)m_space + 9)) != 0) == value)
                    return;
                // Raises Selected or Deselected when the flag changes.
                *(byte*)((nint)m_space + 9) = (byte)(value ? 1 : 0);
                // Without a manager the flag still changes, but no event is raised.
                if (m_space->m_manager != null)
                    m_space->m_manager->Raise(value ? viz.SpaceEventType.Selected : viz.SpaceEventType.Deselected, m_space);
                global::System.GC.KeepAlive(this);
            }
        }

        public unsafe bool IsVisible
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get
            {
                try
                {
                    return (m_space != (viz.Space*)0) && (((*(byte*)((nint)m_space + 8)) !=
                                                           ((byte)(0)))) &&
                           (((*(byte*)((nint)m_space + 11)) == ((byte)(0))));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // With a manager attached the change goes through SetSpaceVisible; otherwise only
                // the offset 8 byte is written, with no event.
                if (m_space == (viz.Space*)0)
                    return;
                // Raises Shown or Hidden when the flag changes.
                if (m_space->m_manager != null)
                    m_space->m_manager->SetSpaceVisible(m_space, value);
                else
                    *(byte*)((nint)m_space + 8) = (byte)(value ? 1 : 0);
                global::System.GC.KeepAlive(this);
            }
        }

        public unsafe bool IsDepthTestEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get
            {
                try
                {
                    // Unlike selection and visibility, the offset 11 byte plays no part here; a
                    // detached space reports false.
                    return (m_space != (viz.Space*)0) && ((*(byte*)((nint)m_space + 13)) != ((byte)(0)));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (m_space == (viz.Space*)0)
                    return;
                *(byte*)((nint)m_space + 13) = (byte)(value ? 1 : 0);
                global::System.GC.KeepAlive(this);
            }
        }

        public unsafe global::GalviTec.BoundingBox3 BoundingBox
        {
            get
            {
                try
                {
                    // A detached space reports BoundingBox3.Empty; otherwise the box is built from
                    // native memory at offset 64.
                    return (m_space == (viz.Space*)0)
                        ? global::GalviTec.BoundingBox3.Empty
                        : new global::GalviTec.BoundingBox3((viz.abr*)((nint)m_space + 64));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                // The box is written to offset 64 before Moved is raised, so the engine already
                // holds the new bounds when the event goes out; with no manager the bounds change
                // without an event.
                if (m_space == (viz.Space*)0)
                    return;
                // Raises Moved.
                value.ToNative((viz.abr*)((nint)m_space + 64));
                if (m_space->m_manager != null)
                    m_space->m_manager->Raise(viz.SpaceEventType.Moved, m_space);
                global::System.GC.KeepAlive(this);
            }
        }

        public unsafe global::GalviTec.Color4 BoundaryStrokeColor
        {
            get
            {
                try
                {
                    return (m_space == (viz.Space*)0)
                        ? global::GalviTec.Color4.Empty
                        : new global::GalviTec.Color4((viz.rc*)((nint)m_space + 112));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                if (m_space == (viz.Space*)0)
                    return;
                // Raises ColorChanged; the fill colour is kept.
                viz.rc stroke = default;
                // SetSpaceColor always takes both colours, so the current fill at offset 128 is
                // passed back unchanged; without a manager only the stroke at offset 112 is
                // written.
                value.ToNative(&stroke);
                if (m_space->m_manager != null)
                    m_space->m_manager->SetSpaceColor(m_space, stroke, *(viz.rc*)((nint)m_space + 128));
                else
                    *(viz.rc*)((nint)m_space + 112) = stroke;
                global::System.GC.KeepAlive(this);
            }
        }

        public unsafe global::GalviTec.Color4 FaceFillColor
        {
            get
            {
                try
                {
                    return (m_space == (viz.Space*)0)
                        ? global::GalviTec.Color4.Empty
                        : new global::GalviTec.Color4((viz.rc*)((nint)m_space + 128));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                if (m_space == (viz.Space*)0)
                    return;
                // Raises ColorChanged; the boundary colour is kept.
                viz.rc fill = default;
                // Mirror of BoundaryStrokeColor: the current stroke at offset 112 is passed along
                // so only the fill changes.
                value.ToNative(&fill);
                if (m_space->m_manager != null)
                    m_space->m_manager->SetSpaceColor(m_space, *(viz.rc*)((nint)m_space + 112), fill);
                else
                    *(viz.rc*)((nint)m_space + 128) = fill;
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the name of the space; empty when it has none.
        /// </summary>
        public unsafe string Name
        {
            get
            {
                try
                {
                    // A null name in the engine state comes back as empty, and a null assignment
                    // is stored as empty, so callers never see null here.
                    return (m_space == (viz.Space*)0) ? string.Empty : (viz.EngineState<viz.MarkupData>.Of(m_space).Name ?? string.Empty);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                if (m_space == (viz.Space*)0)
                    return;
                viz.EngineState<viz.MarkupData>.Of(m_space).Name = value ?? string.Empty;
                global::System.GC.KeepAlive(this);
            }
        }

        internal unsafe Space(viz.Space* space)
        {
            m_space = space;
        }

        internal unsafe viz.Space* GetNative()
        {
            return m_space;
        }

        /// <summary>
        /// Clears only the pointer; afterwards every getter returns its detached default and every
        /// setter returns at once.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_space = (viz.Space*)0;
        }

        private unsafe viz.Space* m_space;
    }

    public class SpaceEventArgs : System.EventArgs
    {
        public System.Collections.Generic.IReadOnlyList<GalviTec.Space> Spaces
        {
            // Returns the list itself typed as read-only, so spaces added later through AddSpace
            // appear in a reference obtained earlier.
            get { return _spaces; }
        }

        private System.Collections.Generic.List<GalviTec.Space> _spaces;

        /// <summary>
        /// The count only reserves capacity; the list starts empty.
        /// </summary>
        internal SpaceEventArgs(uint spaceCount)
        {
            _spaces = new System.Collections.Generic.List<GalviTec.Space>((int)(spaceCount));
        }

        internal void AddSpace(GalviTec.Space space)
        {
            _spaces.Add(space);
            System.GC.KeepAlive(this);
        }
    }
}

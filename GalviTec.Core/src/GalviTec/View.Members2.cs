/*
 * Passes view settings between managed values and the native view handle m_view. Each accessor
 * does nothing, or returns a default, when the handle is null. Otherwise it converts the value to
 * or from its native struct and calls the matching viz_View function. The edge colour and light
 * setters also request a render after writing, and every native call is followed by
 * GC.KeepAlive(this).
 */
using System;
using static viz.ViewExports;

namespace GalviTec
{
    public partial class View
    {
        /// <summary>
        /// Colour of the edge lines drawn when edges are enabled (alpha included).
        /// </summary>
        public Color4 EdgeColor
        {
            get
            {
                unsafe
                {
                    // Without a native view the getter yields a default-constructed Color4 rather
                    // than failing.
                    if (m_view == null)
                    {
                        return new Color4();
                    }

                    viz.Color4 c = viz_View_GetEdgeColor(m_view);
                    // Color4 is built from a pointer to the stack copy c, which needs the unsafe
                    // block.
                    Color4 v = new Color4(&c);
                    // Keeps this object reachable until the native call has returned, so the
                    // garbage collector cannot collect it, or run a finalizer of it, while m_view
                    // is still in use.
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    // With no native view the assignment is silently dropped.
                    if (m_view != null)
                    {
                        viz.Color4 c;
                        value.ToNative(&c);
                        viz_View_SetEdgeColor(m_view, c);
                        // Requests a render so the new edge colour shows without waiting for
                        // another redraw.
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Id of the manipulation mode the view is in (see InputBindingProfile.Modes); empty for the
        /// base bindings. Changing it raises ManipulationModeChanged; null is taken as empty.
        /// </summary>
        public string ManipulationModeId
        {
            get
            {
                unsafe
                {
                    // No native view reads as the empty id, the same value the setter stores for
                    // null.
                    if (m_view == null)
                    {
                        return string.Empty;
                    }

                    string v = viz_View_GetManipulationMode(m_view);
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        // Null becomes the empty string before it reaches native code; unlike the
                        // colour setters, no render is requested here.
                        viz_View_SetManipulationMode(m_view, value ?? string.Empty);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// The light setters follow one pattern: do nothing without a native view, otherwise copy
        /// the value into a native struct on the stack, write it and request a render.
        /// </summary>
        private unsafe void SetLightDirection(Vector3 value)
        {
            if (m_view == null)
            {
                return;
            }

            viz.Vector3 d;
            value.ToNative(&d);
            viz_View_SetLightDirection(m_view, d);
            viz_View_RequestRender(m_view);
            GC.KeepAlive(this);
        }

        private unsafe void SetLightColor(Color3 value)
        {
            if (m_view == null)
            {
                return;
            }

            viz.aar c;
            value.ToNative(&c);
            viz_View_SetLightColor(m_view, c);
            viz_View_RequestRender(m_view);
            GC.KeepAlive(this);
        }

        private unsafe void SetAmbientColor(Color3 value)
        {
            if (m_view == null)
            {
                return;
            }

            viz.aar c;
            value.ToNative(&c);
            viz_View_SetAmbientColor(m_view, c);
            viz_View_RequestRender(m_view);
            GC.KeepAlive(this);
        }
    }
}

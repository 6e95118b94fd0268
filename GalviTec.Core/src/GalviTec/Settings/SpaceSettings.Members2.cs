/*
 * Six private setters cover the default, highlighted and selected states of spaces, each for both
 * boundary stroke and face fill. Each converts a Color4 with ToNative into its field behind
 * m_settings.
 */
using System;

namespace GalviTec.Settings
{
    public partial class SpaceSettings
    {
        // Each colour is written straight to the native settings block, like the other settings
        // here; spaces read it when they are drawn next.

        private unsafe void SetDefaultBoundaryStrokeColor(Color4 value)
        {
            // The address of the native field is passed, so ToNative writes in place rather than
            // into a copy.
            value.ToNative(&m_settings->m_defaultBoundaryStrokeColor);
            // Keeps this wrapper reachable until the native write has finished; every setter below
            // ends the same way.
            GC.KeepAlive(this);
        }

        private unsafe void SetDefaultFaceFillColor(Color4 value)
        {
            value.ToNative(&m_settings->m_defaultFaceFillColor);
            GC.KeepAlive(this);
        }

        private unsafe void SetHighlightedBoundaryStrokeColor(Color4 value)
        {
            value.ToNative(&m_settings->m_highlightedBoundaryStrokeColor);
            GC.KeepAlive(this);
        }

        private unsafe void SetHighlightedFaceFillColor(Color4 value)
        {
            value.ToNative(&m_settings->m_highlightedFaceFillColor);
            GC.KeepAlive(this);
        }

        private unsafe void SetSelectedBoundaryStrokeColor(Color4 value)
        {
            value.ToNative(&m_settings->m_selectedBoundaryStrokeColor);
            GC.KeepAlive(this);
        }

        private unsafe void SetSelectedFaceFillColor(Color4 value)
        {
            value.ToNative(&m_settings->m_selectedFaceFillColor);
            GC.KeepAlive(this);
        }
    }
}

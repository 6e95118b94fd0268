/*
 * Two private setters convert a Color4 into the native PMI settings block through m_pmiSettings,
 * keeping this wrapper reachable until written.
 */
using System;

namespace GalviTec.Settings
{
    public partial class PmiSettings
    {
        private unsafe void SetSelectionColor(Color4 color)
        {
            color.ToNative(&m_pmiSettings->selection_color);
            GC.KeepAlive(this);
        }

        private unsafe void SetHighlightColor(Color4 color)
        {
            color.ToNative(&m_pmiSettings->highlight_color);
            GC.KeepAlive(this);
        }
    }
}

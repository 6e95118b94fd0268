using System;

namespace GalviTec.Settings
{
    public partial class UISettings
    {
        /// <summary>
        /// Writes the selection colour at offset 20 of the native block, where SelectionColor reads it.
        /// </summary>
        private unsafe void SetSelectionColor(Color4 value)
        {
            value.ToNative((viz.rc*)((IntPtr)m_uiSettings + 20));
            GC.KeepAlive(this);
        }
    }
}

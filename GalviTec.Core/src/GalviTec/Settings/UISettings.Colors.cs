using System;

namespace GalviTec.Settings
{
    public partial class UISettings
    {
        /// <summary>
        /// The pre selection outline color of the user interface. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 PreSelectionOutlineColor
        {
            get
            {
                Color4 result = new Color4(&m_uiSettings->m_preSelectionOutlineColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_uiSettings->m_preSelectionOutlineColor);
                GC.KeepAlive(this);
            }
        }
    }
}

using System;

namespace GalviTec
{
    public partial class PmiManager
    {
        /// <summary>
        /// Turns the override colour of PMI elements on with the given colour, or off with null.
        /// </summary>
        private unsafe void SetOverrideColor(Color4? color)
        {
            if (color.HasValue)
            {
                viz.rc native;
                color.Value.ToNative(&native);
                m_pmiManager->SetOverrideColor(&native);
            }
            else
            {
                m_pmiManager->SetOverrideColor(null);
            }
            GC.KeepAlive(this);
        }
    }
}

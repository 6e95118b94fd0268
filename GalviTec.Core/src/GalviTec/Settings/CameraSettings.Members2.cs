/*
 * Writes the zoom box's stroke and fill colours into the native camera settings reached through
 * the view settings pointer.
 */
using System;

namespace GalviTec.Settings
{
    public partial class CameraSettings
    {
        private unsafe void SetZoomBoxStrokeColor(Color4 value)
        {
            value.ToNative(&m_viewSettings->cameraSettings.zoomLineColor);
            GC.KeepAlive(this);
        }

        private unsafe void SetZoomBoxFillColor(Color4 value)
        {
            value.ToNative(&m_viewSettings->cameraSettings.zoomFillColor);
            GC.KeepAlive(this);
        }
    }
}

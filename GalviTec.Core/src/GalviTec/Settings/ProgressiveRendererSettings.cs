using System;
using System.Runtime.InteropServices;

namespace GalviTec.Settings
{
    /// <summary>
    /// Represents the progressive renderer settings: how much of the scene is drawn per frame
    /// while the view is being manipulated. Live view over the block inside the view settings.
    /// </summary>
    public class ProgressiveRendererSettings
    {
        private unsafe viz.ViewSettings* m_viewSettings;

        /// <summary>
        /// Number of objects drawn per frame while the user operates the control.
        /// </summary>
        public unsafe int RenderingLimitInControl
        {
            get
            {
                int result = m_viewSettings->progressiveRendererSettings.renderingLimitInControl;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                m_viewSettings->progressiveRendererSettings.renderingLimitInControl = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Number of objects added per progressive step after the operation ends.
        /// </summary>
        public unsafe int RenderingLimitPerStep
        {
            get
            {
                int result = m_viewSettings->progressiveRendererSettings.renderingLimitPerStep;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                m_viewSettings->progressiveRendererSettings.renderingLimitPerStep = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// When enabled, the limits follow the measured frame rate instead of the fixed values.
        /// </summary>
        public unsafe bool IsAutomaticRenderingLimitEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = m_viewSettings->progressiveRendererSettings.isAutomaticRenderingLimitEnabled;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_viewSettings->progressiveRendererSettings.isAutomaticRenderingLimitEnabled = value;
                GC.KeepAlive(this);
            }
        }

        internal unsafe ProgressiveRendererSettings(viz.ViewSettings* viewSettings)
        {
            m_viewSettings = viewSettings;
        }
    }
}

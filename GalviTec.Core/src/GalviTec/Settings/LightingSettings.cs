using System;

namespace GalviTec.Settings
{
    /// <summary>
    /// Settings for lighintg
    /// </summary>
    public class LightingSettings
    {
        /// <summary>
        /// Current headlight direction.
        /// </summary>
        public unsafe Vector3 LightDirection
        {
            get
            {
                // Direction and both colours are read-only here. Each is built from the address of
                // its native field.
                Vector3 result = new Vector3(&m_viewSettings->lightingSettings.lightDirection);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Color of headlight
        /// </summary>
        /// <remarks>Color components must be value in [0, 1]</remarks>
        public unsafe Color3 LightColor
        {
            get
            {
                Color3 result = new Color3(&m_viewSettings->lightingSettings.lightColor);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Color of ambient light
        /// </summary>
        /// <remarks>Color components must be value in [0, 1]</remarks>
        public unsafe Color3 AmbientColor
        {
            get
            {
                Color3 result = new Color3(&m_viewSettings->lightingSettings.ambientColor);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Shininess of specular reflection
        /// </summary>
        /// <remarks>The Phong shininess component must be value in [0, 100]</remarks>
        public unsafe float Shininess
        {
            get
            {
                float result = m_viewSettings->lightingSettings.shininess;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                // Written through a native setter that takes the lighting struct by reference. The
                // caller must keep the value in [0, 100].
                NativeMethods.VIZ_LightingSettings_Shininess_set(ref m_viewSettings->lightingSettings, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Specular intensity
        /// </summary>
        /// <remarks>The value must be value in [0, 100]</remarks>
        public unsafe float SpecularIntensity
        {
            get
            {
                float result = m_viewSettings->lightingSettings.specularIntensity;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                // Same pattern as Shininess. The caller must keep the value in [0, 100].
                NativeMethods.VIZ_LightingSettings_SpecularIntensity_set(ref m_viewSettings->lightingSettings, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads the lightingSettings part of the view settings. Nothing here owns or frees the
        /// pointer.
        /// </summary>
        internal unsafe LightingSettings(viz.ViewSettings* viewSettings)
        {
            m_viewSettings = viewSettings;
        }

        private unsafe viz.ViewSettings* m_viewSettings;
    }
}

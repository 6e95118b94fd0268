/*
 * Exposes the interference colours and stroke thicknesses as properties over one native settings
 * structure, reached through a stored pointer. Nothing is cached: each getter copies the current
 * native value into a new Color4 or float, and each setter writes straight into the structure.
 * Changes made on the native side therefore show on the next read. Every access ends with
 * GC.KeepAlive.
 */
using System;

namespace GalviTec.Settings
{
    /// <summary>
    /// Represents the display settings of interference (clash) results: the info box drawn next to
    /// a clash and the clash symbol. Live view over the native settings.
    /// </summary>
    public class InterferenceSettings
    {
        /// <summary>
        /// Native memory this wrapper does not allocate; the internal constructor supplies it, and
        /// no member frees or replaces it.
        /// </summary>
        private unsafe viz.InterferenceSettings* m_settings;

        public unsafe Color4 InfoFillColor
        {
            get
            {
                Color4 result = new Color4(&m_settings->m_infoFillColor);
                // Keeps this wrapper reachable until the native read has finished.
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_settings->m_infoFillColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 InfoStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_settings->m_infoStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_settings->m_infoStrokeColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe float InfoStrokeThickness
        {
            get
            {
                float result = m_settings->m_infoStrokeThickness;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // The value is stored as given, with no range check, so a negative or zero
                // thickness reaches the native side unchanged.
                m_settings->m_infoStrokeThickness = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 SymbolStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_settings->m_symbolStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_settings->m_symbolStrokeColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe float SymbolStrokeThickness
        {
            get
            {
                float result = m_settings->m_symbolStrokeThickness;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                m_settings->m_symbolStrokeThickness = value;
                GC.KeepAlive(this);
            }
        }

        internal unsafe InterferenceSettings(viz.InterferenceSettings* settings)
        {
            m_settings = settings;
        }
    }
}

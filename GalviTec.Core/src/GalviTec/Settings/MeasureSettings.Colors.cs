using System;

namespace GalviTec.Settings
{
    public partial class MeasureSettings
    {
        /// <summary>
        /// The arrow color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 ArrowColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_arrowColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_arrowColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The box fill color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 BoxFillColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_boxFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_boxFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The box stroke color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 BoxStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_boxStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_boxStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The highlighted box fill color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 HighlightedBoxFillColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_highlightedBoxFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_highlightedBoxFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The highlighted box stroke color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 HighlightedBoxStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_highlightedBoxStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_highlightedBoxStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The line stroke color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 LineStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_lineStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_lineStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The selected box stroke color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 SelectedBoxStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_selectedBoxStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_selectedBoxStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The text color of measures. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 TextColor
        {
            get
            {
                Color4 result = new Color4(&m_measureSettings->m_textColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_measureSettings->m_textColor);
                GC.KeepAlive(this);
            }
        }
    }
}

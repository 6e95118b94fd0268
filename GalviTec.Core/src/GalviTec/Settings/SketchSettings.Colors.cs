using System;

namespace GalviTec.Settings
{
    public partial class SketchSettings
    {
        /// <summary>
        /// The delete box fill color of sketches. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 DeleteBoxFillColor
        {
            get
            {
                Color4 result = new Color4(&m_sketchSettings->m_deleteBoxFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_sketchSettings->m_deleteBoxFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The highlighted line stroke color of sketches. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 HighlightedLineStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_sketchSettings->m_highlightedLineStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_sketchSettings->m_highlightedLineStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The line stroke color of sketches. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 LineStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_sketchSettings->m_lineStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_sketchSettings->m_lineStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The selected line stroke color of sketches. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 SelectedLineStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_sketchSettings->m_selectedLineStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_sketchSettings->m_selectedLineStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The text color of sketches. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 TextColor
        {
            get
            {
                Color4 result = new Color4(&m_sketchSettings->m_textColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_sketchSettings->m_textColor);
                GC.KeepAlive(this);
            }
        }
    }
}

using System;

namespace GalviTec.Settings
{
    public partial class NoteSettings
    {
        /// <summary>
        /// The arrow color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 ArrowColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_arrowColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_arrowColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The box fill color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 BoxFillColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_boxFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_boxFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The box stroke color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 BoxStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_boxStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_boxStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The highlighted box fill color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 HighlightedBoxFillColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_highlightedBoxFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_highlightedBoxFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The highlighted box stroke color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 HighlightedBoxStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_highlightedBoxStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_highlightedBoxStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The line stroke color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 LineStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_lineStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_lineStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The selected box stroke color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 SelectedBoxStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_selectedBoxStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_selectedBoxStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The symbol fill color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 SymbolFillColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_symbolFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_symbolFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The symbol stroke color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 SymbolStrokeColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_symbolStrokeColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_symbolStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The symbol text color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 SymbolTextColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_symbolTextColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_symbolTextColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The text color of notes. Reads copy the native colour; assigning one writes it back.
        /// </summary>
        public unsafe Color4 TextColor
        {
            get
            {
                Color4 result = new Color4(&m_noteSettings->m_textColor);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                value.ToNative(&m_noteSettings->m_textColor);
                GC.KeepAlive(this);
            }
        }
    }
}

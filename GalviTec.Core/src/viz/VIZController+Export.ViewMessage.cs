/*
 * Describes an on-screen text message laid out at fixed byte offsets: an opaque text block, a
 * position, a theme index, a draw style and a visibility flag. The draw style picks between its
 * own colour and a theme colour, and the message forwards that choice and uses the font size to
 * decide whether it can be drawn.
 */
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct Color
    {
        public float R;
        public float G;
        public float B;
        public float A;
    }

    [StructLayout(LayoutKind.Sequential)]
    public partial struct Vector2
    {
        public float X;
        public float Y;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    public partial struct NativeString
    {
    }

    [StructLayout(LayoutKind.Explicit)]
    public partial struct TextDrawStyle
    {
        [FieldOffset(32)] public Color color;
        [FieldOffset(48)] private Color themeColor;
        [FieldOffset(64)] private bool hasThemeColor;
        [FieldOffset(68)] private float fontSize;

        public Color Color
        {
            // When hasThemeColor is set the theme colour wins over the plain colour field, even if
            // that field has been filled in.
            get { return hasThemeColor ? themeColor : color; }
        }

        public float FontSize
        {
            get { return fontSize; }
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public partial struct ViewMessage
    {
        [FieldOffset(0)] private NativeString text;
        [FieldOffset(24)] private Vector2 position;
        [FieldOffset(32)] private int colorTheme;
        /// <summary>
        /// The style begins at byte 36, so its colour field at style offset 32 lands at byte 68 of
        /// the message.
        /// </summary>
        [FieldOffset(36)] private TextDrawStyle style;
        [FieldOffset(224)] private bool isVisible;

        public NativeString Text
        {
            // Structs are returned by value, so each of these getters hands out a copy and
            // changing the copy leaves the message unchanged.
            get { return text; }
        }

        public Vector2 Position
        {
            get { return position; }
        }

        public int ColorTheme
        {
            get { return colorTheme; }
        }

        public TextDrawStyle Style
        {
            get { return style; }
        }

        public Color Color
        {
            get { return style.Color; }
        }

        public bool IsDrawable
        {
            // Only a strictly positive font size counts, so zero, a negative value or NaN all make
            // the message not drawable.
            get { return style.FontSize > 0f; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
    }
}

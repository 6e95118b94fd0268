using System;
using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A colour with normalised float channels (0..1) that wraps the core's
    /// <see cref="GalviTec.Color4"/>. It is a value: two colours with the same channels are equal.
    /// </summary>
    public struct Color4n : IEquatable<Color4n>
    {
        /// <summary>
        /// The core colour handed back to the core unchanged.
        /// </summary>
        internal Color4 _color4InCore;

        public Color4n(float r, float g, float b, float a)
        {
            _color4InCore = new Color4(r, g, b, a);
        }

        /// <summary>
        /// Channels of <paramref name="color"/> divided by 255.
        /// </summary>
        public Color4n(Color color)
        {
            _color4InCore = new Color4(color);
        }

        internal Color4n(Color4 color)
        {
            _color4InCore = color;
        }

        public float R { get { return _color4InCore.R; } }
        public float G { get { return _color4InCore.G; } }
        public float B { get { return _color4InCore.B; } }
        public float A { get { return _color4InCore.A; } }

        /// <summary>
        /// The colour with each channel scaled to 0..255 and rounded; channels outside 0..1 are
        /// clamped.
        /// </summary>
        public Color ToColor()
        {
            return Color.FromArgb(ToByte(A), ToByte(R), ToByte(G), ToByte(B));
        }

        private static int ToByte(float v)
        {
            if (float.IsNaN(v) || v <= 0f) return 0;
            if (v >= 1f) return 255;
            return (int)Math.Round(v * 255f);
        }

        public bool Equals(Color4n other)
        {
            return R == other.R && G == other.G && B == other.B && A == other.A;
        }

        public override bool Equals(object obj)
        {
            return obj is Color4n && Equals((Color4n)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int h = R.GetHashCode();
                h = h * 31 + G.GetHashCode();
                h = h * 31 + B.GetHashCode();
                return h * 31 + A.GetHashCode();
            }
        }

        public static bool operator ==(Color4n a, Color4n b) { return a.Equals(b); }
        public static bool operator !=(Color4n a, Color4n b) { return !a.Equals(b); }
    }
}

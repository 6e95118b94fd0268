using System;

namespace GalviTec
{
    /// <summary>
    /// Represents a color with red, green, blue and alpha components from 0 to 1.
    /// </summary>
    public struct Color4 : IEquatable<Color4>
    {
        #region Fields
        public float R;
        public float G;
        public float B;
        public float A;
        private static Color4 m_white;
        private static Color4 m_empty;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Color4"/> struct from a native <see cref="viz.Color4"/> pointer.
        /// </summary>
        unsafe internal Color4(viz.Color4* c)
        {
            // The float components are copied unchanged, with no clamping.
            R = c->R;
            G = c->G;
            B = c->B;
            A = c->A;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color4"/> struct from a native <see cref="viz.Color4"/> value.
        /// </summary>
        internal Color4(viz.Color4 c)
        {
            R = c.R;
            G = c.G;
            B = c.B;
            A = c.A;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color4"/> struct from a native <see cref="viz.rc"/> pointer
        /// (the four-float colour of the settings and markup styles).
        /// </summary>
        unsafe internal Color4(viz.rc* c)
        {
            R = c->R;
            G = c->G;
            B = c->B;
            A = c->A;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color4"/> struct from a native <see cref="viz.Color"/> pointer
        /// (the four-float colour of the text draw styles).
        /// </summary>
        unsafe internal Color4(viz.Color* c)
        {
            R = c->R;
            G = c->G;
            B = c->B;
            A = c->A;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color4"/> struct from a <see cref="System.Drawing.Color"/>.
        /// </summary>
        /// <param name="c">The source color. Each 0..255 channel is scaled to 0..1.</param>
        public Color4(System.Drawing.Color c)
        {
            // Color.Empty maps to Color4.Empty, so that ToColor gives Color.Empty back.
            if (c.IsEmpty)
            {
                R = -1f;
                G = -1f;
                B = -1f;
                A = -1f;
                return;
            }

            R = c.R / 255.0f;
            G = c.G / 255.0f;
            B = c.B / 255.0f;
            A = c.A / 255.0f;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color4"/> struct from the specified components.
        /// </summary>
        public Color4(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether every component lies in [0, 1].
        /// </summary>
        public bool IsValid
        {
            get { return R >= 0 && R <= 1 && G >= 0 && G <= 1 && B >= 0 && B <= 1 && A >= 0 && A <= 1; }
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", R, G, B, A);
        }
        #endregion

        #region Equals
        /// <summary>
        /// Determines whether the specified System.Object is the same type and value as the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
            obj != null &&
            obj.GetType() == typeof(Color4) &&
            this == (Color4)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Color4"/> has the same value as the current one.
        /// </summary>
        public bool Equals(Color4 c)
        {
            return this == c;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="Color4"/>.
        /// </summary>
        public override int GetHashCode()
        {
            return R.GetHashCode() ^ (G.GetHashCode() << 2) ^ (B.GetHashCode() >> 2) ^ (A.GetHashCode() << 4);
        }
        #endregion

        #region Conversion
        /// <summary>
        /// Converts this color to a <see cref="System.Drawing.Color"/>; <see cref="Empty"/> gives Color.Empty.
        /// </summary>
        public System.Drawing.Color ToColor()
        {
            // Empty is tested before clamping, because its -1 components would otherwise clamp to
            // 0 and come out as transparent black.
            if (this == m_empty)
                return System.Drawing.Color.Empty;

            // Each channel is clamped to [0, 1] and scaled with truncation: 0.5 gives 127.
            int r = (int)(Clamp(R) * 255d);
            int g = (int)(Clamp(G) * 255d);
            int b = (int)(Clamp(B) * 255d);
            int a = (int)(Clamp(A) * 255d);

            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        private static float Clamp(float value)
        {
            if (value < 0)
                return 0;
            if (value > 1)
                return 1;
            return value;
        }

        /// <summary>
        /// Creates a <see cref="Color4"/> from a <see cref="System.Drawing.Color"/>.
        /// </summary>
        public static Color4 FromColor(System.Drawing.Color color)
        {
            return new Color4(color);
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Indicates whether two colors are equal, component by component.
        /// </summary>
        public static bool operator ==(Color4 c1, Color4 c2)
        {
            return
                c1.R == c2.R &&
                c1.G == c2.G &&
                c1.B == c2.B &&
                c1.A == c2.A;
        }

        /// <summary>
        /// Indicates whether two colors differ.
        /// </summary>
        public static bool operator !=(Color4 c1, Color4 c2)
        {
            return !(c1 == c2);
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Gets opaque white, (1, 1, 1, 1).
        /// </summary>
        public static Color4 White { get { return m_white; } }

        /// <summary>
        /// Gets the empty color, (-1, -1, -1, -1), which means "no color".
        /// </summary>
        public static Color4 Empty { get { return m_empty; } }
        #endregion

        #region Marshal
        /// <summary>
        /// Writes this color into the caller's native <see cref="viz.Color4"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.Color4* ToNative(viz.Color4* a)
        {
            a->R = R;
            a->G = G;
            a->B = B;
            a->A = A;
            return a;
        }

        /// <summary>
        /// Writes this color into the caller's native <see cref="viz.rc"/> and returns the same pointer.
        /// </summary>
        unsafe internal viz.rc* ToNative(viz.rc* a)
        {
            a->R = R;
            a->G = G;
            a->B = B;
            a->A = A;
            return a;
        }
        #endregion

        static Color4()
        {
            m_white = new Color4(1f, 1f, 1f, 1f);
            // The components lie outside [0, 1], so IsValid is false for Empty.
            m_empty = new Color4(-1f, -1f, -1f, -1f);
        }
    }
}

using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Options of a text label placed in the scene. Defaults equal the values used when no options are given.
    /// </summary>
    public class TextLabelOptions
    {
        /// <summary>Text size in pixels (8..128).</summary>
        public int SizePx { get; set; } = 24;

        /// <summary>Blink interval in milliseconds; 0 does not blink.</summary>
        public int BlinkIntervalMs { get; set; }

        /// <summary>Lifetime in milliseconds; 0 keeps the label.</summary>
        public int ExpireMs { get; set; }

        /// <summary>Group name used to remove effects together.</summary>
        public string Group { get; set; }

        /// <summary>Drawn over the model.</summary>
        public bool AlwaysOnTop { get; set; } = true;

        /// <summary>Text colour.</summary>
        public Color TextColor { get; set; } = Color.White;

        /// <summary>Background colour.</summary>
        public Color BackColor { get; set; } = Color.FromArgb(45, 45, 48);

        /// <summary>Distance at which fading starts, in millimetres.</summary>
        public float FadeStartMm { get; set; }

        /// <summary>Distance at which the label is gone, in millimetres.</summary>
        public float FadeEndMm { get; set; }

        /// <summary>Shows an arrow at the screen edge while the label is off screen.</summary>
        public bool ShowOffscreenIndicator { get; set; }

        /// <summary>Colour of the off-screen arrow.</summary>
        public Color OffscreenIndicatorColor { get; set; } = Color.FromArgb(255, 96, 32);
    }
}

using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Options of a dimension line between two points. Defaults equal the values used when no options are given.
    /// </summary>
    public class DimensionLineOptions
    {
        /// <summary>Line width in pixels.</summary>
        public float LineWidth { get; set; } = 2f;

        /// <summary>Text size in pixels.</summary>
        public int TextSizePx { get; set; } = 20;

        /// <summary>Decimals shown in the length.</summary>
        public int Decimals { get; set; }

        /// <summary>Unit written after the length; null writes none.</summary>
        public string UnitText { get; set; } = "mm";

        /// <summary>Position of the text along the line, 0 (start) .. 1 (end).</summary>
        public float TextPosition { get; set; } = 0.5f;

        /// <summary>Shows the length text.</summary>
        public bool ShowText { get; set; } = true;

        /// <summary>Drawn over the model.</summary>
        public bool AlwaysOnTop { get; set; } = true;

        /// <summary>Lifetime in milliseconds; 0 keeps the line.</summary>
        public int ExpireMs { get; set; }

        /// <summary>Group name used to remove effects together.</summary>
        public string Group { get; set; }

        /// <summary>Line colour.</summary>
        public Color Color { get; set; } = Color.FromArgb(255, 214, 0);

        /// <summary>Text colour.</summary>
        public Color TextColor { get; set; } = Color.White;

        /// <summary>Text background colour.</summary>
        public Color TextBackColor { get; set; } = Color.FromArgb(45, 45, 48);
    }
}

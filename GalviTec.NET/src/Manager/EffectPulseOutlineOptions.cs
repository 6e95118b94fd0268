using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Options of a pulsing outline (a box or a set of edges). Defaults equal the values used when no options are given.
    /// </summary>
    public class PulseOutlineOptions
    {
        /// <summary>Period of one pulse in milliseconds.</summary>
        public int PeriodMs { get; set; } = 1000;

        /// <summary>Line width in pixels.</summary>
        public float LineWidth { get; set; } = 2f;

        /// <summary>Drawn over the model.</summary>
        public bool AlwaysOnTop { get; set; }

        /// <summary>Lifetime in milliseconds; 0 keeps the outline.</summary>
        public int ExpireMs { get; set; }

        /// <summary>Group name used to remove effects together.</summary>
        public string Group { get; set; }

        /// <summary>Outline colour.</summary>
        public Color Color { get; set; } = Color.FromArgb(211, 47, 47);
    }
}

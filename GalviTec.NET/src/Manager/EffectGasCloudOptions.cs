using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Options of a pulsing gas cloud. Defaults equal the values used when no options are given.
    /// </summary>
    public class GasCloudOptions
    {
        /// <summary>Smallest radius in millimetres.</summary>
        public float MinRadius { get; set; } = 300f;

        /// <summary>Largest radius in millimetres.</summary>
        public float MaxRadius { get; set; } = 1500f;

        /// <summary>Period of one pulse in milliseconds.</summary>
        public int PeriodMs { get; set; } = 4000;

        /// <summary>Opacity, 0..1.</summary>
        public float Opacity { get; set; } = 0.35f;

        /// <summary>Lifetime in milliseconds; 0 keeps the cloud.</summary>
        public int ExpireMs { get; set; }

        /// <summary>Group name used to remove effects together.</summary>
        public string Group { get; set; }

        /// <summary>Cloud colour.</summary>
        public Color Color { get; set; } = Color.FromArgb(150, 152, 158);
    }
}

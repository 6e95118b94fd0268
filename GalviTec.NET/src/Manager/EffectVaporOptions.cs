using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Options of a rising vapour plume. Defaults equal the values used when no options are given.
    /// </summary>
    public class VaporOptions
    {
        /// <summary>Height of the plume in millimetres.</summary>
        public float Height { get; set; } = 2500f;

        /// <summary>Radius at the source in millimetres.</summary>
        public float StartRadius { get; set; } = 200f;

        /// <summary>Radius at the top in millimetres.</summary>
        public float EndRadius { get; set; } = 900f;

        /// <summary>Period of one rise in milliseconds.</summary>
        public int PeriodMs { get; set; } = 5000;

        /// <summary>Opacity, 0..1.</summary>
        public float Opacity { get; set; } = 0.3f;

        /// <summary>Lifetime in milliseconds; 0 keeps the plume.</summary>
        public int ExpireMs { get; set; }

        /// <summary>Group name used to remove effects together.</summary>
        public string Group { get; set; }

        /// <summary>Vapour colour.</summary>
        public Color Color { get; set; } = Color.FromArgb(185, 186, 190);
    }
}

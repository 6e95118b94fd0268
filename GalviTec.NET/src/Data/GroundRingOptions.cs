/*
 * Holds settable options for a ground ring; the constructor fills each property with a starting
 * value, so callers override only what they need.
 */
using System.Drawing;

namespace GalviTec.NET.Data
{
    public class GroundRingOptions
    {
        public float RadiusMm { get; set; }
        public float LineWidth { get; set; }
        public Color Color { get; set; }
        public float FloorZ { get; set; }
        public int RippleCount { get; set; }
        public int PeriodMs { get; set; }
        public bool ShowStem { get; set; }
        public bool AlwaysOnTop { get; set; }
        public int ExpireMs { get; set; }
        public string Group { get; set; }

        public GroundRingOptions()
        {
            RadiusMm = 1500f;
            LineWidth = 3f;
            Color = System.Drawing.Color.FromArgb(0, 200, 255);
            // The starting value is NaN rather than a number, and NaN compares unequal even to
            // itself, so any reader has to test it with float.IsNaN.
            FloorZ = float.NaN;
            RippleCount = 2;
            PeriodMs = 2000;
            ShowStem = true;
            AlwaysOnTop = true;
            ExpireMs = 0;
            Group = null;
        }
    }
}

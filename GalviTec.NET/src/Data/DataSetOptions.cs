/*
 * Holds settable styling values for a data set; the parameterless constructor gives every property
 * a starting value, so a caller only needs to override what differs.
 */
using System.Drawing;

namespace GalviTec.NET.Data
{
    public class DataSetOptions
    {
        public Color Color { get; set; }
        public float PointSizeMm { get; set; }
        public float LineWidth { get; set; }
        public float Opacity { get; set; }
        public bool AlwaysOnTop { get; set; }
        public int ExpireMs { get; set; }
        public string Group { get; set; }

        public DataSetOptions()
        {
            Color = System.Drawing.Color.FromArgb(0, 200, 255);
            PointSizeMm = 60f;
            LineWidth = 1.5f;
            Opacity = 1f;
            AlwaysOnTop = false;
            ExpireMs = 0;
            Group = null;
        }
    }
}

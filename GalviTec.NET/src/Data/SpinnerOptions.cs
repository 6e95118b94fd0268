/*
 * Holds settable options for a spinner; the constructor gives every property a starting value, so
 * callers set only what differs.
 */
using System.Drawing;

namespace GalviTec.NET.Data
{
    public class SpinnerOptions
    {
        public int SizePx { get; set; }
        public int ThicknessPx { get; set; }
        public Color Color { get; set; }
        public Color TrackColor { get; set; }
        public bool ShowTrack { get; set; }
        public float Progress { get; set; }
        public float SpeedRps { get; set; }
        public bool AlwaysOnTop { get; set; }
        public int ExpireMs { get; set; }
        public string Group { get; set; }

        public SpinnerOptions()
        {
            SizePx = 40;
            ThicknessPx = 5;
            Color = System.Drawing.Color.FromArgb(0, 200, 255);
            TrackColor = System.Drawing.Color.FromArgb(64, 64, 72);
            ShowTrack = true;
            // Progress starts at -1 rather than zero, so any code reading it must allow a negative
            // value.
            Progress = -1f;
            SpeedRps = 1.2f;
            AlwaysOnTop = true;
            ExpireMs = 0;
            Group = null;
        }
    }
}

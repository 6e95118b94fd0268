
/*
 * Holds a named marker on the timeline, taken from an animation's name and playback time, plus the
 * rectangles for its label and its triangle.
 */
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class Marker
    {
        public bool IsSelect = false;
        public bool bStartTimeParse = false;
        public int Index { get; set; }
        public int ID { get; set; }
        public System.DateTime StartTime { get; set; }
        public string Title { get; set; }
        public System.Drawing.RectangleF rectString { get; set; }
        public System.Drawing.RectangleF rectTriangle { get; set; }
        public float fStartTime { get; set; }

        public Marker() { }

        public Marker(Animation value)
        {
            if (value == null)
            {
                return;
            }

            // Round-trips PlaybackTime through its string form; bStartTimeParse records whether
            // parsing succeeded, and fStartTime stays 0 when it did not. A null animation leaves
            // every field at its default.
            float ftmp = 0;
            bStartTimeParse = float.TryParse(value.PlaybackTime.ToString(), out ftmp);
            fStartTime = ftmp;

            Title = value.Name;
        }

        public void SetStringRect(float x, float y, float width, float height)
        {
            rectString = new System.Drawing.RectangleF(x, y, width, height);
        }

        public void SetTriangleRect(float x, float y, float width, float height)
        {
            rectTriangle = new System.Drawing.RectangleF(x, y, width, height);
        }

    }
}

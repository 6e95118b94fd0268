/*
 * Holds one key entry for timeline drawing: selection flags, an index and a scratch index, an ID,
 * a time range, a color and the rectangle that SetRect rebuilds from four floats.
 */
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class KeyItem
    {
        public bool IsSelect;
        public bool bStartTimeParse;
        public int Index { get; set; }
        public int IndexTmp { get; set; }
        public int ID { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public System.Drawing.Color ItemColor { get; set; }
        public System.Drawing.RectangleF rect { get; set; }
        public float fStartTime { get; set; }

        public KeyItem() { }

        public void SetRect(float x, float y, float width, float height)
        {
            rect = new System.Drawing.RectangleF(x, y, width, height);
        }
    }
}

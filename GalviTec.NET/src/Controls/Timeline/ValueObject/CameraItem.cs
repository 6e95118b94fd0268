
/*
 * Holds one camera entry for timeline drawing: selection flags, an index plus a scratch index, an
 * ID, a time range and two rectangles, one for the item and one for its image.
 */
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class CameraItem
    {
        public bool IsSelect = false;
        public bool bStartTimeParse = false;
        public int Index { get; set; }
        public int IndexTmp { get; set; }
        public int ID { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public System.Drawing.RectangleF rect { get; set; }
        public System.Drawing.RectangleF rectImage { get; set; }
        public float fStartTime { get; set; }

        public CameraItem() { }

        public CameraItem(AnimationActionBase value) { }

        public void SetRect(float x, float y, float width, float height)
        {
            rect = new System.Drawing.RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Replaces only rectImage; rect is set separately through SetRect, and each call builds a
        /// new RectangleF from the four floats.
        /// </summary>
        public void SetImageRect(float x, float y, float width, float height)
        {
            rectImage = new System.Drawing.RectangleF(x, y, width, height);
        }

    }
}

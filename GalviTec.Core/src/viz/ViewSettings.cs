/*
 * Declares the explicit layout shared by all view settings parts and places scale and the zoom
 * control flag at fixed byte offsets.
 */
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Explicit)]
    public partial struct ViewSettings
    {
        [FieldOffset(168)] private float scale;
        [FieldOffset(172)] private bool zoomControlEnabled;

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public bool ZoomControlEnabled
        {
            get { return zoomControlEnabled; }
            set { zoomControlEnabled = value; }
        }
    }
}

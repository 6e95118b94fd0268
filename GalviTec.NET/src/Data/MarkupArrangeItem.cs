/*
 * Holds a markup, typed as object, with its vertex point, size, and a position whose HasPosition
 * flag starts false.
 */
using System.Drawing;

using GalviTec.NET.Utility;

namespace GalviTec.NET.Data
{
    internal class MarkupArrangeItem
    {
        internal object Markup { get; set; }
        internal PointF Vertex { get; set; }
        internal SizeF Size { get; set; }
        internal PointF Position { get; set; }
        internal bool HasPosition { get; set; }
    }
}

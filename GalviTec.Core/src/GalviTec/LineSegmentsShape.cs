using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// A shape made of separate line segments.
    /// </summary>
    public class LineSegmentsShape : StrokedShape
    {
        /// <summary>
        /// Gets or sets the line segments. Reading returns a new list; assigning replaces all segments.
        /// </summary>
        public unsafe List<LineSegment3> LineSegments
        {
            get
            {
                var result = new List<LineSegment3>();
                if (IsValid)
                {
                    // The geometry holds the segments' end points in pairs: begin at 0 and end at 8
                    // of the variant, which starts at offset 80. Line segments are alternative 2.
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 2)
                    {
                        viz.Vector3* point = m_arguments->pointsBegin;
                        viz.Vector3* end = m_arguments->pointsEnd;
                        // An odd point at the end has no partner and is skipped.
                        while (point != null && point + 1 < end)
                        {
                            result.Add(new LineSegment3(new Vector3(point), new Vector3(point + 1)));
                            point += 2;
                        }
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                    }
                }
                return result;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (!IsValid)
                    return;

                int count = value.Count * 2;
                var points = new viz.Vector3[Math.Max(1, count)];
                for (int i = 0; i < value.Count; i++)
                {
                    points[i * 2] = value[i].Point1.ToNative();
                    points[i * 2 + 1] = value[i].Point2.ToNative();
                }

                fixed (viz.Vector3* p = points)
                {
                    NativeMethods.shape___mthSetPoints(GetNative(), p, count);
                }
                NativeMethods.updPendingView(*(nint*)((IntPtr)NativeMethods.shape___mthGetScene(GetNative()) + 260));
                GC.KeepAlive(this);
            }
        }

        internal unsafe LineSegmentsShape(viz.Shape* shape) : base(shape)
        {
        }
    }
}

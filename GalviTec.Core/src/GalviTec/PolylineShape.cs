using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// A shape made of one open chain of line segments through its points.
    /// </summary>
    public class PolylineShape : StrokedShape
    {
        /// <summary>
        /// Gets the points of the polyline, in order, as a new read-only list.
        /// </summary>
        public unsafe IReadOnlyList<Vector3> Points
        {
            get
            {
                var result = new List<Vector3>();
                if (IsValid)
                {
                    // The geometry holds the points: begin at 0 and end at 8 of the variant, which
                    // starts at offset 80. A polyline is alternative 3.
                    std.GeometryVariant* m_arguments = (std.GeometryVariant*)((IntPtr)GetNative() + 80);
                    if (*(sbyte*)((IntPtr)m_arguments + 44) == 3)
                    {
                        for (viz.Vector3* point = m_arguments->pointsBegin; point != m_arguments->pointsEnd; point++)
                        {
                            result.Add(new Vector3(point));
                        }
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        NativeMethods.ThrowBadVariantAccess();
                    }
                }
                return result.AsReadOnly();
            }
        }

        internal unsafe PolylineShape(viz.Shape* shape) : base(shape)
        {
        }
    }
}

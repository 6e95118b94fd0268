/*
 * Sequence of coordinates with an indexer over its line segments, a closed flag and an untyped
 * Context slot.
 */
using NetTopologySuite.Geometries;

namespace NetTopologySuite.Noding
{
    internal interface ISegmentString
    {
        object Context { get; set; }

        Coordinate[] Coordinates { get; }

        int Count { get; }

        bool IsClosed { get; }

        LineSegment this[int index] { get; set; }
    }
}

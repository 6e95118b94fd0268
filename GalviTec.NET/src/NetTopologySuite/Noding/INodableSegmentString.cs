/*
 * Segment string that can record an intersection point at a segment index.
 */
using NetTopologySuite.Geometries;

namespace NetTopologySuite.Noding
{
    internal interface INodableSegmentString : ISegmentString
    {
        void AddIntersection(Coordinate intPt, int segmentIndex);
    }
}

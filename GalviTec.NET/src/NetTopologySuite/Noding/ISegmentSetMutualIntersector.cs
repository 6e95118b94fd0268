/*
 * Feeds segments from the given strings to a segment intersector for testing.
 */
using System.Collections.Generic;

namespace NetTopologySuite.Noding
{
    internal interface ISegmentSetMutualIntersector
    {
        void Process(IEnumerable<ISegmentString> segmentStrings, ISegmentIntersector segmentIntersector);
    }
}

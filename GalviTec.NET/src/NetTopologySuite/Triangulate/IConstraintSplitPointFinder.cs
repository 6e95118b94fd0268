/*
 * Finds where to split a constraint segment near an encroaching point.
 */
using NetTopologySuite.Geometries;

namespace NetTopologySuite.Triangulate
{
    internal interface IConstraintSplitPointFinder
    {
        Coordinate FindSplitPoint(Segment seg, Coordinate encroachPt);
    }
}

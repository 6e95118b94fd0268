/*
 * Factory that builds a constraint vertex at a point for a constraint segment.
 */
using NetTopologySuite.Geometries;

namespace NetTopologySuite.Triangulate
{
    internal interface ConstraintVertexFactory
    {
        ConstraintVertex CreateVertex(Coordinate p, Segment constraintSeg);
    }
}

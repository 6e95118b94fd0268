/*
 * Visits a triangle, an edge index and its neighbour across that edge.
 */
namespace NetTopologySuite.Triangulate.QuadEdge
{
    internal interface ITraversalVisitor
    {
        bool Visit(QuadEdgeTriangle currTri, int edgeIndex, QuadEdgeTriangle neighbTri);
    }
}

/*
 * Visitor handed the edges that form one triangle of a subdivision.
 */
namespace NetTopologySuite.Triangulate.QuadEdge
{
    internal interface ITriangleVisitor
    {
        void Visit(QuadEdge[] triEdges);
    }
}

/*
 * Locates a quad-edge in a subdivision for a given vertex.
 */
namespace NetTopologySuite.Triangulate.QuadEdge
{
    internal interface IQuadEdgeLocator
    {
        QuadEdge Locate(Vertex v);
    }
}

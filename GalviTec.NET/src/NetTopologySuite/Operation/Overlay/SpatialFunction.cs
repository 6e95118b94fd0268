/*
 * Overlay operations numbered 1 to 4; 0 matches no operation.
 */
namespace NetTopologySuite.Operation.Overlay
{
    internal enum SpatialFunction
    {
        Intersection = 1,
        Union = 2,
        Difference = 3,
        SymDifference = 4
    }
}

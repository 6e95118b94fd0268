/*
 * Topology validation error codes; -1 means no error, and the rest run 2 to 11, with no member at
 * 0 or 1.
 */
namespace NetTopologySuite.Operation.Valid
{
    internal enum TopologyValidationErrors
    {
        NoInvalidIntersection = -1,
        HoleOutsideShell = 2,
        NestedHoles = 3,
        DisconnectedInteriors = 4,
        SelfIntersection = 5,
        RingSelfIntersection = 6,
        NestedShells = 7,
        DuplicateRings = 8,
        TooFewPoints = 9,
        InvalidCoordinate = 10,
        RingNotClosed = 11
    }
}

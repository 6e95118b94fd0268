/*
 * Coordinate planes; Undefined is -1 and the named planes run 1 to 3.
 */
namespace NetTopologySuite.Mathematics
{
    internal enum Plane
    {
        Undefined = -1,
        XY = 1,
        YZ = 2,
        XZ = 3
    }
}

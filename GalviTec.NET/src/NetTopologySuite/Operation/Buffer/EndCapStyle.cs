/*
 * Buffer end cap shapes; numbering starts at 1, so 0 matches none.
 */
namespace NetTopologySuite.Operation.Buffer
{
    internal enum EndCapStyle
    {
        Round = 1,
        Flat = 2,
        Square = 3
    }
}

/*
 * Buffer corner join shapes, numbered from 1: round, mitre, bevel.
 */
namespace NetTopologySuite.Operation.Buffer
{
    internal enum JoinStyle
    {
        Round = 1,
        Mitre = 2,
        Bevel = 3
    }
}

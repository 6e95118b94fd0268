/*
 * Eight octants numbered 0 to 7, with Null as -1 for none.
 */
namespace NetTopologySuite.Noding
{
    internal enum Octants
    {
        Null = -1,
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7
    }
}

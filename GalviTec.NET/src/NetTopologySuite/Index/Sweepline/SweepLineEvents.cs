/*
 * Sweep-line event kinds; values start at 1, so 0 names none.
 */
namespace NetTopologySuite.Index.Sweepline
{
    internal enum SweepLineEvents
    {
        Insert = 1,
        Delete = 2
    }
}

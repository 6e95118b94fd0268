/*
 * Callback that receives a pair of sweep-line intervals found to overlap.
 */
namespace NetTopologySuite.Index.Sweepline
{
    internal interface ISweepLineOverlapAction
    {
        void Overlap(SweepLineInterval s0, SweepLineInterval s1);
    }
}

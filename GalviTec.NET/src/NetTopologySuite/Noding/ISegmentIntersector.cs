/*
 * Handles each segment pair; IsDone lets a caller stop processing early.
 */
namespace NetTopologySuite.Noding
{
    internal interface ISegmentIntersector
    {
        void ProcessIntersections(ISegmentString e0, int segIndex0, ISegmentString e1, int segIndex1);

        bool IsDone { get; }
    }
}

/*
 * Noder contract: call ComputeNodes on the strings, then GetNodedSubstrings for results.
 */
using System.Collections.Generic;

namespace NetTopologySuite.Noding
{
    internal interface INoder
    {
        void ComputeNodes(IList<ISegmentString> segStrings);

        IList<ISegmentString> GetNodedSubstrings();
    }
}

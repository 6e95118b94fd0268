using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// The renderable result of projecting generic data: connected segments per layer,
    /// solid shapes, per-layer entity counts and a renderability report.
    /// </summary>
    internal sealed class GenericRenderPlan
    {
        /// <summary>Connected segments per layer.</summary>
        public readonly Dictionary<GenericDataLayer, List<GenLine3>> Lines = new Dictionary<GenericDataLayer, List<GenLine3>>();

        /// <summary>Entries drawn as solid shapes.</summary>
        public readonly List<GenericSolidEntry> Solids = new List<GenericSolidEntry>();

        /// <summary>Entities drawn per layer.</summary>
        public readonly Dictionary<GenericDataLayer, long> PerLayer = new Dictionary<GenericDataLayer, long>();

        /// <summary>Renderability report for the projection.</summary>
        public GenericDataViewReport Report = new GenericDataViewReport();
    }
}

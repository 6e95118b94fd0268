using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// The generic view's private shape bookkeeping: which shapes exist, which layer
    /// owns them, what is hidden, and how many entities each layer carries.
    /// <c>Hidden</c> is not cleared by <see cref="Forget"/>, so it survives a re-project.
    /// </summary>
    internal sealed class GenericViewState
    {
        /// <summary>
        /// Shapes the loaded generic data created, bucketed by the layer each belongs to.
        /// </summary>
        public readonly Dictionary<GenericDataLayer, List<object>> Shapes = new Dictionary<GenericDataLayer, List<object>>();

        /// <summary>Which file owns each created shape.</summary>
        public readonly Dictionary<object, GenericFile> SolidOwner = new Dictionary<object, GenericFile>();

        /// <summary>Layers the user has hidden, kept across re-projections.</summary>
        public readonly HashSet<GenericDataLayer> Hidden = new HashSet<GenericDataLayer>();

        /// <summary>Entities drawn per layer, for the panel readout.</summary>
        public Dictionary<GenericDataLayer, long> PerLayer = new Dictionary<GenericDataLayer, long>();

        /// <summary>Latest renderability report, for the panel readout.</summary>
        public GenericDataViewReport LastReport;

        /// <summary>True once something is drawn, so a re-project knows to remove it first.</summary>
        public bool HasShapes
        {
            // Any bucket counts, even an empty one, so a bare BucketOf call for a new layer is
            // enough to make this true.
            get { return Shapes.Count > 0; }
        }

        /// <summary>Forgets every shape and count: the scene was just cleared.</summary>
        public void Forget()
        {
            // Owners are cleared along with the buckets, so no lookup outlives the shapes it
            // describes.
            Shapes.Clear();
            SolidOwner.Clear();
            PerLayer.Clear();
            // Readers of LastReport must handle null between a clear and the next projection.
            LastReport = null;
        }

        /// <summary>Every created shape, regardless of layer.</summary>
        public List<object> AllShapes()
        {
            // The result is a fresh list, so callers may remove shapes from the buckets while
            // walking it.
            List<object> all = new List<object>();
            foreach (KeyValuePair<GenericDataLayer, List<object>> entry in Shapes)
            {
                all.AddRange(entry.Value);
            }

            return all;
        }

        /// <summary>The bucket a layer's shapes are kept in, creating it on demand.</summary>
        public List<object> BucketOf(GenericDataLayer layer)
        {
            List<object> shapes;
            if (!Shapes.TryGetValue(layer, out shapes))
            {
                shapes = new List<object>();
                // The stored list itself is returned, so callers add shapes straight into the
                // layer's bucket.
                Shapes[layer] = shapes;
            }

            return shapes;
        }
    }
}

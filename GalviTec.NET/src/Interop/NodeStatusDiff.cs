using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Difference between the current session and a saved node-status (.xns) file.
    /// </summary>
    public class NodeStatusDiff
    {
        /// <summary>
        /// Nodes of the session that the file does not have.
        /// </summary>
        public List<NodeStatusItem> Added { get; private set; }

        /// <summary>
        /// Nodes of the file that the session no longer has.
        /// </summary>
        public List<NodeStatusItem> Missing { get; private set; }

        /// <summary>
        /// Nodes whose visibility or selection differs; the items carry the state saved in the file.
        /// </summary>
        public List<NodeStatusItem> Changed { get; private set; }

        public NodeStatusDiff(List<NodeStatusItem> added, List<NodeStatusItem> missing, List<NodeStatusItem> changed)
        {
            Added = added ?? new List<NodeStatusItem>();
            Missing = missing ?? new List<NodeStatusItem>();
            Changed = changed ?? new List<NodeStatusItem>();
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Result of comparing two nodes, as the control library hands it to hosts: the children found
    /// only under node 1 and those found only under node 2, as Data.Node lists. It wraps the core's
    /// <see cref="GalviTec.CompareResult"/>.
    /// </summary>
    public class CompareResult
    {
        internal Core VIZCore;
        internal GalviTec.CompareResult _CompareResult;

        private List<Node> _Node1ExclusiveChildren;
        private List<Node> _Node2ExclusiveChildren;

        internal CompareResult(GalviTec.CompareResult compareResult, Core vizcore)
        {
            _CompareResult = compareResult;
            VIZCore = vizcore;
        }

        /// <summary>Children that only node 1 has.</summary>
        public List<Node> Node1ExclusiveChildren
        {
            get
            {
                if (_Node1ExclusiveChildren == null)
                    _Node1ExclusiveChildren = ToNodes(_CompareResult != null ? _CompareResult.Node1ExclusiveChildren : null);
                return _Node1ExclusiveChildren;
            }
        }

        /// <summary>Children that only node 2 has.</summary>
        public List<Node> Node2ExclusiveChildren
        {
            get
            {
                if (_Node2ExclusiveChildren == null)
                    _Node2ExclusiveChildren = ToNodes(_CompareResult != null ? _CompareResult.Node2ExclusiveChildren : null);
                return _Node2ExclusiveChildren;
            }
        }

        /// <summary>True when neither node has children the other lacks.</summary>
        public bool IsIdentical
        {
            get { return Node1ExclusiveChildren.Count == 0 && Node2ExclusiveChildren.Count == 0; }
        }

        private List<Node> ToNodes(IEnumerable<GalviTec.Node> nodes)
        {
            if (nodes == null)
                return new List<Node>();
            return nodes.Where(n => n != null).Select(n => new Node(VIZCore, n)).ToList();
        }
    }
}

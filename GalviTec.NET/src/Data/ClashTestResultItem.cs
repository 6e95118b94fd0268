using System;
using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// One result of a clash test: the two nodes, what kind of interference they have, the
    /// distance and the two closest points.
    /// </summary>
    public class ClashTestResultItem
    {
        /// <summary>
        /// Kind of interference found.
        /// </summary>
        public enum ClashResultKind
        {
            /// <summary>Closer than the clearance distance.</summary>
            CLEARANCE,
            /// <summary>Within the proximity range.</summary>
            PROXIMITY,
            /// <summary>Touching, or overlapping less than the penetration tolerance.</summary>
            CONTACT,
            /// <summary>Overlapping more than the penetration tolerance.</summary>
            PENETRATION,
            /// <summary>Identical geometry at the same place.</summary>
            IDENTITY,
        }

        public ClashResultKind ResultKind { get; }
        /// <summary>Interference distance; negative for an overlap depth.</summary>
        public float Distance { get; }
        /// <summary>Closest point on node A.</summary>
        public Vertex3D Position1 { get; }
        /// <summary>Closest point on node B.</summary>
        public Vertex3D Position2 { get; }

        /// <summary>Node A; null when the result came straight from the core.</summary>
        public Node NodeA { get; }
        /// <summary>Node B; null when the result came straight from the core.</summary>
        public Node NodeB { get; }
        public int NodeIndexA { get; }
        public int NodeIndexB { get; }
        public string NodeNameA { get; }
        public string NodeNameB { get; }

        /// <summary>
        /// For an assembly result, the part results it stands for; empty otherwise.
        /// </summary>
        public List<ClashTestResultItem> SourceItems { get; } = new List<ClashTestResultItem>();

        /// <summary>
        /// A result copied from the core's interference item.
        /// </summary>
        internal ClashTestResultItem(InterferenceItem item)
        {
            ResultKind = ToKind(item.Status);
            Distance = item.Distance;
            Position1 = new Vertex3D(item.Position1);
            Position2 = new Vertex3D(item.Position2);
            NodeIndexA = item.Node1 != null ? (int)item.Node1.Index : -1;
            NodeIndexB = item.Node2 != null ? (int)item.Node2.Index : -1;
            NodeNameA = item.Node1 != null ? (item.Node1.Name ?? string.Empty) : string.Empty;
            NodeNameB = item.Node2 != null ? (item.Node2.Name ?? string.Empty) : string.Empty;
            NodeA = item.Node1 != null ? new Node(null, item.Node1) : null;
            NodeB = item.Node2 != null ? new Node(null, item.Node2) : null;
        }

        /// <summary>
        /// An assembly-level result: the kind, distance and points of <paramref name="clashItem"/>
        /// (the strongest part result) credited to the assemblies <paramref name="nodeA"/> and
        /// <paramref name="nodeB"/>, with the part results in <see cref="SourceItems"/>.
        /// </summary>
        internal ClashTestResultItem(ClashTestResultItem clashItem, Node nodeA, Node nodeB, List<ClashTestResultItem> source)
        {
            ResultKind = clashItem.ResultKind;
            Distance = clashItem.Distance;
            Position1 = clashItem.Position1;
            Position2 = clashItem.Position2;
            NodeA = nodeA;
            NodeB = nodeB;
            NodeIndexA = nodeA != null ? nodeA.Index : -1;
            NodeIndexB = nodeB != null ? nodeB.Index : -1;
            NodeNameA = nodeA != null ? nodeA.NodeName : string.Empty;
            NodeNameB = nodeB != null ? nodeB.NodeName : string.Empty;
            if (source != null) SourceItems.AddRange(source);
        }

        /// <summary>
        /// The kind as a word for reports: "Clearance", "Proximity", "Contact", "Penetration" or
        /// "Identity".
        /// </summary>
        public string GetResultKindString()
        {
            switch (ResultKind)
            {
                case ClashResultKind.CLEARANCE: return "Clearance";
                case ClashResultKind.PROXIMITY: return "Proximity";
                case ClashResultKind.CONTACT: return "Contact";
                case ClashResultKind.PENETRATION: return "Penetration";
                case ClashResultKind.IDENTITY: return "Identity";
                default: return ResultKind.ToString();
            }
        }

        /// <summary>
        /// The core's status as a result kind; Clash is penetration. NoInterference does not occur
        /// in results and reads as contact.
        /// </summary>
        private static ClashResultKind ToKind(InterferenceStatus status)
        {
            switch (status)
            {
                case InterferenceStatus.Clearance: return ClashResultKind.CLEARANCE;
                case InterferenceStatus.Proximity: return ClashResultKind.PROXIMITY;
                case InterferenceStatus.Clash: return ClashResultKind.PENETRATION;
                case InterferenceStatus.Identity: return ClashResultKind.IDENTITY;
                default: return ClashResultKind.CONTACT;
            }
        }
    }
}

using System.Runtime.InteropServices;
using System.Collections.Generic;
using viz;

namespace GalviTec {
    /// <summary>
    /// Default settings are both groups of type Part, clearance and proximity off, clearance 100,
    /// proximity 10 and clash -0.1.
    /// </summary>
    public class InterferenceCheckTask {
        private InterferenceCheckNodeType m_group1Type;
        private InterferenceCheckNodeType m_group2Type;
        private bool m_isClearanceCheckEnabled;
        private bool m_isProximityCheckEnabled;
        /// <summary>
        /// Left at the enum's zero value unless it is set.
        /// </summary>
        private InterferenceResultMode m_resultMode;

        private List<Node> m_group1;
        private List<Node> m_group2;
        private float m_clearanceDistance = 100;
        private float m_proximityDistance = 10;
        /// <summary>
        /// Clash distance stays negative. The setter keeps it at or below -0.01.
        /// </summary>
        private float m_clashDistance = -0.1f;

        /// <summary>
        /// Initialize the interference check task.
        /// </summary>
        public InterferenceCheckTask() {
            m_group1 = new List<Node>(0);
            m_group2 = new List<Node>(0);
            m_group1Type = InterferenceCheckNodeType.Part;
            m_group2Type = InterferenceCheckNodeType.Part;
            m_isClearanceCheckEnabled = false;
            m_isProximityCheckEnabled = false;
        }

        /// <summary>
        /// The node type of group 1.
        /// </summary>
        public InterferenceCheckNodeType Group1Type { get => m_group1Type; set => m_group1Type = value; }

        /// <summary>
        /// The node type of group 2.
        /// </summary>
        public InterferenceCheckNodeType Group2Type { get => m_group2Type; set => m_group2Type = value; }

        /// <summary>
        /// Enable/disable clearance check
        /// </summary>
        public bool IsClearanceCheckEnabled {
            get => m_isClearanceCheckEnabled;
            // The bool is marshaled as a single byte.
            [param: MarshalAs(UnmanagedType.U1)] set => m_isClearanceCheckEnabled = value;
        }

        /// <summary>
        /// Clearance distance
        /// </summary>
        public float ClearanceDistance {
            get => m_clearanceDistance;
            set {
                // Values below 0.01, including zero and negatives, are raised to 0.01. For
                // example, -5 stores 0.01 and 2.5 stores 2.5.
                if (value < 0.01f) {
                    value = 0.01f;
                }
                m_clearanceDistance = value;
            }
        }

        /// <summary>
        /// Enable/disable proximity detection
        /// </summary>
        public bool IsProximityCheckEnabled {
            get => m_isProximityCheckEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_isProximityCheckEnabled = value;
        }

        /// <summary>
        /// Proximity distance
        /// </summary>
        public float ProximityDistance {
            get => m_proximityDistance;
            set {
                // Same lower bound as clearance. For example, 0.001 stores 0.01.
                if (value < 0.01f) {
                    value = 0.01f;
                }
                m_proximityDistance = value;
            }
        }

        /// <summary>
        /// Clash distance
        /// </summary>
        public float ClashDistance {
            get => m_clashDistance;
            set {
                // Values above -0.01 are lowered to -0.01. For example, 0 or 0.5 stores -0.01 and
                // -2 stores -2.
                if (value > -0.01f) {
                    value = -0.01f;
                }
                m_clashDistance = value;
            }
        }

        /// <summary>
        /// The result mode for the checker.
        /// </summary>
        public InterferenceResultMode ResultMode { get => m_resultMode; set => m_resultMode = value; }

        /// <summary>
        /// Add a node to group 1
        /// </summary>
        internal List<Node> Group1 => m_group1;

        internal List<Node> Group2 => m_group2;

        public void AddGroup1(Node node) {
            // There is no duplicate check, so the same node can be added more than once.
            m_group1.Add(node);
        }

        /// <summary>
        /// Add a node to group 2
        /// </summary>
        public void AddGroup2(Node node) {
            m_group2.Add(node);
        }

        /// <summary>
        /// Set the group 1 collection
        /// </summary>
        public void SetGroup1(List<Node> nodes) {
            // The caller's list is stored as given, not copied, and without a null check. Later
            // changes to it, and later AddGroup1 calls, affect the same list.
            m_group1 = nodes;
        }

        /// <summary>
        /// Set the group 2 collection
        /// </summary>
        public void SetGroup2(List<Node> nodes) {
            // Same as SetGroup1. The given list is shared, not copied.
            m_group2 = nodes;
        }
    }
}

namespace GalviTec {
    /// <summary>
    /// An item found by the interference check between two nodes.
    /// </summary>
    public class InterferenceItem {
        /// <summary>
        /// Holds one result pair. All members are get-only, so callers can read an item but never
        /// change it.
        /// </summary>
        private Node m_node1;
        private Node m_node2;

        private InterferenceStatus m_status;
        /// <summary>
        /// Position1 belongs to Node1 and Position2 to Node2, following the numbering of the node
        /// properties.
        /// </summary>
        private Vector3 m_position1;
        private Vector3 m_position2;
        private Vector3 m_direction;
        private float m_distance;

        /// <summary>
        /// The first node of the interference item
        /// </summary>
        public Node Node1 => m_node1;

        /// <summary>
        /// The second node of the interference item.
        /// </summary>
        public Node Node2 => m_node2;

        /// <summary>
        /// The status of the item.
        /// </summary>
        public InterferenceStatus Status => m_status;

        /// <summary>
        /// The position of the interference item in node 1
        /// </summary>
        public Vector3 Position1 => m_position1;

        /// <summary>
        /// The position of the interference item in node 2.
        /// </summary>
        public Vector3 Position2 => m_position2;

        /// <summary>
        /// The direction of the interference item.
        /// </summary>
        public Vector3 Direction => m_direction;

        /// <summary>
        /// The distance between the 2 interference items.
        /// </summary>
        public float Distance => m_distance;

        internal InterferenceItem(Node node1, Node node2, InterferenceStatus status, Vector3 position1, Vector3 position2, Vector3 direction, float distance) {
            m_node1 = node1;
            m_node2 = node2;
            m_status = status;
            m_position1 = position1;
            m_position2 = position2;
            m_direction = direction;
            m_distance = distance;
        }
    }
}

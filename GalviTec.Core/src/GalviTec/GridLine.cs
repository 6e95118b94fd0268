namespace GalviTec {
    /// <summary>
    /// Plain managed holder. The internal constructor copies id, offset and label, and no native
    /// pointer is kept afterwards.
    /// </summary>
    public class GridLine {
        private int m_id;
        private float m_offset;
        private string m_customLabel;

        internal unsafe GridLine(viz.GridLine* gridLine) {
            m_offset = 0;
            m_id = gridLine->id;
            m_offset = gridLine->offset;
            // The native label text is copied into a managed string.
            m_customLabel = new string(gridLine->customLabel.text);
        }

        /// <summary>
        /// Create a GridLine object.
        /// </summary>
        public GridLine() {
            // For this constructor, ID starts at 0 and CustomLabel starts as null.
            m_offset = 0;
        }

        /// <summary>
        /// The ID of the GridLine.
        /// </summary>
        public int ID { get => m_id; set => m_id = value; }

        /// <summary>
        /// The offset of the GridLine from the original position.
        /// </summary>
        public float Offset { get => m_offset; set => m_offset = value; }

        /// <summary>
        /// The custom label of the grid line.
        /// </summary>
        public string CustomLabel { get => m_customLabel; set => m_customLabel = value; }
    }
}

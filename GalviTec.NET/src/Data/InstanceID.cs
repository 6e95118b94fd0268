namespace GalviTec.NET.Data
{
    /// <summary>
    /// Uniquely identifies a node within the 3D scene tree by combining an entity ID and a node index.
    /// </summary>
    /// <seealso cref="ObjectAttribute"/>
    /// <seealso cref="ObjectAttributeCollection"/>
    public class InstanceID
    {
        /// <summary>
        /// Scene entity identifier.
        /// </summary>
        public uint EntityID;

        /// <summary>
        /// Node index within the entity.
        /// </summary>
        public uint NodeIndex;

        /// <summary>
        /// Initializes a new instance with both values set to zero.
        /// </summary>
        public InstanceID() { this.EntityID = 0; this.NodeIndex = 0; }

        /// <summary>
        /// Initializes a new instance with the given entity ID and node index.
        /// </summary>
        /// <param name="entityID">Scene entity ID.</param>
        /// <param name="nodeIndex">Node index.</param>
        public InstanceID(uint entityID, uint nodeIndex) { this.EntityID = entityID; this.NodeIndex = nodeIndex; }

        /// <summary>
        /// Initializes a new instance with the given integer entity ID and node index (signed to unsigned conversion).
        /// </summary>
        /// <param name="entityID">Scene entity ID.</param>
        /// <param name="nodeIndex">Node index.</param>
        public InstanceID(int entityID, int nodeIndex)
        {
            // Negative values are rejected rather than wrapped, since casting -1 to uint would
            // yield 4294967295.
            if (entityID < 0)
                throw new System.IndexOutOfRangeException();
            if (nodeIndex < 0)
                throw new System.IndexOutOfRangeException();
            this.EntityID = (uint)entityID;
            this.NodeIndex = (uint)nodeIndex;
        }

        /// <summary>
        /// Returns a human-readable string of the form "EntityID-NodeIndex".
        /// </summary>
        public override string ToString()
        {
            // For EntityID 5 and NodeIndex 12 this yields "5-12". Equals is not overridden, so two
            // instances with the same values still compare unequal.
            return string.Format("{0}-{1}", this.EntityID, this.NodeIndex);
        }

        internal QueryID GetQueryID()
        {
            // Builds a new engine query key from the same two values on each call.
            return new QueryID(this.EntityID, this.NodeIndex);
        }
    }
}

/*
 * Pairs an entity ID with a node index; the constructor sets both fields.
 */
namespace GalviTec
{
    public struct QueryID
    {
        public uint EntityID;
        public uint NodeIndex;

        public QueryID(uint entityID, uint nodeIndex)
        {
            EntityID = entityID;
            NodeIndex = nodeIndex;
        }
    }
}

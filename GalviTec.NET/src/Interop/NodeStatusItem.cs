namespace GalviTec.NET.Data
{
    /// <summary>
    /// One node of a node-status comparison. EntityID and Index are -1 for a node that is no
    /// longer in the session.
    /// </summary>
    public class NodeStatusItem
    {
        public string ParentName { get; private set; }
        public string Name { get; private set; }
        public bool Visible { get; private set; }
        public bool Selected { get; private set; }
        public int EntityID { get; private set; }
        public int Index { get; private set; }

        public NodeStatusItem(string parentName, string name, bool visible, bool selected, int entityID, int index)
        {
            ParentName = parentName;
            Name = name;
            Visible = visible;
            Selected = selected;
            EntityID = entityID;
            Index = index;
        }
    }
}

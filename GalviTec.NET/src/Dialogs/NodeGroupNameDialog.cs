namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the name of a node group, new or renamed.
    /// </summary>
    internal class NodeGroupNameDialog : TextInputDialog
    {
        /// <summary>
        /// Trimmed on read, so a name typed with surrounding spaces comes back without them.
        /// </summary>
        public string NameText
        {
            get => InputText.Trim();
            set => InputText = value;
        }

        public NodeGroupNameDialog() : base("Group Name", "Name")
        {
        }
    }
}

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the name of a custom input preset. Whether the name is allowed is checked by the caller.
    /// </summary>
    internal class InputPresetNameDialog : TextInputDialog
    {
        /// <summary>
        /// Trimmed on read, so a name typed with surrounding spaces comes back without them.
        /// </summary>
        public string NameText
        {
            get => InputText.Trim();
            set => InputText = value;
        }

        public InputPresetNameDialog() : base("Preset Name", "Name")
        {
        }
    }
}

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the text of a text sketch.
    /// </summary>
    internal class SketchTextDialog : TextInputDialog
    {
        /// <summary>
        /// The sketch text as typed.
        /// </summary>
        public string SketchText
        {
            get => InputText;
            set => InputText = value;
        }

        public SketchTextDialog() : base("Sketch Text", "Text")
        {
        }
    }
}

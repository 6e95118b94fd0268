namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the text of a note. Line breaks are kept, so Enter starts a new line.
    /// </summary>
    internal class EditNoteDialog : TextInputDialog
    {
        /// <summary>
        /// The note text as typed, line breaks included.
        /// </summary>
        public string NoteText
        {
            get => InputText;
            set => InputText = value;
        }

        public EditNoteDialog() : base("Note", "Text", true)
        {
        }

        /// <param name="text">The text shown when the dialog opens, e.g. the note's current text.</param>
        public EditNoteDialog(string text) : this()
        {
            NoteText = text;
        }
    }
}

/*
 * Holds default note text, symbol type, symbol text and model name level; the constructor starts
 * the strings as empty rather than null and the numbers at zero.
 */
namespace GalviTec.NET.Data
{
    internal class SurfaceNoteDefaultData
    {
        public string NoteText { get; set; }

        public int SymbolType { get; set; }

        public int ModelNameLevel { get; set; }

        public string SymbolText { get; set; }

        public SurfaceNoteDefaultData()
        {
            NoteText = string.Empty;
            SymbolType = 0;
            ModelNameLevel = 0;
            SymbolText = string.Empty;
        }
    }
}

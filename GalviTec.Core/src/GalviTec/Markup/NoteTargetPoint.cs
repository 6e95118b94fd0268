/*
 * Mutable data holder for a note target: a position plus the type and text of the symbol placed
 * there.
 */
using GalviTec;

namespace GalviTec.Markup
{
    public class NoteTargetPoint
    {
        #region Constructors
        public NoteTargetPoint(GalviTec.Vector3 position, NoteSymbolType symbolType, string symbolText)
        {
            this.position = position;
            this.symbolType = symbolType;
            this.symbolText = symbolText;
        }
        /// <summary>
        /// Leaves Position at the Vector3 default, while the field initializers set SymbolType to
        /// None and SymbolText to an empty string rather than null.
        /// </summary>
        public NoteTargetPoint(){

        }
        #endregion

        #region Properties
        public GalviTec.Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        public NoteSymbolType SymbolType
        {
            get { return symbolType; }
            set { symbolType = value; }
        }
        public string SymbolText
        { 
            get { return symbolText; }
            set { symbolText = value; }
        }

        private GalviTec.Vector3 position;
        private NoteSymbolType symbolType = NoteSymbolType.None;
        private string symbolText = "";
        #endregion
    }
}

/*
 * Holds options for a shape selection: a command text and the shape types that may be selected,
 * both stored as given without validation.
 */
namespace GalviTec
{
    /// <summary>
    /// Class ShapeSelectionOptions.
    /// </summary>
    public sealed class ShapeSelectionOptions
    {
        /// <summary>
        /// Gets or sets the command text.
        /// </summary>
        /// <value>The command text.</value>
        public string CommandText
        {
            get { return m_CommandText; }
            set { m_CommandText = value; }
        }

        public ShapeType[] SelectableShapeTypes
        {
            get { return m_selectableShapeTypes; }
            // The array reference is kept, not copied, so later edits to the caller's array change
            // these options; null is accepted.
            set { m_selectableShapeTypes = value; }
        }

        public void SetSelectableShapeTypes(params ShapeType[] types)
        {
            // Calling with no arguments stores an empty array rather than null.
            m_selectableShapeTypes = types;
        }


        #region Data members
        string m_CommandText;
   
        ShapeType[] m_selectableShapeTypes;
        #endregion
    }
}

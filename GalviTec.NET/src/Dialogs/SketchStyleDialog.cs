using System.Drawing;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Edits the text and line style of sketches in a property grid. The caller reads the values back after OK.
    /// </summary>
    internal class SketchStyleDialog : PropertyGridDialog
    {
        private readonly SketchStyleValues _values = new SketchStyleValues();

        /// <summary>
        /// The sketch style values the dialog edits.
        /// </summary>
        public class SketchStyleValues
        {
            public Color TextColor { get; set; }
            public bool TextShadowEnabled { get; set; }
            public TextSizeType TextSize { get; set; }
            public int LineStrokeThickness { get; set; }
            public Color LineStrokeColor { get; set; }
            public StrokePattern LineStrokePattern { get; set; }
        }

        public Color TextColor => _values.TextColor;

        public bool TextShadowEnabled => _values.TextShadowEnabled;

        public TextSizeType TextSize => _values.TextSize;

        public int LineStrokeThickness => _values.LineStrokeThickness;

        public Color LineStrokeColor => _values.LineStrokeColor;

        public StrokePattern LineStrokePattern => _values.LineStrokePattern;

        /// <param name="ctrl">The control the sketches belong to.</param>
        /// <param name="style">Style shown when the dialog opens; the dialog does not change it.</param>
        public SketchStyleDialog(GalviTecControl ctrl, SketchStyle style) : base("Sketch Style")
        {
            if (style != null)
            {
                _values.TextColor = style.TextColor;
                _values.TextShadowEnabled = style.IsTextShadowEnabled;
                _values.TextSize = style.TextSize;
                _values.LineStrokeThickness = style.LineStrokeThickness;
                _values.LineStrokeColor = style.LineStrokeColor;
                _values.LineStrokePattern = style.LineStrokePattern;
            }
            SelectedObject = _values;
        }
    }
}

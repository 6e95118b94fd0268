using System;
using System.Drawing;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// The style of one note (box, text, leader line, symbol and arrow), resolved against the
    /// global note settings. Built from a note it shows the note's effective style; SetStyle writes
    /// all values back to the note as its custom style.
    /// </summary>
    public class NoteCustomStyle : VIZCoreBase
    {
        internal GalviTecControl VIZCtrl;
        internal GalviTec.Markup.Note Note;
        internal GalviTec.Markup.NoteCustomStyle customStyle;

        public Color BoxFillColor { get; set; }
        public Color BoxStrokeColor { get; set; }
        public Color TextColor { get; set; }
        public HorizontalAlignment TextHorizontalAlignment { get; set; }
        public TextSizeType TextSize { get; set; }
        public Color LineStrokeColor { get; set; }
        public StrokePattern LineStrokePattern { get; set; }
        public float LineStrokeThickness { get; set; }
        public Color SymbolFillColor { get; set; }
        public Color SymbolStrokeColor { get; set; }
        public Color SymbolTextColor { get; set; }
        public TextSizeType SymbolTextSize { get; set; }
        public float SymbolSize { get; set; }
        public Color ArrowColor { get; set; }
        public float ArrowHeadSize { get; set; }

        /// <summary>
        /// Leaves Note null and every property at its type default. NoteItem.SetStyle (or the
        /// note manager) assigns VIZCore and Note before SetStyle is called.
        /// </summary>
        internal NoteCustomStyle(Core vizcore, GalviTecControl ctrl) : base(vizcore)
        {
            VIZCtrl = ctrl;
        }

        /// <summary>
        /// A null note returns before GetStyle, so every property keeps its type default.
        /// </summary>
        internal NoteCustomStyle(Core vizcore, GalviTecControl ctrl, GalviTec.Markup.Note note) : base(vizcore)
        {
            VIZCtrl = ctrl;
            if (note == null) return;

            Note = note;
            GetStyle();
        }

        /// <summary>
        /// Takes every property from the global note settings, then overwrites the ones the
        /// note's custom style has a value for.
        /// </summary>
        internal void GetStyle()
        {
            if (VIZCore == null) return;

            customStyle = Note.CustomStyle;

            BoxFillColor = VIZCore.SettingsManager.Note.BoxFillColor.ToColor();
            BoxStrokeColor = VIZCore.SettingsManager.Note.BoxStrokeColor.ToColor();
            TextColor = VIZCore.SettingsManager.Note.TextColor.ToColor();
            TextHorizontalAlignment = (HorizontalAlignment)VIZCore.SettingsManager.Note.TextHorizontalAlignment;
            TextSize = (TextSizeType)VIZCore.SettingsManager.Note.TextSize;
            LineStrokeColor = VIZCore.SettingsManager.Note.LineStrokeColor.ToColor();
            LineStrokePattern = (StrokePattern)VIZCore.SettingsManager.Note.LineStrokePattern;
            LineStrokeThickness = VIZCore.SettingsManager.Note.LineStrokeThickness;
            SymbolFillColor = VIZCore.SettingsManager.Note.SymbolFillColor.ToColor();
            SymbolStrokeColor = VIZCore.SettingsManager.Note.SymbolStrokeColor.ToColor();
            SymbolTextColor = VIZCore.SettingsManager.Note.SymbolTextColor.ToColor();
            SymbolTextSize = (TextSizeType)VIZCore.SettingsManager.Note.SymbolTextSize;
            SymbolSize = VIZCore.SettingsManager.Note.SymbolSize;
            ArrowColor = VIZCore.SettingsManager.Note.ArrowColor.ToColor();
            ArrowHeadSize = VIZCore.SettingsManager.Note.ArrowHeadSize;

            // Without a custom style the object is a plain copy of the global settings.
            if (customStyle == null) return;

            if (customStyle.BoxFillColor.HasValue) BoxFillColor = customStyle.BoxFillColor.Value.ToColor();
            if (customStyle.BoxStrokeColor.HasValue) BoxStrokeColor = customStyle.BoxStrokeColor.Value.ToColor();
            if (customStyle.TextColor.HasValue) TextColor = customStyle.TextColor.Value.ToColor();
            if (customStyle.TextHorizontalAlignment.HasValue) TextHorizontalAlignment = (HorizontalAlignment)customStyle.TextHorizontalAlignment.Value;
            if (customStyle.TextSize.HasValue) TextSize = (TextSizeType)customStyle.TextSize.Value;
            if (customStyle.LineStrokeColor.HasValue) LineStrokeColor = customStyle.LineStrokeColor.Value.ToColor();
            if (customStyle.LineStrokePattern.HasValue) LineStrokePattern = (StrokePattern)customStyle.LineStrokePattern.Value;
            if (customStyle.LineStrokeThickness.HasValue) LineStrokeThickness = customStyle.LineStrokeThickness.Value;
            if (customStyle.SymbolFillColor.HasValue) SymbolFillColor = customStyle.SymbolFillColor.Value.ToColor();
            if (customStyle.SymbolStrokeColor.HasValue) SymbolStrokeColor = customStyle.SymbolStrokeColor.Value.ToColor();
            if (customStyle.SymbolTextColor.HasValue) SymbolTextColor = customStyle.SymbolTextColor.Value.ToColor();
            if (customStyle.SymbolTextSize.HasValue) SymbolTextSize = (TextSizeType)customStyle.SymbolTextSize.Value;
            if (customStyle.SymbolSize.HasValue) SymbolSize = customStyle.SymbolSize.Value;
            if (customStyle.ArrowColor.HasValue) ArrowColor = customStyle.ArrowColor.Value.ToColor();
            if (customStyle.ArrowHeadSize.HasValue) ArrowHeadSize = customStyle.ArrowHeadSize.Value;
        }

        /// <summary>
        /// Writes every property to the note as a new custom style, so the note keeps these values
        /// even when the global note settings change later.
        /// </summary>
        internal void SetStyle()
        {
            if (VIZCore == null || Note == null) return;

            customStyle = new GalviTec.Markup.NoteCustomStyle();

            customStyle.BoxFillColor = new Color4(BoxFillColor);
            customStyle.BoxStrokeColor = new Color4(BoxStrokeColor);
            customStyle.TextColor = new Color4(TextColor);
            customStyle.TextHorizontalAlignment = (GalviTec.HorizontalAlignment)TextHorizontalAlignment;
            customStyle.TextSize = (Int32)TextSize;
            customStyle.LineStrokeColor = new Color4(LineStrokeColor);
            customStyle.LineStrokePattern = (GalviTec.StrokePattern)LineStrokePattern;
            customStyle.LineStrokeThickness = LineStrokeThickness;
            customStyle.SymbolFillColor = new Color4(SymbolFillColor);
            customStyle.SymbolStrokeColor = new Color4(SymbolStrokeColor);
            customStyle.SymbolTextColor = new Color4(SymbolTextColor);
            customStyle.SymbolTextSize = (Int32)SymbolTextSize;
            customStyle.SymbolSize = SymbolSize;
            customStyle.ArrowColor = new Color4(ArrowColor);
            customStyle.ArrowHeadSize = ArrowHeadSize;

            Note.CustomStyle = customStyle;
        }
    }
}

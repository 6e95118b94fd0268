using System.Drawing;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Default style values that apply to all annotations not overridden by a per-note custom style.
    /// The color, size, and layout properties mirror the corresponding entry in
    /// <c>VIZCore.SettingsManager.Note</c> and are applied to the engine via
    /// <see cref="SettingsApplyScope"/> when changed.
    /// </summary>
    public class NoteStyle : VIZCoreBase
    {
        /// <summary>
        /// Each public property is a plain snapshot field, and assigning it does not reach the
        /// engine until SetStyle copies it into the matching underscore property. The underscore
        /// properties read and write VIZCore.SettingsManager.Note directly. The constructor sets
        /// this ID to 0.
        /// </summary>
        internal uint _ID { get; set; }

        /// <summary>
        /// Gets the unique identifier associated with this (default) style.
        /// </summary>
        /// <remarks>Returns 0 for the built-in default style.</remarks>
        public uint ID { get { return _ID; } }

        /// <summary>
        /// Gets or sets the default fill color for the annotation box.
        /// </summary>
        public Color BoxFillColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine BoxFillColor value.
        /// </summary>
        internal Color _BoxFillColor
        {
            // Without a core the getter yields Color.Empty and the setter does nothing, so such a
            // style neither reads nor changes engine settings.
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.BoxFillColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                // Applying right after each write pushes every property to the engine on its own,
                // so SetStyle triggers one apply per property whose setter calls it.
                VIZCore.SettingsManager.Note.BoxFillColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default stroke color for the annotation box.
        /// </summary>
        public Color BoxStrokeColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine BoxStrokeColor value.
        /// </summary>
        internal Color _BoxStrokeColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.BoxStrokeColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.BoxStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default fill color when an annotation is highlighted.
        /// </summary>
        public Color HighlightedBoxFillColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine HighlightedBoxFillColor value.
        /// </summary>
        internal Color _HighlightedBoxFillColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.HighlightedBoxFillColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.HighlightedBoxFillColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default stroke color when an annotation is highlighted.
        /// </summary>
        public Color HighlightedBoxStrokeColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine HighlightedBoxStrokeColor value.
        /// </summary>
        internal Color _HighlightedBoxStrokeColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.HighlightedBoxStrokeColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.HighlightedBoxStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default stroke color when an annotation is selected.
        /// </summary>
        public Color SelectedBoxStrokeColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine SelectedBoxStrokeColor value.
        /// </summary>
        internal Color _SelectedBoxStrokeColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.SelectedBoxStrokeColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.SelectedBoxStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default color for the annotation text.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine TextColor value.
        /// </summary>
        internal Color _TextColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.TextColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.TextColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default horizontal text alignment inside the annotation box.
        /// </summary>
        public HorizontalAlignment TextHorizontalAlignment { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine TextHorizontalAlignment value.
        /// </summary>
        internal HorizontalAlignment _TextHorizontalAlignment
        {
            // Values convert between this HorizontalAlignment and GalviTec.HorizontalAlignment
            // by numeric cast, so both enums must keep matching underlying values.
            get { return VIZCore == null ? HorizontalAlignment.Center : (HorizontalAlignment)VIZCore.SettingsManager.Note.TextHorizontalAlignment; }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.TextHorizontalAlignment = (GalviTec.HorizontalAlignment)value;
            }
        }

        /// <summary>
        /// Gets or sets the default text size.
        /// </summary>
        public TextSizeType TextSize { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine TextSize value.
        /// </summary>
        internal TextSizeType _TextSize
        {
            // An engine int with no matching member still casts without error and yields an
            // unnamed TextSizeType value.
            get { return VIZCore == null ? TextSizeType.Size_14 : (TextSizeType)VIZCore.SettingsManager.Note.TextSize; }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.TextSize = (int)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default stroke color for the anchor line.
        /// </summary>
        public Color LineStrokeColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine LineStrokeColor value.
        /// </summary>
        internal Color _LineStrokeColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.LineStrokeColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.LineStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default stroke pattern for the anchor line.
        /// </summary>
        public StrokePattern LineStrokePattern { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine LineStrokePattern value.
        /// </summary>
        internal StrokePattern _LineStrokePattern
        {
            get { return (StrokePattern)VIZCore.SettingsManager.Note.LineStrokePattern; }
            set
            {
                if (VIZCore == null)
                    return;

                // StrokePattern is converted to the engine's enum by numeric value, so the two
                // enum definitions must stay aligned.
                VIZCore.SettingsManager.Note.LineStrokePattern = (GalviTec.StrokePattern)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default stroke thickness for the anchor line.
        /// </summary>
        public float LineStrokeThickness { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine LineStrokeThickness value.
        /// </summary>
        internal float _LineStrokeThickness
        {
            // The fallback values are used only when there is no core: 1.0 here, and 6.0, 12.0,
            // Size_14 and Size_10 in the other getters. GetStyle returns before reading any of
            // them in that case, so they surface only through direct reads.
            get { return VIZCore == null ? 1.0F : VIZCore.SettingsManager.Note.LineStrokeThickness; }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.LineStrokeThickness = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default fill color for the target-point arrowhead.
        /// </summary>
        public Color ArrowColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine ArrowColor value.
        /// </summary>
        internal Color _ArrowColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.ArrowColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.ArrowColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the default arrowhead size for the target point marker.
        /// </summary>
        public float ArrowHeadSize { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine ArrowHeadSize value.
        /// </summary>
        internal float _ArrowHeadSize
        {
            get { return VIZCore == null ? 6.0F : VIZCore.SettingsManager.Note.ArrowHeadSize; }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.ArrowHeadSize = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        // visibility of the text
        internal bool TextVisible { get; set; }

        // use symbol instead of text
        internal bool UseSymbol { get; set; }

        /// <summary>
        /// Gets or sets the symbol fill color.
        /// </summary>
        public Color SymbolFillColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine SymbolFillColor value.
        /// </summary>
        internal Color _SymbolFillColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.SymbolFillColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.SymbolFillColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the symbol stroke color.
        /// </summary>
        public Color SymbolStrokeColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine SymbolStrokeColor value.
        /// </summary>
        internal Color _SymbolStrokeColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.SymbolStrokeColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.SymbolStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the symbol size.
        /// </summary>
        public float SymbolSize { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine SymbolSize value.
        /// </summary>
        internal float _SymbolSize
        {
            get { return VIZCore == null ? 12.0F : VIZCore.SettingsManager.Note.SymbolSize; }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.SymbolSize = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the symbol text color.
        /// </summary>
        public Color SymbolTextColor { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine SymbolTextColor value.
        /// </summary>
        internal Color _SymbolTextColor
        {
            get { return VIZCore == null ? Color.Empty : VIZCore.SettingsManager.Note.SymbolTextColor.ToColor(); }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.SymbolTextColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets the symbol text size.
        /// </summary>
        public TextSizeType SymbolTextSize { get; set; }

        /// <summary>
        /// Internal property that synchronizes with Core markup engine SymbolTextSize value.
        /// </summary>
        internal TextSizeType _SymbolTextSize
        {
            get { return VIZCore == null ? TextSizeType.Size_10 : (TextSizeType)VIZCore.SettingsManager.Note.SymbolTextSize; }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.SettingsManager.Note.SymbolTextSize = (int)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets whether the symbol text font is bold.
        /// </summary>
        internal bool SymbolFontBold { get; set; }

        /// <summary>
        /// Gets or sets the symbol text string.
        /// </summary>
        internal string SymbolText { get; set; }

        /// <summary>
        /// Gets or sets the symbol position type.
        /// </summary>
        internal SymbolPositionKind SymbolPosition { get; set; }

        /// <summary>
        /// Gets or sets the symbol text offset.
        /// </summary>
        internal Vertex3D SymbolTextOffset { get; set; }

        /// <summary>
        /// Specifies the position at which the end of the arrow line is connected to the text.
        /// </summary>
        public enum LinkArrowTailToTextKind
        {
            /// <summary>
            /// CENTER has the value 0, so it is what an unassigned LinkArrowTailToText holds.
            /// </summary>
            CENTER,
            OUTLINE,
        }

        /// <summary>
        /// Text alignment.
        /// </summary>
        public enum NoteTextHorizontalAlignment
        {
            /// <summary>
            /// left position
            /// </summary>
            Left = 1,
            /// <summary>
            /// center position
            /// </summary>
            Center = 2,
            /// <summary>
            /// right position
            /// </summary>
            Right = 3,
        }

        /// <summary>
        /// Specifies the position to which the Symbol is attached.
        /// </summary>
        public enum SymbolPositionKind
        {
            /// <summary>
            /// Center of the arrow line
            /// </summary>
            ARROW,

            /// <summary>
            /// Center of the text
            /// </summary>
            TEXT
        }

        /// <summary>
        /// This value lives only on this object, like TextVisible, UseSymbol and the symbol text,
        /// font, position and offset properties. Neither GetStyle nor SetStyle reads or writes
        /// them.
        /// </summary>
        internal LinkArrowTailToTextKind LinkArrowTailToText { get; set; }

        /// <summary>
        /// Loads the current engine values into the public snapshot at once, so a new NoteStyle
        /// starts as a copy of the active defaults.
        /// </summary>
        internal NoteStyle(Core vizcore)
            : base(vizcore)
        {
            _ID = (0);
            // Relies on base(vizcore) having stored the core. With a null core it returns early
            // and every public property keeps its zero value.
            GetStyle();
        }

        /// <summary>
        /// Engine-to-snapshot copy. Calling it discards unsaved edits to the public properties and
        /// picks up settings changed elsewhere.
        /// </summary>
        internal void GetStyle()
        {
            if (VIZCore == null)
                return;

            // Each engine value is read once, and it replaces whatever the matching public
            // property held.
            BoxFillColor = _BoxFillColor;
            BoxStrokeColor = _BoxStrokeColor;
            HighlightedBoxFillColor = _HighlightedBoxFillColor;
            HighlightedBoxStrokeColor = _HighlightedBoxStrokeColor;
            SelectedBoxStrokeColor = _SelectedBoxStrokeColor;

            // Text
            TextColor = _TextColor;
            TextHorizontalAlignment = _TextHorizontalAlignment;
            TextSize = _TextSize;

            // Line
            LineStrokeColor = _LineStrokeColor;
            LineStrokePattern = _LineStrokePattern;
            LineStrokeThickness = _LineStrokeThickness;

            // Arrow Head Color
            ArrowColor = _ArrowColor;
            ArrowHeadSize = _ArrowHeadSize;

            // Symbol
            SymbolFillColor = _SymbolFillColor;
            SymbolStrokeColor = _SymbolStrokeColor;
            SymbolSize = _SymbolSize;
            SymbolTextColor = _SymbolTextColor;
            SymbolTextSize = _SymbolTextSize;
        }

        /// <summary>
        /// Snapshot-to-engine copy in box, text, line, arrow and symbol order. Each assignment
        /// writes one engine setting, so if one throws, the settings written before it stay in
        /// place.
        /// </summary>
        internal void SetStyle()
        {
            // Without a core the public values are kept but nothing is written.
            if (VIZCore == null)
                return;

            // Box
            _BoxFillColor = BoxFillColor;
            _BoxStrokeColor = BoxStrokeColor;
            _HighlightedBoxFillColor = HighlightedBoxFillColor;
            _HighlightedBoxStrokeColor = HighlightedBoxStrokeColor;
            _SelectedBoxStrokeColor = SelectedBoxStrokeColor;

            // Text
            _TextColor = TextColor;
            _TextHorizontalAlignment = TextHorizontalAlignment;
            _TextSize = TextSize;

            // Line
            _LineStrokeColor = LineStrokeColor;
            _LineStrokePattern = LineStrokePattern;
            _LineStrokeThickness = LineStrokeThickness;

            // Arrow Head Color
            _ArrowColor = ArrowColor;
            _ArrowHeadSize = ArrowHeadSize;

            // Symbol
            _SymbolFillColor = SymbolFillColor;
            _SymbolStrokeColor = SymbolStrokeColor;
            _SymbolSize = SymbolSize;
            _SymbolTextColor = SymbolTextColor;
            _SymbolTextSize = SymbolTextSize;
        }
    }
}

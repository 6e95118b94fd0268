/*
 * Keeps a local copy of sketch style values and moves them to and from the shared sketch settings.
 * Each public auto-property is a detached copy, while its underscore twin reads or writes
 * VIZCore.SettingsManager.Sketch and applies settings after every write. GetStyle, which the
 * constructor calls, fills the copies from the settings. Edits to the public properties take
 * effect only when SetStyle pushes them back. With no VIZCore, both methods return without doing
 * anything.
 */
using GalviTec.NET;

namespace GalviTec.NET.Data
{
    public class SketchStyle : Interop.VIZCoreBase
    {
        public System.Drawing.Color LineStrokeColor { get; set; }
        /// <summary>
        /// With no VIZCore the getter returns default, which for Color is Color.Empty, and the
        /// setter does nothing.
        /// </summary>
        internal System.Drawing.Color _LineStrokeColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Sketch.LineStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.LineStrokeColor = new Color4(value);
                // Apply runs after each single write, so one SetStyle call triggers it once per
                // property, nine times in all.
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public StrokePattern LineStrokePattern { get; set; }
        internal StrokePattern _LineStrokePattern
        {
            get
            {
                // Unlike the other getters, this one has no VIZCore check; GetStyle reaches it
                // only after its own null check.
                return (StrokePattern)VIZCore.SettingsManager.Sketch.LineStrokePattern;
            }
            set
            {
                if (VIZCore == null) return;
                // The pattern is converted between the two StrokePattern enums by numeric value.
                VIZCore.SettingsManager.Sketch.LineStrokePattern = (GalviTec.StrokePattern)value;
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public int LineStrokeThickness { get; set; }
        internal int _LineStrokeThickness
        {
            get
            {
                // Without VIZCore, the thickness falls back to 3, the shadow flag to true and the
                // text size to Size_24.
                if (VIZCore == null) return 3;
                return VIZCore.SettingsManager.Sketch.LineStrokeThickness;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.LineStrokeThickness = value;
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public System.Drawing.Color SelectedLineStrokeColor { get; set; }
        internal System.Drawing.Color _SelectedLineStrokeColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Sketch.SelectedLineStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.SelectedLineStrokeColor = new Color4(value);
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public System.Drawing.Color HighlightedLineStrokeColor { get; set; }
        internal System.Drawing.Color _HighlightedLineStrokeColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Sketch.HighlightedLineStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.HighlightedLineStrokeColor = new Color4(value);
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public System.Drawing.Color DeleteBoxFillColor { get; set; }
        internal System.Drawing.Color _DeleteBoxFillColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Sketch.DeleteBoxFillColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.DeleteBoxFillColor = new Color4(value);
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public System.Drawing.Color TextColor { get; set; }
        internal System.Drawing.Color _TextColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Sketch.TextColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.TextColor = new Color4(value);
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public bool IsTextShadowEnabled { get; set; }
        internal bool _IsTextShadowEnabled
        {
            get
            {
                if (VIZCore == null) return true;
                return VIZCore.SettingsManager.Sketch.IsTextShadowEnabled;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.IsTextShadowEnabled = value;
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        public TextSizeType TextSize { get; set; }
        internal TextSizeType _TextSize
        {
            get
            {
                if (VIZCore == null) return TextSizeType.Size_24;
                // The settings store the text size as an int, so both casts rely on TextSizeType's
                // underlying values matching it.
                return (TextSizeType)VIZCore.SettingsManager.Sketch.TextSize;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Sketch.TextSize = (int)value;
                GalviTec.NET.Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        internal SketchStyle(Core vizcore) : base(vizcore)
        {
            GetStyle();
        }

        /// <summary>
        /// Copies each underscore property into its public twin. Because of the early null return,
        /// the underscore getters' fallback values are never used from here.
        /// </summary>
        internal void GetStyle()
        {
            if (VIZCore == null) return;
            LineStrokeColor = _LineStrokeColor;
            LineStrokePattern = _LineStrokePattern;
            LineStrokeThickness = _LineStrokeThickness;
            TextColor = _TextColor;
            IsTextShadowEnabled = _IsTextShadowEnabled;
            TextSize = _TextSize;

            SelectedLineStrokeColor = _SelectedLineStrokeColor;
            HighlightedLineStrokeColor = _HighlightedLineStrokeColor;
            DeleteBoxFillColor = _DeleteBoxFillColor;
        }

        /// <summary>
        /// Writes every public copy back, including ones unchanged since GetStyle, so every setting
        /// is rewritten and applied.
        /// </summary>
        internal void SetStyle()
        {
            if (VIZCore == null) return;
            _LineStrokeColor = LineStrokeColor;
            _LineStrokePattern = LineStrokePattern;
            _LineStrokeThickness = LineStrokeThickness;
            _TextColor = TextColor;
            _IsTextShadowEnabled = IsTextShadowEnabled;
            _TextSize = TextSize;

            // The selection, highlight and delete-box colours are written after the text values.
            // Each pair is independent, so this order affects only the sequence of Apply calls.
            _SelectedLineStrokeColor = SelectedLineStrokeColor;
            _HighlightedLineStrokeColor = HighlightedLineStrokeColor;
            _DeleteBoxFillColor = DeleteBoxFillColor;
        }
    }
}

using System.Drawing;
using GalviTec.Markup;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// This class represents a section style
    /// </summary>
    public class SectionStyle : GalviTec.NET.Interop.VIZCoreBase
    {
        /// <summary>
        /// Section Style ID (0 is core default) 
        /// </summary>
        internal uint _ID { get; set; }

        /// <summary>
        /// Section Style ID (0 is core default) 
        /// </summary>
        public uint ID { get { return _ID; } }

        /// <summary>
        /// Stroke color of the box edges. Default is opaque black.
        /// </summary>
        public Color BoundaryStrokeColor { get; set; }

        /// <summary>
        /// Stroke color of the box edges. Default is opaque black.
        /// </summary>
        internal Color _BoundaryStrokeColor
        {
            // Each internal underscore property reads or writes the viewer's live Section settings
            // directly, while its public twin is only a local snapshot. Values move between the
            // two only through GetStyle and SetStyle, so editing a public property changes nothing
            // in the viewer until SetStyle runs.
            get
            {
                // Without a core this returns an empty Color, with every component 0, not opaque
                // black. The setter below then discards the value.
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.BoundaryStrokeColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.BoundaryStrokeColor = new GalviTec.Color4(value);
                    // Applied right after the single assignment, so setting several properties in
                    // a row applies once per property.
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke pattern of the box edges. Default is solid.
        /// </summary>
        public StrokePattern BoundaryStrokePattern { get; set; }

        /// <summary>
        /// Stroke pattern of the box edges. Default is solid.
        /// </summary>
        internal StrokePattern _BoundaryStrokePattern
        {
            get { return (StrokePattern)VIZCore.SettingsManager.Section.BoundaryStrokePattern; }
            set
            {
                if(VIZCore is not null)
                {
                    // An explicit enum cast converts by underlying number, so both StrokePattern
                    // enums must keep identical member values.
                    VIZCore.SettingsManager.Section.BoundaryStrokePattern = (GalviTec.StrokePattern)value;
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke thickness of the box edges. Default is 1.0.
        /// </summary>
        public float BoundaryStrokeThickness { get; set; }

        /// <summary>
        /// Stroke thickness of the box edges. Default is 1.0.
        /// </summary>
        internal float _BoundaryStrokeThickness
        {
            get
            {
                // Without a core this returns 0f, not the documented 1.0 default.
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.BoundaryStrokeThickness;
                else
                    return 0f;
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.BoundaryStrokeThickness = value;
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke color of the box edges in disabled state. Default is opaque gray.
        /// </summary>
        public Color DisabledBoundaryStrokeColor { get; set; }

        /// <summary>
        /// Stroke color of the box edges in disabled state. Default is opaque gray.
        /// </summary>
        internal Color _DisabledBoundaryStrokeColor
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.DisabledBoundaryStrokeColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.DisabledBoundaryStrokeColor = new GalviTec.Color4(value);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke color of the face in disabled state; used when BoundaryStrokePattern is FILL and no cross-section is active. Default is opaque gray.
        /// </summary>
        public Color DisabledFaceFillColor { get; set; }

        /// <summary>
        /// Stroke color of the face in disabled state; used when BoundaryStrokePattern is FILL and no cross-section is active. Default is opaque gray.
        /// </summary>
        internal Color _DisabledFaceFillColor
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.DisabledFaceFillColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.DisabledFaceFillColor = new GalviTec.Color4(value);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke color of the face; used when BoundaryStrokePattern is FILL and section is active. Default is semi-transparent white.
        /// </summary>
        public Color FaceFillColor { get; set; }

        /// <summary>
        /// Stroke color of the face; used when BoundaryStrokePattern is FILL and section is active. Default is semi-transparent white.
        /// </summary>
        internal Color _FaceFillColor
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.FaceFillColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.FaceFillColor = new GalviTec.Color4(value);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke color of the box edges in highlighted state. Default is opaque yellow-gold.
        /// </summary>
        public Color HighlightedBoundaryStrokeColor { get; set; }

        /// <summary>
        /// Stroke color of the box edges in highlighted state. Default is opaque yellow-gold.
        /// </summary>
        internal Color _HighlightedBoundaryStrokeColor
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.HighlightedBoundaryStrokeColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.HighlightedBoundaryStrokeColor = new GalviTec.Color4(value);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Defines how the section plane manipulator will be displayed in 3D view.
        /// Default = VISIBLE: The manipulator will be displayed only when a section is selected and the mouse pointer hovers over the 3D view.
        /// HIDDEN: The manipulator will never be displayed.
        /// </summary>
        public SectionManipulatorDisplayMode ManipulatorDisplayMode { get; set; }

        /// <summary>
        /// Defines how the section plane manipulator will be displayed in 3D view.
        /// Default = VISIBLE: The manipulator will be displayed only when a section is selected and the mouse pointer hovers over the 3D view.
        /// HIDDEN: The manipulator will never be displayed.
        /// </summary>
        internal SectionManipulatorDisplayMode _ManipulatorDisplayMode
        {
            get { return (SectionManipulatorDisplayMode)VIZCore.SettingsManager.Section.ManipulatorDisplayMode; }
            set
            {
                if(VIZCore is not null)
                {
                    // Converted by underlying number, so both SectionManipulatorDisplayMode enums
                    // must keep matching member values.
                    VIZCore.SettingsManager.Section.ManipulatorDisplayMode = (GalviTec.Markup.SectionManipulatorDisplayMode)value;
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke color of the box edges in selected state. Default is opaque green.
        /// </summary>
        public Color SelectedBoundaryStrokeColor { get; set; }

        /// <summary>
        /// Stroke color of the box edges in selected state. Default is opaque green.
        /// </summary>
        internal Color _SelectedBoundaryStrokeColor
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.SelectedBoundaryStrokeColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.SelectedBoundaryStrokeColor = new GalviTec.Color4(value);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Color Mode for fill cap polygons/facesets - mesh, CAD faces, or custom color
        /// </summary>
        public SectionCapColorMode CapFillColorMode { get; set; }

        /// <summary>
        /// Color Mode for fill cap polygons/facesets - mesh, CAD faces, or custom color
        /// </summary>
        internal SectionCapColorMode _CapFillColorMode
        {
            get
            {
                // Without a core this reports CustomColor rather than a zero value, unlike the
                // color and thickness getters.
                if(VIZCore is null)
                    return SectionCapColorMode.CustomColor;
                else
                    return (SectionCapColorMode)VIZCore.SettingsManager.Section.CapFillColorMode;
            }
            set
            {
                if(VIZCore is not null)
                {
                    // Converted by underlying number, so both SectionCapColorMode enums must keep
                    // matching values.
                    VIZCore.SettingsManager.Section.CapFillColorMode = (GalviTec.Markup.SectionCapColorMode)value;
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Fill color of the cap polygons - if CapFillColorMode is not set to custom color, then this setting has no effect
        /// </summary>
        public Color CapFillColor { get; set; }

        /// <summary>
        /// Fill color of the cap polygons - if CapFillColorMode is not set to custom color, then this setting has no effect
        /// </summary>
        internal Color _CapFillColor
        {
            get
            {
                if(VIZCore is null)
                    return new Color();
                else
                {
                    GalviTec.Color3 c3 = VIZCore.SettingsManager.Section.CapFillColor;
                    // Color3 carries no alpha, so the cap fill always reads back fully opaque. The
                    // int cast truncates instead of rounding, so a channel of 0.5 gives 127, not
                    // 128.
                    return Color.FromArgb(255, (int)(c3.R * 255f), (int)(c3.G * 255f), (int)(c3.B * 255f));
                }
            }
            set
            {
                if(VIZCore is not null)
                {
                    // The alpha of the incoming color is dropped, and each channel is scaled from
                    // 0..255 into 0..1. For example, 128 becomes about 0.502.
                    VIZCore.SettingsManager.Section.CapFillColor = new GalviTec.Color3(value.R / 255f, value.G / 255f, value.B / 255f);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Color Mode for the stroke of a cap polygon - mesh, CAD colors, or custom color
        /// </summary>
        public SectionCapColorMode CapStrokeColorMode { get; set; }

        /// <summary>
        /// Color Mode for the stroke of a cap polygon - mesh, CAD colors, or custom color
        /// </summary>
        internal SectionCapColorMode _CapStrokeColorMode
        {
            get
            {
                if(VIZCore is null)
                    return SectionCapColorMode.CustomColor;
                else
                    return (SectionCapColorMode)VIZCore.SettingsManager.Section.CapStrokeColorMode;
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.CapStrokeColorMode = (GalviTec.Markup.SectionCapColorMode)value;
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke color for cap cut lines - if CapStrokeColorMode is not set to custom color, this has no effect
        /// </summary>
        public Color CapStrokeColor { get; set; }

        /// <summary>
        /// Stroke color for cap cut lines - if CapStrokeColorMode is not set to custom color, this has no effect
        /// </summary>
        internal Color _CapStrokeColor
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.CapStrokeColor.ToColor();
                else
                    return new Color();
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.CapStrokeColor = new GalviTec.Color4(value);
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Stroke thickness of the cap cut lines in pixels - default is 1.0 pixel.
        /// </summary>
        public float CapStrokeThickness { get; set; }

        /// <summary>
        /// Stroke thickness of the cap cut lines in pixels - default is 1.0 pixel.
        /// </summary>
        internal float _CapStrokeThickness
        {
            get
            {
                if(VIZCore is not null)
                    return VIZCore.SettingsManager.Section.CapStrokeThickness;
                else
                    return 0f;
            }
            set
            {
                if(VIZCore is not null)
                {
                    VIZCore.SettingsManager.Section.CapStrokeThickness = value;
                    Interop.SettingsApplyScope.Apply(VIZCore);
                }
            }
        }

        /// <summary>
        /// Uses style ID 0, the core default, and then fills the snapshot from the current
        /// settings.
        /// </summary>
        internal SectionStyle(GalviTec.Core vizcore)
            : base(vizcore)
        {
            _ID = 0;
            GetStyle();
        }
        /// <summary>
        /// Stores the id for ID and then fills the snapshot from the current settings.
        /// </summary>
        internal SectionStyle(GalviTec.Core vizcore, uint id)
            : base(vizcore)
        {
            _ID = id;
            GetStyle();
        }

        /// <summary>
        /// Fills the public snapshot from the live settings. Without a core it returns before
        /// touching anything, so every public property keeps its type default: empty colors, 0
        /// thickness and the zero value of each enum.
        /// </summary>
        internal void GetStyle()
        {
            if (VIZCore is null)
                return;

            BoundaryStrokeColor = _BoundaryStrokeColor;
            BoundaryStrokePattern = _BoundaryStrokePattern;
            BoundaryStrokeThickness = _BoundaryStrokeThickness;
            DisabledBoundaryStrokeColor = _DisabledBoundaryStrokeColor;
            DisabledFaceFillColor = _DisabledFaceFillColor;
            FaceFillColor = _FaceFillColor;
            HighlightedBoundaryStrokeColor = _HighlightedBoundaryStrokeColor;
            ManipulatorDisplayMode = _ManipulatorDisplayMode;
            SelectedBoundaryStrokeColor = _SelectedBoundaryStrokeColor;
            CapFillColorMode = _CapFillColorMode;
            CapFillColor = _CapFillColor;
            CapStrokeColorMode = _CapStrokeColorMode;
            CapStrokeColor = _CapStrokeColor;
            CapStrokeThickness = _CapStrokeThickness;
        }

        /// <summary>
        /// Pushes the snapshot back to the live settings one property at a time. Each internal
        /// setter calls SettingsApplyScope.Apply after its own assignment, so one SetStyle call
        /// applies fourteen times. While it runs, earlier properties are already applied and later
        /// ones still hold their old values.
        /// </summary>
        internal void SetStyle()
        {
            if (VIZCore is null)
                return;

            _BoundaryStrokeColor = BoundaryStrokeColor;
            _BoundaryStrokePattern = BoundaryStrokePattern;
            _BoundaryStrokeThickness = BoundaryStrokeThickness;
            _DisabledBoundaryStrokeColor = DisabledBoundaryStrokeColor;
            _DisabledFaceFillColor = DisabledFaceFillColor;
            _FaceFillColor = FaceFillColor;
            _HighlightedBoundaryStrokeColor = HighlightedBoundaryStrokeColor;
            _ManipulatorDisplayMode = ManipulatorDisplayMode;
            _SelectedBoundaryStrokeColor = SelectedBoundaryStrokeColor;
            // The mode is written and applied before CapFillColor, and the color only takes effect
            // while the mode is custom color.
            _CapFillColorMode = CapFillColorMode;
            _CapFillColor = CapFillColor;
            _CapStrokeColorMode = CapStrokeColorMode;
            _CapStrokeColor = CapStrokeColor;
            _CapStrokeThickness = CapStrokeThickness;
        }
    }
}

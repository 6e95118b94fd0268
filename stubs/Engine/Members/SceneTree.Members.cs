// Stand-in for the native 3D engine: the colour palette the scene tree draws with, one RGB colour per
// GalviTec.SceneTreeColorRole, starting from the engine's default (light) palette.
namespace viz
{
    internal sealed class SceneTreePaletteData
    {
        public readonly aar[] Colors = SceneTree.CreateDefaultPalette();
    }

    public unsafe partial struct SceneTree
    {
        /// <summary>Number of palette roles (GalviTec.SceneTreeColorRole runs 0 to 25).</summary>
        public const int PaletteSize = 26;

        private static readonly float[] s_defaultPalette =
        {
            1.00f, 1.00f, 1.00f, // Background
            0.96f, 0.96f, 0.96f, // AlternatingRowBackground
            0.00f, 0.00f, 0.00f, // Text
            0.60f, 0.60f, 0.60f, // DisabledText
            0.85f, 0.33f, 0.10f, // FilterMatchText
            0.20f, 0.47f, 0.84f, // DirectSelectionBorder
            0.80f, 0.89f, 0.98f, // DirectSelectionBackground
            0.55f, 0.70f, 0.90f, // IndirectSelectionBorder
            0.90f, 0.94f, 0.99f, // IndirectSelectionBackground
            0.55f, 0.70f, 0.90f, // FullySelectedDescendantsBorder
            0.93f, 0.96f, 0.99f, // FullySelectedDescendantsBackground
            0.75f, 0.82f, 0.92f, // PartiallySelectedDescendantsBorder
            0.96f, 0.97f, 0.99f, // PartiallySelectedDescendantsBackground
            0.20f, 0.47f, 0.84f, // FocusOutline
            1.00f, 1.00f, 1.00f, // ExpanderBackground
            0.60f, 0.60f, 0.60f, // ExpanderBorder
            0.25f, 0.25f, 0.25f, // ExpanderGlyph
            1.00f, 1.00f, 1.00f, // VisibilityBoxBackground
            0.50f, 0.50f, 0.50f, // VisibilityBoxBorder
            0.15f, 0.15f, 0.15f, // VisibilityCheckMark
            0.55f, 0.55f, 0.55f, // VisibilityPartialCheckMark
            0.94f, 0.94f, 0.94f, // ScrollBarBackground
            0.85f, 0.85f, 0.85f, // ScrollBarBorder
            0.80f, 0.80f, 0.80f, // ScrollBarThumbBackground
            0.70f, 0.70f, 0.70f, // ScrollBarThumbBorder
            0.40f, 0.40f, 0.40f, // ScrollBarButtonGlyph
        };

        public static aar[] CreateDefaultPalette()
        {
            var colors = new aar[PaletteSize];
            for (int i = 0; i < PaletteSize; i++)
                colors[i] = new aar { R = s_defaultPalette[i * 3], G = s_defaultPalette[i * 3 + 1], B = s_defaultPalette[i * 3 + 2] };
            return colors;
        }

        /// <summary>Colour of a role in the engine's default palette; black for a role out of range.</summary>
        public static aar GetDefaultPaletteColor(int role)
        {
            if (role < 0 || role >= PaletteSize) return default;
            return new aar { R = s_defaultPalette[role * 3], G = s_defaultPalette[role * 3 + 1], B = s_defaultPalette[role * 3 + 2] };
        }

        /// <summary>Colour the tree draws a role with; black for a role out of range.</summary>
        public aar GetPaletteColor(int role)
        {
            if (role < 0 || role >= PaletteSize) return default;
            return EngineState<SceneTreePaletteData>.Of(Self).Colors[role];
        }

        /// <summary>Sets the colour of a role; a role out of range is ignored.</summary>
        public void SetPaletteColor(int role, aar color)
        {
            if (role < 0 || role >= PaletteSize) return;
            EngineState<SceneTreePaletteData>.Of(Self).Colors[role] = color;
        }

        /// <summary>Gives every role its default colour again.</summary>
        public void ResetPalette()
        {
            var colors = EngineState<SceneTreePaletteData>.Of(Self).Colors;
            for (int i = 0; i < PaletteSize; i++) colors[i] = GetDefaultPaletteColor(i);
        }
    }
}

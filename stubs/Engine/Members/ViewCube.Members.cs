// Stand-in for the native 3D engine: the labels the view cube shows on its faces, kept with the UI
// settings block.
namespace viz
{
    internal sealed class ViewCubeFaceLabels
    {
        /// <summary>Top, bottom, left, right, front, back.</summary>
        public readonly string[] Labels = { "Top", "Bottom", "Left", "Right", "Front", "Back" };
    }

    public unsafe partial struct UISettings
    {
        public static string GetViewCubeFaceString(UISettings* settings, int face) => EngineState<ViewCubeFaceLabels>.Of(settings).Labels[face];

        public static void SetViewCubeFaceString(UISettings* settings, int face, string text) { EngineState<ViewCubeFaceLabels>.Of(settings).Labels[face] = text ?? string.Empty; }
    }
}

// Stand-in for the native 3D engine: the free texts (category, description) the engine keeps with a
// markup object (measure, note, snapshot), keyed by the object's block.
namespace viz
{
    internal sealed class MarkupTextData
    {
        public string Category = string.Empty;
        public string Description = string.Empty;
    }
}

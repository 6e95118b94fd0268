// Stand-in for the native 3D engine: a text a markup object shows instead of its computed one, and the
// selection flag of animation actions (kept past the action types' own fields).
using System.Runtime.InteropServices;

namespace viz
{
    internal sealed partial class MarkupTextData
    {
        /// <summary>Text shown instead of the computed one; null when there is none.</summary>
        public string Text;
    }

    public unsafe partial struct AnimationActionBase
    {
        [FieldOffset(120)] public byte isSelected;
    }
}

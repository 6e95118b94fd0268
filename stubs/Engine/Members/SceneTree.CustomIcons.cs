// Stand-in for the native 3D engine: icons registered with the scene tree by the application, which rows can show
// in place of their node-type icon (SetNodeIcon). Each icon is kept as a copy of its pixels in a native image.
using System.Linq;

namespace viz
{
    public unsafe partial struct SceneTree
    {
        /// <summary>
        /// Copies a 32-bit BGRA image (rows top to bottom) into the tree's custom icons and returns its id. Ids start
        /// at 1, so 0 keeps meaning "no custom icon".
        /// </summary>
        public uint AddCustomIcon(int width, int height, byte[] bgra)
        {
            var icons = Data.CustomIcons;
            uint id = icons.Count == 0 ? 1u : icons.Keys.Max() + 1u;
            Image* image = EngineHeap.New<Image>();
            image->Assign(width, height, bgra);
            icons[id] = (System.IntPtr)image;
            return id;
        }
    }
}

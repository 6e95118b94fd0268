using viz;

namespace GalviTec
{
    /// <summary>
    /// Represents the scene tree palette of the GalviTec API.
    /// </summary>
    public partial class SceneTreePalette
    {
        private unsafe viz.SceneTree* m_sceneTree;
        private Color3[] m_colors;

        internal unsafe SceneTreePalette(viz.SceneTree* sceneTree)
        {
            m_sceneTree = sceneTree;
            // The colors start as null rather than an empty array, so any reader must handle null.
            m_colors = null;
        }
    }
}

using System;

namespace GalviTec
{
    public partial class SceneTreePalette
    {
        /// <summary>
        /// A palette of its own (not bound to a scene tree) holding the engine's default colours. Assign it
        /// to <see cref="SceneTree.Palette"/> to apply it.
        /// </summary>
        public SceneTreePalette()
        {
            m_colors = new Color3[viz.SceneTree.PaletteSize];
            for (int i = 0; i < m_colors.Length; i++)
            {
                var c = viz.SceneTree.GetDefaultPaletteColor(i);
                m_colors[i] = new Color3(c.R, c.G, c.B);
            }
        }

        /// <summary>
        /// Colour of a role. The palette of a scene tree reads and writes the tree's colours; a palette of
        /// its own keeps them until it is assigned to a tree.
        /// </summary>
        public unsafe Color3 this[SceneTreeColorRole role]
        {
            get
            {
                if (m_colors != null)
                    return (int)role < m_colors.Length ? m_colors[(int)role] : new Color3(0f, 0f, 0f);
                if (m_sceneTree == null)
                    return new Color3(0f, 0f, 0f);
                var c = m_sceneTree->GetPaletteColor((int)role);
                GC.KeepAlive(this);
                return new Color3(&c);
            }
            set
            {
                if (m_colors != null)
                {
                    if ((int)role < m_colors.Length)
                        m_colors[(int)role] = value;
                    return;
                }
                if (m_sceneTree == null)
                    return;
                viz.aar c;
                value.ToNative(&c);
                m_sceneTree->SetPaletteColor((int)role, c);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// A copy of the palette's current colours that is not bound to any scene tree.
        /// </summary>
        public SceneTreePalette Clone()
        {
            var copy = new SceneTreePalette();
            for (int i = 0; i < copy.m_colors.Length; i++)
                copy.m_colors[i] = this[(SceneTreeColorRole)i];
            return copy;
        }
    }

    public unsafe partial class SceneTree
    {
        /// <summary>
        /// Copies the colours of a palette into the tree (null gives back the default colours). Later
        /// changes to the given palette do not affect the tree; the tree's own palette stays the one that
        /// Palette returns.
        /// </summary>
        private void SetPalette(SceneTreePalette palette)
        {
            if (palette == null)
            {
                m_sceneTree->ResetPalette();
            }
            else if (!ReferenceEquals(palette, m_palette))
            {
                for (int i = 0; i < viz.SceneTree.PaletteSize; i++)
                {
                    viz.aar c;
                    palette[(SceneTreeColorRole)i].ToNative(&c);
                    m_sceneTree->SetPaletteColor(i, c);
                }
            }
            GC.KeepAlive(this);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalviTec
{
    public unsafe partial class SceneTree
    {
        /// <summary>
        /// Registers an icon the tree can show for nodes (see SetNodeIcon) and returns its id. The
        /// tree keeps a copy of the pixels, so the image may be disposed afterwards. Ids start at 1;
        /// ClearCustomIcons drops every registered icon.
        /// </summary>
        public uint AddCustomIcon(Image icon)
        {
            if (icon == null)
            {
                throw new ArgumentNullException("icon");
            }

            byte[] pixels = Converter.ToBgra(icon, out int width, out int height);
            uint result = m_sceneTree->AddCustomIcon(width, height, pixels);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gives each node the icon; null or invalid nodes are skipped, and a null collection does
        /// nothing.
        /// </summary>
        public void SetNodeIcon(IEnumerable<Node> nodes, uint iconID)
        {
            if (nodes == null)
            {
                GC.KeepAlive(this);
                return;
            }

            foreach (Node node in nodes)
            {
                if (node == null || !node.IsValid)
                {
                    continue;
                }

                m_sceneTree->SetNodeIcon(node.GetNative(), iconID);
            }
            GC.KeepAlive(this);
        }
    }
}

using System;

namespace GalviTec
{
    public unsafe partial class SceneTree
    {
        internal SceneTree(Core core, viz.SceneTree* sceneTree)
        {
            m_sceneTree = sceneTree;
            m_palette = new SceneTreePalette(sceneTree);
            m_sceneTreeEventDelegate = OnEvent;
            sceneTree->SetOnEventCallback(new global::GalviTec.SceneTreeEventDelegate(m_sceneTreeEventDelegate));
            m_sceneTreeContextMenuEventDelegate = OnContextMenuEvent;
            sceneTree->SetOnContextMenuEventCallback(new global::GalviTec.SceneTreeContextMenuEventDelegate(m_sceneTreeContextMenuEventDelegate));
        }

        internal viz.SceneTree* GetNative()
        {
            return m_sceneTree;
        }
    }
}

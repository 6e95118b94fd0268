// Stand-in for the native 3D engine: the core's, nodes' and entities' free functions (NativeMethods.VIZ_Core_*, VIZ_Node_*, VIZ_Entity_*).
using System;
using System.Collections.Generic;

namespace viz
{
    public unsafe partial struct Core
    {
        private static readonly Dictionary<int, IntPtr> s_byViewId = new Dictionary<int, IntPtr>();

        /// <summary>The live core whose view id this is, or null.</summary>
        public static Core* FromViewId(int viewId)
        {
            lock (s_byViewId) return s_byViewId.TryGetValue(viewId, out var p) ? (Core*)p : null;
        }

        internal static void RegisterViewId(Core* core)
        {
            lock (s_byViewId) s_byViewId[core->m_viewId] = (IntPtr)core;
        }

        internal static void UnregisterViewId(Core* core)
        {
            lock (s_byViewId) s_byViewId.Remove(core->m_viewId);
        }
    }
}

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
        /// <summary>Sets a node's selection (its descendants follow) and records the change.</summary>
        public static void VIZ_Node_SetNodeSelectionState(viz.Node* node, viz.NodeSelectionState state)
        {
            if (node == null) return;
            node->SetSelectionState(state);
            var scene = node->m_entity != null ? node->m_entity->m_scene : null;
            if (scene != null) scene->MarkChanged(viz.NodeEventType.SelectionChanged, node);
        }

        public static void VIZ_Node_SetOverrideColorIgnored(viz.Node* node, bool ignore)
        {
            if (node == null) return;
            node->SetOverrideColorIgnored(ignore);
            var scene = node->m_entity != null ? node->m_entity->m_scene : null;
            if (scene != null) scene->MarkChanged(viz.NodeEventType.ColorChanged, node);
        }

        /// <summary>The display of the core's view must be rebuilt: the spatial index is marked dirty.</summary>
        public static void VIZ_Core_InvalidateDisplay(int viewId)
        {
            var core = viz.Core.FromViewId(viewId);
            if (core != null) core->m_RTreeManager->MarkAsDirty();
        }

        /// <summary>Redraws the core's view (nothing is drawn) after reporting the pending node changes.</summary>
        public static void VIZ_Core_Redraw(int viewId)
        {
            var core = viz.Core.FromViewId(viewId);
            if (core == null) return;
            core->m_scene->FlushNodeEvents();
            if (core->m_sceneTree != null) core->m_sceneTree->Render();
        }

        /// <summary>Commits the pending changes: the scene reports them and the document is marked modified.</summary>
        public static void VIZ_Core_FlushUndoBuffer(int viewId)
        {
            var core = viz.Core.FromViewId(viewId);
            if (core == null) return;
            core->m_scene->FlushNodeEvents();
            viz.Core.set_IsModified(core->m_document);
        }

        public static void VIZ_Entity_ResetTransformNode(viz.Entity* entity)
        {
            if (entity == null) return;
            entity->ResetTransformNode();
            if (entity->m_scene != null)
            {
                var root = entity->GetRootNode();
                if (root != null) entity->m_scene->MarkChanged(viz.NodeEventType.TransformChanged, root);
                entity->m_scene->FlushNodeEvents();
            }
        }

        public static void VIZ_Entity_LoadNodeDefaultProperties(viz.Entity* entity, viz.NodeDefaultPropertyType types) { entity->LoadNodeDefaultProperties(types); }

        public static bool VIZ_Entity_IsNodeDefaultPropertiesLoaded(viz.Entity* entity, viz.NodeDefaultPropertyType types) => entity->IsNodeDefaultPropertiesLoaded(types);

        public static void VIZ_Entity_UnloadNodeDefaultProperties(viz.Entity* entity, viz.NodeDefaultPropertyType types) { entity->UnloadNodeDefaultProperties(types); }
    }
}

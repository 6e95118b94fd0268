/*
 * Builds query results from native node pointers and changes the nodes they hold. FromNodes groups
 * raw node pointers into Entity wrappers, and ValidNodes turns them back into a de-duplicated
 * pointer list for every operation. Each change captures the old per-node state and builds an
 * apply and a restore action over the same pointer list. It runs apply once and pushes both
 * actions to the core's command manager, so undo and redo replay exactly those nodes. Selection
 * changes are not pushed as commands. Deletion empties the command history instead of recording a
 * command.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// Building query results and changing their nodes. Each change of visibility, colour, alpha
    /// or transform is one undoable command of the core's command manager, and raises one node
    /// event for all the nodes it changed.
    /// </summary>
    public partial class QueryResult
    {
        /// <summary>
        /// A null core gives an empty result bound to core ID 0; Entity.Query uses this for an
        /// invalid entity.
        /// </summary>
        internal unsafe QueryResult(viz.Core* core)
        {
            m_core = core;
            m_entities = new List<Entity>();
            m_nodeCount = 0;
            Bind(core != null ? core->m_coreID : 0u);
        }

        /// <summary>
        /// Groups nodes by entity, keeping the order in which the entities and nodes come.
        /// </summary>
        internal static unsafe QueryResult FromNodes(viz.Core* core, IEnumerable<IntPtr> nodes)
        {
            var result = new QueryResult(core);
            // Keyed by the native entity pointer. The list is handed to the Entity through
            // SetNodes and then filled, so nodes added later in this loop show up through that
            // entity. A pointer passed twice is added twice and counted twice here; ValidNodes
            // removes the duplicate.
            var byEntity = new Dictionary<IntPtr, List<Node>>();
            foreach (var p in nodes)
            {
                var node = (viz.Node*)p;
                // Null nodes and nodes without an entity are dropped and not counted.
                if (node == null || node->m_entity == null)
                    continue;
                if (!byEntity.TryGetValue((IntPtr)node->m_entity, out var list))
                {
                    list = new List<Node>();
                    byEntity.Add((IntPtr)node->m_entity, list);
                    var entity = new Entity(node->m_entity);
                    entity.SetNodes(list);
                    result.AddEntity(entity);
                }
                list.Add(new Node(node));
                result.m_nodeCount++;
            }
            return result;
        }

        /// <summary>
        /// Returns an empty list for an invalid result. The descendant loop re-reads nodes.Count,
        /// so children appended are visited in turn and the whole subtree is covered. For example,
        /// assembly A holding part P holding body B grows the list from [A] to [A, P] to [A, P, B].
        /// </summary>
        private unsafe List<IntPtr> ValidNodes(bool withDescendants = false)
        {
            var nodes = new List<IntPtr>();
            if (!IsValid)
                return nodes;
            foreach (Entity entity in m_entities)
                foreach (Node node in entity.Nodes)
                    if (node != null && node.IsValid && !nodes.Contains((IntPtr)node.GetNative()))
                        nodes.Add((IntPtr)node.GetNative());
            // Colour and alpha set on an assembly or part reach the bodies below it, where they are read.
            for (int i = 0; withDescendants && i < nodes.Count; i++)
                for (var c = ((viz.Node*)nodes[i])->m_firstChild; c != null; c = c->m_next)
                    if (!nodes.Contains((IntPtr)c)) nodes.Add((IntPtr)c);
            return nodes;
        }

        /// <summary>
        /// Applies a change to every node, records it as a command that restores the previous
        /// state on undo, and reports the changed nodes.
        /// </summary>
        private unsafe void Change<TState>(string name, viz.NodeEventType eventType, Func<IntPtr, TState> read, Action<IntPtr, TState> write, TState value)
        {
            // Visibility changes only the listed nodes; colour and alpha changes also reach every
            // descendant.
            var nodes = ValidNodes(eventType != viz.NodeEventType.VisibilityChanged);
            if (nodes.Count == 0)
                return;
            // Old states are read before apply writes anything, so restore can put back each
            // node's exact previous value, including null for "no custom value".
            var before = new List<TState>(nodes.Count);
            foreach (var p in nodes)
                before.Add(read(p));
            viz.Core* core = m_core;
            Action apply = () =>
            {
                foreach (var p in nodes)
                {
                    write(p, value);
                    core->m_scene->MarkChanged(eventType, (viz.Node*)p);
                }
                core->m_RTreeManager->MarkAsDirty();
                core->m_scene->FlushNodeEvents();
            };
            Action restore = () =>
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    write(nodes[i], before[i]);
                    core->m_scene->MarkChanged(eventType, (viz.Node*)nodes[i]);
                }
                core->m_RTreeManager->MarkAsDirty();
                core->m_scene->FlushNodeEvents();
            };
            // Apply runs once now, then is pushed as the redo action with restore as the undo
            // action. Both closures share the nodes and before lists, so undo and redo touch the
            // same nodes in the same order.
            apply();
            core->m_commandManager->Push(name, restore, apply);
            viz.Core.set_IsModified(core->m_document);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Shows or hides the nodes.
        /// </summary>
        public unsafe void SetNodesVisible(bool isVisible)
        {
            Change("SetNodeVisibility", viz.NodeEventType.VisibilityChanged,
                p => ((viz.Node*)p)->IsVisible(),
                (p, v) => ((viz.Node*)p)->SetVisible(v),
                isVisible);
        }

        /// <summary>
        /// Sets the custom colour of the nodes; null removes it.
        /// </summary>
        public unsafe void SetNodesCustomColor(Color3? color)
        {
            Change("SetNodeCustomColor", viz.NodeEventType.ColorChanged,
                p => ReadColor((viz.Node*)p),
                (p, c) => WriteColor((viz.Node*)p, c),
                color);
        }

        /// <summary>
        /// Sets the custom alpha of the nodes; null removes it.
        /// </summary>
        public unsafe void SetNodesCustomAlpha(float? alpha)
        {
            Change("SetNodeCustomAlpha", viz.NodeEventType.AlphaChanged,
                p => ReadAlpha((viz.Node*)p),
                (p, a) => WriteAlpha((viz.Node*)p, a),
                alpha);
        }

        /// <summary>
        /// Sets the custom colour and alpha of the nodes; null removes both.
        /// </summary>
        public unsafe void SetNodesCustomColorAlpha(Color4? color)
        {
            // A null Color4 gives null for both parts, so the nodes lose both their custom colour
            // and their custom alpha.
            Color3? rgb = color.HasValue ? new Color3(color.Value.R, color.Value.G, color.Value.B) : (Color3?)null;
            float? alpha = color.HasValue ? color.Value.A : (float?)null;
            Change("SetNodeCustomColorAlpha", viz.NodeEventType.ColorChanged,
                p => new KeyValuePair<Color3?, float?>(ReadColor((viz.Node*)p), ReadAlpha((viz.Node*)p)),
                (p, s) =>
                {
                    WriteColor((viz.Node*)p, s.Key);
                    WriteAlpha((viz.Node*)p, s.Value);
                },
                new KeyValuePair<Color3?, float?>(rgb, alpha));
        }

        /// <summary>
        /// Resets the transform of the nodes to the one they were loaded with.
        /// </summary>
        public unsafe void ResetNodesTransformMatrix()
        {
            // Only the listed nodes are reset, not their descendants; their own matrices are saved
            // first because ResetTransform overwrites m_localMatrix.
            var nodes = ValidNodes();
            if (nodes.Count == 0)
                return;
            var before = new List<viz.Matrix4>(nodes.Count);
            foreach (var p in nodes)
                before.Add(((viz.Node*)p)->m_localMatrix);
            viz.Core* core = m_core;
            Action apply = () =>
            {
                foreach (var p in nodes)
                {
                    ((viz.Node*)p)->ResetTransform();
                    core->m_scene->MarkChanged(viz.NodeEventType.TransformChanged, (viz.Node*)p);
                }
                core->m_RTreeManager->MarkAsDirty();
                core->m_scene->FlushNodeEvents();
            };
            Action restore = () =>
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    ((viz.Node*)nodes[i])->m_localMatrix = before[i];
                    core->m_scene->MarkChanged(viz.NodeEventType.TransformChanged, (viz.Node*)nodes[i]);
                }
                core->m_RTreeManager->MarkAsDirty();
                core->m_scene->FlushNodeEvents();
            };
            apply();
            core->m_commandManager->Push("ResetNodeTransform", restore, apply);
            viz.Core.set_IsModified(core->m_document);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Selects or deselects the nodes; with deselectOthers every other node is deselected
        /// first.
        /// </summary>
        public unsafe void SelectNodes(bool isSelected, bool deselectOthers = false)
        {
            // Selection is not pushed as a command, and every change here is flushed as one batch
            // of node events.
            if (!IsValid)
                return;
            viz.Core* core = m_core;
            if (deselectOthers)
            {
                // Only root nodes whose subtree is not wholly deselected are set to Deselected;
                // all other nodes are left as they are.
                core->m_scene->ForEachNode(p =>
                {
                    var n = (viz.Node*)p;
                    if (n->m_parent == null && n->GetSelectionRollupState() != viz.NodeSelectionRollupState.Deselected)
                        NativeMethods.VIZ_Node_SetNodeSelectionState(n, viz.NodeSelectionState.Deselected);
                });
            }
            foreach (var p in ValidNodes())
                NativeMethods.VIZ_Node_SetNodeSelectionState((viz.Node*)p, isSelected ? viz.NodeSelectionState.DirectSelected : viz.NodeSelectionState.Deselected);
            core->m_scene->FlushNodeEvents();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Deletes the nodes with their descendants. Wrappers of the scene become invalid.
        /// </summary>
        public unsafe void DeleteNodes()
        {
            // Nodes already marked obsolete are skipped. Delete collects every node it removes
            // into removed, and those nodes are then taken out of every node group before one
            // Deleted event is raised for them all.
            var nodes = ValidNodes();
            if (nodes.Count == 0)
                return;
            viz.Core* core = m_core;
            var removed = new List<IntPtr>();
            foreach (var p in nodes)
            {
                var node = (viz.Node*)p;
                if (node->m_isObsolete == 0)
                    node->Delete(removed);
            }
            foreach (var p in removed)
                core->m_nodeGroupManager->RemoveNodeEverywhere((viz.Node*)p);
            core->m_scene->RaiseNodeEvent(viz.NodeEventType.Deleted, removed);
            // The stored commands hold raw node pointers, so the history is emptied and no earlier
            // command can be undone or redone after a deletion.
            core->m_commandManager->ClearHistory();
            core->m_RTreeManager->MarkAsDirty();
            viz.Core.set_IsModified(core->m_document);
            core->RaiseSceneReferencesNullified();
        }

        private static unsafe Color3? ReadColor(viz.Node* node)
        {
            // Null stands for "no custom colour", so a restore that writes it back clears the
            // colour.
            if (!node->HasCustomColor())
                return null;
            return new Color3(&node->m_customColor);
        }

        private static unsafe void WriteColor(viz.Node* node, Color3? color)
        {
            if (color.HasValue)
            {
                viz.aar c;
                color.Value.ToNative(&c);
                node->SetCustomColor(c);
            }
            else
            {
                node->ClearCustomColor();
            }
        }

        private static unsafe float? ReadAlpha(viz.Node* node)
        {
            // A stored alpha of -1 marks "no custom alpha" and is read as null.
            return node->m_customAlpha != -1.0f ? node->m_customAlpha : (float?)null;
        }

        private static unsafe void WriteAlpha(viz.Node* node, float? alpha)
        {
            // Values are clamped to [0, 1], so 1.5 is stored as 1 and -0.2 as 0. Null is stored as
            // -1, which ReadAlpha reads back as null.
            node->m_customAlpha = alpha.HasValue ? Math.Max(0f, Math.Min(1f, alpha.Value)) : -1.0f;
        }
    }

    public partial class Entity
    {
        /// <summary>
        /// Synchronously executes a query for the nodes of this entity that pass a filter.
        /// </summary>
        public unsafe QueryResult Query(NodeFilter filter)
        {
            // An invalid entity gives an empty result with no core.
            if (!IsValid)
                return new QueryResult(null);
            var nodes = new List<IntPtr>();
            uint count = m_entity->GetNumNodes();
            for (uint i = 0; i < count; i++)
            {
                viz.Node* node = m_entity->GetNode(i);
                // Nodes are visited in the entity's index order, and obsolete ones are left out.
                if (node != null && !node->IsObsolete() && Scene.PassesFilter(node, filter))
                    nodes.Add((IntPtr)node);
            }
            GC.KeepAlive(this);
            return QueryResult.FromNodes(m_entity->m_scene->m_core, nodes);
        }
    }
}

using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class Node
    {
        /// <summary>
        /// Synchronously executes a query for the nodes of this node's subtree (the node itself and all
        /// its descendants, depth first) that pass a filter.
        /// </summary>
        unsafe public QueryResult Query(NodeFilter filter)
        {
            if (!IsValid)
                return new QueryResult(null);
            var nodes = new List<IntPtr>();
            foreach (var p in Subtree())
                if (Scene.PassesFilter((viz.Node*)p, filter))
                    nodes.Add(p);
            var result = QueryResult.FromNodes(m_node->m_entity->m_scene->m_core, nodes);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Synchronously executes a query for the nodes of this node's subtree (the node itself and all
        /// its descendants, depth first) that meet a condition.
        /// </summary>
        unsafe public QueryResult Query(QueryCondition condition)
        {
            if (condition == null)
                throw new ArgumentNullException(nameof(condition));
            if (!IsValid)
                return new QueryResult(null);
            var matches = Scene.CreateConditionPredicate(condition);
            var nodes = new List<IntPtr>();
            foreach (var p in Subtree())
                if (matches(p))
                    nodes.Add(p);
            var result = QueryResult.FromNodes(m_node->m_entity->m_scene->m_core, nodes);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns all descendants of the node (children, their children and so on), depth first, without
        /// the node itself. Null for an invalid node.
        /// </summary>
        unsafe public List<Node> GetAllChildren()
        {
            if (!IsValid)
                return null;
            var nodes = new List<Node>();
            var subtree = Subtree();
            for (int i = 1; i < subtree.Count; i++)
                nodes.Add(new Node((viz.Node*)subtree[i]));
            GC.KeepAlive(this);
            return nodes;
        }

        /// <summary>
        /// Geometry property of the node including that of all its children: summed surface area, volume
        /// and triangle count, and the centre of volume of the whole subtree in world coordinates.
        /// </summary>
        unsafe public NodeGeometryProperty AllChildrenGeometryProperty
        {
            get
            {
                if (!IsValid)
                    return new NodeGeometryProperty();
                viz.NodeGeometryProperty native;
                m_node->GetAllChildrenGeometryProperty(&native);
                var result = new NodeGeometryProperty(&native);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The colour the node was loaded with, whatever custom colour or alpha it has now.
        /// </summary>
        unsafe public Color4 OriginalColor
        {
            get
            {
                if (!IsValid)
                    return Color4.Empty;
                viz.Color4 native;
                m_node->GetOriginalColor(&native);
                var result = new Color4(&native);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The node's custom colour and custom alpha together: null when it has neither; otherwise the
        /// custom colour (or its original colour) with the custom alpha (or 1). Assigning sets both, null
        /// removes both. Undoable.
        /// </summary>
        unsafe public Color4? CustomColorAlpha
        {
            get
            {
                if (!IsValid)
                    return null;
                bool hasColor = m_node->HasCustomColor();
                bool hasAlpha = m_node->m_customAlpha != -1.0f;
                if (!hasColor && !hasAlpha)
                {
                    GC.KeepAlive(this);
                    return null;
                }
                viz.aar rgb = hasColor ? m_node->m_customColor : m_node->m_defaultColor;
                var result = new Color4(rgb.R, rgb.G, rgb.B, hasAlpha ? m_node->m_customAlpha : 1.0f);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                if (!IsValid)
                    return;
                QueryResult.FromNodes(m_node->m_entity->m_scene->m_core, new[] { (IntPtr)m_node }).SetNodesCustomColorAlpha(value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Number of all descendants of the node (children, their children and so on).
        /// </summary>
        unsafe public UInt32 AllChildrenCount
        {
            get
            {
                if (!IsValid)
                    return 0;
                var result = (UInt32)(Subtree().Count - 1);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Replaces the attribute (oldCategory, oldName) by (newCategory, newName) with the given value,
        /// keeping its place in the attribute order; another attribute already named (newCategory,
        /// newName) is removed. False when the node has no attribute (oldCategory, oldName).
        /// </summary>
        unsafe public bool UpdateAttribute(string oldCategory, string oldName, string newCategory, string newName, string value)
        {
            if (!IsValid || string.IsNullOrEmpty(newName))
                return false;
            var attributes = m_node->Data.Attributes;
            oldCategory = oldCategory ?? string.Empty;
            oldName = oldName ?? string.Empty;
            newCategory = newCategory ?? string.Empty;
            var entry = attributes.Find(a => a.Category == oldCategory && a.Name == oldName);
            if (entry == null)
            {
                GC.KeepAlive(this);
                return false;
            }
            attributes.RemoveAll(a => a != entry && a.Category == newCategory && a.Name == newName);
            entry.Category = newCategory;
            entry.Name = newName;
            entry.Value = value;
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Removes all attributes of the node.
        /// </summary>
        unsafe public void RemoveAttributes()
        {
            if (!IsValid)
                return;
            m_node->Data.Attributes.Clear();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Renames the node and reports NameChanged.
        /// </summary>
        unsafe private void SetName(string name)
        {
            if (!IsValid)
                return;
            m_node->SetName(name);
            viz.Core* core = m_node->m_entity->m_scene->m_core;
            core->m_scene->MarkChanged(viz.NodeEventType.NameChanged, m_node);
            core->m_scene->FlushNodeEvents();
            viz.Core.set_IsModified(core->m_document);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The node and its live descendants, depth first, the node first.
        /// </summary>
        unsafe private List<IntPtr> Subtree()
        {
            var nodes = new List<IntPtr>();
            m_node->CollectSubtree(nodes);
            return nodes;
        }
    }

    public partial class Scene
    {
        /// <summary>
        /// A test of native nodes against a copy of the condition, as Query(QueryCondition) applies it.
        /// </summary>
        internal static unsafe Func<IntPtr, bool> CreateConditionPredicate(QueryCondition condition)
        {
            var matcher = new ConditionMatcher(condition);
            return p => matcher.Matches((viz.Node*)p);
        }
    }
}

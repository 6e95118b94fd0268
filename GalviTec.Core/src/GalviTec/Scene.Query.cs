/*
 * Answers node queries over the native scene and builds QueryResult objects from the matching node
 * pointers. A query can use a NodeFilter, a QueryCondition or a list of IDs. Condition queries
 * copy the condition into a ConditionMatcher, and the async variant runs that matcher on a
 * BackgroundWorker. The worker checks a node list that was gathered on the calling thread. The
 * same scene walk also serves bounding boxes, selection changes, attribute listings and entity
 * deletion. Ray casts take leaf nodes, test them against their world bounding boxes with a slab
 * test, and return the hits sorted by distance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace GalviTec
{
    /// <summary>
    /// Queries, selection, attributes, entities and ray casts of the scene.
    /// </summary>
    public partial class Scene
    {
        private Core m_core;

        internal unsafe Scene(Core core, viz.Scene* scene)
        {
            m_core = core;
            m_scene = scene;
            // The delegate is kept in a field, so it stays reachable for as long as the Scene is
            // while the native scene holds it as its node-event callback.
            m_nodeEventDelegate = OnNodeEvent;
            scene->SetOnNodeEventCallback(m_nodeEventDelegate);
        }

        internal unsafe viz.Scene* GetNative()
        {
            return m_scene;
        }

        #region Queries
        /// <summary>
        /// Synchronously executes a query for the nodes that pass a filter.
        /// </summary>
        public unsafe QueryResult Query(NodeFilter filter)
        {
            // Every node the scene visits is tested, and matches keep the scene's visiting order.
            var nodes = new List<IntPtr>();
            m_scene->ForEachNode(p =>
            {
                var node = (viz.Node*)p;
                if (PassesFilter(node, filter))
                    nodes.Add(p);
            });
            return QueryResult.FromNodes(m_scene->m_core, nodes);
        }

        /// <summary>
        /// Synchronously executes a query for the nodes that meet a condition.
        /// </summary>
        public unsafe QueryResult Query(QueryCondition condition)
        {
            if (condition == null)
                throw new ArgumentNullException(nameof(condition));
            // The matcher copies the condition's fields, so later edits to the condition do not
            // change this query.
            var matcher = new ConditionMatcher(condition);
            var nodes = new List<IntPtr>();
            m_scene->ForEachNode(p =>
            {
                if (matcher.Matches((viz.Node*)p))
                    nodes.Add(p);
            });
            return QueryResult.FromNodes(m_scene->m_core, nodes);
        }

        /// <summary>
        /// Synchronously executes a query for the nodes with the given IDs. IDs of missing nodes
        /// are skipped.
        /// </summary>
        public unsafe QueryResult Query(IEnumerable<QueryID> queryIDs)
        {
            var nodes = new List<IntPtr>();
            // A null ID list gives an empty result. IDs of deleted entities, missing nodes or
            // obsolete nodes are skipped, and the rest keep the order they came in.
            if (queryIDs != null)
            {
                foreach (var id in queryIDs)
                {
                    viz.Entity* entity = m_scene->GetEntity(id.EntityID);
                    if (entity == null || entity->isDeleted)
                        continue;
                    viz.Node* node = entity->GetNode(id.NodeIndex);
                    if (node == null || node->IsObsolete())
                        continue;
                    nodes.Add((IntPtr)node);
                }
            }
            return QueryResult.FromNodes(m_scene->m_core, nodes);
        }

        /// <summary>
        /// Asynchronously executes a query for the nodes that meet a condition. Progress is
        /// reported through QueryProgressChanged and the result through QueryCompleted. A query
        /// that is still running is not restarted.
        /// </summary>
        public unsafe void QueryAsync(QueryCondition condition)
        {
            if (condition == null)
                throw new ArgumentNullException(nameof(condition));
            // Only one async query at a time: a second call throws while m_queryAsyncWorker is
            // set.
            if (m_queryAsyncWorker != null)
                throw new InvalidOperationException("A query is already running.");
            var matcher = new ConditionMatcher(condition);
            var candidates = new List<IntPtr>();
            // All node pointers are gathered on the calling thread before the worker starts. The
            // worker only runs the matcher over this fixed list.
            m_scene->ForEachNode(p => candidates.Add(p));
            viz.Core* core = m_scene->m_core;
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += (sender, e) =>
            {
                var found = new List<IntPtr>();
                int lastPercent = -1;
                for (int i = 0; i < candidates.Count; i++)
                {
                    if (matcher.Matches((viz.Node*)candidates[i]))
                        found.Add(candidates[i]);
                    // Progress is reported only when the whole percent changes; with 3 candidates
                    // that is 33, 66 and 100. With no candidates the loop body never runs, so
                    // there is no division by zero.
                    int percent = (int)((i + 1) * 100L / candidates.Count);
                    if (percent != lastPercent)
                    {
                        lastPercent = percent;
                        ((BackgroundWorker)sender).ReportProgress(percent);
                    }
                }
                // The result is built on the worker thread and reaches RunWorkerCompleted through
                // e.Result.
                e.Result = QueryResult.FromNodes(core, found);
            };
            worker.ProgressChanged += QueryAsyncProgressChanged;
            worker.RunWorkerCompleted += QueryAsyncRunWorkerCompleted;
            m_queryAsyncWorker = worker;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Any filter value not listed below passes no node.
        /// </summary>
        internal static unsafe bool PassesFilter(viz.Node* node, NodeFilter filter)
        {
            switch (filter)
            {
                case NodeFilter.Root:
                    return node->m_parent == null;
                case NodeFilter.All:
                    return true;
                case NodeFilter.LockedDeselected:
                    return node->m_selectionState == viz.NodeSelectionState.LockedDeselected;
                case NodeFilter.DirectSelected:
                    return node->m_selectionState == viz.NodeSelectionState.DirectSelected;
                case NodeFilter.Selected:
                    return node->IsSelected();
                case NodeFilter.Deselected:
                    return !node->IsSelected();
                case NodeFilter.SelectedLeaf:
                    return node->IsSelected() && node->IsLeaf();
                case NodeFilter.DeselectedLeaf:
                    return !node->IsSelected() && node->IsLeaf();
                case NodeFilter.SelectedRoot:
                    // The topmost selected nodes: selected, under a parent that is not.
                    return node->IsSelected() && (node->m_parent == null || !node->m_parent->IsSelected());
                // A node qualifies when its whole subtree is deselected but its parent's subtree
                // is not, or it has no parent.
                case NodeFilter.DeselectedRoot:
                    // The topmost nodes of wholly deselected subtrees.
                    return node->GetSelectionRollupState() == viz.NodeSelectionRollupState.Deselected
                        && (node->m_parent == null || node->m_parent->GetSelectionRollupState() != viz.NodeSelectionRollupState.Deselected);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Tests nodes against a query condition; the condition is copied so that later changes
        /// to it do not affect a running query.
        /// </summary>
        private sealed unsafe class ConditionMatcher
        {
            /// <summary>
            /// Each nullable field that is null puts no constraint on the nodes.
            /// </summary>
            private readonly QueryNodeType m_nodeType;
            private readonly uint? m_level;
            private readonly bool? m_isLeaf;
            private readonly bool? m_isVisible;
            private readonly QueryNodeSelectionState? m_selectionState;
            private readonly BoundingBox3? m_box;
            private readonly QueryBoundingBoxRelation m_relation;
            private readonly bool m_isRawBox;
            private readonly bool? m_isOverrideColorIgnored;
            private readonly string m_name;
            private readonly Regex m_nameRegex;
            private readonly StringComparison m_nameComparison;
            private readonly bool? m_hasAttributes;
            private readonly bool m_attributesOr;
            private readonly List<AttributeMatcher> m_attributes = new List<AttributeMatcher>();

            public ConditionMatcher(QueryCondition c)
            {
                m_nodeType = c.NodeType;
                m_level = c.NodeLevel;
                m_isLeaf = c.IsLeaf;
                m_isVisible = c.IsVisible;
                m_selectionState = c.SelectionState;
                m_box = c.BoundingBox;
                m_relation = c.BoundingBoxRelation;
                m_isRawBox = c.IsRawBoundingBox;
                m_isOverrideColorIgnored = c.IsOverrideColorIgnored;
                m_name = c.NodeName;
                // The name comparison and the regex options both follow one case-sensitivity flag;
                // the regex is compiled once here and reused for every node.
                m_nameComparison = c.IsNodeNameCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                if (m_name != null && c.IsNodeNameRegex)
                    m_nameRegex = new Regex(m_name, c.IsNodeNameCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                m_hasAttributes = c.HasAttributes;
                m_attributesOr = c.NodeAttributeQueryConditionsLogicalOperator == NodeAttributeQueryConditionsLogicalOperator.Or;
                // Null attribute conditions are dropped, so they neither pass nor fail a node.
                foreach (var a in c.NodeAttributeQueryConditions)
                    if (a != null)
                        m_attributes.Add(new AttributeMatcher(a));
            }

            public bool Matches(viz.Node* node)
            {
                // The node type set is a bitmask with one bit per native type value; a node of
                // type value 2 passes only if bit 4 is set. Unknown nodes never pass.
                if (node->m_nodeType == viz.NodeType.Unknown || ((int)m_nodeType & (1 << (int)node->m_nodeType)) == 0)
                    return false;
                if (m_level.HasValue && node->m_level != m_level.Value)
                    return false;
                if (m_isLeaf.HasValue && node->IsLeaf() != m_isLeaf.Value)
                    return false;
                if (m_isVisible.HasValue && node->IsActuallyVisible() != m_isVisible.Value)
                    return false;
                // The selection state set is tested the same way, one bit per native selection
                // state.
                if (m_selectionState.HasValue && ((int)m_selectionState.Value & (1 << (int)node->m_selectionState)) == 0)
                    return false;
                if (m_isOverrideColorIgnored.HasValue && (node->m_isOverrideColorIgnored != 0) != m_isOverrideColorIgnored.Value)
                    return false;
                if (m_name != null)
                {
                    string name = node->GetName();
                    // With a regex, a match anywhere in the name passes; without one, the whole
                    // name must be equal under the chosen comparison.
                    if (m_nameRegex != null ? !m_nameRegex.IsMatch(name) : !string.Equals(name, m_name, m_nameComparison))
                        return false;
                }
                var attributes = node->Data.Attributes;
                if (m_hasAttributes.HasValue && (attributes.Count > 0) != m_hasAttributes.Value)
                    return false;
                if (m_attributes.Count > 0)
                {
                    // With And, the result starts true and the first failing condition ends the
                    // loop with false. With Or, it starts false and the first passing condition
                    // ends the loop with true.
                    bool result = !m_attributesOr;
                    foreach (var a in m_attributes)
                    {
                        bool match = a.Matches(attributes);
                        if (m_attributesOr && match) { result = true; break; }
                        if (!m_attributesOr && !match) { result = false; break; }
                    }
                    if (!result)
                        return false;
                }
                // The box test runs only when both a box and a relation are set. Nodes with empty
                // bounds never pass it. Relate returns one relation, and the node passes when that
                // relation's bits are in m_relation.
                if (m_box.HasValue && m_relation != QueryBoundingBoxRelation.None)
                {
                    var bounds = m_isRawBox ? node->GetRawBoundingBox() : node->GetWorldBoundingBox();
                    if (bounds.IsEmpty || (Relate(new BoundingBox3(bounds), m_box.Value) & m_relation) == 0)
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Relation of a node's box to the query box: Equal, Within (node inside the query
            /// box), Contain (node box holds the query box), Overlap, Touch (faces meet only) or
            /// Disjoint.
            /// </summary>
            private static QueryBoundingBoxRelation Relate(BoundingBox3 node, BoundingBox3 query)
            {
                // The tests run in a fixed order, so the first relation that holds wins. For
                // example, on X a node box [0, 1] against a query box [1, 2] is not disjoint,
                // since 1 is not below 1. It is neither within nor containing, so the shared face
                // makes it Touch, as long as the other axes do not fail earlier.
                if (node == query)
                    return QueryBoundingBoxRelation.Equal;
                bool disjoint = node.Max.X < query.Min.X || node.Min.X > query.Max.X
                    || node.Max.Y < query.Min.Y || node.Min.Y > query.Max.Y
                    || node.Max.Z < query.Min.Z || node.Min.Z > query.Max.Z;
                if (disjoint)
                    return QueryBoundingBoxRelation.Disjoint;
                bool within = node.Min.X >= query.Min.X && node.Min.Y >= query.Min.Y && node.Min.Z >= query.Min.Z
                    && node.Max.X <= query.Max.X && node.Max.Y <= query.Max.Y && node.Max.Z <= query.Max.Z;
                if (within)
                    return QueryBoundingBoxRelation.Within;
                bool contain = query.Min.X >= node.Min.X && query.Min.Y >= node.Min.Y && query.Min.Z >= node.Min.Z
                    && query.Max.X <= node.Max.X && query.Max.Y <= node.Max.Y && query.Max.Z <= node.Max.Z;
                if (contain)
                    return QueryBoundingBoxRelation.Contain;
                bool touch = node.Max.X == query.Min.X || node.Min.X == query.Max.X
                    || node.Max.Y == query.Min.Y || node.Min.Y == query.Max.Y
                    || node.Max.Z == query.Min.Z || node.Min.Z == query.Max.Z;
                return touch ? QueryBoundingBoxRelation.Touch : QueryBoundingBoxRelation.Overlap;
            }
        }

        /// <summary>
        /// Holds one attribute condition; a value regex is compiled once when the condition asks
        /// for one.
        /// </summary>
        private sealed class AttributeMatcher
        {
            private readonly NodeAttributeQueryCondition m_condition;
            private readonly Regex m_valueRegex;

            public AttributeMatcher(NodeAttributeQueryCondition condition)
            {
                m_condition = condition;
                if (condition.Value != null && condition.IsValueRegex)
                    m_valueRegex = new Regex(condition.Value, condition.IsValueCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            }

            /// <summary>
            /// Only entries whose category and name fit the condition are looked at; a null
            /// category or name accepts any. Undefined passes only when no entry fits. Defined
            /// passes on the first entry that fits. Any other operator passes when at least one
            /// fitting entry's value satisfies it.
            /// </summary>
            public bool Matches(List<viz.NodeAttributeEntry> attributes)
            {
                var c = m_condition;
                bool defined = false;
                foreach (var a in attributes)
                {
                    if (c.Category != null && !string.Equals(a.Category, c.Category, c.IsCategoryCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (c.Name != null && !string.Equals(a.Name, c.Name, c.IsNameCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                        continue;
                    defined = true;
                    if (MatchesValue(a.Value))
                        return c.Operator != NodeAttributeQueryConditionOperator.Undefined;
                }
                if (c.Operator == NodeAttributeQueryConditionOperator.Undefined)
                    return !defined;
                return false;
            }

            private bool MatchesValue(string value)
            {
                var c = m_condition;
                // A null attribute value is compared as an empty string.
                value = value ?? string.Empty;
                switch (c.Operator)
                {
                    case NodeAttributeQueryConditionOperator.Defined:
                    case NodeAttributeQueryConditionOperator.Undefined:
                        return true;
                    case NodeAttributeQueryConditionOperator.Match:
                        return EqualsValue(value);
                    case NodeAttributeQueryConditionOperator.NotMatch:
                        return !EqualsValue(value);
                    default:
                        // Ordered operators compare the entry value with the condition value; a
                        // null condition value counts as empty.
                        int order = CompareValue(value, c.Value ?? string.Empty);
                        switch (c.Operator)
                        {
                            case NodeAttributeQueryConditionOperator.GreaterThan: return order > 0;
                            case NodeAttributeQueryConditionOperator.GreaterThanOrEqual: return order >= 0;
                            case NodeAttributeQueryConditionOperator.LessThan: return order < 0;
                            case NodeAttributeQueryConditionOperator.LessThanOrEqual: return order <= 0;
                        }
                        return false;
                }
            }

            private bool EqualsValue(string value)
            {
                if (m_valueRegex != null)
                    return m_valueRegex.IsMatch(value);
                return string.Equals(value, m_condition.Value ?? string.Empty, m_condition.IsValueCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// Numbers compare by value; anything else compares as text.
            /// </summary>
            private int CompareValue(string value, string reference)
            {
                // When both sides parse as invariant-culture numbers they compare by value, so
                // "10" is greater than "9". Otherwise they compare as text, where "10" sorts
                // before "9".
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double a)
                    && double.TryParse(reference, NumberStyles.Float, CultureInfo.InvariantCulture, out double b))
                    return a.CompareTo(b);
                return string.Compare(value, reference, m_condition.IsValueCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion

        #region Bounds, selection and attributes
        /// <summary>
        /// Bounding box of all visible and hidden nodes of the scene, in world coordinates.
        /// Empty when the scene has no geometry.
        /// </summary>
        public unsafe BoundingBox3 GetBoundingBox()
        {
            // Merges the world bounds of the root of each entity that is not deleted and whose
            // root is not obsolete; with no such root the box stays empty.
            var result = BoundingBox3.Empty;
            uint count = m_scene->GetNumEntities();
            for (int i = 0; i < count; i++)
            {
                viz.Entity* entity = m_scene->GetEntityAt(i);
                viz.Node* root = entity->isDeleted ? null : entity->GetRootNode();
                if (root != null && !root->IsObsolete())
                    result.Merge(new BoundingBox3(root->GetWorldBoundingBox()));
            }
            return result;
        }

        /// <summary>
        /// Selects (or deselects) the given nodes; with deselectOthers every other node is
        /// deselected first. Invalid nodes are skipped. The deselection of the others and the change
        /// of the given nodes are raised as two SelectionChanged batches, in that order.
        /// </summary>
        public unsafe void SelectNodes(IEnumerable<Node> nodes, bool isSelected = true, bool deselectOthers = false)
        {
            // Others are deselected only at root nodes whose subtree is not wholly deselected.
            // Flushing here makes that deselection a separate event batch, raised before the
            // change of the given nodes.
            if (deselectOthers)
            {
                m_scene->ForEachNode(p =>
                {
                    var n = (viz.Node*)p;
                    if (n->m_parent == null && n->GetSelectionRollupState() != viz.NodeSelectionRollupState.Deselected)
                        SetSelection(n, viz.NodeSelectionState.Deselected);
                });
                m_scene->FlushNodeEvents();
            }
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    if (node == null || !node.IsValid)
                        continue;
                    SetSelection(node.GetNative(), isSelected ? viz.NodeSelectionState.DirectSelected : viz.NodeSelectionState.Deselected);
                }
            }
            m_scene->FlushNodeEvents();
        }

        /// <summary>
        /// Sets the selection state of the given nodes. Invalid nodes are skipped.
        /// </summary>
        public unsafe void SetNodesSelectionState(IEnumerable<Node> nodes, NodeSelectionState selectionState)
        {
            if (nodes == null)
                return;
            foreach (var node in nodes)
            {
                if (node == null || !node.IsValid)
                    continue;
                SetSelection(node.GetNative(), (viz.NodeSelectionState)selectionState);
            }
            m_scene->FlushNodeEvents();
        }

        private unsafe void SetSelection(viz.Node* node, viz.NodeSelectionState state)
        {
            NativeMethods.VIZ_Node_SetNodeSelectionState(node, state);
        }

        /// <summary>
        /// Name of the attribute whose value identifies nodes across files (used when markup is
        /// imported).
        /// </summary>
        public unsafe string KeyAttributeName
        {
            get { return m_scene->Data.KeyAttributeName; }
            // Null is stored as an empty string.
            set { m_scene->Data.KeyAttributeName = value ?? string.Empty; }
        }

        /// <summary>
        /// Distinct attribute categories of all nodes, sorted.
        /// </summary>
        public List<string> GetNodeAttributeCategories()
        {
            return CollectAttributes(a => a.Category, null, null);
        }

        /// <summary>
        /// Distinct attribute names of all nodes, sorted.
        /// </summary>
        public List<string> GetNodeAttributeNames()
        {
            return CollectAttributes(a => a.Name, null, null);
        }

        /// <summary>
        /// Distinct attribute names in a category, sorted.
        /// </summary>
        public List<string> GetNodeAttributeNames(string category)
        {
            return CollectAttributes(a => a.Name, category ?? string.Empty, null);
        }

        /// <summary>
        /// Distinct values of the attributes with a name (in any category), sorted.
        /// </summary>
        public List<string> GetNodeAttributeValues(string name)
        {
            return CollectAttributes(a => a.Value, null, name ?? string.Empty);
        }

        /// <summary>
        /// Distinct values of the attributes with a category and name, sorted.
        /// </summary>
        public List<string> GetNodeAttributeValues(string category, string name)
        {
            return CollectAttributes(a => a.Value, category ?? string.Empty, name ?? string.Empty);
        }

        /// <summary>
        /// A null category or name accepts any entry. The public overloads pass an empty string for
        /// a null argument, so those filter for empty values instead. The ordinal sorted set
        /// removes duplicates and orders the values, and a null pick is stored as an empty string.
        /// </summary>
        private unsafe List<string> CollectAttributes(Func<viz.NodeAttributeEntry, string> pick, string category, string name)
        {
            var set = new SortedSet<string>(StringComparer.Ordinal);
            m_scene->ForEachNode(p =>
            {
                foreach (var a in ((viz.Node*)p)->Data.Attributes)
                {
                    if (category != null && a.Category != category)
                        continue;
                    if (name != null && a.Name != name)
                        continue;
                    set.Add(pick(a) ?? string.Empty);
                }
            });
            return set.ToList();
        }
        #endregion

        #region Entities
        /// <summary>
        /// Creates an empty entity; nodes are added with ApplySceneModification.
        /// </summary>
        public unsafe Entity CreateEntity(string name)
        {
            viz.Entity* entity = m_scene->CreateEntity(name);
            return new Entity(entity);
        }

        /// <summary>
        /// Deletes entities with all their nodes. Existing wrappers of the scene become invalid.
        /// Returns the number of entities deleted.
        /// </summary>
        public unsafe int DeleteEntities(IEnumerable<Entity> entities)
        {
            // Invalid, already deleted and repeated entities are skipped. The return value counts
            // only the entities deleted by this call.
            if (entities == null)
                return 0;
            var deleted = new List<IntPtr>();
            var nodes = new List<IntPtr>();
            foreach (var entity in entities)
            {
                if (entity == null || !entity.IsValid)
                    continue;
                viz.Entity* native = entity.GetNative();
                if (native->isDeleted || deleted.Contains((IntPtr)native))
                    continue;
                deleted.Add((IntPtr)native);
                uint count = native->GetNumNodes();
                for (uint i = 0; i < count; i++)
                    nodes.Add((IntPtr)native->GetNode(i));
            }
            if (deleted.Count == 0)
                return 0;
            // The Deleted event is raised before the entities and nodes are marked, so handlers
            // still see them in their live state.
            m_scene->RaiseNodeEvent(viz.NodeEventType.Deleted, nodes);
            foreach (var p in deleted)
            {
                var native = (viz.Entity*)p;
                native->isDeleted = true;
                uint count = native->GetNumNodes();
                for (uint i = 0; i < count; i++)
                {
                    viz.Node* node = native->GetNode(i);
                    node->m_isObsolete = 1;
                    m_scene->m_core->m_nodeGroupManager->RemoveNodeEverywhere(node);
                }
            }
            m_scene->m_core->m_RTreeManager->MarkAsDirty();
            m_scene->m_core->RaiseSceneReferencesNullified();
            return deleted.Count;
        }
        #endregion

        #region Ray casts
        /// <summary>
        /// Returns the nearest hit of a ray with the visible nodes (or with the given nodes and
        /// their descendants), or null when the ray hits nothing.
        /// </summary>
        public RaycastResult Raycast(Ray3 ray, IEnumerable<Node> targetNodes = null, RaycastOptions options = null)
        {
            var hits = RaycastAll(ray, targetNodes, options);
            return hits.Count == 0 ? null : hits[0];
        }

        /// <summary>
        /// Returns all hits of a ray with the visible leaf nodes (or with the given nodes and
        /// their descendants), nearest first. Nodes are hit at their world bounding boxes.
        /// </summary>
        public unsafe List<RaycastResult> RaycastAll(Ray3 ray, IEnumerable<Node> targetNodes = null, RaycastOptions options = null)
        {
            // Without options, hits at any distance count and hidden nodes are skipped.
            options = options ?? new RaycastOptions();
            var hits = new List<RaycastResult>();
            if (!ray.IsValid)
                return hits;
            // Target nodes are expanded to their leaf descendants. Overlapping targets can add a
            // leaf twice, which Distinct removes below.
            var candidates = new List<IntPtr>();
            if (targetNodes != null)
            {
                foreach (var node in targetNodes)
                    if (node != null && node.IsValid)
                        CollectLeaves(node.GetNative(), candidates);
            }
            else
            {
                m_scene->ForEachNode(p => { if (((viz.Node*)p)->IsLeaf()) candidates.Add(p); });
            }
            foreach (var p in candidates.Distinct())
            {
                var node = (viz.Node*)p;
                if (!options.IncludeHiddenNodes && !node->IsActuallyVisible())
                    continue;
                var bounds = node->GetWorldBoundingBox();
                if (bounds.IsEmpty)
                    continue;
                // A hit needs a non-empty world box that the ray enters within MaxDistance; the
                // hit point is the ray's point at the entry distance.
                if (IntersectBox(ray, new BoundingBox3(bounds), out float distance, out Vector3 normal) && distance <= options.MaxDistance)
                    hits.Add(new RaycastResult(new Node(node), ray.PointAt(distance), normal, distance));
            }
            // Sorted nearest first; Raycast returns element 0.
            hits.Sort((a, b) => a.Distance.CompareTo(b.Distance));
            return hits;
        }

        /// <summary>
        /// A leaf is added itself; any other node adds its leaf descendants recursively, in child
        /// order.
        /// </summary>
        private static unsafe void CollectLeaves(viz.Node* node, List<IntPtr> into)
        {
            if (node->IsLeaf())
            {
                into.Add((IntPtr)node);
                return;
            }
            for (var c = node->m_firstChild; c != null; c = c->m_next)
                CollectLeaves(c, into);
        }

        /// <summary>
        /// Slab test of a ray against a box; gives the entry distance (0 when the origin is inside)
        /// and the normal of the face entered.
        /// </summary>
        private static bool IntersectBox(Ray3 ray, BoundingBox3 box, out float distance, out Vector3 normal)
        {
            // Tracing an example: a ray from (0,0,0) along +X against a box with X from 2 to 4 and
            // Y, Z from -1 to 1 gives t1 = 2 and t2 = 4 on X. That sets tMin to 2 with the sign
            // left at -1. Y and Z are parallel and the origin lies inside their range, so the
            // result is distance 2 with normal (-1,0,0).
            float tMin = 0f, tMax = float.MaxValue;
            int axisHit = -1;
            float sign = 0f;
            distance = 0f;
            normal = Vector3.Zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = ray.Origin[axis], d = ray.Direction[axis];
                float lo = box.Min[axis], hi = box.Max[axis];
                // A direction component near zero means the ray runs parallel to that slab, so it
                // hits only when the origin already lies between the slab's faces.
                if (Math.Abs(d) < 1e-12f)
                {
                    if (o < lo || o > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                float s = -1f;
                // After the swap t1 is the entry distance; the entry face is the far-coordinate
                // face when the direction is negative, hence sign +1.
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1f; }
                // tMin starts at 0, so when the origin is inside the box no axis is recorded and
                // the normal stays zero.
                if (t1 > tMin) { tMin = t1; axisHit = axis; sign = s; }
                if (t2 < tMax) tMax = t2;
                if (tMin > tMax)
                    return false;
            }
            distance = tMin;
            if (axisHit >= 0)
                normal = new Vector3(axisHit == 0 ? sign : 0f, axisHit == 1 ? sign : 0f, axisHit == 2 ? sign : 0f);
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Options of a ray cast.
    /// </summary>
    public class RaycastOptions
    {
        /// <summary>
        /// Hits farther than this are ignored.
        /// </summary>
        public float MaxDistance { get; set; } = float.MaxValue;

        /// <summary>
        /// Whether hidden nodes can be hit.
        /// </summary>
        public bool IncludeHiddenNodes { get; set; }
    }

    /// <summary>
    /// A hit of a ray cast: the node, the point and the surface normal there, and the distance
    /// along the ray.
    /// </summary>
    public class RaycastResult
    {
        /// <summary>
        /// Built only by RaycastAll; Point equals the ray's point at Distance.
        /// </summary>
        internal RaycastResult(Node node, Vector3 point, Vector3 normal, float distance)
        {
            Node = node;
            Point = point;
            Normal = normal;
            Distance = distance;
        }

        public Node Node { get; }

        public Vector3 Point { get; }

        public Vector3 Normal { get; }

        public float Distance { get; }
    }
}

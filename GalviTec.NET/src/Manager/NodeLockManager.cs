/*
 * Locks scene nodes so they become unselectable and their leaf geometry stays hidden, and can undo
 * this. A registry keyed by entity ID and index records, for each locked node, whether it was
 * visible, whether it has no children, and its original tree icon. LockCore fills the registry,
 * while Unlock and Clear read it to restore visibility and icons before removing entries. Two
 * cached QueryID lists derived from the registry feed the scene queries and are rebuilt after
 * registry changes. Internal hooks re-stamp lock state, re-hide leaves when something shows them
 * and filter out locked nodes, while render guards batch the tree and view updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalviTec.NET.Interop;
using GalviTec.NET.Controls;

namespace GalviTec.NET.Manager
{
    public class NodeLockManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;

        public event EventHandler OnNodeLockChangedEvent;

        /// <summary>
        /// Raised after Lock, Unlock and Clear finish their scene changes, outside the update and
        /// render guards; the early returns in those methods skip it.
        /// </summary>
        internal void FireNodeLockChangedEvent()
        {
            if (OnNodeLockChangedEvent == null) return;
            OnNodeLockChangedEvent(this, EventArgs.Empty);
        }

        private bool _enable;

        /// <summary>
        /// Starts false, so Lock does nothing until it is enabled. Turning it off calls Clear
        /// before storing false, so Clear's tree guard still sees the manager enabled and can lock
        /// rendering.
        /// </summary>
        public bool Enable
        {
            get { return this._enable; }
            set
            {
                if (this._enable == value) return;
                if (!value)
                {
                    this.Clear();
                }
                this._enable = value;
            }
        }

        /// <summary>
        /// One entry per locked node, written once when the node is first locked. Locking it again
        /// keeps the first record, so unlocking restores the pre-lock icon and visibility, not the
        /// lock icon or the hidden state.
        /// </summary>
        private readonly Dictionary<(int entityID, int index), (bool wasVisible, bool isLeaf, uint originalIconID)>
            _registry = new Dictionary<(int entityID, int index), (bool wasVisible, bool isLeaf, uint originalIconID)>();

        /// <summary>
        /// All registry keys as QueryIDs; _leafQueryIDs holds only the childless ones, which are
        /// the nodes this class hides.
        /// </summary>
        private List<QueryID> _lockedQueryIDs = new List<QueryID>();
        private List<QueryID> _leafQueryIDs = new List<QueryID>();

        internal NodeLockManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// Drops all bookkeeping without restoring selection, visibility or icons in the scene, and
        /// without raising the change event.
        /// </summary>
        internal void IClear()
        {
            this._registry.Clear();
            this._lockedQueryIDs.Clear();
            this._leafQueryIDs.Clear();
        }

        /// <summary>
        /// Replaces both caches with new lists; keys are stored as int and cast back to uint for
        /// QueryID.
        /// </summary>
        private void RebuildQueryIDCache()
        {
            this._lockedQueryIDs = this._registry.Keys
                .Select(k => new QueryID((uint)k.entityID, (uint)k.index))
                .ToList();
            this._leafQueryIDs = this._registry
                .Where(kv => kv.Value.isLeaf)
                .Select(kv => new QueryID((uint)kv.Key.entityID, (uint)kv.Key.index))
                .ToList();
        }

        /// <summary>
        /// Registered with the scene tree on first use and reused afterwards.
        /// </summary>
        private Nullable<uint> _lockIconID;

        private uint LockIconID
        {
            get
            {
                if (!this._lockIconID.HasValue)
                    this._lockIconID = this.VIZCore.SceneTree.AddCustomIcon(
                        Properties.Resources.BO_Security_Permission);
                return this._lockIconID.Value;
            }
        }

        /// <summary>
        /// Records and tags each node of the query that is not yet locked, then marks all of them
        /// LockedDeselected. Icons change only for newly tagged nodes, but every cached leaf is
        /// hidden, including leaves locked earlier. A null or empty query returns before any update
        /// batch starts and raises no event.
        /// </summary>
        private void LockCore(QueryResult full)
        {
            if (full == null || full.NodeCount == 0) return;

            this.BeginUpdate();
            try
            {
                var newlyTagged = new List<Node>();

                foreach (var entity in full.Entities)
                {
                    foreach (var node in entity.Nodes)
                    {
                        var key = ((int)node.EntityID, (int)node.Index);
                        if (this._registry.ContainsKey(key)) continue;

                        // Captured before hiding, so wasVisible is the pre-lock state; a node with
                        // ChildCount 0 counts as a leaf.
                        this._registry[key] = (
                            node.IsVisible,
                            node.ChildCount == 0,
                            this.VIZCore.SceneTree.GetNodeIcon(node));

                        newlyTagged.Add(node);
                    }
                }

                // Must come before the hide step, which reads _leafQueryIDs.
                this.RebuildQueryIDCache();

                full.SetNodesSelectionState(NodeSelectionState.LockedDeselected);

                if (newlyTagged.Count > 0)
                    this.VIZCore.SceneTree.SetNodeIcon(newlyTagged, this.LockIconID);

                if (this._leafQueryIDs.Count > 0)
                    this.VIZCore.Scene.Query(this._leafQueryIDs).SetNodesVisible(false);
            }
            finally
            {
                this.EndUpdate();
            }

            this.FireNodeLockChangedEvent();
        }

        /// <summary>
        /// Collects each source node and all of its descendants, keeping only Part, Body and Face
        /// nodes, in first-seen order without duplicates. A node of another type is dropped, but
        /// its qualifying descendants are still kept.
        /// </summary>
        private List<(int, int)> ExpandWithChildrenKeys(QueryResult source)
        {
            var keys = new List<(int, int)>();
            var seen = new HashSet<(int, int)>();

            foreach (var entity in source.Entities)
                foreach (var node in entity.Nodes)
                {
                    AddKey(node, keys, seen);
                    foreach (var child in node.GetAllChildren())
                        AddKey(child, keys, seen);
                }

            return keys;
        }

        private static void AddKey(Node node, List<(int, int)> keys, HashSet<(int, int)> seen)
        {
            var nodeType = node.NodeType;
            if (nodeType != NodeType.Part
                && nodeType != NodeType.Body
                && nodeType != NodeType.Face) return;

            var key = ((int)node.EntityID, (int)node.Index);
            if (seen.Add(key)) keys.Add(key);
        }

        /// <summary>
        /// Marks every locked node LockedDeselected again inside a tree render guard; errors from
        /// the scene are ignored.
        /// </summary>
        internal void ReapplyLocks()
        {
            if (this.VIZCore == null || !this._enable || this._registry.Count == 0) return;
            bool guarded = this.BeginTreeRenderGuard();
            try
            {
                this.VIZCore.Scene.Query(this._lockedQueryIDs)
                    .SetNodesSelectionState(NodeSelectionState.LockedDeselected);
            }
            catch { }
            finally { this.EndTreeRenderGuard(guarded); }
        }

        /// <summary>
        /// Nesting depth of tree guards: LockRender runs only on the step from 0 to 1 and
        /// UnlockRender only on the step from 1 to 0, so Begin, Begin, End, End gives one of each.
        /// </summary>
        private int _treeRenderGuardDepth;

        /// <summary>
        /// Returns false without changing the depth when the manager is disabled, nothing is
        /// locked, no file is open or LockRender throws. EndTreeRenderGuard acts on this flag
        /// alone, so the guard is released even after Unlock or Clear empties the registry in
        /// between.
        /// </summary>
        internal bool BeginTreeRenderGuard()
        {
            if (this.VIZCore == null || !this._enable || this._registry.Count == 0) return false;
            if (!this.VIZCore.IsFileOpened) return false;
            if (this._treeRenderGuardDepth == 0)
            {
                try { this.VIZCore.SceneTree.LockRender(); }
                catch { return false; }
            }
            this._treeRenderGuardDepth++;
            return true;
        }

        internal void EndTreeRenderGuard(bool guarded)
        {
            if (!guarded) return;
            if (this._treeRenderGuardDepth == 0) return;
            this._treeRenderGuardDepth--;
            if (this._treeRenderGuardDepth == 0 && this.VIZCore != null)
            {
                try { this.VIZCore.SceneTree.UnlockRender(); }
                catch { }
            }
        }

        /// <summary>
        /// Wraps BeginUpdate only when hidden leaves exist and a file is open; there is no depth
        /// count, so each true result needs its own EndViewRenderGuard.
        /// </summary>
        internal bool BeginViewRenderGuard()
        {
            if (this.VIZCore == null || !this._enable || this._leafQueryIDs.Count == 0) return false;
            if (!this.VIZCore.IsFileOpened) return false;
            this.BeginUpdate();
            return true;
        }

        internal void EndViewRenderGuard(bool guarded)
        {
            if (!guarded) return;
            if (this.VIZCore == null) return;
            this.EndUpdate();
        }

        /// <summary>
        /// Set while this class changes visibility itself, so EnforceHiddenOnVisibilityChanged
        /// neither re-hides leaves that Unlock or Clear are restoring nor reacts to
        /// ReassertHidden's own hide.
        /// </summary>
        private bool _suppressVisibilityEnforce;

        internal void ReassertHidden()
        {
            if (this.VIZCore == null || !this._enable || this._leafQueryIDs.Count == 0) return;
            this._suppressVisibilityEnforce = true;
            try
            {
                this.VIZCore.Scene.Query(this._leafQueryIDs).SetNodesVisible(false);
            }
            catch { }
            finally { this._suppressVisibilityEnforce = false; }
        }

        /// <summary>
        /// Ignores events in which no reported node is visible; otherwise it hides every locked
        /// leaf again, not only the reported ones.
        /// </summary>
        internal void EnforceHiddenOnVisibilityChanged(NodeEventArgs e)
        {
            if (this.VIZCore == null || !this._enable || this._registry.Count == 0) return;
            if (this._suppressVisibilityEnforce) return;
            if (e == null || e.Nodes == null) return;
            bool anyVisible = false;
            foreach (var n in e.Nodes)
            {
                if (n.IsVisible) { anyVisible = true; break; }
            }
            if (!anyVisible) return;
            this.ReassertHidden();
        }

        /// <summary>
        /// Returns the same list instance when the manager is disabled, nothing is locked or the
        /// list is null; otherwise a new list without the locked nodes.
        /// </summary>
        internal List<Data.Node> FilterLocked(List<Data.Node> nodes)
        {
            if (!this._enable || this._registry.Count == 0) return nodes;
            if (nodes == null) return nodes;
            return nodes.Where(node =>
                !this._registry.ContainsKey((node.EntityID, node.Index))).ToList();
        }

        /// <summary>
        /// Locks the directly or indirectly selected Part, Body and Face nodes without expanding to
        /// their children.
        /// </summary>
        public void Lock()
        {
            if (this.VIZCore == null || !this._enable) return;

            var cond = new QueryCondition();
            cond.SelectionState = QueryNodeSelectionState.DirectSelected | QueryNodeSelectionState.IndirectSelected;
            cond.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.Face;

            this.LockCore(this.VIZCore.Scene.Query(cond));
        }

        /// <summary>
        /// Expands the given nodes to their qualifying descendants first; if none of the nodes or
        /// descendants is a Part, Body or Face, nothing is locked.
        /// </summary>
        public void Lock(List<Data.Node> nodes)
        {
            if (this.VIZCore == null || !this._enable) return;
            if (nodes == null || nodes.Count == 0) return;

            var targetQueryIDs = new List<QueryID>();
            foreach (var node in nodes)
                targetQueryIDs.Add(new QueryID((uint)node.EntityID, (uint)node.Index));

            var allKeys = this.ExpandWithChildrenKeys(
                this.VIZCore.Scene.Query(targetQueryIDs));
            if (allKeys.Count == 0) return;

            this.LockCore(this.VIZCore.Scene.Query(
                allKeys.Select(k => new QueryID((uint)k.Item1, (uint)k.Item2)).ToList()));
        }

        /// <summary>
        /// Not gated by Enable, unlike Lock. Only nodes already in the registry are handled; if
        /// none of the given nodes or their descendants is locked, it returns without raising the
        /// event.
        /// </summary>
        public void Unlock(List<Data.Node> nodes)
        {
            if (this.VIZCore == null) return;
            if (nodes == null || nodes.Count == 0) return;

            var targetQueryIDs = new List<QueryID>();
            foreach (var node in nodes)
                targetQueryIDs.Add(new QueryID((uint)node.EntityID, (uint)node.Index));

            // 대상 + 잠긴 자식 key 집계
            var allKeys = this.ExpandWithChildrenKeys(
                this.VIZCore.Scene.Query(targetQueryIDs));

            var lockedKeys = new List<(int, int)>();
            foreach (var key in allKeys)
                if (this._registry.ContainsKey(key)) lockedKeys.Add(key);
            if (lockedKeys.Count == 0) return;

            var allQueryIDs = new List<QueryID>();
            var leafQueryIDs = new List<QueryID>();
            foreach (var key in lockedKeys)
            {
                var qid = new QueryID((uint)key.Item1, (uint)key.Item2);
                allQueryIDs.Add(qid);
                var entry = this._registry[key];
                // Only leaves that were visible before locking are shown again; a leaf hidden
                // before locking stays hidden.
                if (entry.isLeaf && entry.wasVisible)
                    leafQueryIDs.Add(qid);
            }

            var guarded = this.BeginTreeRenderGuard();
            try
            {
                this._suppressVisibilityEnforce = true;
                this.BeginUpdate();
                try
                {
                    var q = this.VIZCore.Scene.Query(allQueryIDs);
                    q.SetNodesSelectionState(NodeSelectionState.Deselected);
                    q.SetNodesCustomColor(null);
                    q.SetNodesCustomAlpha(null);
                    if (leafQueryIDs.Count > 0)
                        this.VIZCore.Scene.Query(leafQueryIDs).SetNodesVisible(true);

                    // Groups nodes by their recorded icon so SetNodeIcon runs once per distinct
                    // icon; this reads the entries, so it must precede their removal.
                    var iconGroups = new Dictionary<uint, List<Node>>();
                    foreach (var entity in q.Entities)
                        foreach (var node in entity.Nodes)
                        {
                            var key = ((int)node.EntityID, (int)node.Index);
                            if (!this._registry.TryGetValue(key, out var entry)) continue;
                            if (!iconGroups.ContainsKey(entry.originalIconID))
                                iconGroups[entry.originalIconID] = new List<Node>();
                            iconGroups[entry.originalIconID].Add(node);
                        }

                    foreach (var kv in iconGroups)
                        this.VIZCore.SceneTree.SetNodeIcon(kv.Value, kv.Key);

                    foreach (var key in lockedKeys) this._registry.Remove(key);
                    this.RebuildQueryIDCache();
                }
                finally
                {
                    this.EndUpdate();
                    this._suppressVisibilityEnforce = false;
                }

                this.VIZCtrl?.CoreCtrl?.View?.SetSelectionObject3DType();
            }
            finally
            {
                this.EndTreeRenderGuard(guarded);
            }

            this.FireNodeLockChangedEvent();
        }

        /// <summary>
        /// Restores every locked node the way Unlock does, then empties the registry and both
        /// caches. The list of visible leaves is built first because the registry is cleared inside
        /// the update batch.
        /// </summary>
        public void Clear()
        {
            if (this.VIZCore == null) return;
            if (this._registry.Count == 0) return;

            // leaf 원래 visible 상태 기억
            var leafWasVisible = new List<QueryID>();
            foreach (var kv in this._registry)
                if (kv.Value.isLeaf && kv.Value.wasVisible)
                    leafWasVisible.Add(new QueryID((uint)kv.Key.entityID, (uint)kv.Key.index));

            var guarded = this.BeginTreeRenderGuard();
            try
            {
                this._suppressVisibilityEnforce = true;
                this.BeginUpdate();
                try
                {
                    var result = this.VIZCore.Scene.Query(this._lockedQueryIDs);
                    result.SetNodesSelectionState(NodeSelectionState.Deselected);
                    result.SetNodesCustomColor(null);
                    result.SetNodesCustomAlpha(null);
                    if (leafWasVisible.Count > 0)
                        this.VIZCore.Scene.Query(leafWasVisible).SetNodesVisible(true);

                    var iconGroups = new Dictionary<uint, List<Node>>();
                    foreach (var entity in result.Entities)
                        foreach (var node in entity.Nodes)
                        {
                            var key = ((int)node.EntityID, (int)node.Index);
                            if (!this._registry.TryGetValue(key, out var entry)) continue;
                            if (!iconGroups.ContainsKey(entry.originalIconID))
                                iconGroups[entry.originalIconID] = new List<Node>();
                            iconGroups[entry.originalIconID].Add(node);
                        }

                    foreach (var kv in iconGroups)
                        this.VIZCore.SceneTree.SetNodeIcon(kv.Value, kv.Key);

                    this._registry.Clear();
                    this._lockedQueryIDs.Clear();
                    this._leafQueryIDs.Clear();
                }
                finally
                {
                    this.EndUpdate();
                    this._suppressVisibilityEnforce = false;
                }

                this.VIZCtrl?.CoreCtrl?.View?.SetSelectionObject3DType();
            }
            finally
            {
                this.EndTreeRenderGuard(guarded);
            }

            this.FireNodeLockChangedEvent();
        }

        /// <summary>
        /// Wraps each locked scene node as a Data.Node, returning an empty list when nothing is
        /// locked or there is no core.
        /// </summary>
        public List<Data.Node> List()
        {
            if (this.VIZCore == null) return new List<Data.Node>();
            if (this._registry.Count == 0) return new List<Data.Node>();

            return this.VIZCore.Scene.Query(this._lockedQueryIDs)
                .Entities
                .SelectMany(entity => entity.Nodes)
                .Select(node => new Data.Node(this.VIZCore, node))
                .ToList();
        }

        /// <summary>
        /// A plain registry lookup that ignores Enable.
        /// </summary>
        public bool IsLocked(int entityID, int index)
        {
            if (this.VIZCore == null) return false;
            return this._registry.ContainsKey((entityID, index));
        }
    }
}

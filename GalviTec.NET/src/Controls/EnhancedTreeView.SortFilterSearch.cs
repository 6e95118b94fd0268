using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    // A non-destructive outline that sorts and filters the tree's nodes without discarding any.
    //
    // A sort or a filter is applied by *replacing this tree's node collection* with a transient
    // composition of the original nodes:
    //
    //   - the projection contains only kept nodes; the original TreeNode instances are reused, so
    //     their Tag, checkbox state, text and expansion are untouched;
    //   - returning to the neutral state re-materializes the full tree from the snapshot, so
    //     Checked states survive the round trip.
    //
    // The snapshot of original children is captured once, at the first effective sort/filter, and is
    // only released when both return to neutral. Structural changes to the tree (add/remove)
    // should call <see cref="ReapplyViewState"/> to take a new snapshot.
    partial class EnhancedTreeView
    {
        /// <summary>
        /// Maps every snapshot node, leaves included, to its original children, so a lookup during
        /// projection never misses for a snapshot node.
        /// </summary>
        private Dictionary<TreeNode, TreeNode[]> _originalChildren;
        /// <summary>
        /// Null means there is no snapshot, and the tree shows its own nodes unprojected.
        /// </summary>
        private TreeNode[] _originalRoots;

        private readonly HashSet<TreeNode> _expandedBackup = new HashSet<TreeNode>();
        private EnhancedTreeSortOrder _sortOrder;
        private Func<TreeNode, bool> _filterPredicate; // null = no filter
        private Func<TreeNode, bool> _searchPredicate; // null = no search
        private string _searchText;                    // null = no text search
        /// <summary>
        /// Holds a selected node that the current filter removed. It is selected again when a later
        /// projection shows it.
        /// </summary>
        private TreeNode _pendingSelection;
        private bool _projecting;

        #region ------------------------ Snapshot

        private TreeNode[] CaptureChildren(TreeNodeCollection nodes)
        {
            TreeNode[] originalChildren = new TreeNode[nodes.Count];

            for (int iCnt = 0; iCnt < nodes.Count; iCnt++)
            {
                originalChildren[iCnt] = nodes[iCnt];
                // Recursing into every node gives leaves an entry too, holding an empty array.
                _originalChildren[nodes[iCnt]] = CaptureChildren(nodes[iCnt].Nodes);
            }

            return originalChildren;
        }

        private void ReleaseSnapshot()
        {
            _originalChildren = null;
            _originalRoots = null;
            _expandedBackup.Clear();
        }

        // Records the expanded state of the original nodes currently in the tree. Nodes that are
        // filtered out keep their last recorded state, so it can be restored when they reappear.
        private void UpdateExpandedBackup(TreeNode[] originalChildren)
        {
            foreach (TreeNode node in originalChildren)
            {
                // Only nodes currently in the tree report a real IsExpanded.
                if (node.TreeView == this)
                {
                    if (node.IsExpanded)
                        _expandedBackup.Add(node);
                    else
                        _expandedBackup.Remove(node);
                }

                UpdateExpandedBackup(_originalChildren[node]);
            }
        }

        private void RestoreExpandedNodes(TreeNode[] originalChildren)
        {
            foreach (TreeNode node in originalChildren)
            {
                if (node.TreeView == this && _expandedBackup.Contains(node))
                    node.Expand();

                RestoreExpandedNodes(_originalChildren[node]);
            }
        }

        // Clears the native state image again for every node hidden via HideCheckBox that is
        // currently in this tree, since re-adding a node or recreating the handle restores it.
        private void ReapplyHiddenCheckBoxes()
        {
            if (!CheckBoxes || !IsHandleCreated)
                return;

            foreach (TreeNode node in _hiddenCheckBoxNodes)
                if (node.TreeView == this)
                    SetNativeStateImage(node, 0);
        }

        #endregion ------------------------ Snapshot

        #region ------------------------ Sorting

        /// <summary>
        /// Comparer used by <see cref="CycleSortOrder"/> / <see cref="SetSortOrder"/> to sort each
        /// sibling group. When null, <see cref="NaturalTreeNodeComparer.Instance"/> (natural
        /// ordering based on the node text) is used. Set this to apply any other ordering.
        /// </summary>
        public IComparer<TreeNode> SortComparer { get; set; }

        /// <summary>
        /// Current sort order of the outline. Changed via <see cref="CycleSortOrder"/> or
        /// <see cref="SetSortOrder"/>.
        /// </summary>
        public EnhancedTreeSortOrder SortOrder { get { return _sortOrder; } }

        #endregion ------------------------ Sorting

        #region ------------------------ Filtering and search

        /// <summary>
        /// True when a filter has been applied via <see cref="ApplyFilter"/>.
        /// </summary>
        public bool HasFilter { get { return _filterPredicate != null; } }

        /// <summary>
        /// Advances the sort through None -> Ascending -> Descending -> None and applies the
        /// result. Only this outline is rearranged; the snapshot keeps the original order.
        /// Returns the new <see cref="SortOrder"/>.
        /// </summary>
        public EnhancedTreeSortOrder CycleSortOrder()
        {
            // The default case covers Descending and any other value, and returns to None.
            switch (_sortOrder)
            {
                case EnhancedTreeSortOrder.None:
                    SetSortOrder(EnhancedTreeSortOrder.Ascending);
                    break;
                case EnhancedTreeSortOrder.Ascending:
                    SetSortOrder(EnhancedTreeSortOrder.Descending);
                    break;
                default:
                    SetSortOrder(EnhancedTreeSortOrder.None);
                    break;
            }

            return _sortOrder;
        }

        /// <summary>
        /// Sets the sort order of the outline. Only this outline is rearranged; the snapshot keeps the original order.
        /// Fires <see cref="SortOrderChanged"/> when the order actually changes.
        /// </summary>
        public void SetSortOrder(EnhancedTreeSortOrder order)
        {
            // Setting the current order again does nothing and raises no event.
            if (_sortOrder == order)
                return;

            _sortOrder = order;
            Project();

            SortOrderChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies <paramref name="predicate"/> as a non-destructive filter over this outline.
        /// Non-matching nodes are removed from the outline but stay in the snapshot.
        /// A node is kept when it matches, when any node in its subtree matches,
        /// or when an ancestor matches, so a matching item still appears inside its ancestor chain.
        /// </summary>
        public void ApplyFilter(Func<TreeNode, bool> predicate)
        {
            // Always re-projects, even for the same predicate, so a predicate whose answers have
            // changed takes effect.
            _filterPredicate = predicate;
            Project();
        }

        /// <summary>
        /// Removes any filter applied via <see cref="ApplyFilter"/>.
        /// </summary>
        public void ClearFilter()
        {
            ApplyFilter(null);
        }

        /// <summary>
        /// Sets the text used by <see cref="FindNext"/> / <see cref="FindPrevious"/> to locate nodes whose
        /// Text contains it, ignoring case. A null or empty text clears the search.
        /// </summary>
        public void SetSearch(string text)
        {
            // An empty string would match every Text, so it is treated as no search.
            _searchText = string.IsNullOrEmpty(text) ? null : text;
            _searchPredicate = null;
        }

        /// <summary>
        /// Sets a predicate used by <see cref="FindNext"/> / <see cref="FindPrevious"/> to locate matching nodes by their custom content.
        /// A null predicate clears the search.
        /// </summary>
        public void SetSearch(Func<TreeNode, bool> predicate)
        {
            // Only one kind of search is active at a time, and setting one clears the other.
            _searchPredicate = predicate;
            _searchText = null;
        }

        /// <summary>
        /// Selects the next matching node after the current selection, wrapping around.
        /// Returns false when there is no search or no match.
        /// </summary>
        public bool FindNext()
        {
            return FindMatch(true);
        }

        /// <summary>
        /// Selects the previous matching node before the current selection, wrapping around.
        /// Returns false when there is no search or no match.
        /// </summary>
        public bool FindPrevious()
        {
            return FindMatch(false);
        }

        #endregion ------------------------ Filtering and search

        #region ------------------------ Refresh

        /// <summary>
        /// Forgets hidden-checkbox nodes that are no longer in this tree, takes a new snapshot of the
        /// current nodes and re-applies the current sort and filter. Call after adding or removing nodes
        /// or changing node Text.
        /// </summary>
        public void ReapplyViewState()
        {
            // Drops nodes that have left the tree, so the set holds no stale nodes.
            _hiddenCheckBoxNodes.RemoveWhere(node => node.TreeView != this);
            // Released before Project so the next capture takes the current nodes. Nodes added
            // after a snapshot are not in it, and a projection without this call drops them.
            ReleaseSnapshot();
            _pendingSelection = null;

            // In the neutral state the tree already shows its own nodes, so no projection is
            // needed.
            if (_sortOrder != EnhancedTreeSortOrder.None || _filterPredicate != null)
                Project();
        }

        #endregion ------------------------ Refresh

        #region ------------------------ Private methods

        // Rebuilds this tree's nodes as a sorted/filtered projection of the original children. Non-destructive: the
        // snapshot keeps every original node and its own child list, so clearing back to the neutral state restores the full tree.
        private void Project()
        {
            if (_originalRoots == null)
            {
                // Nothing to project while neutral with no snapshot.
                if (_sortOrder == EnhancedTreeSortOrder.None && _filterPredicate == null)
                    return;

                // With no snapshot, the current Nodes are still the original tree.
                CaptureSnapshot();
            }

            // Gives one redraw for the whole rebuild.
            BeginUpdate();

            // Reset in finally, so an exception cannot leave AfterCheck suppressed or the tree
            // stuck in BeginUpdate.
            _projecting = true;

            try
            {
                // Taken before Nodes.Clear detaches the selected node. A pending selection is used
                // when nothing is selected.
                TreeNode selectedNode = SelectedNode ?? _pendingSelection;

                // Must run before Nodes.Clear, while the nodes still report their current
                // expansion.
                UpdateExpandedBackup(_originalRoots);

                // A TreeNode can belong to only one collection, and the same instances are
                // re-added, so the current roots are detached first.
                Nodes.Clear();
                Nodes.AddRange(ComposeSubtree(_originalRoots, false));

                // Only nodes now in the tree are expanded. Filtered-out nodes keep their recorded
                // state for later.
                RestoreExpandedNodes(_originalRoots);

                ReapplyHiddenCheckBoxes();

                _pendingSelection = null;

                // For example, a selected node hidden by a filter becomes pending, and it is
                // selected again once ClearFilter shows it.
                if (selectedNode != null)
                {
                    if (selectedNode.TreeView == this)
                        SelectedNode = selectedNode;
                    else
                        _pendingSelection = selectedNode;
                }

                // Back in neutral, the full original tree has just been rebuilt, so the snapshot
                // and the expansion records are dropped.
                if (_sortOrder == EnhancedTreeSortOrder.None && _filterPredicate == null)
                    ReleaseSnapshot();
            }
            finally
            {
                _projecting = false;
                EndUpdate();
            }
        }

        // Captures each node's original children and records the tree's initial structure.
        // Called on the first effective sort or filter. Nodes are
        // never copied, so Tag references and checked state are all preserved.
        private void CaptureSnapshot()
        {
            _originalChildren = new Dictionary<TreeNode, TreeNode[]>();
            _originalRoots = CaptureChildren(Nodes);
        }

        // Returns the children that should appear beneath a parent, taken from its original children,
        // filtered by the current predicate and ordered by SortOrder. Each kept node's own children are
        // replaced with its composed subtree.
        private TreeNode[] ComposeSubtree(TreeNode[] originalChildren, bool ancestorMatched)
        {
            List<TreeNode> composedChildren = new List<TreeNode>();

            foreach (TreeNode originalChild in originalChildren)
            {
                // Under a matched ancestor the whole subtree is kept. Otherwise a node stays only
                // if it or one of its descendants matches.
                bool keepNode = _filterPredicate == null ||
                                ancestorMatched ||
                                ShouldKeep(originalChild);

                if (keepNode)
                    composedChildren.Add(originalChild);
            }

            // Filtering runs before sorting, so only kept siblings are compared.
            if (_sortOrder != EnhancedTreeSortOrder.None)
                SortSiblings(composedChildren);

            foreach (TreeNode node in composedChildren)
            {
                // For example, if the filter matches "Deck", Deck's ancestors stay through
                // ShouldKeep and all its descendants stay through this flag. The predicate runs
                // here and in ShouldKeep, so it can be called several times per node in one
                // projection and must give the same answer each time.
                bool childAncestorMatched = ancestorMatched ||
                                            (_filterPredicate != null && _filterPredicate(node));

                TreeNode[] composition = ComposeSubtree(_originalChildren[node], childAncestorMatched);
                // Removes all current children, including ones the filter now drops, before the
                // composed ones are added.
                node.Nodes.Clear();
                node.Nodes.AddRange(composition);
            }

            return composedChildren.ToArray();
        }

        // True when this node or any original descendant matches the current filter predicate.
        private bool ShouldKeep(TreeNode node)
        {
            // Walks the original children rather than the visible ones, so a descendant hidden by
            // an earlier projection still counts.
            if (_filterPredicate(node))
                return true;

            foreach (TreeNode child in _originalChildren[node])
                if (ShouldKeep(child))
                    return true;

            return false;
        }

        private void SortSiblings(List<TreeNode> nodes)
        {
            IComparer<TreeNode> comparer = SortComparer ?? NaturalTreeNodeComparer.Instance;
            int sign = _sortOrder == EnhancedTreeSortOrder.Descending ? -1 : 1;

            // Sort indices rather than nodes so ties (equal under the comparer) keep their
            // original order deterministically, regardless of the sort algorithm's stability.
            List<KeyValuePair<int, TreeNode>> indexed = new List<KeyValuePair<int, TreeNode>>(nodes.Count);

            for (int iCnt = 0; iCnt < nodes.Count; iCnt++)
                indexed.Add(new KeyValuePair<int, TreeNode>(iCnt, nodes[iCnt]));

            indexed.Sort((a, b) =>
            {
                int result = sign * comparer.Compare(a.Value, b.Value);
                // The index tiebreak is not multiplied by sign, so equal nodes keep their original
                // order under Descending too.
                return result != 0 ? result : a.Key.CompareTo(b.Key);
            });

            for (int iCnt = 0; iCnt < nodes.Count; iCnt++)
                nodes[iCnt] = indexed[iCnt].Value;
        }

        // Shared traversal behind FindNext / FindPrevious: collects every node in pre-order, then
        // walks the nodes starting just past (forward) / before (backward) the current selection
        // and wrapping around at the ends, until a node matches the current search.
        private bool FindMatch(bool forward)
        {
            if (_searchPredicate == null && _searchText == null)
                return false;

            List<TreeNode> order = new List<TreeNode>();
            // Walks the visible projection only, so nodes removed by the filter are never found.
            CollectPreOrder(Nodes, order);

            if (order.Count == 0)
                return false;

            int nodeTotal = order.Count;
            // A selection missing from the list is treated as no selection.
            int currentIndex = SelectedNode != null ? order.IndexOf(SelectedNode) : -1;

            // Start one step before the first node (equivalently, one step past the last)
            // when nothing is selected.
            if (currentIndex < 0)
                currentIndex = forward ? -1 : nodeTotal;

            // The current node is visited last, when iCnt equals nodeTotal. If it is the only
            // match, it is selected again and true is returned.
            for (int iCnt = 1; iCnt <= nodeTotal; iCnt++)
            {
                // C# % keeps the sign of the dividend, hence the added nodeTotal. With 5 nodes,
                // stepping back from index 0 gives ((-1 % 5) + 5) % 5 = 4.
                int nextIndex = forward
                    ? (currentIndex + iCnt) % nodeTotal
                    : (((currentIndex - iCnt) % nodeTotal) + nodeTotal) % nodeTotal;

                TreeNode node = order[nextIndex];

                if (IsSearchMatch(node))
                {
                    node.EnsureVisible();
                    SelectedNode = node;
                    return true;
                }
            }

            return false;
        }

        // Pre-order traversal: a node is always followed by its subtree, in the current
        // Nodes collection order.
        private static void CollectPreOrder(TreeNodeCollection nodes, List<TreeNode> order)
        {
            foreach (TreeNode node in nodes)
            {
                order.Add(node);
                CollectPreOrder(node.Nodes, order);
            }
        }

        private bool IsSearchMatch(TreeNode node)
        {
            if (_searchPredicate != null)
                return _searchPredicate(node);

            // A node with null Text never matches a text search.
            return node.Text != null &&
                   node.Text.IndexOf(_searchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion ------------------------ Private methods

        // Orders tree nodes by their Text using "natural" ordering: runs of digits are compared by
        // numeric value rather than character by character, so "M2" comes before "M10" and "CH2" before
        // "CH10" — plain string comparison sorts "M10" before "M2" because '1' < '2'. Comparison is
        // case-insensitive for non-numeric characters.
        //
        // This is the default comparer used when no SortComparer is set.
        private sealed class NaturalTreeNodeComparer : IComparer<TreeNode>
        {
            public static readonly NaturalTreeNodeComparer Instance = new NaturalTreeNodeComparer();

            public int Compare(TreeNode x, TreeNode y)
            {
                // A null node or a null Text compares as an empty string.
                return CompareNatural(x != null ? x.Text ?? string.Empty : string.Empty,
                                      y != null ? y.Text ?? string.Empty : string.Empty);
            }

            private static int CompareNatural(string a, string b)
            {
                int i = 0;
                int j = 0;

                while (i < a.Length && j < b.Length)
                {
                    bool digitA = char.IsDigit(a[i]);
                    bool digitB = char.IsDigit(b[j]);

                    if (digitA && digitB)
                    {
                        int start = i;
                        int startB = j;

                        while (i < a.Length && char.IsDigit(a[i])) i++;
                        while (j < b.Length && char.IsDigit(b[j])) j++;

                        // Skip leading zeros so "007" compares equal to "7" before the
                        // longer-run tiebreaker below.
                        int s = start;
                        // The zero-skipping loops stop one digit short of the run's end, so "000"
                        // keeps one digit and compares as "0".
                        int sB = startB;
                        while (s < i - 1 && a[s] == '0') s++;
                        while (sB < j - 1 && b[sB] == '0') sB++;

                        // Significant-digit lengths are compared first, so runs of any length are
                        // ordered without parsing and cannot overflow. For example, "M2" against
                        // "M10" gives 1 - 2 < 0.
                        int lenA = i - s;
                        int lenB = j - sB;

                        if (lenA != lenB)
                            return lenA - lenB;

                        // Runs of equal length compare digit by digit, starting from the most
                        // significant.
                        for (int k = 0; k < lenA; k++)
                        {
                            int cmp = a[s + k] - b[sB + k];
                            if (cmp != 0) return cmp;
                        }
                    }
                    else
                    {
                        // Non-digits compare by their invariant upper-case code, so "a" equals
                        // "A".
                        int cmp = char.ToUpperInvariant(a[i]) - char.ToUpperInvariant(b[j]);
                        if (cmp != 0) return cmp;
                        i++;
                        j++;
                    }
                }

                // One string has been fully compared; the shorter one is less when it's
                // a strict prefix of the other.
                return (a.Length - i) - (b.Length - j);
            }
        }
    }
}

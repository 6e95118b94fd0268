/*
 * Wraps the engine's node search for one GalviTecControl: name searches by substring, exact name,
 * regex or bulk keyword lists, spatial searches around a node's bounding box, modeless search
 * dialogs, and named search sets held by SearchSetStore. Name searches are turned into a
 * SearchCondition by NameCondition and run through SearchWithState. Keyword lists with empty
 * entries, and lists the bulk check rejects, go to Search or BulkSearch directly instead.
 * LastSearchStrategy records which route ran and LastOperationResult the outcome, and
 * LastOperationStatus is derived from the latter on each read. Search-set operations give the
 * reason for a failure through LastOperationResult alongside an empty, null, false or -1 return,
 * so callers read it after each call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using OperationResult = GalviTec.NET.Data.OperationResult;
    using Node = GalviTec.NET.Data.Node;
    /// <summary>
    /// Each instance is tied to one GalviTecControl, and the inherited VIZCore engine handle is the
    /// one passed to the base constructor from that control's core.
    /// </summary>
    public class FindManager : ManagerBase
    {
        /// <summary>
        /// The owning control, handed to every new SearchNodeDialog and used to switch X-ray off
        /// when a dialog closes.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        internal FindManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            QuickNodeSearchDialog = null;
        }

        /// <summary>
        /// Event form of QuickSearch: a fresh search runs over the whole model, while Research
        /// narrows e.ResultData with the same keywords and forces selectedNodeOnly to false, so a
        /// re-search ignores the current selection.
        /// </summary>
        private List<Node> SearchNode_OnQuickSearchEvent(object sender, GalviTec.NET.Event.EventManager.QuickSearchEventArgs e)
        {
            if (!e.Research)
                return QuickSearch(e.Keyword, e.JoinCondition, e.AssemblyOnly, e.VisibleOnly, e.SelectedOnly, e.FullMatch);
            return QuickSearch(e.ResultData, e.Keyword, e.JoinCondition, e.AssemblyOnly, e.VisibleOnly, false, e.FullMatch);
        }

        public List<Node> QuickSearch(List<string> keyword, bool joinCondition = false, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false)
        {
            // Null and empty lists throw different exception types, and an empty list is rejected
            // rather than treated as matching everything.
            if (keyword == null)
                throw new NullReferenceException("Keyword is null.");
            if (keyword.Count == 0)
                throw new VIZCoreException("Keyword is empty.");
            // If any entry is null or empty the call skips NameCondition and goes straight to
            // case-insensitive Search; the strategy is reset to None first, so an exception leaves
            // None rather than the previous search's strategy, and NameRegex is recorded only
            // after Search returns.
            if (keyword.Exists(s => string.IsNullOrEmpty(s)))
            {
                LastSearchStrategy = SearchStrategy.None;
                var raw = Search(keyword, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, fullMatch, false);
                LastSearchStrategy = SearchStrategy.NameRegex;
                LastOperationResult = OperationResult.Success;
                return raw;
            }
            // Otherwise fullMatch picks Exact over Contains, and matching is always
            // case-insensitive in this overload.
            return SearchWithState(NameCondition(keyword, fullMatch ? NameMatchMode.Exact : NameMatchMode.Contains, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, false));
        }

        /// <summary>
        /// Single-name variant: the name becomes a one-item list, so keyword joining is meaningless
        /// and fixed to false; an empty string is not rejected here, unlike in the list overload.
        /// </summary>
        public List<Node> QuickSearch(string name, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false)
        {
            if (name == null)
                throw new NullReferenceException("Keyword is null.");
            return SearchWithState(NameCondition(new List<string> { name }, fullMatch ? NameMatchMode.Exact : NameMatchMode.Contains, false, assemblyOnly, visibleOnly, selectedNodeOnly, false));
        }

        /// <summary>
        /// Narrows an earlier result set instead of searching the whole model; assemblyOnly
        /// defaults to true here, unlike the other overloads, so leaving it out passes true.
        /// </summary>
        public List<Node> QuickSearch(List<Node> resultData, List<string> keyword, bool joinCondition = false, bool assemblyOnly = true, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false)
        {
            if (keyword == null)
                throw new NullReferenceException("Keyword is null.");
            if (keyword.Count == 0)
                throw new VIZCoreException("Keyword is empty.");
            // Keywords with empty entries are passed on unchanged, with no separate route for them
            // and no Last* state set in this method.
            return Search(resultData, keyword, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, fullMatch, false);
        }

        /// <summary>
        /// Shortest form: all filters off and case-insensitive, the same call as the five-flag
        /// overload with every filter false.
        /// </summary>
        public List<Node> QuickSearch(string name, bool fullMatch = false)
        {
            if (name == null)
                throw new NullReferenceException("Keyword is null.");
            return SearchWithState(NameCondition(new List<string> { name }, fullMatch ? NameMatchMode.Exact : NameMatchMode.Contains, false, false, false, false, false));
        }

        /// <summary>
        /// The only single-name overload exposing caseSensitive, and it reports a null name with
        /// VIZCoreInvalidArgumentException rather than NullReferenceException.
        /// </summary>
        public List<Node> QuickSearch(string name, bool assemblyOnly, bool visibleOnly, bool selectedNodeOnly, bool fullMatch, bool caseSensitive)
        {
            if (name == null)
                throw new VIZCoreInvalidArgumentException("Keyword is null.");
            return SearchWithState(NameCondition(new List<string> { name }, fullMatch ? NameMatchMode.Exact : NameMatchMode.Contains, false, assemblyOnly, visibleOnly, selectedNodeOnly, caseSensitive));
        }

        /// <summary>
        /// The pattern travels as the single keyword with NameMatchMode.Regex; both null and empty
        /// patterns are rejected.
        /// </summary>
        public List<Node> RegexSearch(string pattern, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool caseSensitive = false)
        {
            if (string.IsNullOrEmpty(pattern))
                throw new VIZCoreInvalidArgumentException("Pattern is null or empty.");
            return SearchWithState(NameCondition(new List<string> { pattern }, NameMatchMode.Regex, false, assemblyOnly, visibleOnly, selectedNodeOnly, caseSensitive));
        }

        /// <summary>
        /// Returns Part nodes found within a box derived from node's raw bounding box, plus node
        /// itself, or an empty list when VIZCore or node is null. With exactly seven arguments C#
        /// overload resolution picks this method over the one with the optional visibleOnly, so
        /// this is the unfiltered path.
        /// </summary>
        public List<Node> QuickSearchFromBoundBox(Node node, Axis axis, float size, float startOffset, float xOffset, float yOffset, float zOffset)
        {
            List<Node> nodeList = new List<Node>();
            if (VIZCore == null)
                return nodeList;
            if (node == null)
                return nodeList;
            BoundingBox3 rawBounds = node._Node.RawBoundingBox;
            BoundingBox3 boundingBox3;
            // Along the chosen axis the min is shifted by startOffset and the max by size, while
            // the other two axes shift both ends by their own offset; the offset named for the
            // chosen axis is ignored. Example: axis X, raw X 0..10, startOffset 10, size 5 gives X
            // 10..15; raw Y 0..4 with yOffset 2 gives Y 2..6. Any axis other than X or Y takes the
            // Z branch.
            if (axis == Axis.X)
                boundingBox3 = new BoundingBox3(rawBounds.Min.X + startOffset, rawBounds.Min.Y + yOffset, rawBounds.Min.Z + zOffset, rawBounds.Max.X + size, rawBounds.Max.Y + yOffset, rawBounds.Max.Z + zOffset);
            else if (axis == Axis.Y)
                boundingBox3 = new BoundingBox3(rawBounds.Min.X + xOffset, rawBounds.Min.Y + startOffset, rawBounds.Min.Z + zOffset, rawBounds.Max.X + xOffset, rawBounds.Max.Y + size, rawBounds.Max.Z + zOffset);
            else
                boundingBox3 = new BoundingBox3(rawBounds.Min.X + xOffset, rawBounds.Min.Y + yOffset, rawBounds.Min.Z + startOffset, rawBounds.Max.X + xOffset, rawBounds.Max.Y + yOffset, rawBounds.Max.Z + size);
            QueryCondition queryCondition = new QueryCondition();
            queryCondition.NodeType = QueryNodeType.Part;
            // Raw bounding boxes are used on the query side too, matching the rawBounds the search
            // box was built from.
            queryCondition.IsRawBoundingBox = true;
            queryCondition.BoundingBox = new Nullable<BoundingBox3>(boundingBox3);
            queryCondition.BoundingBoxRelation = QueryBoundingBoxRelation.Within;
            QueryResult nativeResult = VIZCore.Scene.Query(queryCondition);
            nodeList = OBJECT3D_ToNodes(nativeResult);
            // The source node is appended after the query results without a membership check, so
            // it is always in the returned list.
            nodeList.Add(node);
            return nodeList;
        }

        /// <summary>
        /// Same box search with a visibility filter; an explicit visibleOnly argument, even false,
        /// is what selects this overload.
        /// </summary>
        public List<Node> QuickSearchFromBoundBox(Node node, Axis axis, float size, float startOffset, float xOffset, float yOffset, float zOffset, bool visibleOnly = false)
        {
            List<Node> nodeList = new List<Node>();
            if (VIZCore == null)
                return nodeList;
            if (node == null)
                return nodeList;
            BoundingBox3 rawBounds = node._Node.RawBoundingBox;
            BoundingBox3 boundingBox3;
            if (axis == Axis.X)
                boundingBox3 = new BoundingBox3(rawBounds.Min.X + startOffset, rawBounds.Min.Y + yOffset, rawBounds.Min.Z + zOffset, rawBounds.Max.X + size, rawBounds.Max.Y + yOffset, rawBounds.Max.Z + zOffset);
            else if (axis == Axis.Y)
                boundingBox3 = new BoundingBox3(rawBounds.Min.X + xOffset, rawBounds.Min.Y + startOffset, rawBounds.Min.Z + zOffset, rawBounds.Max.X + xOffset, rawBounds.Max.Y + size, rawBounds.Max.Z + zOffset);
            else
                boundingBox3 = new BoundingBox3(rawBounds.Min.X + xOffset, rawBounds.Min.Y + yOffset, rawBounds.Min.Z + startOffset, rawBounds.Max.X + xOffset, rawBounds.Max.Y + yOffset, rawBounds.Max.Z + size);
            QueryCondition queryCondition = new QueryCondition();
            // IsVisible is set only when filtering, and leaving it unset keeps visibility out of
            // the query.
            if (visibleOnly)
                queryCondition.IsVisible = new Nullable<bool>(true);
            queryCondition.NodeType = QueryNodeType.Part;
            queryCondition.IsRawBoundingBox = true;
            queryCondition.BoundingBox = new Nullable<BoundingBox3>(boundingBox3);
            queryCondition.BoundingBoxRelation = QueryBoundingBoxRelation.Within;
            QueryResult nativeResult = VIZCore.Scene.Query(queryCondition);
            nodeList = OBJECT3D_ToNodes(nativeResult);
            // The source node follows the same rule as the query results: kept unless visibleOnly
            // is true and the node is hidden.
            if (!visibleOnly || visibleOnly && node.Visible)
                nodeList.Add(node);
            return nodeList;
        }

        // True when any keyword carries '*' or '?' wildcard tokens.
        private static bool HasWildcard(List<string> keywords)
        {
            // Null entries are skipped rather than throwing, and a single wildcard in any keyword
            // is enough to return true.
            foreach (var k in keywords) { if (k != null && (k.IndexOf('*') >= 0 || k.IndexOf('?') >= 0)) return true; }
            return false;
        }

        /// <summary>
        /// Bulk list search that also takes caseSensitive. Lists with an empty entry, or lists
        /// VIZCoreBase.CanUseBulk rejects for this fullMatch value, go to BulkFixed; the rest take
        /// the routed SearchWithState path like QuickSearch.
        /// </summary>
        public List<Node> BulkQuickSearch(List<string> keywords, bool joinCondition = false, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false, bool caseSensitive = false)
        {
            if (keywords == null) throw new NullReferenceException("Keywords is null.");
            if (keywords.Count == 0) throw new VIZCoreException("Keywords is empty.");
            if (keywords.Exists(s => string.IsNullOrEmpty(s)) || !GalviTec.NET.Interop.VIZCoreBase.CanUseBulk(keywords, fullMatch))
                return BulkFixed(keywords, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, fullMatch, caseSensitive);
            return SearchWithState(NameCondition(keywords, fullMatch ? NameMatchMode.Exact : NameMatchMode.Contains, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, caseSensitive));
        }

        private List<Node> BulkFixed(List<string> keywords, bool joinCondition, bool assemblyOnly, bool visibleOnly, bool selectedNodeOnly, bool fullMatch, bool caseSensitive)
        {
            LastSearchStrategy = SearchStrategy.None;
            // The Search path is taken only for exact matching combined with AND-joined keywords
            // or wildcards, and everything else goes to BulkSearch. Example: fullMatch true,
            // joinCondition false, keywords {"A*"} gives Search and NameRegex; fullMatch false
            // with any keywords gives BulkSearch and BulkName.
            bool and = fullMatch && (joinCondition || HasWildcard(keywords));
            var r = and ? Search(keywords, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, fullMatch, caseSensitive)
                        : BulkSearch(keywords, joinCondition, assemblyOnly, visibleOnly, selectedNodeOnly, fullMatch, caseSensitive);
            // Recorded only after the call returns, so an exception leaves LastSearchStrategy at
            // None.
            LastSearchStrategy = and ? SearchStrategy.NameRegex : SearchStrategy.BulkName;
            LastOperationResult = OperationResult.Success;
            return r;
        }

        /// <summary>
        /// Shared builder for every routed name search; joinCondition true combines keywords with
        /// And, otherwise with Or.
        /// </summary>
        private static SearchCondition NameCondition(List<string> keywords, NameMatchMode mode, bool joinCondition, bool assemblyOnly, bool visibleOnly, bool selectedNodeOnly, bool caseSensitive)
        {
            return new SearchCondition(keywords)
            {
                MatchMode = mode,
                KeywordCombine = joinCondition ? ConditionCombine.And : ConditionCombine.Or,
                AssemblyOnly = assemblyOnly,
                VisibleOnly = visibleOnly,
                SelectedNodeOnly = selectedNodeOnly,
                CaseSensitive = caseSensitive,
            };
        }

        /// <summary>
        /// Routed searches record their state here: SearchRouted reports the strategy it chose
        /// through its out parameter. If it throws, LastSearchStrategy stays None and
        /// LastOperationResult keeps its previous value.
        /// </summary>
        private List<Node> SearchWithState(SearchCondition condition)
        {
            LastSearchStrategy = SearchStrategy.None;
            SearchStrategy strategy;
            var result = SearchRouted(condition, out strategy);
            LastSearchStrategy = strategy;
            LastOperationResult = OperationResult.Success;
            return result;
        }

        /// <summary>Strategy actually used by the most recent search, or None.</summary>
        public SearchStrategy LastSearchStrategy { get; private set; }

        /// <summary>Result of the most recent FindManager operation.</summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>Combined state of the most recent FindManager operation.</summary>
        public OperationStatus LastOperationStatus
        {
            // Built from LastOperationResult on every read, so it always matches that property.
            get { return OperationStatus.From("Find", LastOperationResult); }
        }

        /// <summary>
        /// Public pass-through to Util.UpperKeywords.
        /// </summary>
        public List<string> UpperKeywords(List<string> keywords)
        {
            return Util.UpperKeywords(keywords);
        }

        /// <summary>
        /// Opens a new modeless search dialog centred on parent, doing nothing when VIZCore is null
        /// or the model has no nodes. parent is dereferenced without a null check, so it is
        /// required here; the internal overload is the one that accepts null.
        /// </summary>
        public void ShowQuickSearchDialog(Form parent)
        {
            if (VIZCore == null) return;
            if (this.MODEL_GetNodeCount() == 0) return;
            SearchNodeDialog searchNodeDialog = new SearchNodeDialog(VIZCore, VIZCtrl);
            searchNodeDialog.Owner = parent;
            searchNodeDialog.StartPosition = FormStartPosition.Manual;
            // Example: a parent at X 100, 800 wide, with a 400-wide dialog gives x = 100 + (800 -
            // 400) / 2 = 300. Integer division drops half pixels, and a dialog wider than its
            // parent gets a negative offset and overhangs to the left.
            int x = parent.Location.X + (parent.Width - searchNodeDialog.Width) / 2;
            int y = parent.Location.Y + (parent.Height - searchNodeDialog.Height) / 2;
            searchNodeDialog.Location = new Point(x, y);
            searchNodeDialog.Show();
        }

        /// <summary>
        /// Same checks as above but with no owner and the form's default start position.
        /// </summary>
        public void ShowQuickSearchDialog()
        {
            if (VIZCore == null) return;
            if (this.MODEL_GetNodeCount() == 0) return;
            // Every call creates another dialog, and QuickNodeSearchDialog is not assigned, so
            // earlier dialogs stay open independently.
            SearchNodeDialog searchNodeDialog = new SearchNodeDialog(VIZCore, VIZCtrl);
            searchNodeDialog.Show();
        }

        /// <summary>
        /// Holds a single dialog reference; the constructor clears it and none of the show methods
        /// set it.
        /// </summary>
        internal SearchNodeDialog QuickNodeSearchDialog { get; set; }

        /// <summary>
        /// Accepts a null parent and seeds the dialog with a spatial box; unlike the public
        /// overloads it checks only the node count, not VIZCore.
        /// </summary>
        internal void ShowQuickSearchDialog(Form parent, BoundingBox3 presetBox)
        {
            if (this.MODEL_GetNodeCount() == 0) return;
            SearchNodeDialog searchNodeDialog = new SearchNodeDialog(VIZCore, VIZCtrl);
            if (parent != null)
            {
                searchNodeDialog.Owner = parent;
                searchNodeDialog.StartPosition = FormStartPosition.Manual;
                int x = parent.Location.X + (parent.Width - searchNodeDialog.Width) / 2;
                int y = parent.Location.Y + (parent.Height - searchNodeDialog.Height) / 2;
                searchNodeDialog.Location = new Point(x, y);
            }
            // The preset is applied before Show so the dialog opens with it.
            searchNodeDialog.PresetSpaceBox(presetBox);
            searchNodeDialog.Show();
        }

        private void QuickNodeSearchDialog_OnQuickSearchClosedEvent(object sender, GalviTec.NET.Event.EventManager.QuickSearchClosedEventArgs e)
        {
            // Closing without KeepStatus switches X-ray off on the control's view; otherwise X-ray
            // is left as it was.
            if (!e.KeepStatus)
                VIZCtrl.View.XRay.Enable = false;
        }

        /// <summary>Names of all stored search sets.</summary>
        public List<string> GetSearchSetNames()
        {
            // Search-set methods share one pattern: NotInitialized when VIZCore is null, an empty
            // value returned, and the outcome left in LastOperationResult so callers can tell a
            // failure from an empty result.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return new List<string>(); }
            var names = new List<string>();
            // Names come in the order SearchSetStore.GetAll yields them.
            foreach (var it in SearchSetStore.GetAll()) names.Add(it.Name);
            LastOperationResult = OperationResult.Success;
            return names;
        }

        /// <summary>Stored search set by name, or null when absent.</summary>
        public SearchSetItem GetSearchSet(string name)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            // name goes to Find without validation, and a null result is reported as ItemNotFound.
            var found = SearchSetStore.Find(name);
            if (found == null) { LastOperationResult = OperationResult.ItemNotFound; return null; }
            LastOperationResult = OperationResult.Success;
            return found;
        }

        /// <summary>Adds a search set (empty name is rejected).</summary>
        public bool AddSearchSet(SearchSetItem item)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            if (item == null || string.IsNullOrWhiteSpace(item.Name)) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            // A false return from the store is reported as FileWriteError.
            if (!SearchSetStore.Add(item)) { LastOperationResult = OperationResult.FileWriteError; return false; }
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>Removes a search set by name.</summary>
        public bool RemoveSearchSet(string name)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            if (string.IsNullOrWhiteSpace(name)) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            // Existence is checked first so a missing name reports ItemNotFound, and only a failed
            // removal of an existing set reports FileWriteError.
            if (SearchSetStore.Find(name) == null) { LastOperationResult = OperationResult.ItemNotFound; return false; }
            if (!SearchSetStore.Remove(name)) { LastOperationResult = OperationResult.FileWriteError; return false; }
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>Imports a file of search sets; returns the number imported or -1.</summary>
        public int ImportSearchSet(string path)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return -1; }
            if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return -1; }
            // The file is checked before Import so a missing path reports FileNotFound; a negative
            // count from Import becomes InvalidFileFormat and -1, while 0 counts as success.
            if (!System.IO.File.Exists(path)) { LastOperationResult = OperationResult.FileNotFound; return -1; }
            int n = SearchSetStore.Import(path);
            if (n < 0) { LastOperationResult = OperationResult.InvalidFileFormat; return -1; }
            LastOperationResult = OperationResult.Success;
            return n;
        }

        /// <summary>Exports the stored search sets to a file.</summary>
        public bool ExportSearchSet(string path)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            // The target path is not checked beforehand; any false return from Export is reported
            // as FileWriteError.
            if (!SearchSetStore.Export(path)) { LastOperationResult = OperationResult.FileWriteError; return false; }
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>Runs a stored search set by name; empty list when absent or query fails.</summary>
        public List<Node> RunSearchSet(string name)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return new List<Node>(); }
            // Unlike RemoveSearchSet, name is not validated first, and whatever Find returns
            // decides ItemNotFound.
            var item = SearchSetStore.Find(name);
            if (item == null) { LastOperationResult = OperationResult.ItemNotFound; return new List<Node>(); }
            return RunSearchSetItem(item);
        }

        /// <summary>Runs a search set object (need not be stored).</summary>
        public List<Node> RunSearchSet(SearchSetItem item)
        {
            // The item is run as given, whether or not it is stored.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return new List<Node>(); }
            if (item == null) { LastOperationResult = OperationResult.InvalidArgument; return new List<Node>(); }
            return RunSearchSetItem(item);
        }

        private List<Node> RunSearchSetItem(SearchSetItem item)
        {
            QueryCondition cond; string err;
            // A condition that cannot be built reports InvalidArgument, and the text in err is
            // discarded.
            if (!SEARCHSET_TryBuildQueryCondition(item, out cond, out err)) { LastOperationResult = OperationResult.InvalidArgument; return new List<Node>(); }
            try
            {
                // Both the engine query and the conversion to nodes sit inside the try, so an
                // exception from either becomes EngineRejected with an empty list.
                QueryResult result = VIZCore.Scene.Query(cond);
                var nodes = OBJECT3D_ToNodes(result);
                LastOperationResult = OperationResult.Success;
                return nodes;
            }
            catch (Exception) { LastOperationResult = OperationResult.EngineRejected; return new List<Node>(); }
        }
    }
}

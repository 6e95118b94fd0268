/*
 * Drives the node search dialog from checking a query's conditions to acting on its results.
 * Attribute and bounding-box inputs are checked before a query is built. CaptureSearchSet and
 * ApplySearchSet copy all condition controls to and from a SearchSetItem, which the save and list
 * dialogs store and reload through VIZCtrl. QueryCompleted fills _results, the store behind the
 * virtual result list, and the selection, visibility and clipboard actions read rows by list index
 * from it. Each scene change runs inside a tree render guard and, in most methods, a render lock,
 * both released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal partial class SearchNodeDialog : Form
    {
        /// <summary>
        /// Returns true when the operator's required fields are present and otherwise puts a
        /// localized message in error. Match needs only Value, the comparison operators and
        /// NotMatch need both Name and Value, and Defined/Undefined need only Name. Operators not
        /// listed here pass without any check.
        /// </summary>
        private bool ValidateAttributeCondition(NodeAttributeQueryConditionOperator op, string name, string value, out string error)
        {
            error = null;

            switch (op)
            {
                case NodeAttributeQueryConditionOperator.Match:
                    if (string.IsNullOrEmpty(value))
                    {
                        error = LanguageManager.GetString("T0692", "속성 Match 조건은 Value가 필요합니다.");
                    }
                    break;

                case NodeAttributeQueryConditionOperator.NotMatch:
                case NodeAttributeQueryConditionOperator.GreaterThan:
                case NodeAttributeQueryConditionOperator.GreaterThanOrEqual:
                case NodeAttributeQueryConditionOperator.LessThan:
                case NodeAttributeQueryConditionOperator.LessThanOrEqual:
                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value))
                    {
                        error = LanguageManager.GetString("T0693", "속성 비교 조건은 Name과 Value가 필요합니다.");
                    }
                    break;

                case NodeAttributeQueryConditionOperator.Defined:
                case NodeAttributeQueryConditionOperator.Undefined:
                    if (string.IsNullOrEmpty(name))
                    {
                        error = LanguageManager.GetString("T0694", "속성 정의 여부 조건은 Name이 필요합니다.");
                    }
                    break;
            }

            return error == null;
        }

        /// <summary>
        /// Returns true without touching condition when spatial search is off. Otherwise it writes
        /// the box, the relation and the raw flag into condition only when every check passes, so a
        /// failed call leaves condition as it was.
        /// </summary>
        private bool ApplyBoundingBoxCondition(QueryCondition condition, out string error)
        {
            error = null;
            if (!_ckUseBoundingBox.Checked)
            {
                return true;
            }

            // Each checked relation box adds its flag, so checking Touch and Overlap gives Touch |
            // Overlap and the query can match either relation.
            QueryBoundingBoxRelation relation = QueryBoundingBoxRelation.None;
            if (_ckBoundingDisjoint.Checked) relation |= QueryBoundingBoxRelation.Disjoint;
            if (_ckBoundingTouch.Checked) relation |= QueryBoundingBoxRelation.Touch;
            if (_ckBoundingEqual.Checked) relation |= QueryBoundingBoxRelation.Equal;
            if (_ckBoundingContain.Checked) relation |= QueryBoundingBoxRelation.Contain;
            if (_ckBoundingWithin.Checked) relation |= QueryBoundingBoxRelation.Within;
            if (_ckBoundingOverlap.Checked) relation |= QueryBoundingBoxRelation.Overlap;

            if (relation == QueryBoundingBoxRelation.None)
            {
                error = LanguageManager.GetString("T0695", "공간 검색은 관계를 하나 이상 선택해야 합니다.");
                return false;
            }

            // The box is built from the six min/max spins; values that make it invalid stop the
            // search with an error.
            BoundingBox3 boundingBox = CreateBoundingBoxFromInputs();
            if (!boundingBox.IsValid)
            {
                error = LanguageManager.GetString("T0696", "BoundingBox 값이 올바르지 않습니다.");
                return false;
            }

            condition.BoundingBox = boundingBox;
            condition.BoundingBoxRelation = relation;
            condition.IsRawBoundingBox = _ckRawBoundingBox.Checked;

            return true;
        }

        /// <summary>
        /// Builds a SearchSetItem from the current control state so it can be saved and later
        /// restored by ApplySearchSet, which reverses each mapping made here.
        /// </summary>
        private SearchSetItem CaptureSearchSet()
        {
            SearchSetItem item = new SearchSetItem();
            item.NameText = _txtNodeName.Text ?? string.Empty;
            // Math.Max turns SelectedIndex -1, meaning no selection, into 0, so the enum cast
            // never sees a negative value.
            item.NameMatch = (NameMatchMode)Math.Max(0, _cmbNodeNameMode.SelectedIndex);
            item.NameCombine = (ConditionCombine)Math.Max(0, _cmbNodeNameLogical.SelectedIndex);
            item.NameCaseSensitive = _ckNodeNameCase.Checked;

            item.TypeAssembly = _ckTypeAssembly.Checked;
            item.TypePart = _ckTypePart.Checked;
            item.TypeBody = _ckTypeBody.Checked;
            item.TypeBodySet = _ckTypeBodySet.Checked;
            item.TypeFace = _ckTypeFace.Checked;

            item.SelectDeselected = _ckSelDeselected.Checked;
            item.SelectDirect = _ckSelDirect.Checked;
            item.SelectIndirect = _ckSelIndirect.Checked;

            // Maps the visibility combo to two fields: index 1 is visible, 2 is hidden, 3 is
            // visible and rendered only, and 0 or no selection leaves Visible null so visibility
            // is not filtered.
            switch (_cmbVisible.SelectedIndex)
            {
                case 1:
                    item.Visible = true;
                    item.RenderedOnly = false;
                    break;
                case 2:
                    item.Visible = false;
                    item.RenderedOnly = false;
                    break;
                case 3:
                    item.Visible = true;
                    item.RenderedOnly = true;
                    break;
                default:
                    item.Visible = null;
                    item.RenderedOnly = false;
                    break;
            }

            item.Leaf = GetNullableBool(_cmbLeaf);
            item.HasAttributes = GetNullableBool(_cmbHasAttributes);
            item.OverrideColorIgnored = GetNullableBool(_cmbOverrideIgnored);
            // The level is stored only while its checkbox is on; null means no level condition.
            item.NodeLevel = _ckNodeLevel.Checked ? (int?)_spinNodeLevel.Value : null;

            item.AttributeCombineOr = _cmbAttributeLogical.SelectedIndex == 1;
            item.Attributes = new List<SearchSetAttributeItem>();

            // Only active rows are saved; null text becomes empty and the operator is stored as a
            // byte, which ApplySearchSet casts back to the enum.
            foreach (AttributeConditionRow row in _attributeConditions)
            {
                if (row == null || !row.IsActive)
                    continue;

                SearchSetAttributeItem attributeItem = new SearchSetAttributeItem();
                attributeItem.Category = row.Category ?? string.Empty;
                attributeItem.Name = row.Name ?? string.Empty;
                attributeItem.Value = row.Value ?? string.Empty;
                attributeItem.Operator = (byte)row.Operator;
                attributeItem.CategoryCaseSensitive = row.IsCategoryCaseSensitive;
                attributeItem.NameCaseSensitive = row.IsNameCaseSensitive;
                attributeItem.ValueCaseSensitive = row.IsValueCaseSensitive;
                attributeItem.ValueIsRegex = row.IsValueRegex;
                item.Attributes.Add(attributeItem);
            }

            item.UseBoundingBox = _ckUseBoundingBox.Checked;
            // The decimal spin values are narrowed to float for storage.
            item.BoxMinX = (float)_spinMinX.Value;
            item.BoxMinY = (float)_spinMinY.Value;
            item.BoxMinZ = (float)_spinMinZ.Value;
            item.BoxMaxX = (float)_spinMaxX.Value;
            item.BoxMaxY = (float)_spinMaxY.Value;
            item.BoxMaxZ = (float)_spinMaxZ.Value;
            item.BoxDisjoint = _ckBoundingDisjoint.Checked;
            item.BoxTouch = _ckBoundingTouch.Checked;
            item.BoxEqual = _ckBoundingEqual.Checked;
            item.BoxContain = _ckBoundingContain.Checked;
            item.BoxWithin = _ckBoundingWithin.Checked;
            item.BoxOverlap = _ckBoundingOverlap.Checked;
            item.BoxRaw = _ckRawBoundingBox.Checked;
            return item;
        }

        /// <summary>
        /// Loads a saved set into the controls; a null item leaves the dialog unchanged.
        /// </summary>
        internal void ApplySearchSet(SearchSetItem item)
        {
            if (item == null)
                return;

            _txtNodeName.Text = item.NameText ?? string.Empty;
            SetComboIndex(_cmbNodeNameMode, (int)item.NameMatch);
            SetComboIndex(_cmbNodeNameLogical, (int)item.NameCombine);
            _ckNodeNameCase.Checked = item.NameCaseSensitive;

            _ckTypeAssembly.Checked = item.TypeAssembly;
            _ckTypePart.Checked = item.TypePart;
            _ckTypeBody.Checked = item.TypeBody;
            _ckTypeBodySet.Checked = item.TypeBodySet;
            _ckTypeFace.Checked = item.TypeFace;

            _ckSelDeselected.Checked = item.SelectDeselected;
            _ckSelDirect.Checked = item.SelectDirect;
            _ckSelIndirect.Checked = item.SelectIndirect;

            // Inverse of the CaptureSearchSet mapping: null gives index 0, false gives 2, and true
            // gives 3 or 1 depending on RenderedOnly.
            if (!item.Visible.HasValue)
                SetComboIndex(_cmbVisible, 0);
            else if (!item.Visible.Value)
                SetComboIndex(_cmbVisible, 2);
            else
                SetComboIndex(_cmbVisible, item.RenderedOnly ? 3 : 1);

            SetNullableCombo(_cmbLeaf, item.Leaf);
            SetNullableCombo(_cmbHasAttributes, item.HasAttributes);
            SetNullableCombo(_cmbOverrideIgnored, item.OverrideColorIgnored);

            _ckNodeLevel.Checked = item.NodeLevel.HasValue;
            // A stored level outside the spin's range is clamped, since NumericUpDown rejects
            // values beyond Minimum and Maximum.
            if (item.NodeLevel.HasValue)
                _spinNodeLevel.Value = ClampDecimal(item.NodeLevel.Value, _spinNodeLevel.Minimum, _spinNodeLevel.Maximum);
            UpdateNodeLevelAvailability();

            SetComboIndex(_cmbAttributeLogical, item.AttributeCombineOr ? 1 : 0);
            // The existing attribute rows are replaced, not merged; every restored row is marked
            // active and null entries in the saved list are skipped.
            _attributeConditions.Clear();
            if (item.Attributes != null)
            {
                foreach (SearchSetAttributeItem source in item.Attributes)
                {
                    if (source == null)
                        continue;

                    _attributeConditions.Add(new AttributeConditionRow
                    {
                        IsActive = true,
                        Category = source.Category ?? string.Empty,
                        Name = source.Name ?? string.Empty,
                        Value = source.Value ?? string.Empty,
                        Operator = (NodeAttributeQueryConditionOperator)source.Operator,
                        IsCategoryCaseSensitive = source.CategoryCaseSensitive,
                        IsNameCaseSensitive = source.NameCaseSensitive,
                        IsValueCaseSensitive = source.ValueCaseSensitive,
                        IsValueRegex = source.ValueIsRegex
                    });
                }
            }
            // A set with no attribute rows still leaves one default row for the user to edit.
            if (_attributeConditions.Count == 0)
                AddDefaultAttributeCondition();

            _ckUseBoundingBox.Checked = item.UseBoundingBox;
            _ckRawBoundingBox.Checked = item.BoxRaw;
            _ckBoundingDisjoint.Checked = item.BoxDisjoint;
            _ckBoundingTouch.Checked = item.BoxTouch;
            _ckBoundingEqual.Checked = item.BoxEqual;
            _ckBoundingContain.Checked = item.BoxContain;
            _ckBoundingWithin.Checked = item.BoxWithin;
            _ckBoundingOverlap.Checked = item.BoxOverlap;
            // Spin values go through SetSpinValue, which skips values failing IsFiniteValue and
            // clamps the rest.
            SetSpinValue(_spinMinX, item.BoxMinX);
            SetSpinValue(_spinMinY, item.BoxMinY);
            SetSpinValue(_spinMinZ, item.BoxMinZ);
            SetSpinValue(_spinMaxX, item.BoxMaxX);
            SetSpinValue(_spinMaxY, item.BoxMaxY);
            SetSpinValue(_spinMaxZ, item.BoxMaxZ);

            // The availability and summary updates run last, after every control holds the loaded
            // values.
            UpdateNodeNameLogicalAvailability();
            UpdateConditionSummary();
        }

        /// <summary>
        /// Reads a three-state combo: index 1 is true, 2 is false, and 0, no selection or a null
        /// combo give null, meaning no condition.
        /// </summary>
        private static bool? GetNullableBool(ComboBox combo)
        {
            if (combo == null)
                return null;

            if (combo.SelectedIndex == 1)
                return true;
            if (combo.SelectedIndex == 2)
                return false;
            return null;
        }

        private static void SetNullableCombo(ComboBox combo, bool? value)
        {
            // Same mapping in reverse: null selects 0, true selects 1, false selects 2.
            SetComboIndex(combo, value == null ? 0 : (value.Value ? 1 : 2));
        }

        private static void SetComboIndex(ComboBox combo, int index)
        {
            if (combo == null)
                return;
            // An index outside the item list is ignored, so the combo keeps its current selection
            // instead of throwing.
            if (index < 0 || index >= combo.Items.Count)
                return;
            combo.SelectedIndex = index;
        }

        private static void SetSpinValue(NumericUpDown spin, float value)
        {
            if (spin == null)
                return;
            if (!IsFiniteValue(value))
                return;
            // For example, 1500 with a range of -1000 to 1000 is set as 1000.
            spin.Value = ClampDecimal((decimal)value, spin.Minimum, spin.Maximum);
        }

        private static decimal ClampDecimal(decimal value, decimal min, decimal max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        /// <summary>
        /// The controls are captured before the name dialog opens; cancelling that dialog discards
        /// the capture and saves nothing.
        /// </summary>
        private void SaveCurrentSearchSet()
        {
            if (VIZCtrl == null) return;

            SearchSetItem item = CaptureSearchSet();

            using (SearchSetNameDialog nameDialog = new SearchSetNameDialog())
            {
                if (nameDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                item.Name = nameDialog.SetName;
                item.Description = nameDialog.SetDescription;
            }

            // An existing set with the same name is only passed to AddSearchSet after the user
            // answers Yes.
            if (VIZCtrl.Object3D.Find.GetSearchSet(item.Name) != null)
            {
                DialogResult overwrite = MessageBox.Show(
                    LanguageManager.GetString("T0836", "같은 이름이 이미 있습니다. 덮어쓸까요?"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (overwrite != DialogResult.Yes)
                    return;
            }

            // On failure the store's LastOperationResult is shown in the warning.
            if (!VIZCtrl.Object3D.Find.AddSearchSet(item))
            {
                MessageBox.Show(
                    string.Format(
                        LanguageManager.GetString("T0845", "처리하지 못했습니다. ({0})"),
                        VIZCtrl.Object3D.Find.LastOperationResult),
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The chosen set is applied only when the list dialog closes with OK and has an item
        /// selected.
        /// </summary>
        private void ShowSearchSetList()
        {
            if (VIZCtrl == null)
                return;

            using (SearchSetListDialog dialog = new SearchSetListDialog(VIZCtrl))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                if (dialog.SelectedItem != null)
                    ApplySearchSet(dialog.SelectedItem);
            }
        }

        private void QueryProgressChanged(object sender, QueryEventArgs e)
        {
            // Control updates from query events are routed through RunOnUiThread.
            RunOnUiThread(() =>
            {
                _progressQuery.Value = (int)e.Progress;
            });
        }

        /// <summary>
        /// Ends a query run: re-enables Search, keeps the raw result in _resultData and rebuilds
        /// the flattened row list behind the virtual list view.
        /// </summary>
        private void QueryCompleted(object sender, QueryEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _isQueryRunning = false;
                _btnSearch.Enabled = true;
                _progressQuery.Value = (int)e.Progress;
                _resultData = e.Result;
                // The rendered-only filter uses a key set of the nodes currently rendered; when
                // that set can't be built it is null and no row is filtered out.
                HashSet<long> renderedKeys = _renderedOnlyFilter ? BuildRenderedNodeKeys() : null;

                _lvResult.BeginUpdate();
                try
                {
                    // The virtual size drops to 0 before _results is cleared, so the list holds no
                    // index into rows that no longer exist while they are rebuilt.
                    _lvResult.VirtualListSize = 0;
                    _results.Clear();
                    if (_resultData != null && _resultData.Entities != null)
                    {
                        foreach (Entity entity in _resultData.Entities)
                        {
                            // Every node of every entity becomes one row, in the order the result
                            // lists them.
                            foreach (Node node in entity.Nodes)
                            {
                                if (renderedKeys != null && !renderedKeys.Contains(NodeKey(node.EntityID, node.Index)))
                                    continue;
                                _results.Add(new SearchResultRow(node));
                            }
                        }
                    }
                    _lvResult.VirtualListSize = _results.Count;
                }
                finally
                {
                    _lvResult.EndUpdate();
                }
                SetStatus(string.Format(LanguageManager.GetString("T0672", "결과 {0:n0}개"), _results.Count));
            });
        }

        /// <summary>
        /// Returns null, not an empty set, when the object manager or its rendered list is missing,
        /// which tells QueryCompleted to keep every row.
        /// </summary>
        private HashSet<long> BuildRenderedNodeKeys()
        {
            Object3DManager object3D = VIZCtrl?.CoreCtrl?.Object3D;
            if (object3D == null) return null;
            List<GalviTec.NET.Data.Node> rendered = object3D.GetRenderedNodes();
            if (rendered == null) return null;
            HashSet<long> keys = new HashSet<long>();
            foreach (GalviTec.NET.Data.Node node in rendered)
                keys.Add(NodeKey(node.EntityID, node.Index));
            return keys;
        }

        /// <summary>
        /// Packs entity ID and index into one key: the entity ID fills the high 32 bits and the
        /// index's low 32 bits fill the rest, e.g. entity 3, index 5 gives 3 × 2^32 + 5 =
        /// 12884901893.
        /// </summary>
        private static long NodeKey(long entityId, long index)
        {
            return (entityId << 32) | (index & 0xFFFFFFFFL);
        }

        /// <summary>
        /// Applies the rows selected in the list to the scene: focuses the first in the model tree,
        /// sets x-ray and selection state, then optionally moves the camera and applies the
        /// section. ignoreFlyToObject lets a caller skip the camera move even when fly-to is
        /// checked.
        /// </summary>
        private void ProcessSelectedRows(bool ignoreFlyToObject)
        {
            if (_core == null || _lvResult == null)
                return;

            bool treeGuarded =
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.BeginTreeRenderGuard() == true;
            // The render stays locked through all scene changes, and the finally block unlocks,
            // renders once and ends the tree guard, also on the early returns below.
            _core.ViewManager.View.LockRender();
            try
            {
                // An empty list selection clears the scene selection instead of selecting nothing.
                if (_lvResult.SelectedIndices.Count == 0)
                {
                    ClearCoreSelection();
                    return;
                }

                List<Node> nodes = new List<Node>();
                foreach (int rowIndex in _lvResult.SelectedIndices)
                {
                    // Indices outside _results are skipped, so a list selection left from an
                    // earlier result set can't index past the current rows.
                    if (rowIndex < 0 || rowIndex >= _results.Count)
                        continue;
                    SearchResultRow row = _results[rowIndex];
                    if (row?.Node != null)
                        nodes.Add(row.Node);
                }
                if (nodes.Count == 0)
                    return;
                // Body nodes need body display turned on, and the model tree is refreshed so it
                // holds those nodes before one is focused.
                if (nodes.Any(n => n.NodeType == NodeType.Body) && !VIZCtrl.Model.EnableBody)
                {
                    VIZCtrl.Model.EnableBody = true;
                    VIZCtrl.ModelTreeCtrl.Refresh();
                }
                VIZCtrl.ModelTree.Focus(new GalviTec.NET.Data.Node(_core, nodes[0]));

                bool originalColorHighlight = UseOriginalColorHighlight();
                bool xray = _ckXray.Checked;
                // X-ray mode sets the view's override alpha; unchecking it clears the alpha to
                // null.
                _core.ViewManager.ActiveView.OverrideColorAlpha =
                    _ckXray.Checked ? XRayManager.XRayModeColorAlpha : (Color4?)null;
                // Every node's ignore flag is reset from the root first, so only the current
                // selection keeps the flag in x-ray mode.
                _core.Scene.Query(NodeFilter.Root).SetNodesOverrideColorIgnored(false);
                if (xray)
                {
                    foreach (Node node in nodes)
                        node.IsOverrideColorIgnored = true;
                }

                // Selection type index 1 also sets the chosen nodes to Deselected explicitly;
                // either way the whole tree is deselected before the new selection is made.
                if (_cmbSelectionObjectType.SelectedIndex == 1)
                {
                    _core.Scene.Query(NodeFilter.Root).SetNodesSelectionState(NodeSelectionState.Deselected);
                    _core.Scene.SetNodesSelectionState(nodes, NodeSelectionState.Deselected);
                }
                else
                {
                    _core.Scene.Query(NodeFilter.Root).SetNodesSelectionState(NodeSelectionState.Deselected);
                }
                // With the original-color highlight active, nodes are selected with selectObject
                // false.
                bool selectObject = _ckSelectObject.Checked && !originalColorHighlight;
                _core.Scene.SelectNodes(nodes, selectObject, false);

                // The ignore flag is set again after SelectNodes, so the selected nodes end with
                // the flag on whatever the selection call did to it.
                if (xray)
                {
                    foreach (Node node in nodes)
                        node.IsOverrideColorIgnored = true;
                }
                // Node locks are reapplied after the selection and color changes so locked nodes
                // keep their lock state.
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.ReapplyLocks();

                if (!ignoreFlyToObject && nodes.Count > 0 && _ckFlyToObject.Checked)
                {
                    // The camera fits the selected nodes with a 500 ms transition.
                    _core.ViewManager.ActiveView.Camera.Fit(nodes, new TimeSpan(0, 0, 0, 0, 500));
                }
                ApplySection(nodes);
            }
            finally
            {
                _core.ViewManager.View.UnlockRender();
                _core.ViewManager.RenderViews();
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.EndTreeRenderGuard(treeGuarded);
            }
        }

        /// <summary>
        /// Selects every list row with one native message instead of one selection change per row,
        /// then applies all results to the scene in one pass.
        /// </summary>
        private void SelectAllResults(object sender, EventArgs e)
        {
            if (_results.Count == 0)
            {
                return;
            }

            // The native selection change runs inside the bulk-select guard scope, which ends
            // before ProcessAllResults runs.
            using (_bulkSelectGuard.Begin())
            {
                _lvResult.BeginUpdate();
                try
                {
                    LVITEM selectAll = new LVITEM();
                    // An index of -1 makes LVM_SETITEMSTATE apply to every item; state and mask 2
                    // set the selected bit (LVIS_SELECTED).
                    selectAll.state = 2u;
                    selectAll.stateMask = 2u;
                    SendMessage(_lvResult.Handle, LVM_SETITEMSTATE, -1, ref selectAll);
                }
                finally
                {
                    _lvResult.EndUpdate();
                }
            }

            ProcessAllResults();
        }

        /// <summary>
        /// Same scene steps as ProcessSelectedRows, but over every row in _results and with no
        /// model tree focus.
        /// </summary>
        private void ProcessAllResults()
        {
            if (_core == null)
                return;

            // Rows with no node are left out; an empty list leaves the scene unchanged.
            List<Node> nodes = _results.Where(r => r?.Node != null).Select(r => r.Node).ToList();
            if (nodes.Count == 0)
                return;
            if (nodes.Any(n => n.NodeType == NodeType.Body) && !VIZCtrl.Model.EnableBody)
            {
                VIZCtrl.Model.EnableBody = true;
                VIZCtrl.ModelTreeCtrl.Refresh();
            }

            bool originalColorHighlight = UseOriginalColorHighlight();
            bool xray = _ckXray.Checked;
            bool treeGuarded =
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.BeginTreeRenderGuard() == true;
            _core.ViewManager.View.LockRender();
            try
            {
                _core.ViewManager.ActiveView.OverrideColorAlpha =
                    _ckXray.Checked ? XRayManager.XRayModeColorAlpha : (Color4?)null;
                _core.Scene.Query(NodeFilter.Root).SetNodesOverrideColorIgnored(false);
                if (xray)
                {
                    foreach (Node node in nodes)
                        node.IsOverrideColorIgnored = true;
                }

                if (_cmbSelectionObjectType.SelectedIndex == 1)
                {
                    _core.Scene.Query(NodeFilter.Root).SetNodesSelectionState(NodeSelectionState.Deselected);
                    _core.Scene.SetNodesSelectionState(nodes, NodeSelectionState.Deselected);
                }
                else
                {
                    _core.Scene.Query(NodeFilter.Root).SetNodesSelectionState(NodeSelectionState.Deselected);
                }
                bool selectObject = _ckSelectObject.Checked && !originalColorHighlight;
                _core.Scene.SelectNodes(nodes, selectObject, false);

                if (xray)
                {
                    foreach (Node node in nodes)
                        node.IsOverrideColorIgnored = true;
                }
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.ReapplyLocks();
            }
            finally
            {
                _core.ViewManager.View.UnlockRender();
                _core.ViewManager.RenderViews();
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.EndTreeRenderGuard(treeGuarded);
            }

            // Here the camera fit and section run after the render lock is released and the views
            // are rendered.
            if (_ckFlyToObject.Checked) _core.ViewManager.ActiveView.Camera.Fit(nodes, new TimeSpan(0, 0, 0, 0, 500));
            ApplySection(nodes);
        }

        /// <summary>
        /// Clears the selected bit on every row with one native message, then clears the scene
        /// selection even when no row was selected.
        /// </summary>
        private void UnselectResults(object sender, EventArgs e)
        {
            if (_lvResult.SelectedIndices.Count > 0)
            {
                using (_bulkSelectGuard.Begin())
                {
                    LVITEM unselectAll = new LVITEM();
                    unselectAll.state = 0u;
                    // State 0 with mask 2 turns only the selected bit off and leaves the items'
                    // other state bits alone.
                    unselectAll.stateMask = 2u;
                    SendMessage(_lvResult.Handle, LVM_SETITEMSTATE, -1, ref unselectAll);
                }
            }

            ClearCoreSelection();
        }

        /// <summary>
        /// Resets x-ray alpha, ignore flags and selection in the scene; does nothing while no file
        /// is open or the core is disposed.
        /// </summary>
        private void ClearCoreSelection()
        {
            if (_core == null || VIZCtrl == null || VIZCtrl.IsCoreDisposed || !_core.IsFileOpened)
                return;

            bool treeGuarded =
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.BeginTreeRenderGuard() == true;
            try
            {
                _core.ViewManager.ActiveView.OverrideColorAlpha = null;
                _core.Scene.Query(NodeFilter.Root).SetNodesOverrideColorIgnored(false);
                // The directly selected nodes are queried before the deselect below, so the query
                // keeps them and SelectNodes is called on that set with both flags false.
                QueryResult direct = _core.Scene.Query(NodeFilter.DirectSelected);
                _core.Scene.Query(NodeFilter.Root).SetNodesSelectionState(NodeSelectionState.Deselected);
                direct.SelectNodes(false, false);
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.ReapplyLocks();
            }
            finally
            {
                // 트리 선택 이벤트를 다시 열기 전에(렌더 중 콜백 방지) ReapplyLocks 는 보호 안에서 끝낸다.
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.EndTreeRenderGuard(treeGuarded);
            }
        }

        /// <summary>
        /// True only when x-ray is on and the highlight mode combo is at index 1.
        /// </summary>
        private bool UseOriginalColorHighlight()
        {
            return _ckXray.Checked && _cmbHighlightColorMode.SelectedIndex == 1;
        }

        /// <summary>
        /// With x-ray off the highlight mode goes back to index 0 and the combo is disabled, so
        /// UseOriginalColorHighlight can't return true.
        /// </summary>
        private void UpdateHighlightColorModeAvailability()
        {
            if (_cmbHighlightColorMode == null || _ckXray == null)
                return;

            if (!_ckXray.Checked && _cmbHighlightColorMode.SelectedIndex != 0)
                _cmbHighlightColorMode.SelectedIndex = 0;

            _cmbHighlightColorMode.Enabled = _ckXray.Checked;
        }

        /// <summary>
        /// Collects the nodes of selected rows, skipping indices outside _results and rows without
        /// a node.
        /// </summary>
        private List<Node> GetSelectedResultNodes()
        {
            List<Node> nodes = new List<Node>();
            foreach (int rowIndex in _lvResult.SelectedIndices)
            {
                if (rowIndex < 0 || rowIndex >= _results.Count)
                    continue;

                SearchResultRow row = _results[rowIndex];
                if (row?.Node != null)
                    nodes.Add(row.Node);
            }
            return nodes;
        }

        /// <summary>
        /// Converts nodes to entity ID and index pairs for Scene.Query; the list is created with
        /// room for all nodes.
        /// </summary>
        private static List<QueryID> ToQueryIDs(List<Node> nodes)
        {
            List<QueryID> result = new List<QueryID>(nodes.Count);
            foreach (Node node in nodes)
                result.Add(new QueryID(node.EntityID, node.Index));
            return result;
        }

        /// <summary>
        /// Shows or hides only the selected result nodes; does nothing while no file is open or no
        /// row is selected.
        /// </summary>
        private void ShowSelectedResultNodes(bool visible)
        {
            if (_core == null || !_core.IsFileOpened)
                return;

            List<Node> selectedNodes = GetSelectedResultNodes();
            if (selectedNodes.Count == 0)
                return;

            bool treeGuarded =
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.BeginTreeRenderGuard() == true;
            _core.ViewManager.View.LockRender();
            try
            {
                _core.Scene.Query(ToQueryIDs(selectedNodes)).SetNodesVisible(visible);
                if (visible)
                {
                    // NodeLock.ReassertHidden runs only when nodes are being shown, not when they
                    // are being hidden.
                    VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.ReassertHidden();
                }
            }
            finally
            {
                _core.ViewManager.View.UnlockRender();
                _core.ViewManager.RenderViews();
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.EndTreeRenderGuard(treeGuarded);
            }
        }

        /// <summary>
        /// Isolates the selected result nodes by hiding everything from the root and then showing
        /// the selection.
        /// </summary>
        private void HideUnselectedResultNodes()
        {
            if (_core == null || !_core.IsFileOpened)
                return;

            List<Node> selectedNodes = GetSelectedResultNodes();
            if (selectedNodes.Count == 0)
                return;

            bool treeGuarded =
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.BeginTreeRenderGuard() == true;
            _core.ViewManager.View.LockRender();
            try
            {
                // The order matters: showing the selection first would let the root-wide hide
                // cover it again.
                _core.Scene.Query(NodeFilter.Root).SetNodesVisible(false);
                _core.Scene.Query(ToQueryIDs(selectedNodes)).SetNodesVisible(true);
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.ReassertHidden();
            }
            finally
            {
                _core.ViewManager.View.UnlockRender();
                _core.ViewManager.RenderViews();
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.EndTreeRenderGuard(treeGuarded);
            }
        }

        /// <summary>
        /// Puts the names of the selected rows on the clipboard, one per line; with no valid row
        /// selected the clipboard is left as it was.
        /// </summary>
        private void CopySelectedResultNodeNames()
        {
            List<string> names = new List<string>();
            foreach (int rowIndex in _lvResult.SelectedIndices)
            {
                if (rowIndex < 0 || rowIndex >= _results.Count)
                    continue;

                SearchResultRow row = _results[rowIndex];
                if (row != null)
                    names.Add(row.NodeName);
            }

            if (names.Count > 0)
                Clipboard.SetText(string.Join(Environment.NewLine, names));
        }
    }
}

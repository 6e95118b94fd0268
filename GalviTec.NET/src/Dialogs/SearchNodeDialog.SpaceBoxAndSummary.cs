/*
 * Handles the node search dialog's result deletion, section boxes around nodes, the spatial
 * bounding-box inputs, the space-box combo and the summary of active search conditions shown as
 * removable chips. Search results live in _results, which backs the virtual list _lvResult.
 * Deleting nodes removes the matching rows by position and drops _resultData. Every box input
 * reaches the six spinners through SetBoundingBox, and TryApplyBoxToInputs validates and clamps a
 * box before passing it on. ApplySpaceBoxSelection checks _spaceBoxComboGuard, so rebuilding or
 * clearing the combo does not apply a box. Each chip's click runs its clear action and then
 * rebuilds the summary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal partial class SearchNodeDialog : Form
    {
        /// <summary>
        /// Deletes the scene nodes behind the selected result rows after a Yes/No prompt, then
        /// removes those rows from the list. It returns without changes when no file is open or no
        /// selected row has a node. It also returns when AllowDeleteObjects is not true; because of
        /// the `!= true` test, a null anywhere in the VIZCtrl chain counts as not allowed.
        /// </summary>
        private void DeleteSelectedResultNodes()
        {
            if (_core == null || !_core.IsFileOpened)
            {
                return;
            }
            if (VIZCtrl?.CoreCtrl?.Object3D?.AllowDeleteObjects != true)
            {
                return;
            }

            // Rows are recorded by their position in _results, not by node, and are removed by
            // those positions further down.
            var deletedIndices = new HashSet<int>();
            List<Node> nodes = new List<Node>();
            foreach (int index in _lvResult.SelectedIndices)
            {
                // Selected indices outside _results are skipped rather than indexing past the end
                // of the list.
                if (index < 0 || index >= _results.Count)
                {
                    continue;
                }

                var row = _results[index];
                if (row?.Node == null)
                {
                    continue;
                }

                nodes.Add(row.Node);
                deletedIndices.Add(index);
            }

            if (nodes.Count == 0)
            {
                return;
            }

            var answer = MessageBox.Show(
                LanguageManager.GetString("T01245", "선택된 개체를 삭제하시겠습니까?"),
                "GalviTec.NET",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            // With YesNo buttons the only other answer is Yes, so every path except No goes on to
            // delete.
            if (answer == DialogResult.No)
            {
                return;
            }

            // Records whether this call actually began the tree render guard. The value is handed
            // back to EndTreeRenderGuard so the end matches the begin. It is false when any link
            // in the chain is null.
            bool renderGuardBegun = VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.BeginTreeRenderGuard() == true;
            // Rendering stays locked while the nodes are deleted. The finally block unlocks and
            // re-renders even if the query or the delete throws, so the view is not left locked.
            _core.ViewManager.View.LockRender();
            try
            {
                var query = _core.Scene.Query(ToQueryIDs(nodes));
                query.DeleteNodes();
            }
            finally
            {
                _core.ViewManager.View.UnlockRender();
                _core.ViewManager.RenderViews();
                VIZCtrl?.CoreCtrl?.Object3D?.NodeLock?.EndTreeRenderGuard(renderGuardBegun);
            }

            using (_bulkSelectGuard.Begin())
            {
                _lvResult.BeginUpdate();
                try
                {
                    // In LVM_SETITEMSTATE, item index -1 applies the change to every item.
                    // stateMask 0x0002 (LVIS_SELECTED) with state 0 clears the selection on all
                    // rows before the list shrinks.
                    var clearItem = new LVITEM();
                    clearItem.state = 0;
                    clearItem.stateMask = 0x0002;
                    SendMessage(_lvResult.Handle, LVM_SETITEMSTATE, -1, ref clearItem);

                    // The virtual size goes to 0 before _results is replaced, so the control has
                    // no rows to read while the backing list is being rebuilt.
                    _lvResult.VirtualListSize = 0;

                    // The indexed Where keeps the original order. For example, with 5 rows and
                    // deleted positions {1, 3}, rows 0, 2 and 4 remain and move to positions 0, 1
                    // and 2.
                    var remaining = _results.Where((_, index) => !deletedIndices.Contains(index)).ToList();
                    _results.Clear();
                    _results.AddRange(remaining);
                    _lvResult.VirtualListSize = _results.Count;
                }
                finally
                {
                    _lvResult.EndUpdate();
                }
            }

            // ClearResults also drops _resultData whenever the rows change.
            _resultData = null;
            ClearCoreSelection();
            SetStatus(string.Format(LanguageManager.GetString("T0672", "결과 {0:n0}개"), _results.Count));
        }

        /// <summary>
        /// Replaces any existing section with a box around the combined bounding box of the nodes,
        /// grown by a margin on every side. Nothing happens for an empty list or when neither
        /// section radio button is checked. The Box option calls AddBox and the InBox option calls
        /// AddInBox.
        /// </summary>
        private void ApplySection(List<Node> nodes)
        {
            if (nodes.Count == 0)
            {
                return;
            }

            if (!_rbSectionBox.Checked && !_rbSectionInBox.Checked)
            {
                return;
            }

            // 기존 섹션 삭제
            if (Section != null)
            {
                VIZCtrl.Section.Delete(Section);
                Section = null;
            }

            float margin;
            // Text that does not parse falls back to a margin of 1000. A negative margin is
            // accepted and shrinks the box. Example: a node box from (0,0,0) to (10,20,30) with
            // margin 5 becomes (-5,-5,-5) to (15,25,35).
            if (!float.TryParse(textBoxMargine.Text, out margin))
            {
                margin = 1000f;
            }

            var queryIds = new List<QueryID>(nodes.Count);
            foreach (Node node in nodes)
            {
                queryIds.Add(new QueryID(node.EntityID, node.Index));
            }

            QueryResult query = _core.Scene.Query(queryIds);

            // The old section has already been deleted at this point. If the query finds no nodes,
            // the method returns and leaves no section at all.
            if (query.NodeCount == 0)
            {
                return;
            }
            BoundingBox3 bb = query.GetNodesBoundingBox();

            if (_rbSectionBox.Checked == true)
            {
                BoundingBox3 bb2 = new BoundingBox3();
                bb2.Min = new Vector3(bb.Min.X - margin, bb.Min.Y - margin, bb.Min.Z - margin);
                bb2.Max = new Vector3(bb.Max.X + margin, bb.Max.Y + margin, bb.Max.Z + margin);
                Section = VIZCtrl.Section.AddBox(new Data.BoundBox3D(bb2));
            }
            else if (_rbSectionInBox.Checked == true)
            {
                BoundingBox3 bb2 = new BoundingBox3();
                bb2.Min = new Vector3(bb.Min.X - margin, bb.Min.Y - margin, bb.Min.Z - margin);
                bb2.Max = new Vector3(bb.Max.X + margin, bb.Max.Y + margin, bb.Max.Z + margin);
                Section = VIZCtrl.Section.AddInBox(new Data.BoundBox3D(bb2));
            }
            // One radio button was checked by the earlier test, so one branch has created a
            // section before the plane is shown.
            VIZCtrl.SetToolbarSectionShowPlane(true);
        }

        /// <summary>
        /// Loads the whole scene's bounding box into the spinners through SetBoundingBox.
        /// </summary>
        private void SetSceneBoundingBox()
        {
            if (_core == null || !_core.IsFileOpened)
            {
                return;
            }

            SetBoundingBox(_core.Scene.GetBoundingBox());
        }

        /// <summary>
        /// Starts an interactive spatial selection seeded with the scene's bounding box. Only a
        /// Completed result copies the chosen space into the spinners and turns on the bounding-box
        /// filter.
        /// </summary>
        private void SelectBoundingBoxFromView(object sender, EventArgs e)
        {
            if (_core == null || !_core.IsFileOpened)
            {
                return;
            }

            // The handler is declared as null first so the lambda can refer to itself and
            // unsubscribe. Each start of a selection therefore gets exactly one callback.
            EventHandler<SpatialSpaceSelectionEventArgs> finished = null;
            finished = (s, args) =>
            {
                _core.SelectionManager.SpatialSpaceSelectionFinished -= finished;
                if (args.Status == SpatialSelectionStatus.Completed)
                {
                    // RunOnUiThread runs the update directly on the UI thread and posts it from
                    // any other thread.
                    RunOnUiThread(() =>
                    {
                        SetBoundingBox(args.Space);
                        _ckUseBoundingBox.Checked = true;
                    });
                }
            };

            _core.SelectionManager.SpatialSpaceSelectionFinished += finished;
            BoundingBox3 boundingBox = _core.Scene.GetBoundingBox();
            _core.SelectionManager.BeginSpatialSpaceSelection(boundingBox);
        }

        /// <summary>
        /// The box is stored in _boundingBox even when it is invalid. Only a valid box is written
        /// to the spinners, so after an invalid one the spinners keep their old values.
        /// NumericUpDown.Value throws when set outside Minimum..Maximum, which is why
        /// TryApplyBoxToInputs clamps first.
        /// </summary>
        private void SetBoundingBox(BoundingBox3 bbox)
        {
            _boundingBox = bbox;
            if (!bbox.IsValid)
            {
                return;
            }

            _spinMinX.Value = (decimal)(double)bbox.Min.X;
            _spinMinY.Value = (decimal)(double)bbox.Min.Y;
            _spinMinZ.Value = (decimal)(double)bbox.Min.Z;
            _spinMaxX.Value = (decimal)(double)bbox.Max.X;
            _spinMaxY.Value = (decimal)(double)bbox.Max.Y;
            _spinMaxZ.Value = (decimal)(double)bbox.Max.Z;
        }

        /// <summary>
        /// Reads the box back from the spinners. The decimal values are narrowed to float, and min
        /// and max are taken as entered, without reordering.
        /// </summary>
        private BoundingBox3 CreateBoundingBoxFromInputs()
        {
            var min = new Vector3((float)_spinMinX.Value, (float)_spinMinY.Value, (float)_spinMinZ.Value);
            var max = new Vector3((float)_spinMaxX.Value, (float)_spinMaxY.Value, (float)_spinMaxZ.Value);
            return new BoundingBox3(min, max);
        }

        /// <summary>
        /// Rebuilds the combo in this order: a placeholder string at index 0, then each section
        /// that is not a plain SECTION, then each selection space. The previous choice is restored
        /// if it still exists. Everything runs under _spaceBoxComboGuard, so ApplySpaceBoxSelection
        /// ignores the selection changes made here.
        /// </summary>
        private void PopulateSpaceBoxCombo()
        {
            if (_core == null || !_core.IsFileOpened || VIZCtrl == null)
            {
                return;
            }

            var prev = _cmbSpaceBox.SelectedItem as SpaceBoxComboItem;

            using (_spaceBoxComboGuard.Begin())
            {
                try
                {
                    _cmbSpaceBox.BeginUpdate();
                    _cmbSpaceBox.Items.Clear();
                    _cmbSpaceBox.Items.Add(LanguageManager.GetString("T01586", "(선택 안 함)"));

                    foreach (SectionItem section in VIZCtrl.Section.Sections)
                    {
                        if (section.SectionType == Manager.SectionManager.SectionTypes.SECTION)
                        {
                            continue;
                        }

                        // Sections with the OutBox direction get the in-box label, and all others
                        // get the section-box label. The " #" plus ID suffix tells apart sections
                        // of the same kind.
                        string name = section.PlaneDirection == SectionPlaneDirectionType.OutBox
                            ? LanguageManager.GetString("T0239", "인박스 단면")
                            : LanguageManager.GetString("CON0393", "단면상자");
                        _cmbSpaceBox.Items.Add(new SpaceBoxComboItem() { SectionID = section.ID, Text = name + " #" + section.ID });
                    }

                    int spaceIndex = 0;
                    foreach (Space space in _core.SpaceManager.Spaces)
                    {
                        // spaceIndex counts every space from 1, named or not. An unnamed third
                        // space is labelled "#3" even if the first two have names.
                        spaceIndex++;
                        string name = space.Name;
                        if (string.IsNullOrEmpty(name))
                        {
                            name = LanguageManager.GetString("CON0076", "선택상자") + " #" + spaceIndex;
                        }
                        _cmbSpaceBox.Items.Add(new SpaceBoxComboItem() { IsSelectionBox = true, SelectionSpace = space, Text = name });
                    }

                    // The placeholder is a plain string, not a SpaceBoxComboItem, so selecting it
                    // makes ApplySpaceBoxSelection return without changing anything.
                    _cmbSpaceBox.SelectedIndex = 0;

                    if (prev != null)
                    {
                        foreach (var item in _cmbSpaceBox.Items)
                        {
                            // Sections are matched by ID and spaces by reference, and the first
                            // match wins. If the previous item is gone, the placeholder stays
                            // selected.
                            if (item is SpaceBoxComboItem boxItem && boxItem.IsSelectionBox == prev.IsSelectionBox)
                            {
                                bool match = boxItem.IsSelectionBox
                                    ? ReferenceEquals(boxItem.SelectionSpace, prev.SelectionSpace)
                                    : boxItem.SectionID == prev.SectionID;
                                if (match)
                                {
                                    _cmbSpaceBox.SelectedItem = item;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    _cmbSpaceBox.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Copies the box of the chosen section or selection space into the spinners. If the chosen
        /// space has been removed, or the section no longer has a box, the combo is rebuilt and
        /// nothing is applied.
        /// </summary>
        private void ApplySpaceBoxSelection()
        {
            if (_spaceBoxComboGuard.IsActive)
            {
                return;
            }

            if (_core == null || !_core.IsFileOpened || VIZCtrl == null)
            {
                return;
            }

            var item = _cmbSpaceBox.SelectedItem as SpaceBoxComboItem;
            if (item == null)
            {
                return;
            }

            float minX, minY, minZ, maxX, maxY, maxZ;

            if (item.IsSelectionBox)
            {
                var space = item.SelectionSpace;
                // The Contains check catches a space that was removed after the combo was filled.
                if (space == null || !_core.SpaceManager.Spaces.Contains(space))
                {
                    // The rebuild runs under the guard, so any selection change it makes returns
                    // early here instead of recursing.
                    PopulateSpaceBoxCombo();
                    return;
                }

                var bb = space.BoundingBox;
                minX = bb.Min.X;
                minY = bb.Min.Y;
                minZ = bb.Min.Z;
                maxX = bb.Max.X;
                maxY = bb.Max.Y;
                maxZ = bb.Max.Z;
            }
            else
            {
                var section = VIZCtrl.Section.FromID(item.SectionID);
                var bb = section?.BoundBox;
                if (bb == null)
                {
                    PopulateSpaceBoxCombo();
                    return;
                }

                minX = bb.MinX;
                minY = bb.MinY;
                minZ = bb.MinZ;
                maxX = bb.MaxX;
                maxY = bb.MaxY;
                maxZ = bb.MaxZ;
            }

            TryApplyBoxToInputs(minX, minY, minZ, maxX, maxY, maxZ);
        }

        /// <summary>
        /// Returns false and changes nothing if any coordinate is NaN or infinite. Otherwise all
        /// six values are clamped and the bounding-box filter is turned on. The range of _spinMinX
        /// is used for every axis. Example: with Minimum -1000000, an input minX of -2500000
        /// becomes -1000000.
        /// </summary>
        private bool TryApplyBoxToInputs(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
        {
            if (!IsFiniteValue(minX) || !IsFiniteValue(minY) || !IsFiniteValue(minZ) ||
                !IsFiniteValue(maxX) || !IsFiniteValue(maxY) || !IsFiniteValue(maxZ))
            {
                return false;
            }

            var bound = (float)_spinMinX.Minimum;
            var max = (float)_spinMinX.Maximum;
            var bbox = new BoundingBox3(
                new Vector3(ClampValue(minX, bound, max), ClampValue(minY, bound, max), ClampValue(minZ, bound, max)),
                new Vector3(ClampValue(maxX, bound, max), ClampValue(maxY, bound, max), ClampValue(maxZ, bound, max)));

            SetBoundingBox(bbox);
            _ckUseBoundingBox.Checked = true;
            return true;
        }

        /// <summary>
        /// Lets other code open the dialog with a box already filled in. The tab switches to the
        /// space page only when the box was accepted.
        /// </summary>
        internal void PresetSpaceBox(BoundingBox3 bbox)
        {
            if (!TryApplyBoxToInputs(bbox.Min.X, bbox.Min.Y, bbox.Min.Z, bbox.Max.X, bbox.Max.Y, bbox.Max.Z))
                return;
            _tabSearchOptions.SelectedTab = _tabSpace;
        }

        private static bool IsFiniteValue(float value)
        {
            return !float.IsNaN(value) && !float.IsInfinity(value);
        }

        /// <summary>
        /// A NaN value fails both comparisons and would pass through unchanged; TryApplyBoxToInputs
        /// rejects NaN before calling this.
        /// </summary>
        private static float ClampValue(float value, float min, float max)
        {
            if (value < min)
            {
                return min;
            }

            if (value > max)
            {
                return max;
            }

            return value;
        }

        /// <summary>
        /// The combo is cleared under the guard so that losing the selection does not apply a box.
        /// </summary>
        private void ResetSpaceBoxCombo()
        {
            using (_spaceBoxComboGuard.Begin())
            {
                _cmbSpaceBox.Items.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the chip panel. It disposes the old children, then adds one chip for each
        /// active condition group in a fixed order. If no group is active, it shows a grey "no
        /// conditions" label instead. Layout is suspended until the end so the panel arranges
        /// itself once.
        /// </summary>
        private void UpdateConditionSummary()
        {
            if (_conditionChipPanel == null)
            {
                return;
            }

            _conditionChipPanel.SuspendLayout();
            // The children are copied to a list first, because disposing a child removes it from
            // Controls and would change the collection while it is being enumerated.
            foreach (Control child in _conditionChipPanel.Controls.Cast<Control>().ToList())
            {
                child.Dispose();
            }
            _conditionChipPanel.Controls.Clear();

            AddNodeNameChip();
            AddNodeTypeChip();
            AddSelectionChip();
            AddStateChip();
            AddNodeLevelChip();
            AddAttributeChip();
            AddSpaceChip();

            if (_conditionChipPanel.Controls.Count == 0)
            {
                var label = new Label()
                {
                    AutoSize = true,
                    Text = LanguageManager.GetString("T0674", "조건 없음"),
                    Margin = new Padding(4, 6, 0, 0),
                    ForeColor = SystemColors.GrayText
                };
                _conditionChipPanel.Controls.Add(label);
            }

            _conditionChipPanel.ResumeLayout();
        }

        private void AddNodeNameChip()
        {
            var text = (_txtNodeName.Text ?? string.Empty).Trim();
            if (text.Length == 0)
            {
                return;
            }

            // The AND/OR label appears only when the text contains '|' and the mode is not index
            // 2. Logic index 1 means AND; any other index means OR.
            bool multiKeyword = text.IndexOf('|') >= 0 && _cmbNodeNameMode.SelectedIndex != 2;
            var logic = _cmbNodeNameLogical.SelectedIndex == 1 ? "AND" : "OR";
            var label = multiKeyword ? $"Name {logic}: " : "Name: ";
            AddConditionChip(
                label + text,
                Color.FromArgb(228, 242, 255),
                Color.FromArgb(24, 82, 137),
                () => { _txtNodeName.Text = string.Empty; });
        }

        private void AddNodeTypeChip()
        {
            if (IsDefaultNodeType())
            {
                return;
            }

            AddConditionChip(
                "Type: " + GetSelectedNodeTypesText(),
                Color.FromArgb(237, 246, 230),
                Color.FromArgb(56, 107, 38),
                ResetDefaultNodeType);
        }

        /// <summary>
        /// The default is Assembly and Part checked with the other three types unchecked. Any other
        /// combination produces a Type chip.
        /// </summary>
        private bool IsDefaultNodeType()
        {
            return _ckTypeAssembly.Checked &&
                _ckTypePart.Checked &&
                !_ckTypeBody.Checked &&
                !_ckTypeBodySet.Checked &&
                !_ckTypeFace.Checked;
        }

        private string GetSelectedNodeTypesText()
        {
            var values = new List<string>();
            if (_ckTypeAssembly.Checked)
                values.Add("Assembly");
            if (_ckTypePart.Checked)
                values.Add("Part");
            if (_ckTypeBody.Checked)
                values.Add("Body");
            if (_ckTypeBodySet.Checked)
                values.Add("BodySet");
            if (_ckTypeFace.Checked)
                values.Add("Face");

            // When no type is checked, the chip shows the localized "none" text instead of an
            // empty list.
            return values.Count == 0 ? LanguageManager.GetString("T0698", "없음") : string.Join(", ", values);
        }

        private void ResetDefaultNodeType()
        {
            _ckTypeAssembly.Checked = true;
            _ckTypePart.Checked = true;
            _ckTypeBody.Checked = false;
            _ckTypeBodySet.Checked = false;
            _ckTypeFace.Checked = false;
        }

        private void AddSelectionChip()
        {
            var values = new List<string>();
            if (_ckSelDeselected.Checked)
                values.Add(LanguageManager.GetString("T0627", "미선택"));
            if (_ckSelDirect.Checked)
                values.Add(LanguageManager.GetString("T0628", "직접"));
            if (_ckSelIndirect.Checked)
                values.Add(LanguageManager.GetString("T0629", "간접"));
            if (_ckSelLocked.Checked)
                values.Add(LanguageManager.GetString("T0630", "잠금"));

            if (values.Count == 0)
            {
                return;
            }

            AddConditionChip(
                "Selection: " + string.Join(", ", values),
                Color.FromArgb(245, 237, 255),
                Color.FromArgb(91, 58, 137),
                () =>
                {
                    _ckSelDeselected.Checked = false;
                    _ckSelDirect.Checked = false;
                    _ckSelIndirect.Checked = false;
                    _ckSelLocked.Checked = false;
                });
        }

        private void AddStateChip()
        {
            var values = new List<string>();
            // Index 0 in each state combo means no filter. Indices 1, 2 and (for visibility) 3 map
            // to the short text shown on the chip.
            if (_cmbVisible.SelectedIndex == 1)
                values.Add("Visible=Y");
            else if (_cmbVisible.SelectedIndex == 2)
                values.Add("Visible=N");
            else if (_cmbVisible.SelectedIndex == 3)
                values.Add("Visible=Rendered");
            if (_cmbLeaf.SelectedIndex == 1)
                values.Add("Leaf=Y");
            else if (_cmbLeaf.SelectedIndex == 2)
                values.Add("Leaf=N");
            if (_cmbHasAttributes.SelectedIndex == 1)
                values.Add("Attr=Y");
            else if (_cmbHasAttributes.SelectedIndex == 2)
                values.Add("Attr=N");
            if (_cmbOverrideIgnored.SelectedIndex == 1)
                values.Add("ColorIgnored=Y");
            else if (_cmbOverrideIgnored.SelectedIndex == 2)
                values.Add("ColorIgnored=N");

            if (values.Count == 0)
            {
                return;
            }

            AddConditionChip(
                "State: " + string.Join(", ", values),
                Color.FromArgb(255, 245, 224),
                Color.FromArgb(131, 83, 18),
                () =>
                {
                    _cmbVisible.SelectedIndex = 0;
                    _cmbLeaf.SelectedIndex = 0;
                    _cmbHasAttributes.SelectedIndex = 0;
                    _cmbOverrideIgnored.SelectedIndex = 0;
                });
        }

        private void AddNodeLevelChip()
        {
            if (!_ckNodeLevel.Checked)
            {
                return;
            }

            AddConditionChip(
                "Level: " + _spinNodeLevel.Value.ToString("0"),
                Color.FromArgb(232, 247, 244),
                Color.FromArgb(20, 104, 93),
                () => { _ckNodeLevel.Checked = false; });
        }

        private void AddAttributeChip()
        {
            // Only active rows are counted. Clearing the chip leaves one default attribute
            // condition rather than an empty list.
            var activeCount = _attributeConditions.Count(r => r.IsActive);
            if (activeCount == 0)
            {
                return;
            }

            // Here index 1 means OR and the default is AND, the reverse of the node-name logic
            // combo.
            var logic = _cmbAttributeLogical.SelectedIndex == 1 ? "OR" : "AND";
            AddConditionChip(
                $"Attr: {activeCount} ({logic})",
                Color.FromArgb(255, 239, 239),
                Color.FromArgb(142, 56, 56),
                () =>
                {
                    _attributeConditions.Clear();
                    AddDefaultAttributeCondition();
                });
        }

        /// <summary>
        /// The chip appears whenever the bounding-box filter is on, even with no relation checked;
        /// in that case it shows the "no relation" text.
        /// </summary>
        private void AddSpaceChip()
        {
            if (!_ckUseBoundingBox.Checked)
            {
                return;
            }

            var values = new List<string>();
            if (_ckBoundingDisjoint.Checked)
                values.Add("Disjoint");
            if (_ckBoundingTouch.Checked)
                values.Add("Touch");
            if (_ckBoundingEqual.Checked)
                values.Add("Equal");
            if (_ckBoundingContain.Checked)
                values.Add("Contain");
            if (_ckBoundingWithin.Checked)
                values.Add("Within");
            if (_ckBoundingOverlap.Checked)
                values.Add("Overlap");

            var text = values.Count == 0
                ? LanguageManager.GetString("T0697", "관계 없음")
                : string.Join(", ", values);

            AddConditionChip(
                $"BBox: {text}",
                Color.FromArgb(232, 239, 255),
                Color.FromArgb(43, 69, 142),
                () => { _ckUseBoundingBox.Checked = false; });
        }

        /// <summary>
        /// Builds a flat chip button ending in "×", with a border drawn 10% darker than its
        /// background.
        /// </summary>
        private void AddConditionChip(string text, Color backColor, Color foreColor, Action clearAction)
        {
            var button = new Button()
            {
                Text = $"{text}  ×",
                AutoSize = true,
                Height = 24,
                FlatStyle = FlatStyle.Flat,
                BackColor = backColor,
                ForeColor = foreColor,
                Margin = new Padding(0, 2, 5, 2),
                Cursor = Cursors.Hand,
                UseVisualStyleBackColor = false
            };
            button.FlatAppearance.BorderColor = ControlPaint.Dark(backColor, 0.10F);
            button.FlatAppearance.BorderSize = 1;
            // UpdateConditionSummary disposes this very button as it rebuilds the panel, and the
            // handler does nothing after that call.
            button.Click += (s, e) =>
            {
                clearAction();
                UpdateConditionSummary();
            };
            _conditionChipPanel.Controls.Add(button);
        }

        /// <summary>
        /// Empties the results and _resultData, resets progress to 0 and shows the ready status.
        /// The list size drops to 0 before _results is cleared.
        /// </summary>
        private void ClearResults()
        {
            _resultData = null;
            _lvResult.BeginUpdate();
            try
            {
                _lvResult.VirtualListSize = 0;
                _results.Clear();
            }
            finally
            {
                _lvResult.EndUpdate();
            }
            _progressQuery.Value = 0;
            SetStatus(LanguageManager.GetString("T0670", "준비"));
        }

        /// <summary>
        /// Restores every search criterion to its default. The spatial relations Contain, Within
        /// and Overlap are left on, and the type checks return to Assembly plus Part. The summary
        /// is rebuilt once, at the end.
        /// </summary>
        private void ResetSearchCriteria()
        {
            _txtNodeName.Text = string.Empty;
            _cmbNodeNameMode.SelectedIndex = 0;
            _cmbNodeNameLogical.SelectedIndex = 0;
            _ckNodeNameCase.Checked = false;
            ResetDefaultNodeType();
            _ckSelDeselected.Checked = false;
            _ckSelDirect.Checked = false;
            _ckSelIndirect.Checked = false;
            _ckSelLocked.Checked = false;
            _cmbVisible.SelectedIndex = 0;
            _cmbLeaf.SelectedIndex = 0;
            _cmbHasAttributes.SelectedIndex = 0;
            _cmbOverrideIgnored.SelectedIndex = 0;
            _ckNodeLevel.Checked = false;
            _spinNodeLevel.Value = 0;
            _attributeConditions.Clear();
            AddDefaultAttributeCondition();
            _cmbAttributeLogical.SelectedIndex = 0;
            _ckUseBoundingBox.Checked = false;
            _ckRawBoundingBox.Checked = false;
            ResetSpaceBoxCombo();
            _ckBoundingDisjoint.Checked = false;
            _ckBoundingTouch.Checked = false;
            _ckBoundingEqual.Checked = false;
            _ckBoundingContain.Checked = true;
            _ckBoundingWithin.Checked = true;
            _ckBoundingOverlap.Checked = true;
            UpdateConditionSummary();
        }

        /// <summary>
        /// Does nothing on a disposed form. From another thread the action is posted asynchronously
        /// with BeginInvoke, so it may run later.
        /// </summary>
        private void RunOnUiThread(Action action)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => action()));
            }
            else
            {
                action();
            }
        }

        private void SetStatus(string text)
        {
            if (_labelStatus != null)
            {
                _labelStatus.Text = text;
            }
        }

        /// <summary>
        /// Returns null for null, empty or whitespace-only text, and the trimmed text otherwise;
        /// for example "  ab " becomes "ab".
        /// </summary>
        private static string Normalize(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }

        /// <summary>
        /// Each unsubscription sits in its own try with an empty catch, so a failure in the first
        /// does not skip the second.
        /// </summary>
        private void UnsubscribeCoreEvents()
        {
            if (_core == null)
            {
                return;
            }

            try
            {
                _core.Scene.QueryProgressChanged -= QueryProgressChanged;
                _core.Scene.QueryCompleted -= QueryCompleted;
            }
            catch
            {
            }

            try
            {
                if (VIZCtrl != null && VIZCtrl.CoreCtrl != null && VIZCtrl.CoreCtrl.Model != null)
                {
                    VIZCtrl.Model.OnIModelClosedEvent -= Model_OnModelClosed;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the model closes. It clears the results and criteria, removes the section and
        /// empties the attribute category and name lists. IsDisposed is checked again inside the
        /// posted action, because the form can be disposed before that action runs.
        /// </summary>
        private void Model_OnModelClosed(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (IsDisposed)
                {
                    return;
                }

                ClearResults();
                ResetSearchCriteria();

                // The section is removed inside an empty catch so a failure there does not stop
                // the cleanup. Section is set to null afterwards in every case.
                try
                {
                    VIZCtrl.SetToolbarSectionShowPlane(false);
                    VIZCtrl.Section.Delete(Section);
                }
                catch
                {
                }

                Section = null;

                if (_colAttrCategory != null)
                {
                    _colAttrCategory.Items.Clear();
                }

                if (_colAttrName != null)
                {
                    _colAttrName.Items.Clear();
                }
            });
        }

        /// <summary>
        /// Disposes only the designer components before the base form. Event unsubscription is
        /// handled separately, by UnsubscribeCoreEvents.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

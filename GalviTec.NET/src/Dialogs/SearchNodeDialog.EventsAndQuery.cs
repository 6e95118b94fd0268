/*
 * Wires the Search Node dialog's controls and turns their settings into a QueryCondition that is
 * handed to _core.Scene.QueryAsync. The search path runs from the Search button (or Enter in the
 * name box) through ExecuteSearch, which commits any open grid edit and then calls
 * TryBuildQueryCondition. That method applies the name, node type, selection state, tri-state
 * filters, node level, attribute rows and bounding box in that order, and stops at the first
 * error. The attribute grid edits the shared _attributeConditions list, where rows switch
 * themselves on when the user types input unless the user has switched them off. Result-list
 * selection changes are merged through ScheduleProcessSelectedRows so that one batch of changes
 * triggers a single ProcessSelectedRows call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalviTec;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Interop;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs {
    /// <summary>
    /// Search Node 다이얼로그 - 노드 검색 조건 입력 및 결과 리스트
    /// </summary>
    internal partial class SearchNodeDialog : Form {
        /// <summary>
        /// Builds the result list's right-click menu. The items are kept in fields so the Opening
        /// handler can enable or disable them each time the menu opens. Show, Hide, Hide Others,
        /// Copy Name and Delete act on the selected result rows, while Show All and Hide All act on
        /// every Object3D kind no matter what is selected.
        /// </summary>
        private void ConfigureResultContextMenu() {
            _miSelectAll = new ToolStripMenuItem(Resources.Selection_SelectAll_16x16);
            _miShow = new ToolStripMenuItem(Resources.Command_Show_16x16);
            _miHide = new ToolStripMenuItem(Resources.Visibility_HideSelected_16x16);
            _miHideOthers = new ToolStripMenuItem(Resources.Visibility_Hide_16x16);
            _miShowAll = new ToolStripMenuItem(Resources.Visibility_ShowAll_16x16);
            _miHideAll = new ToolStripMenuItem(Resources.Visibility_Hide_16x16);
            _miCopyName = new ToolStripMenuItem(Resources.Copy_16x16);
            _miDelete = new ToolStripMenuItem(Resources.Command_DeleteSelected_16x16);

            _miSelectAll.Click += SelectAllResults;
            _miShow.Click += (s, e) => ShowSelectedResultNodes(true);
            _miHide.Click += (s, e) => ShowSelectedResultNodes(false);
            _miHideOthers.Click += (s, e) => HideUnselectedResultNodes();
            // Because of the null-conditional chain, the click does nothing if VIZCtrl, CoreCtrl
            // or Object3D is null.
            _miShowAll.Click += (s, e) => VIZCtrl?.CoreCtrl?.Object3D?.Show(Object3DKind.ALL, true);
            _miHideAll.Click += (s, e) => VIZCtrl?.CoreCtrl?.Object3D?.Show(Object3DKind.ALL, false);
            _miCopyName.Click += (s, e) => CopySelectedResultNodeNames();
            _miDelete.Click += (s, e) => DeleteSelectedResultNodes();

            _resultContextMenu = new ContextMenuStrip();
            _resultContextMenu.Items.AddRange(new ToolStripItem[] {
                _miSelectAll,
                new ToolStripSeparator(),
                _miShow,
                _miHide,
                new ToolStripSeparator(),
                _miHideOthers,
                new ToolStripSeparator(),
                _miShowAll,
                _miHideAll,
                new ToolStripSeparator(),
                _miCopyName,
                new ToolStripSeparator(),
                _miDelete
            });
            // With no results the menu is cancelled and never appears. Otherwise the items that
            // need rows stay disabled until at least one index is selected.
            _resultContextMenu.Opening += (s, e) => {
                if (_results.Count == 0) {
                    e.Cancel = true;
                    return;
                }
                bool hasSelection = _lvResult.SelectedIndices.Count > 0;
                _miSelectAll.Enabled = true;
                _miShow.Enabled = hasSelection;
                _miHide.Enabled = hasSelection;
                _miHideOthers.Enabled = hasSelection;
                _miShowAll.Enabled = true;
                _miHideAll.Enabled = true;
                _miCopyName.Enabled = hasSelection;
                _miDelete.Enabled = hasSelection;
            };
            _lvResult.ContextMenuStrip = _resultContextMenu;
        }

        /// <summary>
        /// In virtual mode the ListView asks for each row it displays. An index outside _results
        /// leaves e.Item unset. A NodeType of 0 shows as "ASS'Y", and any other value shows as its
        /// ToString text.
        /// </summary>
        private void LvResult_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e) {
            if (e.ItemIndex < 0 || e.ItemIndex >= _results.Count) {
                return;
            }
            var row = _results[e.ItemIndex];
            string typeText = row.NodeType == 0 ? "ASS'Y" : row.NodeType.ToString();
            e.Item = new ListViewItem(new[] { row.NodeName, typeText });
            // The Tag carries the source result row, so the row can be read back from the
            // ListViewItem.
            e.Item.Tag = row;
        }

        /// <summary>
        /// Fills the Category and Name dropdown columns from the open scene. Each list is
        /// de-duplicated and sorted with the default string comparer before it replaces the old
        /// items. Each fetch has its own try block, so a failure in the categories still lets the
        /// names load. On an exception or a null list, the previous items remain.
        /// </summary>
        private void LoadAttributeMetadata() {
            if (_core == null || !_core.IsFileOpened) {
                return;
            }
            try {
                var categories = _core.Scene.GetNodeAttributeCategories();
                if (categories != null) {
                    var combined = categories.Distinct().OrderBy(x => x);
                    object[] items = combined.ToArray();
                    _colAttrCategory.Items.Clear();
                    _colAttrCategory.Items.AddRange(items);
                }
            } catch { }
            try {
                var names = _core.Scene.GetNodeAttributeNames();
                if (names != null) {
                    var combined = names.Distinct().OrderBy(x => x);
                    object[] items = combined.ToArray();
                    _colAttrName.Items.Clear();
                    _colAttrName.Items.AddRange(items);
                }
            } catch { }
        }

        /// <summary>
        /// The new row is inactive and uses the Match operator with no text, so
        /// HasAttributeConditionInput sees it as empty. It therefore stays inactive until the user
        /// enters something.
        /// </summary>
        private void AddDefaultAttributeCondition() {
            _attributeConditions.Add(new AttributeConditionRow {
                IsActive = false,
                Operator = NodeAttributeQueryConditionOperator.Match
            });
        }

        /// <summary>
        /// Subscribes every dialog handler once. Several handlers pass true to ProcessSelectedRows
        /// so that a display-option change reapplies highlighting without treating it as a new
        /// selection.
        /// </summary>
        private void WireEvents() {
            _pnlHeader.Resize += (s, e) => LayoutHeaderControls();
            _txtNodeName.KeyDown += (s, e) => {
                // Enter goes through PerformClick, so keyboard and button searches take the same
                // ExecuteSearch path.
                if (e.KeyCode == Keys.Return) {
                    _btnSearch.PerformClick();
                    e.Handled = true;
                }
            };
            _btnSearch.Click += ExecuteSearch;
            _btnClear.Click += (s, e) => { ResetSearchCriteria(); ClearResults(); };
            _btnSaveSet.Click += (s, e) => SaveCurrentSearchSet();
            _btnSearchSets.Click += (s, e) => ShowSearchSetList();
            _btnAddAttr.Click += (s, e) => AddDefaultAttributeCondition();
            _btnRemoveAttr.Click += (s, e) => RemoveFocusedAttributeCondition();
            _btnSetSceneBoundingBox.Click += (s, e) => SetSceneBoundingBox();
            _btnSelectBoundingBox.Click += SelectBoundingBoxFromView;
            _cmbSpaceBox.DropDown += (s, e) => PopulateSpaceBoxCombo();
            _cmbSpaceBox.SelectedIndexChanged += (s, e) => ApplySpaceBoxSelection();
            _btnSelectAll.Click += SelectAllResults;
            _btnUnselect.Click += UnselectResults;
            _cmbNodeNameMode.SelectedIndexChanged += (s, e) => UpdateNodeNameLogicalAvailability();
            _ckXray.CheckedChanged += (s, e) => { UpdateHighlightColorModeAvailability(); ProcessSelectedRows(true); };
            _ckSelectObject.CheckedChanged += (s, e) => ProcessSelectedRows(true);
            _ckNodeLevel.CheckedChanged += (s, e) => UpdateNodeLevelAvailability();
            // Checking Body first turns on body loading in the model if it is off and refreshes
            // the tree, then reloads the attribute dropdown lists. Unchecking does nothing here.
            _ckTypeBody.CheckedChanged += (s, e) => {
                if (_ckTypeBody.Checked) {
                    if (!VIZCtrl.Model.EnableBody) {
                        // 쿼리 시 항상 ModelNode를 통해 검색하면 노말스탯이 False 인 바디를 불러오지 못한다.
                        VIZCtrl.Model.EnableBody = true;
                        VIZCtrl.ModelTreeCtrl.Refresh();
                    }
                    LoadAttributeMetadata();
                }
            };
            _cmbHighlightColorMode.SelectedIndexChanged += (s, e) => ProcessSelectedRows(true);
            _cmbSelectionObjectType.SelectedIndexChanged += (s, e) => ProcessSelectedRows(true);
            _ckShowAdvanced.CheckedChanged += (s, e) => SetAttributeAdvancedColumnsVisible(_ckShowAdvanced.Checked);

            _ckTopMost.CheckedChanged += (s, e) => TopMost = _ckTopMost.Checked;
            // Drops every typed character except digits and Backspace.
            textBoxMargine.KeyPress += (s, e) => {
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back)) e.Handled = true;
            };
            _dgvAttributes.CellValueChanged += DgvAttributes_CellValueChanged;
            // Delete removes the focused condition row. Ctrl+V is marked handled only when a
            // multi-line paste actually happened; otherwise the grid's normal paste runs.
            _dgvAttributes.KeyDown += (s, e) => {
                if (e.KeyCode == Keys.Delete) {
                    RemoveFocusedAttributeCondition();
                } else if (e.Control && e.KeyCode == Keys.V && TryPasteMultiLineValues()) {
                    e.Handled = true;
                }
            };
            _dgvAttributes.EditingControlShowing += DgvAttributes_EditingControlShowing;
            // Commits the edit as soon as the cell becomes dirty, so checkbox and combo cells
            // raise CellValueChanged right away instead of waiting until focus leaves the cell.
            _dgvAttributes.CurrentCellDirtyStateChanged += (s, e) => {
                if (_dgvAttributes.IsCurrentCellDirty) {
                    _dgvAttributes.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };

            // In virtual mode a range selection can raise both events. Sending both to the
            // scheduler merges them into one ProcessSelectedRows call.
            _lvResult.SelectedIndexChanged += (s, e) => ScheduleProcessSelectedRows(ignoreFlyToObject: false);
            _lvResult.VirtualItemsSelectionRangeChanged += (s, e) => ScheduleProcessSelectedRows(ignoreFlyToObject: false);
        }

        /// <summary>
        /// ProcessSelectedRows 실행을 예약한다 (중복 요청 시 1회만 실행)
        /// </summary>
        private void ScheduleProcessSelectedRows(bool ignoreFlyToObject) {
            // While the bulk-select guard is active, requests are dropped entirely, not postponed.
            if (_bulkSelectGuard.IsActive) {
                return;
            }
            // Only the first request before the posted callback runs is queued. Later requests in
            // that window are ignored, including their ignoreFlyToObject argument, so the first
            // caller's value wins.
            if (_processSelectedRowsScheduled) {
                return;
            }
            _processSelectedRowsScheduled = true;
            // BeginInvoke runs the work later on the UI thread's message queue. The flag is
            // cleared before ProcessSelectedRows so that a selection change during processing can
            // schedule again. The IsDisposed check covers the form closing before the callback
            // runs.
            BeginInvoke((MethodInvoker)(() => {
                _processSelectedRowsScheduled = false;
                if (IsDisposed) {
                    return;
                }
                ProcessSelectedRows(ignoreFlyToObject);
            }));
        }

        /// <summary>
        /// Refreshes the condition summary whenever any input changes: attribute list changes, the
        /// name text, every type, selection-state, level and bounding-box checkbox, the filter
        /// combos, and the level and bounding-box spinners.
        /// </summary>
        private void WireConditionSummaryEvents() {
            _attributeConditions.ListChanged += (s, e) => UpdateConditionSummary();
            _txtNodeName.TextChanged += (s, e) => UpdateConditionSummary();
            CheckBox[] nodeTypeChecks = new[] { _ckTypeAssembly, _ckTypePart, _ckTypeBody, _ckTypeBodySet, _ckTypeFace, _ckSelDeselected, _ckSelDirect, _ckSelIndirect, _ckSelLocked, _ckNodeLevel, _ckUseBoundingBox, _ckRawBoundingBox, _ckBoundingDisjoint, _ckBoundingTouch, _ckBoundingEqual, _ckBoundingContain, _ckBoundingWithin, _ckBoundingOverlap };
            foreach (CheckBox chk in nodeTypeChecks) {
                chk.CheckedChanged += (s, e) => UpdateConditionSummary();
            }
            ComboBox[] combos = new[] { _cmbNodeNameMode, _cmbNodeNameLogical, _cmbVisible, _cmbLeaf, _cmbHasAttributes, _cmbOverrideIgnored, _cmbAttributeLogical };
            foreach (var combo in combos) {
                combo.SelectedIndexChanged += (s, e) => UpdateConditionSummary();
            }
            _spinNodeLevel.ValueChanged += (s, e) => UpdateConditionSummary();
            _spinMinX.ValueChanged += (s, e) => UpdateConditionSummary();
            _spinMinY.ValueChanged += (s, e) => UpdateConditionSummary();
            _spinMinZ.ValueChanged += (s, e) => UpdateConditionSummary();
            _spinMaxX.ValueChanged += (s, e) => UpdateConditionSummary();
            _spinMaxY.ValueChanged += (s, e) => UpdateConditionSummary();
            _spinMaxZ.ValueChanged += (s, e) => UpdateConditionSummary();
        }

        /// <summary>
        /// Ignores the header row (-1) and any grid row beyond the list, such as the new-row
        /// placeholder. An edit to the IsActive column records whether the user deliberately turned
        /// the row off. An edit to any other column may turn the row on. A column index of -1
        /// counts as a non-IsActive column.
        /// </summary>
        private void DgvAttributes_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0 || e.RowIndex >= _attributeConditions.Count) {
                return;
            }

            bool isActiveColumn = e.ColumnIndex >= 0 && _dgvAttributes.Columns[e.ColumnIndex].DataPropertyName == nameof(AttributeConditionRow.IsActive);
            if (isActiveColumn) {
                UpdateAttributeAutoActivationSuppression(e.RowIndex);
            } else {
                AutoActivateAttributeCondition(e.RowIndex);
            }
            UpdateConditionSummary();
        }

        /// <summary>
        /// Skipped while AutoActivateAttributeCondition is setting IsActive, so a programmatic
        /// activation is never read as a user choice.
        /// </summary>
        private void UpdateAttributeAutoActivationSuppression(int rowIndex) {
            if (_autoActivateAttributeGuard.IsActive) {
                return;
            }

            var row = _attributeConditions[rowIndex];
            if (row == null) {
                return;
            }

            // Unchecking a row that has input marks it as suppressed, so later edits no longer
            // re-check it. Example: a row with Name "Material" is unchecked, giving suppressed
            // true; editing its Value then leaves it inactive. Checking the row again, or
            // unchecking an empty row, clears the mark.
            row.IsAutoActivationSuppressed = !row.IsActive && HasAttributeConditionInput(row);
        }

        /// <summary>
        /// Activates the row only if it is inactive, not suppressed and has input. The guard keeps
        /// UpdateAttributeAutoActivationSuppression from reacting to this change, and InvalidateRow
        /// redraws the checkbox because the data object changed outside the grid.
        /// </summary>
        private void AutoActivateAttributeCondition(int rowIndex) {
            var row = _attributeConditions[rowIndex];
            if (row == null || row.IsActive || row.IsAutoActivationSuppressed || !HasAttributeConditionInput(row)) {
                return;
            }

            using (_autoActivateAttributeGuard.Begin()) {
                row.IsActive = true;
                _dgvAttributes.InvalidateRow(rowIndex);
            }
        }

        /// <summary>
        /// A row counts as having input if Category, Name or Value holds non-whitespace text, or if
        /// its operator differs from Match.
        /// </summary>
        private static bool HasAttributeConditionInput(AttributeConditionRow row) {
            return !string.IsNullOrWhiteSpace(row.Category) ||
                   !string.IsNullOrWhiteSpace(row.Name) ||
                   !string.IsNullOrWhiteSpace(row.Value) ||
                   row.Operator != NodeAttributeQueryConditionOperator.Match;
        }

        /// <summary>
        /// Removes the row that holds the current cell. If that was the last row, a blank default
        /// row is added, so the grid always has at least one row.
        /// </summary>
        private void RemoveFocusedAttributeCondition() {
            if (_dgvAttributes.CurrentRow == null) {
                return;
            }

            int idx = _dgvAttributes.CurrentRow.Index;
            if (idx >= 0 && idx < _attributeConditions.Count) {
                _attributeConditions.RemoveAt(idx);
                if (_attributeConditions.Count == 0) {
                    AddDefaultAttributeCondition();
                }
            }
        }

        /// <summary>
        /// The grid reuses one TextBox editing control across cells. The handler is therefore
        /// always removed first and added back only for the Value column, which avoids duplicate
        /// subscriptions and keeps paste interception out of other columns.
        /// </summary>
        private void DgvAttributes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (!(e.Control is TextBox txt)) {
                return;
            }
            txt.KeyDown -= AttributeValueEditingControl_KeyDown;
            if (_dgvAttributes.CurrentCell != null && _dgvAttributes.CurrentCell.OwningColumn == _colAttrValue) {
                txt.KeyDown += AttributeValueEditingControl_KeyDown;
            }
        }

        private void AttributeValueEditingControl_KeyDown(object sender, KeyEventArgs e) {
            // Steps in only for Ctrl+V when the clipboard holds at least two non-blank lines; a
            // single-line paste falls through to the TextBox.
            if (!e.Control || e.KeyCode != Keys.V || GetMultiLineClipboardValues() == null) {
                return;
            }

            // CancelEdit throws away the editor's text and EndEdit leaves edit mode, so the editor
            // cannot write over the values that TryPasteMultiLineValues sets on the row objects.
            _dgvAttributes.CancelEdit();
            _dgvAttributes.EndEdit();
            if (TryPasteMultiLineValues()) {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Returns null if the clipboard cannot be read, is empty, or has fewer than two non-blank
        /// lines. Lines split on '\n' and are trimmed of '\r', spaces and tabs. Example: "A\r\n\r\n
        /// B \n" gives ["A", "B"].
        /// </summary>
        private static string[] GetMultiLineClipboardValues() {
            string clip;
            try {
                clip = Clipboard.GetText();
            } catch {
                return null;
            }
            if (string.IsNullOrEmpty(clip)) {
                return null;
            }

            string[] lines = clip.Split('\n')
                .Select(line => line.Trim('\r', ' ', '\t'))
                .Where(line => line.Length > 0)
                .ToArray();

            return lines.Length < 2 ? null : lines;
        }

        /// <summary>
        /// Works only when the current cell is in the Value column of an existing condition row.
        /// </summary>
        private bool TryPasteMultiLineValues() {
            DataGridViewCell cell = _dgvAttributes.CurrentCell;
            if (cell == null || cell.OwningColumn != _colAttrValue) {
                return false;
            }

            int rowIdx = cell.RowIndex;
            if (rowIdx < 0 || rowIdx >= _attributeConditions.Count) {
                return false;
            }

            string[] values = GetMultiLineClipboardValues();
            if (values == null) {
                return false;
            }

            // The first line goes into the current row, which keeps its own operator and may stay
            // inactive if it is suppressed.
            AttributeConditionRow template = _attributeConditions[rowIdx];
            template.Value = values[0];
            _dgvAttributes.InvalidateRow(rowIdx);
            AutoActivateAttributeCondition(rowIdx);
            // Sets the attribute logical combo to index 1, which ApplyAttributeConditions maps to
            // Or, so a node matching any pasted value qualifies.
            _cmbAttributeLogical.SelectedIndex = 1;

            // Each further line becomes a new row, inserted right after the previous one with the
            // template's Category and Name, the Match operator and that line as Value. Example:
            // pasting three lines on row 2 fills row 2 and inserts rows 3 and 4. Since every value
            // is non-blank, each new row counts as having input and is activated.
            int insertIndex = rowIdx + 1;
            for (int i = 1; i < values.Length; i++) {
                _attributeConditions.Insert(insertIndex, new AttributeConditionRow {
                    IsActive = false,
                    Category = template.Category,
                    Name = template.Name,
                    Operator = NodeAttributeQueryConditionOperator.Match,
                    Value = values[i]
                });
                AutoActivateAttributeCondition(insertIndex);
                insertIndex++;
            }

            UpdateConditionSummary();
            return true;
        }

        /// <summary>
        /// When the advanced columns are shown, the Value column gets a fixed width of 120 to make
        /// room for them. When they are hidden, it fills the remaining width.
        /// </summary>
        private void SetAttributeAdvancedColumnsVisible(bool visible) {
            if (visible) {
                _colAttrValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                _colAttrValue.Width = 120;
            } else {
                _colAttrValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _colAttrValue.Width = 120;
            }
            _colAttrIsValueRegex.Visible = visible;
            _colAttrIsCatCase.Visible = visible;
            _colAttrIsNameCase.Visible = visible;
            _colAttrIsValCase.Visible = visible;
        }

        /// <summary>
        /// Returns at once while a query is already running, and warns instead of searching when no
        /// model file is open.
        /// </summary>
        private void ExecuteSearch(object sender, EventArgs e) {
            if (_isQueryRunning) {
                return;
            }
            if (_core == null || !_core.IsFileOpened) {
                MessageBox.Show(LanguageManager.GetString("T0687", "검색할 모델 파일이 열려 있지 않습니다."), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Committing first makes the text of the cell being edited part of the condition.
            CommitAttributeGridEditor();
            if (!TryBuildQueryCondition(out QueryCondition condition, out string error)) {
                MessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Index 3 of the Visible combo is the Rendered mode. It is recorded here, before the
            // results are cleared, while ApplyNullableBool only passes IsVisible = true to the
            // query.
            _renderedOnlyFilter = _cmbVisible.SelectedIndex == 3; // "Rendered" 모드
            ClearResults();
            _isQueryRunning = true;
            _btnSearch.Enabled = false;
            SetStatus(LanguageManager.GetString("T0671", "검색 중"));
            // If QueryAsync throws, the running flag, button state and status are restored. When
            // it returns normally, the flag stays set and the button stays disabled after this
            // method ends.
            try {
                _core.Scene.QueryAsync(condition);
            } catch (Exception ex) {
                _isQueryRunning = false;
                _btnSearch.Enabled = true;
                SetStatus(LanguageManager.GetString("T0670", "준비"));
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CommitAttributeGridEditor() {
            if (_dgvAttributes.IsCurrentCellInEditMode) {
                _dgvAttributes.EndEdit();
            }
        }

        /// <summary>
        /// Fills a fresh condition step by step and returns false with a message at the first
        /// failing step. Selection state is set only when at least one box is checked. The node
        /// level comes from the spinner's decimal value cast to uint.
        /// </summary>
        private bool TryBuildQueryCondition(out QueryCondition condition, out string error) {
            condition = new QueryCondition();
            error = null;

            // 노드 이름
            if (!ApplyNodeNameCondition(condition, out error)) {
                return false;
            }

            // 체크된 노드 타입 OR 결합
            if (!TryGetNodeType(out QueryNodeType nodeType, out error)) {
                return false;
            }
            condition.NodeType = nodeType;

            // 체크된 선택 상태 OR 결합
            if (TryGetSelectionState(out QueryNodeSelectionState selectionState)) {
                condition.SelectionState = selectionState;
            }

            ApplyNullableBool(condition);

            // 노드 레벨 필터
            if (_ckNodeLevel.Checked) {
                condition.NodeLevel = (uint)_spinNodeLevel.Value;
            }

            // 속성 조건
            if (!ApplyAttributeConditions(condition, out error)) {
                return false;
            }

            // 바운딩 박스
            if (!ApplyBoundingBoxCondition(condition, out error)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty or whitespace-only name adds no name filter. Otherwise every mode ends up as a
        /// regular expression, so IsNodeNameRegex is always true whenever a name is given.
        /// </summary>
        private bool ApplyNodeNameCondition(QueryCondition condition, out string error) {
            error = null;
            string raw = (_txtNodeName.Text ?? string.Empty).Trim();
            if (raw.Length == 0) {
                return true;
            }

            // The combo's SelectedIndex is cast straight to MatchMode, so the combo's item order
            // must follow that enum.
            MatchMode mode = (MatchMode)_cmbNodeNameMode.SelectedIndex;
            if (mode == MatchMode.Regex) {
                // A regex typed in Regex mode is test-compiled only to report syntax errors early.
                // The text is then passed on unchanged.
                try { _ = new Regex(raw); } catch (ArgumentException rex) {
                    error = LanguageManager.GetString("T0688", "정규식 오류") + ": " + rex.Message;
                    return false;
                }
                condition.NodeName = raw;
            } else {
                if (!TryBuildNodeNameRegex(raw, mode, out string built, out error)) {
                    return false;
                }
                condition.NodeName = built;
            }
            condition.IsNodeNameRegex = true;
            condition.IsNodeNameCaseSensitive = _ckNodeNameCase.Checked;
            return true;
        }

        /// <summary>
        /// Splits the text on '|' into terms. Text made only of separators, such as " | ", gives
        /// zero terms and an error. A single term ignores the logical operator.
        /// </summary>
        private bool TryBuildNodeNameRegex(string text, MatchMode mode, out string pattern, out string error) {
            pattern = null;
            error = null;
            List<string> terms = SplitNameSearchTerms(text);
            if (terms.Count == 0) {
                error = LanguageManager.GetString("T0689", "노드 이름 검색어를 입력해야 합니다.");
                return false;
            }

            NameLogicalOperator op = (NameLogicalOperator)_cmbNodeNameLogical.SelectedIndex;
            if (terms.Count == 1) {
                pattern = BuildSingleNameRegex(terms[0], mode);
                return true;
            }

            // Exact mode with And is rejected because one name cannot equal two different terms.
            // Every other combination goes to VIZCoreBase.BuildNameRegexTerms.
            if (mode == MatchMode.Exact && op == NameLogicalOperator.And) {
                error = LanguageManager.GetString("T0690", "정확 검색에서 여러 이름을 AND로 묶을 수 없습니다.");
                return false;
            }

            pattern = VIZCoreBase.BuildNameRegexTerms(
                terms,
                exact: mode == MatchMode.Exact,
                wildcard: mode == MatchMode.Wildcard,
                joinAnd: op == NameLogicalOperator.And);
            return true;
        }

        private static string BuildSingleNameRegex(string term, MatchMode mode) {
            return VIZCoreBase.BuildNameRegexSingle(term, exact: mode == MatchMode.Exact, wildcard: mode == MatchMode.Wildcard);
        }

        /// <summary>
        /// Example: "a| |b " gives ["a", "b"], because empty and blank pieces are dropped after
        /// trimming.
        /// </summary>
        private static List<string> SplitNameSearchTerms(string text) {
            return text.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .ToList();
        }

        /// <summary>
        /// Returns if either combo does not exist yet. Index 2 of the mode combo is the regex mode,
        /// whose text is not split into terms, so the logical combo is reset to index 0 and
        /// disabled.
        /// </summary>
        private void UpdateNodeNameLogicalAvailability() {
            if (_cmbNodeNameMode == null || _cmbNodeNameLogical == null) {
                return;
            }

            bool isRegex = _cmbNodeNameMode.SelectedIndex == 2;
            if (isRegex && _cmbNodeNameLogical.SelectedIndex != 0) {
                _cmbNodeNameLogical.SelectedIndex = 0;
            }
            _cmbNodeNameLogical.Enabled = !isRegex;
        }

        /// <summary>
        /// The checked types are combined with bitwise OR. If none is checked the result is 0,
        /// which is reported as an error because a query needs at least one type.
        /// </summary>
        private bool TryGetNodeType(out QueryNodeType nodeType, out string error) {
            nodeType = 0;
            error = null;

            if (_ckTypeAssembly.Checked)
                nodeType |= QueryNodeType.Assembly;
            if (_ckTypePart.Checked)
                nodeType |= QueryNodeType.Part;
            if (_ckTypeBody.Checked)
                nodeType |= QueryNodeType.Body;
            if (_ckTypeBodySet.Checked)
                nodeType |= QueryNodeType.BodySet;
            if (_ckTypeFace.Checked)
                nodeType |= QueryNodeType.Face;
            if (nodeType == 0) {
                error = LanguageManager.GetString("T0691", "노드 타입을 하나 이상 선택해야 합니다.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when no state box is checked, so the caller leaves SelectionState at its
        /// default.
        /// </summary>
        private bool TryGetSelectionState(out QueryNodeSelectionState selectionState) {
            selectionState = 0;
            if (_ckSelDeselected.Checked) selectionState |= QueryNodeSelectionState.Deselected;
            if (_ckSelDirect.Checked) selectionState |= QueryNodeSelectionState.DirectSelected;
            if (_ckSelIndirect.Checked) selectionState |= QueryNodeSelectionState.IndirectSelected;
            return selectionState != (QueryNodeSelectionState)0;
        }

        /// <summary>
        /// Visible combo: index 1 (Visible) or 3 (Rendered) sets IsVisible to true, index 2
        /// (Hidden) sets it to false, and any other index leaves it unset.
        /// </summary>
        private void ApplyNullableBool(QueryCondition condition) {
            // Visible 필터
            if (_cmbVisible.SelectedIndex == 1 || _cmbVisible.SelectedIndex == 3)       // Visible(1) 또는 Rendered(3)
                condition.IsVisible = true;
            else if (_cmbVisible.SelectedIndex == 2)  // Hidden
                condition.IsVisible = false;

            // Leaf 필터
            SetNullableBool(_cmbLeaf, val => condition.IsLeaf = val);
            SetNullableBool(_cmbHasAttributes, val => condition.HasAttributes = val);
            SetNullableBool(_cmbOverrideIgnored, val => condition.IsOverrideColorIgnored = val);
        }
        /// <summary>
        /// Index 1 sets true and index 2 sets false. Any other index, such as 0, never calls the
        /// setter, so the property keeps its default.
        /// </summary>
        private static void SetNullableBool(ComboBox combo, Action<bool> setter) {
            if (combo.SelectedIndex == 1)       // True
                setter(true);
            else if (combo.SelectedIndex == 2)  // False
                setter(false);
        }
        /// <summary>
        /// Only active rows are used. With none active, no attribute filter is added and the
        /// logical operator is left unset. Index 1 of the logical combo means Or and any other
        /// index means And. The first invalid row aborts the whole build.
        /// </summary>
        private bool ApplyAttributeConditions(QueryCondition condition, out string error) {
            error = null;
            var activeAttrConditions = _attributeConditions.Where(r => r.IsActive).ToList();
            if (activeAttrConditions.Count == 0) {
                return true;
            }

            condition.NodeAttributeQueryConditionsLogicalOperator = _cmbAttributeLogical.SelectedIndex == 1
                ? NodeAttributeQueryConditionsLogicalOperator.Or
                : NodeAttributeQueryConditionsLogicalOperator.And;

            foreach (var row in activeAttrConditions) {
                if (!TryCreateAttributeCondition(row, out NodeAttributeQueryCondition attrCond, out error)) {
                    return false;
                }
                condition.NodeAttributeQueryConditions.Add(attrCond);
            }
            return true;
        }

        /// <summary>
        /// Category and Name go through Normalize, while Value is kept exactly as typed, with null
        /// turned into an empty string. Validation looks at the operator, name and value only,
        /// never the category.
        /// </summary>
        private bool TryCreateAttributeCondition(AttributeConditionRow row, out NodeAttributeQueryCondition condition, out string error) {
            condition = null;
            error = null;
            string cat = Normalize(row.Category);
            string nm = Normalize(row.Name);
            string val = row.Value ?? string.Empty;

            if (!ValidateAttributeCondition(row.Operator, nm, val, out error)) {
                return false;
            }

            condition = new NodeAttributeQueryCondition {
                Operator = row.Operator,
                Category = cat,
                Name = nm,
                Value = val,
                IsCategoryCaseSensitive = row.IsCategoryCaseSensitive,
                IsNameCaseSensitive = row.IsNameCaseSensitive,
                IsValueCaseSensitive = row.IsValueCaseSensitive,
                IsValueRegex = row.IsValueRegex
            };
            return true;
        }
    }

}

/*
 * Fills and edits the keyboard-shortcut and mouse input-binding pages of the settings dialog,
 * holding every change in pending state rather than applying it. Shortcut changes act on
 * PendingShortcutList. GetShortcutSetting builds that list lazily, RestoreShortcut replaces it
 * with a fresh import, and RefreshShortcutList redraws the key column from item tags. Input
 * bindings are previewed by taking the selected preset's bindings, either built-in or a loaded
 * custom preset, and laying PendingInputBindingEdits over them, keyed by (Layer, Action).
 * GetInputBindingSetting then maps that merged list onto a fixed table of rows. The preset list is
 * rebuilt and reselected while _syncingInputPreset is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : Form
    {
        /// <summary>
        /// Redraws only the key text column (sub-item 2) of rows already in the list, reading each
        /// row's Tag, so every item must carry at least three sub-items. Rows are neither added nor
        /// removed here.
        /// </summary>
        private void RefreshShortcutList()
        {
            lvShortcut.BeginUpdate();

            for (int i = 0; i < lvShortcut.Items.Count; i++)
            {
                ShortcutData data = (ShortcutData)lvShortcut.Items[i].Tag;
                // A row with a null Tag shows an empty key cell instead of throwing.
                lvShortcut.Items[i].SubItems[2].Text = data != null ? data.ToString() : "";
            }

            lvShortcut.EndUpdate();
            // Resets the editing controls after the redraw, so no stale selection stays tied to
            // the edited row.
            ClearShortcutUI();
        }

        private void btnShortcutDisable_Click(object sender, EventArgs e)
        {
            // Nothing is changed unless a shortcut is being edited, it is not read-only, and a
            // pending list exists.
            if (CloneShoartcutData == null) return;
            if (CloneShoartcutData.ReadOnly) { return; }

            if (this.PendingShortcutList == null) { return; }

            // Finds the first pending entry with the same FunctionCode. The pending list is
            // edited, not the clone, so the change is still staged until the dialog commits it.
            ShortcutData pendindData = this.PendingShortcutList.Find((x) =>
            {
                return x.FunctionCode == CloneShoartcutData.FunctionCode;
            });

            // No matching pending entry means the edit cannot be staged, so a failure box (MG0008)
            // is shown and nothing changes.
            if (pendindData == null)
            {
                MessageBox.Show
                (
                    LanguageManager.GetString("MG0008", "단축키 설정(변경)이 실패하였습니다."),
                    "GalviTec.NET",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand
                );
                return;
            }

            // Unassigning clears the key and all three modifiers, so the entry's text is whatever
            // ShortcutData shows for an empty binding.
            pendindData.Assigned = false;
            pendindData.KeyCode = Keys.None;
            pendindData.Ctrl = false;
            pendindData.Shift = false;
            pendindData.Alt = false;

            RefreshShortcutList();
        }

        private void btnShortcutRestore_Click(object sender, EventArgs e)
        {
            RestoreShortcut();
        }

        private void RestoreShortcut()
        {
            // Clears the editing controls first, so they are reset even when the early return
            // below is taken.
            ClearShortcutUI();

            // With shortcut settings missing or disabled, the pending list and list view are left
            // as they are.
            if (Setting.Shortcut == null || !Setting.Shortcut.Enable)
                { return; }

            // A new manager imports shortcuts with Import(true), and its list becomes the pending
            // list, dropping any unsaved changes.
            ShortcutManager shortcutManager = new ShortcutManager(control);
            shortcutManager.Import(true);

            this.PendingShortcutList = shortcutManager.ShortcutList;

            GetShortcutSetting();
        }

        private void GetShortcutSetting()
        {
            // Builds the pending list on first use, so later edits and redraws always have a list
            // to work on.
            if (PendingShortcutList == null) { this.BuildPendingShortcutList(); }

            lvShortcut.BeginUpdate();
            // The list view is cleared before the settings check, so a null Setting.Shortcut
            // leaves it empty.
            lvShortcut.Items.Clear();

            if (Setting.Shortcut != null)
            {
                foreach (ShortcutData scdata in this.PendingShortcutList)
                {
                    // While shortcuts are disabled, only read-only entries are listed. For
                    // example, a pending list with 3 read-only and 10 editable entries shows just
                    // the 3.
                    if (Setting.Shortcut.Enable == false && scdata.ReadOnly == false) { continue; }

                    lvShortcut.Items.Add(scdata.GetListViewItem());
                }
            }

            lvShortcut.EndUpdate();
        }

        /// <summary>
        /// True when any edit is staged or a reset of the custom preset's overrides is pending.
        /// </summary>
        private bool HasPendingInputBinding() { return this.PendingInputBindingEdits.Count > 0 || this.PendingInputBindingReset; }
        
        /// <summary>
        /// Drops both kinds of pending change together, so HasPendingInputBinding returns false
        /// afterwards.
        /// </summary>
        private void ClearPendingInputBinding()
        {
            this.PendingInputBindingEdits.Clear();
            this.PendingInputBindingReset = false;
        }
        
        /// <summary>
        /// Builds the bindings the list should show. It starts from the selected preset's bindings
        /// and overlays PendingInputBindingEdits through MergeInputBindingEdits.
        /// </summary>
        private List<InputBindingItem> BuildInputBindingEffectiveList()
        {
            List<InputBindingItem> baseList;
            InputPresetRef selected = GetSelectedPresetRef();
            // A custom preset is loaded by name. If loading fails, the built-in Default preset's
            // bindings are used instead.
            if (selected != null && !selected.IsBuiltIn)
            {
                InputPreset basePreset;
                List<InputBindingItem> overrides;
                if (!control.Input.LoadCustomPresetByName(selected.CustomName, out basePreset, out overrides))
                    baseList = control.Input.GetBindingsPreview(InputPreset.Default);
                else
                {
                    // A pending reset previews the custom preset's base with no overrides (null),
                    // so its saved overrides vanish from the preview. The reset flag has no effect
                    // on built-in presets.
                    if (this.PendingInputBindingReset)
                        baseList = control.Input.GetBindingsPreviewFor(basePreset, null);
                    else
                        baseList = control.Input.GetBindingsPreviewFor(basePreset, overrides);
                }
            }
            else
                baseList = control.Input.GetBindingsPreview(GetPreviewInputPreset());

            // For a built-in selection, or when nothing is selected, the base comes from
            // GetPreviewInputPreset, which falls back to the current preset.
            return MergeInputBindingEdits(baseList, this.PendingInputBindingEdits);
        }

        /// <summary>
        /// Overlays edits on a base list by (Layer, Action). Every base entry whose key appears in
        /// any edit is dropped, then all edits are appended. For example, base [(Global, Orbit),
        /// (Global, Pan)] with edits [(Global, Pan)'] gives [(Global, Orbit), (Global, Pan)'].
        /// </summary>
        private static List<InputBindingItem> MergeInputBindingEdits(List<InputBindingItem> baseList, List<InputBindingItem> edits)
        {
            // With no edits, the base list itself is returned, not a copy.
            if (edits == null || edits.Count == 0) { return baseList; }
            
            List<InputBindingItem> result = new List<InputBindingItem>();

            foreach (InputBindingItem b in baseList)
            {
                bool isOverrided = false;
                foreach (InputBindingItem e in edits)
                {
                    // Key matching ignores gesture, so one edit replaces every base binding for
                    // that action in that layer, even one with several gestures.
                    if (e.Layer == b.Layer && e.Action == b.Action) { isOverrided = true; break; }
                }

                if (!isOverrided) { result.Add(b); }
            }

            // Edits go after the untouched base entries, so the result's order differs from the
            // base order for overridden keys.
            foreach (InputBindingItem e in edits) { result.Add(e); }

            return result;
        }
        
        /// <summary>
        /// Stages a batch of edits, replacing any earlier staged edits with the same (Layer,
        /// Action).
        /// </summary>
        private void RegisterInputBindingEdits(List<InputBindingItem> edits)
        {
            // Replace any previously registered edit targeting the same (Layer, Action) with the new edit
            foreach (InputBindingItem edit in edits) { this.PendingInputBindingEdits.RemoveAll(x => x.Layer == edit.Layer && x.Action == edit.Action); }
            // Removal and adding are separate passes. In a single pass, a second edit in the same
            // batch with the same key would remove the first one just added. Clones are stored
            // with Source set to Custom, so the caller's items stay unchanged and the list marks
            // them as user bindings.
            foreach (InputBindingItem edit in edits) { InputBindingItem normalized = edit.Clone(); normalized.Source = InputBindingSource.Custom; this.PendingInputBindingEdits.Add(normalized); }
        }

        internal void SetPageInputBindingLanguage()
        {
            // Returns without touching any caption when no language resources are loaded, leaving
            // the designer text in place.
            if(LanguageManager.IsLoaded() == false) { return; }

            // Mouse page
            this.tpInputBinding.Text = LanguageManager.GetString("T01884", "마우스");
            this.gbInputBinding.Text = LanguageManager.GetString("T01885", "마우스 조작");
            this.gbInputPreset.Text = LanguageManager.GetString("T01940", "마우스 프리셋");
            this.chInputPresetName.Text = LanguageManager.GetString("T02003", "이름");
            this.chInputPresetBase.Text = LanguageManager.GetString("T02004", "기준");
            this.chInputPresetKind.Text = LanguageManager.GetString("T0340", "구분");
            this.btnInputPresetNew.Text = LanguageManager.GetString("T02019", "새로 만들기");
            this.btnInputPresetSave.Text = LanguageManager.GetString("T02020", "저장");
            this.btnInputPresetSaveAs.Text = LanguageManager.GetString("T02005", "다른 이름으로 저장");
            this.btnInputPresetRename.Text = LanguageManager.GetString("T02006", "이름 변경");
            this.btnInputPresetDelete.Text = LanguageManager.GetString("T02007", "삭제");
            this.btnInputPresetImport.Text = LanguageManager.GetString("T0344-10", "가져오기");
            this.btnInputPresetExport.Text = LanguageManager.GetString("T0344-11", "내보내기");
            // Rebuilds the preset rows, because their name and kind columns are localized strings
            // built once per rebuild.
            BuildInputPresetRows();
            
            this.chInputBindingLayer.Text = LanguageManager.GetString("T0340", "구분");        
            this.chInputBindingAction.Text = LanguageManager.GetString("T0341", "기능");
            this.chInputBindingGesture.Text = LanguageManager.GetString("T01886", "할당된 조작");
            this.chInputBindingSource.Text = LanguageManager.GetString("T01887", "출처");
            this.gbInputBindingEdit.Text = LanguageManager.GetString("T0344-1", "설정");
            this.lbInputBindingLayer.Text = LanguageManager.GetString("T0344-2", "구분");
            this.lbInputBindingAction.Text = LanguageManager.GetString("T0344-3", "기능");
            this.lbInputBindingGesture.Text = LanguageManager.GetString("T01893", "제스처");
            this.lbInputBindingSecond.Text = LanguageManager.GetString("T01894", "탭 버튼");
            this.lbInputBindingKey.Text = LanguageManager.GetString("T01895", "키");
            this.ckInputBindingCtrl.Text = LanguageManager.GetString("T0344-4", "Ctrl");
            this.ckInputBindingShift.Text = LanguageManager.GetString("T0344-5", "Shift");
            this.ckInputBindingAlt.Text = LanguageManager.GetString("T0344-6", "Alt");
            this.ckInputBindingInvert.Text = LanguageManager.GetString("T02135", "방향 반전");
            this.lbInputBindingSensitivity.Text = LanguageManager.GetString("T01770", "감도");
            this.btnInputBindingApply.Text = LanguageManager.GetString("T0344-7", "설정");
            this.btnInputBindingDisable.Text = LanguageManager.GetString("T0344-8", "해제");
            this.gbInputBindingFile.Text = LanguageManager.GetString("T02008", "초기화");
            this.btnInputBindingRestore.Text = LanguageManager.GetString("T0344-12", "원래대로");

            // Re-fill the second-button combo so its item text follows the active language.
            int preservedIndex = cbInputBindingSecond.SelectedIndex;
            // Clearing the items resets SelectedIndex to -1, which is why the index is saved
            // first.
            cbInputBindingSecond.Items.Clear();
            cbInputBindingSecond.Items.AddRange(new object[] { "Left", "Middle", "Right" });
            // The saved index is kept only if it falls within the three items just added,
            // otherwise the first item is chosen. For example, -1 becomes 0 and 1 stays 1.
            cbInputBindingSecond.SelectedIndex = (preservedIndex >= 0 && preservedIndex < 3) ? preservedIndex : 0;
        }

        /// <summary>
        /// Returns a fixed template of 31 rows: 11 global, 10 walk and 10 fly. Each carries only
        /// Layer and Action. The order here is the display order of the binding list.
        /// </summary>
        private static List<InputBindingItem> BuildInputBindingRows()
        {
            List<InputBindingItem> rows = new List<InputBindingItem>();

            InputAction[] globalActions = new InputAction[]
            {
                InputAction.PickAtCursor, InputAction.ShowContextMenu,
                InputAction.Orbit, InputAction.Pan, InputAction.ZoomDrag, InputAction.Roll, InputAction.PickInRegion,
                InputAction.CenterViewAtCursor, InputAction.FitAtCursor, InputAction.SetPivotAtCursor, InputAction.ZoomWheel,
            };
            // LookAround and Tilt appear in both the walk and fly arrays. Layer tells them apart,
            // so each gets its own row.
            InputAction[] walkActions = new InputAction[]
            {
                InputAction.WalkRate, InputAction.LookAround, InputAction.WalkElevateRate, InputAction.Tilt,
                InputAction.WalkForward, InputAction.WalkBackward, InputAction.WalkStrafeLeft, InputAction.WalkStrafeRight,
                InputAction.WalkElevateUp, InputAction.WalkElevateDown,
            };
            InputAction[] flyActions = new InputAction[]
            {
                InputAction.FlyRate, InputAction.LookAround, InputAction.FlyElevateRate, InputAction.Tilt,
                InputAction.FlyForward, InputAction.FlyBackward, InputAction.FlyStrafeLeft, InputAction.FlyStrafeRight,
                InputAction.FlyElevateUp, InputAction.FlyElevateDown,
            };

            // The layer is set from the array each action came from, not from the action itself.
            foreach (InputAction a in globalActions) { rows.Add(new InputBindingItem() { Layer = InputBindingLayer.Global, Action = a }); }
            foreach (InputAction a in walkActions) { rows.Add(new InputBindingItem() { Layer = InputBindingLayer.Walk, Action = a }); }
            foreach (InputAction a in flyActions) { rows.Add(new InputBindingItem() { Layer = InputBindingLayer.Fly, Action = a }); }

            return rows;
        }

        /// <summary>
        /// Any layer other than Walk and Fly, including Global, gets the T01890 text.
        /// </summary>
        private string GetInputBindingLayerName(InputBindingLayer layer)
        {
            switch (layer)
            {
                case InputBindingLayer.Walk: return LanguageManager.GetString("T01891", "보행");
                case InputBindingLayer.Fly: return LanguageManager.GetString("T01892", "비행");
                default: return LanguageManager.GetString("T01890", "전역");
            }
        }

        /// <summary>
        /// Walk and Fly variants of the same keyboard movement share string keys, so both rows get
        /// the same label and differ only by the layer column.
        /// </summary>
        private string GetInputBindingActionName(InputAction action)
        {
            switch (action)
            {
                case InputAction.Orbit: return LanguageManager.GetString("T01904", "회전");
                case InputAction.Pan: return LanguageManager.GetString("T01905", "화면 이동");
                case InputAction.ZoomDrag: return LanguageManager.GetString("T01906", "확대/축소 (드래그)");
                case InputAction.Roll: return LanguageManager.GetString("T01907", "화면 기울임");
                case InputAction.LookAround: return LanguageManager.GetString("T01908", "둘러보기");
                case InputAction.PickInRegion: return LanguageManager.GetString("T01909", "영역 선택");
                case InputAction.WalkRate: return LanguageManager.GetString("T01910", "이동 (드래그)");
                case InputAction.FlyRate: return LanguageManager.GetString("T01911", "이동 (드래그)");
                case InputAction.WalkElevateRate: return LanguageManager.GetString("T01912", "고도 이동 (드래그)");
                case InputAction.FlyElevateRate: return LanguageManager.GetString("T01913", "고도 이동 (드래그)");
                case InputAction.CenterViewAtCursor: return LanguageManager.GetString("T01914", "화면 중심 이동");
                case InputAction.FitAtCursor: return LanguageManager.GetString("T01915", "화면맞춤");
                case InputAction.SetPivotAtCursor: return LanguageManager.GetString("T01916", "회전 중심 설정");
                case InputAction.PickAtCursor: return LanguageManager.GetString("T01917", "클릭 선택");
                case InputAction.ShowContextMenu: return LanguageManager.GetString("T01918", "컨텍스트 메뉴");
                case InputAction.ZoomWheel: return LanguageManager.GetString("T01919", "확대/축소 (휠)");    // "Zoom (Wheel)"
                case InputAction.Tilt: return LanguageManager.GetString("T01920", "시선 기울임 (휠)");
                case InputAction.WalkForward: return LanguageManager.GetString("T01921", "전진 (키)");
                case InputAction.WalkBackward: return LanguageManager.GetString("T01922", "후진 (키)");
                case InputAction.WalkStrafeLeft: return LanguageManager.GetString("T01923", "좌측 이동 (키)");
                case InputAction.WalkStrafeRight: return LanguageManager.GetString("T01924", "우측 이동 (키)");
                case InputAction.WalkElevateUp: return LanguageManager.GetString("T01925", "상승 (키)");
                case InputAction.WalkElevateDown: return LanguageManager.GetString("T01926", "하강 (키)");
                case InputAction.FlyForward: return LanguageManager.GetString("T01921", "전진 (키)");
                case InputAction.FlyBackward: return LanguageManager.GetString("T01922", "후진 (키)");
                case InputAction.FlyStrafeLeft: return LanguageManager.GetString("T01923", "좌측 이동 (키)");
                case InputAction.FlyStrafeRight: return LanguageManager.GetString("T01924", "우측 이동 (키)");
                case InputAction.FlyElevateUp: return LanguageManager.GetString("T01925", "상승 (키)");
                case InputAction.FlyElevateDown: return LanguageManager.GetString("T01926", "하강 (키)");
                // An action with no case shows its enum name, so a new action still gets a visible
                // label.
                default: return action.ToString();
            }
        }

        private string GetInputBindingGestureName(InputGestureType gesture)
        {
            switch (gesture)
            {
                case InputGestureType.Press: return LanguageManager.GetString("T01896", "누름");
                case InputGestureType.Drag: return LanguageManager.GetString("T01897", "드래그");
                case InputGestureType.SequenceDrag: return LanguageManager.GetString("T01898", "순차 드래그");
                case InputGestureType.Click: return LanguageManager.GetString("T01899", "클릭");
                case InputGestureType.DoubleClick: return LanguageManager.GetString("T01900", "더블클릭");
                case InputGestureType.LongPress: return LanguageManager.GetString("T01901", "길게 누름");
                case InputGestureType.Wheel: return LanguageManager.GetString("T01902", "휠");
                // The default branch labels every gesture type not listed above with T01903.
                default: return LanguageManager.GetString("T01903", "키 입력");
            }
        }

        /// <summary>
        /// With no preset row selected, the preview follows the preset currently in use. Otherwise
        /// it uses the row's Preset value, which is Custom for user presets.
        /// </summary>
        private InputPreset GetPreviewInputPreset()
        {
            InputPresetRef selected = GetSelectedPresetRef();
            return selected == null ? control.Input.CurrentPreset : selected.Preset;
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the first selected item's Tag is not
        /// an InputPresetRef.
        /// </summary>
        private InputPresetRef GetSelectedPresetRef()
        {
            if (lvInputPreset.SelectedItems.Count == 0) { return null; }
            return lvInputPreset.SelectedItems[0].Tag as InputPresetRef;
        }

        /// <summary>
        /// A null on either side, including both null, is treated as no match. A built-in and a
        /// custom reference never match.
        /// </summary>
        private static bool IsSameInputPresetRef(InputPresetRef left, InputPresetRef right)
        {
            if (left == null || right == null) { return false; }
            if (left.IsBuiltIn != right.IsBuiltIn) { return false; }
            if (left.IsBuiltIn) { return left.Preset == right.Preset; }
            // Custom names compare without case under the current culture, so "Site" and "site"
            // select the same row.
            return string.Equals(left.CustomName, right.CustomName, StringComparison.CurrentCultureIgnoreCase);
        }

        private string GetInputPresetName(InputPreset preset)
        {
            // The Default preset and the fallback use localized text. The other built-in presets
            // use fixed names that are not translated.
            switch (preset)
            {
                case InputPreset.Default: return LanguageManager.GetString("T01769", "기본");
                case InputPreset.Catia: return "CATIA";
                case InputPreset.NX: return "NX";
                case InputPreset.SolidWorks: return "SolidWorks";
                case InputPreset.Inventor: return "Inventor";
                case InputPreset.Navisworks: return "Navisworks";
                case InputPreset.Aveva: return "AVEVA";
                // Custom and any unlisted value fall through to the localized user-defined label.
                default: return LanguageManager.GetString("T01931", "사용자 정의");
            }
        }

        private void BuildInputPresetRows()
        {
            // The selection is captured before the list is cleared, because clearing loses it. It
            // is restored by value comparison afterwards.
            InputPresetRef selected = GetSelectedPresetRef();
            string builtIn = LanguageManager.GetString("T02009", "내장");
            string custom = LanguageManager.GetString("T01931", "사용자 정의");
            // The flag stays raised for the whole rebuild and is lowered in the finally block even
            // if a load throws.
            _syncingInputPreset = true;
            lvInputPreset.BeginUpdate();
            try
            {
                lvInputPreset.Items.Clear();
                // Built-in presets come first, with "-" in the base column and a Tag marked
                // IsBuiltIn with an empty name.
                foreach (InputPreset preset in BuiltInInputPresets)
                {
                    ListViewItem item = new ListViewItem(new string[] { GetInputPresetName(preset), "-", builtIn });
                    item.Tag = new InputPresetRef() { Preset = preset, CustomName = string.Empty, IsBuiltIn = true };
                    lvInputPreset.Items.Add(item);
                }
                foreach (string customName in control.Input.GetCustomPresetNames())
                {
                    InputPreset basePreset;
                    List<InputBindingItem> overrides;
                    // A custom preset that fails to load still gets a row, with "-" as its base
                    // name.
                    string baseName = control.Input.LoadCustomPresetByName(customName, out basePreset, out overrides) ? GetInputPresetName(basePreset) : "-";
                    ListViewItem item = new ListViewItem(new string[] { customName, baseName, custom });
                    item.Tag = new InputPresetRef() { Preset = InputPreset.Custom, CustomName = customName, IsBuiltIn = false };
                    lvInputPreset.Items.Add(item);
                }
            }
            finally
            {
                lvInputPreset.EndUpdate();
                _syncingInputPreset = false;
            }
            // When reselection succeeds, this returns before the button update below. The update
            // runs only when no earlier selection is found again.
            if (selected != null && SelectInputPresetRow(selected)) { return; }
            UpdateInputPresetButtonState();
        }

        /// <summary>
        /// Selects, focuses and scrolls to the first row equal to target under
        /// IsSameInputPresetRef, and records it as _lastInputPresetRef. Returns false for a null
        /// target or when no row matches.
        /// </summary>
        private bool SelectInputPresetRow(InputPresetRef target)
        {
            if (target == null) { return false; }
            _syncingInputPreset = true;
            try
            {
                foreach (ListViewItem item in lvInputPreset.Items)
                {
                    InputPresetRef current = item.Tag as InputPresetRef;
                    if (!IsSameInputPresetRef(current, target)) { continue; }
                    item.Selected = true;
                    item.Focused = true;
                    item.EnsureVisible();
                    _lastInputPresetRef = current;
                    return true;
                }
            }
            finally { _syncingInputPreset = false; }
            return false;
        }

        /// <summary>
        /// New, Save and Save As need any selected preset. Rename, Delete, Export and Restore need
        /// a custom one, since built-in presets have no saved entry to change.
        /// </summary>
        private void UpdateInputPresetButtonState()
        {
            InputPresetRef selected = GetSelectedPresetRef();
            bool hasCustom = selected != null && !selected.IsBuiltIn;
            btnInputPresetNew.Enabled = (selected != null);
            btnInputPresetSave.Enabled = (selected != null);
            btnInputPresetSaveAs.Enabled = (selected != null);
            btnInputPresetRename.Enabled = hasCustom;
            btnInputPresetDelete.Enabled = hasCustom;
            btnInputPresetExport.Enabled = hasCustom;
            btnInputBindingRestore.Enabled = hasCustom;
        }

        /// <summary>
        /// Produces a base preset and the user-sourced bindings for the selected preset. With no
        /// selection it returns Default and an empty list.
        /// </summary>
        private void GetPreviewPresetContent(InputPresetRef selected, out InputPreset basePreset, out List<InputBindingItem> overrides)
        {
            basePreset = InputPreset.Default;
            overrides = new List<InputBindingItem>();
            if (selected == null) { return; }
                
            // A built-in selection uses its own enum value as the base. A custom preset that fails
            // to load keeps Default.
            if (selected.IsBuiltIn) { basePreset = selected.Preset; }
            else
            {
                // Load content from the saved custom preset so the scratch never inherits pending edits.
                InputPreset loadedBase;
                List<InputBindingItem> loadedOverrides;
                if (control.Input.LoadCustomPresetByName(selected.CustomName, out loadedBase, out loadedOverrides))
                    { basePreset = loadedBase; }
            }

            // Overrides are taken from the effective list, which includes staged edits merged over
            // the preset, keeping only items whose Source is Custom.
            foreach (InputBindingItem item in BuildInputBindingEffectiveList())
                { if (item.Source == InputBindingSource.Custom) { overrides.Add(item); } }
        }

        /// <summary>
        /// Rebuilds the binding list from the effective bindings, one row per template entry, in
        /// template order. Effective items whose (Layer, Action) is not in the template are never
        /// shown.
        /// </summary>
        private void GetInputBindingSetting()
        {
            lvInputBinding.BeginUpdate();
            lvInputBinding.Items.Clear();

            List<InputBindingItem> effective = BuildInputBindingEffectiveList();

            foreach (InputBindingItem row in BuildInputBindingRows())
            {
                List<InputBindingItem> sameRow = new List<InputBindingItem>();
                foreach (InputBindingItem item in effective)
                { if (item.Layer == row.Layer && item.Action == row.Action) { sameRow.Add(item); } }

                List<string> gestures = new List<string>();
                bool hasCustom = false;
                bool hasAsssigned = false;
                foreach (InputBindingItem item in sameRow)
                {
                    if (item.Source == InputBindingSource.Custom) { hasCustom = true; }
                    // Only assigned bindings add gesture text, so a row whose bindings are all
                    // unassigned shows an empty gesture cell.
                    if (item.Assigned) { hasAsssigned = true; gestures.Add(GetInputBindingGestureText(item)); }
                }

                // Custom outranks preset in the source column. For example, two assigned bindings
                // with one from a staged edit show both gestures joined by ", " and the user
                // label. A row with nothing assigned shows an empty source.
                string sourceText = hasCustom ? LanguageManager.GetString("T01889", "사용자") : (hasAsssigned ? LanguageManager.GetString("T01888", "프리셋") : string.Empty);

                ListViewItem lvItem = new ListViewItem(new string[] {
                    GetInputBindingLayerName(row.Layer),
                    GetInputBindingActionName(row.Action),
                    string.Join(", ", gestures.ToArray()),
                    sourceText,
                });

                // The Tag holds a clone of the first assigned binding, so editing it leaves the
                // effective list unchanged. Without any assigned binding, it holds the bare
                // template row with only Layer and Action set.
                InputBindingItem snapshot = row;
                foreach (InputBindingItem item in sameRow)
                { if (item.Assigned) { snapshot = item.Clone(); break; } } 

                lvItem.Tag = snapshot;
                lvInputBinding.Items.Add(lvItem);
            }
            lvInputBinding.EndUpdate();
        }

        /// <summary>
        /// Only Pan, ZoomDrag and ZoomWheel honour a direction inversion.
        /// </summary>
        private static bool IsInputBindingInvertSupported(InputAction action) { return (action == InputAction.Pan || action == InputAction.ZoomDrag || action == InputAction.ZoomWheel); }

        private string GetInputBindingGestureText(InputBindingItem item)
        {
            string text = item.ToString();
            List<string> parts = new List<string>();
            // An inversion flag on an action that does not support it is left out of the text.
            if (item.IsDirectionInverted && IsInputBindingInvertSupported(item.Action)) { parts.Add(LanguageManager.GetString("T02135", "방향 반전")); }
            // Sensitivity appears only when it differs from exactly 1.0, with at most one decimal.
            // For example, 2.0 shows as "2" and 0.5 as "0.5". Together with inversion, a Pan
            // binding reads "<gesture> (<invert>, <sensitivity> 0.5)".
            if (item.SensitivityScale != 1.0) { parts.Add(string.Format("{0} {1:0.#}", LanguageManager.GetString("T01770", "감도"), item.SensitivityScale)); }
            if (parts.Count > 0) { text += string.Format(" ({0})", string.Join(", ", parts.ToArray())); }
            return text;
        }

        /// <summary>
        /// Returns the editor group to its empty state: no clicked or cloned item, generic
        /// captions, no modifiers, inversion or key, sensitivity 1.0, and Apply and Disable turned
        /// off.
        /// </summary>
        private void ClearInputBindingUI()
        {
            this.ClickedInputBindingItem = null;
            this.CloneInputBindingItem = null;
            lbInputBindingLayer.Text = LanguageManager.GetString("T0344-2", "구분");
            lbInputBindingAction.Text = LanguageManager.GetString("T0344-3", "기능");
            cbInputBindingGesture.Items.Clear();
            // The gesture combo and InputBindingGestureComboMap are cleared together so that they
            // stay in step.
            InputBindingGestureComboMap.Clear();
            ckInputBindingLeft.Checked = false;
            ckInputBindingMiddle.Checked = false;
            ckInputBindingRight.Checked = false;
            ckInputBindingCtrl.Checked = false;
            ckInputBindingShift.Checked = false;
            ckInputBindingAlt.Checked = false;
            ckInputBindingInvert.Checked = false;
            numInputBindingSensitivity.Value = 1.0m;
            txtInputBindingKey.Text = string.Empty;
            btnInputBindingApply.Enabled = false;
            btnInputBindingDisable.Enabled = false;
        }
    }
}

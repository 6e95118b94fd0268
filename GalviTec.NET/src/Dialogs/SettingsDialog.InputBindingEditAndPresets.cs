/*
 * Lets the user edit single input bindings and manage input presets in the settings dialog, and
 * also handles three color-picker buttons. Double-clicking a binding row loads it into the editor
 * controls. The row itself becomes ClickedInputBindingItem and a clone receives captured keys. The
 * gesture combo is filled from the action's category, with a parallel map list. Apply and Disable
 * build a candidate edit, check it against the saved-plus-pending list, validate the merged result
 * and register it as pending; CommitInputBindingSetting later sends pending edits to the client.
 * Each preset button ends by rebuilding preset rows, reselecting, refreshing buttons and
 * re-reading the binding list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// group of settings dialog.
    /// </summary>
    partial class SettingsDialog : Form
    {
        /// <summary>
        /// Row data for a selectable input preset (built-in preset or user-defined one).
        /// </summary>
        class InputPresetRef
        {
            /// <summary>
            /// Read as the mode for built-in rows; rows built in this file for user-defined presets
            /// set it to InputPreset.Custom. New uses it directly as the clone source only when the
            /// row is built-in.
            /// </summary>
            public InputPreset Preset;      // meaningful for built-in presets
            public string CustomName;       // meaningful for user-defined presets
            /// <summary>
            /// Chooses which field matters: Restore, Rename, Delete and Export return early on
            /// built-in rows, and Save redirects built-in rows to Save As.
            /// </summary>
            public bool IsBuiltIn;
        }

        /// <summary>
        /// list item 더블 클릭 event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvInputBinding_DoubleClick(object sender, EventArgs e)
        {
            // Runs before any early return, so whatever ClearInputBindingUI sets is what stays on
            // screen when nothing is selected or the row has no tag.
            ClearInputBindingUI();

            if (lvInputBinding.SelectedItems.Count == 0)
                return;

            var item = lvInputBinding.SelectedItems[0];

            if (item == null)
                return;

            if (item.Tag == null)
                return;

            // The cast assumes every tagged row holds an InputBindingItem; any other tag type
            // would throw InvalidCastException here.
            var _inputBinding = (InputBindingItem)item.Tag;

            // The untouched row object; BuildInputBindingItemFromUI copies its Layer and Action,
            // and Disable clones it.
            ClickedInputBindingItem = _inputBinding;
            // Scratch copy that the key-capture handler writes KeyCode into, so the listed row is
            // not modified before Apply.
            CloneInputBindingItem = _inputBinding.Clone();
            
            lbInputBindingLayer.Text = LanguageManager.GetString("T0344-2", "구분") + " : " + GetInputBindingLayerName(_inputBinding.Layer);
            lbInputBindingAction.Text = LanguageManager.GetString("T0344-3", "기능") + " : " + GetInputBindingActionName(_inputBinding.Action);

            // Populate gesture combo with items valid for this action
            PopulateInputBindingGestureCombo(_inputBinding.Action);
            // The map is index-aligned with the combo items, so the gesture's map position is its
            // combo position; a gesture not valid for the action's category, such as Key on a drag
            // action, gives -1 and falls back to the first entry.
            int mapIdx = InputBindingGestureComboMap.IndexOf(_inputBinding.Gesture);
            cbInputBindingGesture.SelectedIndex = (mapIdx >= 0) ? mapIdx : 0;

            // For unassigned rows only the gesture is shown; buttons, modifiers, key, invert and
            // sensitivity keep whatever ClearInputBindingUI set.
            if (_inputBinding.Assigned)
            {
                // Each flag is tested by masking, so Buttons = Left | Right checks Left and Right
                // and leaves Middle unchecked; modifiers work the same way.
                ckInputBindingLeft.Checked = (_inputBinding.Buttons & InputMouseButtons.Left) == InputMouseButtons.Left;
                ckInputBindingMiddle.Checked = (_inputBinding.Buttons & InputMouseButtons.Middle) == InputMouseButtons.Middle;
                ckInputBindingRight.Checked = (_inputBinding.Buttons & InputMouseButtons.Right) == InputMouseButtons.Right;
                ckInputBindingCtrl.Checked = (_inputBinding.Modifiers & InputModifierKeys.Control) == InputModifierKeys.Control;
                ckInputBindingShift.Checked = (_inputBinding.Modifiers & InputModifierKeys.Shift) == InputModifierKeys.Shift;
                ckInputBindingAlt.Checked = (_inputBinding.Modifiers & InputModifierKeys.Alt) == InputModifierKeys.Alt;

                if (_inputBinding.Gesture == InputGestureType.SequenceDrag)
                {
                    // Index 0 is Left, 1 Middle and 2 Right, matching the switch in
                    // BuildInputBindingItemFromUI; any other value, including a combination, shows
                    // index 0.
                    if (_inputBinding.SecondButtons == InputMouseButtons.Middle)
                        cbInputBindingSecond.SelectedIndex = 1;
                    else if (_inputBinding.SecondButtons == InputMouseButtons.Right)
                        cbInputBindingSecond.SelectedIndex = 2;
                    else
                        cbInputBindingSecond.SelectedIndex = 0;
                }

                // ToString yields the enum name, the same text the key-capture handler writes.
                if (_inputBinding.Gesture == InputGestureType.Key && _inputBinding.KeyCode != Keys.None)
                    txtInputBindingKey.Text = _inputBinding.KeyCode.ToString();

                // A stored invert flag is shown only when the action supports inversion, so an
                // unsupported stored flag is not carried into the next Apply.
                ckInputBindingInvert.Checked = _inputBinding.IsDirectionInverted
                    && IsInputBindingInvertSupported(_inputBinding.Action);

                // NaN and infinity cannot be converted to decimal, so those values leave the
                // control as it is; finite values are clamped, e.g. with Maximum 5 a stored 12.5
                // shows as 5.
                if (!double.IsNaN(_inputBinding.SensitivityScale) && !double.IsInfinity(_inputBinding.SensitivityScale))
                {
                    decimal sensitivityValue = (decimal)_inputBinding.SensitivityScale;
                    if (sensitivityValue < numInputBindingSensitivity.Minimum) sensitivityValue = numInputBindingSensitivity.Minimum;
                    if (sensitivityValue > numInputBindingSensitivity.Maximum) sensitivityValue = numInputBindingSensitivity.Maximum;
                    numInputBindingSensitivity.Value = sensitivityValue;
                }
            }

            // Apply is available for every loaded row; Disable only when there is an assignment to
            // release.
            btnInputBindingApply.Enabled = true;
            btnInputBindingDisable.Enabled = _inputBinding.Assigned;
        }

        /// <summary>
        /// Populates the gesture combobox with items 3DX accepts for this action's category.
        /// </summary>
        private void PopulateInputBindingGestureCombo(InputAction action)
        {
            // Both lists are cleared together so combo index i keeps mapping to map index i.
            cbInputBindingGesture.Items.Clear();
            InputBindingGestureComboMap.Clear();

            var validGestures = new List<InputGestureType>();
            // A category that matches no case leaves the combo and the map empty.
            var category = VIZCoreBase.INPUT_GetActionCategory(action);
            switch (category)
            {
                case InputActionCategory.Drag:
                    validGestures.Add(InputGestureType.Drag);
                    validGestures.Add(InputGestureType.SequenceDrag);
                    break;
                case InputActionCategory.Discrete:
                    validGestures.Add(InputGestureType.Click);
                    validGestures.Add(InputGestureType.DoubleClick);
                    validGestures.Add(InputGestureType.LongPress);
                    validGestures.Add(InputGestureType.Press);
                    break;
                case InputActionCategory.Wheel:
                    validGestures.Add(InputGestureType.Wheel);
                    break;
                case InputActionCategory.Key:
                    validGestures.Add(InputGestureType.Key);
                    break;
            }

            // Items are added in the same order to both lists, which is what makes the index
            // lookups elsewhere valid.
            foreach (var g in validGestures)
            {
                cbInputBindingGesture.Items.Add(GetInputBindingGestureName(g));
                InputBindingGestureComboMap.Add(g);
            }
        }

        /// <summary>
        /// 제스처 콤보 변경 시 관련 컨트롤 활성화 상태 갱신
        /// </summary>
        private void cbInputBindingGesture_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateInputBindingEditState();
        }

        /// <summary>
        /// 선택된 제스처에 따라 버튼/키/방향반전/민감도 컨트롤 활성화를 갱신
        /// </summary>
        private void UpdateInputBindingEditState()
        {
            int idx = cbInputBindingGesture.SelectedIndex;
            // No valid selection (-1, or an index past the map) disables the button, second-button
            // and key inputs; invert and sensitivity are left as they were.
            if (idx < 0 || idx >= InputBindingGestureComboMap.Count)
            {
                ckInputBindingLeft.Enabled = false;
                ckInputBindingMiddle.Enabled = false;
                ckInputBindingRight.Enabled = false;
                cbInputBindingSecond.Enabled = false;
                txtInputBindingKey.Enabled = false;
                return;
            }

            InputGestureType g = InputBindingGestureComboMap[idx];
            // Pointer gestures are Drag, SequenceDrag, Click, DoubleClick, LongPress and Press.
            bool isPointerGesture = (g != InputGestureType.Wheel && g != InputGestureType.Key);

            ckInputBindingLeft.Enabled = isPointerGesture;
            ckInputBindingMiddle.Enabled = isPointerGesture;
            ckInputBindingRight.Enabled = isPointerGesture;
            cbInputBindingSecond.Enabled = (g == InputGestureType.SequenceDrag);
            // Only Key enables the capture box, and only SequenceDrag enables the second-button
            // combo.
            txtInputBindingKey.Enabled = (g == InputGestureType.Key);

            // Invert / sensitivity apply to pointer and wheel gestures.
            bool invertGestureOk = (g != InputGestureType.Key);
            // Needs a loaded row; before any double-click ClickedInputBindingItem can be null,
            // which keeps invert disabled.
            bool invertActionOk = invertGestureOk
                && (ClickedInputBindingItem != null)
                && IsInputBindingInvertSupported(ClickedInputBindingItem.Action);
            ckInputBindingInvert.Enabled = invertActionOk;
            // Unchecking keeps the visible state in line with what Apply would store for this
            // gesture and action.
            if (!invertActionOk)
                ckInputBindingInvert.Checked = false;

            // Sensitivity depends only on the gesture, not on the action.
            numInputBindingSensitivity.Enabled = invertGestureOk;
        }

        /// <summary>
        /// 키 바인딩 텍스트 박스 이벤트 핸들러
        /// </summary>
        private void txtInputBindingKey_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With no loaded row the keystroke is ignored and the box text is left unchanged.
            if (CloneInputBindingItem == null)
                return;

            // Cleared before the filters, so pressing a lone modifier empties the box while the
            // clone keeps its previous KeyCode; e.g. with A stored, pressing Shift shows nothing
            // but Apply still stores A.
            txtInputBindingKey.Text = string.Empty;

            // Modifier keys and Caps Lock are never accepted as the main key; modifiers come from
            // the checkboxes instead.
            if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.LShiftKey || e.KeyCode == Keys.RShiftKey)
                return;

            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.LControlKey || e.KeyCode == Keys.RControlKey)
                return;

            if (e.KeyCode == Keys.Menu || e.KeyCode == Keys.LMenu || e.KeyCode == Keys.RMenu)
                return;

            if (e.KeyCode == Keys.CapsLock)
                return;

            // e.KeyCode excludes modifier flags, so Ctrl+A records just A.
            CloneInputBindingItem.KeyCode = e.KeyCode;
            txtInputBindingKey.Text = CloneInputBindingItem.KeyCode.ToString();
        }

        /// <summary>
        /// Constructs an <see cref="InputBindingItem"/> from the current UI state for the selected action.
        /// </summary>
        private InputBindingItem BuildInputBindingItemFromUI()
        {
            // Button and modifier flags below are OR-ed onto whatever the constructor sets.
            var item = new InputBindingItem();
            // Precondition: ClickedInputBindingItem is non-null, which the Apply handler checks
            // before calling.
            item.Layer = ClickedInputBindingItem.Layer;
            item.Action = ClickedInputBindingItem.Action;
            // Always marked assigned; releasing a binding goes through the Disable handler, which
            // builds its own unassigned item.
            item.Assigned = true;

            int gIdx = cbInputBindingGesture.SelectedIndex;
            // With no usable combo selection the gesture defaults to Drag.
            item.Gesture = (gIdx >= 0 && gIdx < InputBindingGestureComboMap.Count)
                ? InputBindingGestureComboMap[gIdx]
                : InputGestureType.Drag;

            // Checkbox states are read whether or not the boxes are enabled, so a button checked
            // before switching to Wheel or Key still ends up in Buttons.
            if (ckInputBindingLeft.Checked) item.Buttons |= InputMouseButtons.Left;
            if (ckInputBindingMiddle.Checked) item.Buttons |= InputMouseButtons.Middle;
            if (ckInputBindingRight.Checked) item.Buttons |= InputMouseButtons.Right;

            if (item.Gesture == InputGestureType.SequenceDrag)
            {
                // Index 0, -1 or anything unexpected gives Left as the second button.
                switch (cbInputBindingSecond.SelectedIndex)
                {
                    case 1: item.SecondButtons = InputMouseButtons.Middle; break;
                    case 2: item.SecondButtons = InputMouseButtons.Right; break;
                    default: item.SecondButtons = InputMouseButtons.Left; break;
                }
            }

            if (ckInputBindingCtrl.Checked) item.Modifiers |= InputModifierKeys.Control;
            if (ckInputBindingShift.Checked) item.Modifiers |= InputModifierKeys.Shift;
            if (ckInputBindingAlt.Checked) item.Modifiers |= InputModifierKeys.Alt;

            // The key comes only from the clone, which the key-capture handler updates; other
            // gestures keep the constructor's KeyCode.
            if (item.Gesture == InputGestureType.Key && CloneInputBindingItem != null)
                item.KeyCode = CloneInputBindingItem.KeyCode;

            // Key gestures leave IsDirectionInverted and SensitivityScale at their constructor
            // values.
            bool isTunableGesture = (item.Gesture != InputGestureType.Key);
            if (isTunableGesture)
            {
                item.IsDirectionInverted = ckInputBindingInvert.Checked
                    && IsInputBindingInvertSupported(item.Action);
                item.SensitivityScale = (double)numInputBindingSensitivity.Value;
            }

            return item;
        }

        /// <summary>
        /// 바인딩 적용 버튼 이벤트: 충돌 확인 및 유효성 검사 후 보류 편집으로 등록
        /// </summary>
        private void btnInputBindingApply_Click(object sender, EventArgs e)
        {
            // Nothing happens until a row has been loaded by double-click.
            if (ClickedInputBindingItem == null)
                return;

            InputBindingItem item = BuildInputBindingItemFromUI();

            // 먼저 추가할 제스처가 다른 동작과 충돌하는지 확인한다.
            // 비교는 저장된 프리셋 + 보류 중인 편집을 합친 목록으로 수행한다.
            List<InputBindingItem> merged = BuildInputBindingEffectiveList();
            // Ends up as the first assigned binding in the same layer, on a different action,
            // whose trigger matches by TriggerCompareTo; only that first conflict is handled.
            InputBindingItem oldItem = null;

            foreach (var curItem in merged)
            {
                if (curItem.Assigned == false)
                    continue;

                if (curItem.Layer != item.Layer)
                    continue;

                // Rebinding an action to its own existing trigger is not a conflict.
                if (curItem.Action == item.Action)
                    continue;

                if (curItem.TriggerCompareTo(item) == false)
                    continue;

                oldItem = curItem;
                break;
            }

            // 이번에 넣을 편집(추가/변경 한 건).
            List<InputBindingItem> edits = new List<InputBindingItem>();
            // The new binding is always the first edit; conflict handling below may add more.
            edits.Add(item);

            // 충돌하는 기존 할당이 있으면 사용자 확인 후 기존 동작의 바인딩을 정리한다.
            if (oldItem != null)
            {
                // The prompt shows the conflicting action and its trigger; any answer but Yes
                // leaves everything unchanged.
                if (MessageBox.Show(
                    string.Format("{0} : {1}\r\n{2}",
                        GetInputBindingActionName(oldItem.Action),
                        oldItem.ToString(),
                        LanguageManager.GetString("T01928", "이미 다른 동작에 할당된 제스처입니다. 기존 할당을 해제하고 계속할까요?")),
                    "GalviTec.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // 기존 동작에 남아 있는 다른 트리거의 바인딩이 있는지 확인.
                List<InputBindingItem> sameTriggerOnOldAction = new List<InputBindingItem>();

                foreach (var curItem in merged)
                {
                    if (curItem.Layer != oldItem.Layer)
                        continue;

                    if (curItem.Action != oldItem.Action)
                        continue;

                    if (curItem.Assigned == false)
                        continue;

                    if (curItem.TriggerCompareTo(item))
                        continue; // 이번에 새로 넣을 제스처는 어차피 덮어쓰인다.

                    // Collected bindings are added to the edits unchanged.
                    sameTriggerOnOldAction.Add(curItem);
                }

                if (sameTriggerOnOldAction.Count == 0)
                {
                    // 해당 동작의 마지막 바인딩이므로 미할당 슬롯 1개로 대체(동작 행이 목록에 남도록)
                    var replacement = oldItem.Clone();
                    // The clone keeps layer, action and trigger; only Assigned is cleared.
                    replacement.Assigned = false;
                    edits.Add(replacement);
                }
                else
                {
                    // 기존 동작에 남은 바인딩을 함께 편집 목록에 넣는다.
                    edits.AddRange(sameTriggerOnOldAction);
                }
            }

            // 편집을 합친 최종 상태로 유효성을 확인한다.
            string invalidReason = control.Input.ValidateCustomBindings(MergeInputBindingEdits(merged, edits));
            // Null means the merged state is accepted; any text is shown to the user and nothing
            // is registered.
            if (invalidReason != null)
            {
                MessageBox.Show(invalidReason, "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Edits become pending only after validation; they reach the client in
            // CommitInputBindingSetting. The list is then re-read and the editor cleared.
            RegisterInputBindingEdits(edits);
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 해제 버튼: 미할당 건을 유효성 검사 후 보류 편집으로 등록
        /// </summary>
        private void btnInputBindingDisable_Click(object sender, EventArgs e)
        {
            if (ClickedInputBindingItem == null)
                return;

            // Cloning keeps layer, action and trigger so the edit refers to the same binding; only
            // Assigned changes.
            InputBindingItem item = ClickedInputBindingItem.Clone();
            item.Assigned = false;

            List<InputBindingItem> edits = new List<InputBindingItem>();
            edits.Add(item);

            // 삭제 포함 최종 상태까지 확인한다. 저장된 프리셋 + 보류 중인 편집을 합친 뒤 해제 건을 적용해 본다.
            List<InputBindingItem> merged = BuildInputBindingEffectiveList();
            // The release is validated as part of the merged final state, so one that
            // ValidateCustomBindings rejects is refused before anything is registered.
            string invalidReasonDel = control.Input.ValidateCustomBindings(MergeInputBindingEdits(merged, edits));
            if (invalidReasonDel != null)
            {
                MessageBox.Show(invalidReasonDel, "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Registered as pending like Apply's edits; the list refresh and editor clear follow.
            RegisterInputBindingEdits(edits);

            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 선택된 프리셋을 기본값으로 복원.
        /// - 내장 프리셋 선택 시: 아무 일도 하지 않음.
        /// - 사용자 정의 프리셋 선택 시: 보류 편집을 버리고 리셋을 요청함.
        /// </summary>
        private void btnInputBindingRestore_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            // Built-in rows and an empty selection do nothing.
            if (sel == null || sel.IsBuiltIn)
                return;

            // 사용자 정의: 보류 편집/리셋만 정리하고 바인딩 목록을 다시 읽어 트리를 갱신.
            ClearPendingInputBinding();
            // The reset is carried out only in CommitInputBindingSetting, and only if the selected
            // row is still user-defined then; pending edits were discarded first.
            PendingInputBindingReset = true;
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        // -------------------------------------------------------------
        // 프리셋 관리 (Preset management)
        // -------------------------------------------------------------

        /// <summary>
        /// 선택된 프리셋을 바탕으로 새 사용자 정의 프리셋 생성.
        /// </summary>
        private void btnInputPresetNew_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            // New needs a selected row to use as the source.
            if (sel == null)
                return;

            // Declining keeps the pending edits and cancels the creation.
            if (HasPendingInputBinding() && MessageBox.Show(
                LanguageManager.GetString("T01941", "적용하지 않은 변경 내용이 있습니다. 변경 내용을 버리시겠습니까?"),
                "GalviTec.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // 복제 원본 모드: 내장 프리셋이면 그대로, 사용자 프리셋이면 현재 저장된 내용.
            InputPreset mode = sel.Preset;
            // For a user-defined source the mode comes from its stored content; if loading fails
            // the default enum value is used.
            if (!sel.IsBuiltIn)
            {
                InputPreset cloneMode;
                List<InputBindingItem> cloneBindings;
                mode = control.Input.LoadCustomPresetByName(sel.CustomName, out cloneMode, out cloneBindings)
                    ? cloneMode
                    : default(InputPreset);
            }

            // The suggestion starts from the localized default label and is made unique by the
            // client.
            string initialName = control.Input.GetUniqueCustomPresetName(LanguageManager.GetString("T01931", "사용자 정의"));
            string name = ShowInputPresetNameDialog(initialName);
            // Null means the dialog was cancelled or the name was rejected, in which case a
            // warning was already shown.
            if (name == null)
                return;

            // On failure the pending edits and selection stay as they were.
            if (control.Input.CreateCustomPreset(name, mode) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02018", "프리셋을 만들지 못했습니다. 같은 이름이 이미 있는지 확인해 주세요."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only after successful creation are pending edits discarded and the rows rebuilt so
            // the new preset can be selected.
            ClearPendingInputBinding();
            BuildInputPresetRows();
            // A fresh ref carrying the new name is used to find the rebuilt row.
            SelectInputPresetRow(new InputPresetRef { Preset = InputPreset.Custom, CustomName = name, IsBuiltIn = false });
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 저장: 사용자 정의 프리셋은 덮어쓰고 적용, 내장 프리셋은 '다른 이름으로 저장' 유도.
        /// </summary>
        private void btnInputPresetSave_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            if (sel == null)
                return;

            // Built-in presets are never overwritten; the same click is handled as Save As.
            if (sel.IsBuiltIn)
            {
                btnInputPresetSaveAs_Click(sender, e);
                return;
            }

            InputPreset presetMode;
            List<InputBindingItem> bindings;
            // The content to write comes from GetPreviewPresetContent for the selected row.
            GetPreviewPresetContent(sel, out presetMode, out bindings);

            // On failure the pending edits are kept so the user can retry.
            if (control.Input.SaveCustomPresetFor(sel.CustomName, presetMode, bindings) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02013", "프리셋을 저장하지 못했습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ClearPendingInputBinding();
            // If this preset is the one the client is using, it is reapplied right away so the
            // saved content takes effect.
            ReapplyIfActiveCustomPreset(sel.CustomName);
            BuildInputPresetRows();
            SelectInputPresetRow(sel);
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 저장/다른 이름으로 저장으로 즉시 기능에 반영할 때,
        /// 그 프리셋이 현재 적용 중이면 사용자에게 묻지 않고 바로 다시 적용한다.
        /// </summary>
        private void ReapplyIfActiveCustomPreset(string name)
        {
            // Only an active user-defined preset can need reapplying.
            if (control.Input.CurrentPreset != InputPreset.Custom)
                return;

            // Names match case-insensitively under the current culture, so saving "mypreset"
            // reapplies an active "MyPreset".
            if (string.Equals(control.Input.CurrentCustomPresetName, name, StringComparison.CurrentCultureIgnoreCase) == false)
                return;

            control.Input.ApplyCustomPreset(name);
        }

        /// <summary>
        /// 다른 이름으로 저장: 현재 표시/편집된 바인딩을 새 사용자 정의 프리셋으로 저장 (덮어쓰기 확인 포함).
        /// </summary>
        private void btnInputPresetSaveAs_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            if (sel == null)
                return;

            InputPreset presetMode;
            List<InputBindingItem> bindings;
            GetPreviewPresetContent(sel, out presetMode, out bindings);

            // 출발점 이름: 내장 프리셋이면 표시 이름, 사용자 프리셋이면 현재 이름.
            string sourceLabel = sel.IsBuiltIn
                ? GetInputPresetName(sel.Preset)
                : sel.CustomName;

            // 원본 이름을 바탕으로 중복되지 않는 후보 이름을 제안한다.
            string suggested = control.Input.GetUniqueCustomPresetName(sourceLabel);
            string initialName = ShowInputPresetNameDialog((suggested == null) ? sourceLabel : suggested);
            if (initialName == null)
                return;

            // 사용자가 이름을 직접 바꾼 경우 기존 이름과 충돌하면 덮어쓰기 확인.
            if (control.Input.GetCustomPresetNames().Contains(initialName)
                && MessageBox.Show(
                    LanguageManager.GetString("T02012", "같은 이름의 프리셋이 있습니다. 덮어쓰시겠습니까?"),
                    "GalviTec.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Writes through the same call as Save, so an existing preset with this name is
            // replaced.
            if (control.Input.SaveCustomPresetFor(initialName, presetMode, bindings) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02013", "프리셋을 저장하지 못했습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ClearPendingInputBinding();
            // Reapplies immediately when the saved name is the active preset.
            ReapplyIfActiveCustomPreset(initialName);
            BuildInputPresetRows();
            SelectInputPresetRow(new InputPresetRef { Preset = InputPreset.Custom, CustomName = initialName, IsBuiltIn = false });
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 이름 변경.
        /// </summary>
        private void btnInputPresetRename_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            // Built-in presets cannot be renamed.
            if (sel == null || sel.IsBuiltIn)
                return;

            string name = ShowInputPresetNameDialog(sel.CustomName);
            if (name == null)
                return;

            // An identical name is a no-op; the comparison is case-sensitive, so "abc" to "ABC"
            // still goes to RenameCustomPreset.
            if (string.Equals(name, sel.CustomName, StringComparison.CurrentCulture))
                return;

            if (control.Input.RenameCustomPreset(sel.CustomName, name) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02014", "프리셋 이름을 변경하지 못했습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Unlike the other preset actions, renaming keeps pending edits and the editor
            // contents.
            BuildInputPresetRows();
            SelectInputPresetRow(new InputPresetRef { Preset = InputPreset.Custom, CustomName = name, IsBuiltIn = false });
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
        }

        /// <summary>
        /// 삭제: 사용자 정의만 확인 후 삭제, 내장 프리셋은 삭제 불가.
        /// </summary>
        private void btnInputPresetDelete_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            // Built-in presets cannot be deleted.
            if (sel == null || sel.IsBuiltIn)
                return;

            DialogResult dlg = MessageBox.Show(
                string.Format(LanguageManager.GetString("T02015", "'{0}' 프리셋을 삭제하시겠습니까?"), sel.CustomName),
                "GalviTec.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg != DialogResult.Yes)
                return;

            // On failure the preset list and pending edits are left as they were.
            if (control.Input.DeleteCustomPreset(sel.CustomName) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02016", "프리셋을 삭제하지 못했습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ClearPendingInputBinding();
            BuildInputPresetRows();
            // The deleted row no longer exists, so the selection follows the client's current
            // preset, falling back to the first row.
            SyncInputPresetSelection();
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 가져오기: INI 파일에서 사용자 정의 프리셋을 불러와 선택.
        /// </summary>
        private void btnInputPresetImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Ini File(*.ini)|*.ini";

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // Returns the name the preset was stored under, or null when the import fails.
            string importedName = control.Input.ImportCustomPreset(dlg.FileName, string.Empty);

            if (importedName == null)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T01930", "바인딩 정보를 가져오지 못했습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Pending edits are discarded and the imported preset becomes the selected row.
            ClearPendingInputBinding();
            BuildInputPresetRows();
            SelectInputPresetRow(new InputPresetRef { Preset = InputPreset.Custom, CustomName = importedName, IsBuiltIn = false });
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// 내보내기: 선택된 사용자 정의 프리셋을 INI 파일로 저장하고 탐색기로 표시.
        /// </summary>
        private void btnInputPresetExport_Click(object sender, EventArgs e)
        {
            InputPresetRef sel = GetSelectedPresetRef();
            // Only user-defined presets can be exported.
            if (sel == null || sel.IsBuiltIn)
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Ini File(*.ini)|*.ini";
            // The preset name is offered as the default file name.
            dlg.FileName = string.Format("{0}.ini", sel.CustomName);

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            if (control.Input.ExportCustomPreset(sel.CustomName, dlg.FileName) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02017", "프리셋을 내보내지 못했습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(
                LanguageManager.GetString("T01929", "바인딩 정보를 내보내기 하였습니다."),
                "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Explorer is opened only if the file exists after the export reports success.
            if (System.IO.File.Exists(dlg.FileName))
                Utility.ExplorerHelper.Show(dlg.FileName);
        }

        /// <summary>
        /// Preset name dialog.
        /// </summary>
        private string ShowInputPresetNameDialog(string initialName)
        {
            InputPresetNameDialog dlg = new InputPresetNameDialog();
            // A null initial name shows an empty box.
            dlg.NameText = (initialName == null) ? string.Empty : initialName;

            // Cancel and a rejected name both return null, so callers treat them the same; only
            // the rejected case shows a warning.
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return null;

            string name = dlg.NameText;

            // Whether a name is allowed is decided entirely by IsValidCustomPresetName.
            if (control.Input.IsValidCustomPresetName(name) == false)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02011", "프리셋 이름으로 사용할 수 없습니다."),
                    "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            return name;
        }

        /// <summary>
        /// Applies the pending input binding changes to the client.
        /// </summary>
        private void CommitInputBindingSetting()
        {
            // Without pending changes the client is not called and the UI is not refreshed.
            if (HasPendingInputBinding() == false)
                return;

            // 내장 프리셋에서 편집한 경우, 새 사용자 정의 프리셋 이름을 적용 대상으로 지정한다.
            InputPresetRef sel = GetSelectedPresetRef();
            // Only when there are edits; if no unique name comes back, no active name is set
            // before applying.
            if (sel != null && sel.IsBuiltIn && PendingInputBindingEdits.Count > 0)
            {
                string baseName = control.Input.GetUniqueCustomPresetName(LanguageManager.GetString("T01931", "사용자 정의"));
                if (baseName != null)
                    control.Input.SetActiveCustomPresetName(baseName);
            }

            // 사용자 정의 프리셋에서 기본값 복원(Restore) 요청 시.
            if (PendingInputBindingReset && sel != null && !sel.IsBuiltIn)
                control.Input.ResetCustomBindings();

            // Apply edits after reset
            if (PendingInputBindingEdits.Count > 0 && !control.Input.ApplyCustomBindings(PendingInputBindingEdits))
            {
                // Even after a failure, pending edits are cleared and the UI refreshed below.
                MessageBox.Show(
                    LanguageManager.GetString("T01927", "바인딩 설정이 실패하였습니다."),
                    "GalviTec.NET",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Refresh order: rows first, then selection, then buttons and the binding list,
            // because selection needs the rebuilt rows.
            ClearPendingInputBinding();
            BuildInputPresetRows();
            // Selection follows the client because committing may have switched the active preset.
            SyncInputPresetSelection();
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// Mirror the client's current preset in the preset selector.
        /// </summary>
        private void SyncInputPresetSelection()
        {
            // Built-in targets carry an empty CustomName; custom targets take the active name from
            // the client.
            InputPreset mode = control.Input.CurrentPreset;
            InputPresetRef target = new InputPresetRef
            {
                Preset = mode,
                CustomName = (mode == InputPreset.Custom) ? control.Input.CurrentCustomPresetName : string.Empty,
                IsBuiltIn = (mode != InputPreset.Custom)
            };

            // Returns once a matching row was found and selected.
            if (SelectInputPresetRow(target))
                return;

            // Fallback: select first row if nothing matched.
            if (lvInputPreset.Items.Count > 0)
                SelectInputPresetRow(lvInputPreset.Items[0].Tag as InputPresetRef);
        }

        /// <summary>
        /// 프리셋 선택 변경: 보류 중인 편집이 있으면 확인 후 바인딩 목록 갱신
        /// </summary>
        private void lvInputPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While _syncingInputPreset is set, selection changes are ignored entirely.
            if (_syncingInputPreset)
                return;

            InputPresetRef sel = GetSelectedPresetRef();
            // A ListView raises this event with no selection when the old item is deselected; that
            // call stops here.
            if (sel == null)
                return;

            // Selecting the preset already being shown does nothing, so pending edits are not
            // questioned twice.
            if (IsSameInputPresetRef(sel, _lastInputPresetRef))
                return;

            if (HasPendingInputBinding())
            {
                if (MessageBox.Show(LanguageManager.GetString("T01941", "적용하지 않은 변경 내용이 있습니다. 변경 내용을 버리시겠습니까?"), "GalviTec.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // The previous row is reselected, which raises this event again; it stops at
                    // the same-preset check if IsSameInputPresetRef treats the refs as equal.
                    SelectInputPresetRow(_lastInputPresetRef); // revert
                    return;
                }

                ClearPendingInputBinding();
            }

            // Remembered only after the change is accepted, so a declined prompt can revert to it.
            _lastInputPresetRef = sel;
            UpdateInputPresetButtonState();
            GetInputBindingSetting();
            ClearInputBindingUI();
        }

        /// <summary>
        /// Cross section face Fill Color Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSectionFaceFillColor_Click(object sender, EventArgs e)
        {
            // All three color handlers follow this pattern: the dialog opens on the button's
            // current color with the shared custom-color palette.
            ColorDialog dlg = new ColorDialog();
            dlg.AllowFullOpen = true;
            dlg.ShowHelp = true;
            dlg.Color = btnSectionFaceFillColor.BackColor;
            dlg.CustomColors = control.Object3D.Color.CustomColors;

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // Custom colors the user added are handed back to the shared palette, so the next
            // color dialog shows them; the chosen color is kept as the button's BackColor.
            control.Object3D.Color.AddCustomColors(dlg.CustomColors);
            btnSectionFaceFillColor.BackColor = dlg.Color;
        }

        /// <summary>
        /// The fill (inside) color of the section cap faces.
        /// </summary>
        private void btnCapFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.AllowFullOpen = true;
            dlg.ShowHelp = true;
            dlg.Color = btnCapFillColor.BackColor;
            dlg.CustomColors = control.Object3D.Color.CustomColors;

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // Same as the section-face handler: the palette is updated and the button color holds
            // the choice.
            control.Object3D.Color.AddCustomColors(dlg.CustomColors);
            btnCapFillColor.BackColor = dlg.Color;
        }

        /// <summary>
        /// The outline (line) color of the section cap faces.
        /// </summary>
        private void btnCapStrokeColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.AllowFullOpen = true;
            dlg.ShowHelp = true;
            dlg.Color = btnCapStrokeColor.BackColor;
            dlg.CustomColors = control.Object3D.Color.CustomColors;

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // The chosen stroke color is kept only as the button's BackColor here.
            control.Object3D.Color.AddCustomColors(dlg.CustomColors);
            btnCapStrokeColor.BackColor = dlg.Color;
        }
    }
}

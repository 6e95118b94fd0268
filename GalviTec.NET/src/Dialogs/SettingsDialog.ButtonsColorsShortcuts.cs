/*
 * Handles the settings dialog's user actions: importing, exporting and resetting settings, saving
 * them on OK or Apply, picking colors, configuring the background gradient controls, and editing
 * keyboard shortcuts. While the dialog is open, each color button holds its chosen color in its
 * own BackColor, and all pickers share one custom-color palette kept in control.Object3D.Color.
 * Shortcut edits are staged: PendingShortcutList holds cloned entries, a double-click opens one
 * entry, KeyDown records a key into that entry's clone, and the shortcut Apply button updates the
 * pending list and resolves conflicts. The dialog's OK or Apply then copies pending values into
 * Setting's shortcut list through CommitShortcutSetting. These handlers all share the fields
 * Setting, PendingShortcutList, ClickedShoartcutData and CloneShoartcutData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;


namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Setting Dialog
    /// </summary>
    internal partial class SettingsDialog : System.Windows.Forms.Form
    {
        #region 초기화 설정

        /// <summary>
        /// Setting 설정값 불러오기
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Import Setting Values
            control.Setting.LoadDialog();

            // After LoadDialog, the dialog's Setting is re-read from control so the controls can
            // show the loaded values, and GetSetting then pushes Setting into the controls. These
            // two calls run whatever the load dialog's outcome, so the dialog always ends up
            // showing whatever control currently holds.
            Setting = control.GetSetting();
            GetSetting();
        }

        /// <summary>
        /// Setting 설정값 내보내기
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export Setting Values
            control.Setting.ExportDialog();
        }

        /// <summary>
        /// Setting 설정값 Default로 초기화
        /// </summary>
        private void btnSettingClear_Click(object sender, EventArgs e)
        {
            // Clear Setting Values
            Setting = control.GetDefaultSettingItems();
            // Only the dialog's Setting and its controls get the defaults here. control.SetSetting
            // is not called, so the defaults reach control only when OK or Apply runs.
            GetSetting();
        }

        /// <summary>
        /// 리본 인터페이스 테마 문자열("Light"/"Gray"/"Dark") → 콤보박스 인덱스 변환
        /// </summary>
        private static int RibbonThemeToIndex(string theme)
        {
            // The comparison ignores case, so "dark" gives 2 and "GRAY" gives 1. Null, empty or
            // any other text falls through to index 0.
            if (string.Equals(theme, "Gray", StringComparison.OrdinalIgnoreCase)) return 1;
            if (string.Equals(theme, "Dark", StringComparison.OrdinalIgnoreCase)) return 2;
            return 0; // 기본: Light
        }

        /// <summary>
        /// 콤보박스 인덱스 → 리본 인터페이스 테마 문자열 변환
        /// </summary>
        private static string RibbonIndexToTheme(int index)
        {
            // Inverse of RibbonThemeToIndex: 1 gives "Gray", 2 gives "Dark", and 0, -1 (no
            // selection) or any other index give "Light". A round trip such as "dark" → 2 → "Dark"
            // normalizes the casing.
            switch (index)
            {
                case 1: return "Gray";
                case 2: return "Dark";
                default: return "Light";
            }
        }


        #endregion

        #region 버튼 처리

        /// <summary>
        /// OK 버튼 처리
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // SetSetting runs first, so values in the controls are written into Setting before
            // Setting is passed to control. The shortcut and input-binding commits follow, and
            // Setting.Export is called only after all earlier steps have run.
            SetSetting();
            control.SetSetting(Setting);
            CommitShortcutSetting();
            CommitInputBindingSetting();
            control.SetBackgroundSetting();
            control.Setting.Export();

            // Setting DialogResult ends a modal ShowDialog with OK, and Close also ends the form
            // when it was shown without ShowDialog.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Apply 버튼 처리
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Same sequence as OK, so Apply and OK save the same way; only the final DialogResult
            // differs.
            SetSetting();
            control.SetSetting(Setting);
            CommitShortcutSetting();
            CommitInputBindingSetting();
            control.SetBackgroundSetting();
            control.Setting.Export();
            // None keeps the dialog open after Apply, since any other DialogResult would end a
            // modal ShowDialog.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Cancel 버튼 처리
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing back to control. Custom colors added in the color pickers were
            // already merged into control.Object3D.Color when each picker closed with OK, so they
            // remain after Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region UI 이벤트 처리
        #region Frame UI

        /// <summary>
        /// Frame Plane Color Button Event 처리
        /// </summary>
        private void btnFramePlaneColor_Click(object sender, EventArgs e)
        {
            // Each color button keeps its current choice in its own BackColor. The picker opens on
            // that color, and on OK the new color is stored back into the same BackColor.
            ColorDialog colorDialog = new ColorDialog();
            // AllowFullOpen enables the dialog's custom-color section, and ShowHelp adds its Help
            // button.
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnFramePlaneColor.BackColor;
            // The custom-color palette is shared through control.Object3D.Color, so a color
            // defined in one picker shows up in every other picker of this dialog.
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            // Any result other than OK returns before the palette or the button is touched, so a
            // cancelled pick leaves both unchanged.
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // The palette is merged back before the button is updated. AddCustomColors receives
            // the whole CustomColors array as the user left it, not just the chosen color.
            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnFramePlaneColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Frame Line Color Button Event 처리
        /// </summary>
        private void btnFrameLineColor_Click(object sender, EventArgs e)
        {
            // Same pattern as the plane color picker, with btnFrameLineColor's BackColor as both
            // the starting color and the place the result is stored.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnFrameLineColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Custom colors are merged even if the user keeps the old line color, as long as the
            // picker closed with OK.
            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnFrameLineColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Frame label Color Button Event 처리
        /// </summary>
        private void btnFrameLabelColor_Click(object sender, EventArgs e)
        {
            // Label color picker: reads and writes btnFrameLabelColor.BackColor and shares the
            // common palette.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnFrameLabelColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnFrameLabelColor.BackColor = colorDialog.Color;
        }

        #endregion

        #region Message UI

        /// <summary>
        /// Command Message Text Color Button Event 처리
        /// </summary>
        private void btnCommandMessageTextColor_Click(object sender, EventArgs e)
        {
            // Command message text color picker. Its result stays in
            // btnCommandMessageTextColor.BackColor until OK or Apply calls SetSetting.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnCommandMessageTextColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnCommandMessageTextColor.BackColor = colorDialog.Color;
        }

        #endregion

        #region Selection UI

        /// <summary>
        /// Selection Color Button Event 처리
        /// </summary>
        private void btnSelectionColor_Click(object sender, EventArgs e)
        {
            // Selection color picker. The starting color comes from the button, so reopening it
            // shows the last pick made in this dialog session.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnSelectionColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Selection Outline Color Button Event 처리
        /// </summary>
        private void btnSelectionOutlineColor_Click(object sender, EventArgs e)
        {
            // Selection outline picker. A cancelled dialog returns early, leaving
            // btnSelectionOutlineColor unchanged.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionOutlineColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnSelectionOutlineColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Selection BoundingBox Fill Color Button Event 처리
        /// </summary>
        private void btnSelectionBoxFillColor_Click(object sender, EventArgs e)
        {
            // Bounding box fill color for the selection, kept in
            // btnSelectionBoxFillColor.BackColor.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxFillColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnSelectionBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Selection BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnSelectionBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Bounding box stroke color for the selection, same read-pick-store sequence as the
            // fill picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnSelectionBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnSelectionBoxStrokeColor.BackColor = colorDialog.Color;
        }

        #endregion

        #region Background UI

        /// <summary>
        /// Background Color #1 Button Event 처리
        /// </summary>
        private void btnBackgroundColor1_Click(object sender, EventArgs e)
        {
            // Background color 1 is never disabled by cbBackgroundColorCount_SelectedIndexChanged,
            // so this picker is available for every color count.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnBackgroundColor1.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnBackgroundColor1.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Background Color #2 Button Event 처리
        /// </summary>
        private void btnBackgroundColor2_Click(object sender, EventArgs e)
        {
            // Background color 2 is usable only when the color count index is 1 or 2, which
            // enables this button.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnBackgroundColor2.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnBackgroundColor2.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Background Color #3 Button Event 처리
        /// </summary>
        private void btnBackgroundColor3_Click(object sender, EventArgs e)
        {
            // Background color 3 is usable only when the color count index is 2.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnBackgroundColor3.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnBackgroundColor3.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Gradient Position #1 TextBox KeyPress Event 처리
        /// </summary>
        private void txtGradientPosition1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0~9 . 컨트롤문자만 입력
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
                e.Handled = true;

            // 1개의 . 만 입력
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                e.Handled = true;
        }

        /// <summary>
        /// Gradient Position #2 TextBox KeyPress Event 처리
        /// </summary>
        private void txtGradientPosition2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0~9 . 컨트롤문자만 입력
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
                e.Handled = true;

            // 1개의 . 만 입력
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                e.Handled = true;
        }

        /// <summary>
        /// Gradient Position #3 TextBox KeyPress Event 처리
        /// </summary>
        private void txtGradientPosition3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0~9 . 컨트롤문자만 입력
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
                e.Handled = true;

            // 1개의 . 만 입력
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                e.Handled = true;
        }

        /// <summary>
        /// Background Mode SelectedIndexChanged Event 처리
        /// </summary>
        private void cbBackgroundMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode index 0 offers only the single-color entry, and any other mode offers one, two
            // or three colors with two preselected. Rebuilding the list discards whatever count
            // was chosen before, so code that sets both boxes must set the mode first.
            if (cbBackgroundMode.SelectedIndex == 0)
            {
                this.cbBackgroundColorCount.Items.Clear();
                this.cbBackgroundColorCount.Items.Add("단색");
                // Changing the index is what lets the count handler below switch color buttons 2
                // and 3 to the single-color state.
                this.cbBackgroundColorCount.SelectedIndex = 0;
            }
            else
            {
                this.cbBackgroundColorCount.Items.Clear();
                this.cbBackgroundColorCount.Items.AddRange(new object[] { "단색", "두가지 색", "세가지 색" });
                // Index 1 is the two-color entry, so through the count handler button 2 becomes
                // usable and button 3 does not.
                this.cbBackgroundColorCount.SelectedIndex = 1;
            }

            // Only mode index 1 uses the gradient vector fields. Mode 0 and any higher mode index
            // leave X and Y disabled.
            if (cbBackgroundMode.SelectedIndex == 1)
            {
                this.txtGradientVectorX.Enabled = true;
                this.txtGradientVectorY.Enabled = true;
            }
            else
            {
                this.txtGradientVectorX.Enabled = false;
                this.txtGradientVectorY.Enabled = false;
            }
        }

        /// <summary>
        /// Backgruond Color Count SelectedIndexChanged Event 처리
        /// </summary>
        private void cbBackgroundColorCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected count sets how many color buttons are usable: 0 → color 1 only, 1 →
            // colors 1 and 2, 2 → all three. Index -1, as after Items.Clear, matches no case and
            // leaves the buttons as they were.
            switch (cbBackgroundColorCount.SelectedIndex)
            {
                case 0:
                    this.btnBackgroundColor2.Enabled = false;
                    this.btnBackgroundColor3.Enabled = false;
                    break;
                case 1:
                    this.btnBackgroundColor2.Enabled = true;
                    this.btnBackgroundColor3.Enabled = false;
                    break;
                case 2:
                    this.btnBackgroundColor2.Enabled = true;
                    this.btnBackgroundColor3.Enabled = true;
                    break;
            }
        }

        #endregion

        #region Note UI

        /// <summary>
        /// Note BoundingBox Fill Color Button Event 처리
        /// </summary>
        private void btnNoteBoxFillColor_Click(object sender, EventArgs e)
        {
            // Note box fill color picker, stored in btnNoteBoxFillColor.BackColor.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteBoxFillColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnNoteBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Note box stroke color picker, same sequence as the fill picker above.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Highlight BoundingBox Fill Color Button Event 처리
        /// </summary>
        private void btnNoteHighlightedBoxFillColor_Click(object sender, EventArgs e)
        {
            // Fill color for a highlighted note box, kept separately from the normal fill.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteHighlightedBoxFillColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteHighlightedBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Highlight BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnNoteHighlightedBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Stroke color for a highlighted note box.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteHighlightedBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteHighlightedBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Selected BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnNoteSelectedBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Stroke color for a selected note box. There is no separate fill picker for the
            // selected state among these handlers.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteSelectedBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteSelectedBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Text Color Button Event 처리
        /// </summary>
        private void btnNoteTextColor_Click(object sender, EventArgs e)
        {
            // Note text color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteTextColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteTextColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Line Color Button Event 처리
        /// </summary>
        private void btnNoteLineColor_Click(object sender, EventArgs e)
        {
            // Note line color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteLineColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteLineColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Arrow Color Button Event 처리
        /// </summary>
        private void btnNoteArrowColor_Click(object sender, EventArgs e)
        {
            // Note arrow color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteArrowColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteArrowColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Symbol Fill Color Button Event 처리
        /// </summary>
        private void btnNoteSymbolFillColor_Click(object sender, EventArgs e)
        {
            // Note symbol fill color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteSymbolFillColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteSymbolFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Symbol Stroke Color Button Event 처리
        /// </summary>
        private void btnNoteSymbolStrokeColor_Click(object sender, EventArgs e)
        {
            // Note symbol stroke color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteSymbolStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteSymbolStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Note Symbol Text Color Button Event 처리
        /// </summary>
        private void btnNoteSymbolTextColor_Click(object sender, EventArgs e)
        {
            // Note symbol text color picker. Like every picker here, it updates only its own
            // button until OK or Apply.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnNoteSymbolTextColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnNoteSymbolTextColor.BackColor = colorDialog.Color;
        }

        #endregion

        #region Measure UI

        /// <summary>
        /// Measure BoundingBox Fill Color Button Event 처리
        /// </summary>
        private void btnMeasureBoxFillColor_Click(object sender, EventArgs e)
        {
            // Measure box fill color picker, stored in btnMeasureBoxFillColor.BackColor.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureBoxFillColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnMeasureBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Measure box stroke color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure Highlight BoundingBox Fill Color Button Event 처리
        /// </summary>
        private void btnMeasureHighlightedBoxFillColor_Click(object sender, EventArgs e)
        {
            // Fill color for a highlighted measure box.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureHighlightedBoxFillColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureHighlightedBoxFillColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure Highlight BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnMeasureHighlightedBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Stroke color for a highlighted measure box.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureHighlightedBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureHighlightedBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure Selected BoundingBox Stroke Color Button Event 처리
        /// </summary>
        private void btnMeasureSelectedBoxStrokeColor_Click(object sender, EventArgs e)
        {
            // Stroke color for a selected measure box.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureSelectedBoxStrokeColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureSelectedBoxStrokeColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure Text Color Button Event 처리
        /// </summary>
        private void btnMeasureTextColor_Click(object sender, EventArgs e)
        {
            // Measure text color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureTextColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureTextColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure Line Color Button Event 처리
        /// </summary>
        private void btnMeasureLineColor_Click(object sender, EventArgs e)
        {
            // Measure line color picker.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureLineColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureLineColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Measure Arrow Color Button Event 처리
        /// </summary>
        private void btnMeasureArrowColor_Click(object sender, EventArgs e)
        {
            // Measure arrow color picker. Its custom colors also join the palette shared with the
            // note, selection and frame pickers.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.btnMeasureArrowColor.BackColor;
            colorDialog.CustomColors = control.Object3D.Color.CustomColors;

            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            control.Object3D.Color.AddCustomColors(colorDialog.CustomColors);
            this.btnMeasureArrowColor.BackColor = colorDialog.Color;
        }

        #endregion

        #region Shortcut

        /// <summary>
        /// 페이지 열 때 Setting.Shortcut.ShortcutList 를 깊은 복사로 스냅샷
        /// </summary>
        private void BuildPendingShortcutList()
        {
            // A fresh list is created before the null check, so after this call
            // PendingShortcutList is not null. It is only empty when there is no Shortcut setting.
            this.PendingShortcutList = new List<ShortcutData>();

            if (this.Setting.Shortcut == null)
                return;

            // Entries are added as Clone() results, so edits made before OK go to these copies.
            // CommitShortcutSetting later copies their fields back by FunctionCode.
            foreach (ShortcutData data in this.Setting.Shortcut.ShortcutList)
                this.PendingShortcutList.Add(data.Clone());
        }

        /// <summary>
        /// 확인(OK) 시점에 PendingShortcutList를 control.Setting.Shortcut 에 일괄 반영
        /// </summary>
        private void CommitShortcutSetting()
        {
            // Nothing is committed while there is no pending list or Shortcut setting, or while
            // shortcuts are disabled. In those cases ListToMap and Save are not called either.
            if (this.PendingShortcutList == null) return;
            if (this.Setting.Shortcut == null) return;
            if (!this.Setting.Shortcut.Enable) return;

            foreach (ShortcutData pending in this.PendingShortcutList)
            {
                // Pending entries are matched to Setting's entries by FunctionCode. A pending
                // entry with no match, for example one brought in by an import, is skipped.
                ShortcutData target = this.Setting.Shortcut.ShortcutList.Find(x => x.FunctionCode == pending.FunctionCode);
                if (target == null) continue;

                // Only the assignment flag, the key and the three modifiers are copied; other
                // fields of the target entry keep their values.
                target.Assigned = pending.Assigned;
                target.KeyCode = pending.KeyCode;
                target.Ctrl = pending.Ctrl;
                target.Shift = pending.Shift;
                target.Alt = pending.Alt;
            }

            // ListToMap and Save run once, after all entries have been copied, not once per entry.
            control.Shortcuts.ListToMap();
            control.Shortcuts.Save();
        }

        /// <summary>
        /// txtShortcutKeys_KeyDown
        /// </summary>
        private void txtShortcutKeys_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses are ignored until a list entry has been opened for editing by
            // double-click.
            if (this.ClickedShoartcutData == null)
                return;

            // The text is cleared before the modifier checks. Pressing only Shift, Ctrl or Caps
            // Lock therefore leaves the box empty, and btnShortcutApply_Click then returns without
            // changes.
            this.txtShortcutKeys.Text = "";

            // Shift and Ctrl key codes are not stored as the shortcut key, because Ctrl, Shift and
            // Alt are taken from the checkboxes when Apply is pressed.
            if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.LShiftKey || e.KeyCode == Keys.RShiftKey)
                return;
            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.LControlKey || e.KeyCode == Keys.RControlKey)
                return;
            if (e.KeyCode == Keys.CapsLock)
                return;
            if (e.KeyCode == Keys.Capital)
                return;

            // The key goes into the clone, not the list entry. For example, pressing F5 stores
            // Keys.F5 and shows "F5".
            this.CloneShoartcutData.KeyCode = e.KeyCode;
            this.txtShortcutKeys.Text = this.CloneShoartcutData.KeyCode.ToString();
        }

        /// <summary>
        /// 단축키 편집 UI 초기화
        /// </summary>
        private void ClearShortcutUI()
        {
            // Dropping both references ends the current edit. KeyDown and Apply then return early
            // until another entry is double-clicked.
            this.ClickedShoartcutData = null;
            this.CloneShoartcutData = null;

            this.lbShortcutGroup.Text = LanguageManager.GetString("T0344-2", "구분");
            this.lbShortcutFunc.Text = LanguageManager.GetString("T0344-3", "기능");

            // The checkboxes are unchecked but left enabled; lvShortcut_DoubleClick enables them
            // again when an entry opens.
            this.ckShortcutCtrl.Checked = false;
            this.ckShortcutShift.Checked = false;
            this.ckShortcutAlt.Checked = false;

            this.txtShortcutKeys.Text = string.Empty;
            // Both buttons stay disabled until an editable entry is double-clicked.
            this.btnShortcutApply.Enabled = false;
            this.btnShortcutDisable.Enabled = false;
        }

        /// <summary>
        /// lvShortcut_DoubleClick
        /// </summary>
        private void lvShortcut_DoubleClick(object sender, EventArgs e)
        {
            // The editor is reset first, so every early return below leaves it empty, with Apply
            // and Disable turned off.
            this.ClearShortcutUI();

            if (this.lvShortcut.SelectedItems.Count == 0)
                return;

            ListViewItem li = this.lvShortcut.SelectedItems[0];
            if (li == null)
                return;
            if (li.Tag == null)
                return;
            // Entries cannot be opened while shortcuts are disabled in the setting, and the check
            // below also rejects read-only entries.
            if (!this.Setting.Shortcut.Enable)
                return;

            ShortcutData data = (ShortcutData)li.Tag;
            if (data.ReadOnly)
                return;

            // The list item's Tag object is kept to mark the edit as active, while KeyDown writes
            // the new key into the clone.
            this.ClickedShoartcutData = data;
            this.CloneShoartcutData = data.Clone();

            this.lbShortcutGroup.Text = LanguageManager.GetString("T0344-2", "구분") + " : " + data.Group;
            this.lbShortcutFunc.Text = LanguageManager.GetString("T0344-3", "기능") + " : " + data.FunctionName;

            this.ckShortcutCtrl.Enabled = true;
            this.ckShortcutShift.Enabled = true;
            this.ckShortcutAlt.Enabled = true;

            // The checkboxes start from the entry's current modifiers. Apply reads them directly,
            // so toggling a box changes the combination that is applied.
            this.ckShortcutCtrl.Checked = data.Ctrl;
            this.ckShortcutShift.Checked = data.Shift;
            this.ckShortcutAlt.Checked = data.Alt;

            // An entry with no key leaves the text box empty, and Apply does nothing until a key
            // is pressed.
            if (data.KeyCode != Keys.None)
                this.txtShortcutKeys.Text = data.KeyCode.ToString();

            this.btnShortcutApply.Enabled = !data.ReadOnly;
            // Disable is offered only for entries that currently have a shortcut assigned.
            this.btnShortcutDisable.Enabled = data.Assigned;
        }
        

        /// <summary>
        /// Import 버튼을 누른경우 처리
        /// - PendingShortcutList 를 덮어씌워 UI 에 즉시 반영 (확인(OK) 시점에 commit)
        /// </summary>
        private void btnShortcutImport_Click(object sender, EventArgs e)
        {
            // Import does nothing without an enabled Shortcut setting.
            if (this.Setting.Shortcut == null || !this.Setting.Shortcut.Enable)
                return;

            var openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "Ini File(*.ini)|*.ini";

            if (openFileDlg.ShowDialog() != DialogResult.OK)
                return;

            // A new ShortcutManager instance reads the file, and its ShortcutList becomes the
            // pending list below.
            ShortcutManager mgr = new ShortcutManager(this.control);
            mgr.Import(openFileDlg.FileName, false);

            this.PendingShortcutList = mgr.ShortcutList; // 임포트 결과로 스냅샷 덮어씀
            // The open edit is discarded because ClickedShoartcutData and CloneShoartcutData refer
            // to entries of the list that was just replaced.
            this.ClearShortcutUI();
            // GetShortcutSetting runs after the swap and the editor reset. Nothing in this handler
            // commits the import; that happens only when OK or Apply calls CommitShortcutSetting.
            this.GetShortcutSetting();
        }

        /// <summary>
        /// Export 버튼을 누른경우 처리
        /// </summary>
        private void btnShortcutExport_Click(object sender, EventArgs e)
        {
            // Export has the same guard as Import: it needs an enabled Shortcut setting.
            if (this.Setting.Shortcut == null || !this.Setting.Shortcut.Enable)
                return;

            // The pending list is built on demand, so Export also works before any shortcut was
            // edited.
            if (this.PendingShortcutList == null)
                this.BuildPendingShortcutList();

            ShortcutManager mgr = new ShortcutManager(this.control);
            // Exporting the pending list puts unsaved edits and imports from this dialog into the
            // file, not only the committed values.
            mgr.ShortcutList = this.PendingShortcutList;

            string filePath = mgr.ExportFileDialog();
            // A null or empty path skips both the message and opening the folder.
            if (!string.IsNullOrEmpty(filePath))
            {
                MessageBox.Show(
                    LanguageManager.GetString("MG0007", "단축키 정보를 내보내기 하였습니다."),
                    "GalviTec.NET",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                // The folder is opened only when the returned path exists on disk.
                if (System.IO.File.Exists(filePath))
                    GalviTec.NET.Utility.ExplorerHelper.Show(filePath);
            }
        }
     

        /// <summary>
        /// 단축키 설정값을 적용하는 경우 처리
        /// - 전역 Map(Manager.Shortcuts.ShortcutMap) 즉시 갱신 금지
        /// - PendingShortcutList 대상 항목만 갱신, 확인(OK) 시점에 일괄 반영
        /// </summary>
        private void btnShortcutApply_Click(object sender, EventArgs e)
        {
            // Empty or whitespace text means no non-modifier key has been chosen, so there is
            // nothing to apply.
            if (this.txtShortcutKeys.Text == null || this.txtShortcutKeys.Text.Trim() == "")
                return;
            if (this.CloneShoartcutData == null)
                return;
            if (this.CloneShoartcutData.ReadOnly)
                return;

            // The key comes from the clone set in KeyDown and the modifiers from the checkboxes.
            // For example, F5 with Ctrl checked applies Ctrl+F5 to the clone's function.
            if (!this.UpdatePendingShortcut(
                    this.CloneShoartcutData.FunctionCode,
                    this.CloneShoartcutData.KeyCode,
                    this.ckShortcutCtrl.Checked,
                    this.ckShortcutShift.Checked,
                    this.ckShortcutAlt.Checked))
            {
                // This message also appears when the user answers No to the conflict prompt, since
                // that path returns false as well.
                MessageBox.Show(
                    LanguageManager.GetString("MG0008", "단축키 설정(변경)이 실패하였습니다."),
                    "GalviTec.NET",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // RefreshShortcutList is reached only after the pending list has changed.
            this.RefreshShortcutList();
        }

        /// <summary>
        /// PendingShortcutList 를 대상으로 단축키를 갱신한다.
        /// - 같은 조합의 기존 항목 검출 → 확인창 → 해제
        /// - 전달된 function 항목 갱신(Assigned = true)
        /// </summary>
        /// <returns> true 이면 갱신 성공, false 이면 사용자 취소/실패 </returns>
        private bool UpdatePendingShortcut(ShortcutFunctions function, Keys keyCode, bool ctrl, bool shift, bool alt)
        {
            // Without a pending list, or without a pending entry for the function, nothing changes
            // and false is returned.
            if (this.PendingShortcutList == null)
                return false;

            ShortcutData target = this.PendingShortcutList.Find(x => x.FunctionCode == function);
            if (target == null)
                return false;

            // 같은 조합의 기존 항목 검출
            ShortcutData conflict = null;
            // The scan stops at the first entry whose key and all three modifiers equal the
            // requested combination.
            foreach (ShortcutData data in this.PendingShortcutList)
            {
                if (keyCode == data.KeyCode && ctrl == data.Ctrl && shift == data.Shift && alt == data.Alt)
                {
                    conflict = data;
                    break;
                }
            }

            // 자기 자신은 충돌로 보지 않음
            if (conflict == target)
                conflict = null;

            // Example: function B asks for Ctrl+S while A already holds Ctrl+S. A is the conflict,
            // and on Yes A is cleared and B receives Ctrl+S.
            if (conflict != null)
            {
                if (MessageBox.Show(
                        LanguageManager.GetString("M00044", "기존에 등록된 단축키가 존재합니다.\r\n변경하시겠습니까?"),
                        LanguageManager.GetString("M00045", "단축키 설정"),
                        MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    // Answering No returns before any entry changes, so both entries keep their
                    // keys.
                    return false;
                }

                // 기존 항목 해제
                conflict.Assigned = false;
                // The displaced entry is fully cleared to key None with no modifiers, so it no
                // longer holds the combination given to the target.
                conflict.KeyCode = Keys.None;
                conflict.Ctrl = false;
                conflict.Shift = false;
                conflict.Alt = false;
            }

            // The target is marked assigned even when it already had this exact combination, as
            // when the same keys are applied again.
            target.Assigned = true;
            target.KeyCode = keyCode;
            target.Ctrl = ctrl;
            target.Shift = shift;
            target.Alt = alt;

            // Only pending entries were changed here; Setting receives them when
            // CommitShortcutSetting runs on OK or Apply.
            return true;
        }
        #endregion
        #endregion
    }
}

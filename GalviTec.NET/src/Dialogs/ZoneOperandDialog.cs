/*
 * Lets the user pick two zones, A and B, from one list of names shown in two drop-down lists, for
 * a zone operation. The constructor builds the controls, fills both lists with the same names and
 * preselects the first and second entries. Every selection change re-runs the check, so OK is
 * enabled only when both lists have a choice and the choices differ. Labels are localized only
 * when the language data is loaded. After OK, the caller reads IndexA and IndexB, which index the
 * passed name list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

using static GalviTec.NET.Controls.ThemeApplier;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// 다면체 공간(ZONE 그룹) 2 개를 선택하는 간소화 다이얼로그. A/B 콤보만 제공한다.
    /// 합집합은 대칭적이라 A/B 순서가 무관하고, 차집합은 사용자가 순서대로 읽어
    /// [공간 A] − [공간 B] 의 의도를 A, B 각각 명시할 수 있게 라벨/콤보를 함께 둔다.
    /// </summary>
    internal class ZoneOperandDialog : Form
    {
        /// <summary>
        /// May be null. Only Union, Subtract and Intersect get their own caption, and only Subtract
        /// shows the hint.
        /// </summary>
        private readonly ZoneBooleanOperation? _Operation;

        private System.ComponentModel.IContainer components;
        private Label labelOperation;
        private Label labelZoneA;
        private ComboBox comboZoneA;
        private Label labelZoneB;
        private ComboBox comboZoneB;
        private Label labelHint;
        private Label labelError;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Reads -1 when nothing is selected. The setter ignores out-of-range values, so the
        /// current selection stays.
        /// </summary>
        public int IndexA
        {
            get => comboZoneA.SelectedIndex;
            set { if (value >= 0 && value < comboZoneA.Items.Count) comboZoneA.SelectedIndex = value; }
        }

        public int IndexB
        {
            get => comboZoneB.SelectedIndex;
            set { if (value >= 0 && value < comboZoneB.Items.Count) comboZoneB.SelectedIndex = value; }
        }

        /// <param name="operation">부울 연산 (차집합 라벨 표기에 사용)</param>
        /// <param name="names">선택 가능한 공간 이름 목록</param>
        internal ZoneOperandDialog(ZoneBooleanOperation? operation, IList<string> names)
        {
            // Must run first, because the combo boxes and buttons used below are null until it
            // creates them.
            InitializeComponent();
            Icon = Resources.VIZZARDX;

            _Operation = operation;

            // A null list leaves both combos empty. Both get identical items, so equal indices
            // mean the same zone.
            foreach (string name in names ?? new List<string>())
            {
                comboZoneA.Items.Add(name);
                comboZoneB.Items.Add(name);
            }
            if (comboZoneA.Items.Count > 0) comboZoneA.SelectedIndex = 0;
            // With a single name, A is 0 and B stays -1, so validation disables OK and asks for
            // both choices.
            if (comboZoneB.Items.Count > 1) comboZoneB.SelectedIndex = 1;

            comboZoneA.SelectedIndexChanged += (sender, e) => UpdateValidation();
            comboZoneB.SelectedIndexChanged += (sender, e) => UpdateValidation();
            buttonOK.Click += ButtonOK_Click;

            SetDialogLanguage();
            // Called explicitly because the handlers were attached after the preselection above
            // and did not fire for it.
            UpdateValidation();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            GalviTec.NET.Controls.ThemeApplier.Apply(this, Current);
        }

        // =====================================================================
        // 언어 적용
        // =====================================================================

        private void SetDialogLanguage()
        {
            // Without loaded language data, the designer texts stay, and the operation label stays
            // empty.
            if (!LanguageManager.IsLoaded()) return;

            Text = OperationText();
            labelOperation.Text = OperationText();
            labelZoneA.Text = LanguageManager.GetString("T01854", "공간 A");
            labelZoneB.Text = LanguageManager.GetString("T01855", "공간 B");
            labelHint.Text = _Operation == ZoneBooleanOperation.Subtract
                ? LanguageManager.GetString("T01856", "A 에서 B 를 뺍니다.")
                : string.Empty;

            buttonOK.Text = LanguageManager.GetString("T0002", "확인");
            buttonCancel.Text = LanguageManager.GetString("T0004", "취소");
        }

        private string OperationText()
        {
            if (_Operation == ZoneBooleanOperation.Union) return LanguageManager.GetString("CON0459", "합집합");
            if (_Operation == ZoneBooleanOperation.Subtract) return LanguageManager.GetString("CON0460", "차집합 (A-B)");
            if (_Operation == ZoneBooleanOperation.Intersect) return LanguageManager.GetString("CON0461", "교집합");
            // Fallback for null or any other operation value.
            return LanguageManager.GetString("CON0467", "인접성 분석");
        }

        // =====================================================================
        // 검증
        // =====================================================================

        private void UpdateValidation()
        {
            // SelectedIndex is -1 when a list has no choice.
            bool both = comboZoneA.SelectedIndex >= 0 && comboZoneB.SelectedIndex >= 0;
            bool distinct = comboZoneA.SelectedIndex != comboZoneB.SelectedIndex;

            buttonOK.Enabled = both && distinct;
            if (!both)
            {
                labelError.Text = LanguageManager.GetString("T01857", "공간 A 와 B 를 각각 선택하세요.");
            }
            else if (!distinct)
            {
                labelError.Text = LanguageManager.GetString("T01858", "A 와 B 는 서로 다른 공간이어야 합니다.");
            }
            else
            {
                labelError.Text = string.Empty;
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Leaves DialogResult unset while the choice is invalid. Setting it to OK closes a
            // modal dialog, and Cancel closes through the DialogResult given to buttonCancel.
            if (!buttonOK.Enabled) return;
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelOperation = new System.Windows.Forms.Label();
            this.labelZoneA = new System.Windows.Forms.Label();
            this.comboZoneA = new System.Windows.Forms.ComboBox();
            this.labelZoneB = new System.Windows.Forms.Label();
            this.comboZoneB = new System.Windows.Forms.ComboBox();
            this.labelHint = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelOperation
            // 
            this.labelOperation.AutoSize = true;
            this.labelOperation.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.labelOperation.Location = new System.Drawing.Point(14, 15);
            this.labelOperation.Name = "labelOperation";
            this.labelOperation.Size = new System.Drawing.Size(100, 15);
            this.labelOperation.TabIndex = 0;
            this.labelOperation.Text = "";
            // 
            // labelZoneA
            // 
            this.labelZoneA.AutoSize = true;
            this.labelZoneA.Location = new System.Drawing.Point(16, 50);
            this.labelZoneA.Name = "labelZoneA";
            this.labelZoneA.Size = new System.Drawing.Size(50, 12);
            this.labelZoneA.TabIndex = 1;
            this.labelZoneA.Text = "공간 A";
            // 
            // comboZoneA
            // 
            this.comboZoneA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZoneA.Location = new System.Drawing.Point(76, 46);
            this.comboZoneA.Name = "comboZoneA";
            this.comboZoneA.Size = new System.Drawing.Size(280, 20);
            this.comboZoneA.TabIndex = 2;
            // 
            // labelZoneB
            // 
            this.labelZoneB.AutoSize = true;
            this.labelZoneB.Location = new System.Drawing.Point(16, 82);
            this.labelZoneB.Name = "labelZoneB";
            this.labelZoneB.Size = new System.Drawing.Size(50, 12);
            this.labelZoneB.TabIndex = 3;
            this.labelZoneB.Text = "공간 B";
            // 
            // comboZoneB
            // 
            this.comboZoneB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZoneB.Location = new System.Drawing.Point(76, 78);
            this.comboZoneB.Name = "comboZoneB";
            this.comboZoneB.Size = new System.Drawing.Size(280, 20);
            this.comboZoneB.TabIndex = 4;
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelHint.Location = new System.Drawing.Point(76, 108);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(50, 12);
            this.labelHint.TabIndex = 5;
            this.labelHint.Text = "";
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.Firebrick;
            this.labelError.Location = new System.Drawing.Point(76, 128);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(50, 12);
            this.labelError.TabIndex = 6;
            this.labelError.Text = "";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(200, 152);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "확인";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(281, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "취소";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ZoneOperandDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(372, 188);
            this.Controls.Add(this.labelOperation);
            this.Controls.Add(this.labelZoneA);
            this.Controls.Add(this.comboZoneA);
            this.Controls.Add(this.labelZoneB);
            this.Controls.Add(this.comboZoneB);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoneOperandDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "다면체 공간";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

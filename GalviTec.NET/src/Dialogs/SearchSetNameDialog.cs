/*
 * Modal dialog that takes a name and a description for a search set, optionally prefilled with
 * existing values. OK closes it only when the name is not blank. Callers then read the trimmed
 * text through SetName and SetDescription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Properties;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal class SearchSetNameDialog : Form
    {
        #region Field

        private Label _lblName;
        private TextBox _txtName;
        private Label _lblDescription;
        private TextBox _txtDescription;
        private Button _btnOk;
        private Button _btnCancel;

        #endregion

        #region Constructor

        internal SearchSetNameDialog()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Null arguments become empty text boxes, so both properties always return a string.
        /// </summary>
        internal SearchSetNameDialog(string name, string description)
        {
            this.InitializeComponent();
            this._txtName.Text = name ?? string.Empty;
            this._txtDescription.Text = description ?? string.Empty;
        }

        #endregion

        #region Property

        /// <summary>
        /// Trimmed on every read. After an OK result it is never empty, because Ok_Click rejects
        /// whitespace-only names.
        /// </summary>
        internal string SetName
        {
            get
            {
                return this._txtName.Text.Trim();
            }
        }

        internal string SetDescription
        {
            get
            {
                return this._txtDescription.Text.Trim();
            }
        }

        #endregion

        #region Override

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        #endregion

        #region Method

        /// <summary>
        /// The field column starts at 8 + 60 + 8 = 76 and is 360 - 76 - 8 = 276 wide. OK sits at
        /// 360 - 8 - 88 - 8 - 88 = 168. Cancel sits at 352 - 88 = 264, so its right edge lines up
        /// with the text boxes. The client height is 8 + 62 + 28 + 8 = 106.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblName = new Label();
            this._txtName = new TextBox();
            this._lblDescription = new Label();
            this._txtDescription = new TextBox();
            this._btnOk = new Button();
            this._btnCancel = new Button();
            this.SuspendLayout();

            const int sideMargin = 8;
            const int labelWidth = 60;
            const int dialogWidth = 360;
            int fieldX = sideMargin + labelWidth + sideMargin;
            int fieldWidth = dialogWidth - fieldX - sideMargin;

            this._lblName.AutoSize = false;
            this._lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this._lblName.Location = new Point(sideMargin, sideMargin + 4);
            this._lblName.Size = new Size(labelWidth, 21);
            this._lblName.Text = LanguageManager.GetString("T0203", "이름");

            this._txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._txtName.Location = new Point(fieldX, sideMargin);
            this._txtName.Size = new Size(fieldWidth, 21);

            this._lblDescription.AutoSize = false;
            this._lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this._lblDescription.Location = new Point(sideMargin, sideMargin + 33);
            this._lblDescription.Size = new Size(labelWidth, 21);
            this._lblDescription.Text = LanguageManager.GetString("T0343", "설명");

            this._txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._txtDescription.Location = new Point(fieldX, sideMargin + 29);
            this._txtDescription.Size = new Size(fieldWidth, 21);

            this._btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnOk.Location = new Point(dialogWidth - sideMargin - 88 - sideMargin - 88, sideMargin + 62);
            this._btnOk.Size = new Size(88, 28);
            this._btnOk.Text = LanguageManager.GetString("T0002", "확인");
            this._btnOk.Click += new EventHandler(this.Ok_Click);

            this._btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(this._txtName.Right - 88, sideMargin + 62);
            this._btnCancel.Size = new Size(88, 28);
            this._btnCancel.Text = LanguageManager.GetString("T0004", "취소");

            this.Controls.Add(this._lblName);
            this.Controls.Add(this._txtName);
            this.Controls.Add(this._lblDescription);
            this.Controls.Add(this._txtDescription);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);

            this.AcceptButton = this._btnOk;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(dialogWidth, sideMargin + 62 + 28 + sideMargin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.VIZZARDX;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(SearchSetNameDialog);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = LanguageManager.GetString("T0838", "검색 조건 저장");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so both a click and Enter come through
        /// this check. A blank name keeps the dialog open with focus back on the name box.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this._txtName.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("T0837", "이름을 입력해야 합니다."),
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                this._txtName.Focus();
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}

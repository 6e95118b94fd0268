/*
 * Asks for a group name under a given parent group, used both for adding a group and for renaming
 * one. The constructor shows the parent's name, or a localized top-level label when there is no
 * parent. In rename mode it also fills in and selects the current name. NameText is read live from
 * the textbox. OK refuses a name that is blank after trimming.
 */
using System;
using System.Windows.Forms;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls.Timeline
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// 애니메이션 그룹 이름 입력 dlg
    /// </summary>
    internal class AnimationGroupNameDialog : Form, ILocalizable
    {
        private System.ComponentModel.IContainer? components;

        #region Properties
        /// <summary>
        /// Set only from the constructor argument and never changed; null means the top level.
        /// </summary>
        public AnimationGroup? SelectedParentGroup { get; private set; }

        /// <summary>
        /// Read each time from the textbox, so callers should take it after DialogResult.OK.
        /// </summary>
        public string NameText => txtName.Text.Trim();

        private readonly AnimationGroup? _renameTarget;
        #endregion

        #region Constructor / Destructor
        public AnimationGroupNameDialog(AnimationGroup? parentGroup, AnimationGroup? renameTarget = null)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX; // 아이콘

            SelectedParentGroup = parentGroup;
            _renameTarget = renameTarget;

            lblParentName.Text = (SelectedParentGroup != null) ? SelectedParentGroup.Name : LanguageManager.GetString("T01635", "(최상위)");

            // Only rename mode fills in the text and changes the title; add mode starts with an
            // empty box.
            if (_renameTarget != null)
            {
                Text = LanguageManager.GetString("T0808", "그룹 이름 변경");
                txtName.Text = _renameTarget.Name;
                txtName.SelectAll();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }
        #endregion

        #region Event handler
        private void btnOK_Click(object? sender, EventArgs e)
        {
            // An empty or whitespace-only name shows a notice and returns without closing the
            // dialog.
            if (string.IsNullOrEmpty(NameText))
            {
                MessageBox.Show(LanguageManager.GetString("T01652", "그룹 이름을 입력해 주세요."),
                                LanguageManager.GetString("T0801", "알림"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        /// <summary>
        /// Builds a two-row grid with the parent label and the name box, above a button bar. Cancel
        /// closes through its DialogResult, and OK goes through btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            tableMain = new TableLayoutPanel();
            lblParent = new Label();
            lblParentName = new Label();
            lblName = new Label();
            txtName = new TextBox();
            pnlButtons = new FlowLayoutPanel();
            btnCancel = new Button();
            btnOK = new Button();
            tableMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tableMain
            // 
            tableMain.ColumnCount = 2;
            tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMain.Controls.Add(lblParent, 0, 0);
            tableMain.Controls.Add(lblParentName, 1, 0);
            tableMain.Controls.Add(lblName, 0, 1);
            tableMain.Controls.Add(txtName, 1, 1);
            tableMain.Dock = DockStyle.Top;
            tableMain.Location = new System.Drawing.Point(0, 0);
            tableMain.Name = "tableMain";
            tableMain.Padding = new Padding(8);
            tableMain.RowCount = 2;
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableMain.Size = new System.Drawing.Size(300, 62);
            tableMain.TabIndex = 0;
            // 
            // lblParent
            // 
            lblParent.Dock = DockStyle.Fill;
            lblParent.Location = new System.Drawing.Point(11, 8);
            lblParent.Name = "lblParent";
            lblParent.Size = new System.Drawing.Size(84, 23);
            lblParent.TabIndex = 0;
            lblParent.Text = "부모 그룹";
            lblParent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblParentName
            // 
            lblParentName.Dock = DockStyle.Fill;
            lblParentName.Location = new System.Drawing.Point(101, 8);
            lblParentName.Name = "lblParentName";
            lblParentName.Size = new System.Drawing.Size(188, 23);
            lblParentName.TabIndex = 1;
            lblParentName.Text = "(최상위)";
            lblParentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            lblName.Dock = DockStyle.Fill;
            lblName.Location = new System.Drawing.Point(11, 31);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(84, 23);
            lblName.TabIndex = 2;
            lblName.Text = "그룹 이름";
            lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            txtName.Dock = DockStyle.Fill;
            txtName.Location = new System.Drawing.Point(101, 34);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(188, 21);
            txtName.TabIndex = 3;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Location = new System.Drawing.Point(0, 66);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Padding = new Padding(6);
            pnlButtons.Size = new System.Drawing.Size(300, 38);
            pnlButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(213, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "취소";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(135, 9);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(72, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;
            // 
            // AnimationGroupNameDialog
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(300, 104);
            Controls.Add(tableMain);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AnimationGroupNameDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "그룹 추가";
            tableMain.ResumeLayout(false);
            tableMain.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Label lblParent;
        private System.Windows.Forms.Label lblParentName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Applies localized text to the title, the labels and the buttons; it is called through
        /// Localizer.Apply.
        /// </summary>
        public void SetLanguage()
        {
            this.Text = LanguageManager.GetString("T01654", "그룹 추가");

            lblParent.Text = LanguageManager.GetString("T01674", "부모 그룹");
            lblParentName.Text = LanguageManager.GetString("T01635", "(최상위)");
            lblName.Text = LanguageManager.GetString("T01650", "그룹 이름");

            btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            btnOK.Text = LanguageManager.GetString("T0002", "확인");
        }
    }
}

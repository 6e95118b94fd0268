using GalviTec.NET.Manager;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    partial class AnimationLinkActionPanel
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpCommon = null;
        private System.Windows.Forms.TableLayoutPanel tableCommon = null;

        private System.Windows.Forms.Label lblStartTime = null;
        private System.Windows.Forms.NumericUpDown numStartTime = null;

        private System.Windows.Forms.Label lblDuration = null;
        private System.Windows.Forms.NumericUpDown numDuration = null;

        private System.Windows.Forms.GroupBox grpLinkGroup = null;
        private System.Windows.Forms.Label lblExplain = null;
        private System.Windows.Forms.TreeView tvGroup = null;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons = null;
        private System.Windows.Forms.Button btnCancel = null;
        private System.Windows.Forms.Button btnOK = null;
        private System.Windows.Forms.Button btnPreview = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grpCommon = new System.Windows.Forms.GroupBox();
            this.tableCommon = new System.Windows.Forms.TableLayoutPanel();

            this.lblStartTime = new System.Windows.Forms.Label();
            this.numStartTime = new System.Windows.Forms.NumericUpDown();

            this.lblDuration = new System.Windows.Forms.Label();
            this.numDuration = new System.Windows.Forms.NumericUpDown();

            this.grpLinkGroup = new System.Windows.Forms.GroupBox();
            this.tvGroup = new System.Windows.Forms.TreeView();
            this.lblExplain = new System.Windows.Forms.Label();

            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();

            this.grpCommon.SuspendLayout();
            this.tableCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).BeginInit();
            this.grpLinkGroup.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();

            // 
            // grpCommon
            // 
            this.grpCommon.Controls.Add(this.tableCommon);
            this.grpCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpCommon.Location = new System.Drawing.Point(6, 6);
            this.grpCommon.Name = "grpCommon";
            this.grpCommon.Padding = new System.Windows.Forms.Padding(6);
            this.grpCommon.Size = new System.Drawing.Size(288, 88);
            this.grpCommon.TabIndex = 0;
            this.grpCommon.TabStop = false;
            this.grpCommon.Text = "애니메이션 액션";

            // 
            // tableCommon
            // 
            this.tableCommon.ColumnCount = 2;
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCommon.Controls.Add(this.lblStartTime, 0, 0);
            this.tableCommon.Controls.Add(this.numStartTime, 1, 0);
            this.tableCommon.Controls.Add(this.lblDuration, 0, 1);
            this.tableCommon.Controls.Add(this.numDuration, 1, 1);
            this.tableCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCommon.Name = "tableCommon";
            this.tableCommon.RowCount = 2;
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.TabIndex = 0;

            // 
            // lblStartTime
            // 
            this.lblStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Text = "시작 시간(초)";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // numStartTime
            // 
            this.numStartTime.DecimalPlaces = 2;
            this.numStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numStartTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStartTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numStartTime.Name = "numStartTime";

            // 
            // lblDuration
            // 
            this.lblDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Text = "지속 시간(초)";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // numDuration
            // 
            this.numDuration.DecimalPlaces = 2;
            this.numDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numDuration.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numDuration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numDuration.Name = "numDuration";

            // 
            // grpLinkGroup
            // 
            this.grpLinkGroup.Controls.Add(this.tvGroup);
            this.grpLinkGroup.Controls.Add(this.lblExplain);
            this.grpLinkGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpLinkGroup.Location = new System.Drawing.Point(6, 94);
            this.grpLinkGroup.Name = "grpLinkGroup";
            this.grpLinkGroup.Padding = new System.Windows.Forms.Padding(6);
            this.grpLinkGroup.Size = new System.Drawing.Size(288, 240);
            this.grpLinkGroup.TabIndex = 1;
            this.grpLinkGroup.TabStop = false;
            this.grpLinkGroup.Text = "연결 그룹";
            // 
            // lblExplain
            // 
            this.lblExplain.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(276, 44);
            this.lblExplain.Text = "이 그룹에 선택한 그룹이 붙어 있는 것처럼 함께 움직이게 됩니다.\r\n예: 크레인 후크에 자재를 걸때";

            // 
            // tvGroup
            // 
            this.tvGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGroup.FullRowSelect = true;
            this.tvGroup.HideSelection = false;
            this.tvGroup.Name = "tvGroup";
            this.tvGroup.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGroup_AfterSelect);

            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnPreview);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Location = new System.Drawing.Point(6, 334);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Size = new System.Drawing.Size(288, 40);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 24);
            this.btnCancel.Text = "취소";
            this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 24);
            this.btnOK.Text = "확인";
            this.btnOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(76, 24);
            this.btnPreview.Text = "미리보기";
            this.btnPreview.Click += new System.EventHandler(this.buttonPreview_Click);

            // 
            // AnimationLinkActionPanel
            // 
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grpLinkGroup);
            this.Controls.Add(this.grpCommon);
            this.Name = "AnimationLinkActionPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(300, 384);
            this.grpCommon.ResumeLayout(false);
            this.tableCommon.ResumeLayout(false);
            this.tableCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).EndInit();
            this.grpLinkGroup.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public void SetLanguage()
        {
            this.grpCommon.Text = LanguageManager.GetString("T01703", "애니메이션 액션");
            this.lblStartTime.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
            this.lblDuration.Text = LanguageManager.GetString("T01743", "지속 시간(초)");
            this.grpLinkGroup.Text = LanguageManager.GetString("T01715", "연결 그룹");
            this.lblExplain.Text = LanguageManager.GetString("T01728", "이 그룹에 선택한 그룹이 붙어 있는 것처럼 함께 움직이게 됩니다.\r\n예: 크레인 후크에 자재를 걸때");
            this.btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            this.btnOK.Text = LanguageManager.GetString("T0002", "확인");
            this.btnPreview.Text = LanguageManager.GetString("T0486", "미리보기");
        }
    }
}

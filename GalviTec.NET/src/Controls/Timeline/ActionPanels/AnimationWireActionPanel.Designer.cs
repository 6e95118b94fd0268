namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
	partial class AnimationWireActionPanel
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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
			this.grpPosition = new System.Windows.Forms.GroupBox();
			this.tablePosition = new System.Windows.Forms.TableLayoutPanel();
			this.dgvPositionList = new System.Windows.Forms.DataGridView();
			this.colStartPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEndPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblStartPosition = new System.Windows.Forms.Label();
			this.flowStartPos = new System.Windows.Forms.FlowLayoutPanel();
			this.numStartPositionX = new System.Windows.Forms.NumericUpDown();
			this.numStartPositionY = new System.Windows.Forms.NumericUpDown();
			this.numStartPositionZ = new System.Windows.Forms.NumericUpDown();
			this.btnStartPositionSelect = new System.Windows.Forms.Button();
			this.lblEndPosition = new System.Windows.Forms.Label();
			this.flowEndPos = new System.Windows.Forms.FlowLayoutPanel();
			this.numEndPositionX = new System.Windows.Forms.NumericUpDown();
			this.numEndPositionY = new System.Windows.Forms.NumericUpDown();
			this.numEndPositionZ = new System.Windows.Forms.NumericUpDown();
			this.btnEndPositionSelect = new System.Windows.Forms.Button();
			this.flowWireButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAddPosition = new System.Windows.Forms.Button();
			this.btnModifyPosition = new System.Windows.Forms.Button();
			this.btnRemovePosition = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.grpCommon.SuspendLayout();
			this.tableCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDuration)).BeginInit();
			this.grpLinkGroup.SuspendLayout();
			this.grpPosition.SuspendLayout();
			this.tablePosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPositionList)).BeginInit();
			this.flowStartPos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStartPositionX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartPositionY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartPositionZ)).BeginInit();
			this.flowEndPos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEndPositionX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndPositionY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndPositionZ)).BeginInit();
			this.flowWireButtons.SuspendLayout();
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
			this.grpLinkGroup.Size = new System.Drawing.Size(288, 170);
			this.grpLinkGroup.TabIndex = 1;
			this.grpLinkGroup.TabStop = false;
			this.grpLinkGroup.Text = "연결 그룹";
			// 
			// lblExplain
			// 
			this.lblExplain.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblExplain.Name = "lblExplain";
			this.lblExplain.Size = new System.Drawing.Size(276, 32);
			this.lblExplain.Text = "이 그룹의 시작 위치부터 선택한 그룹의 끝 위치까지 선분(와이어)이 그려집니다.";
			// 
			// tvGroup
			// 
			this.tvGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvGroup.FullRowSelect = true;
			this.tvGroup.HideSelection = false;
			this.tvGroup.Name = "tvGroup";
			this.tvGroup.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGroup_AfterSelect);
			// 
			// grpPosition
			// 
			this.grpPosition.Controls.Add(this.tablePosition);
			this.grpPosition.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpPosition.Location = new System.Drawing.Point(6, 264);
			this.grpPosition.Name = "grpPosition";
			this.grpPosition.Padding = new System.Windows.Forms.Padding(6);
			this.grpPosition.Size = new System.Drawing.Size(288, 264);
			this.grpPosition.TabIndex = 2;
			this.grpPosition.TabStop = false;
			this.grpPosition.Text = "와이어 위치";
			// 
			// tablePosition
			// 
			this.tablePosition.ColumnCount = 2;
			this.tablePosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tablePosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePosition.Controls.Add(this.dgvPositionList, 0, 0);
			this.tablePosition.Controls.Add(this.lblStartPosition, 0, 1);
			this.tablePosition.Controls.Add(this.flowStartPos, 1, 1);
			this.tablePosition.Controls.Add(this.lblEndPosition, 0, 2);
			this.tablePosition.Controls.Add(this.flowEndPos, 1, 2);
			this.tablePosition.Controls.Add(this.flowWireButtons, 1, 3);
			this.tablePosition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePosition.Name = "tablePosition";
			this.tablePosition.RowCount = 4;
			this.tablePosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tablePosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tablePosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tablePosition.TabIndex = 0;
			this.tablePosition.SetColumnSpan(this.dgvPositionList, 2);
			// 
			// dgvPositionList
			// 
			this.dgvPositionList.AllowUserToAddRows = false;
			this.dgvPositionList.AllowUserToDeleteRows = false;
			this.dgvPositionList.AllowUserToResizeRows = false;
			this.dgvPositionList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvPositionList.BackgroundColor = System.Drawing.Color.White;
			this.dgvPositionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPositionList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colStartPosition,
			this.colEndPosition});
			this.dgvPositionList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvPositionList.MultiSelect = false;
			this.dgvPositionList.Name = "dgvPositionList";
			this.dgvPositionList.ReadOnly = true;
			this.dgvPositionList.RowHeadersVisible = false;
			this.dgvPositionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvPositionList.TabIndex = 0;
			// 
			// colStartPosition
			// 
			this.colStartPosition.DataPropertyName = "StartPosition";
			this.colStartPosition.FillWeight = 50F;
			this.colStartPosition.HeaderText = "시작 위치";
			this.colStartPosition.Name = "colStartPosition";
			this.colStartPosition.ReadOnly = true;
			// 
			// colEndPosition
			// 
			this.colEndPosition.DataPropertyName = "EndPosition";
			this.colEndPosition.FillWeight = 50F;
			this.colEndPosition.HeaderText = "끝 위치";
			this.colEndPosition.Name = "colEndPosition";
			this.colEndPosition.ReadOnly = true;
			// 
			// lblStartPosition
			// 
			this.lblStartPosition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStartPosition.Name = "lblStartPosition";
			this.lblStartPosition.Text = "시작 위치(mm)";
			this.lblStartPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// flowStartPos
			// 
			this.flowStartPos.Controls.Add(this.numStartPositionX);
			this.flowStartPos.Controls.Add(this.numStartPositionY);
			this.flowStartPos.Controls.Add(this.numStartPositionZ);
			this.flowStartPos.Controls.Add(this.btnStartPositionSelect);
			this.flowStartPos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowStartPos.Name = "flowStartPos";
			// 
			// numStartPositionX
			// 
			this.numStartPositionX.DecimalPlaces = 1;
			this.numStartPositionX.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numStartPositionX.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.numStartPositionX.Name = "numStartPositionX";
			this.numStartPositionX.Size = new System.Drawing.Size(46, 21);
			// 
			// numStartPositionY
			// 
			this.numStartPositionY.DecimalPlaces = 1;
			this.numStartPositionY.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numStartPositionY.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.numStartPositionY.Name = "numStartPositionY";
			this.numStartPositionY.Size = new System.Drawing.Size(46, 21);
			// 
			// numStartPositionZ
			// 
			this.numStartPositionZ.DecimalPlaces = 1;
			this.numStartPositionZ.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numStartPositionZ.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.numStartPositionZ.Name = "numStartPositionZ";
			this.numStartPositionZ.Size = new System.Drawing.Size(46, 21);
			// 
			// btnStartPositionSelect
			// 
			this.btnStartPositionSelect.Name = "btnStartPositionSelect";
			this.btnStartPositionSelect.Size = new System.Drawing.Size(48, 24);
			this.btnStartPositionSelect.Text = "선택";
			this.btnStartPositionSelect.Click += new System.EventHandler(this.buttonStartPositionSelect_Click);
			// 
			// lblEndPosition
			// 
			this.lblEndPosition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblEndPosition.Name = "lblEndPosition";
			this.lblEndPosition.Text = "끝 위치(mm)";
			this.lblEndPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// flowEndPos
			// 
			this.flowEndPos.Controls.Add(this.numEndPositionX);
			this.flowEndPos.Controls.Add(this.numEndPositionY);
			this.flowEndPos.Controls.Add(this.numEndPositionZ);
			this.flowEndPos.Controls.Add(this.btnEndPositionSelect);
			this.flowEndPos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowEndPos.Name = "flowEndPos";
			// 
			// numEndPositionX
			// 
			this.numEndPositionX.DecimalPlaces = 1;
			this.numEndPositionX.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numEndPositionX.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.numEndPositionX.Name = "numEndPositionX";
			this.numEndPositionX.Size = new System.Drawing.Size(46, 21);
			// 
			// numEndPositionY
			// 
			this.numEndPositionY.DecimalPlaces = 1;
			this.numEndPositionY.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numEndPositionY.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.numEndPositionY.Name = "numEndPositionY";
			this.numEndPositionY.Size = new System.Drawing.Size(46, 21);
			// 
			// numEndPositionZ
			// 
			this.numEndPositionZ.DecimalPlaces = 1;
			this.numEndPositionZ.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
			this.numEndPositionZ.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
			this.numEndPositionZ.Name = "numEndPositionZ";
			this.numEndPositionZ.Size = new System.Drawing.Size(46, 21);
			// 
			// btnEndPositionSelect
			// 
			this.btnEndPositionSelect.Name = "btnEndPositionSelect";
			this.btnEndPositionSelect.Size = new System.Drawing.Size(48, 24);
			this.btnEndPositionSelect.Text = "선택";
			this.btnEndPositionSelect.Click += new System.EventHandler(this.buttonEndPositionSelect_Click);
			// 
			// flowWireButtons
			// 
			this.flowWireButtons.Controls.Add(this.btnAddPosition);
			this.flowWireButtons.Controls.Add(this.btnModifyPosition);
			this.flowWireButtons.Controls.Add(this.btnRemovePosition);
			this.flowWireButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowWireButtons.Name = "flowWireButtons";
			// 
			// btnAddPosition
			// 
			this.btnAddPosition.Name = "btnAddPosition";
			this.btnAddPosition.Size = new System.Drawing.Size(56, 24);
			this.btnAddPosition.Text = "추가";
			this.btnAddPosition.Click += new System.EventHandler(this.buttonAddWire_Click);
			// 
			// btnModifyPosition
			// 
			this.btnModifyPosition.Name = "btnModifyPosition";
			this.btnModifyPosition.Size = new System.Drawing.Size(56, 24);
			this.btnModifyPosition.Text = "수정";
			this.btnModifyPosition.Click += new System.EventHandler(this.buttonModifyWire_Click);
			// 
			// btnRemovePosition
			// 
			this.btnRemovePosition.Name = "btnRemovePosition";
			this.btnRemovePosition.Size = new System.Drawing.Size(56, 24);
			this.btnRemovePosition.Text = "삭제";
			this.btnRemovePosition.Click += new System.EventHandler(this.buttonRemoveWire_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnPreview);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlButtons.Location = new System.Drawing.Point(6, 528);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(4);
			this.pnlButtons.Size = new System.Drawing.Size(288, 40);
			this.pnlButtons.TabIndex = 3;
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
			// AnimationWireActionPanel
			// 
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.grpPosition);
			this.Controls.Add(this.grpLinkGroup);
			this.Controls.Add(this.grpCommon);
			this.Name = "AnimationWireActionPanel";
			this.Padding = new System.Windows.Forms.Padding(6);
			this.Size = new System.Drawing.Size(300, 578);
			this.grpCommon.ResumeLayout(false);
			this.tableCommon.ResumeLayout(false);
			this.tableCommon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDuration)).EndInit();
			this.grpLinkGroup.ResumeLayout(false);
			this.grpPosition.ResumeLayout(false);
			this.tablePosition.ResumeLayout(false);
			this.tablePosition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPositionList)).EndInit();
			this.flowStartPos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numStartPositionX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartPositionY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartPositionZ)).EndInit();
			this.flowEndPos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numEndPositionX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndPositionY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndPositionZ)).EndInit();
			this.flowWireButtons.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox grpCommon;
		private System.Windows.Forms.TableLayoutPanel tableCommon;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.NumericUpDown numStartTime;
		private System.Windows.Forms.Label lblDuration;
		private System.Windows.Forms.NumericUpDown numDuration;
		private System.Windows.Forms.GroupBox grpLinkGroup;
		private System.Windows.Forms.Label lblExplain;
		private System.Windows.Forms.TreeView tvGroup;
		private System.Windows.Forms.GroupBox grpPosition;
		private System.Windows.Forms.TableLayoutPanel tablePosition;
		private System.Windows.Forms.DataGridView dgvPositionList;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStartPosition;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEndPosition;
		private System.Windows.Forms.Label lblStartPosition;
		private System.Windows.Forms.FlowLayoutPanel flowStartPos;
		private System.Windows.Forms.NumericUpDown numStartPositionX;
		private System.Windows.Forms.NumericUpDown numStartPositionY;
		private System.Windows.Forms.NumericUpDown numStartPositionZ;
		private System.Windows.Forms.Button btnStartPositionSelect;
		private System.Windows.Forms.Label lblEndPosition;
		private System.Windows.Forms.FlowLayoutPanel flowEndPos;
		private System.Windows.Forms.NumericUpDown numEndPositionX;
		private System.Windows.Forms.NumericUpDown numEndPositionY;
		private System.Windows.Forms.NumericUpDown numEndPositionZ;
		private System.Windows.Forms.Button btnEndPositionSelect;
		private System.Windows.Forms.FlowLayoutPanel flowWireButtons;
		private System.Windows.Forms.Button btnAddPosition;
		private System.Windows.Forms.Button btnModifyPosition;
		private System.Windows.Forms.Button btnRemovePosition;
		private System.Windows.Forms.FlowLayoutPanel pnlButtons;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnPreview;
	}
}

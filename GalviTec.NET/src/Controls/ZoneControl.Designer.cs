namespace GalviTec.NET.Controls
{
    partial class ZoneControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitZone = new System.Windows.Forms.SplitContainer();
            this.listViewPlanes = new System.Windows.Forms.ListView();
            this.columnHeaderPlaneName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPlaneFlip = new System.Windows.Forms.ColumnHeader();
            this.splitZoneDetail = new System.Windows.Forms.SplitContainer();
            this.toolStripZoneTree = new System.Windows.Forms.ToolStrip();
            this.tsbZoneSort = new System.Windows.Forms.ToolStripButton();
            this.tsbZoneSearch = new ToolStripSearchBox();
            this.treeViewZones = new EnhancedTreeView();
            this.panelZoneDetail = new System.Windows.Forms.Panel();
            this.textBoxResult = new System.Windows.Forms.TextBox();
            this.tableLayoutOption = new System.Windows.Forms.TableLayoutPanel();
            this.labelAdjacency = new System.Windows.Forms.Label();
            this.numericAdjacency = new System.Windows.Forms.NumericUpDown();
            this.labelCell = new System.Windows.Forms.Label();
            this.numericCell = new System.Windows.Forms.NumericUpDown();
            this.labelAngle = new System.Windows.Forms.Label();
            this.numericAngle = new System.Windows.Forms.NumericUpDown();
            this.labelStatus = new System.Windows.Forms.Label();
            this.contextMenuStripPlane = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemPlaneFlip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPlaneDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPlaneDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripZone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemZoneRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneClone = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemZoneZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneFaceColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemZoneShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneHideAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneIsolate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemZoneDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneDeleteHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoneDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitZone)).BeginInit();
            this.splitZone.Panel1.SuspendLayout();
            this.splitZone.Panel2.SuspendLayout();
            this.splitZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitZoneDetail)).BeginInit();
            this.toolStripZoneTree.SuspendLayout();
            this.splitZoneDetail.Panel1.SuspendLayout();
            this.splitZoneDetail.Panel2.SuspendLayout();
            this.splitZoneDetail.SuspendLayout();
            this.panelZoneDetail.SuspendLayout();
            this.tableLayoutOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAdjacency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAngle)).BeginInit();
            this.contextMenuStripPlane.SuspendLayout();
            this.contextMenuStripZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelStatus.Location = new System.Drawing.Point(0, 336);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStatus.Size = new System.Drawing.Size(320, 34);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "";
            // 
            // splitZone
            // 
            this.splitZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZone.Location = new System.Drawing.Point(0, 0);
            this.splitZone.Name = "splitZone";
            this.splitZone.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitZone.Panel1.Controls.Add(this.listViewPlanes);
            this.splitZone.Panel2.Controls.Add(this.splitZoneDetail);
            this.splitZone.Size = new System.Drawing.Size(320, 336);
            this.splitZone.SplitterDistance = 110;
            this.splitZone.TabIndex = 0;
            // 
            // listViewPlanes
            // 
            this.listViewPlanes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPlaneName,
            this.columnHeaderPlaneFlip});
            this.listViewPlanes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPlanes.FullRowSelect = true;
            this.listViewPlanes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPlanes.HideSelection = false;
            this.listViewPlanes.Location = new System.Drawing.Point(0, 0);
            this.listViewPlanes.MultiSelect = false;
            this.listViewPlanes.Name = "listViewPlanes";
            this.listViewPlanes.Size = new System.Drawing.Size(320, 110);
            this.listViewPlanes.TabIndex = 0;
            this.listViewPlanes.UseCompatibleStateImageBehavior = false;
            this.listViewPlanes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderPlaneName
            // 
            this.columnHeaderPlaneName.Text = "이름";
            this.columnHeaderPlaneName.Width = 180;
            // 
            // columnHeaderPlaneFlip
            // 
            this.columnHeaderPlaneFlip.Text = "반전";
            this.columnHeaderPlaneFlip.Width = 60;
            // 
            // splitZoneDetail
            // 
            this.splitZoneDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZoneDetail.Location = new System.Drawing.Point(0, 0);
            this.splitZoneDetail.Name = "splitZoneDetail";
            this.splitZoneDetail.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitZoneDetail.Panel1.Controls.Add(this.treeViewZones);
            this.splitZoneDetail.Panel1.Controls.Add(this.toolStripZoneTree);
            this.splitZoneDetail.Panel2.Controls.Add(this.panelZoneDetail);
            this.splitZoneDetail.Size = new System.Drawing.Size(320, 222);
            this.splitZoneDetail.SplitterDistance = 110;
            this.splitZoneDetail.TabIndex = 0;
            // 
            // toolStripZoneTree
            // 
            this.toolStripZoneTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripZoneTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbZoneSort,
            this.tsbZoneSearch});
            this.toolStripZoneTree.Location = new System.Drawing.Point(0, 0);
            this.toolStripZoneTree.Name = "toolStripZoneTree";
            this.toolStripZoneTree.Size = new System.Drawing.Size(320, 25);
            this.toolStripZoneTree.TabIndex = 1;
            // 
            // tsbZoneSort
            // 
            this.tsbZoneSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneSort.Name = "tsbZoneSort";
            this.tsbZoneSort.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneSort.Text = "정렬";
            // 
            // tsbZoneSearch
            // 
            this.tsbZoneSearch.Name = "tsbZoneSearch";
            this.tsbZoneSearch.Size = new System.Drawing.Size(120, 22);
            // 
            // treeViewZones
            // 
            this.treeViewZones.CheckBoxes = true;
            this.treeViewZones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewZones.HideSelection = false;
            this.treeViewZones.Location = new System.Drawing.Point(0, 25);
            this.treeViewZones.Name = "treeViewZones";
            this.treeViewZones.Size = new System.Drawing.Size(320, 85);
            this.treeViewZones.TabIndex = 0;
            // 
            // panelZoneDetail
            // 
            this.panelZoneDetail.Controls.Add(this.textBoxResult);
            this.panelZoneDetail.Controls.Add(this.tableLayoutOption);
            this.panelZoneDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZoneDetail.Location = new System.Drawing.Point(0, 0);
            this.panelZoneDetail.Name = "panelZoneDetail";
            this.panelZoneDetail.Size = new System.Drawing.Size(320, 108);
            this.panelZoneDetail.TabIndex = 0;
            // 
            // textBoxResult
            // 
            this.textBoxResult.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxResult.Font = new System.Drawing.Font("Consolas", 8.25F);
            this.textBoxResult.Location = new System.Drawing.Point(0, 58);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxResult.Size = new System.Drawing.Size(320, 50);
            this.textBoxResult.TabIndex = 1;
            this.textBoxResult.TabStop = false;
            this.textBoxResult.WordWrap = false;
            // 
            // tableLayoutOption
            // 
            this.tableLayoutOption.ColumnCount = 4;
            this.tableLayoutOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutOption.Controls.Add(this.labelAdjacency, 0, 0);
            this.tableLayoutOption.Controls.Add(this.numericAdjacency, 1, 0);
            this.tableLayoutOption.Controls.Add(this.labelCell, 0, 1);
            this.tableLayoutOption.Controls.Add(this.numericCell, 1, 1);
            this.tableLayoutOption.Controls.Add(this.labelAngle, 2, 0);
            this.tableLayoutOption.Controls.Add(this.numericAngle, 3, 0);
            this.tableLayoutOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutOption.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutOption.Name = "tableLayoutOption";
            this.tableLayoutOption.RowCount = 2;
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutOption.Size = new System.Drawing.Size(320, 58);
            this.tableLayoutOption.TabIndex = 0;
            // 
            // labelAdjacency
            // 
            this.labelAdjacency.AutoSize = true;
            this.labelAdjacency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdjacency.Location = new System.Drawing.Point(3, 0);
            this.labelAdjacency.Name = "labelAdjacency";
            this.labelAdjacency.Size = new System.Drawing.Size(74, 29);
            this.labelAdjacency.TabIndex = 0;
            this.labelAdjacency.Text = "인접(mm)";
            this.labelAdjacency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericAdjacency
            // 
            this.numericAdjacency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericAdjacency.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericAdjacency.Location = new System.Drawing.Point(83, 3);
            this.numericAdjacency.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericAdjacency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericAdjacency.Name = "numericAdjacency";
            this.numericAdjacency.Size = new System.Drawing.Size(64, 21);
            this.numericAdjacency.TabIndex = 1;
            this.numericAdjacency.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // labelCell
            // 
            this.labelCell.AutoSize = true;
            this.labelCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCell.Location = new System.Drawing.Point(3, 29);
            this.labelCell.Name = "labelCell";
            this.labelCell.Size = new System.Drawing.Size(74, 29);
            this.labelCell.TabIndex = 2;
            this.labelCell.Text = "격자(mm)";
            this.labelCell.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericCell
            // 
            this.numericCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericCell.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericCell.Location = new System.Drawing.Point(83, 32);
            this.numericCell.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericCell.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericCell.Name = "numericCell";
            this.numericCell.Size = new System.Drawing.Size(64, 21);
            this.numericCell.TabIndex = 3;
            this.numericCell.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // labelAngle
            // 
            this.labelAngle.AutoSize = true;
            this.labelAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAngle.Location = new System.Drawing.Point(153, 0);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(74, 29);
            this.labelAngle.TabIndex = 4;
            this.labelAngle.Text = "각도(°)";
            this.labelAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericAngle
            // 
            this.numericAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericAngle.Location = new System.Drawing.Point(233, 3);
            this.numericAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericAngle.Name = "numericAngle";
            this.numericAngle.Size = new System.Drawing.Size(64, 21);
            this.numericAngle.TabIndex = 5;
            this.numericAngle.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // contextMenuStripPlane
            // 
            this.contextMenuStripPlane.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPlaneFlip,
            this.menuItemPlaneDelete,
            this.menuItemPlaneDeleteAll});
            this.contextMenuStripPlane.Name = "contextMenuStripPlane";
            this.contextMenuStripPlane.Size = new System.Drawing.Size(150, 70);
            // 
            // menuItemPlaneFlip
            // 
            this.menuItemPlaneFlip.Name = "menuItemPlaneFlip";
            this.menuItemPlaneFlip.Size = new System.Drawing.Size(149, 22);
            this.menuItemPlaneFlip.Text = "방향 반전";
            // 
            // menuItemPlaneDelete
            // 
            this.menuItemPlaneDelete.Name = "menuItemPlaneDelete";
            this.menuItemPlaneDelete.Size = new System.Drawing.Size(149, 22);
            this.menuItemPlaneDelete.Text = "삭제";
            // 
            // menuItemPlaneDeleteAll
            // 
            this.menuItemPlaneDeleteAll.Name = "menuItemPlaneDeleteAll";
            this.menuItemPlaneDeleteAll.Size = new System.Drawing.Size(149, 22);
            this.menuItemPlaneDeleteAll.Text = "전체 삭제";
            // 
            // contextMenuStripZone
            // 
            this.contextMenuStripZone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemZoneRename,
            this.menuItemZoneClone,
            this.menuItemZoneSeparator3,
            this.menuItemZoneZoom,
            this.menuItemZoneFaceColor,
            this.menuItemZoneSeparator1,
            this.menuItemZoneShowAll,
            this.menuItemZoneHideAll,
            this.menuItemZoneIsolate,
            this.menuItemZoneSeparator2,
            this.menuItemZoneDelete,
            this.menuItemZoneDeleteHidden,
            this.menuItemZoneDeleteAll});
            this.contextMenuStripZone.Name = "contextMenuStripZone";
            this.contextMenuStripZone.Size = new System.Drawing.Size(160, 148);
            // 
            // menuItemZoneRename
            // 
            this.menuItemZoneRename.Name = "menuItemZoneRename";
            this.menuItemZoneRename.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneRename.Text = "이름 변경";
            // 
            // menuItemZoneClone
            // 
            this.menuItemZoneClone.Name = "menuItemZoneClone";
            this.menuItemZoneClone.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneClone.Text = "복제";
            // 
            // menuItemZoneSeparator3
            // 
            this.menuItemZoneSeparator3.Name = "menuItemZoneSeparator3";
            this.menuItemZoneSeparator3.Size = new System.Drawing.Size(156, 6);
            // 
            // menuItemZoneZoom
            // 
            this.menuItemZoneZoom.Name = "menuItemZoneZoom";
            this.menuItemZoneZoom.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneZoom.Text = "공간으로 화면 맞춤";
            // 
            // menuItemZoneFaceColor
            // 
            this.menuItemZoneFaceColor.Name = "menuItemZoneFaceColor";
            this.menuItemZoneFaceColor.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneFaceColor.Text = "면 색 변경";
            // 
            // menuItemZoneSeparator1
            // 
            this.menuItemZoneSeparator1.Name = "menuItemZoneSeparator1";
            this.menuItemZoneSeparator1.Size = new System.Drawing.Size(156, 6);
            // 
            // menuItemZoneShowAll
            // 
            this.menuItemZoneShowAll.Name = "menuItemZoneShowAll";
            this.menuItemZoneShowAll.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneShowAll.Text = "모두 보이기";
            // 
            // menuItemZoneHideAll
            // 
            this.menuItemZoneHideAll.Name = "menuItemZoneHideAll";
            this.menuItemZoneHideAll.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneHideAll.Text = "모두 숨기기";
            // 
            // menuItemZoneIsolate
            // 
            this.menuItemZoneIsolate.Name = "menuItemZoneIsolate";
            this.menuItemZoneIsolate.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneIsolate.Text = "선택 공간만 보임";
            // 
            // menuItemZoneSeparator2
            // 
            this.menuItemZoneSeparator2.Name = "menuItemZoneSeparator2";
            this.menuItemZoneSeparator2.Size = new System.Drawing.Size(156, 6);
            // 
            // menuItemZoneDelete
            // 
            this.menuItemZoneDelete.Name = "menuItemZoneDelete";
            this.menuItemZoneDelete.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneDelete.Text = "삭제";
            // 
            // menuItemZoneDeleteHidden
            // 
            this.menuItemZoneDeleteHidden.Name = "menuItemZoneDeleteHidden";
            this.menuItemZoneDeleteHidden.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneDeleteHidden.Text = "숨긴 공간 삭제";
            // 
            // menuItemZoneDeleteAll
            // 
            this.menuItemZoneDeleteAll.Name = "menuItemZoneDeleteAll";
            this.menuItemZoneDeleteAll.Size = new System.Drawing.Size(159, 22);
            this.menuItemZoneDeleteAll.Text = "전체 삭제";
            // 
            // ZoneControl
            // 
            this.Controls.Add(this.splitZone);
            this.Controls.Add(this.labelStatus);
            this.Name = "ZoneControl";
            this.Size = new System.Drawing.Size(320, 370);
            ((System.ComponentModel.ISupportInitialize)(this.numericAdjacency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAngle)).EndInit();
            this.tableLayoutOption.ResumeLayout(false);
            this.tableLayoutOption.PerformLayout();
            this.panelZoneDetail.ResumeLayout(false);
            this.toolStripZoneTree.ResumeLayout(false);
            this.toolStripZoneTree.PerformLayout();
            this.splitZoneDetail.Panel1.ResumeLayout(false);
            this.splitZoneDetail.Panel1.PerformLayout();
            this.splitZoneDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitZoneDetail)).EndInit();
            this.splitZoneDetail.ResumeLayout(false);
            this.splitZone.Panel1.ResumeLayout(false);
            this.splitZone.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitZone)).EndInit();
            this.splitZone.ResumeLayout(false);
            this.contextMenuStripPlane.ResumeLayout(false);
            this.contextMenuStripZone.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitZone;
        private System.Windows.Forms.ListView listViewPlanes;
        private System.Windows.Forms.ColumnHeader columnHeaderPlaneName;
        private System.Windows.Forms.ColumnHeader columnHeaderPlaneFlip;
        private System.Windows.Forms.SplitContainer splitZoneDetail;
        private System.Windows.Forms.ToolStrip toolStripZoneTree;
        private System.Windows.Forms.ToolStripButton tsbZoneSort;
        private ToolStripSearchBox tsbZoneSearch;
        private EnhancedTreeView treeViewZones;
        private System.Windows.Forms.Panel panelZoneDetail;
        private System.Windows.Forms.TextBox textBoxResult;
        private System.Windows.Forms.TableLayoutPanel tableLayoutOption;
        private System.Windows.Forms.Label labelAdjacency;
        private System.Windows.Forms.NumericUpDown numericAdjacency;
        private System.Windows.Forms.Label labelCell;
        private System.Windows.Forms.NumericUpDown numericCell;
        private System.Windows.Forms.Label labelAngle;
        private System.Windows.Forms.NumericUpDown numericAngle;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPlane;
        private System.Windows.Forms.ToolStripMenuItem menuItemPlaneFlip;
        private System.Windows.Forms.ToolStripMenuItem menuItemPlaneDelete;
        private System.Windows.Forms.ToolStripMenuItem menuItemPlaneDeleteAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripZone;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneRename;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneClone;
        private System.Windows.Forms.ToolStripSeparator menuItemZoneSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneZoom;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneFaceColor;
        private System.Windows.Forms.ToolStripSeparator menuItemZoneSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneShowAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneHideAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneIsolate;
        private System.Windows.Forms.ToolStripSeparator menuItemZoneSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneDelete;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneDeleteHidden;
        private System.Windows.Forms.ToolStripMenuItem menuItemZoneDeleteAll;
    }
}

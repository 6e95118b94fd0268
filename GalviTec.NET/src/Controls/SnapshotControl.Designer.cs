namespace GalviTec.NET.Controls
{
    partial class SnapshotControl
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
            this.listViewSnapshot = new System.Windows.Forms.ListView();
            this.ColumnText = new System.Windows.Forms.ColumnHeader();
            this.splitSnapshot = new System.Windows.Forms.SplitContainer();
            this.panelSnapshotImage = new System.Windows.Forms.Panel();
            this.contextMenuStripSnapshot = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSnapshotRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSnapshot1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSnapshotRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSnapshotClone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSnapshot2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSnapshotDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSnapshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitSnapshot)).BeginInit();
            this.splitSnapshot.Panel1.SuspendLayout();
            this.splitSnapshot.Panel2.SuspendLayout();
            this.splitSnapshot.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewSnapshot
            // 
            this.listViewSnapshot.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnText});
            this.listViewSnapshot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSnapshot.FullRowSelect = true;
            this.listViewSnapshot.HideSelection = false;
            this.listViewSnapshot.Location = new System.Drawing.Point(0, 0);
            this.listViewSnapshot.MultiSelect = false;
            this.listViewSnapshot.Name = "listViewSnapshot";
            this.listViewSnapshot.Size = new System.Drawing.Size(329, 455);
            this.listViewSnapshot.TabIndex = 0;
            this.listViewSnapshot.UseCompatibleStateImageBehavior = false;
            this.listViewSnapshot.View = System.Windows.Forms.View.Details;
            this.listViewSnapshot.SelectedIndexChanged += new System.EventHandler(this.listViewSnapshot_SelectedIndexChanged);
            this.listViewSnapshot.DoubleClick += new System.EventHandler(this.listViewSnapshot_DoubleClick);
            this.listViewSnapshot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewSnapshot_KeyDown);
            // 
            // ColumnText
            // 
            this.ColumnText.Text = "텍스트";
            this.ColumnText.Width = 300;
            // 
            // splitSnapshot
            // 
            this.splitSnapshot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSnapshot.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitSnapshot.Location = new System.Drawing.Point(0, 0);
            this.splitSnapshot.Name = "splitSnapshot";
            this.splitSnapshot.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitSnapshot.Panel1
            // 
            this.splitSnapshot.Panel1.Controls.Add(this.listViewSnapshot);
            // 
            // splitSnapshot.Panel2
            // 
            this.splitSnapshot.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.splitSnapshot.Panel2.Controls.Add(this.panelSnapshotImage);
            this.splitSnapshot.Size = new System.Drawing.Size(329, 653);
            this.splitSnapshot.SplitterDistance = 455;
            this.splitSnapshot.TabIndex = 1;
            // 
            // panelSnapshotImage
            // 
            this.panelSnapshotImage.BackColor = System.Drawing.SystemColors.Window;
            this.panelSnapshotImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelSnapshotImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSnapshotImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSnapshotImage.Location = new System.Drawing.Point(0, 0);
            this.panelSnapshotImage.Name = "panelSnapshotImage";
            this.panelSnapshotImage.Size = new System.Drawing.Size(329, 194);
            this.panelSnapshotImage.TabIndex = 0;
            // 
            // contextMenuStripSnapshot
            // 
            this.contextMenuStripSnapshot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSnapshotRestore,
            this.toolStripSeparatorSnapshot1,
            this.toolStripMenuItemSnapshotRename,
            this.toolStripMenuItemSnapshotClone,
            this.toolStripSeparatorSnapshot2,
            this.toolStripMenuItemSnapshotDelete});
            this.contextMenuStripSnapshot.Name = "contextMenuStripSnapshot";
            this.contextMenuStripSnapshot.Size = new System.Drawing.Size(181, 154);
            // 
            // toolStripMenuItemSnapshotRestore
            // 
            this.toolStripMenuItemSnapshotRestore.Name = "toolStripMenuItemSnapshotRestore";
            this.toolStripMenuItemSnapshotRestore.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSnapshotRestore.Text = "복원";
            this.toolStripMenuItemSnapshotRestore.Click += new System.EventHandler(this.toolStripMenuItemSnapshot_Click);
            // 
            // toolStripSeparatorSnapshot1
            // 
            this.toolStripSeparatorSnapshot1.Name = "toolStripSeparatorSnapshot1";
            this.toolStripSeparatorSnapshot1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemSnapshotRename
            // 
            this.toolStripMenuItemSnapshotRename.Name = "toolStripMenuItemSnapshotRename";
            this.toolStripMenuItemSnapshotRename.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSnapshotRename.Text = "이름 변경";
            this.toolStripMenuItemSnapshotRename.Click += new System.EventHandler(this.toolStripMenuItemSnapshot_Click);
            // 
            // toolStripMenuItemSnapshotClone
            // 
            this.toolStripMenuItemSnapshotClone.Name = "toolStripMenuItemSnapshotClone";
            this.toolStripMenuItemSnapshotClone.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSnapshotClone.Text = "복제";
            this.toolStripMenuItemSnapshotClone.Click += new System.EventHandler(this.toolStripMenuItemSnapshot_Click);
            // 
            // toolStripSeparatorSnapshot2
            // 
            this.toolStripSeparatorSnapshot2.Name = "toolStripSeparatorSnapshot2";
            this.toolStripSeparatorSnapshot2.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemSnapshotDelete
            // 
            this.toolStripMenuItemSnapshotDelete.Name = "toolStripMenuItemSnapshotDelete";
            this.toolStripMenuItemSnapshotDelete.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSnapshotDelete.Text = "삭제";
            this.toolStripMenuItemSnapshotDelete.Click += new System.EventHandler(this.toolStripMenuItemSnapshot_Click);
            // 
            // SnapshotControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitSnapshot);
            this.Name = "SnapshotControl";
            this.Size = new System.Drawing.Size(329, 653);
            this.contextMenuStripSnapshot.ResumeLayout(false);
            this.splitSnapshot.Panel1.ResumeLayout(false);
            this.splitSnapshot.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitSnapshot)).EndInit();
            this.splitSnapshot.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewSnapshot;
        private System.Windows.Forms.ColumnHeader ColumnText;
        private System.Windows.Forms.SplitContainer splitSnapshot;
        private System.Windows.Forms.Panel panelSnapshotImage;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSnapshot;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapshotRestore;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSnapshot1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapshotRename;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapshotClone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSnapshot2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnapshotDelete;
    }
}

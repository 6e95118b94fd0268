namespace GalviTec.NET.Controls
{
    partial class NodePropertyControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewProperties = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.pnlCalculate = new System.Windows.Forms.Panel();
            this.btnCalculateGeometry = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCalculate.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlCalculate
            //
            this.pnlCalculate.Controls.Add(this.btnCalculateGeometry);
            this.pnlCalculate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCalculate.Height = 32;
            this.pnlCalculate.Name = "pnlCalculate";
            this.pnlCalculate.TabIndex = 3;
            //
            // btnCalculateGeometry
            //
            this.btnCalculateGeometry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCalculateGeometry.Enabled = false;
            this.btnCalculateGeometry.Name = "btnCalculateGeometry";
            this.btnCalculateGeometry.TabIndex = 0;
            this.btnCalculateGeometry.Text = "기하 계산";
            this.btnCalculateGeometry.UseVisualStyleBackColor = true;
            this.btnCalculateGeometry.Click += new System.EventHandler(this.BtnCalculateGeometry_Click);
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCopy});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 26);
            //
            // menuItemCopy
            //
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.Size = new System.Drawing.Size(152, 22);
            this.menuItemCopy.Text = "복사";
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            //
            // listViewProperties
            //
            this.listViewProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnValue});
            this.listViewProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewProperties.FullRowSelect = true;
            this.listViewProperties.HideSelection = false;
            this.listViewProperties.Location = new System.Drawing.Point(0, 0);
            this.listViewProperties.Name = "listViewProperties";
            this.listViewProperties.Size = new System.Drawing.Size(469, 545);
            this.listViewProperties.TabIndex = 2;
            this.listViewProperties.UseCompatibleStateImageBehavior = false;
            this.listViewProperties.View = System.Windows.Forms.View.Details;
            this.listViewProperties.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewProperties_KeyDown);
            //
            // columnName
            //
            this.columnName.Text = "이름";
            this.columnName.Width = 100;
            //
            // columnValue
            //
            this.columnValue.Text = "값";
            this.columnValue.Width = 300;
            //
            // NodePropertyControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewProperties);
            this.Controls.Add(this.pnlCalculate);
            this.Name = "NodePropertyControl";
            this.Size = new System.Drawing.Size(469, 577);
            this.pnlCalculate.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewProperties;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.Panel pnlCalculate;
        private System.Windows.Forms.Button btnCalculateGeometry;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemCopy;
    }
}

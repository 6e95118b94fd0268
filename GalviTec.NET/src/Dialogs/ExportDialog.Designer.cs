namespace GalviTec.NET.Dialogs
{
    partial class ExportDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnPath = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbModelSelected = new System.Windows.Forms.RadioButton();
            this.rbModelRendered = new System.Windows.Forms.RadioButton();
            this.rbModelVisible = new System.Windows.Forms.RadioButton();
            this.rbModelAll = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbUnitLeafAssembly = new System.Windows.Forms.RadioButton();
            this.rbUnitPart = new System.Windows.Forms.RadioButton();
            this.rbUnitAll = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbFormatSTLBINARY = new System.Windows.Forms.RadioButton();
            this.rbFormatSTLASCII = new System.Windows.Forms.RadioButton();
            this.rbFormatObj = new System.Windows.Forms.RadioButton();
            this.rbFormatVIZ = new System.Windows.Forms.RadioButton();
            this.rbFormatVIZX = new System.Windows.Forms.RadioButton();
            this.btnExport = new System.Windows.Forms.Button();
            this.ckOpenExplorer = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.btnPath);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(622, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 64);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(204, 21);
            this.txtName.TabIndex = 4;
            // 
            // btnPath
            // 
            this.btnPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPath.Location = new System.Drawing.Point(562, 29);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(43, 23);
            this.btnPath.TabIndex = 3;
            this.btnPath.Text = "...";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Location = new System.Drawing.Point(96, 29);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(451, 21);
            this.txtPath.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Path";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.rbModelSelected);
            this.groupBox2.Controls.Add(this.rbModelRendered);
            this.groupBox2.Controls.Add(this.rbModelVisible);
            this.groupBox2.Controls.Add(this.rbModelAll);
            this.groupBox2.Location = new System.Drawing.Point(12, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(622, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Model";
            // 
            // rbModelSelected
            // 
            this.rbModelSelected.AutoSize = true;
            this.rbModelSelected.Location = new System.Drawing.Point(429, 31);
            this.rbModelSelected.Name = "rbModelSelected";
            this.rbModelSelected.Size = new System.Drawing.Size(102, 16);
            this.rbModelSelected.TabIndex = 3;
            this.rbModelSelected.Text = "Selected Only";
            this.rbModelSelected.UseVisualStyleBackColor = true;
            // 
            // rbModelRendered
            // 
            this.rbModelRendered.AutoSize = true;
            this.rbModelRendered.Location = new System.Drawing.Point(267, 31);
            this.rbModelRendered.Name = "rbModelRendered";
            this.rbModelRendered.Size = new System.Drawing.Size(107, 16);
            this.rbModelRendered.TabIndex = 2;
            this.rbModelRendered.Text = "Rendered Only";
            this.rbModelRendered.UseVisualStyleBackColor = true;
            // 
            // rbModelVisible
            // 
            this.rbModelVisible.AutoSize = true;
            this.rbModelVisible.Location = new System.Drawing.Point(112, 31);
            this.rbModelVisible.Name = "rbModelVisible";
            this.rbModelVisible.Size = new System.Drawing.Size(91, 16);
            this.rbModelVisible.TabIndex = 1;
            this.rbModelVisible.Text = "Visible Only";
            this.rbModelVisible.UseVisualStyleBackColor = true;
            // 
            // rbModelAll
            // 
            this.rbModelAll.AutoSize = true;
            this.rbModelAll.Checked = true;
            this.rbModelAll.Location = new System.Drawing.Point(39, 31);
            this.rbModelAll.Name = "rbModelAll";
            this.rbModelAll.Size = new System.Drawing.Size(37, 16);
            this.rbModelAll.TabIndex = 0;
            this.rbModelAll.TabStop = true;
            this.rbModelAll.Text = "All";
            this.rbModelAll.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.rbUnitLeafAssembly);
            this.groupBox3.Controls.Add(this.rbUnitPart);
            this.groupBox3.Controls.Add(this.rbUnitAll);
            this.groupBox3.Location = new System.Drawing.Point(12, 194);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(622, 70);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Unit";
            // 
            // rbUnitLeafAssembly
            // 
            this.rbUnitLeafAssembly.AutoSize = true;
            this.rbUnitLeafAssembly.Location = new System.Drawing.Point(266, 33);
            this.rbUnitLeafAssembly.Name = "rbUnitLeafAssembly";
            this.rbUnitLeafAssembly.Size = new System.Drawing.Size(108, 16);
            this.rbUnitLeafAssembly.TabIndex = 3;
            this.rbUnitLeafAssembly.Text = "Leaf Assembly";
            this.rbUnitLeafAssembly.UseVisualStyleBackColor = true;
            // 
            // rbUnitPart
            // 
            this.rbUnitPart.AutoSize = true;
            this.rbUnitPart.Location = new System.Drawing.Point(112, 33);
            this.rbUnitPart.Name = "rbUnitPart";
            this.rbUnitPart.Size = new System.Drawing.Size(117, 16);
            this.rbUnitPart.TabIndex = 2;
            this.rbUnitPart.Text = "Part (Leaf Node)";
            this.rbUnitPart.UseVisualStyleBackColor = true;
            // 
            // rbUnitAll
            // 
            this.rbUnitAll.AutoSize = true;
            this.rbUnitAll.Checked = true;
            this.rbUnitAll.Location = new System.Drawing.Point(39, 33);
            this.rbUnitAll.Name = "rbUnitAll";
            this.rbUnitAll.Size = new System.Drawing.Size(37, 16);
            this.rbUnitAll.TabIndex = 1;
            this.rbUnitAll.TabStop = true;
            this.rbUnitAll.Text = "All";
            this.rbUnitAll.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.rbFormatSTLBINARY);
            this.groupBox4.Controls.Add(this.rbFormatSTLASCII);
            this.groupBox4.Controls.Add(this.rbFormatObj);
            this.groupBox4.Controls.Add(this.rbFormatVIZ);
            this.groupBox4.Controls.Add(this.rbFormatVIZX);
            this.groupBox4.Location = new System.Drawing.Point(12, 270);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(622, 70);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Format";
            // 
            // rbFormatSTLBINARY
            // 
            this.rbFormatSTLBINARY.AutoSize = true;
            this.rbFormatSTLBINARY.Location = new System.Drawing.Point(359, 33);
            this.rbFormatSTLBINARY.Name = "rbFormatSTLBINARY";
            this.rbFormatSTLBINARY.Size = new System.Drawing.Size(104, 16);
            this.rbFormatSTLBINARY.TabIndex = 5;
            this.rbFormatSTLBINARY.Text = "STL (BINARY)";
            this.rbFormatSTLBINARY.UseVisualStyleBackColor = true;
            // 
            // rbFormatSTLASCII
            // 
            this.rbFormatSTLASCII.AutoSize = true;
            this.rbFormatSTLASCII.Location = new System.Drawing.Point(246, 33);
            this.rbFormatSTLASCII.Name = "rbFormatSTLASCII";
            this.rbFormatSTLASCII.Size = new System.Drawing.Size(91, 16);
            this.rbFormatSTLASCII.TabIndex = 4;
            this.rbFormatSTLASCII.Text = "STL (ASCII)";
            this.rbFormatSTLASCII.UseVisualStyleBackColor = true;
            // 
            // rbFormatObj
            // 
            this.rbFormatObj.AutoSize = true;
            this.rbFormatObj.Location = new System.Drawing.Point(177, 33);
            this.rbFormatObj.Name = "rbFormatObj";
            this.rbFormatObj.Size = new System.Drawing.Size(46, 16);
            this.rbFormatObj.TabIndex = 3;
            this.rbFormatObj.Text = "OBJ";
            this.rbFormatObj.UseVisualStyleBackColor = true;
            // 
            // rbFormatVIZ
            // 
            this.rbFormatVIZ.AutoSize = true;
            this.rbFormatVIZ.Location = new System.Drawing.Point(112, 33);
            this.rbFormatVIZ.Name = "rbFormatVIZ";
            this.rbFormatVIZ.Size = new System.Drawing.Size(42, 16);
            this.rbFormatVIZ.TabIndex = 6;
            this.rbFormatVIZ.Text = "VIZ";
            this.rbFormatVIZ.UseVisualStyleBackColor = true;
            // 
            // rbFormatVIZX
            // 
            this.rbFormatVIZX.AutoSize = true;
            this.rbFormatVIZX.Checked = true;
            this.rbFormatVIZX.Location = new System.Drawing.Point(39, 33);
            this.rbFormatVIZX.Name = "rbFormatVIZX";
            this.rbFormatVIZX.Size = new System.Drawing.Size(50, 16);
            this.rbFormatVIZX.TabIndex = 2;
            this.rbFormatVIZX.TabStop = true;
            this.rbFormatVIZX.Text = "VIZX";
            this.rbFormatVIZX.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(478, 352);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // ckOpenExplorer
            // 
            this.ckOpenExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ckOpenExplorer.AutoSize = true;
            this.ckOpenExplorer.Location = new System.Drawing.Point(12, 359);
            this.ckOpenExplorer.Name = "ckOpenExplorer";
            this.ckOpenExplorer.Size = new System.Drawing.Size(105, 16);
            this.ckOpenExplorer.TabIndex = 5;
            this.ckOpenExplorer.Text = "Open Explorer";
            this.ckOpenExplorer.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(559, 352);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // ExportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(646, 387);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.ckOpenExplorer);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Dialog";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbModelSelected;
        private System.Windows.Forms.RadioButton rbModelRendered;
        private System.Windows.Forms.RadioButton rbModelVisible;
        private System.Windows.Forms.RadioButton rbModelAll;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.RadioButton rbUnitLeafAssembly;
        private System.Windows.Forms.RadioButton rbUnitPart;
        private System.Windows.Forms.RadioButton rbUnitAll;
        private System.Windows.Forms.RadioButton rbFormatSTLBINARY;
        private System.Windows.Forms.RadioButton rbFormatSTLASCII;
        private System.Windows.Forms.RadioButton rbFormatObj;
        private System.Windows.Forms.RadioButton rbFormatVIZX;
        private System.Windows.Forms.CheckBox ckOpenExplorer;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.RadioButton rbFormatVIZ;
    }
}

using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    partial class ProjectionExportDialog
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupItems;
        private System.Windows.Forms.CheckedListBox clbItems;

        private System.Windows.Forms.GroupBox groupFormat;
        private System.Windows.Forms.RadioButton rbSvg;
        private System.Windows.Forms.RadioButton rbDxf;

        private System.Windows.Forms.GroupBox groupFile;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label lblPath;

        private System.Windows.Forms.CheckBox ckOpenFolder;

        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            groupItems = new GroupBox();
            clbItems = new CheckedListBox();
            groupFormat = new GroupBox();
            rbSvg = new RadioButton();
            rbDxf = new RadioButton();
            groupFile = new GroupBox();
            txtName = new TextBox();
            lblName = new Label();
            btnPath = new Button();
            txtPath = new TextBox();
            lblPath = new Label();
            ckOpenFolder = new CheckBox();
            btnExport = new Button();
            btnClose = new Button();
            groupItems.SuspendLayout();
            groupFormat.SuspendLayout();
            groupFile.SuspendLayout();
            SuspendLayout();
            // 
            // groupItems
            // 
            groupItems.Controls.Add(clbItems);
            groupItems.Location = new System.Drawing.Point(12, 12);
            groupItems.Name = "groupItems";
            groupItems.Size = new System.Drawing.Size(416, 160);
            groupItems.TabIndex = 0;
            groupItems.TabStop = false;
            groupItems.Text = "Items";
            // 
            // clbItems
            // 
            clbItems.CheckOnClick = true;
            clbItems.FormattingEnabled = true;
            clbItems.IntegralHeight = false;
            clbItems.Location = new System.Drawing.Point(12, 22);
            clbItems.Name = "clbItems";
            clbItems.Size = new System.Drawing.Size(392, 128);
            clbItems.TabIndex = 0;
            // 
            // groupFormat
            // 
            groupFormat.Controls.Add(rbSvg);
            groupFormat.Controls.Add(rbDxf);
            groupFormat.Location = new System.Drawing.Point(12, 178);
            groupFormat.Name = "groupFormat";
            groupFormat.Size = new System.Drawing.Size(416, 54);
            groupFormat.TabIndex = 1;
            groupFormat.TabStop = false;
            groupFormat.Text = "Format";
            // 
            // rbSvg
            // 
            rbSvg.AutoSize = true;
            rbSvg.Location = new System.Drawing.Point(130, 22);
            rbSvg.Name = "rbSvg";
            rbSvg.Size = new System.Drawing.Size(45, 16);
            rbSvg.TabIndex = 1;
            rbSvg.Text = "SVG";
            rbSvg.UseVisualStyleBackColor = true;
            // 
            // rbDxf
            // 
            rbDxf.AutoSize = true;
            rbDxf.Checked = true;
            rbDxf.Location = new System.Drawing.Point(20, 22);
            rbDxf.Name = "rbDxf";
            rbDxf.Size = new System.Drawing.Size(44, 16);
            rbDxf.TabIndex = 0;
            rbDxf.TabStop = true;
            rbDxf.Text = "DXF";
            rbDxf.UseVisualStyleBackColor = true;
            // 
            // groupFile
            // 
            groupFile.Controls.Add(txtName);
            groupFile.Controls.Add(lblName);
            groupFile.Controls.Add(btnPath);
            groupFile.Controls.Add(txtPath);
            groupFile.Controls.Add(lblPath);
            groupFile.Location = new System.Drawing.Point(12, 238);
            groupFile.Name = "groupFile";
            groupFile.Size = new System.Drawing.Size(416, 96);
            groupFile.TabIndex = 2;
            groupFile.TabStop = false;
            groupFile.Text = "File";
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(70, 59);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(290, 21);
            txtName.TabIndex = 4;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(16, 62);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(39, 12);
            lblName.TabIndex = 3;
            lblName.Text = "Name";
            // 
            // btnPath
            // 
            btnPath.Location = new System.Drawing.Point(366, 24);
            btnPath.Name = "btnPath";
            btnPath.Size = new System.Drawing.Size(40, 23);
            btnPath.TabIndex = 2;
            btnPath.Text = "...";
            btnPath.UseVisualStyleBackColor = true;
            btnPath.Click += btnPath_Click;
            // 
            // txtPath
            // 
            txtPath.Location = new System.Drawing.Point(70, 25);
            txtPath.Name = "txtPath";
            txtPath.Size = new System.Drawing.Size(290, 21);
            txtPath.TabIndex = 1;
            // 
            // lblPath
            // 
            lblPath.AutoSize = true;
            lblPath.Location = new System.Drawing.Point(16, 28);
            lblPath.Name = "lblPath";
            lblPath.Size = new System.Drawing.Size(30, 12);
            lblPath.TabIndex = 0;
            lblPath.Text = "Path";
            // 
            // ckOpenFolder
            // 
            ckOpenFolder.AutoSize = true;
            ckOpenFolder.Location = new System.Drawing.Point(12, 346);
            ckOpenFolder.Name = "ckOpenFolder";
            ckOpenFolder.Size = new System.Drawing.Size(15, 14);
            ckOpenFolder.TabIndex = 3;
            ckOpenFolder.Text = "Open folder after export";
            ckOpenFolder.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            btnExport.Location = new System.Drawing.Point(270, 366);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(75, 23);
            btnExport.TabIndex = 4;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(351, 366);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 5;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // ProjectionExportDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(440, 400);
            Controls.Add(btnClose);
            Controls.Add(btnExport);
            Controls.Add(ckOpenFolder);
            Controls.Add(groupFile);
            Controls.Add(groupFormat);
            Controls.Add(groupItems);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProjectionExportDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Export Projection";
            groupItems.ResumeLayout(false);
            groupFormat.ResumeLayout(false);
            groupFormat.PerformLayout();
            groupFile.ResumeLayout(false);
            groupFile.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;

namespace GalviTec.NET.Dialogs
{
    partial class ProjectionResultDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelStatus;
        private Label lblStatusHint;
        private Button btnSaveImage;
        private Button btnExport;
        private CheckBox ckTopMost;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectionResultDialog));
            panelStatus = new Panel();
            lblStatusHint = new Label();
            ckTopMost = new CheckBox();
            btnExport = new Button();
            btnSaveImage = new Button();
            panelStatus.SuspendLayout();
            SuspendLayout();
            // 
            // panelStatus
            // 
            panelStatus.Controls.Add(lblStatusHint);
            panelStatus.Controls.Add(ckTopMost);
            panelStatus.Controls.Add(btnExport);
            panelStatus.Controls.Add(btnSaveImage);
            panelStatus.Dock = DockStyle.Bottom;
            panelStatus.Location = new System.Drawing.Point(0, 588);
            panelStatus.Name = "panelStatus";
            panelStatus.Padding = new Padding(8, 4, 8, 4);
            panelStatus.Size = new System.Drawing.Size(884, 33);
            panelStatus.TabIndex = 0;
            // 
            // lblStatusHint
            // 
            lblStatusHint.Dock = DockStyle.Fill;
            lblStatusHint.Location = new System.Drawing.Point(8, 4);
            lblStatusHint.Name = "lblStatusHint";
            lblStatusHint.Size = new System.Drawing.Size(648, 25);
            lblStatusHint.TabIndex = 0;
            lblStatusHint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ckTopMost
            // 
            ckTopMost.Dock = DockStyle.Right;
            ckTopMost.Location = new System.Drawing.Point(656, 4);
            ckTopMost.Name = "ckTopMost";
            ckTopMost.Size = new System.Drawing.Size(100, 25);
            ckTopMost.TabIndex = 2;
            ckTopMost.Text = "최상위 유지";
            ckTopMost.TextAlign = ContentAlignment.MiddleCenter;
            ckTopMost.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            btnExport.Dock = DockStyle.Right;
            btnExport.Location = new System.Drawing.Point(636, 4);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(120, 25);
            btnExport.TabIndex = 3;
            btnExport.Text = "내보내기";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // btnSaveImage
            // 
            btnSaveImage.Dock = DockStyle.Right;
            btnSaveImage.Location = new System.Drawing.Point(756, 4);
            btnSaveImage.Name = "btnSaveImage";
            btnSaveImage.Size = new System.Drawing.Size(120, 25);
            btnSaveImage.TabIndex = 1;
            btnSaveImage.Text = "이미지 저장";
            btnSaveImage.UseVisualStyleBackColor = true;
            btnSaveImage.Click += btnSaveImage_Click;
            // 
            // ProjectionResultDialog
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(884, 621);
            Controls.Add(panelStatus);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "ProjectionResultDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "투영 결과 조회";
            panelStatus.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}

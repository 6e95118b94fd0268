using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    partial class SectionDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.CheckBox ckTopMost;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionDialog));
            panelView = new Panel();
            ckTopMost = new CheckBox();
            SuspendLayout();
            // 
            // panelView
            // 
            panelView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelView.Location = new System.Drawing.Point(12, 12);
            panelView.Name = "panelView";
            panelView.Size = new System.Drawing.Size(317, 404);
            panelView.TabIndex = 0;
            // 
            // ckTopMost
            // 
            ckTopMost.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ckTopMost.AutoSize = true;
            ckTopMost.Checked = true;
            ckTopMost.CheckState = CheckState.Checked;
            ckTopMost.Location = new System.Drawing.Point(12, 422);
            ckTopMost.Name = "ckTopMost";
            ckTopMost.Size = new System.Drawing.Size(128, 16);
            ckTopMost.TabIndex = 1;
            ckTopMost.Text = "최상위 폼으로 표시";
            ckTopMost.UseVisualStyleBackColor = true;
            ckTopMost.CheckedChanged += ckTopMost_CheckedChanged;
            // 
            // SectionDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(341, 450);
            Controls.Add(ckTopMost);
            Controls.Add(panelView);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Name = "SectionDialog";
            Text = "Section";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

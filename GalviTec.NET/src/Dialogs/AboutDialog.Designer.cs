namespace GalviTec.NET.Dialogs
{
    partial class AboutDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Label lbProduct;
        private System.Windows.Forms.Label lbCopyRight;
        private System.Windows.Forms.Label lbRight;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            groupBox1 = new System.Windows.Forms.GroupBox();
            lbTechSupport = new System.Windows.Forms.LinkLabel();
            label3 = new System.Windows.Forms.Label();
            lbSHDC = new System.Windows.Forms.LinkLabel();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lbHomepage = new System.Windows.Forms.LinkLabel();
            lbRight = new System.Windows.Forms.Label();
            lbCopyRight = new System.Windows.Forms.Label();
            lbVersion = new System.Windows.Forms.Label();
            lbProduct = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            tabMain = new GalviTec.NET.Controls.ThemedTabControl();
            tpModel = new System.Windows.Forms.TabPage();
            modelProperty = new System.Windows.Forms.PropertyGrid();
            btnLoadModelInfo = new System.Windows.Forms.Button();
            tpLicense = new System.Windows.Forms.TabPage();
            tpOpenSource = new System.Windows.Forms.TabPage();
            txtOssLicense = new System.Windows.Forms.TextBox();
            lvOss = new System.Windows.Forms.ListView();
            chOssName = new System.Windows.Forms.ColumnHeader();
            chOssVersion = new System.Windows.Forms.ColumnHeader();
            chOssLicense = new System.Windows.Forms.ColumnHeader();
            chOssCopyright = new System.Windows.Forms.ColumnHeader();
            lbLicMethod = new System.Windows.Forms.Label();
            lbLicMethodValue = new System.Windows.Forms.Label();
            lbLicStatus = new System.Windows.Forms.Label();
            lbLicStatusValue = new System.Windows.Forms.Label();
            lbLicProduct = new System.Windows.Forms.Label();
            lbLicProductValue = new System.Windows.Forms.Label();
            lbLicInfo = new System.Windows.Forms.Label();
            lbLicInfoValue = new System.Windows.Forms.Label();
            lbLicAuthTime = new System.Windows.Forms.Label();
            lbLicAuthTimeValue = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            tabMain.SuspendLayout();
            tpModel.SuspendLayout();
            tpLicense.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(lbTechSupport);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(lbSHDC);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(lbHomepage);
            groupBox1.Controls.Add(lbRight);
            groupBox1.Controls.Add(lbCopyRight);
            groupBox1.Controls.Add(lbVersion);
            groupBox1.Controls.Add(lbProduct);
            groupBox1.Controls.Add(pictureBox1);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(491, 162);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            // 
            // lbTechSupport
            // 
            lbTechSupport.AutoSize = true;
            lbTechSupport.Location = new System.Drawing.Point(286, 136);
            lbTechSupport.Name = "lbTechSupport";
            lbTechSupport.Size = new System.Drawing.Size(105, 12);
            lbTechSupport.TabIndex = 10;
            lbTechSupport.TabStop = true;
            lbTechSupport.Text = "tech@jalrirel.example";
            lbTechSupport.LinkClicked += lbTechSupport_LinkClicked;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(162, 136);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 12);
            label3.TabIndex = 9;
            label3.Text = "기술 지원";
            // 
            // lbSHDC
            // 
            lbSHDC.AutoSize = true;
            lbSHDC.Location = new System.Drawing.Point(286, 109);
            lbSHDC.Name = "lbSHDC";
            lbSHDC.Size = new System.Drawing.Size(185, 12);
            lbSHDC.TabIndex = 8;
            lbSHDC.TabStop = true;
            lbSHDC.Text = "https://www.jalrirel.example/SHDC";
            lbSHDC.LinkClicked += lbSHDC_LinkClicked;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(162, 109);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(92, 12);
            label2.TabIndex = 7;
            label2.Text = "개발 API 사이트";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(162, 82);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 6;
            label1.Text = "홈페이지";
            // 
            // lbHomepage
            // 
            lbHomepage.AutoSize = true;
            lbHomepage.Location = new System.Drawing.Point(286, 82);
            lbHomepage.Name = "lbHomepage";
            lbHomepage.Size = new System.Drawing.Size(146, 12);
            lbHomepage.TabIndex = 5;
            lbHomepage.TabStop = true;
            lbHomepage.Text = "https://www.jalrirel.example";
            lbHomepage.LinkClicked += lbHomepage_LinkClicked;
            // 
            // lbRight
            // 
            lbRight.AutoSize = true;
            lbRight.Location = new System.Drawing.Point(358, 49);
            lbRight.Name = "lbRight";
            lbRight.Size = new System.Drawing.Size(111, 12);
            lbRight.TabIndex = 4;
            lbRight.Text = "All rights reserved.";
            // 
            // lbCopyRight
            // 
            lbCopyRight.AutoSize = true;
            lbCopyRight.Location = new System.Drawing.Point(162, 49);
            lbCopyRight.Name = "lbCopyRight";
            lbCopyRight.Size = new System.Drawing.Size(195, 12);
            lbCopyRight.TabIndex = 3;
            lbCopyRight.Text = "© 2024-2025 JALRIREL Co., Ltd.";
            // 
            // lbVersion
            // 
            lbVersion.AutoSize = true;
            lbVersion.Location = new System.Drawing.Point(376, 20);
            lbVersion.Name = "lbVersion";
            lbVersion.Size = new System.Drawing.Size(93, 12);
            lbVersion.TabIndex = 2;
            lbVersion.Text = "버전 1.0.19.1228";
            // 
            // lbProduct
            // 
            lbProduct.AutoSize = true;
            lbProduct.Location = new System.Drawing.Point(162, 20);
            lbProduct.Name = "lbProduct";
            lbProduct.Size = new System.Drawing.Size(102, 12);
            lbProduct.TabIndex = 1;
            lbProduct.Text = "GalviTec.NET";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.VIZZARDX_128;
            pictureBox1.Location = new System.Drawing.Point(6, 20);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(130, 128);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // tabMain
            // 
            tabMain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            tabMain.Controls.Add(tpModel);
            tabMain.Controls.Add(tpLicense);
            tabMain.Controls.Add(tpOpenSource);
            tabMain.Location = new System.Drawing.Point(12, 191);
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new System.Drawing.Size(491, 349);
            tabMain.TabIndex = 2;
            // 
            // tpModel
            // 
            tpModel.Controls.Add(modelProperty);
            tpModel.Controls.Add(btnLoadModelInfo);
            tpModel.Location = new System.Drawing.Point(4, 22);
            tpModel.Name = "tpModel";
            tpModel.Padding = new System.Windows.Forms.Padding(3);
            tpModel.Size = new System.Drawing.Size(483, 323);
            tpModel.TabIndex = 0;
            tpModel.Text = "모델";
            tpModel.UseVisualStyleBackColor = true;
            // 
            // modelProperty
            // 
            modelProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            modelProperty.Location = new System.Drawing.Point(3, 3);
            modelProperty.Name = "modelProperty";
            modelProperty.Size = new System.Drawing.Size(477, 289);
            modelProperty.TabIndex = 0;
            // 
            // btnLoadModelInfo
            // 
            btnLoadModelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnLoadModelInfo.Location = new System.Drawing.Point(3, 292);
            btnLoadModelInfo.Name = "btnLoadModelInfo";
            btnLoadModelInfo.Size = new System.Drawing.Size(477, 28);
            btnLoadModelInfo.TabIndex = 1;
            btnLoadModelInfo.Text = "불러오기";
            btnLoadModelInfo.UseVisualStyleBackColor = true;
            btnLoadModelInfo.Click += btnLoadModelInfo_Click;
            // 
            // tpLicense
            // 
            tpLicense.Controls.Add(lbLicMethod);
            tpLicense.Controls.Add(lbLicMethodValue);
            tpLicense.Controls.Add(lbLicStatus);
            tpLicense.Controls.Add(lbLicStatusValue);
            tpLicense.Controls.Add(lbLicProduct);
            tpLicense.Controls.Add(lbLicProductValue);
            tpLicense.Controls.Add(lbLicInfo);
            tpLicense.Controls.Add(lbLicInfoValue);
            tpLicense.Controls.Add(lbLicAuthTime);
            tpLicense.Controls.Add(lbLicAuthTimeValue);
            tpLicense.Location = new System.Drawing.Point(4, 22);
            tpLicense.Name = "tpLicense";
            tpLicense.Padding = new System.Windows.Forms.Padding(3);
            tpLicense.Size = new System.Drawing.Size(483, 323);
            tpLicense.TabIndex = 1;
            tpLicense.Text = "라이선스";
            tpLicense.UseVisualStyleBackColor = true;
            // 
            // tpOpenSource
            // 
            tpOpenSource.Controls.Add(txtOssLicense);
            tpOpenSource.Controls.Add(lvOss);
            tpOpenSource.Location = new System.Drawing.Point(4, 22);
            tpOpenSource.Name = "tpOpenSource";
            tpOpenSource.Padding = new System.Windows.Forms.Padding(3);
            tpOpenSource.Size = new System.Drawing.Size(483, 323);
            tpOpenSource.TabIndex = 2;
            tpOpenSource.Text = "오픈소스 라이선스";
            tpOpenSource.UseVisualStyleBackColor = true;
            // 
            // txtOssLicense
            // 
            txtOssLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            txtOssLicense.Font = new System.Drawing.Font("Consolas", 8.25F);
            txtOssLicense.Location = new System.Drawing.Point(3, 143);
            txtOssLicense.Multiline = true;
            txtOssLicense.Name = "txtOssLicense";
            txtOssLicense.ReadOnly = true;
            txtOssLicense.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtOssLicense.Size = new System.Drawing.Size(477, 177);
            txtOssLicense.TabIndex = 1;
            // 
            // lvOss
            // 
            lvOss.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { chOssName, chOssVersion, chOssLicense, chOssCopyright });
            lvOss.Dock = System.Windows.Forms.DockStyle.Top;
            lvOss.FullRowSelect = true;
            lvOss.HideSelection = false;
            lvOss.Location = new System.Drawing.Point(3, 3);
            lvOss.MultiSelect = false;
            lvOss.Name = "lvOss";
            lvOss.Size = new System.Drawing.Size(477, 140);
            lvOss.TabIndex = 0;
            lvOss.UseCompatibleStateImageBehavior = false;
            lvOss.View = System.Windows.Forms.View.Details;
            lvOss.SelectedIndexChanged += lvOss_SelectedIndexChanged;
            // 
            // chOssName
            // 
            chOssName.Text = "이름";
            chOssName.Width = 210;
            // 
            // chOssVersion
            // 
            chOssVersion.Text = "버전";
            chOssVersion.Width = 60;
            // 
            // chOssLicense
            // 
            chOssLicense.Text = "라이선스";
            chOssLicense.Width = 60;
            // 
            // chOssCopyright
            // 
            chOssCopyright.Text = "저작권";
            chOssCopyright.Width = 140;
            // 
            // lbLicMethod
            // 
            lbLicMethod.AutoSize = true;
            lbLicMethod.Location = new System.Drawing.Point(16, 24);
            lbLicMethod.Name = "lbLicMethod";
            lbLicMethod.Size = new System.Drawing.Size(57, 12);
            lbLicMethod.TabIndex = 0;
            lbLicMethod.Text = "인증 방식";
            // 
            // lbLicMethodValue
            // 
            lbLicMethodValue.AutoSize = true;
            lbLicMethodValue.Location = new System.Drawing.Point(150, 24);
            lbLicMethodValue.Name = "lbLicMethodValue";
            lbLicMethodValue.Size = new System.Drawing.Size(11, 12);
            lbLicMethodValue.TabIndex = 1;
            lbLicMethodValue.Text = "-";
            // 
            // lbLicStatus
            // 
            lbLicStatus.AutoSize = true;
            lbLicStatus.Location = new System.Drawing.Point(16, 52);
            lbLicStatus.Name = "lbLicStatus";
            lbLicStatus.Size = new System.Drawing.Size(57, 12);
            lbLicStatus.TabIndex = 2;
            lbLicStatus.Text = "인증 상태";
            // 
            // lbLicStatusValue
            // 
            lbLicStatusValue.AutoSize = true;
            lbLicStatusValue.Location = new System.Drawing.Point(150, 52);
            lbLicStatusValue.Name = "lbLicStatusValue";
            lbLicStatusValue.Size = new System.Drawing.Size(11, 12);
            lbLicStatusValue.TabIndex = 3;
            lbLicStatusValue.Text = "-";
            // 
            // lbLicProduct
            // 
            lbLicProduct.AutoSize = true;
            lbLicProduct.Location = new System.Drawing.Point(16, 80);
            lbLicProduct.Name = "lbLicProduct";
            lbLicProduct.Size = new System.Drawing.Size(45, 12);
            lbLicProduct.TabIndex = 4;
            lbLicProduct.Text = "제품명";
            // 
            // lbLicProductValue
            // 
            lbLicProductValue.AutoSize = true;
            lbLicProductValue.Location = new System.Drawing.Point(150, 80);
            lbLicProductValue.Name = "lbLicProductValue";
            lbLicProductValue.Size = new System.Drawing.Size(11, 12);
            lbLicProductValue.TabIndex = 5;
            lbLicProductValue.Text = "-";
            // 
            // lbLicInfo
            // 
            lbLicInfo.AutoSize = true;
            lbLicInfo.Location = new System.Drawing.Point(16, 108);
            lbLicInfo.Name = "lbLicInfo";
            lbLicInfo.Size = new System.Drawing.Size(57, 12);
            lbLicInfo.TabIndex = 6;
            lbLicInfo.Text = "인증 정보";
            // 
            // lbLicInfoValue
            // 
            lbLicInfoValue.AutoSize = true;
            lbLicInfoValue.Location = new System.Drawing.Point(150, 108);
            lbLicInfoValue.MaximumSize = new System.Drawing.Size(320, 0);
            lbLicInfoValue.Name = "lbLicInfoValue";
            lbLicInfoValue.Size = new System.Drawing.Size(11, 12);
            lbLicInfoValue.TabIndex = 7;
            lbLicInfoValue.Text = "-";
            // 
            // lbLicAuthTime
            // 
            lbLicAuthTime.AutoSize = true;
            lbLicAuthTime.Location = new System.Drawing.Point(16, 136);
            lbLicAuthTime.Name = "lbLicAuthTime";
            lbLicAuthTime.Size = new System.Drawing.Size(57, 12);
            lbLicAuthTime.TabIndex = 8;
            lbLicAuthTime.Text = "인증 시간";
            // 
            // lbLicAuthTimeValue
            // 
            lbLicAuthTimeValue.AutoSize = true;
            lbLicAuthTimeValue.Location = new System.Drawing.Point(150, 136);
            lbLicAuthTimeValue.Name = "lbLicAuthTimeValue";
            lbLicAuthTimeValue.Size = new System.Drawing.Size(11, 12);
            lbLicAuthTimeValue.TabIndex = 9;
            lbLicAuthTimeValue.Text = "-";
            // 
            // AboutDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(515, 552);
            Controls.Add(tabMain);
            Controls.Add(groupBox1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "AboutDialog";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "About";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            tabMain.ResumeLayout(false);
            tpModel.ResumeLayout(false);
            tpLicense.ResumeLayout(false);
            tpLicense.PerformLayout();
            tpOpenSource.ResumeLayout(false);
            tpOpenSource.PerformLayout();
            ResumeLayout(false);
        }

        private Controls.ThemedTabControl tabMain;
        private System.Windows.Forms.TabPage tpModel;
        private System.Windows.Forms.PropertyGrid modelProperty;
        private System.Windows.Forms.Button btnLoadModelInfo;
        private System.Windows.Forms.TabPage tpLicense;
        private System.Windows.Forms.TabPage tpOpenSource;
        private System.Windows.Forms.ListView lvOss;
        private System.Windows.Forms.ColumnHeader chOssName;
        private System.Windows.Forms.ColumnHeader chOssVersion;
        private System.Windows.Forms.ColumnHeader chOssLicense;
        private System.Windows.Forms.ColumnHeader chOssCopyright;
        private System.Windows.Forms.TextBox txtOssLicense;
        private System.Windows.Forms.Label lbLicMethod;
        private System.Windows.Forms.Label lbLicMethodValue;
        private System.Windows.Forms.Label lbLicStatus;
        private System.Windows.Forms.Label lbLicStatusValue;
        private System.Windows.Forms.Label lbLicProduct;
        private System.Windows.Forms.Label lbLicProductValue;
        private System.Windows.Forms.Label lbLicInfo;
        private System.Windows.Forms.Label lbLicInfoValue;
        private System.Windows.Forms.Label lbLicAuthTime;
        private System.Windows.Forms.Label lbLicAuthTimeValue;
        #endregion

        private System.Windows.Forms.LinkLabel lbSHDC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lbHomepage;
        private System.Windows.Forms.LinkLabel lbTechSupport;
        private System.Windows.Forms.Label label3;
    }
}

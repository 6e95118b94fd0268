using System.Windows.Forms;

namespace GalviTec.NET.Dialogs {
    internal partial class SettingsDialog : Form {
        /// <summary>
        /// In each decimal int array, last word 65536 makes 5 read 0.5, and -2147483648 negates.
        /// </summary>
        void InitializeComponentPart3()
        {
            this.btnSelectionBoxHighlightedStrokeColor.Location = new System.Drawing.Point(442, 50);
            this.btnSelectionBoxHighlightedStrokeColor.Name = "btnSelectionBoxHighlightedStrokeColor";
            this.btnSelectionBoxHighlightedStrokeColor.Size = new System.Drawing.Size(120, 23);
            this.btnSelectionBoxHighlightedStrokeColor.TabIndex = 46;
            this.btnSelectionBoxHighlightedStrokeColor.Text = "선택";
            this.btnSelectionBoxHighlightedStrokeColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxHighlightedStrokeColor.Click += new System.EventHandler(this.btnSelectionBoxHighlightedStrokeColor_Click);
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(293, 55);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(85, 12);
            this.label100.TabIndex = 45;
            this.label100.Text = "강조 라인 색상";
            // 
            // btnSelectionBoxDefaultStrokeColor
            // 
            this.btnSelectionBoxDefaultStrokeColor.Location = new System.Drawing.Point(442, 20);
            this.btnSelectionBoxDefaultStrokeColor.Name = "btnSelectionBoxDefaultStrokeColor";
            this.btnSelectionBoxDefaultStrokeColor.Size = new System.Drawing.Size(120, 23);
            this.btnSelectionBoxDefaultStrokeColor.TabIndex = 44;
            this.btnSelectionBoxDefaultStrokeColor.Text = "선택";
            this.btnSelectionBoxDefaultStrokeColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxDefaultStrokeColor.Click += new System.EventHandler(this.btnSelectionBoxDefaultStrokeColor_Click);
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(293, 25);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(85, 12);
            this.label99.TabIndex = 43;
            this.label99.Text = "기본 라인 색상";
            // 
            // btnSelectionBoxSelectedStrokeColor
            // 
            this.btnSelectionBoxSelectedStrokeColor.Location = new System.Drawing.Point(442, 80);
            this.btnSelectionBoxSelectedStrokeColor.Name = "btnSelectionBoxSelectedStrokeColor";
            this.btnSelectionBoxSelectedStrokeColor.Size = new System.Drawing.Size(120, 23);
            this.btnSelectionBoxSelectedStrokeColor.TabIndex = 42;
            this.btnSelectionBoxSelectedStrokeColor.Text = "선택";
            this.btnSelectionBoxSelectedStrokeColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxSelectedStrokeColor.Click += new System.EventHandler(this.btnSelectionBoxSelectedStrokeColor_Click);
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(293, 85);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(85, 12);
            this.label98.TabIndex = 41;
            this.label98.Text = "선택 라인 색상";
            // 
            // btnSelectionBoxSelectedFillColor
            // 
            this.btnSelectionBoxSelectedFillColor.Location = new System.Drawing.Point(147, 80);
            this.btnSelectionBoxSelectedFillColor.Name = "btnSelectionBoxSelectedFillColor";
            this.btnSelectionBoxSelectedFillColor.Size = new System.Drawing.Size(120, 23);
            this.btnSelectionBoxSelectedFillColor.TabIndex = 40;
            this.btnSelectionBoxSelectedFillColor.Text = "선택";
            this.btnSelectionBoxSelectedFillColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxSelectedFillColor.Click += new System.EventHandler(this.btnSelectionBoxSelectedFillColor_Click);
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(22, 85);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(97, 12);
            this.label97.TabIndex = 39;
            this.label97.Text = "선택 채우기 색상";
            // 
            // btnSelectionBoxHighlightedFillColor
            // 
            this.btnSelectionBoxHighlightedFillColor.Location = new System.Drawing.Point(147, 50);
            this.btnSelectionBoxHighlightedFillColor.Name = "btnSelectionBoxHighlightedFillColor";
            this.btnSelectionBoxHighlightedFillColor.Size = new System.Drawing.Size(120, 23);
            this.btnSelectionBoxHighlightedFillColor.TabIndex = 38;
            this.btnSelectionBoxHighlightedFillColor.Text = "선택";
            this.btnSelectionBoxHighlightedFillColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxHighlightedFillColor.Click += new System.EventHandler(this.btnSelectionBoxHighlightedFillColor_Click);
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(22, 55);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(97, 12);
            this.label96.TabIndex = 37;
            this.label96.Text = "강조 채우기 색상";
            // 
            // btnSelectionBoxDefaultFillColor
            // 
            this.btnSelectionBoxDefaultFillColor.Location = new System.Drawing.Point(147, 20);
            this.btnSelectionBoxDefaultFillColor.Name = "btnSelectionBoxDefaultFillColor";
            this.btnSelectionBoxDefaultFillColor.Size = new System.Drawing.Size(120, 23);
            this.btnSelectionBoxDefaultFillColor.TabIndex = 36;
            this.btnSelectionBoxDefaultFillColor.Text = "선택";
            this.btnSelectionBoxDefaultFillColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxDefaultFillColor.Click += new System.EventHandler(this.btnSelectionBoxDefaultFillColor_Click);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(22, 25);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(97, 12);
            this.label95.TabIndex = 35;
            this.label95.Text = "기본 채우기 색상";
            // 
            // groupBox22
            // 
            this.groupBox22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox22.Controls.Add(this.btnSnapHighlightColor);
            this.groupBox22.Controls.Add(this.btnSnapColor);
            this.groupBox22.Controls.Add(this.label83);
            this.groupBox22.Controls.Add(this.label82);
            this.groupBox22.Controls.Add(this.numSnapCylinderAxisSize);
            this.groupBox22.Controls.Add(this.numSnapPointSize);
            this.groupBox22.Controls.Add(this.numSnapPlaneSize);
            this.groupBox22.Controls.Add(this.label81);
            this.groupBox22.Controls.Add(this.label80);
            this.groupBox22.Controls.Add(this.label79);
            this.groupBox22.Location = new System.Drawing.Point(6, 748);
            this.groupBox22.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(590, 112);
            this.groupBox22.TabIndex = 18;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "스냅";
            // 
            // btnSnapHighlightColor
            // 
            this.btnSnapHighlightColor.Location = new System.Drawing.Point(442, 50);
            this.btnSnapHighlightColor.Name = "btnSnapHighlightColor";
            this.btnSnapHighlightColor.Size = new System.Drawing.Size(120, 23);
            this.btnSnapHighlightColor.TabIndex = 35;
            this.btnSnapHighlightColor.Text = "선택";
            this.btnSnapHighlightColor.UseVisualStyleBackColor = true;
            this.btnSnapHighlightColor.Click += new System.EventHandler(this.btnSnapHighlightColor_Click);
            // 
            // btnSnapColor
            // 
            this.btnSnapColor.Location = new System.Drawing.Point(442, 20);
            this.btnSnapColor.Name = "btnSnapColor";
            this.btnSnapColor.Size = new System.Drawing.Size(120, 23);
            this.btnSnapColor.TabIndex = 34;
            this.btnSnapColor.Text = "선택";
            this.btnSnapColor.UseVisualStyleBackColor = true;
            this.btnSnapColor.Click += new System.EventHandler(this.btnSnapColor_Click);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(294, 50);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(113, 12);
            this.label83.TabIndex = 7;
            this.label83.Text = "스냅 형상 강조 색상";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(294, 25);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(85, 12);
            this.label82.TabIndex = 6;
            this.label82.Text = "스냅 형상 색상";
            // 
            // numSnapCylinderAxisSize
            // 
            this.numSnapCylinderAxisSize.DecimalPlaces = 1;
            this.numSnapCylinderAxisSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSnapCylinderAxisSize.Location = new System.Drawing.Point(147, 78);
            this.numSnapCylinderAxisSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numSnapCylinderAxisSize.Name = "numSnapCylinderAxisSize";
            this.numSnapCylinderAxisSize.Size = new System.Drawing.Size(120, 21);
            this.numSnapCylinderAxisSize.TabIndex = 5;
            // 
            // numSnapPointSize
            // 
            this.numSnapPointSize.DecimalPlaces = 1;
            this.numSnapPointSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSnapPointSize.Location = new System.Drawing.Point(147, 48);
            this.numSnapPointSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numSnapPointSize.Name = "numSnapPointSize";
            this.numSnapPointSize.Size = new System.Drawing.Size(120, 21);
            this.numSnapPointSize.TabIndex = 4;
            // 
            // numSnapPlaneSize
            // 
            this.numSnapPlaneSize.DecimalPlaces = 1;
            this.numSnapPlaneSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSnapPlaneSize.Location = new System.Drawing.Point(147, 20);
            this.numSnapPlaneSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numSnapPlaneSize.Name = "numSnapPlaneSize";
            this.numSnapPlaneSize.Size = new System.Drawing.Size(120, 21);
            this.numSnapPlaneSize.TabIndex = 3;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(22, 50);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(73, 12);
            this.label81.TabIndex = 2;
            this.label81.Text = "스냅 점 크기";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(22, 25);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(85, 12);
            this.label80.TabIndex = 1;
            this.label80.Text = "스냅 평면 크기";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(22, 75);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(101, 12);
            this.label79.TabIndex = 0;
            this.label79.Text = "스냅 원통 축 크기";
            // 
            // groupBox15
            // 
            this.groupBox15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox15.Controls.Add(this.label3);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Controls.Add(this.label1);
            this.groupBox15.Controls.Add(this.txtGradientVectorY);
            this.groupBox15.Controls.Add(this.txtGradientVectorX);
            this.groupBox15.Controls.Add(this.txtGradientPosition3);
            this.groupBox15.Controls.Add(this.txtGradientPosition2);
            this.groupBox15.Controls.Add(this.txtGradientPosition1);
            this.groupBox15.Controls.Add(this.cbBackgroundColorCount);
            this.groupBox15.Controls.Add(this.label30);
            this.groupBox15.Controls.Add(this.label29);
            this.groupBox15.Controls.Add(this.labelGradientVector);
            this.groupBox15.Controls.Add(this.cbBackgroundMode);
            this.groupBox15.Controls.Add(this.labelBackgroundMode);
            this.groupBox15.Controls.Add(this.btnBackgroundColor3);
            this.groupBox15.Controls.Add(this.btnBackgroundColor2);
            this.groupBox15.Controls.Add(this.btnBackgroundColor1);
            this.groupBox15.Controls.Add(this.labelBackgroundColor);
            this.groupBox15.Location = new System.Drawing.Point(6, 571);
            this.groupBox15.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(590, 171);
            this.groupBox15.TabIndex = 17;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "배경";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(488, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 12);
            this.label3.TabIndex = 33;
            this.label3.Text = "(0.0 ~ 1.0)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(488, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "(0.0 ~ 1.0)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(488, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "(0.0 ~ 1.0)";
            // 
            // txtGradientVectorY
            // 
            this.txtGradientVectorY.Location = new System.Drawing.Point(382, 139);
            this.txtGradientVectorY.Name = "txtGradientVectorY";
            this.txtGradientVectorY.Size = new System.Drawing.Size(102, 21);
            this.txtGradientVectorY.TabIndex = 30;
            this.txtGradientVectorY.Text = "1";
            // 
            // txtGradientVectorX
            // 
            this.txtGradientVectorX.Location = new System.Drawing.Point(256, 139);
            this.txtGradientVectorX.Name = "txtGradientVectorX";
            this.txtGradientVectorX.Size = new System.Drawing.Size(102, 21);
            this.txtGradientVectorX.TabIndex = 29;
            this.txtGradientVectorX.Text = "1";
            // 
            // txtGradientPosition3
            // 
            this.txtGradientPosition3.Location = new System.Drawing.Point(364, 110);
            this.txtGradientPosition3.Name = "txtGradientPosition3";
            this.txtGradientPosition3.Size = new System.Drawing.Size(121, 21);
            this.txtGradientPosition3.TabIndex = 28;
            this.txtGradientPosition3.Text = "1.0";
            this.txtGradientPosition3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGradientPosition3_KeyPress);
            // 
            // txtGradientPosition2
            // 
            this.txtGradientPosition2.Location = new System.Drawing.Point(363, 81);
            this.txtGradientPosition2.Name = "txtGradientPosition2";
            this.txtGradientPosition2.Size = new System.Drawing.Size(121, 21);
            this.txtGradientPosition2.TabIndex = 27;
            this.txtGradientPosition2.Text = "0.5";
            this.txtGradientPosition2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGradientPosition2_KeyPress);
            // 
            // txtGradientPosition1
            // 
            this.txtGradientPosition1.Location = new System.Drawing.Point(363, 52);
            this.txtGradientPosition1.Name = "txtGradientPosition1";
            this.txtGradientPosition1.Size = new System.Drawing.Size(121, 21);
            this.txtGradientPosition1.TabIndex = 26;
            this.txtGradientPosition1.Text = "0.0";
            this.txtGradientPosition1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGradientPosition1_KeyPress);
            // 
            // cbBackgroundColorCount
            // 
            this.cbBackgroundColorCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBackgroundColorCount.FormattingEnabled = true;
            this.cbBackgroundColorCount.Items.AddRange(new object[] {
            "단색",
            "두가지 색",
            "세가지 색"});
            this.cbBackgroundColorCount.Location = new System.Drawing.Point(364, 26);
            this.cbBackgroundColorCount.Name = "cbBackgroundColorCount";
            this.cbBackgroundColorCount.Size = new System.Drawing.Size(120, 20);
            this.cbBackgroundColorCount.TabIndex = 25;
            this.cbBackgroundColorCount.SelectedIndexChanged += new System.EventHandler(this.cbBackgroundColorCount_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(366, 143);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(13, 12);
            this.label30.TabIndex = 24;
            this.label30.Text = "Y";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(237, 143);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(13, 12);
            this.label29.TabIndex = 23;
            this.label29.Text = "X";
            // 
            // labelGradientVector
            // 
            this.labelGradientVector.AutoSize = true;
            this.labelGradientVector.Location = new System.Drawing.Point(22, 141);
            this.labelGradientVector.Name = "labelGradientVector";
            this.labelGradientVector.Size = new System.Drawing.Size(121, 12);
            this.labelGradientVector.TabIndex = 22;
            this.labelGradientVector.Text = "선형 그라데이션 벡터";
            // 
            // cbBackgroundMode
            // 
            this.cbBackgroundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBackgroundMode.FormattingEnabled = true;
            this.cbBackgroundMode.Items.AddRange(new object[] {
            "단색",
            "선형 그라데이션",
            "방사형 그라데이션"});
            this.cbBackgroundMode.Location = new System.Drawing.Point(238, 26);
            this.cbBackgroundMode.Name = "cbBackgroundMode";
            this.cbBackgroundMode.Size = new System.Drawing.Size(120, 20);
            this.cbBackgroundMode.TabIndex = 6;
            this.cbBackgroundMode.SelectedIndexChanged += new System.EventHandler(this.cbBackgroundMode_SelectedIndexChanged);
            // 
            // labelBackgroundMode
            // 
            this.labelBackgroundMode.AutoSize = true;
            this.labelBackgroundMode.Location = new System.Drawing.Point(22, 29);
            this.labelBackgroundMode.Name = "labelBackgroundMode";
            this.labelBackgroundMode.Size = new System.Drawing.Size(57, 12);
            this.labelBackgroundMode.TabIndex = 5;
            this.labelBackgroundMode.Text = "배경 유형";
            // 
            // btnBackgroundColor3
            // 
            this.btnBackgroundColor3.Location = new System.Drawing.Point(239, 110);
            this.btnBackgroundColor3.Name = "btnBackgroundColor3";
            this.btnBackgroundColor3.Size = new System.Drawing.Size(120, 23);
            this.btnBackgroundColor3.TabIndex = 13;
            this.btnBackgroundColor3.Text = "배경색 3";
            this.btnBackgroundColor3.UseVisualStyleBackColor = true;
            this.btnBackgroundColor3.Click += new System.EventHandler(this.btnBackgroundColor3_Click);
            // 
            // btnBackgroundColor2
            // 
            this.btnBackgroundColor2.Location = new System.Drawing.Point(238, 81);
            this.btnBackgroundColor2.Name = "btnBackgroundColor2";
            this.btnBackgroundColor2.Size = new System.Drawing.Size(120, 23);
            this.btnBackgroundColor2.TabIndex = 12;
            this.btnBackgroundColor2.Text = "배경색 2";
            this.btnBackgroundColor2.UseVisualStyleBackColor = true;
            this.btnBackgroundColor2.Click += new System.EventHandler(this.btnBackgroundColor2_Click);
            // 
            // btnBackgroundColor1
            // 
            this.btnBackgroundColor1.Location = new System.Drawing.Point(238, 52);
            this.btnBackgroundColor1.Name = "btnBackgroundColor1";
            this.btnBackgroundColor1.Size = new System.Drawing.Size(120, 23);
            this.btnBackgroundColor1.TabIndex = 8;
            this.btnBackgroundColor1.Text = "배경색 1";
            this.btnBackgroundColor1.UseVisualStyleBackColor = true;
            this.btnBackgroundColor1.Click += new System.EventHandler(this.btnBackgroundColor1_Click);
            // 
            // labelBackgroundColor
            // 
            this.labelBackgroundColor.AutoSize = true;
            this.labelBackgroundColor.Location = new System.Drawing.Point(22, 57);
            this.labelBackgroundColor.Name = "labelBackgroundColor";
            this.labelBackgroundColor.Size = new System.Drawing.Size(41, 12);
            this.labelBackgroundColor.TabIndex = 7;
            this.labelBackgroundColor.Text = "배경색";
            // 
            // groupBox13
            // 
            this.groupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox13.Controls.Add(this.label77);
            this.groupBox13.Controls.Add(this.cbSelectionObject3DType);
            this.groupBox13.Controls.Add(this.label78);
            this.groupBox13.Controls.Add(this.ckSelectionOutline);
            this.groupBox13.Controls.Add(this.btnSelectionOutlineColor);
            this.groupBox13.Controls.Add(this.label28);
            this.groupBox13.Controls.Add(this.comboXRaySelectionColor);
            this.groupBox13.Controls.Add(this.label31);
            this.groupBox13.Controls.Add(this.ckBoxSelectionFrontObjectOnly);
            this.groupBox13.Controls.Add(this.btnSelectionBoxStrokeColor);
            this.groupBox13.Controls.Add(this.btnSelectionBoxFillColor);
            this.groupBox13.Controls.Add(this.btnSelectionColor);
            this.groupBox13.Controls.Add(this.label23);
            this.groupBox13.Location = new System.Drawing.Point(6, 402);
            this.groupBox13.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(590, 163);
            this.groupBox13.TabIndex = 14;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "선택";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(428, 110);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(151, 12);
            this.label77.TabIndex = 23;
            this.label77.Text = "(X-Ray, 플라스틱 모드 등)";
            // 
            // cbSelectionObject3DType
            // 
            this.cbSelectionObject3DType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectionObject3DType.FormattingEnabled = true;
            this.cbSelectionObject3DType.Items.AddRange(new object[] {
            "전체",
            "불투명한 개체",
            "투명한 개체"});
            this.cbSelectionObject3DType.Location = new System.Drawing.Point(229, 107);
            this.cbSelectionObject3DType.Name = "cbSelectionObject3DType";
            this.cbSelectionObject3DType.Size = new System.Drawing.Size(193, 20);
            this.cbSelectionObject3DType.TabIndex = 22;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(22, 110);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(85, 12);
            this.label78.TabIndex = 21;
            this.label78.Text = "선택 가능 개체";
            // 
            // ckSelectionOutline
            // 
            this.ckSelectionOutline.AutoSize = true;
            this.ckSelectionOutline.Location = new System.Drawing.Point(24, 53);
            this.ckSelectionOutline.Name = "ckSelectionOutline";
            this.ckSelectionOutline.Size = new System.Drawing.Size(88, 16);
            this.ckSelectionOutline.TabIndex = 20;
            this.ckSelectionOutline.Text = "선택 외곽선";
            this.ckSelectionOutline.UseVisualStyleBackColor = true;
            // 
            // btnSelectionOutlineColor
            // 
            this.btnSelectionOutlineColor.Location = new System.Drawing.Point(229, 49);
            this.btnSelectionOutlineColor.Name = "btnSelectionOutlineColor";
            this.btnSelectionOutlineColor.Size = new System.Drawing.Size(110, 23);
            this.btnSelectionOutlineColor.TabIndex = 19;
            this.btnSelectionOutlineColor.Text = "선택 외곽선";
            this.btnSelectionOutlineColor.UseVisualStyleBackColor = true;
            this.btnSelectionOutlineColor.Click += new System.EventHandler(this.btnSelectionOutlineColor_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(428, 81);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(151, 12);
            this.label28.TabIndex = 18;
            this.label28.Text = "(X-Ray, 플라스틱 모드 등)";
            // 
            // comboXRaySelectionColor
            // 
            this.comboXRaySelectionColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboXRaySelectionColor.FormattingEnabled = true;
            this.comboXRaySelectionColor.Items.AddRange(new object[] {
            "기본 선택 색상",
            "객체 색상"});
            this.comboXRaySelectionColor.Location = new System.Drawing.Point(229, 78);
            this.comboXRaySelectionColor.Name = "comboXRaySelectionColor";
            this.comboXRaySelectionColor.Size = new System.Drawing.Size(193, 20);
            this.comboXRaySelectionColor.TabIndex = 17;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(22, 84);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(157, 12);
            this.label31.TabIndex = 16;
            this.label31.Text = "전역 색상 모드 시 선택 색상";
            // 
            // ckBoxSelectionFrontObjectOnly
            // 
            this.ckBoxSelectionFrontObjectOnly.AutoSize = true;
            this.ckBoxSelectionFrontObjectOnly.Location = new System.Drawing.Point(24, 135);
            this.ckBoxSelectionFrontObjectOnly.Name = "ckBoxSelectionFrontObjectOnly";
            this.ckBoxSelectionFrontObjectOnly.Size = new System.Drawing.Size(198, 16);
            this.ckBoxSelectionFrontObjectOnly.TabIndex = 15;
            this.ckBoxSelectionFrontObjectOnly.Text = "맨 앞의 개체만 선택 (영역 선택)";
            this.ckBoxSelectionFrontObjectOnly.UseVisualStyleBackColor = true;
            // 
            // btnSelectionBoxStrokeColor
            // 
            this.btnSelectionBoxStrokeColor.Location = new System.Drawing.Point(461, 20);
            this.btnSelectionBoxStrokeColor.Name = "btnSelectionBoxStrokeColor";
            this.btnSelectionBoxStrokeColor.Size = new System.Drawing.Size(111, 23);
            this.btnSelectionBoxStrokeColor.TabIndex = 13;
            this.btnSelectionBoxStrokeColor.Text = "선택 박스 경계";
            this.btnSelectionBoxStrokeColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxStrokeColor.Click += new System.EventHandler(this.btnSelectionBoxStrokeColor_Click);
            // 
            // btnSelectionBoxFillColor
            // 
            this.btnSelectionBoxFillColor.Location = new System.Drawing.Point(345, 20);
            this.btnSelectionBoxFillColor.Name = "btnSelectionBoxFillColor";
            this.btnSelectionBoxFillColor.Size = new System.Drawing.Size(110, 23);
            this.btnSelectionBoxFillColor.TabIndex = 12;
            this.btnSelectionBoxFillColor.Text = "선택 박스";
            this.btnSelectionBoxFillColor.UseVisualStyleBackColor = true;
            this.btnSelectionBoxFillColor.Click += new System.EventHandler(this.btnSelectionBoxFillColor_Click);
            // 
            // btnSelectionColor
            // 
            this.btnSelectionColor.Location = new System.Drawing.Point(229, 20);
            this.btnSelectionColor.Name = "btnSelectionColor";
            this.btnSelectionColor.Size = new System.Drawing.Size(110, 23);
            this.btnSelectionColor.TabIndex = 8;
            this.btnSelectionColor.Text = "선택";
            this.btnSelectionColor.UseVisualStyleBackColor = true;
            this.btnSelectionColor.Click += new System.EventHandler(this.btnSelectionColor_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(22, 25);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(57, 12);
            this.label23.TabIndex = 7;
            this.label23.Text = "선택 색상";
            // 
            // groupBox14
            // 
            this.groupBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox14.Controls.Add(this.label5);
            this.groupBox14.Controls.Add(this.numCameraInitialFov);
            this.groupBox14.Controls.Add(this.numCameraBoundingBoxMaxZ);
            this.groupBox14.Controls.Add(this.numCameraBoundingBoxMaxY);
            this.groupBox14.Controls.Add(this.numCameraBoundingBoxMaxX);
            this.groupBox14.Controls.Add(this.numCameraBoundingBoxMinZ);
            this.groupBox14.Controls.Add(this.numCameraBoundingBoxMinY);
            this.groupBox14.Controls.Add(this.numCameraBoundingBoxMinX);
            this.groupBox14.Controls.Add(this.label24);
            this.groupBox14.Controls.Add(this.label4);
            this.groupBox14.Controls.Add(this.label25);
            this.groupBox14.Controls.Add(this.label26);
            this.groupBox14.Controls.Add(this.ckInitialCamera);
            this.groupBox14.Location = new System.Drawing.Point(6, 211);
            this.groupBox14.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(590, 185);
            this.groupBox14.TabIndex = 13;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "카메라";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(364, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 12);
            this.label5.TabIndex = 34;
            this.label5.Text = "(1.0 ~ 120.0)";
            // 
            // numCameraInitialFov
            // 
            this.numCameraInitialFov.Location = new System.Drawing.Point(238, 148);
            this.numCameraInitialFov.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numCameraInitialFov.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCameraInitialFov.Name = "numCameraInitialFov";
            this.numCameraInitialFov.Size = new System.Drawing.Size(120, 21);
            this.numCameraInitialFov.TabIndex = 4;
            this.numCameraInitialFov.ThousandsSeparator = true;
            this.numCameraInitialFov.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // numCameraBoundingBoxMaxZ
            // 
            this.numCameraBoundingBoxMaxZ.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCameraBoundingBoxMaxZ.Location = new System.Drawing.Point(364, 110);
            this.numCameraBoundingBoxMaxZ.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numCameraBoundingBoxMaxZ.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numCameraBoundingBoxMaxZ.Name = "numCameraBoundingBoxMaxZ";
            this.numCameraBoundingBoxMaxZ.Size = new System.Drawing.Size(120, 21);
            this.numCameraBoundingBoxMaxZ.TabIndex = 2;
            this.numCameraBoundingBoxMaxZ.ThousandsSeparator = true;
            this.numCameraBoundingBoxMaxZ.Value = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            // 
            // numCameraBoundingBoxMaxY
            // 
            this.numCameraBoundingBoxMaxY.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCameraBoundingBoxMaxY.Location = new System.Drawing.Point(364, 83);
            this.numCameraBoundingBoxMaxY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numCameraBoundingBoxMaxY.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numCameraBoundingBoxMaxY.Name = "numCameraBoundingBoxMaxY";
            this.numCameraBoundingBoxMaxY.Size = new System.Drawing.Size(120, 21);
            this.numCameraBoundingBoxMaxY.TabIndex = 2;
            this.numCameraBoundingBoxMaxY.ThousandsSeparator = true;
            this.numCameraBoundingBoxMaxY.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            // 
            // numCameraBoundingBoxMaxX
            // 
            this.numCameraBoundingBoxMaxX.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCameraBoundingBoxMaxX.Location = new System.Drawing.Point(364, 56);
            this.numCameraBoundingBoxMaxX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numCameraBoundingBoxMaxX.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numCameraBoundingBoxMaxX.Name = "numCameraBoundingBoxMaxX";
            this.numCameraBoundingBoxMaxX.Size = new System.Drawing.Size(120, 21);
            this.numCameraBoundingBoxMaxX.TabIndex = 2;
            this.numCameraBoundingBoxMaxX.ThousandsSeparator = true;
            this.numCameraBoundingBoxMaxX.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // numCameraBoundingBoxMinZ
            // 
            this.numCameraBoundingBoxMinZ.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCameraBoundingBoxMinZ.Location = new System.Drawing.Point(238, 110);
            this.numCameraBoundingBoxMinZ.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numCameraBoundingBoxMinZ.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numCameraBoundingBoxMinZ.Name = "numCameraBoundingBoxMinZ";
            this.numCameraBoundingBoxMinZ.Size = new System.Drawing.Size(120, 21);
            this.numCameraBoundingBoxMinZ.TabIndex = 2;
            this.numCameraBoundingBoxMinZ.ThousandsSeparator = true;
            // 
            // numCameraBoundingBoxMinY
            // 
            this.numCameraBoundingBoxMinY.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCameraBoundingBoxMinY.Location = new System.Drawing.Point(238, 83);
            this.numCameraBoundingBoxMinY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numCameraBoundingBoxMinY.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numCameraBoundingBoxMinY.Name = "numCameraBoundingBoxMinY";
            this.numCameraBoundingBoxMinY.Size = new System.Drawing.Size(120, 21);
            this.numCameraBoundingBoxMinY.TabIndex = 2;
            this.numCameraBoundingBoxMinY.ThousandsSeparator = true;
            this.numCameraBoundingBoxMinY.Value = new decimal(new int[] {
            30000,
            0,
            0,
            -2147483648});
            // 
            // numCameraBoundingBoxMinX
            // 
            this.numCameraBoundingBoxMinX.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCameraBoundingBoxMinX.Location = new System.Drawing.Point(238, 56);
            this.numCameraBoundingBoxMinX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numCameraBoundingBoxMinX.Minimum = new decimal(new int[] {
            99999999,
            0,
            0,
            -2147483648});
            this.numCameraBoundingBoxMinX.Name = "numCameraBoundingBoxMinX";
            this.numCameraBoundingBoxMinX.Size = new System.Drawing.Size(120, 21);
            this.numCameraBoundingBoxMinX.TabIndex = 2;
            this.numCameraBoundingBoxMinX.ThousandsSeparator = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(22, 112);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(137, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "카메라 초기 위치 Z 범위";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(171, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "카메라 초기 수직 시야각(FOV)";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(22, 85);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(137, 12);
            this.label25.TabIndex = 1;
            this.label25.Text = "카메라 초기 위치 Y 범위";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(22, 58);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(137, 12);
            this.label26.TabIndex = 1;
            this.label26.Text = "카메라 초기 위치 X 범위";
            // 
            // ckInitialCamera
            // 
            this.ckInitialCamera.AutoSize = true;
            this.ckInitialCamera.Location = new System.Drawing.Point(24, 29);
            this.ckInitialCamera.Name = "ckInitialCamera";
            this.ckInitialCamera.Size = new System.Drawing.Size(152, 16);
            this.ckInitialCamera.TabIndex = 0;
            this.ckInitialCamera.Text = "카메라 초기위치 활성화";
            this.ckInitialCamera.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox10.Controls.Add(this.cbCameraMode);
            this.groupBox10.Controls.Add(this.lblCameraMode);
            this.groupBox10.Controls.Add(this.cbProjection);
            this.groupBox10.Controls.Add(this.label14);
            this.groupBox10.Controls.Add(this.ckEnableSsao);
            this.groupBox10.Controls.Add(this.ckEnableShadow);
            this.groupBox10.Controls.Add(this.ckEnableEdge);
            this.groupBox10.Controls.Add(this.lblEdgeColor);
            this.groupBox10.Controls.Add(this.btnEdgeColor);
            this.groupBox10.Location = new System.Drawing.Point(6, 71);
            this.groupBox10.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(590, 134);
            this.groupBox10.TabIndex = 8;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "보기";
            // 
            // cbCameraMode
            // 
            this.cbCameraMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCameraMode.FormattingEnabled = true;
            this.cbCameraMode.Items.AddRange(new object[] {
            "자유 궤도",
            "위 고정 궤도",
            "구 궤도",
            "구형 궤도"});
            this.cbCameraMode.Location = new System.Drawing.Point(111, 26);
            this.cbCameraMode.Name = "cbCameraMode";
            this.cbCameraMode.Size = new System.Drawing.Size(121, 20);
            this.cbCameraMode.TabIndex = 7;
            // 
            // lblCameraMode
            // 
            this.lblCameraMode.AutoSize = true;
            this.lblCameraMode.Location = new System.Drawing.Point(22, 29);
            this.lblCameraMode.Name = "lblCameraMode";
            this.lblCameraMode.Size = new System.Drawing.Size(69, 12);
            this.lblCameraMode.TabIndex = 8;
            this.lblCameraMode.Text = "카메라 모드";
            // 
            // cbProjection
            // 
            this.cbProjection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProjection.FormattingEnabled = true;
            this.cbProjection.Items.AddRange(new object[] {
            "원근",
            "평행"});
            this.cbProjection.Location = new System.Drawing.Point(111, 94);
            this.cbProjection.Name = "cbProjection";
            this.cbProjection.Size = new System.Drawing.Size(121, 20);
            this.cbProjection.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(22, 97);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "원근 / 평행";
            // 
            // ckEnableSsao
            // 
            this.ckEnableSsao.AutoSize = true;
            this.ckEnableSsao.Location = new System.Drawing.Point(320, 59);
            this.ckEnableSsao.Name = "ckEnableSsao";
            this.ckEnableSsao.Size = new System.Drawing.Size(57, 16);
            this.ckEnableSsao.TabIndex = 2;
            this.ckEnableSsao.Text = "SSAO";
            this.ckEnableSsao.UseVisualStyleBackColor = true;
            // 
            // ckEnableShadow
            // 
            this.ckEnableShadow.AutoSize = true;
            this.ckEnableShadow.Location = new System.Drawing.Point(172, 59);
            this.ckEnableShadow.Name = "ckEnableShadow";
            this.ckEnableShadow.Size = new System.Drawing.Size(60, 16);
            this.ckEnableShadow.TabIndex = 1;
            this.ckEnableShadow.Text = "그림자";
            this.ckEnableShadow.UseVisualStyleBackColor = true;
            // 
            // ckEnableEdge
            // 
            this.ckEnableEdge.AutoSize = true;
            this.ckEnableEdge.Location = new System.Drawing.Point(24, 59);
            this.ckEnableEdge.Name = "ckEnableEdge";
            this.ckEnableEdge.Size = new System.Drawing.Size(48, 16);
            this.ckEnableEdge.TabIndex = 0;
            this.ckEnableEdge.Text = "윤곽";
            this.ckEnableEdge.UseVisualStyleBackColor = true;
            // 
            // lblEdgeColor
            // 
            this.lblEdgeColor.AutoSize = true;
            this.lblEdgeColor.Location = new System.Drawing.Point(293, 97);
            this.lblEdgeColor.Name = "lblEdgeColor";
            this.lblEdgeColor.Size = new System.Drawing.Size(69, 12);
            this.lblEdgeColor.TabIndex = 5;
            this.lblEdgeColor.Text = "외곽선 색상";
            // 
            // btnEdgeColor
            // 
            this.btnEdgeColor.BackColor = System.Drawing.Color.Transparent;
            this.btnEdgeColor.Location = new System.Drawing.Point(379, 92);
            this.btnEdgeColor.Name = "btnEdgeColor";
            this.btnEdgeColor.Size = new System.Drawing.Size(128, 22);
            this.btnEdgeColor.TabIndex = 6;
            this.btnEdgeColor.Text = "선택";
            this.btnEdgeColor.UseVisualStyleBackColor = false;
            this.btnEdgeColor.Click += new System.EventHandler(this.btnEdgeColor_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.ckEnableFace);
            this.groupBox8.Controls.Add(this.ckEnableBody);
            this.groupBox8.Controls.Add(this.ckEnableNodeLock);
            this.groupBox8.Location = new System.Drawing.Point(6, 6);
            this.groupBox8.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(590, 59);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "모델";
            // 
            // ckEnableFace
            // 
            this.ckEnableFace.AutoSize = true;
            this.ckEnableFace.Location = new System.Drawing.Point(172, 26);
            this.ckEnableFace.Name = "ckEnableFace";
            this.ckEnableFace.Size = new System.Drawing.Size(108, 16);
            this.ckEnableFace.TabIndex = 1;
            this.ckEnableFace.Text = "Face 유형 조회";
            this.ckEnableFace.UseVisualStyleBackColor = true;
            this.ckEnableFace.CheckedChanged += new System.EventHandler(this.ckEnableFace_CheckedChanged);
            // 
            // ckEnableBody
            // 
            this.ckEnableBody.AutoSize = true;
            this.ckEnableBody.Location = new System.Drawing.Point(24, 26);
            this.ckEnableBody.Name = "ckEnableBody";
            this.ckEnableBody.Size = new System.Drawing.Size(109, 16);
            this.ckEnableBody.TabIndex = 0;
            this.ckEnableBody.Text = "Body 유형 조회";
            this.ckEnableBody.UseVisualStyleBackColor = true;
            this.ckEnableBody.CheckedChanged += new System.EventHandler(this.ckEnableBody_CheckedChanged);
            // 
            // ckEnableNodeLock
            // 
            this.ckEnableNodeLock.AutoSize = true;
            this.ckEnableNodeLock.Location = new System.Drawing.Point(320, 26);
            this.ckEnableNodeLock.Name = "ckEnableNodeLock";
            this.ckEnableNodeLock.Size = new System.Drawing.Size(144, 16);
            this.ckEnableNodeLock.TabIndex = 2;
            this.ckEnableNodeLock.Text = "노드 잠금 기능 활성화";
            this.ckEnableNodeLock.UseVisualStyleBackColor = true;
            // 
            // tpView
            // 
            this.tpView.AutoScroll = true;
            this.tpView.Controls.Add(this.gbZoomBox);
            this.tpView.Controls.Add(this.gbViewCubeText);
            this.tpView.Controls.Add(this.groupBox2);
            this.tpView.Controls.Add(this.groupBox5);
            this.tpView.Controls.Add(this.groupBox26);
            this.tpView.Controls.Add(this.groupBox24);
            this.tpView.Controls.Add(this.groupBox3);
            this.tpView.Location = new System.Drawing.Point(4, 40);
            this.tpView.Name = "tpView";
            this.tpView.Padding = new System.Windows.Forms.Padding(3);
            this.tpView.Size = new System.Drawing.Size(619, 659);
            this.tpView.TabIndex = 16;
            this.tpView.Text = "보기";
            this.tpView.UseVisualStyleBackColor = true;
            // 
            // gbZoomBox
            // 
            this.gbZoomBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbZoomBox.Controls.Add(this.lblZoomBoxFillColor);
            this.gbZoomBox.Controls.Add(this.btnZoomBoxFillColor);
            this.gbZoomBox.Controls.Add(this.lblZoomBoxStrokeColor);
            this.gbZoomBox.Controls.Add(this.btnZoomBoxStrokeColor);
            this.gbZoomBox.Controls.Add(this.lblZoomBoxStrokePattern);
            this.gbZoomBox.Controls.Add(this.cbZoomBoxStrokePattern);
            this.gbZoomBox.Controls.Add(this.lblZoomBoxStrokeThickness);
            this.gbZoomBox.Controls.Add(this.numZoomBoxStrokeThickness);
            this.gbZoomBox.Location = new System.Drawing.Point(6, 781);
            this.gbZoomBox.MinimumSize = new System.Drawing.Size(590, 0);
            this.gbZoomBox.Name = "gbZoomBox";
            this.gbZoomBox.Size = new System.Drawing.Size(590, 170);
            this.gbZoomBox.TabIndex = 2;
            this.gbZoomBox.TabStop = false;
            this.gbZoomBox.Text = "확대 상자";
            // 
            // lblZoomBoxFillColor
            // 
            this.lblZoomBoxFillColor.AutoSize = true;
            this.lblZoomBoxFillColor.Location = new System.Drawing.Point(16, 31);
            this.lblZoomBoxFillColor.Name = "lblZoomBoxFillColor";
            this.lblZoomBoxFillColor.Size = new System.Drawing.Size(69, 12);
            this.lblZoomBoxFillColor.TabIndex = 0;
            this.lblZoomBoxFillColor.Text = "채우기 색상";
            // 
            // btnZoomBoxFillColor
            // 
            this.btnZoomBoxFillColor.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomBoxFillColor.Location = new System.Drawing.Point(200, 26);
            this.btnZoomBoxFillColor.Name = "btnZoomBoxFillColor";
            this.btnZoomBoxFillColor.Size = new System.Drawing.Size(80, 23);
            this.btnZoomBoxFillColor.TabIndex = 1;
            this.btnZoomBoxFillColor.Text = "선택";
            this.btnZoomBoxFillColor.UseVisualStyleBackColor = false;
            this.btnZoomBoxFillColor.Click += new System.EventHandler(this.btnZoomBoxFillColor_Click);
            // 
            // lblZoomBoxStrokeColor
            // 
            this.lblZoomBoxStrokeColor.AutoSize = true;
            this.lblZoomBoxStrokeColor.Location = new System.Drawing.Point(16, 63);
            this.lblZoomBoxStrokeColor.Name = "lblZoomBoxStrokeColor";
            this.lblZoomBoxStrokeColor.Size = new System.Drawing.Size(45, 12);
            this.lblZoomBoxStrokeColor.TabIndex = 2;
            this.lblZoomBoxStrokeColor.Text = "선 색상";
            // 
            // btnZoomBoxStrokeColor
            // 
            this.btnZoomBoxStrokeColor.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomBoxStrokeColor.Location = new System.Drawing.Point(200, 58);
            this.btnZoomBoxStrokeColor.Name = "btnZoomBoxStrokeColor";
            this.btnZoomBoxStrokeColor.Size = new System.Drawing.Size(80, 23);
            this.btnZoomBoxStrokeColor.TabIndex = 3;
            this.btnZoomBoxStrokeColor.Text = "선택";
            this.btnZoomBoxStrokeColor.UseVisualStyleBackColor = false;
            this.btnZoomBoxStrokeColor.Click += new System.EventHandler(this.btnZoomBoxStrokeColor_Click);
            // 
            // lblZoomBoxStrokePattern
            // 
            this.lblZoomBoxStrokePattern.AutoSize = true;
            this.lblZoomBoxStrokePattern.Location = new System.Drawing.Point(16, 95);
            this.lblZoomBoxStrokePattern.Name = "lblZoomBoxStrokePattern";
            this.lblZoomBoxStrokePattern.Size = new System.Drawing.Size(45, 12);
            this.lblZoomBoxStrokePattern.TabIndex = 4;
            this.lblZoomBoxStrokePattern.Text = "선 패턴";
            // 
            // cbZoomBoxStrokePattern
            // 
            this.cbZoomBoxStrokePattern.FormattingEnabled = true;
            this.cbZoomBoxStrokePattern.Items.AddRange(new object[] {
            "Solid",
            "Dashed",
            "Dotted"});
            this.cbZoomBoxStrokePattern.Location = new System.Drawing.Point(200, 91);
            this.cbZoomBoxStrokePattern.Name = "cbZoomBoxStrokePattern";
            this.cbZoomBoxStrokePattern.Size = new System.Drawing.Size(120, 20);
            this.cbZoomBoxStrokePattern.TabIndex = 5;
            // 
            // lblZoomBoxStrokeThickness
            // 
            this.lblZoomBoxStrokeThickness.AutoSize = true;
            this.lblZoomBoxStrokeThickness.Location = new System.Drawing.Point(16, 127);
            this.lblZoomBoxStrokeThickness.Name = "lblZoomBoxStrokeThickness";
            this.lblZoomBoxStrokeThickness.Size = new System.Drawing.Size(45, 12);
            this.lblZoomBoxStrokeThickness.TabIndex = 6;
            this.lblZoomBoxStrokeThickness.Text = "선 두께";
            // 
            // numZoomBoxStrokeThickness
            // 
            this.numZoomBoxStrokeThickness.DecimalPlaces = 1;
            this.numZoomBoxStrokeThickness.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numZoomBoxStrokeThickness.Location = new System.Drawing.Point(200, 123);
            this.numZoomBoxStrokeThickness.Name = "numZoomBoxStrokeThickness";
            this.numZoomBoxStrokeThickness.Size = new System.Drawing.Size(80, 21);
            this.numZoomBoxStrokeThickness.TabIndex = 7;
            // 
            // gbViewCubeText
            // 
            this.gbViewCubeText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbViewCubeText.Controls.Add(this.lblViewCubeTop);
            this.gbViewCubeText.Controls.Add(this.txtViewCubeTop);
            this.gbViewCubeText.Controls.Add(this.lblViewCubeBottom);
            this.gbViewCubeText.Controls.Add(this.txtViewCubeBottom);
            this.gbViewCubeText.Controls.Add(this.lblViewCubeLeft);
            this.gbViewCubeText.Controls.Add(this.txtViewCubeLeft);
            this.gbViewCubeText.Controls.Add(this.lblViewCubeRight);
            this.gbViewCubeText.Controls.Add(this.txtViewCubeRight);
            this.gbViewCubeText.Controls.Add(this.lblViewCubeFront);
            this.gbViewCubeText.Controls.Add(this.txtViewCubeFront);
            this.gbViewCubeText.Controls.Add(this.lblViewCubeBack);
            this.gbViewCubeText.Controls.Add(this.txtViewCubeBack);
            this.gbViewCubeText.Location = new System.Drawing.Point(6, 392);
            this.gbViewCubeText.MinimumSize = new System.Drawing.Size(590, 0);
            this.gbViewCubeText.Name = "gbViewCubeText";
            this.gbViewCubeText.Size = new System.Drawing.Size(590, 130);
            this.gbViewCubeText.TabIndex = 1;
            this.gbViewCubeText.TabStop = false;
            this.gbViewCubeText.Text = "뷰큐브 면 문자열";
            // 
            // lblViewCubeTop
            // 
            this.lblViewCubeTop.AutoSize = true;
            this.lblViewCubeTop.Location = new System.Drawing.Point(16, 34);
            this.lblViewCubeTop.Name = "lblViewCubeTop";
            this.lblViewCubeTop.Size = new System.Drawing.Size(29, 12);
            this.lblViewCubeTop.TabIndex = 0;
            this.lblViewCubeTop.Text = "윗면";
            // 
            // txtViewCubeTop
            // 
            this.txtViewCubeTop.Location = new System.Drawing.Point(110, 31);
            this.txtViewCubeTop.Name = "txtViewCubeTop";
            this.txtViewCubeTop.Size = new System.Drawing.Size(150, 21);
            this.txtViewCubeTop.TabIndex = 1;
            // 
            // lblViewCubeBottom
            // 
            this.lblViewCubeBottom.AutoSize = true;
            this.lblViewCubeBottom.Location = new System.Drawing.Point(310, 34);
            this.lblViewCubeBottom.Name = "lblViewCubeBottom";
            this.lblViewCubeBottom.Size = new System.Drawing.Size(41, 12);
            this.lblViewCubeBottom.TabIndex = 2;
            this.lblViewCubeBottom.Text = "아랫면";
            // 
            // txtViewCubeBottom
            // 
            this.txtViewCubeBottom.Location = new System.Drawing.Point(404, 31);
            this.txtViewCubeBottom.Name = "txtViewCubeBottom";
            this.txtViewCubeBottom.Size = new System.Drawing.Size(150, 21);
            this.txtViewCubeBottom.TabIndex = 3;
            // 
            // lblViewCubeLeft
            // 
            this.lblViewCubeLeft.AutoSize = true;
            this.lblViewCubeLeft.Location = new System.Drawing.Point(16, 66);
            this.lblViewCubeLeft.Name = "lblViewCubeLeft";
            this.lblViewCubeLeft.Size = new System.Drawing.Size(41, 12);
            this.lblViewCubeLeft.TabIndex = 4;
            this.lblViewCubeLeft.Text = "왼쪽면";
            // 
            // txtViewCubeLeft
            // 
            this.txtViewCubeLeft.Location = new System.Drawing.Point(110, 63);
            this.txtViewCubeLeft.Name = "txtViewCubeLeft";
            this.txtViewCubeLeft.Size = new System.Drawing.Size(150, 21);
            this.txtViewCubeLeft.TabIndex = 5;
            // 
            // lblViewCubeRight
            // 
            this.lblViewCubeRight.AutoSize = true;
            this.lblViewCubeRight.Location = new System.Drawing.Point(310, 66);
            this.lblViewCubeRight.Name = "lblViewCubeRight";
            this.lblViewCubeRight.Size = new System.Drawing.Size(53, 12);
            this.lblViewCubeRight.TabIndex = 6;
            this.lblViewCubeRight.Text = "오른쪽면";
            // 
            // txtViewCubeRight
            // 
            this.txtViewCubeRight.Location = new System.Drawing.Point(404, 63);
            this.txtViewCubeRight.Name = "txtViewCubeRight";
            this.txtViewCubeRight.Size = new System.Drawing.Size(150, 21);
            this.txtViewCubeRight.TabIndex = 7;
            // 
            // lblViewCubeFront
            // 
            this.lblViewCubeFront.AutoSize = true;
            this.lblViewCubeFront.Location = new System.Drawing.Point(16, 98);
            this.lblViewCubeFront.Name = "lblViewCubeFront";
            this.lblViewCubeFront.Size = new System.Drawing.Size(29, 12);
            this.lblViewCubeFront.TabIndex = 8;
            this.lblViewCubeFront.Text = "앞면";
            // 
            // txtViewCubeFront
            // 
            this.txtViewCubeFront.Location = new System.Drawing.Point(110, 95);
            this.txtViewCubeFront.Name = "txtViewCubeFront";
            this.txtViewCubeFront.Size = new System.Drawing.Size(150, 21);
            this.txtViewCubeFront.TabIndex = 9;
            // 
            // lblViewCubeBack
            // 
            this.lblViewCubeBack.AutoSize = true;
            this.lblViewCubeBack.Location = new System.Drawing.Point(310, 98);
            this.lblViewCubeBack.Name = "lblViewCubeBack";
            this.lblViewCubeBack.Size = new System.Drawing.Size(29, 12);
            this.lblViewCubeBack.TabIndex = 10;
            this.lblViewCubeBack.Text = "뒷면";
            // 
            // txtViewCubeBack
            // 
            this.txtViewCubeBack.Location = new System.Drawing.Point(404, 95);
            this.txtViewCubeBack.Name = "txtViewCubeBack";
            this.txtViewCubeBack.Size = new System.Drawing.Size(150, 21);
            this.txtViewCubeBack.TabIndex = 11;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnCommandMessageTextColor);
            this.groupBox2.Controls.Add(this.label105);
            this.groupBox2.Location = new System.Drawing.Point(6, 528);
            this.groupBox2.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(590, 54);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "명령";
            // 
            // btnCommandMessageTextColor
            // 
            this.btnCommandMessageTextColor.Location = new System.Drawing.Point(185, 20);
            this.btnCommandMessageTextColor.Name = "btnCommandMessageTextColor";
            this.btnCommandMessageTextColor.Size = new System.Drawing.Size(190, 23);
            this.btnCommandMessageTextColor.TabIndex = 8;
            this.btnCommandMessageTextColor.Text = "선택";
            this.btnCommandMessageTextColor.UseVisualStyleBackColor = true;
            this.btnCommandMessageTextColor.Click += new System.EventHandler(this.btnCommandMessageTextColor_Click);
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(22, 25);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(69, 12);
            this.label105.TabIndex = 7;
            this.label105.Text = "명령어 색상";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.ckEnvironmentLight);
            this.groupBox5.Controls.Add(this.lblLightDir);
            this.groupBox5.Controls.Add(this.lblDirX);
            this.groupBox5.Controls.Add(this.txtLightDirX);
            this.groupBox5.Controls.Add(this.lblDirY);
            this.groupBox5.Controls.Add(this.txtLightDirY);
            this.groupBox5.Controls.Add(this.lblDirZ);
            this.groupBox5.Controls.Add(this.txtLightDirZ);
            this.groupBox5.Controls.Add(this.lblAmbientColor);
            this.groupBox5.Controls.Add(this.btnAmbientColor);
            this.groupBox5.Controls.Add(this.lblLightColor);
            this.groupBox5.Controls.Add(this.btnLightColor);
            this.groupBox5.Controls.Add(this.lblShininess);
            this.groupBox5.Controls.Add(this.numShininess);
            this.groupBox5.Controls.Add(this.lblShininessRange);
            this.groupBox5.Controls.Add(this.lblSpecularIntensity);
            this.groupBox5.Controls.Add(this.numSpecularIntensity);
            this.groupBox5.Controls.Add(this.lblSpecularRange);
            this.groupBox5.Location = new System.Drawing.Point(6, 588);
            this.groupBox5.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(590, 187);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "조명";
            // 
            // ckEnvironmentLight
            // 
            this.ckEnvironmentLight.AutoSize = true;
            this.ckEnvironmentLight.Location = new System.Drawing.Point(19, 26);
            this.ckEnvironmentLight.Name = "ckEnvironmentLight";
            this.ckEnvironmentLight.Size = new System.Drawing.Size(112, 16);
            this.ckEnvironmentLight.TabIndex = 0;
            this.ckEnvironmentLight.Text = "환경조명 활성화";
            this.ckEnvironmentLight.UseVisualStyleBackColor = true;
            this.ckEnvironmentLight.CheckedChanged += new System.EventHandler(this.ckEnvironmentLight_CheckedChanged);
            // 
            // lblLightDir
            // 
            this.lblLightDir.AutoSize = true;
            this.lblLightDir.Location = new System.Drawing.Point(16, 60);
            this.lblLightDir.Name = "lblLightDir";
            this.lblLightDir.Size = new System.Drawing.Size(57, 12);
            this.lblLightDir.TabIndex = 1;
            this.lblLightDir.Text = "빛의 방향";
            // 
            // lblDirX
            // 
            this.lblDirX.AutoSize = true;
            this.lblDirX.Location = new System.Drawing.Point(99, 60);
            this.lblDirX.Name = "lblDirX";
            this.lblDirX.Size = new System.Drawing.Size(13, 12);
            this.lblDirX.TabIndex = 2;
            this.lblDirX.Text = "X";
            // 
            // txtLightDirX
            // 
            this.txtLightDirX.Location = new System.Drawing.Point(114, 57);
            this.txtLightDirX.Name = "txtLightDirX";
            this.txtLightDirX.Size = new System.Drawing.Size(60, 21);
            this.txtLightDirX.TabIndex = 3;
            this.txtLightDirX.Text = "0.000";
            this.txtLightDirX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLightDir_KeyPress);
            // 
            // lblDirY
            // 
            this.lblDirY.AutoSize = true;
            this.lblDirY.Location = new System.Drawing.Point(184, 60);
            this.lblDirY.Name = "lblDirY";
            this.lblDirY.Size = new System.Drawing.Size(13, 12);
            this.lblDirY.TabIndex = 4;
            this.lblDirY.Text = "Y";
            // 
            // txtLightDirY
            // 
            this.txtLightDirY.Location = new System.Drawing.Point(199, 57);
            this.txtLightDirY.Name = "txtLightDirY";
            this.txtLightDirY.Size = new System.Drawing.Size(60, 21);
            this.txtLightDirY.TabIndex = 5;
            this.txtLightDirY.Text = "0.000";
            this.txtLightDirY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLightDir_KeyPress);
            // 
            // lblDirZ
            // 
            this.lblDirZ.AutoSize = true;
            this.lblDirZ.Location = new System.Drawing.Point(269, 60);
            this.lblDirZ.Name = "lblDirZ";
            this.lblDirZ.Size = new System.Drawing.Size(13, 12);
            this.lblDirZ.TabIndex = 6;
            this.lblDirZ.Text = "Z";
            // 
            // txtLightDirZ
            // 
            this.txtLightDirZ.Location = new System.Drawing.Point(284, 57);
            this.txtLightDirZ.Name = "txtLightDirZ";
            this.txtLightDirZ.Size = new System.Drawing.Size(60, 21);
            this.txtLightDirZ.TabIndex = 7;
            this.txtLightDirZ.Text = "0.000";
            this.txtLightDirZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLightDir_KeyPress);
            // 
            // lblAmbientColor
            // 
            this.lblAmbientColor.AutoSize = true;
            this.lblAmbientColor.Location = new System.Drawing.Point(16, 93);
            this.lblAmbientColor.Name = "lblAmbientColor";
            this.lblAmbientColor.Size = new System.Drawing.Size(69, 12);
            this.lblAmbientColor.TabIndex = 8;
            this.lblAmbientColor.Text = "주변광 색상";
            // 
            // btnAmbientColor
            // 
            this.btnAmbientColor.BackColor = System.Drawing.Color.Transparent;
            this.btnAmbientColor.Location = new System.Drawing.Point(99, 88);
            this.btnAmbientColor.Name = "btnAmbientColor";
            this.btnAmbientColor.Size = new System.Drawing.Size(80, 23);
            this.btnAmbientColor.TabIndex = 9;
            this.btnAmbientColor.Text = "선택";
            this.btnAmbientColor.UseVisualStyleBackColor = false;
            this.btnAmbientColor.Click += new System.EventHandler(this.btnAmbientColor_Click);
            // 
            // lblLightColor
            // 
            this.lblLightColor.AutoSize = true;
            this.lblLightColor.Location = new System.Drawing.Point(199, 93);
            this.lblLightColor.Name = "lblLightColor";
            this.lblLightColor.Size = new System.Drawing.Size(57, 12);
            this.lblLightColor.TabIndex = 10;
            this.lblLightColor.Text = "광원 색상";
            // 
            // btnLightColor
            // 
            this.btnLightColor.BackColor = System.Drawing.Color.Transparent;
            this.btnLightColor.Location = new System.Drawing.Point(274, 88);
            this.btnLightColor.Name = "btnLightColor";
            this.btnLightColor.Size = new System.Drawing.Size(80, 23);
            this.btnLightColor.TabIndex = 11;
            this.btnLightColor.Text = "선택";
            this.btnLightColor.UseVisualStyleBackColor = false;
            this.btnLightColor.Click += new System.EventHandler(this.btnLightColor_Click);
            // 
            // lblShininess
            // 
            this.lblShininess.AutoSize = true;
            this.lblShininess.Location = new System.Drawing.Point(16, 125);
            this.lblShininess.Name = "lblShininess";
            this.lblShininess.Size = new System.Drawing.Size(29, 12);
            this.lblShininess.TabIndex = 12;
            this.lblShininess.Text = "광택";
            // 
            // numShininess
            // 
            this.numShininess.Location = new System.Drawing.Point(99, 121);
            this.numShininess.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numShininess.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numShininess.Name = "numShininess";
            this.numShininess.Size = new System.Drawing.Size(80, 21);
            this.numShininess.TabIndex = 13;
            this.numShininess.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // lblShininessRange
            // 
            this.lblShininessRange.AutoSize = true;
            this.lblShininessRange.Location = new System.Drawing.Point(189, 125);
            this.lblShininessRange.Name = "lblShininessRange";
            this.lblShininessRange.Size = new System.Drawing.Size(56, 12);
            this.lblShininessRange.TabIndex = 14;
            this.lblShininessRange.Text = "(1 ~ 256)";
            // 
            // lblSpecularIntensity
            // 
            this.lblSpecularIntensity.AutoSize = true;
            this.lblSpecularIntensity.Location = new System.Drawing.Point(16, 157);
            this.lblSpecularIntensity.Name = "lblSpecularIntensity";
            this.lblSpecularIntensity.Size = new System.Drawing.Size(69, 12);
            this.lblSpecularIntensity.TabIndex = 15;
            this.lblSpecularIntensity.Text = "정반사 강도";
            // 
            // numSpecularIntensity
            // 
            this.numSpecularIntensity.DecimalPlaces = 2;
            this.numSpecularIntensity.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numSpecularIntensity.Location = new System.Drawing.Point(99, 153);
            this.numSpecularIntensity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.numSpecularIntensity.Name = "numSpecularIntensity";
            this.numSpecularIntensity.Size = new System.Drawing.Size(80, 21);
            this.numSpecularIntensity.TabIndex = 16;
            this.numSpecularIntensity.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            // 
            // lblSpecularRange
            // 
            this.lblSpecularRange.AutoSize = true;
            this.lblSpecularRange.Location = new System.Drawing.Point(189, 157);
            this.lblSpecularRange.Name = "lblSpecularRange";
            this.lblSpecularRange.Size = new System.Drawing.Size(44, 12);
            this.lblSpecularRange.TabIndex = 17;
            this.lblSpecularRange.Text = "(0 ~ 1)";
            // 
            // groupBox26
            // 
            this.groupBox26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox26.Controls.Add(this.ckViewCubeEnable);
            this.groupBox26.Controls.Add(this.cbViewCubeFontSize);
            this.groupBox26.Controls.Add(this.btnViewCubeFontColor);
            this.groupBox26.Controls.Add(this.btnViewCubeHighlightedStrokeColor);
            this.groupBox26.Controls.Add(this.btnViewCubeHighlightedFillColor);
            this.groupBox26.Controls.Add(this.btnViewCubeStrokeColor);
            this.groupBox26.Controls.Add(this.btnViewCubeFillColor);
            this.groupBox26.Controls.Add(this.label94);
            this.groupBox26.Controls.Add(this.label93);
            this.groupBox26.Controls.Add(this.label92);
            this.groupBox26.Controls.Add(this.label91);
            this.groupBox26.Controls.Add(this.label90);
            this.groupBox26.Controls.Add(this.label89);
            this.groupBox26.Location = new System.Drawing.Point(6, 202);
        }
    }
}

using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    partial class SettingsDialog
    {
        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을
        /// 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.groupBox26.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(590, 184);
            this.groupBox26.TabIndex = 4;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "뷰큐브";
            // 
            // ckViewCubeEnable
            // 
            this.ckViewCubeEnable.AutoSize = true;
            this.ckViewCubeEnable.Location = new System.Drawing.Point(19, 29);
            this.ckViewCubeEnable.Name = "ckViewCubeEnable";
            this.ckViewCubeEnable.Size = new System.Drawing.Size(60, 16);
            this.ckViewCubeEnable.TabIndex = 22;
            this.ckViewCubeEnable.Text = "활성화";
            this.ckViewCubeEnable.UseVisualStyleBackColor = true;
            // 
            // cbViewCubeFontSize
            // 
            this.cbViewCubeFontSize.FormattingEnabled = true;
            this.cbViewCubeFontSize.Items.AddRange(new object[] {
            "10",
            "12",
            "14",
            "18",
            "24",
            "40",
            "52",
            "80",
            "104"});
            this.cbViewCubeFontSize.Location = new System.Drawing.Point(364, 85);
            this.cbViewCubeFontSize.Name = "cbViewCubeFontSize";
            this.cbViewCubeFontSize.Size = new System.Drawing.Size(75, 20);
            this.cbViewCubeFontSize.TabIndex = 21;
            // 
            // btnViewCubeFontColor
            // 
            this.btnViewCubeFontColor.Location = new System.Drawing.Point(364, 55);
            this.btnViewCubeFontColor.Name = "btnViewCubeFontColor";
            this.btnViewCubeFontColor.Size = new System.Drawing.Size(75, 23);
            this.btnViewCubeFontColor.TabIndex = 10;
            this.btnViewCubeFontColor.Text = "선택";
            this.btnViewCubeFontColor.UseVisualStyleBackColor = true;
            this.btnViewCubeFontColor.Click += new System.EventHandler(this.btnViewCubeFontColor_Click);
            // 
            // btnViewCubeHighlightedStrokeColor
            // 
            this.btnViewCubeHighlightedStrokeColor.Location = new System.Drawing.Point(162, 145);
            this.btnViewCubeHighlightedStrokeColor.Name = "btnViewCubeHighlightedStrokeColor";
            this.btnViewCubeHighlightedStrokeColor.Size = new System.Drawing.Size(75, 23);
            this.btnViewCubeHighlightedStrokeColor.TabIndex = 9;
            this.btnViewCubeHighlightedStrokeColor.Text = "선택";
            this.btnViewCubeHighlightedStrokeColor.UseVisualStyleBackColor = true;
            this.btnViewCubeHighlightedStrokeColor.Click += new System.EventHandler(this.btnViewCubeHighlightedStrokeColor_Click);
            // 
            // btnViewCubeHighlightedFillColor
            // 
            this.btnViewCubeHighlightedFillColor.Location = new System.Drawing.Point(162, 115);
            this.btnViewCubeHighlightedFillColor.Name = "btnViewCubeHighlightedFillColor";
            this.btnViewCubeHighlightedFillColor.Size = new System.Drawing.Size(75, 23);
            this.btnViewCubeHighlightedFillColor.TabIndex = 8;
            this.btnViewCubeHighlightedFillColor.Text = "선택";
            this.btnViewCubeHighlightedFillColor.UseVisualStyleBackColor = true;
            this.btnViewCubeHighlightedFillColor.Click += new System.EventHandler(this.btnViewCubeHighlightedFillColor_Click);
            // 
            // btnViewCubeStrokeColor
            // 
            this.btnViewCubeStrokeColor.Location = new System.Drawing.Point(162, 85);
            this.btnViewCubeStrokeColor.Name = "btnViewCubeStrokeColor";
            this.btnViewCubeStrokeColor.Size = new System.Drawing.Size(75, 23);
            this.btnViewCubeStrokeColor.TabIndex = 7;
            this.btnViewCubeStrokeColor.Text = "선택";
            this.btnViewCubeStrokeColor.UseVisualStyleBackColor = true;
            this.btnViewCubeStrokeColor.Click += new System.EventHandler(this.btnViewCubeStrokeColor_Click);
            // 
            // btnViewCubeFillColor
            // 
            this.btnViewCubeFillColor.Location = new System.Drawing.Point(162, 55);
            this.btnViewCubeFillColor.Name = "btnViewCubeFillColor";
            this.btnViewCubeFillColor.Size = new System.Drawing.Size(75, 23);
            this.btnViewCubeFillColor.TabIndex = 6;
            this.btnViewCubeFillColor.Text = "선택";
            this.btnViewCubeFillColor.UseVisualStyleBackColor = true;
            this.btnViewCubeFillColor.Click += new System.EventHandler(this.btnViewCubeFillColor_Click);
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(261, 90);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(97, 12);
            this.label94.TabIndex = 5;
            this.label94.Text = "뷰큐브 글자 크기";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(261, 60);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(81, 12);
            this.label93.TabIndex = 4;
            this.label93.Text = "뷰큐브 글자색";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(17, 60);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(81, 12);
            this.label92.TabIndex = 3;
            this.label92.Text = "뷰큐브 배경색";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(17, 90);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(81, 12);
            this.label91.TabIndex = 2;
            this.label91.Text = "뷰큐브 라인색";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(17, 150);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(109, 12);
            this.label90.TabIndex = 1;
            this.label90.Text = "강조 뷰큐브 라인색";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(17, 120);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(109, 12);
            this.label89.TabIndex = 0;
            this.label89.Text = "강조 뷰큐브 배경색";
            // 
            // groupBox24
            // 
            this.groupBox24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox24.Controls.Add(this.numZoomRatio);
            this.groupBox24.Controls.Add(this.label84);
            this.groupBox24.Controls.Add(this.label85);
            this.groupBox24.Location = new System.Drawing.Point(6, 112);
            this.groupBox24.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(590, 84);
            this.groupBox24.TabIndex = 3;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "확대/축소";
            // 
            // numZoomRatio
            // 
            this.numZoomRatio.Location = new System.Drawing.Point(162, 43);
            this.numZoomRatio.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numZoomRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numZoomRatio.Name = "numZoomRatio";
            this.numZoomRatio.Size = new System.Drawing.Size(120, 21);
            this.numZoomRatio.TabIndex = 3;
            this.numZoomRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(294, 48);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(50, 12);
            this.label84.TabIndex = 2;
            this.label84.Text = "(1 ~ 90)";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(17, 43);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(87, 12);
            this.label85.TabIndex = 0;
            this.label85.Text = "확대/축소 비율";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.ckEnableAnimation);
            this.groupBox3.Controls.Add(this.ckEnableInertiaRotate);
            this.groupBox3.Controls.Add(this.ckEnableAutoFit);
            this.groupBox3.Controls.Add(this.lblRenderScaleRange);
            this.groupBox3.Controls.Add(this.numRenderScale);
            this.groupBox3.Controls.Add(this.lblRenderScale);
            this.groupBox3.Controls.Add(this.ckViewToolbarEnable);
            this.groupBox3.Controls.Add(this.lblFallbackFontFamilies);
            this.groupBox3.Controls.Add(this.cbFallbackFontFamilies);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(590, 100);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "보기";
            // 
            // ckEnableAnimation
            // 
            this.ckEnableAnimation.AutoSize = true;
            this.ckEnableAnimation.Location = new System.Drawing.Point(19, 29);
            this.ckEnableAnimation.Name = "ckEnableAnimation";
            this.ckEnableAnimation.Size = new System.Drawing.Size(112, 16);
            this.ckEnableAnimation.TabIndex = 3;
            this.ckEnableAnimation.Text = "자동 애니메이션";
            this.ckEnableAnimation.UseVisualStyleBackColor = true;
            // 
            // ckEnableInertiaRotate
            // 
            this.ckEnableInertiaRotate.AutoSize = true;
            this.ckEnableInertiaRotate.Enabled = false;
            this.ckEnableInertiaRotate.Location = new System.Drawing.Point(311, 29);
            this.ckEnableInertiaRotate.Name = "ckEnableInertiaRotate";
            this.ckEnableInertiaRotate.Size = new System.Drawing.Size(104, 16);
            this.ckEnableInertiaRotate.TabIndex = 2;
            this.ckEnableInertiaRotate.Text = "연속 회전 모드";
            this.ckEnableInertiaRotate.UseVisualStyleBackColor = true;
            this.ckEnableInertiaRotate.Visible = false;
            // 
            // ckEnableAutoFit
            // 
            this.ckEnableAutoFit.AutoSize = true;
            this.ckEnableAutoFit.Location = new System.Drawing.Point(162, 29);
            this.ckEnableAutoFit.Name = "ckEnableAutoFit";
            this.ckEnableAutoFit.Size = new System.Drawing.Size(104, 16);
            this.ckEnableAutoFit.TabIndex = 1;
            this.ckEnableAutoFit.Text = "자동 화면 맞춤";
            this.ckEnableAutoFit.UseVisualStyleBackColor = true;
            // 
            // lblRenderScaleRange
            // 
            this.lblRenderScaleRange.AutoSize = true;
            this.lblRenderScaleRange.Location = new System.Drawing.Point(192, 69);
            this.lblRenderScaleRange.Name = "lblRenderScaleRange";
            this.lblRenderScaleRange.Size = new System.Drawing.Size(64, 12);
            this.lblRenderScaleRange.TabIndex = 20;
            this.lblRenderScaleRange.Text = "(1.0 ~ 4.0)";
            // 
            // numRenderScale
            // 
            this.numRenderScale.DecimalPlaces = 1;
            this.numRenderScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numRenderScale.Location = new System.Drawing.Point(102, 65);
            this.numRenderScale.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numRenderScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRenderScale.Name = "numRenderScale";
            this.numRenderScale.Size = new System.Drawing.Size(80, 21);
            this.numRenderScale.TabIndex = 19;
            this.numRenderScale.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRenderScale
            // 
            this.lblRenderScale.AutoSize = true;
            this.lblRenderScale.Location = new System.Drawing.Point(19, 69);
            this.lblRenderScale.Name = "lblRenderScale";
            this.lblRenderScale.Size = new System.Drawing.Size(65, 12);
            this.lblRenderScale.TabIndex = 18;
            this.lblRenderScale.Text = "렌더스케일";
            // 
            // ckViewToolbarEnable
            // 
            this.ckViewToolbarEnable.AutoSize = true;
            this.ckViewToolbarEnable.Location = new System.Drawing.Point(306, 29);
            this.ckViewToolbarEnable.Name = "ckViewToolbarEnable";
            this.ckViewToolbarEnable.Size = new System.Drawing.Size(100, 16);
            this.ckViewToolbarEnable.TabIndex = 23;
            this.ckViewToolbarEnable.Text = "뷰툴바 활성화";
            this.ckViewToolbarEnable.UseVisualStyleBackColor = true;
            // 
            // lblFallbackFontFamilies
            // 
            this.lblFallbackFontFamilies.AutoSize = true;
            this.lblFallbackFontFamilies.Location = new System.Drawing.Point(306, 69);
            this.lblFallbackFontFamilies.Name = "lblFallbackFontFamilies";
            this.lblFallbackFontFamilies.Size = new System.Drawing.Size(57, 12);
            this.lblFallbackFontFamilies.TabIndex = 21;
            this.lblFallbackFontFamilies.Text = "대체 폰트";
            // 
            // cbFallbackFontFamilies
            // 
            this.cbFallbackFontFamilies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFallbackFontFamilies.FormattingEnabled = true;
            this.cbFallbackFontFamilies.Location = new System.Drawing.Point(372, 65);
            this.cbFallbackFontFamilies.Name = "cbFallbackFontFamilies";
            this.cbFallbackFontFamilies.Size = new System.Drawing.Size(208, 20);
            this.cbFallbackFontFamilies.TabIndex = 22;
            // 
            // tpInput
            // 
            this.tpInput.AutoScroll = true;
            this.tpInput.Controls.Add(this.gbInputEtc);
            this.tpInput.Controls.Add(this.gbInputSpeed);
            this.tpInput.Controls.Add(this.gbInputSensitivity);
            this.tpInput.Controls.Add(this.gbModelingControl);
            this.tpInput.Location = new System.Drawing.Point(4, 40);
            this.tpInput.Name = "tpInput";
            this.tpInput.Padding = new System.Windows.Forms.Padding(3);
            this.tpInput.Size = new System.Drawing.Size(619, 659);
            this.tpInput.TabIndex = 18;
            this.tpInput.Text = "조작";
            this.tpInput.UseVisualStyleBackColor = true;
            // 
            // gbInputEtc
            // 
            this.gbInputEtc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInputEtc.Controls.Add(this.ckInputWheelInvert);
            this.gbInputEtc.Controls.Add(this.lblInputClickDuration);
            this.gbInputEtc.Controls.Add(this.numInputClickDuration);
            this.gbInputEtc.Controls.Add(this.lblInputLongPress);
            this.gbInputEtc.Controls.Add(this.numInputLongPress);
            this.gbInputEtc.Controls.Add(this.lblInputClickTolerance);
            this.gbInputEtc.Controls.Add(this.numInputClickTolerance);
            this.gbInputEtc.Location = new System.Drawing.Point(6, 738);
            this.gbInputEtc.MinimumSize = new System.Drawing.Size(590, 0);
            this.gbInputEtc.Name = "gbInputEtc";
            this.gbInputEtc.Size = new System.Drawing.Size(590, 150);
            this.gbInputEtc.TabIndex = 3;
            this.gbInputEtc.TabStop = false;
            this.gbInputEtc.Text = "클릭 판정·휠";
            // 
            // ckInputWheelInvert
            // 
            this.ckInputWheelInvert.AutoSize = true;
            this.ckInputWheelInvert.Location = new System.Drawing.Point(19, 29);
            this.ckInputWheelInvert.Name = "ckInputWheelInvert";
            this.ckInputWheelInvert.Size = new System.Drawing.Size(92, 16);
            this.ckInputWheelInvert.TabIndex = 0;
            this.ckInputWheelInvert.Text = "휠 방향 반전";
            this.ckInputWheelInvert.UseVisualStyleBackColor = true;
            // 
            // lblInputClickDuration
            // 
            this.lblInputClickDuration.AutoSize = true;
            this.lblInputClickDuration.Location = new System.Drawing.Point(19, 59);
            this.lblInputClickDuration.Name = "lblInputClickDuration";
            this.lblInputClickDuration.Size = new System.Drawing.Size(141, 12);
            this.lblInputClickDuration.TabIndex = 1;
            this.lblInputClickDuration.Text = "클릭 최대 누름 시간(ms)";
            // 
            // numInputClickDuration
            // 
            this.numInputClickDuration.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numInputClickDuration.Location = new System.Drawing.Point(238, 57);
            this.numInputClickDuration.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numInputClickDuration.Name = "numInputClickDuration";
            this.numInputClickDuration.Size = new System.Drawing.Size(100, 21);
            this.numInputClickDuration.TabIndex = 2;
            // 
            // lblInputLongPress
            // 
            this.lblInputLongPress.AutoSize = true;
            this.lblInputLongPress.Location = new System.Drawing.Point(19, 87);
            this.lblInputLongPress.Name = "lblInputLongPress";
            this.lblInputLongPress.Size = new System.Drawing.Size(141, 12);
            this.lblInputLongPress.TabIndex = 3;
            this.lblInputLongPress.Text = "길게 누름 최소 시간(ms)";
            // 
            // numInputLongPress
            // 
            this.numInputLongPress.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numInputLongPress.Location = new System.Drawing.Point(238, 85);
            this.numInputLongPress.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numInputLongPress.Name = "numInputLongPress";
            this.numInputLongPress.Size = new System.Drawing.Size(100, 21);
            this.numInputLongPress.TabIndex = 4;
            // 
            // lblInputClickTolerance
            // 
            this.lblInputClickTolerance.AutoSize = true;
            this.lblInputClickTolerance.Location = new System.Drawing.Point(19, 115);
            this.lblInputClickTolerance.Name = "lblInputClickTolerance";
            this.lblInputClickTolerance.Size = new System.Drawing.Size(119, 12);
            this.lblInputClickTolerance.TabIndex = 5;
            this.lblInputClickTolerance.Text = "클릭 허용 이동(픽셀)";
            // 
            // numInputClickTolerance
            // 
            this.numInputClickTolerance.Location = new System.Drawing.Point(238, 113);
            this.numInputClickTolerance.Name = "numInputClickTolerance";
            this.numInputClickTolerance.Size = new System.Drawing.Size(100, 21);
            this.numInputClickTolerance.TabIndex = 6;
            // 
            // gbInputSpeed
            // 
            this.gbInputSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInputSpeed.Controls.Add(this.lblInputWalkSpeed);
            this.gbInputSpeed.Controls.Add(this.numInputWalkSpeed);
            this.gbInputSpeed.Controls.Add(this.lblInputWalkBoost);
            this.gbInputSpeed.Controls.Add(this.numInputWalkBoost);
            this.gbInputSpeed.Controls.Add(this.lblInputFlySpeed);
            this.gbInputSpeed.Controls.Add(this.numInputFlySpeed);
            this.gbInputSpeed.Controls.Add(this.lblInputFlyBoost);
            this.gbInputSpeed.Controls.Add(this.numInputFlyBoost);
            this.gbInputSpeed.Location = new System.Drawing.Point(6, 582);
            this.gbInputSpeed.MinimumSize = new System.Drawing.Size(590, 0);
            this.gbInputSpeed.Name = "gbInputSpeed";
            this.gbInputSpeed.Size = new System.Drawing.Size(590, 150);
            this.gbInputSpeed.TabIndex = 2;
            this.gbInputSpeed.TabStop = false;
            this.gbInputSpeed.Text = "이동 속도";
            // 
            // lblInputWalkSpeed
            // 
            this.lblInputWalkSpeed.AutoSize = true;
            this.lblInputWalkSpeed.Location = new System.Drawing.Point(19, 31);
            this.lblInputWalkSpeed.Name = "lblInputWalkSpeed";
            this.lblInputWalkSpeed.Size = new System.Drawing.Size(85, 12);
            this.lblInputWalkSpeed.TabIndex = 0;
            this.lblInputWalkSpeed.Text = "보행 속도 배율";
            // 
            // numInputWalkSpeed
            // 
            this.numInputWalkSpeed.DecimalPlaces = 2;
            this.numInputWalkSpeed.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputWalkSpeed.Location = new System.Drawing.Point(238, 29);
            this.numInputWalkSpeed.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputWalkSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputWalkSpeed.Name = "numInputWalkSpeed";
            this.numInputWalkSpeed.Size = new System.Drawing.Size(100, 21);
            this.numInputWalkSpeed.TabIndex = 1;
            this.numInputWalkSpeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputWalkBoost
            // 
            this.lblInputWalkBoost.AutoSize = true;
            this.lblInputWalkBoost.Location = new System.Drawing.Point(19, 59);
            this.lblInputWalkBoost.Name = "lblInputWalkBoost";
            this.lblInputWalkBoost.Size = new System.Drawing.Size(85, 12);
            this.lblInputWalkBoost.TabIndex = 2;
            this.lblInputWalkBoost.Text = "보행 가속 배율";
            // 
            // numInputWalkBoost
            // 
            this.numInputWalkBoost.DecimalPlaces = 2;
            this.numInputWalkBoost.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputWalkBoost.Location = new System.Drawing.Point(238, 57);
            this.numInputWalkBoost.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputWalkBoost.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputWalkBoost.Name = "numInputWalkBoost";
            this.numInputWalkBoost.Size = new System.Drawing.Size(100, 21);
            this.numInputWalkBoost.TabIndex = 3;
            this.numInputWalkBoost.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputFlySpeed
            // 
            this.lblInputFlySpeed.AutoSize = true;
            this.lblInputFlySpeed.Location = new System.Drawing.Point(19, 87);
            this.lblInputFlySpeed.Name = "lblInputFlySpeed";
            this.lblInputFlySpeed.Size = new System.Drawing.Size(85, 12);
            this.lblInputFlySpeed.TabIndex = 4;
            this.lblInputFlySpeed.Text = "비행 속도 배율";
            // 
            // numInputFlySpeed
            // 
            this.numInputFlySpeed.DecimalPlaces = 2;
            this.numInputFlySpeed.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputFlySpeed.Location = new System.Drawing.Point(238, 85);
            this.numInputFlySpeed.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputFlySpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputFlySpeed.Name = "numInputFlySpeed";
            this.numInputFlySpeed.Size = new System.Drawing.Size(100, 21);
            this.numInputFlySpeed.TabIndex = 5;
            this.numInputFlySpeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputFlyBoost
            // 
            this.lblInputFlyBoost.AutoSize = true;
            this.lblInputFlyBoost.Location = new System.Drawing.Point(19, 115);
            this.lblInputFlyBoost.Name = "lblInputFlyBoost";
            this.lblInputFlyBoost.Size = new System.Drawing.Size(85, 12);
            this.lblInputFlyBoost.TabIndex = 6;
            this.lblInputFlyBoost.Text = "비행 가속 배율";
            // 
            // numInputFlyBoost
            // 
            this.numInputFlyBoost.DecimalPlaces = 2;
            this.numInputFlyBoost.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputFlyBoost.Location = new System.Drawing.Point(238, 113);
            this.numInputFlyBoost.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputFlyBoost.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputFlyBoost.Name = "numInputFlyBoost";
            this.numInputFlyBoost.Size = new System.Drawing.Size(100, 21);
            this.numInputFlyBoost.TabIndex = 7;
            this.numInputFlyBoost.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // gbInputSensitivity
            // 
            this.gbInputSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInputSensitivity.Controls.Add(this.lblInputOrbitSens);
            this.gbInputSensitivity.Controls.Add(this.numInputOrbitSens);
            this.gbInputSensitivity.Controls.Add(this.lblInputPanSens);
            this.gbInputSensitivity.Controls.Add(this.numInputPanSens);
            this.gbInputSensitivity.Controls.Add(this.lblInputZoomSens);
            this.gbInputSensitivity.Controls.Add(this.numInputZoomSens);
            this.gbInputSensitivity.Controls.Add(this.lblInputRollSens);
            this.gbInputSensitivity.Controls.Add(this.numInputRollSens);
            this.gbInputSensitivity.Controls.Add(this.lblInputLookSens);
            this.gbInputSensitivity.Controls.Add(this.numInputLookSens);
            this.gbInputSensitivity.Location = new System.Drawing.Point(6, 398);
            this.gbInputSensitivity.MinimumSize = new System.Drawing.Size(590, 0);
            this.gbInputSensitivity.Name = "gbInputSensitivity";
            this.gbInputSensitivity.Size = new System.Drawing.Size(590, 178);
            this.gbInputSensitivity.TabIndex = 1;
            this.gbInputSensitivity.TabStop = false;
            this.gbInputSensitivity.Text = "감도";
            // 
            // lblInputOrbitSens
            // 
            this.lblInputOrbitSens.AutoSize = true;
            this.lblInputOrbitSens.Location = new System.Drawing.Point(19, 31);
            this.lblInputOrbitSens.Name = "lblInputOrbitSens";
            this.lblInputOrbitSens.Size = new System.Drawing.Size(63, 12);
            this.lblInputOrbitSens.TabIndex = 0;
            this.lblInputOrbitSens.Text = "회전(궤도)";
            // 
            // numInputOrbitSens
            // 
            this.numInputOrbitSens.DecimalPlaces = 2;
            this.numInputOrbitSens.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputOrbitSens.Location = new System.Drawing.Point(238, 29);
            this.numInputOrbitSens.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputOrbitSens.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputOrbitSens.Name = "numInputOrbitSens";
            this.numInputOrbitSens.Size = new System.Drawing.Size(100, 21);
            this.numInputOrbitSens.TabIndex = 1;
            this.numInputOrbitSens.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputPanSens
            // 
            this.lblInputPanSens.AutoSize = true;
            this.lblInputPanSens.Location = new System.Drawing.Point(19, 59);
            this.lblInputPanSens.Name = "lblInputPanSens";
            this.lblInputPanSens.Size = new System.Drawing.Size(79, 12);
            this.lblInputPanSens.TabIndex = 2;
            this.lblInputPanSens.Text = "화면 이동(팬)";
            // 
            // numInputPanSens
            // 
            this.numInputPanSens.DecimalPlaces = 2;
            this.numInputPanSens.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputPanSens.Location = new System.Drawing.Point(238, 57);
            this.numInputPanSens.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputPanSens.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputPanSens.Name = "numInputPanSens";
            this.numInputPanSens.Size = new System.Drawing.Size(100, 21);
            this.numInputPanSens.TabIndex = 3;
            this.numInputPanSens.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputZoomSens
            // 
            this.lblInputZoomSens.AutoSize = true;
            this.lblInputZoomSens.Location = new System.Drawing.Point(19, 87);
            this.lblInputZoomSens.Name = "lblInputZoomSens";
            this.lblInputZoomSens.Size = new System.Drawing.Size(105, 12);
            this.lblInputZoomSens.TabIndex = 4;
            this.lblInputZoomSens.Text = "확대/축소(드래그)";
            // 
            // numInputZoomSens
            // 
            this.numInputZoomSens.DecimalPlaces = 2;
            this.numInputZoomSens.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputZoomSens.Location = new System.Drawing.Point(238, 85);
            this.numInputZoomSens.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputZoomSens.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputZoomSens.Name = "numInputZoomSens";
            this.numInputZoomSens.Size = new System.Drawing.Size(100, 21);
            this.numInputZoomSens.TabIndex = 5;
            this.numInputZoomSens.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputRollSens
            // 
            this.lblInputRollSens.AutoSize = true;
            this.lblInputRollSens.Location = new System.Drawing.Point(19, 115);
            this.lblInputRollSens.Name = "lblInputRollSens";
            this.lblInputRollSens.Size = new System.Drawing.Size(63, 12);
            this.lblInputRollSens.TabIndex = 6;
            this.lblInputRollSens.Text = "기울임(롤)";
            // 
            // numInputRollSens
            // 
            this.numInputRollSens.DecimalPlaces = 2;
            this.numInputRollSens.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputRollSens.Location = new System.Drawing.Point(238, 113);
            this.numInputRollSens.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputRollSens.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputRollSens.Name = "numInputRollSens";
            this.numInputRollSens.Size = new System.Drawing.Size(100, 21);
            this.numInputRollSens.TabIndex = 7;
            this.numInputRollSens.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputLookSens
            // 
            this.lblInputLookSens.AutoSize = true;
            this.lblInputLookSens.Location = new System.Drawing.Point(19, 143);
            this.lblInputLookSens.Name = "lblInputLookSens";
            this.lblInputLookSens.Size = new System.Drawing.Size(87, 12);
            this.lblInputLookSens.TabIndex = 8;
            this.lblInputLookSens.Text = "둘러보기(시선)";
            // 
            // numInputLookSens
            // 
            this.numInputLookSens.DecimalPlaces = 2;
            this.numInputLookSens.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numInputLookSens.Location = new System.Drawing.Point(238, 141);
            this.numInputLookSens.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInputLookSens.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numInputLookSens.Name = "numInputLookSens";
            this.numInputLookSens.Size = new System.Drawing.Size(100, 21);
            this.numInputLookSens.TabIndex = 9;
            this.numInputLookSens.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // gbModelingControl
            // 
            this.gbModelingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbModelingControl.Controls.Add(this.ckModelingControl);
            this.gbModelingControl.Controls.Add(this.gbMcSize);
            this.gbModelingControl.Controls.Add(this.gbMcPosition);
            this.gbModelingControl.Controls.Add(this.gbMcColor);
            this.gbModelingControl.Controls.Add(this.gbMcBackground);
            this.gbModelingControl.Controls.Add(this.gbMcBgColor);
            this.gbModelingControl.Controls.Add(this.gbMcOrientation);
            this.gbModelingControl.Location = new System.Drawing.Point(6, 6);
            this.gbModelingControl.MinimumSize = new System.Drawing.Size(590, 0);
            this.gbModelingControl.Name = "gbModelingControl";
            this.gbModelingControl.Size = new System.Drawing.Size(590, 386);
            this.gbModelingControl.TabIndex = 18;
            this.gbModelingControl.TabStop = false;
            this.gbModelingControl.Text = "모델링 컨트롤";
            // 
            // ckModelingControl
            // 
            this.ckModelingControl.AutoSize = true;
            this.ckModelingControl.Checked = true;
            this.ckModelingControl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckModelingControl.Location = new System.Drawing.Point(15, 22);
            this.ckModelingControl.Name = "ckModelingControl";
            this.ckModelingControl.Size = new System.Drawing.Size(60, 16);
            this.ckModelingControl.TabIndex = 0;
            this.ckModelingControl.Text = "활성화";
            this.ckModelingControl.UseVisualStyleBackColor = true;
            // 
            // gbMcSize
            // 
            this.gbMcSize.Controls.Add(this.rbMcSizeSmall);
            this.gbMcSize.Controls.Add(this.rbMcSizeMedium);
            this.gbMcSize.Controls.Add(this.rbMcSizeLarge);
            this.gbMcSize.Location = new System.Drawing.Point(15, 45);
            this.gbMcSize.Name = "gbMcSize";
            this.gbMcSize.Size = new System.Drawing.Size(339, 50);
            this.gbMcSize.TabIndex = 1;
            this.gbMcSize.TabStop = false;
            this.gbMcSize.Text = "크기";
            // 
            // rbMcSizeSmall
            // 
            this.rbMcSizeSmall.AutoSize = true;
            this.rbMcSizeSmall.Location = new System.Drawing.Point(15, 20);
            this.rbMcSizeSmall.Name = "rbMcSizeSmall";
            this.rbMcSizeSmall.Size = new System.Drawing.Size(47, 16);
            this.rbMcSizeSmall.TabIndex = 0;
            this.rbMcSizeSmall.Text = "작게";
            this.rbMcSizeSmall.UseVisualStyleBackColor = true;
            // 
            // rbMcSizeMedium
            // 
            this.rbMcSizeMedium.AutoSize = true;
            this.rbMcSizeMedium.Checked = true;
            this.rbMcSizeMedium.Location = new System.Drawing.Point(110, 20);
            this.rbMcSizeMedium.Name = "rbMcSizeMedium";
            this.rbMcSizeMedium.Size = new System.Drawing.Size(47, 16);
            this.rbMcSizeMedium.TabIndex = 1;
            this.rbMcSizeMedium.TabStop = true;
            this.rbMcSizeMedium.Text = "보통";
            this.rbMcSizeMedium.UseVisualStyleBackColor = true;
            // 
            // rbMcSizeLarge
            // 
            this.rbMcSizeLarge.AutoSize = true;
            this.rbMcSizeLarge.Location = new System.Drawing.Point(205, 20);
            this.rbMcSizeLarge.Name = "rbMcSizeLarge";
            this.rbMcSizeLarge.Size = new System.Drawing.Size(47, 16);
            this.rbMcSizeLarge.TabIndex = 2;
            this.rbMcSizeLarge.Text = "크게";
            this.rbMcSizeLarge.UseVisualStyleBackColor = true;
            // 
            // gbMcPosition
            // 
            this.gbMcPosition.Controls.Add(this.rbMcPosTL);
            this.gbMcPosition.Controls.Add(this.rbMcPosTC);
            this.gbMcPosition.Controls.Add(this.rbMcPosTR);
            this.gbMcPosition.Controls.Add(this.rbMcPosBL);
            this.gbMcPosition.Controls.Add(this.rbMcPosBC);
            this.gbMcPosition.Controls.Add(this.rbMcPosBR);
            this.gbMcPosition.Controls.Add(this.rbMcPosLS);
            this.gbMcPosition.Controls.Add(this.rbMcPosRS);
            this.gbMcPosition.Location = new System.Drawing.Point(15, 103);
            this.gbMcPosition.Name = "gbMcPosition";
            this.gbMcPosition.Size = new System.Drawing.Size(339, 97);
            this.gbMcPosition.TabIndex = 2;
            this.gbMcPosition.TabStop = false;
            this.gbMcPosition.Text = "위치";
            // 
            // rbMcPosTL
            // 
            this.rbMcPosTL.AutoSize = true;
            this.rbMcPosTL.Location = new System.Drawing.Point(15, 20);
            this.rbMcPosTL.Name = "rbMcPosTL";
            this.rbMcPosTL.Size = new System.Drawing.Size(75, 16);
            this.rbMcPosTL.TabIndex = 0;
            this.rbMcPosTL.Text = "좌측 상단";
            this.rbMcPosTL.UseVisualStyleBackColor = true;
            // 
            // rbMcPosTC
            // 
            this.rbMcPosTC.AutoSize = true;
            this.rbMcPosTC.Location = new System.Drawing.Point(110, 20);
            this.rbMcPosTC.Name = "rbMcPosTC";
            this.rbMcPosTC.Size = new System.Drawing.Size(75, 16);
            this.rbMcPosTC.TabIndex = 1;
            this.rbMcPosTC.Text = "중앙 상단";
            this.rbMcPosTC.UseVisualStyleBackColor = true;
            // 
            // rbMcPosTR
            // 
            this.rbMcPosTR.AutoSize = true;
            this.rbMcPosTR.Location = new System.Drawing.Point(205, 20);
            this.rbMcPosTR.Name = "rbMcPosTR";
            this.rbMcPosTR.Size = new System.Drawing.Size(75, 16);
            this.rbMcPosTR.TabIndex = 2;
            this.rbMcPosTR.Text = "우측 상단";
            this.rbMcPosTR.UseVisualStyleBackColor = true;
            // 
            // rbMcPosBL
            // 
            this.rbMcPosBL.AutoSize = true;
            this.rbMcPosBL.Location = new System.Drawing.Point(15, 46);
            this.rbMcPosBL.Name = "rbMcPosBL";
            this.rbMcPosBL.Size = new System.Drawing.Size(75, 16);
            this.rbMcPosBL.TabIndex = 3;
            this.rbMcPosBL.Text = "좌측 하단";
            this.rbMcPosBL.UseVisualStyleBackColor = true;
            // 
            // rbMcPosBC
            // 
            this.rbMcPosBC.AutoSize = true;
            this.rbMcPosBC.Location = new System.Drawing.Point(110, 46);
            this.rbMcPosBC.Name = "rbMcPosBC";
            this.rbMcPosBC.Size = new System.Drawing.Size(75, 16);
            this.rbMcPosBC.TabIndex = 4;
            this.rbMcPosBC.Text = "중앙 하단";
            this.rbMcPosBC.UseVisualStyleBackColor = true;
            // 
            // rbMcPosBR
            // 
            this.rbMcPosBR.AutoSize = true;
            this.rbMcPosBR.Location = new System.Drawing.Point(205, 46);
            this.rbMcPosBR.Name = "rbMcPosBR";
            this.rbMcPosBR.Size = new System.Drawing.Size(75, 16);
            this.rbMcPosBR.TabIndex = 5;
            this.rbMcPosBR.Text = "우측 하단";
            this.rbMcPosBR.UseVisualStyleBackColor = true;
            // 
            // rbMcPosLS
            // 
            this.rbMcPosLS.AutoSize = true;
            this.rbMcPosLS.Location = new System.Drawing.Point(15, 72);
            this.rbMcPosLS.Name = "rbMcPosLS";
            this.rbMcPosLS.Size = new System.Drawing.Size(47, 16);
            this.rbMcPosLS.TabIndex = 6;
            this.rbMcPosLS.Text = "좌측";
            this.rbMcPosLS.UseVisualStyleBackColor = true;
            // 
            // rbMcPosRS
            // 
            this.rbMcPosRS.AutoSize = true;
            this.rbMcPosRS.Checked = true;
            this.rbMcPosRS.Location = new System.Drawing.Point(110, 72);
            this.rbMcPosRS.Name = "rbMcPosRS";
            this.rbMcPosRS.Size = new System.Drawing.Size(47, 16);
            this.rbMcPosRS.TabIndex = 7;
            this.rbMcPosRS.TabStop = true;
            this.rbMcPosRS.Text = "우측";
            this.rbMcPosRS.UseVisualStyleBackColor = true;
            // 
            // gbMcColor
            // 
            this.gbMcColor.Controls.Add(this.rbMcColorBlack);
            this.gbMcColor.Controls.Add(this.rbMcColorGray);
            this.gbMcColor.Controls.Add(this.rbMcColorWhite);
            this.gbMcColor.Location = new System.Drawing.Point(15, 208);
            this.gbMcColor.Name = "gbMcColor";
            this.gbMcColor.Size = new System.Drawing.Size(339, 50);
            this.gbMcColor.TabIndex = 3;
            this.gbMcColor.TabStop = false;
            this.gbMcColor.Text = "색상";
            // 
            // rbMcColorBlack
            // 
            this.rbMcColorBlack.AutoSize = true;
            this.rbMcColorBlack.Location = new System.Drawing.Point(15, 20);
            this.rbMcColorBlack.Name = "rbMcColorBlack";
            this.rbMcColorBlack.Size = new System.Drawing.Size(47, 16);
            this.rbMcColorBlack.TabIndex = 0;
            this.rbMcColorBlack.Text = "검정";
            this.rbMcColorBlack.UseVisualStyleBackColor = true;
            // 
            // rbMcColorGray
            // 
            this.rbMcColorGray.AutoSize = true;
            this.rbMcColorGray.Checked = true;
            this.rbMcColorGray.Location = new System.Drawing.Point(110, 20);
            this.rbMcColorGray.Name = "rbMcColorGray";
            this.rbMcColorGray.Size = new System.Drawing.Size(47, 16);
            this.rbMcColorGray.TabIndex = 1;
            this.rbMcColorGray.TabStop = true;
            this.rbMcColorGray.Text = "회색";
            this.rbMcColorGray.UseVisualStyleBackColor = true;
            // 
            // rbMcColorWhite
            // 
            this.rbMcColorWhite.AutoSize = true;
            this.rbMcColorWhite.Location = new System.Drawing.Point(205, 20);
            this.rbMcColorWhite.Name = "rbMcColorWhite";
            this.rbMcColorWhite.Size = new System.Drawing.Size(47, 16);
            this.rbMcColorWhite.TabIndex = 2;
            this.rbMcColorWhite.Text = "흰색";
            this.rbMcColorWhite.UseVisualStyleBackColor = true;
            // 
            // gbMcBackground
            // 
            this.gbMcBackground.Controls.Add(this.rbMcBgTransparent);
            this.gbMcBackground.Controls.Add(this.rbMcBgSemi);
            this.gbMcBackground.Controls.Add(this.rbMcBgColored);
            this.gbMcBackground.Location = new System.Drawing.Point(15, 266);
            this.gbMcBackground.Name = "gbMcBackground";
            this.gbMcBackground.Size = new System.Drawing.Size(339, 50);
            this.gbMcBackground.TabIndex = 4;
            this.gbMcBackground.TabStop = false;
            this.gbMcBackground.Text = "배경";
            // 
            // rbMcBgTransparent
            // 
            this.rbMcBgTransparent.AutoSize = true;
            this.rbMcBgTransparent.Location = new System.Drawing.Point(15, 20);
            this.rbMcBgTransparent.Name = "rbMcBgTransparent";
            this.rbMcBgTransparent.Size = new System.Drawing.Size(47, 16);
            this.rbMcBgTransparent.TabIndex = 0;
            this.rbMcBgTransparent.Text = "투명";
            this.rbMcBgTransparent.UseVisualStyleBackColor = true;
            // 
            // rbMcBgSemi
            // 
            this.rbMcBgSemi.AutoSize = true;
            this.rbMcBgSemi.Location = new System.Drawing.Point(110, 20);
            this.rbMcBgSemi.Name = "rbMcBgSemi";
            this.rbMcBgSemi.Size = new System.Drawing.Size(59, 16);
            this.rbMcBgSemi.TabIndex = 1;
            this.rbMcBgSemi.Text = "반투명";
            this.rbMcBgSemi.UseVisualStyleBackColor = true;
            // 
            // rbMcBgColored
            // 
            this.rbMcBgColored.AutoSize = true;
            this.rbMcBgColored.Checked = true;
            this.rbMcBgColored.Location = new System.Drawing.Point(205, 20);
            this.rbMcBgColored.Name = "rbMcBgColored";
            this.rbMcBgColored.Size = new System.Drawing.Size(47, 16);
            this.rbMcBgColored.TabIndex = 2;
            this.rbMcBgColored.TabStop = true;
            this.rbMcBgColored.Text = "색상";
            this.rbMcBgColored.UseVisualStyleBackColor = true;
            // 
            // gbMcBgColor
            // 
            this.gbMcBgColor.Controls.Add(this.rbMcBgColorBlack);
            this.gbMcBgColor.Controls.Add(this.rbMcBgColorGray);
            this.gbMcBgColor.Controls.Add(this.rbMcBgColorWhite);
            this.gbMcBgColor.Location = new System.Drawing.Point(15, 324);
            this.gbMcBgColor.Name = "gbMcBgColor";
            this.gbMcBgColor.Size = new System.Drawing.Size(339, 50);
            this.gbMcBgColor.TabIndex = 5;
            this.gbMcBgColor.TabStop = false;
            this.gbMcBgColor.Text = "배경 색상";
            // 
            // rbMcBgColorBlack
            // 
            this.rbMcBgColorBlack.AutoSize = true;
            this.rbMcBgColorBlack.Location = new System.Drawing.Point(15, 20);
            this.rbMcBgColorBlack.Name = "rbMcBgColorBlack";
            this.rbMcBgColorBlack.Size = new System.Drawing.Size(47, 16);
            this.rbMcBgColorBlack.TabIndex = 0;
            this.rbMcBgColorBlack.Text = "검정";
            this.rbMcBgColorBlack.UseVisualStyleBackColor = true;
            // 
            // rbMcBgColorGray
            // 
            this.rbMcBgColorGray.AutoSize = true;
            this.rbMcBgColorGray.Location = new System.Drawing.Point(110, 20);
            this.rbMcBgColorGray.Name = "rbMcBgColorGray";
            this.rbMcBgColorGray.Size = new System.Drawing.Size(47, 16);
            this.rbMcBgColorGray.TabIndex = 1;
            this.rbMcBgColorGray.Text = "회색";
            this.rbMcBgColorGray.UseVisualStyleBackColor = true;
            // 
            // rbMcBgColorWhite
            // 
            this.rbMcBgColorWhite.AutoSize = true;
            this.rbMcBgColorWhite.Checked = true;
            this.rbMcBgColorWhite.Location = new System.Drawing.Point(205, 20);
            this.rbMcBgColorWhite.Name = "rbMcBgColorWhite";
            this.rbMcBgColorWhite.Size = new System.Drawing.Size(47, 16);
            this.rbMcBgColorWhite.TabIndex = 2;
            this.rbMcBgColorWhite.TabStop = true;
            this.rbMcBgColorWhite.Text = "흰색";
            this.rbMcBgColorWhite.UseVisualStyleBackColor = true;
            // 
            // gbMcOrientation
            // 
            this.gbMcOrientation.Controls.Add(this.rbMcOrientH);
            this.gbMcOrientation.Controls.Add(this.rbMcOrientV);
            this.gbMcOrientation.Location = new System.Drawing.Point(360, 45);
            this.gbMcOrientation.Name = "gbMcOrientation";
            this.gbMcOrientation.Size = new System.Drawing.Size(218, 50);
            this.gbMcOrientation.TabIndex = 6;
            this.gbMcOrientation.TabStop = false;
            this.gbMcOrientation.Text = "방향";
            // 
            // rbMcOrientH
            // 
            this.rbMcOrientH.AutoSize = true;
            this.rbMcOrientH.Location = new System.Drawing.Point(15, 20);
            this.rbMcOrientH.Name = "rbMcOrientH";
            this.rbMcOrientH.Size = new System.Drawing.Size(47, 16);
            this.rbMcOrientH.TabIndex = 0;
            this.rbMcOrientH.Text = "수평";
            this.rbMcOrientH.UseVisualStyleBackColor = true;
            // 
            // rbMcOrientV
            // 
            this.rbMcOrientV.AutoSize = true;
            this.rbMcOrientV.Checked = true;
            this.rbMcOrientV.Location = new System.Drawing.Point(110, 20);
            this.rbMcOrientV.Name = "rbMcOrientV";
            this.rbMcOrientV.Size = new System.Drawing.Size(47, 16);
            this.rbMcOrientV.TabIndex = 1;
            this.rbMcOrientV.TabStop = true;
            this.rbMcOrientV.Text = "수직";
            this.rbMcOrientV.UseVisualStyleBackColor = true;
            // 
            // tpNote
            // 
            this.tpNote.AutoScroll = true;
            this.tpNote.Controls.Add(this.groupBox18);
            this.tpNote.Controls.Add(this.groupBox1);
            this.tpNote.Location = new System.Drawing.Point(4, 40);
            this.tpNote.Name = "tpNote";
            this.tpNote.Padding = new System.Windows.Forms.Padding(3);
            this.tpNote.Size = new System.Drawing.Size(619, 659);
            this.tpNote.TabIndex = 12;
            this.tpNote.Text = "노트";
            this.tpNote.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox18.Controls.Add(this.txtNoteSymbolSize);
            this.groupBox18.Controls.Add(this.btnNoteSymbolTextColor);
            this.groupBox18.Controls.Add(this.cbNoteSymbolTextSize);
            this.groupBox18.Controls.Add(this.btnNoteSymbolStrokeColor);
            this.groupBox18.Controls.Add(this.btnNoteSymbolFillColor);
            this.groupBox18.Controls.Add(this.label43);
            this.groupBox18.Controls.Add(this.label44);
            this.groupBox18.Controls.Add(this.label48);
            this.groupBox18.Controls.Add(this.label45);
            this.groupBox18.Controls.Add(this.label46);
            this.groupBox18.Location = new System.Drawing.Point(6, 275);
            this.groupBox18.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(590, 137);
            this.groupBox18.TabIndex = 13;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "심벌 옵션";
            // 
            // txtNoteSymbolSize
            // 
            this.txtNoteSymbolSize.Location = new System.Drawing.Point(421, 30);
            this.txtNoteSymbolSize.Name = "txtNoteSymbolSize";
            this.txtNoteSymbolSize.Size = new System.Drawing.Size(75, 21);
            this.txtNoteSymbolSize.TabIndex = 22;
            // 
            // btnNoteSymbolTextColor
            // 
            this.btnNoteSymbolTextColor.Location = new System.Drawing.Point(421, 61);
            this.btnNoteSymbolTextColor.Name = "btnNoteSymbolTextColor";
            this.btnNoteSymbolTextColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteSymbolTextColor.TabIndex = 21;
            this.btnNoteSymbolTextColor.Text = "선택";
            this.btnNoteSymbolTextColor.UseVisualStyleBackColor = true;
            this.btnNoteSymbolTextColor.Click += new System.EventHandler(this.btnNoteSymbolTextColor_Click);
            // 
            // cbNoteSymbolTextSize
            // 
            this.cbNoteSymbolTextSize.FormattingEnabled = true;
            this.cbNoteSymbolTextSize.Items.AddRange(new object[] {
            "10",
            "12",
            "14",
            "18",
            "24",
            "40",
            "52",
            "80",
            "104"});
            this.cbNoteSymbolTextSize.Location = new System.Drawing.Point(421, 96);
            this.cbNoteSymbolTextSize.Name = "cbNoteSymbolTextSize";
            this.cbNoteSymbolTextSize.Size = new System.Drawing.Size(75, 20);
            this.cbNoteSymbolTextSize.TabIndex = 21;
            // 
            // btnNoteSymbolStrokeColor
            // 
            this.btnNoteSymbolStrokeColor.Location = new System.Drawing.Point(171, 61);
            this.btnNoteSymbolStrokeColor.Name = "btnNoteSymbolStrokeColor";
            this.btnNoteSymbolStrokeColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteSymbolStrokeColor.TabIndex = 22;
            this.btnNoteSymbolStrokeColor.Text = "선택";
            this.btnNoteSymbolStrokeColor.UseVisualStyleBackColor = true;
            this.btnNoteSymbolStrokeColor.Click += new System.EventHandler(this.btnNoteSymbolStrokeColor_Click);
            // 
            // btnNoteSymbolFillColor
            // 
            this.btnNoteSymbolFillColor.Location = new System.Drawing.Point(171, 28);
            this.btnNoteSymbolFillColor.Name = "btnNoteSymbolFillColor";
            this.btnNoteSymbolFillColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteSymbolFillColor.TabIndex = 21;
            this.btnNoteSymbolFillColor.Text = "선택";
            this.btnNoteSymbolFillColor.UseVisualStyleBackColor = true;
            this.btnNoteSymbolFillColor.Click += new System.EventHandler(this.btnNoteSymbolFillColor_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(316, 66);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(69, 12);
            this.label43.TabIndex = 25;
            this.label43.Text = "심벌 글자색";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(316, 99);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(85, 12);
            this.label44.TabIndex = 24;
            this.label44.Text = "심벌 글자 크기";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(26, 33);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(69, 12);
            this.label48.TabIndex = 21;
            this.label48.Text = "심벌 배경색";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(316, 33);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(57, 12);
            this.label45.TabIndex = 23;
            this.label45.Text = "심벌 크기";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(26, 66);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(69, 12);
            this.label46.TabIndex = 22;
            this.label46.Text = "심벌 라인색";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cbNoteTextHorizontalAlignment);
            this.groupBox1.Controls.Add(this.label75);
            this.groupBox1.Controls.Add(this.cbNoteLineStrokePattern);
            this.groupBox1.Controls.Add(this.label51);
            this.groupBox1.Controls.Add(this.txtNoteArrowSize);
            this.groupBox1.Controls.Add(this.txtNoteLineWidth);
            this.groupBox1.Controls.Add(this.cbNoteFontSize);
            this.groupBox1.Controls.Add(this.btnNoteArrowColor);
            this.groupBox1.Controls.Add(this.btnNoteLineColor);
            this.groupBox1.Controls.Add(this.btnNoteTextColor);
            this.groupBox1.Controls.Add(this.btnNoteSelectedBoxStrokeColor);
            this.groupBox1.Controls.Add(this.btnNoteHighlightedBoxStrokeColor);
            this.groupBox1.Controls.Add(this.btnNoteHighlightedBoxFillColor);
            this.groupBox1.Controls.Add(this.btnNoteBoxStrokeColor);
            this.groupBox1.Controls.Add(this.btnNoteBoxFillColor);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(590, 263);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "스타일";
            // 
            // cbNoteTextHorizontalAlignment
            // 
            this.cbNoteTextHorizontalAlignment.FormattingEnabled = true;
            this.cbNoteTextHorizontalAlignment.Items.AddRange(new object[] {
            "왼쪽",
            "가운데",
            "오른쪽"});
            this.cbNoteTextHorizontalAlignment.Location = new System.Drawing.Point(421, 96);
            this.cbNoteTextHorizontalAlignment.Name = "cbNoteTextHorizontalAlignment";
            this.cbNoteTextHorizontalAlignment.Size = new System.Drawing.Size(75, 20);
            this.cbNoteTextHorizontalAlignment.TabIndex = 25;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(316, 99);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(57, 12);
            this.label75.TabIndex = 24;
            this.label75.Text = "글자 정렬";
            // 
            // cbNoteLineStrokePattern
            // 
            this.cbNoteLineStrokePattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNoteLineStrokePattern.FormattingEnabled = true;
            this.cbNoteLineStrokePattern.Items.AddRange(new object[] {
            "실선",
            "점선(Dashed)",
            "점선(Dotted)"});
            this.cbNoteLineStrokePattern.Location = new System.Drawing.Point(422, 196);
            this.cbNoteLineStrokePattern.Name = "cbNoteLineStrokePattern";
            this.cbNoteLineStrokePattern.Size = new System.Drawing.Size(110, 20);
            this.cbNoteLineStrokePattern.TabIndex = 23;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(316, 198);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(45, 12);
            this.label51.TabIndex = 22;
            this.label51.Text = "선 패턴";
            // 
            // txtNoteArrowSize
            // 
            this.txtNoteArrowSize.Location = new System.Drawing.Point(421, 228);
            this.txtNoteArrowSize.Name = "txtNoteArrowSize";
            this.txtNoteArrowSize.Size = new System.Drawing.Size(75, 21);
            this.txtNoteArrowSize.TabIndex = 21;
            // 
            // txtNoteLineWidth
            // 
            this.txtNoteLineWidth.Location = new System.Drawing.Point(421, 162);
            this.txtNoteLineWidth.Name = "txtNoteLineWidth";
            this.txtNoteLineWidth.Size = new System.Drawing.Size(75, 21);
            this.txtNoteLineWidth.TabIndex = 14;
            // 
            // cbNoteFontSize
            // 
            this.cbNoteFontSize.FormattingEnabled = true;
            this.cbNoteFontSize.Items.AddRange(new object[] {
            "10",
            "12",
            "14",
            "18",
            "24",
            "40",
            "52",
            "80",
            "104"});
            this.cbNoteFontSize.Location = new System.Drawing.Point(421, 63);
            this.cbNoteFontSize.Name = "cbNoteFontSize";
            this.cbNoteFontSize.Size = new System.Drawing.Size(75, 20);
            this.cbNoteFontSize.TabIndex = 20;
            // 
            // btnNoteArrowColor
            // 
            this.btnNoteArrowColor.Location = new System.Drawing.Point(171, 193);
            this.btnNoteArrowColor.Name = "btnNoteArrowColor";
            this.btnNoteArrowColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteArrowColor.TabIndex = 18;
            this.btnNoteArrowColor.Text = "선택";
            this.btnNoteArrowColor.UseVisualStyleBackColor = true;
            this.btnNoteArrowColor.Click += new System.EventHandler(this.btnNoteArrowColor_Click);
            // 
            // btnNoteLineColor
            // 
            this.btnNoteLineColor.Location = new System.Drawing.Point(421, 127);
            this.btnNoteLineColor.Name = "btnNoteLineColor";
            this.btnNoteLineColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteLineColor.TabIndex = 17;
            this.btnNoteLineColor.Text = "선택";
            this.btnNoteLineColor.UseVisualStyleBackColor = true;
            this.btnNoteLineColor.Click += new System.EventHandler(this.btnNoteLineColor_Click);
            // 
            // btnNoteTextColor
            // 
            this.btnNoteTextColor.Location = new System.Drawing.Point(421, 28);
            this.btnNoteTextColor.Name = "btnNoteTextColor";
            this.btnNoteTextColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteTextColor.TabIndex = 16;
            this.btnNoteTextColor.Text = "선택";
            this.btnNoteTextColor.UseVisualStyleBackColor = true;
            this.btnNoteTextColor.Click += new System.EventHandler(this.btnNoteTextColor_Click);
            // 
            // btnNoteSelectedBoxStrokeColor
            // 
            this.btnNoteSelectedBoxStrokeColor.Location = new System.Drawing.Point(171, 160);
            this.btnNoteSelectedBoxStrokeColor.Name = "btnNoteSelectedBoxStrokeColor";
            this.btnNoteSelectedBoxStrokeColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteSelectedBoxStrokeColor.TabIndex = 15;
            this.btnNoteSelectedBoxStrokeColor.Text = "선택";
            this.btnNoteSelectedBoxStrokeColor.UseVisualStyleBackColor = true;
            this.btnNoteSelectedBoxStrokeColor.Click += new System.EventHandler(this.btnNoteSelectedBoxStrokeColor_Click);
            // 
            // btnNoteHighlightedBoxStrokeColor
            // 
            this.btnNoteHighlightedBoxStrokeColor.Location = new System.Drawing.Point(171, 127);
            this.btnNoteHighlightedBoxStrokeColor.Name = "btnNoteHighlightedBoxStrokeColor";
            this.btnNoteHighlightedBoxStrokeColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteHighlightedBoxStrokeColor.TabIndex = 14;
            this.btnNoteHighlightedBoxStrokeColor.Text = "선택";
            this.btnNoteHighlightedBoxStrokeColor.UseVisualStyleBackColor = true;
            this.btnNoteHighlightedBoxStrokeColor.Click += new System.EventHandler(this.btnNoteHighlightedBoxStrokeColor_Click);
            // 
            // btnNoteHighlightedBoxFillColor
            // 
            this.btnNoteHighlightedBoxFillColor.Location = new System.Drawing.Point(171, 94);
            this.btnNoteHighlightedBoxFillColor.Name = "btnNoteHighlightedBoxFillColor";
            this.btnNoteHighlightedBoxFillColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteHighlightedBoxFillColor.TabIndex = 13;
            this.btnNoteHighlightedBoxFillColor.Text = "선택";
            this.btnNoteHighlightedBoxFillColor.UseVisualStyleBackColor = true;
            this.btnNoteHighlightedBoxFillColor.Click += new System.EventHandler(this.btnNoteHighlightedBoxFillColor_Click);
            // 
            // btnNoteBoxStrokeColor
            // 
            this.btnNoteBoxStrokeColor.Location = new System.Drawing.Point(171, 61);
            this.btnNoteBoxStrokeColor.Name = "btnNoteBoxStrokeColor";
            this.btnNoteBoxStrokeColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteBoxStrokeColor.TabIndex = 12;
            this.btnNoteBoxStrokeColor.Text = "선택";
            this.btnNoteBoxStrokeColor.UseVisualStyleBackColor = true;
            this.btnNoteBoxStrokeColor.Click += new System.EventHandler(this.btnNoteBoxStrokeColor_Click);
            // 
            // btnNoteBoxFillColor
            // 
            this.btnNoteBoxFillColor.Location = new System.Drawing.Point(171, 28);
            this.btnNoteBoxFillColor.Name = "btnNoteBoxFillColor";
            this.btnNoteBoxFillColor.Size = new System.Drawing.Size(75, 23);
            this.btnNoteBoxFillColor.TabIndex = 11;
            this.btnNoteBoxFillColor.Text = "선택";
            this.btnNoteBoxFillColor.UseVisualStyleBackColor = true;
            this.btnNoteBoxFillColor.Click += new System.EventHandler(this.btnNoteBoxFillColor_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(316, 231);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(69, 12);
            this.label32.TabIndex = 10;
            this.label32.Text = "화살표 크기";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(26, 198);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(69, 12);
            this.label33.TabIndex = 9;
            this.label33.Text = "화살표 색상";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(316, 165);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(45, 12);
            this.label34.TabIndex = 8;
            this.label34.Text = "선 두께";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(316, 132);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(45, 12);
            this.label35.TabIndex = 7;
            this.label35.Text = "선 색상";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(316, 66);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(57, 12);
            this.label36.TabIndex = 6;
            this.label36.Text = "글자 크기";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(316, 33);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(41, 12);
            this.label37.TabIndex = 5;
            this.label37.Text = "글자색";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(26, 132);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(97, 12);
            this.label38.TabIndex = 4;
            this.label38.Text = "강조 박스 라인색";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(26, 165);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(97, 12);
            this.label39.TabIndex = 3;
            this.label39.Text = "선택 박스 라인색";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(26, 99);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(97, 12);
            this.label40.TabIndex = 2;
            this.label40.Text = "강조 박스 배경색";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(26, 66);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(69, 12);
            this.label41.TabIndex = 1;
            this.label41.Text = "박스 라인색";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(26, 33);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(69, 12);
            this.label42.TabIndex = 0;
            this.label42.Text = "박스 배경색";
            // 
            // tpMeasure
            // 
            this.tpMeasure.AutoScroll = true;
            this.tpMeasure.Controls.Add(this.groupBox23);
            this.tpMeasure.Controls.Add(this.groupBox17);
            this.tpMeasure.Controls.Add(this.groupBox16);
            this.tpMeasure.Location = new System.Drawing.Point(4, 40);
            this.tpMeasure.Name = "tpMeasure";
            this.tpMeasure.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeasure.Size = new System.Drawing.Size(619, 659);
            this.tpMeasure.TabIndex = 13;
            this.tpMeasure.Text = "측정";
            this.tpMeasure.UseVisualStyleBackColor = true;
            // 
            // groupBox23
            // 
            this.groupBox23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox23.Controls.Add(this.numMeasureSnapCylinderAxisSize);
            this.groupBox23.Controls.Add(this.numMeasureSnapPointSize);
            this.groupBox23.Controls.Add(this.numMeasureSnapPlaneSize);
            this.groupBox23.Controls.Add(this.label86);
            this.groupBox23.Controls.Add(this.label87);
            this.groupBox23.Controls.Add(this.label88);
            this.groupBox23.Location = new System.Drawing.Point(6, 482);
            this.groupBox23.MinimumSize = new System.Drawing.Size(590, 0);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(590, 112);
            this.groupBox23.TabIndex = 28;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "스냅";
            // 
            // numMeasureSnapCylinderAxisSize
            // 
            this.numMeasureSnapCylinderAxisSize.DecimalPlaces = 1;
            this.numMeasureSnapCylinderAxisSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMeasureSnapCylinderAxisSize.Location = new System.Drawing.Point(172, 78);
            this.numMeasureSnapCylinderAxisSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numMeasureSnapCylinderAxisSize.Name = "numMeasureSnapCylinderAxisSize";
            this.numMeasureSnapCylinderAxisSize.Size = new System.Drawing.Size(120, 21);
            this.numMeasureSnapCylinderAxisSize.TabIndex = 5;
            // 
            // numMeasureSnapPointSize
            // 
            this.numMeasureSnapPointSize.DecimalPlaces = 1;
            this.numMeasureSnapPointSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMeasureSnapPointSize.Location = new System.Drawing.Point(172, 48);
            this.numMeasureSnapPointSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numMeasureSnapPointSize.Name = "numMeasureSnapPointSize";
            this.numMeasureSnapPointSize.Size = new System.Drawing.Size(120, 21);
            this.numMeasureSnapPointSize.TabIndex = 4;
            // 
            // numMeasureSnapPlaneSize
            // 
            this.numMeasureSnapPlaneSize.DecimalPlaces = 1;
            this.numMeasureSnapPlaneSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMeasureSnapPlaneSize.Location = new System.Drawing.Point(172, 20);
            this.numMeasureSnapPlaneSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numMeasureSnapPlaneSize.Name = "numMeasureSnapPlaneSize";
            this.numMeasureSnapPlaneSize.Size = new System.Drawing.Size(120, 21);
            this.numMeasureSnapPlaneSize.TabIndex = 3;
            this.numMeasureSnapPlaneSize.ThousandsSeparator = true;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(22, 50);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(73, 12);
            this.label86.TabIndex = 2;
            this.label86.Text = "스냅 점 크기";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(22, 25);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(85, 12);
            this.label87.TabIndex = 1;
            this.label87.Text = "스냅 평면 크기";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(22, 75);
            this.label88.Name = "label88";
        }

        #endregion
    }
}

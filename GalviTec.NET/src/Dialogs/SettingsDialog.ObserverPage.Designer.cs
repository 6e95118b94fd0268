using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : Form
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            gbObserverFigure.Controls.Add(btnObserverNoseColor);
            gbObserverFigure.Location = new System.Drawing.Point(6, 6);
            gbObserverFigure.MinimumSize = new System.Drawing.Size(590, 0);
            gbObserverFigure.Name = "gbObserverFigure";
            gbObserverFigure.Size = new System.Drawing.Size(590, 120);
            gbObserverFigure.TabIndex = 0;
            gbObserverFigure.TabStop = false;
            gbObserverFigure.Text = "표식";
            // 
            // ckObserverShowFigure
            // 
            ckObserverShowFigure.AutoSize = true;
            ckObserverShowFigure.Location = new System.Drawing.Point(19, 29);
            ckObserverShowFigure.Name = "ckObserverShowFigure";
            ckObserverShowFigure.Size = new System.Drawing.Size(84, 16);
            ckObserverShowFigure.TabIndex = 0;
            ckObserverShowFigure.Text = "표식 그리기";
            ckObserverShowFigure.UseVisualStyleBackColor = true;
            // 
            // lblObserverFigureSize
            // 
            lblObserverFigureSize.AutoSize = true;
            lblObserverFigureSize.Location = new System.Drawing.Point(300, 32);
            lblObserverFigureSize.Name = "lblObserverFigureSize";
            lblObserverFigureSize.Size = new System.Drawing.Size(81, 12);
            lblObserverFigureSize.TabIndex = 1;
            lblObserverFigureSize.Text = "기본 크기 (mm)";
            // 
            // numObserverFigureSize
            // 
            numObserverFigureSize.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            numObserverFigureSize.Location = new System.Drawing.Point(442, 27);
            numObserverFigureSize.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numObserverFigureSize.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            numObserverFigureSize.Name = "numObserverFigureSize";
            numObserverFigureSize.Size = new System.Drawing.Size(120, 21);
            numObserverFigureSize.TabIndex = 2;
            numObserverFigureSize.Value = new decimal(new int[] { 1700, 0, 0, 0 });
            // 
            // lblObserverFigureColor
            // 
            lblObserverFigureColor.AutoSize = true;
            lblObserverFigureColor.Location = new System.Drawing.Point(17, 60);
            lblObserverFigureColor.Name = "lblObserverFigureColor";
            lblObserverFigureColor.Size = new System.Drawing.Size(45, 12);
            lblObserverFigureColor.TabIndex = 3;
            lblObserverFigureColor.Text = "몸체 색";
            // 
            // btnObserverFigureColor
            // 
            btnObserverFigureColor.BackColor = System.Drawing.Color.Transparent;
            btnObserverFigureColor.Location = new System.Drawing.Point(162, 55);
            btnObserverFigureColor.Name = "btnObserverFigureColor";
            btnObserverFigureColor.Size = new System.Drawing.Size(120, 23);
            btnObserverFigureColor.TabIndex = 4;
            btnObserverFigureColor.Text = "선택";
            btnObserverFigureColor.UseVisualStyleBackColor = false;
            btnObserverFigureColor.Click += btnObserverFigureColor_Click;
            // 
            // lblObserverRingColor
            // 
            lblObserverRingColor.AutoSize = true;
            lblObserverRingColor.Location = new System.Drawing.Point(300, 60);
            lblObserverRingColor.Name = "lblObserverRingColor";
            lblObserverRingColor.Size = new System.Drawing.Size(33, 12);
            lblObserverRingColor.TabIndex = 5;
            lblObserverRingColor.Text = "링 색";
            // 
            // btnObserverRingColor
            // 
            btnObserverRingColor.BackColor = System.Drawing.Color.Transparent;
            btnObserverRingColor.Location = new System.Drawing.Point(442, 55);
            btnObserverRingColor.Name = "btnObserverRingColor";
            btnObserverRingColor.Size = new System.Drawing.Size(120, 23);
            btnObserverRingColor.TabIndex = 6;
            btnObserverRingColor.Text = "선택";
            btnObserverRingColor.UseVisualStyleBackColor = false;
            btnObserverRingColor.Click += btnObserverRingColor_Click;
            // 
            // lblObserverNoseColor
            // 
            lblObserverNoseColor.AutoSize = true;
            lblObserverNoseColor.Location = new System.Drawing.Point(17, 90);
            lblObserverNoseColor.Name = "lblObserverNoseColor";
            lblObserverNoseColor.Size = new System.Drawing.Size(45, 12);
            lblObserverNoseColor.TabIndex = 7;
            lblObserverNoseColor.Text = "노즈 색";
            // 
            // btnObserverNoseColor
            // 
            btnObserverNoseColor.BackColor = System.Drawing.Color.Transparent;
            btnObserverNoseColor.Location = new System.Drawing.Point(162, 85);
            btnObserverNoseColor.Name = "btnObserverNoseColor";
            btnObserverNoseColor.Size = new System.Drawing.Size(120, 23);
            btnObserverNoseColor.TabIndex = 8;
            btnObserverNoseColor.Text = "선택";
            btnObserverNoseColor.UseVisualStyleBackColor = false;
            btnObserverNoseColor.Click += btnObserverNoseColor_Click;
            // 
            // gbObserverResult
            // 
            gbObserverResult.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbObserverResult.Controls.Add(lblObserverVisibleColor);
            gbObserverResult.Controls.Add(btnObserverVisibleColor);
            gbObserverResult.Controls.Add(lblObserverHiddenColor);
            gbObserverResult.Controls.Add(btnObserverHiddenColor);
            gbObserverResult.Location = new System.Drawing.Point(6, 134);
            gbObserverResult.MinimumSize = new System.Drawing.Size(590, 0);
            gbObserverResult.Name = "gbObserverResult";
            gbObserverResult.Size = new System.Drawing.Size(590, 60);
            gbObserverResult.TabIndex = 1;
            gbObserverResult.TabStop = false;
            gbObserverResult.Text = "분석 결과 색";
            // 
            // lblObserverVisibleColor
            // 
            lblObserverVisibleColor.AutoSize = true;
            lblObserverVisibleColor.Location = new System.Drawing.Point(17, 30);
            lblObserverVisibleColor.Name = "lblObserverVisibleColor";
            lblObserverVisibleColor.Size = new System.Drawing.Size(69, 12);
            lblObserverVisibleColor.TabIndex = 0;
            lblObserverVisibleColor.Text = "보이는 개체";
            // 
            // btnObserverVisibleColor
            // 
            btnObserverVisibleColor.BackColor = System.Drawing.Color.Transparent;
            btnObserverVisibleColor.Location = new System.Drawing.Point(162, 25);
            btnObserverVisibleColor.Name = "btnObserverVisibleColor";
            btnObserverVisibleColor.Size = new System.Drawing.Size(120, 23);
            btnObserverVisibleColor.TabIndex = 1;
            btnObserverVisibleColor.Text = "선택";
            btnObserverVisibleColor.UseVisualStyleBackColor = false;
            btnObserverVisibleColor.Click += btnObserverVisibleColor_Click;
            // 
            // lblObserverHiddenColor
            // 
            lblObserverHiddenColor.AutoSize = true;
            lblObserverHiddenColor.Location = new System.Drawing.Point(300, 30);
            lblObserverHiddenColor.Name = "lblObserverHiddenColor";
            lblObserverHiddenColor.Size = new System.Drawing.Size(57, 12);
            lblObserverHiddenColor.TabIndex = 2;
            lblObserverHiddenColor.Text = "사각 개체";
            // 
            // btnObserverHiddenColor
            // 
            btnObserverHiddenColor.BackColor = System.Drawing.Color.Transparent;
            btnObserverHiddenColor.Location = new System.Drawing.Point(442, 25);
            btnObserverHiddenColor.Name = "btnObserverHiddenColor";
            btnObserverHiddenColor.Size = new System.Drawing.Size(120, 23);
            btnObserverHiddenColor.TabIndex = 3;
            btnObserverHiddenColor.Text = "선택";
            btnObserverHiddenColor.UseVisualStyleBackColor = false;
            btnObserverHiddenColor.Click += btnObserverHiddenColor_Click;
            // 
            // gbObserverSight
            // 
            gbObserverSight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbObserverSight.Controls.Add(lblObserverAngularStep);
            gbObserverSight.Controls.Add(numObserverAngularStep);
            gbObserverSight.Controls.Add(lblObserverMaxDistance);
            gbObserverSight.Controls.Add(numObserverMaxDistance);
            gbObserverSight.Controls.Add(lblObserverEyeHeight);
            gbObserverSight.Controls.Add(numObserverEyeHeight);
            gbObserverSight.Location = new System.Drawing.Point(6, 202);
            gbObserverSight.MinimumSize = new System.Drawing.Size(590, 0);
            gbObserverSight.Name = "gbObserverSight";
            gbObserverSight.Size = new System.Drawing.Size(590, 90);
            gbObserverSight.TabIndex = 2;
            gbObserverSight.TabStop = false;
            gbObserverSight.Text = "시야 기본값";
            // 
            // lblObserverAngularStep
            // 
            lblObserverAngularStep.AutoSize = true;
            lblObserverAngularStep.Location = new System.Drawing.Point(17, 30);
            lblObserverAngularStep.Name = "lblObserverAngularStep";
            lblObserverAngularStep.Size = new System.Drawing.Size(60, 12);
            lblObserverAngularStep.TabIndex = 0;
            lblObserverAngularStep.Text = "각 간격 (°)";
            // 
            // numObserverAngularStep
            // 
            numObserverAngularStep.DecimalPlaces = 1;
            numObserverAngularStep.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            numObserverAngularStep.Location = new System.Drawing.Point(162, 26);
            numObserverAngularStep.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            numObserverAngularStep.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            numObserverAngularStep.Name = "numObserverAngularStep";
            numObserverAngularStep.Size = new System.Drawing.Size(120, 21);
            numObserverAngularStep.TabIndex = 1;
            numObserverAngularStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblObserverMaxDistance
            // 
            lblObserverMaxDistance.AutoSize = true;
            lblObserverMaxDistance.Location = new System.Drawing.Point(300, 30);
            lblObserverMaxDistance.Name = "lblObserverMaxDistance";
            lblObserverMaxDistance.Size = new System.Drawing.Size(81, 12);
            lblObserverMaxDistance.TabIndex = 2;
            lblObserverMaxDistance.Text = "최대 거리 (mm)";
            // 
            // numObserverMaxDistance
            // 
            numObserverMaxDistance.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            numObserverMaxDistance.Location = new System.Drawing.Point(442, 26);
            numObserverMaxDistance.Maximum = new decimal(new int[] { 200000, 0, 0, 0 });
            numObserverMaxDistance.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            numObserverMaxDistance.Name = "numObserverMaxDistance";
            numObserverMaxDistance.Size = new System.Drawing.Size(120, 21);
            numObserverMaxDistance.TabIndex = 3;
            numObserverMaxDistance.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // lblObserverEyeHeight
            // 
            lblObserverEyeHeight.AutoSize = true;
            lblObserverEyeHeight.Location = new System.Drawing.Point(17, 60);
            lblObserverEyeHeight.Name = "lblObserverEyeHeight";
            lblObserverEyeHeight.Size = new System.Drawing.Size(69, 12);
            lblObserverEyeHeight.TabIndex = 4;
            lblObserverEyeHeight.Text = "눈높이 (mm)";
            // 
            // numObserverEyeHeight
            // 
            numObserverEyeHeight.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            numObserverEyeHeight.Location = new System.Drawing.Point(162, 56);
            numObserverEyeHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numObserverEyeHeight.Name = "numObserverEyeHeight";
            numObserverEyeHeight.Size = new System.Drawing.Size(120, 21);
            numObserverEyeHeight.TabIndex = 5;
            numObserverEyeHeight.Value = new decimal(new int[] { 1600, 0, 0, 0 });
            // 
            // btnSettingClear
            // 
            btnSettingClear.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            btnSettingClear.Location = new System.Drawing.Point(15, 731);
            btnSettingClear.Name = "btnSettingClear";
            btnSettingClear.Size = new System.Drawing.Size(75, 23);
            btnSettingClear.TabIndex = 4;
            btnSettingClear.Text = "초기화";
            btnSettingClear.UseVisualStyleBackColor = true;
            btnSettingClear.Click += btnSettingClear_Click;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(651, 766);
            this.Controls.Add(tcSetting);
            this.Controls.Add(btnSettingClear);
            this.Controls.Add(btnApply);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "SettingsDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "설정";
            tpToolbar.ResumeLayout(false);
            tpToolbar.PerformLayout();
            gbToolbarSelectionBox.ResumeLayout(false);
            gbToolbarSelectionBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarSelectionBoxRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarSelectionBoxOrder).EndInit();
            gbToolbarZone.ResumeLayout(false);
            gbToolbarZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarZoneRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarZoneOrder).EndInit();
            gbToolbarEffect.ResumeLayout(false);
            gbToolbarEffect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarEffectRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarEffectOrder).EndInit();
            gbToolbarObserver.ResumeLayout(false);
            gbToolbarObserver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarObserverRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarObserverOrder).EndInit();
            gbRibbon.ResumeLayout(false);
            gbRibbon.PerformLayout();
            groupBox29.ResumeLayout(false);
            groupBox29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarDecalRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarDecalOrder).EndInit();
            groupBox40.ResumeLayout(false);
            groupBox40.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarSnapshotRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarSnapshotOrder).EndInit();
            groupBox42.ResumeLayout(false);
            groupBox42.PerformLayout();
            groupBox41.ResumeLayout(false);
            groupBox41.PerformLayout();
            groupBox43.ResumeLayout(false);
            groupBox43.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarPrimitiveRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarPrimitiveOrder).EndInit();
            groupBox19.ResumeLayout(false);
            groupBox19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarHomeRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarHomeOrder).EndInit();
            groupBox39.ResumeLayout(false);
            groupBox39.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarSectionRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarSectionOrder).EndInit();
            groupBox38.ResumeLayout(false);
            groupBox38.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarMeasureRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarMeasureOrder).EndInit();
            groupBox37.ResumeLayout(false);
            groupBox37.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numToolbarNoteRow).EndInit();
            ((System.ComponentModel.ISupportInitialize)numToolbarNoteOrder).EndInit();
            tcSetting.ResumeLayout(false);
            tphome.ResumeLayout(false);
            gbZone.ResumeLayout(false);
            gbZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numZoneFaceOpacity).EndInit();
            groupBox27.ResumeLayout(false);
            groupBox27.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numSelectionBoxStrokeThickness).EndInit();
            groupBox22.ResumeLayout(false);
            groupBox22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numSnapCylinderAxisSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numSnapPointSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numSnapPlaneSize).EndInit();
            groupBox15.ResumeLayout(false);
            groupBox15.PerformLayout();
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            groupBox14.ResumeLayout(false);
            groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numCameraInitialFov).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCameraBoundingBoxMaxZ).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCameraBoundingBoxMaxY).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCameraBoundingBoxMaxX).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCameraBoundingBoxMinZ).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCameraBoundingBoxMinY).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCameraBoundingBoxMinX).EndInit();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            tpView.ResumeLayout(false);
            gbZoomBox.ResumeLayout(false);
            gbZoomBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numZoomBoxStrokeThickness).EndInit();
            gbViewCubeText.ResumeLayout(false);
            gbViewCubeText.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numShininess).EndInit();
            ((System.ComponentModel.ISupportInitialize)numSpecularIntensity).EndInit();
            groupBox26.ResumeLayout(false);
            groupBox26.PerformLayout();
            groupBox24.ResumeLayout(false);
            groupBox24.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numZoomRatio).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numRenderScale).EndInit();
            tpInput.ResumeLayout(false);
            gbInputEtc.ResumeLayout(false);
            gbInputEtc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numInputClickDuration).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputLongPress).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputClickTolerance).EndInit();
            gbInputSpeed.ResumeLayout(false);
            gbInputSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numInputWalkSpeed).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputWalkBoost).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputFlySpeed).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputFlyBoost).EndInit();
            gbInputSensitivity.ResumeLayout(false);
            gbInputSensitivity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numInputOrbitSens).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputBindingSensitivity).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputPanSens).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputZoomSens).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputRollSens).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInputLookSens).EndInit();
            gbModelingControl.ResumeLayout(false);
            gbModelingControl.PerformLayout();
            gbMcSize.ResumeLayout(false);
            gbMcSize.PerformLayout();
            gbMcPosition.ResumeLayout(false);
            gbMcPosition.PerformLayout();
            gbMcColor.ResumeLayout(false);
            gbMcColor.PerformLayout();
            gbMcBackground.ResumeLayout(false);
            gbMcBackground.PerformLayout();
            gbMcBgColor.ResumeLayout(false);
            gbMcBgColor.PerformLayout();
            gbMcOrientation.ResumeLayout(false);
            gbMcOrientation.PerformLayout();
            tpNote.ResumeLayout(false);
            groupBox18.ResumeLayout(false);
            groupBox18.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tpMeasure.ResumeLayout(false);
            groupBox23.ResumeLayout(false);
            groupBox23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numMeasureSnapCylinderAxisSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMeasureSnapPointSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMeasureSnapPlaneSize).EndInit();
            groupBox17.ResumeLayout(false);
            groupBox17.PerformLayout();
            groupBox16.ResumeLayout(false);
            groupBox16.PerformLayout();
            tpSection.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox21.ResumeLayout(false);
            groupBox21.PerformLayout();
            tpDecal.ResumeLayout(false);
            gbDecal.ResumeLayout(false);
            gbDecal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numDecalRotationAngleStep).EndInit();
            tpFrame.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numFrameLineThickness).EndInit();
            ((System.ComponentModel.ISupportInitialize)numFramePlaneThickness).EndInit();
            groupBox11.ResumeLayout(false);
            groupBox11.PerformLayout();
            tpPreSelect.ResumeLayout(false);
            gbPreSelect.ResumeLayout(false);
            gbPreSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numPreSelectDelay).EndInit();
            ((System.ComponentModel.ISupportInitialize)numPreSelectLimit).EndInit();
            tpWindow.ResumeLayout(false);
            groupBox32.ResumeLayout(false);
            groupBox32.PerformLayout();
            groupBox31.ResumeLayout(false);
            groupBox31.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numAttributePanelWidth).EndInit();
            groupBox30.ResumeLayout(false);
            groupBox30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numModelTreePanelWidth).EndInit();
            tpShortcut.ResumeLayout(false);
            groupBox20.ResumeLayout(false);
            groupBox20.PerformLayout();
            groupBox12.ResumeLayout(false);
            groupBox28.ResumeLayout(false);
            groupBox28.PerformLayout();
            tpInputBinding.ResumeLayout(false);
            gbInputBinding.ResumeLayout(false);
            gbInputBindingFile.ResumeLayout(false);
            gbInputBindingEdit.ResumeLayout(false);
            gbInputBindingEdit.PerformLayout();
            gbInputPreset.ResumeLayout(false);
            tpDevTools.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericRenderingLimitPerStep).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericRenderingLimitInControl).EndInit();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericTemporaryCacheSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericPermanentCacheSize).EndInit();
            groupBox25.ResumeLayout(false);
            groupBox25.PerformLayout();
            tpManipulator.ResumeLayout(false);
            gbTransformManipulator.ResumeLayout(false);
            gbTransformManipulator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numTMNormalTranslation).EndInit();
            ((System.ComponentModel.ISupportInitialize)numTMFineTranslation).EndInit();
            ((System.ComponentModel.ISupportInitialize)numTMNormalRotation).EndInit();
            ((System.ComponentModel.ISupportInitialize)numTMFineRotation).EndInit();
            tpInterference.ResumeLayout(false);
            gbInterference.ResumeLayout(false);
            gbInterference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numInterferenceInfoStrokeThickness).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInterferenceSymbolStrokeThickness).EndInit();
            tpObserver.ResumeLayout(false);
            gbObserverFigure.ResumeLayout(false);
            gbObserverFigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numObserverFigureSize).EndInit();
            gbObserverResult.ResumeLayout(false);
            gbObserverResult.PerformLayout();
            gbObserverSight.ResumeLayout(false);
            gbObserverSight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numObserverAngularStep).EndInit();
            ((System.ComponentModel.ISupportInitialize)numObserverMaxDistance).EndInit();
            ((System.ComponentModel.ISupportInitialize)numObserverEyeHeight).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Loads the stored options from Setting into the settings dialog's controls, so the form opens
 * showing the current configuration. GetSetting walks the tabs in order, copying flags to check
 * boxes, colours to button BackColor, numbers to up-down controls and indexes to combo boxes and
 * radio groups. Values that might fall outside a control's range are either clamped inline with
 * Math.Max/Math.Min or passed through ClampToRange, because NumericUpDown.Value and
 * ComboBox.SelectedIndex throw on out-of-range input. The toolbar position radios are not read
 * from Setting but from where each toolbar currently sits in control.ToolStripContainer. Helper
 * calls such as UpdateEnvironmentLightControls, UpdateModelingControlControls and the input-preset
 * routines are placed after the values they follow have been written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : Form
    {
        /// <summary>
        /// Fills the dialog's controls from Setting, so the designer-created controls, Setting and
        /// control must all exist before it runs; apart from the FOV block, nothing here checks
        /// them for null. Several steps below depend on the order in which they run, and this is
        /// noted where they occur.
        /// </summary>
        private void GetSetting()
        {
            ckEnableBody.Checked = Setting.EnableBody;
            ckEnableFace.Checked = Setting.EnableFace;
            ckEnableNodeLock.Checked = Setting.EnableNodeLock;
            ckEnableEdge.Checked = Setting.EnableEdge;
            // A colour is shown by painting its picker button's BackColor with the stored Color,
            // and the same pattern repeats for every colour setting in this method.
            btnEdgeColor.BackColor = Setting.EdgeColor;
            ckEnableShadow.Checked = Setting.EnableShadow;
            ckEnableSsao.Checked = Setting.EnableSsao;
            // Setting.Projection goes straight into SelectedIndex, so it must already be a valid
            // item index; ComboBox throws ArgumentOutOfRangeException for anything below -1 or at
            // or past the item count.
            cbProjection.SelectedIndex = Setting.Projection;
            // This value is range-checked inline instead. A stored mode of 5 with three items
            // fails the < Count test and falls back to 0, and so does any negative value.
            cbCameraMode.SelectedIndex = Setting.CameraMode >= 0 && Setting.CameraMode < cbCameraMode.Items.Count ? Setting.CameraMode : 0;
            ckInitialCamera.Checked = Setting.EnableInitialCamera;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, and
            // Convert.ToDecimal throws OverflowException for NaN or infinite floats. These six
            // bound-box values are therefore expected to be finite and within the designer ranges
            // already.
            numCameraBoundingBoxMinX.Value = Convert.ToDecimal(Setting.InitialCameraBoundBoxMinX);
            numCameraBoundingBoxMinY.Value = Convert.ToDecimal(Setting.InitialCameraBoundBoxMinY);
            numCameraBoundingBoxMinZ.Value = Convert.ToDecimal(Setting.InitialCameraBoundBoxMinZ);
            numCameraBoundingBoxMaxX.Value = Convert.ToDecimal(Setting.InitialCameraBoundBoxMaxX);
            numCameraBoundingBoxMaxY.Value = Convert.ToDecimal(Setting.InitialCameraBoundBoxMaxY);
            numCameraBoundingBoxMaxZ.Value = Convert.ToDecimal(Setting.InitialCameraBoundBoxMaxZ);
            if (numCameraInitialFov != null && Setting != null)
            {
                float fov = Setting.FOV;
                // NaN has to be caught first: every comparison with NaN is false, so it would
                // otherwise reach the else branch, where Convert.ToDecimal would throw. Infinity
                // of either sign also lands on Minimum here, because it is tested before the
                // Maximum check.
                if (float.IsNaN(fov) || float.IsInfinity(fov) || fov < (float)numCameraInitialFov.Minimum)
                {
                    numCameraInitialFov.Value = numCameraInitialFov.Minimum;
                }
                else if (fov > (float)numCameraInitialFov.Maximum)
                {
                    // Example with a range of 10 to 120: a stored 150 is finite and not below 10,
                    // so it fails the first test and is cut to 120. A stored 60 passes both tests
                    // and goes through unchanged.
                    numCameraInitialFov.Value = numCameraInitialFov.Maximum;
                }
                else
                {
                    numCameraInitialFov.Value = Convert.ToDecimal(fov);
                }
            }
            btnSelectionColor.BackColor = Setting.SelectionColor;
            btnSelectionBoxFillColor.BackColor = Setting.SelectionBoxFillColor;
            btnSelectionBoxStrokeColor.BackColor = Setting.SelectionBoxStrokeColor;
            ckSelectionOutline.Checked = Setting.EnableSelectionOutline;
            btnSelectionOutlineColor.BackColor = Setting.SelectionOutlineColor;
            // The stored integer is used as the index as it stands, so its numbering must match
            // this combo's item order; the same holds for the selection object type on the next
            // line.
            comboXRaySelectionColor.SelectedIndex = Setting.OverrideColorModeSelectionColor;
            cbSelectionObject3DType.SelectedIndex = Setting.SelectionObject3DType;
            ckBoxSelectionFrontObjectOnly.Checked = Setting.EnableBoxSelectionFrontObjectOnly;

            // BackgroundMode and BackgroundColorCount are cast through ushort before use as
            // indexes, so their numeric values must line up with the item order of these two
            // combos.
            cbBackgroundMode.SelectedIndex = (ushort)Setting.BackgroundMode;
            cbBackgroundColorCount.SelectedIndex = (ushort)Setting.BackgroundColorCount;
            btnBackgroundColor1.BackColor = Setting.BackgroundColor1;
            btnBackgroundColor2.BackColor = Setting.BackgroundColor2;
            btnBackgroundColor3.BackColor = Setting.BackgroundColor3;
            // Gradient positions and vector components are shown as text via Convert.ToString,
            // which formats with the current culture, so any decimal separator follows the user's
            // locale.
            txtGradientPosition1.Text = Convert.ToString(Setting.GradientPosition1);
            txtGradientPosition2.Text = Convert.ToString(Setting.GradientPosition2);
            txtGradientPosition3.Text = Convert.ToString(Setting.GradientPosition3);
            txtGradientVectorX.Text = Convert.ToString(Setting.GradientVectorX);
            txtGradientVectorY.Text = Convert.ToString(Setting.GradientVectorY);

            numSnapPlaneSize.Value = Convert.ToDecimal(Setting.SnapPlaneSize);
            numSnapPointSize.Value = Convert.ToDecimal(Setting.SnapPointSize);
            numSnapCylinderAxisSize.Value = Convert.ToDecimal(Setting.SnapCylinderAxisSize);
            btnSnapColor.BackColor = Setting.SnapColor;
            btnSnapHighlightColor.BackColor = Setting.SnapHighlightColor;
            btnSelectionBoxDefaultFillColor.BackColor = Setting.SelectionBoxDefaultFillColor;
            btnSelectionBoxDefaultStrokeColor.BackColor = Setting.SelectionBoxDefaultStrokeColor;
            btnSelectionBoxHighlightedFillColor.BackColor = Setting.SelectionBoxHighlightedFillColor;
            btnSelectionBoxHighlightedStrokeColor.BackColor = Setting.SelectionBoxHighlightedStrokeColor;
            btnSelectionBoxSelectedFillColor.BackColor = Setting.SelectionBoxSelectedFillColor;
            btnSelectionBoxSelectedStrokeColor.BackColor = Setting.SelectionBoxSelectedStrokeColor;
            btnSelectionBoxTextColor.BackColor = Setting.SelectionBoxTextColor;
            // V1.3.22: 글씨 크기/선 종류/두께 슬롯 복원.
            // cbSelectionBoxTextSize 에 저장값에 가장 가까운 항목 선택 (Util 공용 헬퍼).
            cbSelectionBoxTextSize.SelectedIndex = Util.GetTextSizeIndex(Setting.SelectionBoxTextSize);
            // The enum is cast to int and used as the index, which relies on the stroke-pattern
            // combo listing its items in the enum's numeric order.
            cbSelectionBoxStrokePattern.SelectedIndex = (int)Setting.SelectionBoxStrokePattern;
            numSelectionBoxStrokeThickness.Value = Convert.ToDecimal(Setting.SelectionBoxStrokeThickness);
            btnZoneFaceColor.BackColor = Setting.ZoneFaceColor;
            btnZoneLineColor.BackColor = Setting.ZoneLineColor;
            // ClampToRange is handed the control itself along with the stored value, and its
            // result becomes Value. The same call pattern is used below for the observer, panel
            // width, pre-select and input values.
            numZoneFaceOpacity.Value = ClampToRange(numZoneFaceOpacity, Setting.ZoneFaceOpacity);

            // V1.3.22.8: 관측자 설정 컨트롤 복원.
            ckObserverShowFigure.Checked = Setting.ObserverShowFigure;
            btnObserverFigureColor.BackColor = Setting.ObserverFigureColor;
            btnObserverRingColor.BackColor = Setting.ObserverRingColor;
            btnObserverNoseColor.BackColor = Setting.ObserverNoseColor;
            btnObserverVisibleColor.BackColor = Setting.ObserverVisibleColor;
            btnObserverHiddenColor.BackColor = Setting.ObserverHiddenColor;
            // Figure size, angular step, maximum distance and eye height all go through the same
            // ClampToRange call against their own up-down controls.
            numObserverFigureSize.Value = ClampToRange(numObserverFigureSize, Setting.ObserverFigureSizeMm);
            numObserverAngularStep.Value = ClampToRange(numObserverAngularStep, Setting.ObserverAngularStepDeg);
            numObserverMaxDistance.Value = ClampToRange(numObserverMaxDistance, Setting.ObserverMaxDistanceMm);
            numObserverEyeHeight.Value = ClampToRange(numObserverEyeHeight, Setting.ObserverEyeHeightMm);

            ckEnableAnimation.Checked = Setting.EnableAnimation;
            ckEnableAutoFit.Checked = Setting.EnableAutoFit;
            ckViewToolbarEnable.Checked = Setting.ViewToolbarEnable;
            ckEnvironmentLight.Checked = Setting.EnableEnvironmentMap;
            // This is called only after ckEnvironmentLight has its restored check state, so
            // whatever it updates reflects the loaded value rather than the dialog's previous
            // state.
            UpdateEnvironmentLightControls();
            // F3 gives three decimals in the current culture, so 0.57735 shows as 0.577 (0,577
            // where a comma is the separator). The text box therefore holds a rounded copy of each
            // light direction component.
            txtLightDirX.Text = Setting.LightDirectionX.ToString("F3");
            txtLightDirY.Text = Setting.LightDirectionY.ToString("F3");
            txtLightDirZ.Text = Setting.LightDirectionZ.ToString("F3");
            btnAmbientColor.BackColor = Setting.AmbientColor;
            btnLightColor.BackColor = Setting.LightColor;
            // V32.x: 저장된 값이 UI 범위 밖이면 클램프.
            numShininess.Value = Math.Max(numShininess.Minimum, Math.Min(numShininess.Maximum, Convert.ToDecimal(Setting.Shininess)));
            // This uses the same inline clamp as the line above. With a range of 0 to 1, a stored
            // 1.5 becomes Min(1, 1.5) = 1 and a stored -0.2 becomes Max(0, -0.2) = 0, so the Value
            // setter only sees numbers inside the range.
            numSpecularIntensity.Value = Math.Max(numSpecularIntensity.Minimum, Math.Min(numSpecularIntensity.Maximum, Convert.ToDecimal(Setting.SpecularIntensity)));
            // V1.6.0: 배율 — 범위 외 값은 클램프.
            numRenderScale.Value = Math.Max(numRenderScale.Minimum, Math.Min(numRenderScale.Maximum, Convert.ToDecimal(Setting.RenderScale)));

            // V1.6.2: 대체 폰트 콤보 채우기 (최초 1회) + 저장값 선택.
            if (cbFallbackFontFamilies.Items.Count == 0)
            {
                // The localized placeholder is added first so that it sits at index 0, which the
                // selection code below treats as the "no fallback font" choice. The Items.Count
                // check stops repeated calls from adding the whole list a second time.
                cbFallbackFontFamilies.Items.Add(LanguageManager.GetString("T01820", "사용 안 함"));
                // Installed font family names follow the placeholder, in the order
                // FontFamily.Families returns them, so every real font has an index of 1 or
                // higher.
                foreach (FontFamily ff in FontFamily.Families) cbFallbackFontFamilies.Items.Add(ff.Name);
            }
            // GetAddedFallbackFont derives a single name from the stored fallback list. A null or
            // empty result skips the search and leaves the index at -1.
            string addedFallback = GetAddedFallbackFont(Setting.FallbackFontFamilies);
            int fallbackIdx = string.IsNullOrEmpty(addedFallback) ? -1 : cbFallbackFontFamilies.FindStringExact(addedFallback);
            // FindStringExact matches case-insensitively and returns -1 when nothing matches, so a
            // font that is no longer installed yields -1. The > 0 test sends both -1 and a match
            // on the placeholder to index 0; only a real font name at 1 or above gets selected.
            cbFallbackFontFamilies.SelectedIndex = fallbackIdx > 0 ? fallbackIdx : 0; // 0 = 사용 안 함

            // V32.x 모델링 조작 미니맵 원하는 값으로 세팅.
            ckModelingControl.Checked = Setting.ModelingControlVisible;
            // Each radio is checked only when the stored number equals its slot, so a size outside
            // 0 to 2 leaves all three unchecked. The position, orientation, colour and background
            // groups below behave the same way.
            rbMcSizeSmall.Checked = Setting.ModelingControlSize == 0;
            rbMcSizeMedium.Checked = Setting.ModelingControlSize == 1;
            rbMcSizeLarge.Checked = Setting.ModelingControlSize == 2;
            // Position values 0 to 7 are spread over eight radios; slots 6 and 7 are set a few
            // lines further down.
            rbMcPosTL.Checked = Setting.ModelingControlPosition == 0;
            rbMcPosTC.Checked = Setting.ModelingControlPosition == 1;
            rbMcPosTR.Checked = Setting.ModelingControlPosition == 2;
            rbMcPosBL.Checked = Setting.ModelingControlPosition == 3;
            rbMcPosBC.Checked = Setting.ModelingControlPosition == 4;
            rbMcPosBR.Checked = Setting.ModelingControlPosition == 5;
            // V15.2: 좌/우 중앙 라디오 복원.
            rbMcPosLS.Checked = Setting.ModelingControlPosition == 6;
            rbMcPosRS.Checked = Setting.ModelingControlPosition == 7;
            rbMcOrientH.Checked = Setting.ModelingControlOrientation == 0;
            rbMcOrientV.Checked = Setting.ModelingControlOrientation == 1;
            rbMcColorBlack.Checked = Setting.ModelingControlColor == 0;
            rbMcColorGray.Checked = Setting.ModelingControlColor == 1;
            rbMcColorWhite.Checked = Setting.ModelingControlColor == 2;
            rbMcBgTransparent.Checked = Setting.ModelingControlBackground == 0;
            rbMcBgSemi.Checked = Setting.ModelingControlBackground == 1;
            rbMcBgColored.Checked = Setting.ModelingControlBackground == 2;
            rbMcBgColorBlack.Checked = Setting.ModelingControlBackgroundColor == 0;
            rbMcBgColorGray.Checked = Setting.ModelingControlBackgroundColor == 1;
            rbMcBgColorWhite.Checked = Setting.ModelingControlBackgroundColor == 2;
            // This runs once every modeling-control radio and the visibility check box hold their
            // restored values, so the controls it updates are based on the loaded state.
            UpdateModelingControlControls();

            // ZoomRatio is not clamped, so it must already lie within numZoomRatio's range or the
            // Value setter throws.
            numZoomRatio.Value = Convert.ToDecimal(Setting.ZoomRatio);

            btnViewCubeFillColor.BackColor = Setting.ViewCubeFillColor;
            btnViewCubeStrokeColor.BackColor = Setting.ViewCubeStrokeColor;
            btnViewCubeHighlightedFillColor.BackColor = Setting.ViewCubeHighlightedFillColor;
            btnViewCubeHighlightedStrokeColor.BackColor = Setting.ViewCubeHighlightedStrokeColor;
            btnViewCubeFontColor.BackColor = Setting.ViewCubeTextColor;
            // V1.3.22: 글씨 크기 콤보 복원 (Util 공용 헬퍼).
            cbViewCubeFontSize.SelectedIndex = Util.GetTextSizeIndex(Setting.ViewCubeTextSize);
            ckViewCubeEnable.Checked = Setting.ViewCubeEnable;
            ckRibbonMode.Checked = Setting.RibbonMode;
            // RibbonThemeToIndex converts the stored theme into a combo position instead of
            // casting it directly, as the other enum-backed combos do.
            cbRibbonTheme.SelectedIndex = RibbonThemeToIndex(Setting.RibbonTheme);

            // 툴바 순서 컨트롤 활성화 갱신
            UpdateToolbarOrderEnabled();

            // 각 툴바 표시 여부 복원
            ckToolbarHome.Checked = Setting.ToolbarHome;
            ckToolbarSnapshot.Checked = Setting.ToolbarSnapShot;
            ckToolbarNote.Checked = Setting.ToolbarNote;
            ckToolbarMeasure.Checked = Setting.ToolbarMeasure;
            ckToolbarSection.Checked = Setting.ToolbarSection;
            ckToolbarDecal.Checked = Setting.ToolbarDecal;
            // V10.1.6.3 신규 표시 체크박스 복원
            ckToolbarAnimation.Checked = Setting.ToolbarAnimation;
            ckToolbarSimulation.Checked = Setting.ToolbarSimulation;
            ckToolbarPrimitive.Checked = Setting.ToolbarPrimitive;
            // V10.1.6.4 — 신규 툴바 체크박스 복원
            ckToolbarSelectionBox.Checked = Setting.ToolbarSelectionBox;
            ckToolbarZone.Checked = Setting.ToolbarZone;
            ckToolbarEffect.Checked = Setting.ToolbarEffect;
            ckToolbarObserver.Checked = Setting.ToolbarObserver;

            // ToolStripContainer Top/Left 패널의 실제 소속으로
            // "툴바 위치 설정(Top/Left/Right)" 라디오 초기화.
            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarMain))
                rbToolbarHomeTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarMain))
                rbToolbarHomeLeft.Checked = true;
            else
                rbToolbarHomeRight.Checked = true;

            // The same three-way test repeats for each remaining toolbar. Only the Top and Left
            // panels are searched, so Right is the fallback whenever a toolbar is in neither of
            // them.
            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarSnapshot))
                rbToolbarSnapshotTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarSnapshot))
                rbToolbarSnapshotLeft.Checked = true;
            else
                rbToolbarSnapshotRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarNote))
                rbToolbarNoteTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarNote))
                rbToolbarNoteLeft.Checked = true;
            else
                rbToolbarNoteRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarMeasure))
                rbToolbarMeasureTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarMeasure))
                rbToolbarMeasureLeft.Checked = true;
            else
                rbToolbarMeasureRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarSection))
                rbToolbarSectionTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarSection))
                rbToolbarSectionLeft.Checked = true;
            else
                rbToolbarSectionRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarDecal))
                rbToolbarDecalTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarDecal))
                rbToolbarDecalLeft.Checked = true;
            else
                rbToolbarDecalRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarAnimation))
                rbToolbarAnimationTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarAnimation))
                rbToolbarAnimationLeft.Checked = true;
            else
                rbToolbarAnimationRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarSimulation))
                rbToolbarSimulationTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarSimulation))
                rbToolbarSimulationLeft.Checked = true;
            else
                rbToolbarSimulationRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarPrimitive))
                rbToolbarPrimitiveTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarPrimitive))
                rbToolbarPrimitiveLeft.Checked = true;
            else
                rbToolbarPrimitiveRight.Checked = true;

            // V1.2.23
            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarSelectionBox))
                rbToolbarSelectionBoxTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarSelectionBox))
                rbToolbarSelectionBoxLeft.Checked = true;
            else
                rbToolbarSelectionBoxRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarZone))
                rbToolbarZoneTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarZone))
                rbToolbarZoneLeft.Checked = true;
            else
                rbToolbarZoneRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarEffect))
                rbToolbarEffectTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarEffect))
                rbToolbarEffectLeft.Checked = true;
            else
                rbToolbarEffectRight.Checked = true;

            if (control.ToolStripContainer.TopToolStripPanel.Controls.Contains(control.ToolbarObserver))
                rbToolbarObserverTop.Checked = true;
            else if (control.ToolStripContainer.LeftToolStripPanel.Controls.Contains(control.ToolbarObserver))
                rbToolbarObserverLeft.Checked = true;
            else
                rbToolbarObserverRight.Checked = true;

            // V1.2.24
            SetToolbarNum(numToolbarHomeRow, Setting.ToolbarHomeRow);
            // SetToolbarNum is given each up-down control together with its stored row or order
            // value, one row/order pair per toolbar.
            SetToolbarNum(numToolbarHomeOrder, Setting.ToolbarHomeOrder);
            SetToolbarNum(numToolbarSnapshotRow, Setting.ToolbarSnapShotRow);
            SetToolbarNum(numToolbarSnapshotOrder, Setting.ToolbarSnapShotOrder);
            SetToolbarNum(numToolbarNoteRow, Setting.ToolbarNoteRow);
            SetToolbarNum(numToolbarNoteOrder, Setting.ToolbarNoteOrder);
            SetToolbarNum(numToolbarMeasureRow, Setting.ToolbarMeasureRow);
            SetToolbarNum(numToolbarMeasureOrder, Setting.ToolbarMeasureOrder);
            SetToolbarNum(numToolbarSectionRow, Setting.ToolbarSectionRow);
            SetToolbarNum(numToolbarSectionOrder, Setting.ToolbarSectionOrder);
            SetToolbarNum(numToolbarDecalRow, Setting.ToolbarDecalRow);
            SetToolbarNum(numToolbarDecalOrder, Setting.ToolbarDecalOrder);
            SetToolbarNum(numToolbarPrimitiveRow, Setting.ToolbarPrimitiveRow);
            SetToolbarNum(numToolbarPrimitiveOrder, Setting.ToolbarPrimitiveOrder);
            SetToolbarNum(numToolbarSelectionBoxRow, Setting.ToolbarSelectionBoxRow);
            SetToolbarNum(numToolbarSelectionBoxOrder, Setting.ToolbarSelectionBoxOrder);
            SetToolbarNum(numToolbarZoneRow, Setting.ToolbarZoneRow);
            SetToolbarNum(numToolbarZoneOrder, Setting.ToolbarZoneOrder);
            SetToolbarNum(numToolbarEffectRow, Setting.ToolbarEffectRow);
            SetToolbarNum(numToolbarEffectOrder, Setting.ToolbarEffectOrder);
            SetToolbarNum(numToolbarObserverRow, Setting.ToolbarObserverRow);
            SetToolbarNum(numToolbarObserverOrder, Setting.ToolbarObserverOrder);

            // Frame plane and line visibility flags go straight to check boxes. The label types
            // below are used as raw combo indexes and must be valid positions in the three label
            // combos.
            ckFrameXYPlane.Checked = Setting.FrameIsXYPlaneEnabled;
            ckFrameYZPlane.Checked = Setting.FrameIsYZPlaneEnabled;
            ckFrameZXPlane.Checked = Setting.FrameIsZXPlaneEnabled;
            ckFrameXLine.Checked = Setting.FrameIsXFrameLineEnabled;
            ckFrameYLine.Checked = Setting.FrameIsYFrameLineEnabled;
            ckFrameZLine.Checked = Setting.FrameIsZFrameLineEnabled;
            comboBoxFrameXLabel.SelectedIndex = Setting.FrameXFrameLineLabelType;
            comboBoxFrameYLabel.SelectedIndex = Setting.FrameYFrameLineLabelType;
            comboBoxFrameZLabel.SelectedIndex = Setting.FrameZFrameLineLabelType;
            btnFramePlaneColor.BackColor = Setting.FramePlaneStrokeColor;
            btnFrameLineColor.BackColor = Setting.FrameLineStrokeColor;
            btnFrameLabelColor.BackColor = Setting.FrameLineLabelTextColor;
            // V1.3.22: 보조선 두께/선 패턴 슬롯 복원.
            numFramePlaneThickness.Value = Convert.ToDecimal(Setting.FramePlaneStrokeThickness);
            numFrameLineThickness.Value = Convert.ToDecimal(Setting.FrameLineStrokeThickness);
            cbFramePlaneStrokePattern.SelectedIndex = Setting.FramePlaneStrokePattern;
            cbGridLineStrokePattern.SelectedIndex = Setting.FrameLineStrokePattern;

            checkDebugInfo.Checked = Setting.IsDebugInfoEnabled;
            // These are assigned without Convert because the stored cache sizes convert implicitly
            // to decimal. There is no clamp, so they must fit the up-down ranges.
            numericPermanentCacheSize.Value = Setting.PermanentCacheSize;
            numericTemporaryCacheSize.Value = Setting.TemporaryCacheSize;
            // The rendering limits are converted explicitly, unlike the cache sizes above, and are
            // not clamped either.
            numericRenderingLimitInControl.Value = Convert.ToDecimal(Setting.RenderingLimitInControl);
            numericRenderingLimitPerStep.Value = Convert.ToDecimal(Setting.RenderingLimitPerStep);
            checkAutomaticRenderingLimit.Checked = Setting.IsAutomaticRenderingLimitEnabled;

            btnCommandMessageTextColor.BackColor = Setting.CommandMessageTextColor;

            // G: Note
            btnNoteBoxFillColor.BackColor = Setting.NoteBoxFillColor;
            btnNoteBoxStrokeColor.BackColor = Setting.NoteBoxStrokeColor;
            btnNoteHighlightedBoxFillColor.BackColor = Setting.NoteHighlightedBoxFillColor;
            btnNoteHighlightedBoxStrokeColor.BackColor = Setting.NoteHighlightedBoxStrokeColor;
            btnNoteSelectedBoxStrokeColor.BackColor = Setting.NoteSelectedBoxStrokeColor;
            btnNoteTextColor.BackColor = Setting.NoteTextColor;
            cbNoteTextHorizontalAlignment.SelectedIndex = Setting.NoteTextHorizontalAlignment;
            // V1.3.22: 글씨 크기 슬롯 복원 (Util 공용 헬퍼).
            cbNoteFontSize.SelectedIndex = Util.GetTextSizeIndex(Setting.NoteTextSize);
            btnNoteLineColor.BackColor = Setting.NoteLineStrokeColor;
            cbNoteLineStrokePattern.SelectedIndex = Setting.NoteLineStrokePattern;
            // Line width, arrow size and symbol size appear as plain ToString text in the current
            // culture, so the text boxes show the stored value's full digits rather than a fixed
            // number of decimals.
            txtNoteLineWidth.Text = Setting.NoteLineStrokeThickness.ToString();
            btnNoteArrowColor.BackColor = Setting.NoteArrowColor;
            txtNoteArrowSize.Text = Setting.NoteArrowHeadSize.ToString();
            btnNoteSymbolFillColor.BackColor = Setting.SymbolFillColor;
            btnNoteSymbolStrokeColor.BackColor = Setting.SymbolStrokeColor;
            txtNoteSymbolSize.Text = Setting.SymbolSize.ToString();
            btnNoteSymbolTextColor.BackColor = Setting.SymbolTextColor;
            // V1.3.22: 심볼 글씨 크기 콤보 복원 (Util 공용 헬퍼).
            cbNoteSymbolTextSize.SelectedIndex = Util.GetTextSizeIndex(Setting.SymbolTextSize);

            // K: Measure
            btnMeasureBoxFillColor.BackColor = Setting.MeasureBoxFillColor;
            btnMeasureBoxStrokeColor.BackColor = Setting.MeasureBoxStrokeColor;
            btnMeasureHighlightedBoxFillColor.BackColor = Setting.MeasureHighlightedBoxFillColor;
            btnMeasureHighlightedBoxStrokeColor.BackColor = Setting.MeasureHighlightedBoxStrokeColor;
            btnMeasureSelectedBoxStrokeColor.BackColor = Setting.MeasureSelectedBoxStrokeColor;
            btnMeasureTextColor.BackColor = Setting.MeasureTextColor;
            cbMeasureTextHorizontalAlignment.SelectedIndex = Setting.MeasureTextHorizontalAlignment;
            // V1.3.22: 글씨 크기 슬롯 복원 (Util 공용 헬퍼).
            cbMeasureFontSize.SelectedIndex = Util.GetTextSizeIndex(Setting.MeasureTextSize);
            btnMeasureLineColor.BackColor = Setting.MeasureLineStrokeColor;
            cbMeasureLineStrokePattern.SelectedIndex = Setting.MeasureLineStrokePattern;
            txtMeasureLineWidth.Text = Setting.MeasureLineStrokeThickness.ToString();
            btnMeasureArrowColor.BackColor = Setting.MeasureArrowColor;
            txtMeasureArrowSize.Text = Setting.MeasureArrowHeadSize.ToString();
            // AreaUnit, LengthUnit and AuxiliaryLineType are enums cast to int, so each combo must
            // list its items in the enum's numeric order.
            cbMeasureUnit.SelectedIndex = (int)Setting.AreaUnit;
            // The stored decimal-place count is used directly as the index of
            // cbMeasureDecimalPoint.
            cbMeasureDecimalPoint.SelectedIndex = Setting.DecimalPlace;
            ckMeasureDxDyDz.Checked = Setting.IsAxisDistanceEnabled;
            ckMeasureFrame.Checked = Setting.IsGridCoordinateEnabled;
            ckMeasureType.Checked = Setting.IsTypeEnabled;
            ckMeasureUnit.Checked = Setting.IsUnitEnabled;

            cbMeasureDistanceUnit.SelectedIndex = (int)Setting.LengthUnit;
            
            cbAuxiliaryLineType.SelectedIndex = (int)Setting.AuxiliaryLineType;
            ckMeasureXYZAxisDistanceDecomposed.Checked = Setting.IsXYZAxisDistanceDecomposed;
            numMeasureSnapPlaneSize.Value = Convert.ToDecimal(Setting.MeasureSnapPlaneSize);
            numMeasureSnapPointSize.Value = Convert.ToDecimal(Setting.MeasureSnapPointSize);
            numMeasureSnapCylinderAxisSize.Value = Convert.ToDecimal(Setting.MeasureSnapCylinderAxisSize);

            // S: Section
            // V31 섹션 UI (테두리/면/단면 캡) 복원
            btnSectionBoundaryStrokeColor.BackColor = Setting.SectionBoundaryStrokeColor;
            // The section stroke pattern, manipulator display mode and both cap colour modes are
            // enum casts used as indexes, which relies on each combo's item order matching the
            // enum values.
            cbSectionBoundaryStrokePattern.SelectedIndex = (int)Setting.SectionBoundaryStrokePattern;
            // Boundary and cap stroke thicknesses are shown through ToString in the current
            // culture, like the note and measure widths.
            txtSectionBoundaryStrokeThickness.Text = Setting.SectionBoundaryStrokeThickness.ToString();
            btnSectionDisabledBoundaryStrokeColor.BackColor = Setting.SectionDisabledBoundaryStrokeColor;
            btnSectionDisabledFaceFillColor.BackColor = Setting.SectionDisabledFaceFillColor;
            btnSectionFaceFillColor.BackColor = Setting.SectionFaceFillColor;
            btnSectionHighlightedBoundaryStrokeColor.BackColor = Setting.SectionHighlightedBoundaryStrokeColor;
            cbSectionManipulatorDisplayMode.SelectedIndex = (int)Setting.SectionManipulatorDisplayMode;
            btnSectionSelectedBoundaryStrokeColor.BackColor = Setting.SectionSelectedBoundaryStrokeColor;
            cbCapFill.Checked = Setting.SectionIsCapFillEnabled;
            cbCapStroke.Checked = Setting.SectionIsCapStrokeEnabled;
            btnCapFillColor.BackColor = Setting.SectionCapFillColor;
            cbCapFillColorMode.SelectedIndex = (int)Setting.SectionCapFillColorMode;
            btnCapStrokeColor.BackColor = Setting.SectionCapStrokeColor;
            cbCapStrokeColorMode.SelectedIndex = (int)Setting.SectionCapStrokeColorMode;
            txtCapStrokeThickness.Text = Setting.SectionCapStrokeThickness.ToString();

            ckModelTreePanelVisible.Checked = Setting.ModelTreePanelVisible;
            // Panel positions are raw indexes into their combos; the attribute panel position
            // below follows the same rule.
            cbModelTreePanelPosition.SelectedIndex = Setting.ModelTreePanelPosition;
            // V1.3.20: 트리바 폭 저장값을 읽어 UpDown에 표시.
            // V1.8.0: 저장값 0/미만 → 350 fallback.
            numModelTreePanelWidth.Value = ClampToRange(numModelTreePanelWidth, Setting.ModelTreePanelWidth > 0 ? Setting.ModelTreePanelWidth : 350);
            ckAttributePanelVisible.Checked = Setting.AttributePanelVisible;
            cbAttributePanelPosition.SelectedIndex = Setting.AttributePanelPosition;
            // V1.5.25: 속성바 폭 저장값을 읽어 UpDown에 표시.
            // V1.8.0: 저장값 0/미만 → 350 fallback.
            numAttributePanelWidth.Value = ClampToRange(numAttributePanelWidth, Setting.AttributePanelWidth > 0 ? Setting.AttributePanelWidth : 350);

            // Split directions 0 to 3 pick Top, Bottom, Left or Right. Any other stored number,
            // such as -1 or 4, falls to the default and shows Top, the same as 0, so every path
            // through the switch checks exactly one radio.
            int splitDir = Setting.PanelSplitDirection;
            switch (splitDir)
            {
                case 0: rbSplitTop.Checked = true; break;
                case 1: rbSplitBottom.Checked = true; break;
                case 2: rbSplitLeft.Checked = true; break;
                case 3: rbSplitRight.Checked = true; break;
                default: rbSplitTop.Checked = true; break;
            }

            btnDecalHighlightedBoxFillColor.BackColor = Setting.DecalHighlightedBoxFillColor;
            btnDecalHighlightedBoxStrokeColor.BackColor = Setting.DecalHighlightedBoxStrokeColor;
            btnDecalSelectedBoxStrokeColor.BackColor = Setting.DecalSelectedBoxStrokeColor;
            // The decal rotation step is clamped inline like shininess, so an oversized stored
            // step shows as the control's Maximum and an undersized one as its Minimum.
            numDecalRotationAngleStep.Value = Math.Max(numDecalRotationAngleStep.Minimum, Math.Min(numDecalRotationAngleStep.Maximum, Convert.ToDecimal(Setting.DecalRotationAngleStep)));

            // Q: Pre-Select
            ckPreSelectEnable.Checked = Setting.PreSelectEnable;
            btnPreSelectOutlineColor.BackColor = Setting.PreSelectOutlineColor;
            numPreSelectDelay.Value = Math.Max(numPreSelectDelay.Minimum, Math.Min(numPreSelectDelay.Maximum, Convert.ToDecimal(Setting.PreSelectDelay)));
            // V1.3.22 Step 6: Pre-Select 상한 UpDown 복원.
            numPreSelectLimit.Value = ClampToRange(numPreSelectLimit, Setting.PreSelectLimit);
            ckPreSelectAutoScroll.Checked = Setting.PreSelectAutoScrollEnabled;

            // 모델 트리 동기화 (자동 확장/자동 스크롤/Pre-Select 이름·대상)
            ckModelTreeAutoExpand.Checked = Setting.ModelTreeSelectionAutoExpandEnabled;
            ckModelTreeAutoScroll.Checked = Setting.ModelTreeSelectionAutoScrollEnabled;
            ckPreSelectNodeNameVisible.Checked = Setting.PreSelectNodeNameVisible;
            // This is clamped to 0..2 by hand rather than against the combo's item count: -1 shows
            // as 0 and 5 shows as 2. That requires the combo to hold at least three items.
            cbPreSelectNodeNameTarget.SelectedIndex = Math.Max(0, Math.Min(2, Setting.PreSelectNodeNameTarget));

            // V: Transform Manipulator
            numTMNormalTranslation.Value = Math.Max(numTMNormalTranslation.Minimum, Math.Min(numTMNormalTranslation.Maximum, Convert.ToDecimal(Setting.TransformManipulatorNormalTranslationStep)));
            numTMFineTranslation.Value = Math.Max(numTMFineTranslation.Minimum, Math.Min(numTMFineTranslation.Maximum, Convert.ToDecimal(Setting.TransformManipulatorFineTranslationStep)));
            numTMNormalRotation.Value = Math.Max(numTMNormalRotation.Minimum, Math.Min(numTMNormalRotation.Maximum, Convert.ToDecimal(Setting.TransformManipulatorNormalRotationStepDegree)));
            numTMFineRotation.Value = Math.Max(numTMFineRotation.Minimum, Math.Min(numTMFineRotation.Maximum, Convert.ToDecimal(Setting.TransformManipulatorFineRotationStepDegree)));

            // T: Interference
            btnInterferenceInfoFillColor.BackColor = Setting.InterferenceInfoFillColor;
            btnInterferenceInfoStrokeColor.BackColor = Setting.InterferenceInfoStrokeColor;
            // Both interference stroke thicknesses are clamped the same way, against their own
            // up-down ranges.
            numInterferenceInfoStrokeThickness.Value = Math.Max(numInterferenceInfoStrokeThickness.Minimum, Math.Min(numInterferenceInfoStrokeThickness.Maximum, Convert.ToDecimal(Setting.InterferenceInfoStrokeThickness)));
            btnInterferenceSymbolStrokeColor.BackColor = Setting.InterferenceSymbolStrokeColor;
            numInterferenceSymbolStrokeThickness.Value = Math.Max(numInterferenceSymbolStrokeThickness.Minimum, Math.Min(numInterferenceSymbolStrokeThickness.Maximum, Convert.ToDecimal(Setting.InterferenceSymbolStrokeThickness)));

            // V32.x ViewCube 6면 텍스트 복원.
            txtViewCubeTop.Text = Setting.ViewCubeTopFaceString ?? string.Empty;
            txtViewCubeBottom.Text = Setting.ViewCubeBottomFaceString ?? string.Empty;
            txtViewCubeLeft.Text = Setting.ViewCubeLeftFaceString ?? string.Empty;
            txtViewCubeRight.Text = Setting.ViewCubeRightFaceString ?? string.Empty;
            txtViewCubeFront.Text = Setting.ViewCubeFrontFaceString ?? string.Empty;
            txtViewCubeBack.Text = Setting.ViewCubeBackFaceString ?? string.Empty;

            // U: Zoom Box
            btnZoomBoxFillColor.BackColor = Setting.ZoomBoxFillColor;
            btnZoomBoxStrokeColor.BackColor = Setting.ZoomBoxStrokeColor;
            // The stroke pattern is clamped to indexes 0..2, so a stored pattern past the third
            // item is shown as the third.
            cbZoomBoxStrokePattern.SelectedIndex = Math.Max(0, Math.Min(2, (int)Setting.ZoomBoxStrokePattern));
            numZoomBoxStrokeThickness.Value = Math.Max(numZoomBoxStrokeThickness.Minimum, Math.Min(numZoomBoxStrokeThickness.Maximum, Convert.ToDecimal(Setting.ZoomBoxStrokeThickness)));

            // W: Shortcut Key
            GetShortcutSetting();

            // X: Input 탭 (Preset + 액션 매핑 + 개별 튜닝) — V15+
            // Preset 목록 먼저 채운 뒤 저장된 선택 상태 복원
            BuildInputPresetRows();
            // The preset rows must exist before SelectInputPresetRow looks for a match, which is
            // why BuildInputPresetRows runs first. The lookup key is built from Setting: any
            // preset other than Custom counts as built-in, and a null custom name is passed as an
            // empty string.
            var pendingSelection = new InputPresetRef
            {
                Preset = Setting.InputPreset,
                CustomName = Setting.InputCustomPresetName ?? string.Empty,
                IsBuiltIn = Setting.InputPreset != GalviTec.NET.Data.InputPreset.Custom,
            };
            // SelectInputPresetRow reports through its bool whether a row matched; the fallback
            // sync below runs only when it returns false.
            if (!SelectInputPresetRow(pendingSelection))
            {
                // 저장된 선택을 찾지 못하면 Setting 에서 현재 모드 행으로 폴백
                SyncInputPresetSelection();
            }
            // Button state is refreshed after the selection is settled, whichever of the two paths
            // made it.
            UpdateInputPresetButtonState();

            // Action bindings are loaded before the tuning values. The numeric sensitivities,
            // speeds, boost scales and durations that follow each go through ClampToRange against
            // their own control.
            GetInputBindingSetting();
            numInputOrbitSens.Value = ClampToRange(numInputOrbitSens, Setting.InputOrbitSensitivity);
            numInputPanSens.Value = ClampToRange(numInputPanSens, Setting.InputPanSensitivity);
            numInputZoomSens.Value = ClampToRange(numInputZoomSens, Setting.InputZoomDragSensitivity);
            numInputRollSens.Value = ClampToRange(numInputRollSens, Setting.InputRollSensitivity);
            numInputLookSens.Value = ClampToRange(numInputLookSens, Setting.InputLookSensitivity);
            numInputWalkSpeed.Value = ClampToRange(numInputWalkSpeed, Setting.InputWalkSpeedRatio);
            numInputWalkBoost.Value = ClampToRange(numInputWalkBoost, Setting.InputWalkSpeedBoostScale);
            numInputFlySpeed.Value = ClampToRange(numInputFlySpeed, Setting.InputFlySpeedRatio);
            numInputFlyBoost.Value = ClampToRange(numInputFlyBoost, Setting.InputFlySpeedBoostScale);
            // The wheel-direction flag is the only non-numeric input tuning value restored here.
            ckInputWheelInvert.Checked = Setting.InputWheelDirectionInverted;
            // Click duration, long-press duration and click tolerance keep the units in their
            // setting names: milliseconds for the first two and pixels for the third.
            numInputClickDuration.Value = ClampToRange(numInputClickDuration, Setting.InputClickDurationMs);
            numInputLongPress.Value = ClampToRange(numInputLongPress, Setting.InputLongPressDurationMs);
            numInputClickTolerance.Value = ClampToRange(numInputClickTolerance, Setting.InputClickTolerancePixels);
        }
    }
}

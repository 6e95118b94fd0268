/*
 * Copies the state of the dialog's controls onto Setting, one property at a time, group by group:
 * display, selection, background, snapping, lighting, toolbars, frames, notes, measurement,
 * sections, panels and input. Check boxes give booleans and color buttons give their BackColor.
 * Combo boxes give SelectedIndex, stored raw, cast to an enum, or mapped through Util.GetTextSize
 * or RibbonIndexToTheme, and spinners give decimals converted to float, double or int. Radio
 * groups become small integer codes or position strings. Order matters in two places: toolbar
 * positions are copied into their PrePosition twins before being overwritten, and the attribute
 * panel width is adjusted only after both panel widths are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Dialogs {
    using AreaUnit = GalviTec.NET.Data.AreaUnit;
    using LengthUnit = GalviTec.NET.Data.LengthUnit;
    internal partial class SettingsDialog : Form {
        /// <summary>
        /// Copies every control on the dialog into Setting in one pass, with no range or
        /// consistency checks beyond the few clamps below. A text box whose text does not parse
        /// as a number keeps the previous value.
        /// </summary>
        private void SetSetting() {
            // Each assignment reads one control and writes one Setting property, and nothing is
            // returned. The stored result is simply whatever the controls hold when this runs, so
            // any validation has to happen in the controls themselves or in Setting's setters.
            Setting.EnableBody = ckEnableBody.Checked;
            Setting.EnableFace = ckEnableFace.Checked;
            Setting.EnableNodeLock = ckEnableNodeLock.Checked;
            Setting.EnableEdge = ckEnableEdge.Checked;
            // Color choices are read from each button's BackColor, so the button background is
            // where the picked color lives until this copy.
            Setting.EdgeColor = btnEdgeColor.BackColor;
            Setting.EnableShadow = ckEnableShadow.Checked;
            Setting.EnableSsao = ckEnableSsao.Checked;
            // SelectedIndex is stored as a plain int with no mapping, so the combo's item order
            // must match the codes Setting expects. A combo with nothing selected passes -1
            // through unchanged.
            Setting.Projection = cbProjection.SelectedIndex;
            Setting.CameraMode = cbCameraMode.SelectedIndex;
            Setting.EnableInitialCamera = ckInitialCamera.Checked;
            // The six bounding-box spinners are copied independently, and nothing here checks that
            // each Min is at or below its Max. For example, MinX 10 and MaxX 5 are stored as
            // given.
            Setting.InitialCameraBoundBoxMinX = Convert.ToSingle(numCameraBoundingBoxMinX.Value);
            Setting.InitialCameraBoundBoxMinY = Convert.ToSingle(numCameraBoundingBoxMinY.Value);
            Setting.InitialCameraBoundBoxMinZ = Convert.ToSingle(numCameraBoundingBoxMinZ.Value);
            Setting.InitialCameraBoundBoxMaxX = Convert.ToSingle(numCameraBoundingBoxMaxX.Value);
            Setting.InitialCameraBoundBoxMaxY = Convert.ToSingle(numCameraBoundingBoxMaxY.Value);
            Setting.InitialCameraBoundBoxMaxZ = Convert.ToSingle(numCameraBoundingBoxMaxZ.Value);
            // FOV is written only when both the spinner field and Setting are non-null; otherwise
            // the previous FOV stays.
            if (numCameraInitialFov != null && Setting != null) {
                Setting.FOV = Convert.ToSingle(numCameraInitialFov.Value);
            }
            Setting.SelectionColor = btnSelectionColor.BackColor;
            Setting.SelectionBoxFillColor = btnSelectionBoxFillColor.BackColor;
            Setting.SelectionBoxStrokeColor = btnSelectionBoxStrokeColor.BackColor;
            Setting.EnableSelectionOutline = ckSelectionOutline.Checked;
            Setting.SelectionOutlineColor = btnSelectionOutlineColor.BackColor;
            // This index is copied unchecked into the X-ray selection color override, so item
            // order in comboXRaySelectionColor defines the stored code.
            Setting.OverrideColorModeSelectionColor = comboXRaySelectionColor.SelectedIndex;
            Setting.SelectionObject3DType = cbSelectionObject3DType.SelectedIndex;
            Setting.EnableBoxSelectionFrontObjectOnly = ckBoxSelectionFrontObjectOnly.Checked;
            // The index is narrowed to ushort before the enum cast, so item 2 becomes enum value
            // 2. The combo order must follow the BackgroundModes and BackgroundColorCount
            // numbering.
            Setting.BackgroundMode = (BackgroundModes)(ushort)cbBackgroundMode.SelectedIndex;
            Setting.BackgroundColorCount = (BackgroundColorCount)(ushort)cbBackgroundColorCount.SelectedIndex;
            // All three background colors are always copied, even when the color count selects
            // fewer, so unused colors keep whatever the buttons show.
            Setting.BackgroundColor1 = btnBackgroundColor1.BackColor;
            Setting.BackgroundColor2 = btnBackgroundColor2.BackColor;
            Setting.BackgroundColor3 = btnBackgroundColor3.BackColor;
            // Unlike the numeric spinners, these text boxes are parsed under the current culture.
            // Empty or non-numeric text keeps the previous value.
            Setting.GradientPosition1 = float.TryParse(txtGradientPosition1.Text, out float gp1) ? gp1 : Setting.GradientPosition1;
            Setting.GradientPosition2 = float.TryParse(txtGradientPosition2.Text, out float gp2) ? gp2 : Setting.GradientPosition2;
            Setting.GradientPosition3 = float.TryParse(txtGradientPosition3.Text, out float gp3) ? gp3 : Setting.GradientPosition3;
            Setting.GradientVectorX = float.TryParse(txtGradientVectorX.Text, out float gvx) ? gvx : Setting.GradientVectorX;
            Setting.GradientVectorY = float.TryParse(txtGradientVectorY.Text, out float gvy) ? gvy : Setting.GradientVectorY;
            // These snap sizes are separate from the measurement snap sizes written further down,
            // which come from their own spinners.
            Setting.SnapPlaneSize = Convert.ToSingle(numSnapPlaneSize.Value);
            Setting.SnapPointSize = Convert.ToSingle(numSnapPointSize.Value);
            Setting.SnapCylinderAxisSize = Convert.ToSingle(numSnapCylinderAxisSize.Value);
            Setting.SnapColor = btnSnapColor.BackColor;
            Setting.SnapHighlightColor = btnSnapHighlightColor.BackColor;
            Setting.SelectionBoxDefaultFillColor = btnSelectionBoxDefaultFillColor.BackColor;
            Setting.SelectionBoxDefaultStrokeColor = btnSelectionBoxDefaultStrokeColor.BackColor;
            Setting.SelectionBoxHighlightedFillColor = btnSelectionBoxHighlightedFillColor.BackColor;
            Setting.SelectionBoxHighlightedStrokeColor = btnSelectionBoxHighlightedStrokeColor.BackColor;
            Setting.SelectionBoxSelectedFillColor = btnSelectionBoxSelectedFillColor.BackColor;
            Setting.SelectionBoxSelectedStrokeColor = btnSelectionBoxSelectedStrokeColor.BackColor;
            Setting.SelectionBoxTextColor = btnSelectionBoxTextColor.BackColor;
            // Unlike most combos, the text-size index is not stored directly: Util.GetTextSize
            // converts it into the stored size, and the same conversion is used for the view cube,
            // note, symbol and measure text sizes.
            Setting.SelectionBoxTextSize = Util.GetTextSize(cbSelectionBoxTextSize.SelectedIndex);
            // This enum cast has no clamp, so an unselected combo gives StrokePattern value -1.
            // The zoom box pattern below is the one that clamps -1 to 0.
            Setting.SelectionBoxStrokePattern = (StrokePattern)cbSelectionBoxStrokePattern.SelectedIndex;
            Setting.SelectionBoxStrokeThickness = Convert.ToSingle(numSelectionBoxStrokeThickness.Value);
            Setting.ZoneFaceColor = btnZoneFaceColor.BackColor;
            Setting.ZoneLineColor = btnZoneLineColor.BackColor;
            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties going to even,
            // so 2.5 becomes 2 and 3.5 becomes 4. The (int) casts used for toolbar rows and cache
            // sizes truncate instead.
            Setting.ZoneFaceOpacity = Convert.ToInt32(numZoneFaceOpacity.Value);
            Setting.ObserverShowFigure = ckObserverShowFigure.Checked;
            Setting.ObserverFigureColor = btnObserverFigureColor.BackColor;
            Setting.ObserverRingColor = btnObserverRingColor.BackColor;
            Setting.ObserverNoseColor = btnObserverNoseColor.BackColor;
            Setting.ObserverVisibleColor = btnObserverVisibleColor.BackColor;
            Setting.ObserverHiddenColor = btnObserverHiddenColor.BackColor;
            // Observer dimensions are stored as double, the decimal spinner value cast directly.
            // The names mark them as millimetres and degrees, and no unit conversion happens here.
            Setting.ObserverFigureSizeMm = (double)numObserverFigureSize.Value;
            Setting.ObserverAngularStepDeg = (double)numObserverAngularStep.Value;
            Setting.ObserverMaxDistanceMm = (double)numObserverMaxDistance.Value;
            Setting.ObserverEyeHeightMm = (double)numObserverEyeHeight.Value;
            Setting.EnableAnimation = ckEnableAnimation.Checked;
            Setting.EnableAutoFit = ckEnableAutoFit.Checked;
            Setting.ViewToolbarEnable = ckViewToolbarEnable.Checked;
            Setting.CommandMessageTextColor = btnCommandMessageTextColor.BackColor;
            Setting.EnableEnvironmentMap = ckEnvironmentLight.Checked;
            // The light direction fields behave differently from the other text boxes: empty or
            // non-numeric text stores 0 instead of keeping the previous value. If all three fail
            // to parse, the direction becomes (0, 0, 0).
            Setting.LightDirectionX = float.TryParse(txtLightDirX.Text, out float lx) ? lx : 0f;
            Setting.LightDirectionY = float.TryParse(txtLightDirY.Text, out float ly) ? ly : 0f;
            Setting.LightDirectionZ = float.TryParse(txtLightDirZ.Text, out float lz) ? lz : 0f;
            Setting.AmbientColor = btnAmbientColor.BackColor;
            Setting.LightColor = btnLightColor.BackColor;
            Setting.Shininess = Convert.ToSingle(numShininess.Value);
            Setting.SpecularIntensity = Convert.ToSingle(numSpecularIntensity.Value);
            Setting.RenderScale = Convert.ToSingle(numRenderScale.Value);
            // The fallback font list always starts as a fresh copy of
            // ViewManager.DefaultFallbackFontFamilies. At most one user-chosen family is added to
            // it.
            List<string> list = new List<string>(Manager.ViewManager.DefaultFallbackFontFamilies);
            // Index 0 is treated as "no extra family", so only a later item is appended. It is
            // also skipped if the defaults already contain it. For example, defaults [A, B] with
            // "C" selected give [A, B, C]; with "B" selected they stay [A, B].
            if (cbFallbackFontFamilies.SelectedIndex > 0 && !list.Contains(cbFallbackFontFamilies.Text))
                list.Add(cbFallbackFontFamilies.Text);
            // The list is replaced only when it is missing or differs in content or order
            // (SequenceEqual compares element by element). An equal list leaves the existing
            // instance in place.
            if (Setting.FallbackFontFamilies == null || !Setting.FallbackFontFamilies.SequenceEqual<string>(list))
                Setting.FallbackFontFamilies = list;
            Setting.ModelingControlVisible = ckModelingControl.Checked;
            // Small maps to 0 and large to 2. Any other state, including neither button checked,
            // maps to 1.
            Setting.ModelingControlSize = rbMcSizeSmall.Checked ? 0 : rbMcSizeLarge.Checked ? 2 : 1;
            // Positions 0 to 7 follow the radio order top-left, top-center, top-right,
            // bottom-left, bottom-center, bottom-right, left side, right side. If no button is
            // checked, ModelingControlPosition keeps its previous value, because there is no final
            // else.
            if (rbMcPosTL.Checked) Setting.ModelingControlPosition = 0;
            else if (rbMcPosTC.Checked) Setting.ModelingControlPosition = 1;
            else if (rbMcPosTR.Checked) Setting.ModelingControlPosition = 2;
            else if (rbMcPosBL.Checked) Setting.ModelingControlPosition = 3;
            else if (rbMcPosBC.Checked) Setting.ModelingControlPosition = 4;
            else if (rbMcPosBR.Checked) Setting.ModelingControlPosition = 5;
            else if (rbMcPosLS.Checked) Setting.ModelingControlPosition = 6;
            else if (rbMcPosRS.Checked) Setting.ModelingControlPosition = 7;
            // Vertical gives 1; anything else, including neither orientation checked, gives 0.
            Setting.ModelingControlOrientation = rbMcOrientV.Checked ? 1 : 0;
            // Black is 0 and white is 2; any other state gives 1. The background color on the
            // next-but-one line uses the same codes.
            Setting.ModelingControlColor = rbMcColorBlack.Checked ? 0 : rbMcColorWhite.Checked ? 2 : 1;
            // Transparent is 0 and semi is 1; any other state gives 2, so an unchecked group falls
            // to the last code here rather than the middle one.
            Setting.ModelingControlBackground = rbMcBgTransparent.Checked ? 0 : rbMcBgSemi.Checked ? 1 : 2;
            Setting.ModelingControlBackgroundColor = rbMcBgColorBlack.Checked ? 0 : rbMcBgColorWhite.Checked ? 2 : 1;
            // Zoom ratio is copied as-is from the spinner, and its allowed range is whatever
            // numZoomRatio permits.
            Setting.ZoomRatio = Convert.ToSingle(numZoomRatio.Value);
            Setting.ViewCubeFillColor = btnViewCubeFillColor.BackColor;
            Setting.ViewCubeStrokeColor = btnViewCubeStrokeColor.BackColor;
            Setting.ViewCubeHighlightedFillColor = btnViewCubeHighlightedFillColor.BackColor;
            Setting.ViewCubeHighlightedStrokeColor = btnViewCubeHighlightedStrokeColor.BackColor;
            // The view cube text color comes from the button named for the font color; only the
            // Setting property name differs.
            Setting.ViewCubeTextColor = btnViewCubeFontColor.BackColor;
            Setting.ViewCubeTextSize = Util.GetTextSize(cbViewCubeFontSize.SelectedIndex);
            Setting.ViewCubeEnable = ckViewCubeEnable.Checked;
            Setting.RibbonMode = ckRibbonMode.Checked;
            // The theme combo is consulted only in ribbon mode. With ribbon mode off, the stored
            // theme is reset to "Light" whatever the combo shows.
            Setting.RibbonTheme = ckRibbonMode.Checked ? RibbonIndexToTheme(cbRibbonTheme.SelectedIndex) : "Light";
            // Animation and Simulation get visibility and position below, but no row or order
            // values are read for them here.
            Setting.ToolbarHome = ckToolbarHome.Checked;
            Setting.ToolbarSnapShot = ckToolbarSnapshot.Checked;
            Setting.ToolbarNote = ckToolbarNote.Checked;
            Setting.ToolbarMeasure = ckToolbarMeasure.Checked;
            Setting.ToolbarSection = ckToolbarSection.Checked;
            Setting.ToolbarDecal = ckToolbarDecal.Checked;
            Setting.ToolbarAnimation = ckToolbarAnimation.Checked;
            Setting.ToolbarSimulation = ckToolbarSimulation.Checked;
            Setting.ToolbarPrimitive = ckToolbarPrimitive.Checked;
            Setting.ToolbarSelectionBox = ckToolbarSelectionBox.Checked;
            Setting.ToolbarZone = ckToolbarZone.Checked;
            Setting.ToolbarEffect = ckToolbarEffect.Checked;
            Setting.ToolbarObserver = ckToolbarObserver.Checked;
            // (int) on a decimal drops the fraction toward zero, so 2.9 becomes 2. Spinners with
            // no decimal places hold whole numbers anyway.
            Setting.ToolbarHomeRow = (int)numToolbarHomeRow.Value;
            Setting.ToolbarHomeOrder = (int)numToolbarHomeOrder.Value;
            Setting.ToolbarSnapShotRow = (int)numToolbarSnapshotRow.Value;
            Setting.ToolbarSnapShotOrder = (int)numToolbarSnapshotOrder.Value;
            Setting.ToolbarNoteRow = (int)numToolbarNoteRow.Value;
            Setting.ToolbarNoteOrder = (int)numToolbarNoteOrder.Value;
            Setting.ToolbarMeasureRow = (int)numToolbarMeasureRow.Value;
            Setting.ToolbarMeasureOrder = (int)numToolbarMeasureOrder.Value;
            Setting.ToolbarSectionRow = (int)numToolbarSectionRow.Value;
            Setting.ToolbarSectionOrder = (int)numToolbarSectionOrder.Value;
            Setting.ToolbarDecalRow = (int)numToolbarDecalRow.Value;
            Setting.ToolbarDecalOrder = (int)numToolbarDecalOrder.Value;
            Setting.ToolbarPrimitiveRow = (int)numToolbarPrimitiveRow.Value;
            Setting.ToolbarPrimitiveOrder = (int)numToolbarPrimitiveOrder.Value;
            Setting.ToolbarSelectionBoxRow = (int)numToolbarSelectionBoxRow.Value;
            Setting.ToolbarSelectionBoxOrder = (int)numToolbarSelectionBoxOrder.Value;
            Setting.ToolbarZoneRow = (int)numToolbarZoneRow.Value;
            Setting.ToolbarZoneOrder = (int)numToolbarZoneOrder.Value;
            Setting.ToolbarEffectRow = (int)numToolbarEffectRow.Value;
            Setting.ToolbarEffectOrder = (int)numToolbarEffectOrder.Value;
            Setting.ToolbarObserverRow = (int)numToolbarObserverRow.Value;
            Setting.ToolbarObserverOrder = (int)numToolbarObserverOrder.Value;
            // These PrePosition copies must run before the position radios are read. They capture
            // the position held before this call, for example "Left", while the blocks below may
            // change the current one to "Top". Moving them later would make each PrePosition equal
            // the new value.
            Setting.ToolbarHomePrePosition = Setting.ToolbarHomePosition;
            Setting.ToolbarSnapShotPrePosition = Setting.ToolbarSnapShotPosition;
            Setting.ToolbarNotePrePosition = Setting.ToolbarNotePosition;
            Setting.ToolbarMeasurePrePosition = Setting.ToolbarMeasurePosition;
            Setting.ToolbarSectionPrePosition = Setting.ToolbarSectionPosition;
            Setting.ToolbarDecalPrePosition = Setting.ToolbarDecalPosition;
            Setting.ToolbarAnimationPrePosition = Setting.ToolbarAnimationPosition;
            Setting.ToolbarSimulationPrePosition = Setting.ToolbarSimulationPosition;
            Setting.ToolbarPrimitivePrePosition = Setting.ToolbarPrimitivePosition;
            Setting.ToolbarSelectionBoxPrePosition = Setting.ToolbarSelectionBoxPosition;
            Setting.ToolbarZonePrePosition = Setting.ToolbarZonePosition;
            Setting.ToolbarEffectPrePosition = Setting.ToolbarEffectPosition;
            Setting.ToolbarObserverPrePosition = Setting.ToolbarObserverPosition;
            // Each toolbar position is resolved the same way: Top wins, then Left, and any other
            // state, including no radio checked, becomes "Right".
            if (rbToolbarHomeTop.Checked) Setting.ToolbarHomePosition = "Top";
            else if (rbToolbarHomeLeft.Checked) Setting.ToolbarHomePosition = "Left";
            else Setting.ToolbarHomePosition = "Right";
            if (rbToolbarSnapshotTop.Checked) Setting.ToolbarSnapShotPosition = "Top";
            else if (rbToolbarSnapshotLeft.Checked) Setting.ToolbarSnapShotPosition = "Left";
            else Setting.ToolbarSnapShotPosition = "Right";
            if (rbToolbarNoteTop.Checked) Setting.ToolbarNotePosition = "Top";
            else if (rbToolbarNoteLeft.Checked) Setting.ToolbarNotePosition = "Left";
            else Setting.ToolbarNotePosition = "Right";
            if (rbToolbarMeasureTop.Checked) Setting.ToolbarMeasurePosition = "Top";
            else if (rbToolbarMeasureLeft.Checked) Setting.ToolbarMeasurePosition = "Left";
            else Setting.ToolbarMeasurePosition = "Right";
            if (rbToolbarSectionTop.Checked) Setting.ToolbarSectionPosition = "Top";
            else if (rbToolbarSectionLeft.Checked) Setting.ToolbarSectionPosition = "Left";
            else Setting.ToolbarSectionPosition = "Right";
            if (rbToolbarDecalTop.Checked) Setting.ToolbarDecalPosition = "Top";
            else if (rbToolbarDecalLeft.Checked) Setting.ToolbarDecalPosition = "Left";
            else Setting.ToolbarDecalPosition = "Right";
            if (rbToolbarAnimationTop.Checked) Setting.ToolbarAnimationPosition = "Top";
            else if (rbToolbarAnimationLeft.Checked) Setting.ToolbarAnimationPosition = "Left";
            else Setting.ToolbarAnimationPosition = "Right";
            if (rbToolbarSimulationTop.Checked) Setting.ToolbarSimulationPosition = "Top";
            else if (rbToolbarSimulationLeft.Checked) Setting.ToolbarSimulationPosition = "Left";
            else Setting.ToolbarSimulationPosition = "Right";
            if (rbToolbarPrimitiveTop.Checked) Setting.ToolbarPrimitivePosition = "Top";
            else if (rbToolbarPrimitiveLeft.Checked) Setting.ToolbarPrimitivePosition = "Left";
            else Setting.ToolbarPrimitivePosition = "Right";
            if (rbToolbarSelectionBoxTop.Checked) Setting.ToolbarSelectionBoxPosition = "Top";
            else if (rbToolbarSelectionBoxLeft.Checked) Setting.ToolbarSelectionBoxPosition = "Left";
            else Setting.ToolbarSelectionBoxPosition = "Right";
            if (rbToolbarZoneTop.Checked) Setting.ToolbarZonePosition = "Top";
            else if (rbToolbarZoneLeft.Checked) Setting.ToolbarZonePosition = "Left";
            else Setting.ToolbarZonePosition = "Right";
            if (rbToolbarEffectTop.Checked) Setting.ToolbarEffectPosition = "Top";
            else if (rbToolbarEffectLeft.Checked) Setting.ToolbarEffectPosition = "Left";
            else Setting.ToolbarEffectPosition = "Right";
            if (rbToolbarObserverTop.Checked) Setting.ToolbarObserverPosition = "Top";
            else if (rbToolbarObserverLeft.Checked) Setting.ToolbarObserverPosition = "Left";
            else Setting.ToolbarObserverPosition = "Right";
            Setting.FrameIsXYPlaneEnabled = ckFrameXYPlane.Checked;
            Setting.FrameIsYZPlaneEnabled = ckFrameYZPlane.Checked;
            Setting.FrameIsZXPlaneEnabled = ckFrameZXPlane.Checked;
            Setting.FrameIsXFrameLineEnabled = ckFrameXLine.Checked;
            Setting.FrameIsYFrameLineEnabled = ckFrameYLine.Checked;
            Setting.FrameIsZFrameLineEnabled = ckFrameZLine.Checked;
            // Label types are raw combo indexes, one per axis, with the same item-order dependency
            // as the other unmapped combos.
            Setting.FrameXFrameLineLabelType = comboBoxFrameXLabel.SelectedIndex;
            Setting.FrameYFrameLineLabelType = comboBoxFrameYLabel.SelectedIndex;
            Setting.FrameZFrameLineLabelType = comboBoxFrameZLabel.SelectedIndex;
            Setting.FrameLineStrokeColor = btnFrameLineColor.BackColor;
            // Frame thicknesses use a direct (float) cast of the decimal, which gives the same
            // value as the Convert.ToSingle calls used elsewhere.
            Setting.FrameLineStrokeThickness = (float)numFrameLineThickness.Value;
            Setting.FramePlaneStrokeColor = btnFramePlaneColor.BackColor;
            Setting.FramePlaneStrokeThickness = (float)numFramePlaneThickness.Value;
            Setting.FrameLineLabelTextColor = btnFrameLabelColor.BackColor;
            Setting.FramePlaneStrokePattern = cbFramePlaneStrokePattern.SelectedIndex;
            // The frame line pattern is read from the combo named for grid lines; the frame plane
            // pattern on the previous line has its own combo.
            Setting.FrameLineStrokePattern = cbGridLineStrokePattern.SelectedIndex;
            Setting.IsDebugInfoEnabled = checkDebugInfo.Checked;
            // Cache sizes and rendering limits are truncated to int and stored without checking
            // them against each other. A permanent cache larger than the temporary one, for
            // example, is kept as entered.
            Setting.PermanentCacheSize = (int)numericPermanentCacheSize.Value;
            Setting.TemporaryCacheSize = (int)numericTemporaryCacheSize.Value;
            Setting.RenderingLimitInControl = (int)numericRenderingLimitInControl.Value;
            Setting.RenderingLimitPerStep = (int)numericRenderingLimitPerStep.Value;
            // The automatic rendering-limit flag is stored next to the two manual limits, which
            // are written regardless of whether it is checked.
            Setting.IsAutomaticRenderingLimitEnabled = checkAutomaticRenderingLimit.Checked;
            Setting.NoteBoxFillColor = btnNoteBoxFillColor.BackColor;
            Setting.NoteBoxStrokeColor = btnNoteBoxStrokeColor.BackColor;
            Setting.NoteHighlightedBoxFillColor = btnNoteHighlightedBoxFillColor.BackColor;
            Setting.NoteHighlightedBoxStrokeColor = btnNoteHighlightedBoxStrokeColor.BackColor;
            Setting.NoteSelectedBoxStrokeColor = btnNoteSelectedBoxStrokeColor.BackColor;
            Setting.NoteTextColor = btnNoteTextColor.BackColor;
            // Alignment is a raw combo index; the measure alignment below is read the same way
            // from its own combo.
            Setting.NoteTextHorizontalAlignment = cbNoteTextHorizontalAlignment.SelectedIndex;
            Setting.NoteTextSize = Util.GetTextSize(cbNoteFontSize.SelectedIndex);
            Setting.NoteLineStrokeColor = btnNoteLineColor.BackColor;
            Setting.NoteLineStrokePattern = cbNoteLineStrokePattern.SelectedIndex;
            // Same text parsing as the gradient fields: culture-dependent, and non-numeric input
            // keeps the previous value.
            Setting.NoteLineStrokeThickness = float.TryParse(txtNoteLineWidth.Text, out float nlw) ? nlw : Setting.NoteLineStrokeThickness;
            Setting.NoteArrowColor = btnNoteArrowColor.BackColor;
            // float.TryParse without a culture argument follows the current culture's separators.
            // Under a culture with a comma decimal separator "1,5" is 1.5, while under en-US the
            // comma is accepted as a group separator and "1,5" parses as 15.
            Setting.NoteArrowHeadSize = float.TryParse(txtNoteArrowSize.Text, out float nas) ? nas : Setting.NoteArrowHeadSize;
            Setting.SymbolFillColor = btnNoteSymbolFillColor.BackColor;
            Setting.SymbolStrokeColor = btnNoteSymbolStrokeColor.BackColor;
            Setting.SymbolSize = float.TryParse(txtNoteSymbolSize.Text, out float nss) ? nss : Setting.SymbolSize;
            Setting.SymbolTextColor = btnNoteSymbolTextColor.BackColor;
            // Symbol text size goes through Util.GetTextSize like the other font-size combos.
            Setting.SymbolTextSize = Util.GetTextSize(cbNoteSymbolTextSize.SelectedIndex);
            Setting.MeasureBoxFillColor = btnMeasureBoxFillColor.BackColor;
            Setting.MeasureBoxStrokeColor = btnMeasureBoxStrokeColor.BackColor;
            Setting.MeasureHighlightedBoxFillColor = btnMeasureHighlightedBoxFillColor.BackColor;
            Setting.MeasureHighlightedBoxStrokeColor = btnMeasureHighlightedBoxStrokeColor.BackColor;
            Setting.MeasureSelectedBoxStrokeColor = btnMeasureSelectedBoxStrokeColor.BackColor;
            Setting.MeasureTextColor = btnMeasureTextColor.BackColor;
            Setting.MeasureTextHorizontalAlignment = cbMeasureTextHorizontalAlignment.SelectedIndex;
            Setting.MeasureTextSize = Util.GetTextSize(cbMeasureFontSize.SelectedIndex);
            Setting.MeasureLineStrokeColor = btnMeasureLineColor.BackColor;
            Setting.MeasureLineStrokePattern = cbMeasureLineStrokePattern.SelectedIndex;
            Setting.MeasureLineStrokeThickness = float.TryParse(txtMeasureLineWidth.Text, out float mlw) ? mlw : Setting.MeasureLineStrokeThickness;
            Setting.MeasureArrowColor = btnMeasureArrowColor.BackColor;
            Setting.MeasureArrowHeadSize = float.TryParse(txtMeasureArrowSize.Text, out float mas) ? mas : Setting.MeasureArrowHeadSize;
            // AreaUnit and LengthUnit resolve to the GalviTec.NET.Data types through the using
            // aliases at the top. The combo index is cast directly, so item order must match each
            // enum's numbering.
            Setting.AreaUnit = (AreaUnit)cbMeasureUnit.SelectedIndex;
            Setting.DecimalPlace = cbMeasureDecimalPoint.SelectedIndex;
            Setting.IsAxisDistanceEnabled = ckMeasureDxDyDz.Checked;
            Setting.IsGridCoordinateEnabled = ckMeasureFrame.Checked;
            Setting.IsTypeEnabled = ckMeasureType.Checked;
            Setting.IsUnitEnabled = ckMeasureUnit.Checked;
            Setting.LengthUnit = (LengthUnit)cbMeasureDistanceUnit.SelectedIndex;
            // The auxiliary line type is another direct enum cast of SelectedIndex with no clamp.
            Setting.AuxiliaryLineType = (MeasureAuxiliaryLineType)cbAuxiliaryLineType.SelectedIndex;
            Setting.IsXYZAxisDistanceDecomposed = ckMeasureXYZAxisDistanceDecomposed.Checked;
            // The measurement snap sizes are stored separately from the general snap sizes, so the
            // two sets can differ.
            Setting.MeasureSnapPlaneSize = Convert.ToSingle(numMeasureSnapPlaneSize.Value);
            Setting.MeasureSnapPointSize = Convert.ToSingle(numMeasureSnapPointSize.Value);
            Setting.MeasureSnapCylinderAxisSize = Convert.ToSingle(numMeasureSnapCylinderAxisSize.Value);
            Setting.SectionBoundaryStrokeColor = btnSectionBoundaryStrokeColor.BackColor;
            Setting.SectionBoundaryStrokePattern = (StrokePattern)cbSectionBoundaryStrokePattern.SelectedIndex;
            // Same culture-dependent text parsing, which keeps the previous value on non-numeric
            // input.
            Setting.SectionBoundaryStrokeThickness = float.TryParse(txtSectionBoundaryStrokeThickness.Text, out float sbt) ? sbt : Setting.SectionBoundaryStrokeThickness;
            Setting.SectionDisabledBoundaryStrokeColor = btnSectionDisabledBoundaryStrokeColor.BackColor;
            Setting.SectionDisabledFaceFillColor = btnSectionDisabledFaceFillColor.BackColor;
            Setting.SectionFaceFillColor = btnSectionFaceFillColor.BackColor;
            Setting.SectionHighlightedBoundaryStrokeColor = btnSectionHighlightedBoundaryStrokeColor.BackColor;
            // The section enums come from the Markup namespace and are cast straight from
            // SelectedIndex, so each combo's item order must follow that enum's numbering.
            Setting.SectionManipulatorDisplayMode = (Markup.SectionManipulatorDisplayMode)cbSectionManipulatorDisplayMode.SelectedIndex;
            Setting.SectionSelectedBoundaryStrokeColor = btnSectionSelectedBoundaryStrokeColor.BackColor;
            // Cap fill and cap stroke are switched on independently. Their colors and color modes
            // are written even when the matching switch is off.
            Setting.SectionIsCapFillEnabled = cbCapFill.Checked;
            Setting.SectionIsCapStrokeEnabled = cbCapStroke.Checked;
            Setting.SectionCapFillColor = btnCapFillColor.BackColor;
            Setting.SectionCapFillColorMode = (Markup.SectionCapColorMode)cbCapFillColorMode.SelectedIndex;
            Setting.SectionCapStrokeColor = btnCapStrokeColor.BackColor;
            Setting.SectionCapStrokeColorMode = (Markup.SectionCapColorMode)cbCapStrokeColorMode.SelectedIndex;
            // Same culture-dependent text parsing, which keeps the previous value on non-numeric
            // input.
            Setting.SectionCapStrokeThickness = float.TryParse(txtCapStrokeThickness.Text, out float cst) ? cst : Setting.SectionCapStrokeThickness;
            Setting.ModelTreePanelVisible = ckModelTreePanelVisible.Checked;
            Setting.ModelTreePanelPosition = cbModelTreePanelPosition.SelectedIndex;
            // Panel widths use Convert.ToInt32, which rounds ties to even as noted for zone
            // opacity.
            Setting.ModelTreePanelWidth = Convert.ToInt32(numModelTreePanelWidth.Value);
            Setting.AttributePanelVisible = ckAttributePanelVisible.Checked;
            Setting.AttributePanelPosition = cbAttributePanelPosition.SelectedIndex;
            Setting.AttributePanelWidth = Convert.ToInt32(numAttributePanelWidth.Value);
            // This runs only after both positions and widths are read. When the two panels share a
            // position, the attribute width is overwritten with the model tree width. For example,
            // tree 300 and attribute 250, both at position 0, store 300 for both.
            if (Setting.ModelTreePanelPosition == Setting.AttributePanelPosition)
                Setting.AttributePanelWidth = Setting.ModelTreePanelWidth;
            // Bottom gives 1, left 2 and right 3; any other state, including the remaining radio
            // or none checked, gives 0.
            if (rbSplitBottom.Checked) Setting.PanelSplitDirection = 1;
            else if (rbSplitLeft.Checked) Setting.PanelSplitDirection = 2;
            else if (rbSplitRight.Checked) Setting.PanelSplitDirection = 3;
            else Setting.PanelSplitDirection = 0;
            Setting.DecalHighlightedBoxFillColor = btnDecalHighlightedBoxFillColor.BackColor;
            Setting.DecalHighlightedBoxStrokeColor = btnDecalHighlightedBoxStrokeColor.BackColor;
            Setting.DecalSelectedBoxStrokeColor = btnDecalSelectedBoxStrokeColor.BackColor;
            Setting.DecalRotationAngleStep = Convert.ToSingle(numDecalRotationAngleStep.Value);
            Setting.PreSelectEnable = ckPreSelectEnable.Checked;
            Setting.PreSelectOutlineColor = btnPreSelectOutlineColor.BackColor;
            // Delay is stored as a float copied from the spinner; the unit is whatever the
            // spinner's range is set up for.
            Setting.PreSelectDelay = Convert.ToSingle(numPreSelectDelay.Value);
            Setting.PreSelectLimit = Convert.ToInt32(numPreSelectLimit.Value);
            Setting.PreSelectAutoScrollEnabled = ckPreSelectAutoScroll.Checked;
            Setting.ModelTreeSelectionAutoExpandEnabled = ckModelTreeAutoExpand.Checked;
            Setting.ModelTreeSelectionAutoScrollEnabled = ckModelTreeAutoScroll.Checked;
            Setting.PreSelectNodeNameVisible = ckPreSelectNodeNameVisible.Checked;
            // One of the clamps: an unselected combo (-1) is stored as 0, so the target is always
            // a valid index for a combo that has items.
            Setting.PreSelectNodeNameTarget = cbPreSelectNodeNameTarget.SelectedIndex < 0 ? 0 : cbPreSelectNodeNameTarget.SelectedIndex;
            // The normal and fine steps are separate values for translation and for rotation.
            // Nothing here requires the fine step to be smaller than the normal one.
            Setting.TransformManipulatorNormalTranslationStep = Convert.ToSingle(numTMNormalTranslation.Value);
            Setting.TransformManipulatorFineTranslationStep = Convert.ToSingle(numTMFineTranslation.Value);
            Setting.TransformManipulatorNormalRotationStepDegree = Convert.ToSingle(numTMNormalRotation.Value);
            Setting.TransformManipulatorFineRotationStepDegree = Convert.ToSingle(numTMFineRotation.Value);
            Setting.InterferenceInfoFillColor = btnInterferenceInfoFillColor.BackColor;
            Setting.InterferenceInfoStrokeColor = btnInterferenceInfoStrokeColor.BackColor;
            Setting.InterferenceInfoStrokeThickness = Convert.ToSingle(numInterferenceInfoStrokeThickness.Value);
            Setting.InterferenceSymbolStrokeColor = btnInterferenceSymbolStrokeColor.BackColor;
            Setting.InterferenceSymbolStrokeThickness = Convert.ToSingle(numInterferenceSymbolStrokeThickness.Value);
            // The face labels are stored verbatim, so an empty text box stores an empty string
            // with no default put back.
            Setting.ViewCubeTopFaceString = txtViewCubeTop.Text;
            Setting.ViewCubeBottomFaceString = txtViewCubeBottom.Text;
            Setting.ViewCubeLeftFaceString = txtViewCubeLeft.Text;
            Setting.ViewCubeRightFaceString = txtViewCubeRight.Text;
            Setting.ViewCubeFrontFaceString = txtViewCubeFront.Text;
            Setting.ViewCubeBackFaceString = txtViewCubeBack.Text;
            Setting.ZoomBoxFillColor = btnZoomBoxFillColor.BackColor;
            Setting.ZoomBoxStrokeColor = btnZoomBoxStrokeColor.BackColor;
            // The clamp is applied before the cast, so an unselected pattern combo stores
            // StrokePattern 0 instead of -1.
            Setting.ZoomBoxStrokePattern = (StrokePattern)(cbZoomBoxStrokePattern.SelectedIndex < 0 ? 0 : cbZoomBoxStrokePattern.SelectedIndex);
            Setting.ZoomBoxStrokeThickness = Convert.ToSingle(numZoomBoxStrokeThickness.Value);
            // The preset and its custom name are updated only when GetSelectedPresetRef returns a
            // selection, and then always together. With no selection, both keep their previous
            // values.
            var sel = GetSelectedPresetRef();
            if (sel != null) {
                Setting.InputPreset = sel.Preset;
                Setting.InputCustomPresetName = sel.CustomName;
            }
            Setting.InputOrbitSensitivity = Convert.ToDouble(numInputOrbitSens.Value);
            Setting.InputPanSensitivity = Convert.ToDouble(numInputPanSens.Value);
            Setting.InputZoomDragSensitivity = Convert.ToDouble(numInputZoomSens.Value);
            Setting.InputRollSensitivity = Convert.ToDouble(numInputRollSens.Value);
            Setting.InputLookSensitivity = Convert.ToDouble(numInputLookSens.Value);
            Setting.InputWalkSpeedRatio = Convert.ToDouble(numInputWalkSpeed.Value);
            Setting.InputWalkSpeedBoostScale = Convert.ToDouble(numInputWalkBoost.Value);
            Setting.InputFlySpeedRatio = Convert.ToDouble(numInputFlySpeed.Value);
            Setting.InputFlySpeedBoostScale = Convert.ToDouble(numInputFlyBoost.Value);
            Setting.InputWheelDirectionInverted = ckInputWheelInvert.Checked;
            // Click, long-press and tolerance values are rounded to int with ties to even. Nothing
            // checks that the long-press duration exceeds the click duration.
            Setting.InputClickDurationMs = Convert.ToInt32(numInputClickDuration.Value);
            Setting.InputLongPressDurationMs = Convert.ToInt32(numInputLongPress.Value);
            Setting.InputClickTolerancePixels = Convert.ToInt32(numInputClickTolerance.Value);
        }
    }
}

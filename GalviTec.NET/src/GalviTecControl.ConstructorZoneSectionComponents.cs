/*
 * Builds the control's toolbars, setting each item's image, label, size and click handler and
 * grouping items into toolbars and drop-down menus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using GalviTec.NET.Properties;


namespace GalviTec.NET
{
    public partial class GalviTecControl : UserControl
    {
        #region Constructors

        public GalviTecControl()
        {
            InitializeComponent();
        }

        #endregion
        #region Layout

        /// <summary>
        /// Some items share one click handler: every list button uses toolbarListControl_Click, and
        /// all three zone-delete entries use toolbarZoneDelete_Click.
        /// </summary>
        private void InitializeComponentPart4()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GalviTecControl));

            // Zone
            toolbarZoneDeletePlane.ImageTransparentColor = Color.Magenta;
            toolbarZoneDeletePlane.Name = "toolbarZoneDeletePlane";
            toolbarZoneDeletePlane.Size = new Size(23, 22);
            toolbarZoneDeletePlane.Text = "평면 삭제";
            toolbarZoneDeletePlane.Click += new EventHandler(toolbarZoneDeletePlane_Click);

            toolbarZoneSeparator2.Name = "toolbarZoneSeparator2";
            toolbarZoneSeparator2.Size = new Size(6, 25);

            toolbarZoneUnion.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneUnion.Image = Resources.Zone_Union_16x16;
            toolbarZoneUnion.ImageTransparentColor = Color.Magenta;
            toolbarZoneUnion.Name = "toolbarZoneUnion";
            toolbarZoneUnion.Size = new Size(23, 22);
            toolbarZoneUnion.Text = "합집합";
            toolbarZoneUnion.Click += new EventHandler(toolbarZoneUnion_Click);

            toolbarZoneSubtract.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneSubtract.Image = Resources.Zone_Subtract_16x16;
            toolbarZoneSubtract.ImageTransparentColor = Color.Magenta;
            toolbarZoneSubtract.Name = "toolbarZoneSubtract";
            toolbarZoneSubtract.Size = new Size(23, 22);
            toolbarZoneSubtract.Text = "차집합";
            toolbarZoneSubtract.Click += new EventHandler(toolbarZoneSubtract_Click);

            toolbarZoneIntersect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneIntersect.Image = Resources.Zone_Intersect_16x16;
            toolbarZoneIntersect.ImageTransparentColor = Color.Magenta;
            toolbarZoneIntersect.Name = "toolbarZoneIntersect";
            toolbarZoneIntersect.Size = new Size(23, 22);
            toolbarZoneIntersect.Text = "교집합";
            toolbarZoneIntersect.Click += new EventHandler(toolbarZoneIntersect_Click);

            toolbarZoneDeleteZone.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneDeleteZone.DropDownItems.AddRange(new ToolStripItem[] {
                toolbarZoneDeleteSelected,
                toolbarZoneDeleteHidden,
                toolbarZoneDeleteAll });
            toolbarZoneDeleteZone.Image = Resources.Zone_DeleteZone_16x16;
            toolbarZoneDeleteZone.ImageTransparentColor = Color.Magenta;
            toolbarZoneDeleteZone.Name = "toolbarZoneDeleteZone";
            toolbarZoneDeleteZone.Size = new Size(29, 22);
            toolbarZoneDeleteZone.Text = "공간 삭제";

            toolbarZoneDeleteSelected.Image = Resources.Command_DeleteSelected_16x16;
            toolbarZoneDeleteSelected.Name = "toolbarZoneDeleteSelected";
            toolbarZoneDeleteSelected.Size = new Size(154, 22);
            toolbarZoneDeleteSelected.Text = "선택 공간 삭제";
            toolbarZoneDeleteSelected.Click += new EventHandler(toolbarZoneDelete_Click);

            toolbarZoneDeleteHidden.Image = Resources.Command_Hide_16x16;
            toolbarZoneDeleteHidden.Name = "toolbarZoneDeleteHidden";
            toolbarZoneDeleteHidden.Size = new Size(154, 22);
            toolbarZoneDeleteHidden.Text = "숨긴 공간 삭제";
            toolbarZoneDeleteHidden.Click += new EventHandler(toolbarZoneDelete_Click);

            toolbarZoneDeleteAll.Image = Resources.Command_DeleteAll_16x16;
            toolbarZoneDeleteAll.Name = "toolbarZoneDeleteAll";
            toolbarZoneDeleteAll.Size = new Size(154, 22);
            toolbarZoneDeleteAll.Text = "전체 삭제";
            toolbarZoneDeleteAll.Click += new EventHandler(toolbarZoneDelete_Click);

            toolbarZoneSeparator3.Name = "toolbarZoneSeparator3";
            toolbarZoneSeparator3.Size = new Size(6, 25);

            toolbarZoneShowFaces.Checked = true;
            toolbarZoneShowFaces.CheckState = CheckState.Checked;
            toolbarZoneShowFaces.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneShowFaces.Image = Resources.Zone_ShowFace_16x16;
            toolbarZoneShowFaces.ImageTransparentColor = Color.Magenta;
            toolbarZoneShowFaces.Name = "toolbarZoneShowFaces";
            toolbarZoneShowFaces.Size = new Size(23, 22);
            toolbarZoneShowFaces.Text = "경계면 표시";
            toolbarZoneShowFaces.Click += new EventHandler(toolbarZoneShowFaces_Click);

            toolbarZoneFaceDrag.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneFaceDrag.Image = Resources.Zone_FaceDrag_16x16;
            toolbarZoneFaceDrag.ImageTransparentColor = Color.Magenta;
            toolbarZoneFaceDrag.Name = "toolbarZoneFaceDrag";
            toolbarZoneFaceDrag.Size = new Size(23, 22);
            toolbarZoneFaceDrag.Text = "면 이동";
            toolbarZoneFaceDrag.Click += new EventHandler(toolbarZoneFaceDrag_Click);

            toolbarZoneSeparator4.Name = "toolbarZoneSeparator4";
            toolbarZoneSeparator4.Size = new Size(6, 25);

            toolbarZoneExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneExport.Image = Resources.Zone_Export_16x16;
            toolbarZoneExport.ImageTransparentColor = Color.Magenta;
            toolbarZoneExport.Name = "toolbarZoneExport";
            toolbarZoneExport.Size = new Size(23, 22);
            toolbarZoneExport.Text = "내보내기";
            toolbarZoneExport.Click += new EventHandler(toolbarZoneExport_Click);

            toolbarZoneImport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneImport.Image = Resources.Zone_Import_16x16;
            toolbarZoneImport.ImageTransparentColor = Color.Magenta;
            toolbarZoneImport.Name = "toolbarZoneImport";
            toolbarZoneImport.Size = new Size(23, 22);
            toolbarZoneImport.Text = "가져오기";
            toolbarZoneImport.Click += new EventHandler(toolbarZoneImport_Click);

            toolbarZoneSeparator5.Name = "toolbarZoneSeparator5";
            toolbarZoneSeparator5.Size = new Size(6, 25);

            toolbarZoneAnalyze.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneAnalyze.Image = Resources.Zone_Analyze_16x16;
            toolbarZoneAnalyze.ImageTransparentColor = Color.Magenta;
            toolbarZoneAnalyze.Name = "toolbarZoneAnalyze";
            toolbarZoneAnalyze.Size = new Size(23, 22);
            toolbarZoneAnalyze.Text = "인접성 분석";
            toolbarZoneAnalyze.Click += new EventHandler(toolbarZoneAnalyze_Click);

            toolbarZoneSeparator6.Name = "toolbarZoneSeparator6";
            toolbarZoneSeparator6.Size = new Size(6, 25);

            toolbarZoneUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneUndo.Image = Resources.Command_Undo_16x16;
            toolbarZoneUndo.ImageTransparentColor = Color.Magenta;
            toolbarZoneUndo.Name = "toolbarZoneUndo";
            toolbarZoneUndo.Size = new Size(23, 22);
            toolbarZoneUndo.Text = "되돌리기";
            toolbarZoneUndo.Click += new EventHandler(toolbarZoneUndo_Click);

            toolbarZoneRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarZoneRedo.Image = Resources.Command_Redo_16x16;
            toolbarZoneRedo.ImageTransparentColor = Color.Magenta;
            toolbarZoneRedo.Name = "toolbarZoneRedo";
            toolbarZoneRedo.Size = new Size(23, 22);
            toolbarZoneRedo.Text = "다시 실행";
            toolbarZoneRedo.Click += new EventHandler(toolbarZoneRedo_Click);

            // Effect
            toolbarEffect.Dock = DockStyle.None;
            toolbarEffect.Items.AddRange(new ToolStripItem[] {
                toolbarEffectList,
                toolbarEffectSeparator0,
                toolbarEffectMarker,
                toolbarEffectTextLabel,
                toolbarEffectSeparator1,
                toolbarEffectAtmosphere,
                toolbarEffectHighlight,
                toolbarEffectLine,
                toolbarEffectSeparator2,
                toolbarEffectDelete,
                toolbarEffectDeleteAll });
            toolbarEffect.Location = new Point(3, 225);
            toolbarEffect.Name = "toolbarEffect";
            toolbarEffect.Size = new Size(232, 25);
            toolbarEffect.TabIndex = 10;
            toolbarEffect.Text = "Toolbar Effect";

            toolbarEffectList.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectList.Image = Resources.Effect_List_16x16;
            toolbarEffectList.ImageTransparentColor = Color.Magenta;
            toolbarEffectList.Name = "toolbarEffectList";
            toolbarEffectList.Size = new Size(23, 22);
            toolbarEffectList.Text = "특수 효과 목록";
            toolbarEffectList.Click += new EventHandler(toolbarListControl_Click);

            toolbarEffectSeparator0.Name = "toolbarEffectSeparator0";
            toolbarEffectSeparator0.Size = new Size(6, 25);

            toolbarEffectMarker.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectMarker.Image = Resources.Effect_Marker_16x16;
            toolbarEffectMarker.ImageTransparentColor = Color.Magenta;
            toolbarEffectMarker.Name = "toolbarEffectMarker";
            toolbarEffectMarker.Size = new Size(23, 22);
            toolbarEffectMarker.Text = "마커";
            toolbarEffectMarker.Click += new EventHandler(toolbarEffectMarker_Click);

            toolbarEffectTextLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectTextLabel.Image = Resources.Effect_TextLabel_16x16;
            toolbarEffectTextLabel.ImageTransparentColor = Color.Magenta;
            toolbarEffectTextLabel.Name = "toolbarEffectTextLabel";
            toolbarEffectTextLabel.Size = new Size(23, 22);
            toolbarEffectTextLabel.Text = "텍스트 라벨";
            toolbarEffectTextLabel.Click += new EventHandler(toolbarEffectTextLabel_Click);

            toolbarEffectSeparator1.Name = "toolbarEffectSeparator1";
            toolbarEffectSeparator1.Size = new Size(6, 25);

            toolbarEffectAtmosphere.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectAtmosphere.DropDownItems.AddRange(new ToolStripItem[] {
                toolbarEffectGasCloud,
                toolbarEffectVapor,
                toolbarEffectParticle });
            toolbarEffectAtmosphere.Image = Resources.Effect_Atmosphere_16x16;
            toolbarEffectAtmosphere.ImageTransparentColor = Color.Magenta;
            toolbarEffectAtmosphere.Name = "toolbarEffectAtmosphere";
            toolbarEffectAtmosphere.Size = new Size(29, 22);
            toolbarEffectAtmosphere.Text = "대기 효과";

            toolbarEffectGasCloud.Image = Resources.Effect_GasCloud_16x16;
            toolbarEffectGasCloud.Name = "toolbarEffectGasCloud";
            toolbarEffectGasCloud.Size = new Size(126, 22);
            toolbarEffectGasCloud.Text = "가스 구름";
            toolbarEffectGasCloud.Click += new EventHandler(toolbarEffectGasCloud_Click);

            toolbarEffectVapor.Image = Resources.Effect_Vapor_16x16;
            toolbarEffectVapor.Name = "toolbarEffectVapor";
            toolbarEffectVapor.Size = new Size(126, 22);
            toolbarEffectVapor.Text = "증기";
            toolbarEffectVapor.Click += new EventHandler(toolbarEffectVapor_Click);

            toolbarEffectParticle.Image = Resources.Effect_Particle_16x16;
            toolbarEffectParticle.Name = "toolbarEffectParticle";
            toolbarEffectParticle.Size = new Size(126, 22);
            toolbarEffectParticle.Text = "파티클";
            toolbarEffectParticle.Click += new EventHandler(toolbarEffectParticle_Click);

            toolbarEffectHighlight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectHighlight.DropDownItems.AddRange(new ToolStripItem[] {
                toolbarEffectPulseSphere,
                toolbarEffectPulseOutline,
                toolbarEffectGroundRing,
                toolbarEffectSpinner });
            toolbarEffectHighlight.Image = Resources.Effect_Highlight_16x16;
            toolbarEffectHighlight.ImageTransparentColor = Color.Magenta;
            toolbarEffectHighlight.Name = "toolbarEffectHighlight";
            toolbarEffectHighlight.Size = new Size(29, 22);
            toolbarEffectHighlight.Text = "강조";

            toolbarEffectPulseSphere.Image = Resources.Effect_PulseSphere_16x16;
            toolbarEffectPulseSphere.Name = "toolbarEffectPulseSphere";
            toolbarEffectPulseSphere.Size = new Size(138, 22);
            toolbarEffectPulseSphere.Text = "펄스 구";
            toolbarEffectPulseSphere.Click += new EventHandler(toolbarEffectPulseSphere_Click);

            toolbarEffectPulseOutline.Image = Resources.Effect_PulseOutline_16x16;
            toolbarEffectPulseOutline.Name = "toolbarEffectPulseOutline";
            toolbarEffectPulseOutline.Size = new Size(138, 22);
            toolbarEffectPulseOutline.Text = "펄스 외곽선";
            toolbarEffectPulseOutline.Click += new EventHandler(toolbarEffectPulseOutline_Click);

            toolbarEffectGroundRing.Image = Resources.Effect_GroundRing_16x16;
            toolbarEffectGroundRing.Name = "toolbarEffectGroundRing";
            toolbarEffectGroundRing.Size = new Size(138, 22);
            toolbarEffectGroundRing.Text = "그라운드 링";
            toolbarEffectGroundRing.Click += new EventHandler(toolbarEffectGroundRing_Click);

            toolbarEffectSpinner.Image = Resources.Effect_Spinner_16x16;
            toolbarEffectSpinner.Name = "toolbarEffectSpinner";
            toolbarEffectSpinner.Size = new Size(138, 22);
            toolbarEffectSpinner.Text = "스피너";
            toolbarEffectSpinner.Click += new EventHandler(toolbarEffectSpinner_Click);

            toolbarEffectLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectLine.DropDownItems.AddRange(new ToolStripItem[] {
                toolbarEffectDimensionLine,
                toolbarEffectPathLine });
            toolbarEffectLine.Image = Resources.Effect_Line_16x16;
            toolbarEffectLine.ImageTransparentColor = Color.Magenta;
            toolbarEffectLine.Name = "toolbarEffectLine";
            toolbarEffectLine.Size = new Size(29, 22);
            toolbarEffectLine.Text = "선";

            toolbarEffectDimensionLine.Image = Resources.Effect_DimensionLine_16x16;
            toolbarEffectDimensionLine.Name = "toolbarEffectDimensionLine";
            toolbarEffectDimensionLine.Size = new Size(110, 22);
            toolbarEffectDimensionLine.Text = "치수선";
            toolbarEffectDimensionLine.Click += new EventHandler(toolbarEffectDimensionLine_Click);

            toolbarEffectPathLine.Image = Resources.Effect_PathLine_16x16;
            toolbarEffectPathLine.Name = "toolbarEffectPathLine";
            toolbarEffectPathLine.Size = new Size(110, 22);
            toolbarEffectPathLine.Text = "경로선";
            toolbarEffectPathLine.Click += new EventHandler(toolbarEffectPathLine_Click);

            toolbarEffectSeparator2.Name = "toolbarEffectSeparator2";
            toolbarEffectSeparator2.Size = new Size(6, 25);

            toolbarEffectDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectDelete.Image = Resources.Effect_Delete_16x16;
            toolbarEffectDelete.ImageTransparentColor = Color.Magenta;
            toolbarEffectDelete.Name = "toolbarEffectDelete";
            toolbarEffectDelete.Size = new Size(23, 22);
            toolbarEffectDelete.Text = "삭제";
            toolbarEffectDelete.Click += new EventHandler(toolbarEffectDelete_Click);

            toolbarEffectDeleteAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarEffectDeleteAll.Image = Resources.Effect_DeleteAll_16x16;
            toolbarEffectDeleteAll.ImageTransparentColor = Color.Magenta;
            toolbarEffectDeleteAll.Name = "toolbarEffectDeleteAll";
            toolbarEffectDeleteAll.Size = new Size(23, 22);
            toolbarEffectDeleteAll.Text = "전체 삭제";
            toolbarEffectDeleteAll.Click += new EventHandler(toolbarEffectDeleteAll_Click);

            // Observer
            toolbarObserver.Dock = DockStyle.None;
            toolbarObserver.Items.AddRange(new ToolStripItem[] {
                toolbarObserverList,
                toolbarObserverSeparator0,
                toolbarObserverPlace,
                toolbarObserverSeparator1,
                toolbarObserverCameraDirection,
                toolbarObserverCone,
                toolbarObserverAnalyze,
                toolbarObserverCancelAnalyze,
                toolbarObserverSeparator3,
                toolbarObserverShow,
                toolbarObserverViewFrom,
                toolbarObserverShowRange,
                toolbarObserverSeparator4,
                toolbarObserverSave,
                toolbarObserverLoad });
            toolbarObserver.Location = new Point(3, 250);
            toolbarObserver.Name = "toolbarObserver";
            toolbarObserver.Size = new Size(294, 25);
            toolbarObserver.TabIndex = WM_SETREDRAW;
            toolbarObserver.Text = "Toolbar Observer";

            toolbarObserverList.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverList.Image = Resources.Observer_List_16x16;
            toolbarObserverList.ImageTransparentColor = Color.Magenta;
            toolbarObserverList.Name = "toolbarObserverList";
            toolbarObserverList.Size = new Size(23, 22);
            toolbarObserverList.Text = "옵저버 목록";
            toolbarObserverList.Click += new EventHandler(toolbarListControl_Click);

            toolbarObserverSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverSave.Image = Resources.Save_16x16;
            toolbarObserverSave.ImageTransparentColor = Color.Magenta;
            toolbarObserverSave.Name = "toolbarObserverSave";
            toolbarObserverSave.Size = new Size(23, 22);
            toolbarObserverSave.Text = "내보내기";
            toolbarObserverSave.Click += new EventHandler(toolbarObserverSave_Click);

            toolbarObserverLoad.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverLoad.Image = Resources.LoadFrom_16x16;
            toolbarObserverLoad.ImageTransparentColor = Color.Magenta;
            toolbarObserverLoad.Name = "toolbarObserverLoad";
            toolbarObserverLoad.Size = new Size(23, 22);
            toolbarObserverLoad.Text = "가져오기";
            toolbarObserverLoad.Click += new EventHandler(toolbarObserverLoad_Click);

            toolbarObserverSeparator0.Name = "toolbarObserverSeparator0";
            toolbarObserverSeparator0.Size = new Size(6, 25);

            toolbarObserverPlace.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverPlace.Image = Resources.Observer_Place_16x16;
            toolbarObserverPlace.ImageTransparentColor = Color.Magenta;
            toolbarObserverPlace.Name = "toolbarObserverPlace";
            toolbarObserverPlace.Size = new Size(23, 22);
            toolbarObserverPlace.Text = "옵저버 배치";
            toolbarObserverPlace.Click += new EventHandler(toolbarObserverPlace_Click);

            toolbarObserverCameraDirection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverCameraDirection.Image = Resources.Observer_CameraDirection_16x16;
            toolbarObserverCameraDirection.ImageTransparentColor = Color.Magenta;
            toolbarObserverCameraDirection.Name = "toolbarObserverCameraDirection";
            toolbarObserverCameraDirection.Size = new Size(23, 22);
            toolbarObserverCameraDirection.Text = "카메라 방향 사용";
            toolbarObserverCameraDirection.Click += new EventHandler(toolbarObserverCameraDirection_Click);

            toolbarObserverCone.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverCone.Image = Resources.Observer_Cone_16x16;
            toolbarObserverCone.ImageTransparentColor = Color.Magenta;
            toolbarObserverCone.Name = "toolbarObserverCone";
            toolbarObserverCone.Size = new Size(23, 22);
            toolbarObserverCone.Text = "원뿔 시야";
            toolbarObserverCone.Click += new EventHandler(toolbarObserverCone_Click);

            toolbarObserverAnalyze.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverAnalyze.Image = Resources.Observer_Analyze_16x16;
            toolbarObserverAnalyze.ImageTransparentColor = Color.Magenta;
            toolbarObserverAnalyze.Name = "toolbarObserverAnalyze";
            toolbarObserverAnalyze.Size = new Size(23, 22);
            toolbarObserverAnalyze.Text = "시야 분석";
            toolbarObserverAnalyze.Click += new EventHandler(toolbarObserverAnalyze_Click);

            toolbarObserverCancelAnalyze.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverCancelAnalyze.Image = Resources.Observer_Cancel_16x16;
            toolbarObserverCancelAnalyze.ImageTransparentColor = Color.Magenta;
            toolbarObserverCancelAnalyze.Name = "toolbarObserverCancelAnalyze";
            toolbarObserverCancelAnalyze.Size = new Size(23, 22);
            toolbarObserverCancelAnalyze.Text = "분석 취소";
            toolbarObserverCancelAnalyze.Click += new EventHandler(toolbarObserverCancelAnalyze_Click);

            toolbarObserverSeparator1.Name = "toolbarObserverSeparator1";
            toolbarObserverSeparator1.Size = new Size(6, 25);

            toolbarObserverSeparator3.Name = "toolbarObserverSeparator3";
            toolbarObserverSeparator3.Size = new Size(6, 25);

            toolbarObserverSeparator4.Name = "toolbarObserverSeparator4";
            toolbarObserverSeparator4.Size = new Size(6, 25);

            toolbarObserverShow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverShow.Image = Resources.Observer_Show_16x16;
            toolbarObserverShow.ImageTransparentColor = Color.Magenta;
            toolbarObserverShow.Name = "toolbarObserverShow";
            toolbarObserverShow.Size = new Size(23, 22);
            toolbarObserverShow.Text = "결과 표시";
            toolbarObserverShow.Click += new EventHandler(toolbarObserverShow_Click);

            toolbarObserverViewFrom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverViewFrom.Image = Resources.Observer_ViewFrom_16x16;
            toolbarObserverViewFrom.ImageTransparentColor = Color.Magenta;
            toolbarObserverViewFrom.Name = "toolbarObserverViewFrom";
            toolbarObserverViewFrom.Size = new Size(23, 22);
            toolbarObserverViewFrom.Text = "옵저버 시점";
            toolbarObserverViewFrom.Click += new EventHandler(toolbarObserverViewFrom_Click);

            toolbarObserverShowRange.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarObserverShowRange.Image = Resources.Observer_ShowRange_16x16;
            toolbarObserverShowRange.ImageTransparentColor = Color.Magenta;
            toolbarObserverShowRange.Name = "toolbarObserverShowRange";
            toolbarObserverShowRange.Size = new Size(23, 22);
            toolbarObserverShowRange.Text = "판정 범위";
            toolbarObserverShowRange.Click += new EventHandler(toolbarObserverShowRange_Click);

            // Section
            toolbarSection.Dock = DockStyle.None;
            toolbarSection.Items.AddRange(new ToolStripItem[] {
                toolbarSectionList,
                toolStripSeparator14,
                toolbarSectionAddSection,
                toolbarSectionAddBox,
                toolbarSectionAddInBox,
                toolbarSectionSeparator1,
                toolbarSectionAddPartSection,
                toolbarSectionAddPartBox,
                toolbarSectionSeparator2,
                toolbarSectionDialog,
                toolbarSectionSeparator3,
                toolbarSectionAlignBasic,
                toolbarSectionSeparator4,
                toolbarSectionShowPlane,
                toolbarSectionChangeDirection,
                toolbarSectionSeparator5,
                toolbarSectionSeparator7,
                toolbarSectionEnable,
                toolbarSectionDisable,
                toolStripSeparator12,
                toolbarSectionShow,
                toolbarSectionHide,
                toolStripSeparator19,
                toolbarSectionManipulator,
                toolStripSeparator18,
                toolbarSectionDeleteSelection,
                toolbarSectionDeleteAll,
                toolbarSectionSeparator8,
                toolbarSectionCapFill,
                toolbarSectionCapStroke });
            toolbarSection.Location = new Point(3, 75);
            toolbarSection.Name = "toolbarSection";
            toolbarSection.Size = new Size(515, 25);
            toolbarSection.TabIndex = 3;
            toolbarSection.Text = "Toolbar Section";

            toolbarSectionList.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionList.Image = Resources.Section_ShowList_16x16;
            toolbarSectionList.ImageTransparentColor = Color.Magenta;
            toolbarSectionList.Name = "toolbarSectionList";
            toolbarSectionList.Size = new Size(23, 22);
            toolbarSectionList.Text = "단면 목록";
            toolbarSectionList.Click += new EventHandler(toolbarListControl_Click);

            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new Size(6, 25);

            toolbarSectionAddSection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionAddSection.Image = Resources.Section_CreatePlane_16x16;
            toolbarSectionAddSection.ImageTransparentColor = Color.Magenta;
            toolbarSectionAddSection.Name = "toolbarSectionAddSection";
            toolbarSectionAddSection.Size = new Size(23, 22);
            toolbarSectionAddSection.Text = "단면 생성";
            toolbarSectionAddSection.Click += new EventHandler(toolbarSectionAddSection_Click);

            toolbarSectionAddBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionAddBox.Image = Resources.Section_CreateBox_16x16;
            toolbarSectionAddBox.ImageTransparentColor = Color.Magenta;
            toolbarSectionAddBox.Name = "toolbarSectionAddBox";
            toolbarSectionAddBox.Size = new Size(23, 22);
            toolbarSectionAddBox.Text = "단면상자 생성";
            toolbarSectionAddBox.Click += new EventHandler(toolbarSectionAddBox_Click);

            toolbarSectionAddInBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionAddInBox.Image = Resources.Section_Inbox_16x16;
            toolbarSectionAddInBox.ImageTransparentColor = Color.Magenta;
            toolbarSectionAddInBox.Name = "toolbarSectionAddInBox";
            toolbarSectionAddInBox.Size = new Size(23, 22);
            toolbarSectionAddInBox.Text = "인박스 단면 생성";
            toolbarSectionAddInBox.Click += new EventHandler(toolbarSectionAddInBox_Click);

            toolbarSectionSeparator1.Name = "toolbarSectionSeparator1";
            toolbarSectionSeparator1.Size = new Size(6, 25);

            toolbarSectionAddPartSection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionAddPartSection.Image = (Image)resources.GetObject("toolbarSectionAddPartSection.Image");
            toolbarSectionAddPartSection.ImageTransparentColor = Color.Magenta;
            toolbarSectionAddPartSection.Name = "toolbarSectionAddPartSection";
            toolbarSectionAddPartSection.Size = new Size(23, 22);
            toolbarSectionAddPartSection.Text = "선택 단면";
            toolbarSectionAddPartSection.Click += new EventHandler(toolbarSectionAddPartSection_Click);

            toolbarSectionAddPartBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionAddPartBox.Image = (Image)resources.GetObject("toolbarSectionAddPartBox.Image");
            toolbarSectionAddPartBox.ImageTransparentColor = Color.Magenta;
            toolbarSectionAddPartBox.Name = "toolbarSectionAddPartBox";
            toolbarSectionAddPartBox.Size = new Size(23, 22);
            toolbarSectionAddPartBox.Text = "선택 단면상자";
            toolbarSectionAddPartBox.Click += new EventHandler(toolbarSectionAddPartBox_Click);

            toolbarSectionSeparator2.Name = "toolbarSectionSeparator2";
            toolbarSectionSeparator2.Size = new Size(6, 25);

            toolbarSectionDialog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionDialog.Image = Resources.NodePanel_ShowMenu_16x16;
            toolbarSectionDialog.ImageTransparentColor = Color.Magenta;
            toolbarSectionDialog.Name = "toolbarSectionDialog";
            toolbarSectionDialog.Size = new Size(23, 22);
            toolbarSectionDialog.Text = "단면 다이얼로그";
            toolbarSectionDialog.ToolTipText = "단면 다이얼로그";
            toolbarSectionDialog.Click += new EventHandler(toolbarSectionDialog_Click);

            toolbarSectionSeparator3.Name = "toolbarSectionSeparator3";
            toolbarSectionSeparator3.Size = new Size(6, 25);

            toolbarSectionAlignBasic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionAlignBasic.DropDownItems.AddRange(new ToolStripItem[] {
                toolbarSectionAlign_X,
                toolbarSectionAlign_Y,
                toolbarSectionAlign_Z });
            toolbarSectionAlignBasic.Image = Resources.Section_ShowAxisAlignmentMenu_16x16;
            toolbarSectionAlignBasic.ImageTransparentColor = Color.Magenta;
            toolbarSectionAlignBasic.Name = "toolbarSectionAlignBasic";
            toolbarSectionAlignBasic.Size = new Size(29, 22);
            toolbarSectionAlignBasic.Text = "toolStripDropDownButton1";
            toolbarSectionAlignBasic.ToolTipText = "정렬-기본";

            toolbarSectionAlign_X.Image = Resources.Section_AlignAxisX_16x16;
            toolbarSectionAlign_X.Name = "toolbarSectionAlign_X";
            toolbarSectionAlign_X.Size = new Size(93, 22);
            toolbarSectionAlign_X.Text = "X축";
            toolbarSectionAlign_X.Click += new EventHandler(toolbarSectionAlign_X_Click);

            toolbarSectionAlign_Y.Image = Resources.Section_AlignAxisY_16x16;
            toolbarSectionAlign_Y.Name = "toolbarSectionAlign_Y";
            toolbarSectionAlign_Y.Size = new Size(93, 22);
            toolbarSectionAlign_Y.Text = "Y축";
            toolbarSectionAlign_Y.Click += new EventHandler(toolbarSectionAlign_Y_Click);

            toolbarSectionAlign_Z.Image = Resources.Section_AlignAxisZ_16x16;
            toolbarSectionAlign_Z.Name = "toolbarSectionAlign_Z";
            toolbarSectionAlign_Z.Size = new Size(93, 22);
            toolbarSectionAlign_Z.Text = "Z축";
            toolbarSectionAlign_Z.Click += new EventHandler(toolbarSectionAlign_Z_Click);

            toolbarSectionSeparator4.Name = "toolbarSectionSeparator4";
            toolbarSectionSeparator4.Size = new Size(6, 25);

            toolbarSectionShowPlane.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionShowPlane.Image = Resources.DRAWMARKUP_SQUARE_16x16;
            toolbarSectionShowPlane.ImageTransparentColor = Color.Magenta;
            toolbarSectionShowPlane.Name = "toolbarSectionShowPlane";
            toolbarSectionShowPlane.Size = new Size(23, 22);
            toolbarSectionShowPlane.Text = "단면 보이기";
            toolbarSectionShowPlane.Click += new EventHandler(toolbarSectionShowPlane_Click);

            toolbarSectionChangeDirection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionChangeDirection.Image = Resources.Section_Flip_16x16;
            toolbarSectionChangeDirection.ImageTransparentColor = Color.Magenta;
            toolbarSectionChangeDirection.Name = "toolbarSectionChangeDirection";
            toolbarSectionChangeDirection.Size = new Size(23, 22);
            toolbarSectionChangeDirection.Text = "방향전환";
            toolbarSectionChangeDirection.ToolTipText = "방향 전환";
            toolbarSectionChangeDirection.Click += new EventHandler(toolbarSectionChangeDirection_Click);

            toolbarSectionSeparator5.Name = "toolbarSectionSeparator5";
            toolbarSectionSeparator5.Size = new Size(6, 25);
            toolbarSectionSeparator5.Visible = false;

            toolbarSectionSeparator7.Name = "toolbarSectionSeparator7";
            toolbarSectionSeparator7.Size = new Size(6, 25);

            toolbarSectionEnable.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionEnable.Image = Resources.Command_Activate_16x16;
            toolbarSectionEnable.ImageTransparentColor = Color.Magenta;
            toolbarSectionEnable.Name = "toolbarSectionEnable";
            toolbarSectionEnable.Size = new Size(23, 22);
            toolbarSectionEnable.Text = "단면 활성화";
            toolbarSectionEnable.Click += new EventHandler(toolbarSectionEnable_Click);

            toolbarSectionDisable.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionDisable.Image = Resources.Command_Deactivate_16x16;
            toolbarSectionDisable.ImageTransparentColor = Color.Magenta;
            toolbarSectionDisable.Name = "toolbarSectionDisable";
            toolbarSectionDisable.Size = new Size(23, 22);
            toolbarSectionDisable.Text = "단면 비활성화";
            toolbarSectionDisable.Click += new EventHandler(toolbarSectionDisable_Click);

            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new Size(6, 25);

            toolbarSectionShow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionShow.Image = Resources.Command_Show_16x16;
            toolbarSectionShow.ImageTransparentColor = Color.Magenta;
            toolbarSectionShow.Name = "toolbarSectionShow";
            toolbarSectionShow.Size = new Size(23, 22);
            toolbarSectionShow.Text = "단면 보이기";
            toolbarSectionShow.Click += new EventHandler(toolbarSectionShow_Click);

            toolbarSectionHide.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionHide.Image = Resources.Command_Hide_16x16;
            toolbarSectionHide.ImageTransparentColor = Color.Magenta;
            toolbarSectionHide.Name = "toolbarSectionHide";
            toolbarSectionHide.Size = new Size(23, 22);
            toolbarSectionHide.Text = "단면 숨기기";
            toolbarSectionHide.Click += new EventHandler(toolbarSectionHide_Click);

            toolStripSeparator19.Name = "toolStripSeparator19";
            toolStripSeparator19.Size = new Size(6, 25);

            toolbarSectionManipulator.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionManipulator.Image = Resources.Transform_ShowManipulator_16x16;
            toolbarSectionManipulator.ImageTransparentColor = Color.Magenta;
            toolbarSectionManipulator.Name = "toolbarSectionManipulator";
            toolbarSectionManipulator.Size = new Size(23, 22);
            toolbarSectionManipulator.Text = "toolStripButton1";
            toolbarSectionManipulator.ToolTipText = "단면 조작자";
            toolbarSectionManipulator.Click += new EventHandler(toolbarSectionManipulator_Click);

            toolbarSectionDeleteSelection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionDeleteSelection.Image = Resources.Command_DeleteSelected_16x16;
            toolbarSectionDeleteSelection.ImageTransparentColor = Color.Magenta;
            toolbarSectionDeleteSelection.Name = "toolbarSectionDeleteSelection";
            toolbarSectionDeleteSelection.Size = new Size(23, 22);
            toolbarSectionDeleteSelection.Text = "선택 삭제";
            toolbarSectionDeleteSelection.Click += new EventHandler(toolbarSectionDeleteSelection_Click);

            toolbarSectionDeleteAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionDeleteAll.Image = Resources.Command_DeleteAll_16x16;
            toolbarSectionDeleteAll.ImageTransparentColor = Color.Magenta;
            toolbarSectionDeleteAll.Name = "toolbarSectionDeleteAll";
            toolbarSectionDeleteAll.Size = new Size(23, 22);
            toolbarSectionDeleteAll.Text = "전체 삭제";
            toolbarSectionDeleteAll.Click += new EventHandler(toolbarSectionDeleteAll_Click);

            toolbarSectionSeparator8.Name = "toolbarSectionSeparator8";
            toolbarSectionSeparator8.Size = new Size(6, 25);

            toolbarSectionCapFill.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionCapFill.Image = Resources.Section_EnableCapFill_16x16;
            toolbarSectionCapFill.ImageTransparentColor = Color.Magenta;
            toolbarSectionCapFill.Name = "toolbarSectionCapFill";
            toolbarSectionCapFill.Size = new Size(23, 22);
            toolbarSectionCapFill.Text = "단면(캡) 면 표시";
            toolbarSectionCapFill.Click += new EventHandler(toolbarSectionCapFill_Click);

            toolbarSectionCapStroke.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSectionCapStroke.Image = Resources.Section_EnableCapStroke_16x16;
            toolbarSectionCapStroke.ImageTransparentColor = Color.Magenta;
            toolbarSectionCapStroke.Name = "toolbarSectionCapStroke";
            toolbarSectionCapStroke.Size = new Size(23, 22);
            toolbarSectionCapStroke.Text = "단면(캡) 외곽선 표시";
            toolbarSectionCapStroke.Click += new EventHandler(toolbarSectionCapStroke_Click);

            // Sketch colors
            toolSnapshotSeparator5.Name = "toolSnapshotSeparator5";
            toolSnapshotSeparator5.Size = new Size(6, 25);

            toolbarSnapshotSketchLineColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchLineColor.Image = Resources.Appearance_SetColor_16x16;
            toolbarSnapshotSketchLineColor.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchLineColor.Name = "toolbarSnapshotSketchLineColor";
            toolbarSnapshotSketchLineColor.Size = new Size(23, 22);
            toolbarSnapshotSketchLineColor.Text = "선 색상";
            toolbarSnapshotSketchLineColor.Click += new EventHandler(toolbarSnapshotSketchLineColor_Click);

            toolbarSnapshotSketchTextColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchTextColor.Image = Resources.Sketch_CreateText_16x16;
            toolbarSnapshotSketchTextColor.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchTextColor.Name = "toolbarSnapshotSketchTextColor";
            toolbarSnapshotSketchTextColor.Size = new Size(23, 22);
            toolbarSnapshotSketchTextColor.Text = "문자 색상";
            toolbarSnapshotSketchTextColor.Click += new EventHandler(toolbarSnapshotSketchTextColor_Click);

            // Primitive
            toolbarPrimitive.Dock = DockStyle.None;
            toolbarPrimitive.Items.AddRange(new ToolStripItem[] {
                toolbarPrimitiveBox,
                toolbarPrimitivePyramid,
                toolbarPrimitiveCylinder,
                toolbarPrimitiveObliqueCylinder,
                toolbarPrimitiveCone,
                toolbarPrimitiveCircularTorus,
                toolbarPrimitiveRectangularTorus,
                toolbarPrimitiveSphere,
                toolbarPrimitiveSpheroid,
                toolbarPrimitiveHemisphere });
            toolbarPrimitive.Location = new Point(3, InnerPanelMinSize);
            toolbarPrimitive.Name = "toolbarPrimitive";
            toolbarPrimitive.Size = new Size(219, 25);
            toolbarPrimitive.TabIndex = 7;
            toolbarPrimitive.Text = "toolbarPrimitive";

            toolbarPrimitiveBox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveBox.Image = Resources.Primitive_CreateBox_16x16;
            toolbarPrimitiveBox.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveBox.Name = "toolbarPrimitiveBox";
            toolbarPrimitiveBox.Size = new Size(23, 22);
            toolbarPrimitiveBox.Text = "육면체/사각형";
            toolbarPrimitiveBox.Click += new EventHandler(toolbarPrimitiveBox_Click);

            toolbarPrimitivePyramid.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitivePyramid.Image = Resources.Primitive_CreatePyramid_16x16;
            toolbarPrimitivePyramid.ImageTransparentColor = Color.Magenta;
            toolbarPrimitivePyramid.Name = "toolbarPrimitivePyramid";
            toolbarPrimitivePyramid.Size = new Size(23, 22);
            toolbarPrimitivePyramid.Text = "사각뿔/기울어진 육면체";
            toolbarPrimitivePyramid.Click += new EventHandler(toolbarPrimitivePyramid_Click);

            toolbarPrimitiveCylinder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveCylinder.Image = Resources.Primitive_CreateCylinder_16x16;
            toolbarPrimitiveCylinder.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveCylinder.Name = "toolbarPrimitiveCylinder";
            toolbarPrimitiveCylinder.Size = new Size(23, 22);
            toolbarPrimitiveCylinder.Text = "원기둥";
            toolbarPrimitiveCylinder.Click += new EventHandler(toolbarPrimitiveCylinder_Click);

            toolbarPrimitiveObliqueCylinder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveObliqueCylinder.Image = Resources.Primitive_CreateObliqueCylinder_16x16;
            toolbarPrimitiveObliqueCylinder.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveObliqueCylinder.Name = "toolbarPrimitiveObliqueCylinder";
            toolbarPrimitiveObliqueCylinder.Size = new Size(23, 22);
            toolbarPrimitiveObliqueCylinder.Text = "기울어진 원기둥";
            toolbarPrimitiveObliqueCylinder.Click += new EventHandler(toolbarPrimitiveObliqueCylinder_Click);

            toolbarPrimitiveCone.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveCone.Image = Resources.Primitive_CreateCone_16x16;
            toolbarPrimitiveCone.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveCone.Name = "toolbarPrimitiveCone";
            toolbarPrimitiveCone.Size = new Size(23, 22);
            toolbarPrimitiveCone.Text = "원뿔/원뿔형 원기둥";
            toolbarPrimitiveCone.Click += new EventHandler(toolbarPrimitiveCone_Click);

            toolbarPrimitiveCircularTorus.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveCircularTorus.Image = Resources.Primitive_CreateCircularTorus_16x16;
            toolbarPrimitiveCircularTorus.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveCircularTorus.Name = "toolbarPrimitiveCircularTorus";
            toolbarPrimitiveCircularTorus.Size = new Size(23, 22);
            toolbarPrimitiveCircularTorus.Text = "원형 곡간";
            toolbarPrimitiveCircularTorus.Click += new EventHandler(toolbarPrimitiveCircularTorus_Click);

            toolbarPrimitiveRectangularTorus.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveRectangularTorus.Image = Resources.Primitive_CreateRectangularTorus_16x16;
            toolbarPrimitiveRectangularTorus.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveRectangularTorus.Name = "toolbarPrimitiveRectangularTorus";
            toolbarPrimitiveRectangularTorus.Size = new Size(23, 22);
            toolbarPrimitiveRectangularTorus.Text = "사각 곡간";
            toolbarPrimitiveRectangularTorus.Click += new EventHandler(toolbarPrimitiveRectangularTorus_Click);

            toolbarPrimitiveSphere.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveSphere.Image = Resources.Primitive_CreateSphere_16x16;
            toolbarPrimitiveSphere.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveSphere.Name = "toolbarPrimitiveSphere";
            toolbarPrimitiveSphere.Size = new Size(23, 22);
            toolbarPrimitiveSphere.Text = "구형 입체";
            toolbarPrimitiveSphere.Click += new EventHandler(toolbarPrimitiveSphere_Click);

            toolbarPrimitiveSpheroid.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveSpheroid.Image = Resources.Primitive_CreateSpheroid_16x16;
            toolbarPrimitiveSpheroid.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveSpheroid.Name = "toolbarPrimitiveSpheroid";
            toolbarPrimitiveSpheroid.Size = new Size(23, 22);
            toolbarPrimitiveSpheroid.Text = "타원형 입체";
            toolbarPrimitiveSpheroid.Click += new EventHandler(toolbarPrimitiveSpheroid_Click);

            toolbarPrimitiveHemisphere.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarPrimitiveHemisphere.Image = Resources.Primitive_CreateHemisphere_16x16;
            toolbarPrimitiveHemisphere.ImageTransparentColor = Color.Magenta;
            toolbarPrimitiveHemisphere.Name = "toolbarPrimitiveHemisphere";
            toolbarPrimitiveHemisphere.Size = new Size(23, 22);
            toolbarPrimitiveHemisphere.Text = "반구형 입체";
            toolbarPrimitiveHemisphere.Click += new EventHandler(toolbarPrimitiveHemisphere_Click);

            // Snapshot
            toolbarSnapshot.Dock = DockStyle.None;
            toolbarSnapshot.Items.AddRange(new ToolStripItem[] {
                toolbarSnapshotList,
                toolSnapshotSeparator1,
                toolbarSnapshotCreate,
                toolbarSnapshotDeleteSelected,
                toolbarSnapshotDeleteAll,
                toolSnapshotSeparator2,
                toolbarSnapshotSketchPen,
                toolbarSnapshotSketchText,
                toolStripSeparator26,
                toolbarSnapshotContinueSketch,
                toolStripSeparator27,
                toolbarSnapshotSketchLine,
                toolbarSnapshotSketchPolyline,
                toolbarSnapshotSketchFreehandCurve,
                toolbarSnapshotSketchArrow,
                toolbarSnapshotSketchCircle,
                toolbarSnapshotSketchEllipse,
                toolbarSnapshotSketchRectangle,
                toolbarSnapshotSketchCloud,
                toolbarSnapshotSketchFixedCloud,
                toolSnapshotSeparator3,
                toolbarSnapshotSketchStyleSetting,
                toolSnapshotSeparator5,
                toolbarSnapshotSketchLineColor,
                toolbarSnapshotSketchTextColor,
                toolSnapshotSeparator4,
                toolbarSnapshotSketchDeleteInRegion,
                toolbarSnapshotSketchDeleteSelected,
                toolbarSnapshotSketchDeleteAll });
            toolbarSnapshot.Location = new Point(3, 125);
            toolbarSnapshot.Name = "toolbarSnapshot";
            toolbarSnapshot.Size = new Size(560, 25);
            toolbarSnapshot.TabIndex = 9;
            toolbarSnapshot.Text = "Toolbar Simulation";

            toolbarSnapshotList.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotList.Image = Resources.Snapshot_ShowList_16x16;
            toolbarSnapshotList.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotList.Name = "toolbarSnapshotList";
            toolbarSnapshotList.Size = new Size(23, 22);
            toolbarSnapshotList.Text = "스냅샷 목록";
            toolbarSnapshotList.Click += new EventHandler(toolbarListControl_Click);

            toolSnapshotSeparator1.Name = "toolSnapshotSeparator1";
            toolSnapshotSeparator1.Size = new Size(6, 25);

            toolbarSnapshotCreate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotCreate.Image = Resources.Snapshot_Create_16x16;
            toolbarSnapshotCreate.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotCreate.Name = "toolbarSnapshotCreate";
            toolbarSnapshotCreate.Size = new Size(23, 22);
            toolbarSnapshotCreate.Text = "스냅샷 추가";
            toolbarSnapshotCreate.Click += new EventHandler(toolbarSnapshotCreate_Click);

            toolbarSnapshotDeleteSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotDeleteSelected.Image = Resources.Command_DeleteSelected_16x16;
            toolbarSnapshotDeleteSelected.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotDeleteSelected.Name = "toolbarSnapshotDeleteSelected";
            toolbarSnapshotDeleteSelected.Size = new Size(23, 22);
            toolbarSnapshotDeleteSelected.Text = "선택 삭제";
            toolbarSnapshotDeleteSelected.Click += new EventHandler(toolbarSnapshotDeleteSelected_Click);

            toolbarSnapshotDeleteAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotDeleteAll.Image = Resources.Command_DeleteAll_16x16;
            toolbarSnapshotDeleteAll.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotDeleteAll.Name = "toolbarSnapshotDeleteAll";
            toolbarSnapshotDeleteAll.Size = new Size(23, 22);
            toolbarSnapshotDeleteAll.Text = "전체 삭제";
            toolbarSnapshotDeleteAll.Click += new EventHandler(toolbarSnapshotDeleteAll_Click);

            toolSnapshotSeparator2.Name = "toolSnapshotSeparator2";
            toolSnapshotSeparator2.Size = new Size(6, 25);

            toolbarSnapshotSketchPen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchPen.Image = Resources.Sketch_CreatePen_16x16;
            toolbarSnapshotSketchPen.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchPen.Name = "toolbarSnapshotSketchPen";
            toolbarSnapshotSketchPen.Size = new Size(23, 22);
            toolbarSnapshotSketchPen.Text = "펜";
            toolbarSnapshotSketchPen.Click += new EventHandler(toolbarSnapshotSketchPen_Click);

            toolbarSnapshotSketchText.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchText.Image = Resources.Sketch_CreateText_16x16;
            toolbarSnapshotSketchText.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchText.Name = "toolbarSnapshotSketchText";
            toolbarSnapshotSketchText.Size = new Size(23, 22);
            toolbarSnapshotSketchText.Text = "글자";
            toolbarSnapshotSketchText.Click += new EventHandler(toolbarSnapshotSketchText_Click);

            toolStripSeparator26.Name = "toolStripSeparator26";
            toolStripSeparator26.Size = new Size(6, 25);

            toolbarSnapshotContinueSketch.Checked = true;
            toolbarSnapshotContinueSketch.CheckOnClick = true;
            toolbarSnapshotContinueSketch.CheckState = CheckState.Checked;
            toolbarSnapshotContinueSketch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotContinueSketch.Image = Resources.DRAWMARKUP_MODE_16x16;
            toolbarSnapshotContinueSketch.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotContinueSketch.Name = "toolbarSnapshotContinueSketch";
            toolbarSnapshotContinueSketch.Size = new Size(23, 22);
            toolbarSnapshotContinueSketch.Text = "연속 그리기 모드";
            toolbarSnapshotContinueSketch.Click += new EventHandler(toolbarSnapshotContinueSketch_Click);

            toolStripSeparator27.Name = "toolStripSeparator27";
            toolStripSeparator27.Size = new Size(6, 25);

            toolbarSnapshotSketchLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchLine.Image = Resources.Sketch_CreateLine_16x16;
            toolbarSnapshotSketchLine.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchLine.Name = "toolbarSnapshotSketchLine";
            toolbarSnapshotSketchLine.Size = new Size(23, 22);
            toolbarSnapshotSketchLine.Text = "선";
            toolbarSnapshotSketchLine.ToolTipText = "선";
            toolbarSnapshotSketchLine.Click += new EventHandler(toolbarSnapshotSketchLine_Click);

            toolbarSnapshotSketchPolyline.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchPolyline.Image = Resources.Sketch_CreatePolyline_16x16;
            toolbarSnapshotSketchPolyline.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchPolyline.Name = "toolbarSnapshotSketchPolyline";
            toolbarSnapshotSketchPolyline.Size = new Size(23, 22);
            toolbarSnapshotSketchPolyline.Text = "연속선";
            toolbarSnapshotSketchPolyline.Click += new EventHandler(toolbarSnapshotSketchPolyline_Click);

            toolbarSnapshotSketchFreehandCurve.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchFreehandCurve.Image = Resources.Sketch_CreateFreehandCurve_16x16;
            toolbarSnapshotSketchFreehandCurve.ImageTransparentColor = Color.Magenta;
            toolbarSnapshotSketchFreehandCurve.Name = "toolbarSnapshotSketchFreehandCurve";
        }

        #endregion
    }
}

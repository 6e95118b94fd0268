using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Core;
using GalviTec.NET.Properties;


namespace GalviTec.NET
{
    [ToolboxItem(false)]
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
        /// Sets up the zone, effect, observer, section, sketch-color, primitive and snapshot items.
        /// The list buttons of the effect, observer, section and snapshot bars all share
        /// toolbarListControl_Click. The three zone delete items share toolbarZoneDelete_Click,
        /// which tells them apart by sender. An item shows on a bar only once it is in that bar's
        /// Items or DropDownItems range. The sketch color items and toolSnapshotSeparator5 are
        /// configured before the snapshot bar and only placed by its range further down. The two
        /// selection-based section images come from the control's own resource manager rather than
        /// the Resources class. toolbarZoneShowFaces and toolbarSnapshotContinueSketch start
        /// checked, and the latter also checks itself on click.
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
        #region Properties

        #endregion
        #region Methods

        //////////////////////////////////////////////////////////////////////
        #region File
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Merge Back
        /////////////////////////////////////////////////////////////////////

        private void toolbarFileMergeBack_Click(object sender, EventArgs e)
        {
            mMyCore.Database.MergeBack();
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region View
        //////////////////////////////////////////////////////////////////////

        #region Background
        private void toolbarViewsBackgroundMenuSettings_Click(object sender, EventArgs e)
        {
            Core.NetSettings.NETBackgroundSetting bkws;
            Core.NetSettings.NETBackgroundSetting bkes;

            mMyCore.View.GetBackgroundSetting(out bkws, out bkes);

            // The form is built on mMyCore and shown modally, so this handler returns only after
            // the form closes.
            Forms.GalviTecBackgroundSettingForms bkForm = new GalviTec.NET.Forms.GalviTecBackgroundSettingForms(mMyCore);
            DialogResult r = bkForm.ShowDialog();
        }
        #endregion

        #region Photo Lighting
        private void toolbarViewsPLMenuSetting_Click(object sender, EventArgs e)
        {
            Core.NetSettings.PhotoLightSettings setting;

            mMyCore.View.GetPLSetting(out setting);

            // As with the background form, the photo lighting form is modal and is handed mMyCore.
            Forms.GalviTecPLSettingForms bkForm = new GalviTec.NET.Forms.GalviTecPLSettingForms(mMyCore);
            DialogResult r = bkForm.ShowDialog();
        }
        #endregion
        #region Navigation

        /////////////////////////////////////////////////////////////////////
        // 화면 회전( 75% )
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsRotate_Click(object sender, EventArgs e)
        {
            // This sets the same orbit action as the orbit mode button, but it changes neither
            // isOrbitMode nor the other mode flags.
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_ORBIT_EX);
        }


        #endregion 


        #region Display Mode

        /////////////////////////////////////////////////////////////////////
        // 투영법(3D/2D)
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsUse3DMenu_Click(object sender, EventArgs e)
        {
            // The view receives the opposite of the item's Checked state. Any change to when that
            // check mark is updated has to keep this inversion in mind.
            mMyCore.View.SetUse3D(!toolbarViewsUse3D.Checked);
        }

        private void toolbarViewsUseOrthoMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetViewingMode(Core.VIEWING_MODE.ASM_VIEWING_ORTHOGRAPHIC);
        }

        private void toolbarViewsUsePerspectiveMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetViewingMode(Core.VIEWING_MODE.ASM_VIEWING_PERSPECTIVE);
        }

        private void toolbarViewsUseWalkMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetViewingMode(Core.VIEWING_MODE.ASM_VIEWING_WALK);
        }

        /////////////////////////////////////////////////////////////////////
        // 모드
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsShadedWithEdgesMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_SMOOTH_EDGE);
        }

        private void toolbarViewsShadedMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_SMOOTH);
        }

        private void toolbarViewsWireFrameWithEdgesMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_WIREFRAME_EDGE);
        }

        private void toolbarViewsWireFrameMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_WIREFRAME);
        }

        private void toolbarViewsTwoToneMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_TWO_TONE);
        }

        private void toolbarViewsUseXrayMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_XRAY);
        }

        private void toolbarViewsUseXrayWithEdgesMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_XRAY_EDGE);
        }

        /////////////////////////////////////////////////////////////////////
        // 톤(Tone)
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsNormal_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_NORMAL);
        }

        private void toolbarViewsAmbientFactor_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // The decimal is truncated toward zero, so 2.9 becomes 2. The cast of sender means
            // this handler may only be wired to a NumericUpDown; any other sender throws
            // InvalidCastException.
            int value = (int)upDown.Value;

            mMyCore.View.SetAmbientMultiFactor(value);
        }

        private void toolbarViewsWarmColors_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_WARM_COLOR);
        }

        private void toolbarViewsCoolColors_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_COOL_COLOR);
        }

        private void toolbarViewsSilhouettesWithFaceTone_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_SILHOUETE_EDGE);
        }

        private void toolbarViewsSilhouettesWithoutFaceTone_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_SILHOUETE_EDGE_ONLY);
        }


        private void toolbarViewsSketch_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_SOFT_SKETCH);
        }

        /////////////////////////////////////////////////////////////////////
        // 표시 옵션 
        /////////////////////////////////////////////////////////////////////
        private void toolbarViewsThematicMenu_Click(object sender, EventArgs e)
        {
            // Same inversion as the 3D toggle: SetThematicMode gets the negation of the menu's
            // Checked state.
            mMyCore.View.SetThematicMode(!toolbarViewsThematicMenu.Checked);
        }

        #endregion
        #region Setting

        /////////////////////////////////////////////////////////////////////
        // 피사계 심도
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsSetIsDepthOfField_Click(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // The cast to int drops the fraction before widening back to double, so 2.7 becomes
            // 2.0. Any result of zero or below is sent as -1.0, so 0 and -3 reach SetDepthOfField
            // as the same value.
            double value = (int)upDown.Value;
            if (value <= 0)
                value = -1.0;

            mMyCore.View.SetDepthOfField(value);
        }
        #endregion


        #endregion

        //////////////////////////////////////////////////////////////////////
        #region Scene
        //////////////////////////////////////////////////////////////////////

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Animation
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Show/Hide
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationShow_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ShowMainAnimation();
        }

        private void toolbarAnimationShowAnimationStudio_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ShowAnimationControlGui(true);
        }

        private void toolbarAnimationHideAnimationStudio_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ShowAnimationControlGui(false);
        }

        /////////////////////////////////////////////////////////////////////
        // Animation
        /////////////////////////////////////////////////////////////////////

        private void toolbarAnimationAnimationPlay_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.PlayMainAnimation();
        }

        private void toolbarAnimationAnimationPause_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.PauseMainAnimation();
        }

        private void toolbarAnimationAnimationStepBack_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.StepBackward();
        }


        private void toolbarAnimationPrev_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.StepForward();
        }

        private void toolbarAnimationAnimationPlaySpeed_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // Unlike the ambient factor, the speed keeps its fraction, so 1.5 reaches SetPlaySpeed
            // as 1.5.
            double value = (double)upDown.Value;

            mMyCore.Animation.SetPlaySpeed(value);

        }

        private void toolbarAnimationAnimationCurrentTime_ValueChanged(object sender, EventArgs e)
        {
            // Current Chapter의 시작시간과 마지막 시간을 얻어 처리한다.
            Core.NetAnimation.Chapter chapter;

            mMyCore.Animation.GetChapter(out chapter);

            NumericUpDown upDown = (NumericUpDown)sender;
            double value = (double)upDown.Value;

            // The time up-down holds an offset inside the current chapter, not an absolute time.
            // With a chapter starting at 10, a value of 3 seeks to 13. The chapter is read first
            // so the offset always refers to whichever chapter is current when the value changes.
            mMyCore.Animation.SetCurrentTime(value + chapter.startTime);
        }

        private void toolbarAnimationAnimationChapter_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            int value = (int)upDown.Value;

            // The chapter is switched before the list is read and the time range is recomputed
            // below, so the new range always belongs to the chapter just selected.
            mMyCore.Animation.SetCurrentChapter(value);

            Core.NetAnimation.Chapter[] chapterList;
            mMyCore.Animation.GetChapters(out chapterList);

            // Chapter numbers from the up-down are 1-based, so chapter n is read at index n - 1.
            // The up-down's minimum must stay at 1 or more and its maximum at most the chapter
            // count. The time up-down is then capped at the chapter's length: a start of 10 and an
            // end of 25 give a maximum of 15. If the new Maximum is below the current time value,
            // NumericUpDown clamps that value and raises its ValueChanged, which seeks the
            // playhead again.
            toolbarAnimationAnimationCurrentTime.Maximum = (decimal)chapterList[value - 1].EndTime - (decimal)chapterList[value - 1].StartTime;
        }

        /////////////////////////////////////////////////////////////////////
        // Transform
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationApplyOnTransformUI_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ApplyTransformUI();
        }

        /////////////////////////////////////////////////////////////////////
        // Camera
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationApplyOnCameraUI_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ApplyCameraUI();
        }

        private void toolbarAnimationReset_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ResetWalkAnimation();
        }

        /////////////////////////////////////////////////////////////////////
        // Link
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationEnableAutoAnimationLink_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.SetAutoLink(toolbarAnimationEnableAutoAnimationLink.Checked);
        }

        private void toolbarAnimationEnablePartAnimationLink_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.EnabledPartAnimation(toolbarAnimationEnablePartAnimationLink.Checked);
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Zone
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneUnion_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ForegroundWithComposer(CompositeOperation.Union);
        }

        private void toolbarZoneDelete_Click(object sender, EventArgs e)
        {
            // One handler serves the three delete menu items, and the sender picks the operation.
            // Senders are compared by reference, so only the exact item instances wired in the
            // layout match, and any other sender does nothing.
            if (sender == toolbarZoneDeleteSelected)
                mMyCore.Zone.DeleteSelected();
            else if (sender == toolbarZoneDeleteHidden)
                mMyCore.Zone.DeleteHidden();
            else if (sender == toolbarZoneDeleteAll)
                mMyCore.Zone.DeleteAll();
        }

        private void toolbarZoneDeletePlane_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.DeletePlane();
            // The button is disabled after one use, and nothing in this handler turns it back on.
            toolbarZoneDeletePlane.Enabled = false;
        }

        private void toolbarZoneSubtract_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ForegroundWithComposer(CompositeOperation.Subtract);
        }

        private void toolbarZoneIntersect_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ForegroundWithComposer(CompositeOperation.Intersect);
        }

        private void toolbarZoneUndo_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.UndoComposer();
        }

        private void toolbarZoneRedo_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.RedoComposer();
        }

        /////////////////////////////////////////////////////////////////////
        // View
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneShowFaces_Click(object sender, EventArgs e)
        {
            // The layout starts this item checked. The value sent is whatever the check mark holds
            // when the click handler runs.
            mMyCore.Zone.ShowFaces(toolbarZoneShowFaces.Checked);
        }

        /////////////////////////////////////////////////////////////////////
        // Edit (Move)
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneFaceDrag_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.EditFacesByMoving();
        }

        /////////////////////////////////////////////////////////////////////
        // Export/Import
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneExport_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ExportZoneFile();
        }

        private void toolbarZoneImport_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ImportZoneFile();
        }

        private void toolbarZoneAnalyze_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.AnalyzeAdjacency();

        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Effect
        //////////////////////////////////////////////////////////////////////

        private enum EFFECT
        {
            /// <summary>
            /// Each parent entry (ATMOSPHERE, HIGHLIGHT, LINE) is followed by its children, in the
            /// same grouping as the toolbar dropdowns. The values are implicit and count from 0 in
            /// declaration order, so inserting an entry shifts every value after it.
            /// </summary>
            LIST,
            MARKER,
            TEXT,

            ATMOSPHERE,
            ATMOSPHERE_GASCLOUD,
            ATMOSPHERE_VAPOR,
            ATMOSPHERE_PARTICLE,

            HIGHLIGHT,
            HIGHLIGHT_SPHERE,
            HIGHLIGHT_OUTLINE,
            HIGHLIGHT_GROUND_RING,
            HIGHLIGHT_SPINNER,

            LINE,
            LINE_DIMENSION,
            LINE_PATH,

            DELETE,
            DELETE_ALL,
        }
    
        /////////////////////////////////////////////////////////////////////
        // List
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectMarker_Click(object sender, EventArgs e)
        {
            // effectTool is set only by the marker and text label handlers. The atmosphere,
            // highlight and line handlers leave its previous value in place.
            effectTool = GalviTecEffectTool.ADD_MARKER;
            mMyCore.Effect.AddMarker();
        }

        private void toolbarEffectTextLabel_Click(object sender, EventArgs e)
        {
            effectTool = GalviTecEffectTool.ADD_TEXTLABEL;
            mMyCore.Effect.AddTextLabel();
        }
 
        /////////////////////////////////////////////////////////////////////
        // Atmosphere
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectGasCloud_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddAtmosphere(GalviTecEffectInfo.VIZC_EFFECT_ATMOSPHERE_GASCLOUD);
        }
 
        private void toolbarEffectVapor_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddAtmosphere(GalviTecEffectInfo.VIZC_EFFECT_ATMOSPHERE_VAPOR);
        }

        private void toolbarEffectParticle_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddAtmosphere(GalviTecEffectInfo.VIZC_EFFECT_ATMOSPHERE_PARTICLE);
        }

        /////////////////////////////////////////////////////////////////////
        // Highlight
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectPulseSphere_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_SPHERE);
        }

        private void toolbarEffectPulseOutline_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_OUTLINE);
        }

        private void toolbarEffectGroundRing_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_GROUND_RING);
        }

        private void toolbarEffectSpinner_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_SPINNER);
        }

        /////////////////////////////////////////////////////////////////////
        // Line
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectDimensionLine_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddLine(GalviTecEffectInfo.VIZC_EFFECT_LINE_DIMENION);
        }

		private void toolbarEffectPathLine_Click(object sender, EventArgs e)
		{
			mMyCore.Effect.AddLine(GalviTecEffectInfo.VIZC_EFFECT_LINE_PATH);
		}

        /////////////////////////////////////////////////////////////////////
        // Control
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectDelete_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.DeleteSelected();
        }

        private void toolbarEffectDeleteAll_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.DeleteAll();
        }
        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Move
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Tools
        /////////////////////////////////////////////////////////////////////
        private void toolbarMoveSaveMap_Click(object sender, EventArgs e)
        {
            mMyCore.Command.SaveMap();
        }

        private void toolbarMoveSaveSpawnPointLocation_Click(object sender, EventArgs e)
        {
            mMyCore.Command.SaveSpawnLocation();
        }

        #region Navigation

        private void toolbarMoveShowSpawnPoint_Click(object sender, EventArgs e)
        {
            mMyCore.Command.ShowSpawnPoint(toolbarMoveShowSpawnPoint.Checked);
        }

        private void toolbarMoveMouseWalkingMode_Click(object sender, EventArgs e)
        {
			
			// The six mode flags form one exclusive choice, and at most one of them is true at a
			// time. Clicking the active mode again clears all six and sets ACTION_NONE. Clicking
			// another mode turns that one on and the rest off. Every mode handler below repeats
			// this pattern, so any added flag has to be cleared in all of them.
			if (isWalkMode)
			{
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
			{
                isWalkMode = true;
                isFlyMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
                

            // The flags only track modes chosen through these handlers. Other handlers that call
            // SetMouseMode, such as the rotate and sketch buttons, leave the flags as they are.
            if (isWalkMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_WALK_MODE);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }

        }
		
        private void toolbarMoveMouseFlyingMode_Click(object sender, EventArgs e)
        {
            if (isFlyMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = true;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }

            if (isFlyMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_FLY_MODE);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
        }

        private void toolbarMoveMouseOrbitMode_Click(object sender, EventArgs e)
        {
            if (isOrbitMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
  
                isOrbitMode = true;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }

            if (isOrbitMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_ORBIT_EX);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
        }

        private void toolbarMoveMouseFirstPersonMode_Click(object sender, EventArgs e)
        {
            if (isFirstPersonMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;

                isFirstPersonMode = true;
                
                isPanMode = false;
                isZoomMode = false;
            }

            if (isFirstPersonMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_FIRSTPERSON);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
        }

        private void toolbarMoveMouseZoomMode_Click(object sender, EventArgs e)
        {
            if (isZoomMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = true;
            }

            // Set
            if (isZoomMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_ZOOM_IN_OUT);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
		}

        private void toolbarMoveMouseWalkLookAroundMode_Click(object sender, EventArgs e)
		{
		}
		
        private void toolbarMoveMouseWalkLookSphereAroundMode_Click(object sender, EventArgs e)
		{
		}
		
        private void toolbarMoveMouseRotateSphereAroundMode_Click(object sender, EventArgs e)
        {
        }
		
        private void toolbarMoveMouseRotateSphereAroundWithMouseDownMode_Click(object sender, EventArgs e)
		{
		}
		
        private void toolbarMoveMouseMousePanScrollMode_Click(object sender, EventArgs e)
        {
            if(isPanMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = true;
                isZoomMode = false;
            }

            if (isPanMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_PAN);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
		}
		
        private void toolbarMoveMouseMousePanManualDragMove_Click(object sender, EventArgs e)
		{
		}

        private void toolbarMoveMouseStop_Click(object sender, EventArgs e)
		{
		}

		
        #endregion
        #region Look

        private void toolbarLookLookUpClick(object sender, EventArgs e)
        {
            // Each click moves the view by a fixed step of 0.001. Up and right take positive
            // deltas; down and left take negative ones.
            mMyCore.Command.LookUpDelta(0.001f);
        }

        private void toolbarLookLookDownClick(object sender, EventArgs e)
        {
            mMyCore.Command.LookUpDelta(-0.001f);
        }

        private void toolbarLookTurnLeftClick(object sender, EventArgs e)
        {
            // Turning left is a negative right delta; there is no separate left call.
            mMyCore.Command.LookRightDelta(-0.001f);
        }

        private void toolbarLookTurnRightClick(object sender, EventArgs e)
        {
            mMyCore.Command.LookRightDelta(0.001f);
        }
        #endregion


        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Section
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Tools - Setting
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionDialog_Click(object sender, EventArgs e)
        {
            Core.NetSection.Setting setting;
            mMyCore.Section.GetSetting(out setting);
            // These five fields are overwritten whatever GetSetting returned. The settings sent
            // below therefore always have the plane shown, the clip box on, axis alignment on, the
            // angle shown and alignment measured from the world axes.
            setting.showPlane = true;
            setting.useClipBox = true;
            setting.useAxisAlignment = true;
            setting.showAngle = true;
            setting.axisAlignment = VIZC_SECTION_ALIGNMENT.VIZC_ALIGN_FROM_WORLD;

            // When the dialog button is checked, SetSetting also receives the axis-alignment flag.
            // When it is unchecked, the overload without a flag is used with the same forced
            // fields.
            if (toolbarSectionDialog.Checked)
                mMyCore.Section.SetSetting(setting, GalviTecSection.SETTING_FLAG.SETTING_FLAG_USE_AXISALIGNMENT);
            else
                mMyCore.Section.SetSetting(setting);
        }

        /////////////////////////////////////////////////////////////////////
        // Tools - Alignment
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionAlign_X_Click(object sender, EventArgs e)
        {

            // Align takes an axis as three components. The X, Y and Z items pass the unit vectors
            // (1,0,0), (0,1,0) and (0,0,1).
            mMyCore.Section.Align(1, 0, 0);

        }

        private void toolbarSectionAlign_Y_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Align(0, 1, 0);

        }

        private void toolbarSectionAlign_Z_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Align(0, 0, 1);

        }

        /////////////////////////////////////////////////////////////////////
        // Section Add
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionAddSection_Click(object sender, EventArgs e)
        {
            GalviTecSection section = mMyCore.Section.AddSection();
            // A new section takes its cap stroke and fill state from the two cap toggles, so a
            // section created while a toggle is off starts with that cap off. Every add handler
            // below copies both toggles the same way.
            section.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            section.CapFillEnabled = toolbarSectionCapFill.Checked;

            // Statistics runs only after a plain section is added. The box, in-box and
            // selection-based handlers do not call it.
            mMyCore.Section.Statistics();
        }

        private void toolbarSectionAddBox_Click(object sender, EventArgs e)
        {

            GalviTecSectionBox msectionBox = mMyCore.Section.AddSectionBox();
            msectionBox.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msectionBox.CapFillEnabled = toolbarSectionCapFill.Checked;


        }

        private void toolbarSectionAddInBox_Click(object sender, EventArgs e)
        {
            GalviTecSectionInBox msectionInbox = mMyCore.Section.AddSectionInBox();
            msectionInbox.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msectionInbox.CapFillEnabled = toolbarSectionCapFill.Checked;
           
        }

        private void toolbarSectionAddPartSection_Click(object sender, EventArgs e)
        {
            // This cuts using the current selection, and the result gets the same cap states as a
            // plain section.
            GalviTecSection msection = mMyCore.Section.CutImmediatelyWithSelectedObject();
            msection.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msection.CapFillEnabled = toolbarSectionCapFill.Checked;
        }

        private void toolbarSectionAddPartBox_Click(object sender, EventArgs e)
        {
            GalviTecSectionBox msectionBox = mMyCore.Section.CutWithSelectedBBox();
            msectionBox.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msectionBox.CapFillEnabled = toolbarSectionCapFill.Checked;
        }

        /////////////////////////////////////////////////////////////////////
        // Section Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionShowPlane_Click(object sender, EventArgs e)
        {
            mMyCore.Section.ShowPlane(toolbarSectionShowPlane.Checked);
        }

        private void toolbarSectionEnable_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Enable(true);
        }

        private void toolbarSectionDisable_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Enable(false);

        }

        private void toolbarSectionShow_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Show(true);
        }

        private void toolbarSectionHide_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Show(false);

        }
        private void toolbarSectionManipulator_Click(object sender, EventArgs e)
        {
            // The check state is inverted on the way down. A checked manipulator means the
            // composer is not disabled, so SetDisableComposer receives false.
            mMyCore.Section.SetDisableComposer(!toolbarSectionManipulator.Checked);
        }

        private void toolbarSectionChangeDirection_Click(object sender, EventArgs e)
        {
            // The manager-level flip always runs. When useZvizSection is false, the selected plain
            // section and the selected in-box section are also flipped one by one. Either may be
            // null when nothing of that kind is selected, and both are flipped when both exist.
            mMyCore.Section.ChangeDirection();
            if (useZvizSection == false)
            {
                GalviTecSection section = mMyCore.Section.GetSelectedSection();
                if (section != null)
                {
                    section.ChangeDirection();
                }

                GalviTecSectionInBox sectionInbox = mMyCore.Section.GetSelectedSectionInbox();
                if (sectionInbox != null)
                {
                    sectionInbox.ChangeDirection();
                }
            }
        }

        private void toolbarSectionDeleteSelection_Click(object sender, EventArgs e)
        {
            mMyCore.Section.DeleteSelected();

            if (useZvizSection == false)
            {
                mMyCore.Section.DeleteSelected();
            }
        }

        private void toolbarSectionDeleteAll_Click(object sender, EventArgs e)
        {
            mMyCore.Section.DeleteAll();

            if (useZvizSection == false)
            {
                mMyCore.Section.DeleteAll();
            }
        }

        private void toolbarSectionCapFill_Click(object sender, EventArgs e)
        {
            mMyCore.Section.SetCapFillEnabled(toolbarSectionCapFill.Checked);

            if (useZvizSection == false)
            {
                mMyCore.Section.SetCapFillEnabled(toolbarSectionCapFill.Checked);
            }
        }

        private void toolbarSectionCapStroke_Click(object sender, EventArgs e)
        {
            mMyCore.Section.SetCapStrokeEnabled(toolbarSectionCapStroke.Checked);

            if (useZvizSection == false)
            {
                mMyCore.Section.SetCapStrokeEnabled(toolbarSectionCapStroke.Checked);
            }
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Primitive
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Create
        ////////////////////////////////////////////////////////////////////
        private void toolbarPrimitiveBox_Click(object sender, EventArgs e)
        {
            // The box button serves two modes. In sketch mode it draws a line, in primitive mode
            // it creates a box, and in neither mode it does nothing. The other primitive buttons
            // create their shape without checking the mode.
            if (mMyCore.Primitive.IsSketchMode())
                mMyCore.Primitive.SketchLine();
            else if (mMyCore.Primitive.IsPrimitiveMode())
            {
                mMyCore.Primitive.CreateBox();
            }
        }

        private void toolbarPrimitivePyramid_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreatePyramid(0, 0, 0.25f);
        }

        private void toolbarPrimitiveCylinder_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateCylinder(0, 0, 0.25f);
        }

        private void toolbarPrimitiveObliqueCylinder_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateObliqueCylinder(0, 0, 0.25f);
        }

        private void toolbarPrimitiveCone_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateCone(0, 0, 0.25f);
        }

        private void toolbarPrimitiveCircularTorus_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateCircularTorus(0, 0);
        }

        private void toolbarPrimitiveRectangularTorus_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateRectangularTorus(0, 0);
        }

        private void toolbarPrimitiveSphere_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateSphere( 0, 0, 0.25f);
        }


        private void toolbarPrimitiveSpheroid_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateSpheroid(0, 0, 0.25f);
        }

        private void toolbarPrimitiveHemisphere_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateHemisphere(0, 0, 0.25f);
        }

        #endregion
        #region Command

        #endregion 


        //////////////////////////////////////////////////////////////////////
        #region Simulation
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarSnapshotCreate_Click(object sender, EventArgs e)
        {
            mMyCore.Snapshot.Create();
        }

        private void toolbarSnapshotDeleteSelected_Click(object sender, EventArgs e)
        {
            mMyCore.Snapshot.DeleteSelected();
        }

        private void toolbarSnapshotDeleteAll_Click(object sender, EventArgs e)
        {
            mMyCore.Snapshot.DeleteAll();
        }

        /////////////////////////////////////////////////////////////////////
        // Sketch
        /////////////////////////////////////////////////////////////////////

        private void toolbarSnapshotSketchPen_Click(object sender, EventArgs e)
        {
            // Every drawing tool here calls SetSketchMode before choosing its mouse action; keep
            // that order when adding a tool. The delete tools below do not call SetSketchMode.
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_DIRECT_FREEHAND_CURVE);
        }

        private void toolbarSnapshotSketchText_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_TEXT);
        }

        private void toolbarSnapshotSketchLine_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_LINE);
        }

        private void toolbarSnapshotSketchPolyline_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_POLYLINE);
        }

        private void toolbarSnapshotSketchFreehandCurve_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_FREEHAND_CURVE);
        }

        private void toolbarSnapshotSketchArrow_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_ARROW);
        }

        private void toolbarSnapshotSketchCircle_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_CIRCLE);
        }

        private void toolbarSnapshotSketchEllipse_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_ELLIPSE);
        }

        private void toolbarSnapshotSketchRectangle_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_RECTANGLE);
        }

        private void toolbarSnapshotSketchCloud_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_FIXED_CLOUD);
        }

        private void toolbarSnapshotSketchFixedCloud_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_MOVABLE_CLOUD);
        }
        

        private void toolbarSnapshotSketchDeleteInRegion_Click(object sender, EventArgs e)
        {
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_DELETE_IN_REGION);
        }

        private void toolbarSnapshotSketchDeleteSelected_Click(object sender, EventArgs e)
        {
            // This switches to region delete and then removes the sketch objects that are already
            // selected, going through Local rather than Snapshot.
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_DELETE_IN_REGION);
            mMyCore.Local.DeleteSketchSelectedObject();
        }


        private void toolbarSnapshotSketchDeleteAll_Click(object sender, EventArgs e)
        {
            // Deleting the whole sketch goes through Snapshot, unlike the selected delete above,
            // which goes through Local.
            mMyCore.Snapshot.DeleteSketch();
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Observer
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarObserverPlace_Click(object sender, EventArgs e)
        {
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_PLACE_OBSERVER);
        }

        private void toolbarObserverCameraDirection_Click(object sender, EventArgs e)
        {
            // The log line is written only when the option turns on. UseCameraDirection runs in
            // both states with the current check value.
            if (toolbarObserverCameraDirection.Checked)
                mMyCore.DumpString("[ღ⌂x]");

            mMyCore.Observer.UseCameraDirection(toolbarObserverCameraDirection.Checked);
        }

        private void toolbarObserverCone_Click(object sender, EventArgs e)
        {
            // As with the camera direction, the log line is written only when the option turns on,
            // while UseConeView gets the check value either way.
            if (toolbarObserverCone.Checked)
                mMyCore.DumpString("[ℳ⌻]");

            mMyCore.Observer.UseConeView(toolbarObserverCone.Checked);
        }

        private void toolbarObserverAnalyze_Click(object sender, EventArgs e)
        {
             mMyCore.Observer.AnalyzeViewableArea();
        }

        private void toolbarObserverCancelAnalyze_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.CancelAnalyzingViewableArea();
        }
        /////////////////////////////////////////////////////////////////////
        // Tools
        /////////////////////////////////////////////////////////////////////
        private void toolbarObserverSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Export observer";
            // Export runs only on OK, and cancelling skips the call. The file name is passed
            // exactly as chosen, since the dialog sets no filter or default extension.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mMyCore.Observer.Export(dlg.FileName);
            }
        }

        private void toolbarObserverLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Import observer";
            // Import runs only on OK. The chosen path goes to the observer as is, with no filter
            // on the dialog.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mMyCore.Observer.Import(dlg.FileName);
            }
        }
        /////////////////////////////////////////////////////////////////////
        // View
        /////////////////////////////////////////////////////////////////////

        private void toolbarObserverShow_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.ShowResult(toolbarObserverShow.Checked);
        }

        private void toolbarObserverViewFrom_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.ViewFrom(toolbarObserverViewFrom.Checked);
        }

        private void toolbarObserverShowRange_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.ShowRange(toolbarObserverShowRange.Checked);
        }

        #endregion   
        //////////////////////////////////////////////////////////////////////
        #region Command

        #endregion 
        #endregion
    }
}

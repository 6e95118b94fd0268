/*
 * Sets images, sizes, labels and click handlers for the toolbar items, drop-down menus and status
 * bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET
{
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// The list buttons share one click handler, and so do the selection-box show/hide buttons
        /// and its two delete buttons.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.toolbarHomeWindowUDATree.ToolTipText = "속성 트리";
            this.toolbarHomeWindowUDATree.Click += new System.EventHandler(this.toolbarHomeWindowUDATree_Click);
            this.toolbarHomeWindowNodeGroup.Image = global::GalviTec.NET.Properties.Resources.NodeGroup_16x16;
            this.toolbarHomeWindowNodeGroup.Name = "toolbarHomeWindowNodeGroup";
            this.toolbarHomeWindowNodeGroup.Size = new System.Drawing.Size(190, 22);
            this.toolbarHomeWindowNodeGroup.Text = "노드 그룹";
            this.toolbarHomeWindowNodeGroup.ToolTipText = "노드 그룹";
            this.toolbarHomeWindowNodeGroup.Click += new System.EventHandler(this.toolbarHomeNodeGroup_Click);
            this.toolbarHomeWindowSeparator1.Name = "toolbarHomeWindowSeparator1";
            this.toolbarHomeWindowSeparator1.Size = new System.Drawing.Size(187, 6);
            this.toolbarHomeWindow2DProjection.Image = global::GalviTec.NET.Properties.Resources.PROJECTION_16x16;
            this.toolbarHomeWindow2DProjection.Name = "toolbarHomeWindow2DProjection";
            this.toolbarHomeWindow2DProjection.Size = new System.Drawing.Size(190, 22);
            this.toolbarHomeWindow2DProjection.Text = "2D Projection";
            this.toolbarHomeWindow2DProjection.Click += new System.EventHandler(this.toolbarHomeWindow2DProjection_Click);
            this.toolbarHomeWindowPMI.Image = global::GalviTec.NET.Properties.Resources.Pmi_16x16;
            this.toolbarHomeWindowPMI.Name = "toolbarHomeWindowPMI";
            this.toolbarHomeWindowPMI.Size = new System.Drawing.Size(190, 22);
            this.toolbarHomeWindowPMI.Text = "PMI";
            this.toolbarHomeWindowPMI.Click += new System.EventHandler(this.toolbarHomeWindowPMI_Click);
            this.toolbarHomeWindowEnvironment.Name = "toolbarHomeWindowEnvironment";
            this.toolbarHomeWindowEnvironment.Size = new System.Drawing.Size(190, 22);
            this.toolbarHomeWindowEnvironment.Text = "환경";
            this.toolbarHomeWindowEnvironment.Click += new System.EventHandler(this.toolbarHomeWindowEnvironment_Click);
            this.toolbarHomeWindowGenericData.Name = "toolbarHomeWindowGenericData";
            this.toolbarHomeWindowGenericData.Size = new System.Drawing.Size(190, 22);
            this.toolbarHomeWindowGenericData.Text = "Generic";
            this.toolbarHomeWindowGenericData.Click += new System.EventHandler(this.toolbarHomeWindowGenericData_Click);
            this.toolbarHomeRecording.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeRecording.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarHomeRecordingWmf,
            this.toolbarHomeRecordingFfmpeg,
            this.toolbarHomeRecordingCancel});
            this.toolbarHomeRecording.Image = global::GalviTec.NET.Properties.Resources.Record_16x16;
            this.toolbarHomeRecording.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarHomeRecording.Name = "toolbarHomeRecording";
            this.toolbarHomeRecording.Size = new System.Drawing.Size(29, 22);
            this.toolbarHomeRecording.Text = "toolbarHomeRecording";
            this.toolbarHomeRecording.ToolTipText = "화면 녹화";
            this.toolbarHomeRecordingWmf.Image = global::GalviTec.NET.Properties.Resources.Record_16x16;
            this.toolbarHomeRecordingWmf.Name = "toolbarHomeRecordingWmf";
            this.toolbarHomeRecordingWmf.Size = new System.Drawing.Size(173, 22);
            this.toolbarHomeRecordingWmf.Text = "WMF 방식 녹화";
            this.toolbarHomeRecordingWmf.Click += new System.EventHandler(this.toolbarHomeRecordingWmf_Click);
            this.toolbarHomeRecordingFfmpeg.Image = global::GalviTec.NET.Properties.Resources.Record_16x16;
            this.toolbarHomeRecordingFfmpeg.Name = "toolbarHomeRecordingFfmpeg";
            this.toolbarHomeRecordingFfmpeg.Size = new System.Drawing.Size(173, 22);
            this.toolbarHomeRecordingFfmpeg.Text = "FFmpeg 방식 녹화";
            this.toolbarHomeRecordingFfmpeg.Click += new System.EventHandler(this.toolbarHomeRecordingFfmpeg_Click);
            this.toolbarHomeRecordingCancel.Enabled = false;
            this.toolbarHomeRecordingCancel.Image = global::GalviTec.NET.Properties.Resources.Command_Stop_16x16;
            this.toolbarHomeRecordingCancel.Name = "toolbarHomeRecordingCancel";
            this.toolbarHomeRecordingCancel.Size = new System.Drawing.Size(173, 22);
            this.toolbarHomeRecordingCancel.Text = "녹화 취소";
            this.toolbarHomeRecordingCancel.Click += new System.EventHandler(this.toolbarHomeRecordingCancel_Click);
            this.toolbarHomeSeparator5.Name = "toolbarHomeSeparator5";
            this.toolbarHomeSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolbarHomeTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeTools.Image = global::GalviTec.NET.Properties.Resources.Application_ShowSettings_16x16;
            this.toolbarHomeTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarHomeTools.Name = "toolbarHomeTools";
            this.toolbarHomeTools.Size = new System.Drawing.Size(23, 22);
            this.toolbarHomeTools.Text = "설정";
            this.toolbarHomeTools.Click += new System.EventHandler(this.toolbarHomeTools_Click);
            this.toolbarHomeInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeInfo.Image = global::GalviTec.NET.Properties.Resources.Application_ShowInformation_16x16;
            this.toolbarHomeInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarHomeInfo.Name = "toolbarHomeInfo";
            this.toolbarHomeInfo.Size = new System.Drawing.Size(23, 22);
            this.toolbarHomeInfo.Text = "정보...";
            this.toolbarHomeInfo.Click += new System.EventHandler(this.toolbarHomeInfo_Click);
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 25);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusbarInfo});
            this.statusBar.Location = new System.Drawing.Point(0, 456);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1301, 22);
            this.statusBar.TabIndex = 2;
            this.statusBar.Text = "statusStrip1";
            this.statusbarInfo.Name = "statusbarInfo";
            this.statusbarInfo.Size = new System.Drawing.Size(40, 17);
            this.statusbarInfo.Text = "NONE";
            this.toolbarNote.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarNote.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarNoteList,
            this.toolStripSeparator13,
            this.toolbarNoteSurface,
            this.toolbarNote3D,
            this.toolbarNote2D,
            this.toolbarNoteSeparator1,
            this.toolbarNoteVisibleGroup,
            this.toolbarNoteArrangeText,
            this.toolbarNoteSeparator2,
            this.toolbarNoteDelete,
            this.toolbarNoteClear,
            this.toolbarNoteSeparator3});
            this.toolbarNote.Location = new System.Drawing.Point(3, 25);
            this.toolbarNote.Name = "toolbarNote";
            this.toolbarNote.Size = new System.Drawing.Size(220, 25);
            this.toolbarNote.TabIndex = 1;
            this.toolbarNote.Text = "Toolbar Note";
            this.toolbarNoteList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNoteList.Image = global::GalviTec.NET.Properties.Resources.Note_ShowList_16x16;
            this.toolbarNoteList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNoteList.Name = "toolbarNoteList";
            this.toolbarNoteList.Size = new System.Drawing.Size(23, 22);
            this.toolbarNoteList.Text = "노트 목록";
            this.toolbarNoteList.Click += new System.EventHandler(this.toolbarListControl_Click);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            this.toolbarNoteSurface.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNoteSurface.Image = global::GalviTec.NET.Properties.Resources.Note_Surface_16x16;
            this.toolbarNoteSurface.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNoteSurface.Name = "toolbarNoteSurface";
            this.toolbarNoteSurface.Size = new System.Drawing.Size(23, 22);
            this.toolbarNoteSurface.Text = "표면노트...";
            this.toolbarNoteSurface.Click += new System.EventHandler(this.toolbarNoteSurface_Click);
            this.toolbarNote3D.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNote3D.Image = global::GalviTec.NET.Properties.Resources.Note_ThreeDimensional_16x16;
            this.toolbarNote3D.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNote3D.Name = "toolbarNote3D";
            this.toolbarNote3D.Size = new System.Drawing.Size(23, 22);
            this.toolbarNote3D.Text = "3D 노트...";
            this.toolbarNote3D.Click += new System.EventHandler(this.toolbarNote3D_Click);
            this.toolbarNote2D.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNote2D.Image = global::GalviTec.NET.Properties.Resources.Note_TwoDimensional_16x16;
            this.toolbarNote2D.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNote2D.Name = "toolbarNote2D";
            this.toolbarNote2D.Size = new System.Drawing.Size(23, 22);
            this.toolbarNote2D.Text = "2D 노트...";
            this.toolbarNote2D.Click += new System.EventHandler(this.toolbarNote2D_Click);
            this.toolbarNoteSeparator1.Name = "toolbarNoteSeparator1";
            this.toolbarNoteSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolbarNoteVisibleGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNoteVisibleGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarNoteShowAll,
            this.toolbarNoteHideAll,
            this.toolStripSeparator2,
            this.toolbarNoteShowKind,
            this.toolbarNoteHideKind});
            this.toolbarNoteVisibleGroup.Image = global::GalviTec.NET.Properties.Resources.Visibility_ShowAll_16x16;
            this.toolbarNoteVisibleGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNoteVisibleGroup.Name = "toolbarNoteVisibleGroup";
            this.toolbarNoteVisibleGroup.Size = new System.Drawing.Size(29, 22);
            this.toolbarNoteVisibleGroup.Text = "보이기 / 숨기기";
            this.toolbarNoteShowAll.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.toolbarNoteShowAll.Name = "toolbarNoteShowAll";
            this.toolbarNoteShowAll.Size = new System.Drawing.Size(SnapWidth, 22);
            this.toolbarNoteShowAll.Text = "모두 보이기";
            this.toolbarNoteShowAll.Click += new System.EventHandler(this.toolbarNoteShowAll_Click);
            this.toolbarNoteHideAll.Image = global::GalviTec.NET.Properties.Resources.Command_Hide_16x16;
            this.toolbarNoteHideAll.Name = "toolbarNoteHideAll";
            this.toolbarNoteHideAll.Size = new System.Drawing.Size(SnapWidth, 22);
            this.toolbarNoteHideAll.Text = "모두 숨기기";
            this.toolbarNoteHideAll.Click += new System.EventHandler(this.toolbarNoteHideAll_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(147, 6);
            this.toolbarNoteShowKind.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarNoteShowKindSurface,
            this.toolbarNoteShowKind3D,
            this.toolbarNoteShowKind2D});
            this.toolbarNoteShowKind.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.toolbarNoteShowKind.Name = "toolbarNoteShowKind";
            this.toolbarNoteShowKind.Size = new System.Drawing.Size(SnapWidth, 22);
            this.toolbarNoteShowKind.Text = "유형별 보이기";
            this.toolbarNoteShowKindSurface.Image = global::GalviTec.NET.Properties.Resources.Note_Surface_16x16;
            this.toolbarNoteShowKindSurface.Name = "toolbarNoteShowKindSurface";
            this.toolbarNoteShowKindSurface.Size = new System.Drawing.Size(126, 22);
            this.toolbarNoteShowKindSurface.Text = "표면 노트";
            this.toolbarNoteShowKindSurface.Click += new System.EventHandler(this.toolbarNoteShowKindSurface_Click);
            this.toolbarNoteShowKind3D.Image = global::GalviTec.NET.Properties.Resources.Note_ThreeDimensional_16x16;
            this.toolbarNoteShowKind3D.Name = "toolbarNoteShowKind3D";
            this.toolbarNoteShowKind3D.Size = new System.Drawing.Size(126, 22);
            this.toolbarNoteShowKind3D.Text = "3D 노트";
            this.toolbarNoteShowKind3D.Click += new System.EventHandler(this.toolbarNoteShowKind3D_Click);
            this.toolbarNoteShowKind2D.Image = global::GalviTec.NET.Properties.Resources.Note_TwoDimensional_16x16;
            this.toolbarNoteShowKind2D.Name = "toolbarNoteShowKind2D";
            this.toolbarNoteShowKind2D.Size = new System.Drawing.Size(126, 22);
            this.toolbarNoteShowKind2D.Text = "2D 노트";
            this.toolbarNoteShowKind2D.Click += new System.EventHandler(this.toolbarNoteShowKind2D_Click);
            this.toolbarNoteHideKind.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarNoteHideKindSurface,
            this.toolbarNoteHideKind3D,
            this.toolbarNoteHideKind2D});
            this.toolbarNoteHideKind.Image = global::GalviTec.NET.Properties.Resources.Command_Hide_16x16;
            this.toolbarNoteHideKind.Name = "toolbarNoteHideKind";
            this.toolbarNoteHideKind.Size = new System.Drawing.Size(SnapWidth, 22);
            this.toolbarNoteHideKind.Text = "유형별 숨기기";
            this.toolbarNoteHideKindSurface.Image = global::GalviTec.NET.Properties.Resources.Note_Surface_16x16;
            this.toolbarNoteHideKindSurface.Name = "toolbarNoteHideKindSurface";
            this.toolbarNoteHideKindSurface.Size = new System.Drawing.Size(126, 22);
            this.toolbarNoteHideKindSurface.Text = "표면 노트";
            this.toolbarNoteHideKindSurface.Click += new System.EventHandler(this.toolbarNoteHideKindSurface_Click);
            this.toolbarNoteHideKind3D.Image = global::GalviTec.NET.Properties.Resources.Note_ThreeDimensional_16x16;
            this.toolbarNoteHideKind3D.Name = "toolbarNoteHideKind3D";
            this.toolbarNoteHideKind3D.Size = new System.Drawing.Size(126, 22);
            this.toolbarNoteHideKind3D.Text = "3D 노트";
            this.toolbarNoteHideKind3D.Click += new System.EventHandler(this.toolbarNoteHideKind3D_Click);
            this.toolbarNoteHideKind2D.Image = global::GalviTec.NET.Properties.Resources.Note_TwoDimensional_16x16;
            this.toolbarNoteHideKind2D.Name = "toolbarNoteHideKind2D";
            this.toolbarNoteHideKind2D.Size = new System.Drawing.Size(126, 22);
            this.toolbarNoteHideKind2D.Text = "2D 노트";
            this.toolbarNoteHideKind2D.Click += new System.EventHandler(this.toolbarNoteHideKind2D_Click);
            this.toolbarNoteArrangeText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNoteArrangeText.Image = global::GalviTec.NET.Properties.Resources.DRAWMARKUP_TEXT_16x16;
            this.toolbarNoteArrangeText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNoteArrangeText.Name = "toolbarNoteArrangeText";
            this.toolbarNoteArrangeText.Size = new System.Drawing.Size(23, 22);
            this.toolbarNoteArrangeText.Text = "텍스트 자동 배치";
            this.toolbarNoteArrangeText.Click += new System.EventHandler(this.toolbarNoteArrangeText_Click);
            this.toolbarNoteSeparator2.Name = "toolbarNoteSeparator2";
            this.toolbarNoteSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolbarNoteDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNoteDelete.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.toolbarNoteDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNoteDelete.Name = "toolbarNoteDelete";
            this.toolbarNoteDelete.Size = new System.Drawing.Size(23, 22);
            this.toolbarNoteDelete.Text = "선택 삭제";
            this.toolbarNoteDelete.Click += new System.EventHandler(this.toolbarNoteDelete_Click);
            this.toolbarNoteClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNoteClear.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            this.toolbarNoteClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNoteClear.Name = "toolbarNoteClear";
            this.toolbarNoteClear.Size = new System.Drawing.Size(23, 22);
            this.toolbarNoteClear.Text = "전체 삭제";
            this.toolbarNoteClear.Click += new System.EventHandler(this.toolbarNoteClear_Click);
            this.toolbarNoteSeparator3.Name = "toolbarNoteSeparator3";
            this.toolbarNoteSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolbarNoteSeparator3.Visible = false;
            this.toolbarMeasure.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarMeasure.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarMeasureList,
            this.toolStripSeparator15,
            this.toolbarMeasureDynamic,
            this.toolbarMeasureSeparator1,
            this.toolbarMeasurePosition,
            this.toolbarMeasureSeparator2,
            this.toolbarMeasureDistance,
            this.toolbarMeasureDistanceAxis,
            this.toolbarMeasureDistanceMulti,
            this.toolbarMeasureSeparator3,
            this.toolbarMeasureArea,
            this.toolbarMeasureAngle,
            this.toolbarMeasureSeparator5,
            this.toolbarMeasureShow,
            this.toolbarMeasureHide,
            this.toolbarMeasureArrangeText,
            this.toolbarMeasureSeparator7,
            this.toolbarMeasureDelete,
            this.toolbarMeasureClear});
            this.toolbarMeasure.Location = new System.Drawing.Point(3, 50);
            this.toolbarMeasure.Name = "toolbarMeasure";
            this.toolbarMeasure.Size = new System.Drawing.Size(402, 25);
            this.toolbarMeasure.TabIndex = 2;
            this.toolbarMeasure.Text = "Toolbar Measure";
            this.toolbarMeasureList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureList.Image = global::GalviTec.NET.Properties.Resources.Measure_ShowList_16x16;
            this.toolbarMeasureList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureList.Name = "toolbarMeasureList";
            this.toolbarMeasureList.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureList.Text = "측정 목록";
            this.toolbarMeasureList.Click += new System.EventHandler(this.toolbarListControl_Click);
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            this.toolbarMeasureDynamic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureDynamic.Image = global::GalviTec.NET.Properties.Resources.Measure_Dynamic_16x16;
            this.toolbarMeasureDynamic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureDynamic.Name = "toolbarMeasureDynamic";
            this.toolbarMeasureDynamic.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureDynamic.Text = "동적 측정";
            this.toolbarMeasureDynamic.ToolTipText = "동적 측정";
            this.toolbarMeasureDynamic.Click += new System.EventHandler(this.toolbarMeasureDynamic_Click);
            this.toolbarMeasureSeparator1.Name = "toolbarMeasureSeparator1";
            this.toolbarMeasureSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolbarMeasurePosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasurePosition.Image = global::GalviTec.NET.Properties.Resources.Measure_Coordinate_16x16;
            this.toolbarMeasurePosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasurePosition.Name = "toolbarMeasurePosition";
            this.toolbarMeasurePosition.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasurePosition.Text = "좌표";
            this.toolbarMeasurePosition.Click += new System.EventHandler(this.toolbarMeasurePosition_Click);
            this.toolbarMeasureSeparator2.Name = "toolbarMeasureSeparator2";
            this.toolbarMeasureSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolbarMeasureDistance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureDistance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarMeasureDistance1,
            this.toolbarMeasureDistance3,
            this.toolbarMeasureDistance4,
            this.toolbarMeasureDistance5,
            this.toolbarMeasureDistance6,
            this.toolbarMeasureDistance7});
            this.toolbarMeasureDistance.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointDistance_16x16;
            this.toolbarMeasureDistance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureDistance.Name = "toolbarMeasureDistance";
            this.toolbarMeasureDistance.Size = new System.Drawing.Size(29, 22);
            this.toolbarMeasureDistance.Text = "거리 측정";
            this.toolbarMeasureDistance1.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointDistance_16x16;
            this.toolbarMeasureDistance1.Name = "toolbarMeasureDistance1";
            this.toolbarMeasureDistance1.Size = new System.Drawing.Size(191, 22);
            this.toolbarMeasureDistance1.Text = "거리";
            this.toolbarMeasureDistance1.Click += new System.EventHandler(this.toolbarMeasureDistance1_Click);
            this.toolbarMeasureDistance3.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointCustomAxisDistance_16x16;
            this.toolbarMeasureDistance3.Name = "toolbarMeasureDistance3";
            this.toolbarMeasureDistance3.Size = new System.Drawing.Size(191, 22);
            this.toolbarMeasureDistance3.Text = "기준선 방향";
            this.toolbarMeasureDistance3.Click += new System.EventHandler(this.toolbarMeasureDistance3_Click);
            this.toolbarMeasureDistance4.Image = global::GalviTec.NET.Properties.Resources.Measure_ParallelPlanesDistance_16x16;
            this.toolbarMeasureDistance4.Name = "toolbarMeasureDistance4";
            this.toolbarMeasureDistance4.Size = new System.Drawing.Size(191, 22);
            this.toolbarMeasureDistance4.Text = "평행면 거리";
            this.toolbarMeasureDistance4.Click += new System.EventHandler(this.toolbarMeasureDistance4_Click);
            this.toolbarMeasureDistance5.Image = global::GalviTec.NET.Properties.Resources.Measure_ObjectToObjectMinimumDistance_16x16;
            this.toolbarMeasureDistance5.Name = "toolbarMeasureDistance5";
            this.toolbarMeasureDistance5.Size = new System.Drawing.Size(191, 22);
            this.toolbarMeasureDistance5.Text = "최단 거리";
            this.toolbarMeasureDistance5.Click += new System.EventHandler(this.toolbarMeasureDistance5_Click);
            this.toolbarMeasureDistance6.Image = global::GalviTec.NET.Properties.Resources.Measure_CylinderToPlaneDistance_16x16;
            this.toolbarMeasureDistance6.Name = "toolbarMeasureDistance6";
            this.toolbarMeasureDistance6.Size = new System.Drawing.Size(191, 22);
            this.toolbarMeasureDistance6.Text = "BOP (Bottom of Pipe)";
            this.toolbarMeasureDistance6.Click += new System.EventHandler(this.toolbarMeasureDistance6_Click);
            this.toolbarMeasureDistance7.Image = global::GalviTec.NET.Properties.Resources.Measure_CylinderToPlaneDistance_16x16;
            this.toolbarMeasureDistance7.Name = "toolbarMeasureDistance7";
            this.toolbarMeasureDistance7.Size = new System.Drawing.Size(191, 22);
            this.toolbarMeasureDistance7.Text = "COP (Center of Pipe)";
            this.toolbarMeasureDistance7.Click += new System.EventHandler(this.toolbarMeasureDistance7_Click);
            this.toolbarMeasureDistanceAxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureDistanceAxis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarMeasureDistanceAxisXYZ,
            this.toolbarMeasureDistanceAxisX,
            this.toolbarMeasureDistanceAxisY,
            this.toolbarMeasureDistanceAxisZ});
            this.toolbarMeasureDistanceAxis.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointAxisDistance_16x16;
            this.toolbarMeasureDistanceAxis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureDistanceAxis.Name = "toolbarMeasureDistanceAxis";
            this.toolbarMeasureDistanceAxis.Size = new System.Drawing.Size(29, 22);
            this.toolbarMeasureDistanceAxis.Text = "축 방향 거리 측정";
            this.toolbarMeasureDistanceAxisXYZ.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointAxisDistance_16x16;
            this.toolbarMeasureDistanceAxisXYZ.Name = "toolbarMeasureDistanceAxisXYZ";
            this.toolbarMeasureDistanceAxisXYZ.Size = new System.Drawing.Size(175, 22);
            this.toolbarMeasureDistanceAxisXYZ.Text = "축 방향 거리 (XYZ)";
            this.toolbarMeasureDistanceAxisXYZ.Click += new System.EventHandler(this.toolbarMeasureDistanceAxisXYZ_Click);
            this.toolbarMeasureDistanceAxisX.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointAxisXDistance_16x16;
            this.toolbarMeasureDistanceAxisX.Name = "toolbarMeasureDistanceAxisX";
            this.toolbarMeasureDistanceAxisX.Size = new System.Drawing.Size(175, 22);
            this.toolbarMeasureDistanceAxisX.Text = "X축 방향 거리";
            this.toolbarMeasureDistanceAxisX.Click += new System.EventHandler(this.toolbarMeasureDistanceAxisX_Click);
            this.toolbarMeasureDistanceAxisY.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointAxisYDistance_16x16;
            this.toolbarMeasureDistanceAxisY.Name = "toolbarMeasureDistanceAxisY";
            this.toolbarMeasureDistanceAxisY.Size = new System.Drawing.Size(175, 22);
            this.toolbarMeasureDistanceAxisY.Text = "Y축 방향 거리";
            this.toolbarMeasureDistanceAxisY.Click += new System.EventHandler(this.toolbarMeasureDistanceAxisY_Click);
            this.toolbarMeasureDistanceAxisZ.Image = global::GalviTec.NET.Properties.Resources.Measure_PointToPointAxisZDistance_16x16;
            this.toolbarMeasureDistanceAxisZ.Name = "toolbarMeasureDistanceAxisZ";
            this.toolbarMeasureDistanceAxisZ.Size = new System.Drawing.Size(175, 22);
            this.toolbarMeasureDistanceAxisZ.Text = "Z축 방향 거리";
            this.toolbarMeasureDistanceAxisZ.Click += new System.EventHandler(this.toolbarMeasureDistanceAxisZ_Click);
            this.toolbarMeasureDistanceMulti.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureDistanceMulti.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarMeasureDistanceMulti1,
            this.toolbarMeasureDistanceMultiX,
            this.toolbarMeasureDistanceMultiY,
            this.toolbarMeasureDistanceMultiZ});
            this.toolbarMeasureDistanceMulti.Image = global::GalviTec.NET.Properties.Resources.Measure_LinkedPointsDistance_16x16;
            this.toolbarMeasureDistanceMulti.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureDistanceMulti.Name = "toolbarMeasureDistanceMulti";
            this.toolbarMeasureDistanceMulti.Size = new System.Drawing.Size(29, 22);
            this.toolbarMeasureDistanceMulti.Text = "연속 거리 측정";
            this.toolbarMeasureDistanceMulti1.Image = global::GalviTec.NET.Properties.Resources.Measure_LinkedPointsDistance_16x16;
            this.toolbarMeasureDistanceMulti1.Name = "toolbarMeasureDistanceMulti1";
            this.toolbarMeasureDistanceMulti1.Size = new System.Drawing.Size(177, 22);
            this.toolbarMeasureDistanceMulti1.Text = "연속 거리";
            this.toolbarMeasureDistanceMulti1.Click += new System.EventHandler(this.toolbarMeasureDistanceMulti1_Click);
            this.toolbarMeasureDistanceMultiX.Image = global::GalviTec.NET.Properties.Resources.Measure_LinkedPointsXAxisDistance_16x16;
            this.toolbarMeasureDistanceMultiX.Name = "toolbarMeasureDistanceMultiX";
            this.toolbarMeasureDistanceMultiX.Size = new System.Drawing.Size(177, 22);
            this.toolbarMeasureDistanceMultiX.Text = "X축 방향 연속 거리";
            this.toolbarMeasureDistanceMultiX.Click += new System.EventHandler(this.toolbarMeasureDistanceMultiX_Click);
            this.toolbarMeasureDistanceMultiY.Image = global::GalviTec.NET.Properties.Resources.Measure_LinkedPointsYAxisDistance_16x16;
            this.toolbarMeasureDistanceMultiY.Name = "toolbarMeasureDistanceMultiY";
            this.toolbarMeasureDistanceMultiY.Size = new System.Drawing.Size(177, 22);
            this.toolbarMeasureDistanceMultiY.Text = "Y축 방향 연속 거리";
            this.toolbarMeasureDistanceMultiY.Click += new System.EventHandler(this.toolbarMeasureDistanceMultiY_Click);
            this.toolbarMeasureDistanceMultiZ.Image = global::GalviTec.NET.Properties.Resources.Measure_LinkedPointsZAxisDistance_16x16;
            this.toolbarMeasureDistanceMultiZ.Name = "toolbarMeasureDistanceMultiZ";
            this.toolbarMeasureDistanceMultiZ.Size = new System.Drawing.Size(177, 22);
            this.toolbarMeasureDistanceMultiZ.Text = "Z축 방향 연속 거리";
            this.toolbarMeasureDistanceMultiZ.Click += new System.EventHandler(this.toolbarMeasureDistanceMultiZ_Click);
            this.toolbarMeasureSeparator3.Name = "toolbarMeasureSeparator3";
            this.toolbarMeasureSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolbarMeasureArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureArea.Image = global::GalviTec.NET.Properties.Resources.Measure_LinkedPointsArea_16x16;
            this.toolbarMeasureArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureArea.Name = "toolbarMeasureArea";
            this.toolbarMeasureArea.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureArea.Text = "면적";
            this.toolbarMeasureArea.Click += new System.EventHandler(this.toolbarMeasureArea_Click);
            this.toolbarMeasureAngle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureAngle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarMeasureAnglePoints,
            this.toolbarMeasureAngleLines,
            this.toolbarMeasureAnglePointLines,
            this.toolbarMeasureAnglePlanes});
            this.toolbarMeasureAngle.Image = global::GalviTec.NET.Properties.Resources.Measure_Angle_16x16;
            this.toolbarMeasureAngle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureAngle.Name = "toolbarMeasureAngle";
            this.toolbarMeasureAngle.Size = new System.Drawing.Size(29, 22);
            this.toolbarMeasureAngle.Text = "각도";
            this.toolbarMeasureAnglePoints.Image = global::GalviTec.NET.Properties.Resources.Measure_Angle_16x16;
            this.toolbarMeasureAnglePoints.Name = "toolbarMeasureAnglePoints";
            this.toolbarMeasureAnglePoints.Size = new System.Drawing.Size(170, 22);
            this.toolbarMeasureAnglePoints.Text = "세 점의 각도";
            this.toolbarMeasureAnglePoints.Click += new System.EventHandler(this.toolbarMeasureAnglePoints_Click);
            this.toolbarMeasureAngleLines.Image = global::GalviTec.NET.Properties.Resources.Measure_Angle_16x16;
            this.toolbarMeasureAngleLines.Name = "toolbarMeasureAngleLines";
            this.toolbarMeasureAngleLines.Size = new System.Drawing.Size(170, 22);
            this.toolbarMeasureAngleLines.Text = "선과 선의 각도";
            this.toolbarMeasureAngleLines.Click += new System.EventHandler(this.toolbarMeasureAngleLines_Click);
            this.toolbarMeasureAnglePointLines.Image = global::GalviTec.NET.Properties.Resources.Measure_Angle_16x16;
            this.toolbarMeasureAnglePointLines.Name = "toolbarMeasureAnglePointLines";
            this.toolbarMeasureAnglePointLines.Size = new System.Drawing.Size(170, 22);
            this.toolbarMeasureAnglePointLines.Text = "점과 두 선의 각도";
            this.toolbarMeasureAnglePointLines.Click += new System.EventHandler(this.toolbarMeasureAnglePointLines_Click);
            this.toolbarMeasureAnglePlanes.Image = global::GalviTec.NET.Properties.Resources.Measure_PlaneToPlaneAngle_16x16;
            this.toolbarMeasureAnglePlanes.Name = "toolbarMeasureAnglePlanes";
            this.toolbarMeasureAnglePlanes.Size = new System.Drawing.Size(170, 22);
            this.toolbarMeasureAnglePlanes.Text = "면과 면의 각도";
            this.toolbarMeasureAnglePlanes.Click += new System.EventHandler(this.toolbarMeasureAnglePlanes_Click);
            this.toolbarMeasureSeparator5.Name = "toolbarMeasureSeparator5";
            this.toolbarMeasureSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolbarMeasureSeparator5.Visible = false;
            this.toolbarMeasureShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureShow.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.toolbarMeasureShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureShow.Name = "toolbarMeasureShow";
            this.toolbarMeasureShow.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureShow.Text = "모두 보이기";
            this.toolbarMeasureShow.Click += new System.EventHandler(this.toolbarMeasureShow_Click);
            this.toolbarMeasureHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureHide.Image = global::GalviTec.NET.Properties.Resources.Command_Hide_16x16;
            this.toolbarMeasureHide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureHide.Name = "toolbarMeasureHide";
            this.toolbarMeasureHide.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureHide.Text = "숨기기";
            this.toolbarMeasureHide.Click += new System.EventHandler(this.toolbarMeasureHide_Click);
            this.toolbarMeasureArrangeText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureArrangeText.Image = global::GalviTec.NET.Properties.Resources.DRAWMARKUP_TEXT_16x16;
            this.toolbarMeasureArrangeText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureArrangeText.Name = "toolbarMeasureArrangeText";
            this.toolbarMeasureArrangeText.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureArrangeText.Text = "텍스트 자동 배치";
            this.toolbarMeasureArrangeText.Click += new System.EventHandler(this.toolbarMeasureArrangeText_Click);
            this.toolbarMeasureSeparator7.Name = "toolbarMeasureSeparator7";
            this.toolbarMeasureSeparator7.Size = new System.Drawing.Size(6, 25);
            this.toolbarMeasureDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureDelete.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.toolbarMeasureDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureDelete.Name = "toolbarMeasureDelete";
            this.toolbarMeasureDelete.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureDelete.Text = "선택 삭제";
            this.toolbarMeasureDelete.Click += new System.EventHandler(this.toolbarMeasureDelete_Click);
            this.toolbarMeasureClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarMeasureClear.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            this.toolbarMeasureClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMeasureClear.Name = "toolbarMeasureClear";
            this.toolbarMeasureClear.Size = new System.Drawing.Size(23, 22);
            this.toolbarMeasureClear.Text = "전체 삭제";
            this.toolbarMeasureClear.Click += new System.EventHandler(this.toolbarMeasureClear_Click);
            this.toolbarDecal.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarDecal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarDecalList,
            this.toolStripSeparator20,
            this.toolbarDecalText,
            this.toolbarDecalImage,
            this.toolbarDecalArrow,
            this.toolStripSeparator21,
            this.toolbarDecalShowAll,
            this.toolbarDecalHideAll,
            this.toolStripSeparator22,
            this.toolbarDecalDeleteSelected,
            this.toolbarDecalDeleteAll,
            this.toolStripSeparator23});
            this.toolbarDecal.Location = new System.Drawing.Point(3, SnapWidth);
            this.toolbarDecal.Name = "toolbarDecal";
            this.toolbarDecal.Size = new System.Drawing.Size(197, 25);
            this.toolbarDecal.TabIndex = 4;
            this.toolbarDecal.Text = "Toolbar Decal";
            this.toolbarDecalList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalList.Image = global::GalviTec.NET.Properties.Resources.Decal_ShowList_16x16;
            this.toolbarDecalList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalList.Name = "toolbarDecalList";
            this.toolbarDecalList.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalList.Text = "toolStripButton1";
            this.toolbarDecalList.ToolTipText = "데칼 목록";
            this.toolbarDecalList.Click += new System.EventHandler(this.toolbarListControl_Click);
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(6, 25);
            this.toolbarDecalText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalText.Image = global::GalviTec.NET.Properties.Resources.Decal_CreateText_16x16;
            this.toolbarDecalText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalText.Name = "toolbarDecalText";
            this.toolbarDecalText.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalText.Text = "toolStripButton2";
            this.toolbarDecalText.ToolTipText = "문자열 데칼";
            this.toolbarDecalText.Click += new System.EventHandler(this.toolbarDecalText_Click);
            this.toolbarDecalImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalImage.Image = global::GalviTec.NET.Properties.Resources.Decal_CreateImage_16x16;
            this.toolbarDecalImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalImage.Name = "toolbarDecalImage";
            this.toolbarDecalImage.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalImage.Text = "toolStripButton3";
            this.toolbarDecalImage.ToolTipText = "이미지 데칼";
            this.toolbarDecalImage.Click += new System.EventHandler(this.toolbarDecalImage_Click);
            this.toolbarDecalArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalArrow.Image = global::GalviTec.NET.Properties.Resources.Decal_CreateArrow_16x16;
            this.toolbarDecalArrow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalArrow.Name = "toolbarDecalArrow";
            this.toolbarDecalArrow.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalArrow.Text = "toolbarDecalArrow";
            this.toolbarDecalArrow.ToolTipText = "화살표 데칼";
            this.toolbarDecalArrow.Click += new System.EventHandler(this.toolbarDecalArrow_Click);
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 25);
            this.toolbarDecalShowAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalShowAll.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.toolbarDecalShowAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalShowAll.Name = "toolbarDecalShowAll";
            this.toolbarDecalShowAll.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalShowAll.Text = "toolStripButton4";
            this.toolbarDecalShowAll.ToolTipText = "모두 보이기";
            this.toolbarDecalShowAll.Click += new System.EventHandler(this.toolbarDecalShowAll_Click);
            this.toolbarDecalHideAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalHideAll.Image = global::GalviTec.NET.Properties.Resources.Command_Hide_16x16;
            this.toolbarDecalHideAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalHideAll.Name = "toolbarDecalHideAll";
            this.toolbarDecalHideAll.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalHideAll.Text = "toolStripButton5";
            this.toolbarDecalHideAll.ToolTipText = "모두 숨기";
            this.toolbarDecalHideAll.Click += new System.EventHandler(this.toolbarDecalHideAll_Click);
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 25);
            this.toolbarDecalDeleteSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalDeleteSelected.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.toolbarDecalDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalDeleteSelected.Name = "toolbarDecalDeleteSelected";
            this.toolbarDecalDeleteSelected.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalDeleteSelected.Text = "toolStripButton6";
            this.toolbarDecalDeleteSelected.ToolTipText = "선택 삭제";
            this.toolbarDecalDeleteSelected.Click += new System.EventHandler(this.toolbarDecalDeleteSelected_Click);
            this.toolbarDecalDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarDecalDeleteAll.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            this.toolbarDecalDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarDecalDeleteAll.Name = "toolbarDecalDeleteAll";
            this.toolbarDecalDeleteAll.Size = new System.Drawing.Size(23, 22);
            this.toolbarDecalDeleteAll.Text = "toolStripButton7";
            this.toolbarDecalDeleteAll.ToolTipText = "전체 삭제";
            this.toolbarDecalDeleteAll.Click += new System.EventHandler(this.toolbarDecalDeleteAll_Click);
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(6, 25);
            this.toolbarAnimation.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarAnimation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarAnimationAdd,
            this.toolbarAnimationDelete,
            this.toolbarAnimationClear,
            this.toolbarAnimationSeparator1,
            this.toolbarAnimationSeparator2,
            this.toolbarAnimationPlay,
            this.toolbarAnimationPause,
            this.toolbarAnimationStop,
            this.toolbarAnimationRewind});
            this.toolbarAnimation.Location = new System.Drawing.Point(3, InnerPanelMinSize);
            this.toolbarAnimation.Name = "toolbarAnimation";
            this.toolbarAnimation.Size = new System.Drawing.Size(185, 25);
            this.toolbarAnimation.TabIndex = 5;
            this.toolbarAnimation.Text = "Toolbar Animation";
            this.toolbarAnimation.Visible = false;
            this.toolbarAnimationAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationAdd.Enabled = false;
            this.toolbarAnimationAdd.Image = global::GalviTec.NET.Properties.Resources.Command_Add_16x16;
            this.toolbarAnimationAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationAdd.Name = "toolbarAnimationAdd";
            this.toolbarAnimationAdd.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationAdd.Text = "애니메이션 추가";
            this.toolbarAnimationAdd.Click += new System.EventHandler(this.toolbarAnimationAdd_Click);
            this.toolbarAnimationDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationDelete.Enabled = false;
            this.toolbarAnimationDelete.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.toolbarAnimationDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationDelete.Name = "toolbarAnimationDelete";
            this.toolbarAnimationDelete.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationDelete.Text = "애니메이션 삭제";
            this.toolbarAnimationDelete.Click += new System.EventHandler(this.toolbarAnimationDelete_Click);
            this.toolbarAnimationClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationClear.Enabled = false;
            this.toolbarAnimationClear.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            this.toolbarAnimationClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationClear.Name = "toolbarAnimationClear";
            this.toolbarAnimationClear.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationClear.Text = "애니메이션 전체 삭제";
            this.toolbarAnimationClear.Click += new System.EventHandler(this.toolbarAnimationClear_Click);
            this.toolbarAnimationSeparator1.Name = "toolbarAnimationSeparator1";
            this.toolbarAnimationSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolbarAnimationSeparator2.Name = "toolbarAnimationSeparator2";
            this.toolbarAnimationSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolbarAnimationPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationPlay.Enabled = false;
            this.toolbarAnimationPlay.Image = global::GalviTec.NET.Properties.Resources.Command_Start_16x16;
            this.toolbarAnimationPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationPlay.Name = "toolbarAnimationPlay";
            this.toolbarAnimationPlay.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationPlay.Text = "애니메이션 재생";
            this.toolbarAnimationPlay.Click += new System.EventHandler(this.toolbarAnimationPlay_Click);
            this.toolbarAnimationPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationPause.Enabled = false;
            this.toolbarAnimationPause.Image = global::GalviTec.NET.Properties.Resources.Animation_Pause_16x16;
            this.toolbarAnimationPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationPause.Name = "toolbarAnimationPause";
            this.toolbarAnimationPause.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationPause.Text = "애니메이션 일시정지";
            this.toolbarAnimationPause.Click += new System.EventHandler(this.toolbarAnimationPause_Click);
            this.toolbarAnimationStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationStop.Enabled = false;
            this.toolbarAnimationStop.Image = global::GalviTec.NET.Properties.Resources.Command_Stop_16x16;
            this.toolbarAnimationStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationStop.Name = "toolbarAnimationStop";
            this.toolbarAnimationStop.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationStop.Text = "애니메이션 정지";
            this.toolbarAnimationStop.Click += new System.EventHandler(this.toolbarAnimationStop_Click);
            this.toolbarAnimationRewind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAnimationRewind.Enabled = false;
            this.toolbarAnimationRewind.Image = global::GalviTec.NET.Properties.Resources.Animation_StepBackwardSecond_16x16;
            this.toolbarAnimationRewind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAnimationRewind.Name = "toolbarAnimationRewind";
            this.toolbarAnimationRewind.Size = new System.Drawing.Size(23, 22);
            this.toolbarAnimationRewind.Text = "애니메이션 처음으로";
            this.toolbarAnimationRewind.Click += new System.EventHandler(this.toolbarAnimationRewind_Click);
            this.toolbarSimulation.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarSimulation.Location = new System.Drawing.Point(3, SnapWidth);
            this.toolbarSimulation.Name = "toolbarSimulation";
            this.toolbarSimulation.Size = new System.Drawing.Size(111, 25);
            this.toolbarSimulation.TabIndex = 6;
            this.toolbarSimulation.Text = "Toolbar Simulation";
            this.toolbarSimulation.Visible = false;
            this.toolbarSelectionBox.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarSelectionBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarSelectionBoxList,
            this.toolbarSelectionBoxSeparator1,
            this.toolbarSelectionBoxAdd,
            this.toolbarSelectionBoxColor,
            this.toolbarSelectionBoxSeparator2,
            this.toolbarSelectionBoxNameVisible,
            this.toolbarSelectionBoxManipulator,
            this.toolbarSelectionBoxFocusMode,
            this.toolbarSelectionBoxSeparator4,
            this.toolbarSelectionBoxShowAll,
            this.toolbarSelectionBoxHideAll,
            this.toolbarSelectionBoxSeparator5,
            this.toolbarSelectionBoxDeleteSelected,
            this.toolbarSelectionBoxDeleteAll});
            this.toolbarSelectionBox.Location = new System.Drawing.Point(3, 175);
            this.toolbarSelectionBox.Name = "toolbarSelectionBox";
            this.toolbarSelectionBox.Size = new System.Drawing.Size(266, 25);
            this.toolbarSelectionBox.TabIndex = 8;
            this.toolbarSelectionBox.Text = "Toolbar SelectionBox";
            this.toolbarSelectionBoxList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxList.Image = global::GalviTec.NET.Properties.Resources.Space_ShowList_16x16;
            this.toolbarSelectionBoxList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxList.Name = "toolbarSelectionBoxList";
            this.toolbarSelectionBoxList.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxList.Text = "선택상자 목록";
            this.toolbarSelectionBoxList.Click += new System.EventHandler(this.toolbarListControl_Click);
            this.toolbarSelectionBoxSeparator1.Name = "toolbarSelectionBoxSeparator1";
            this.toolbarSelectionBoxSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolbarSelectionBoxAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxAdd.Image = global::GalviTec.NET.Properties.Resources.Space_Create_16x16;
            this.toolbarSelectionBoxAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxAdd.Name = "toolbarSelectionBoxAdd";
            this.toolbarSelectionBoxAdd.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxAdd.Text = "선택상자 생성";
            this.toolbarSelectionBoxAdd.Click += new System.EventHandler(this.toolbarSelectionBoxAdd_Click);
            this.toolbarSelectionBoxColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxColor.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetColor_16x16;
            this.toolbarSelectionBoxColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxColor.Name = "toolbarSelectionBoxColor";
            this.toolbarSelectionBoxColor.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxColor.Text = "색상 변경";
            this.toolbarSelectionBoxColor.Click += new System.EventHandler(this.toolbarSelectionBoxColor_Click);
            this.toolbarSelectionBoxSeparator2.Name = "toolbarSelectionBoxSeparator2";
            this.toolbarSelectionBoxSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolbarSelectionBoxNameVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxNameVisible.Image = global::GalviTec.NET.Properties.Resources.Space_ShowName_16x16;
            this.toolbarSelectionBoxNameVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxNameVisible.Name = "toolbarSelectionBoxNameVisible";
            this.toolbarSelectionBoxNameVisible.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxNameVisible.Text = "이름 표시";
            this.toolbarSelectionBoxNameVisible.Click += new System.EventHandler(this.toolbarSelectionBoxNameVisible_Click);
            this.toolbarSelectionBoxManipulator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxManipulator.Image = global::GalviTec.NET.Properties.Resources.Transform_ShowManipulator_16x16;
            this.toolbarSelectionBoxManipulator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxManipulator.Name = "toolbarSelectionBoxManipulator";
            this.toolbarSelectionBoxManipulator.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxManipulator.Text = "조작자 표시";
            this.toolbarSelectionBoxManipulator.Click += new System.EventHandler(this.toolbarSelectionBoxManipulator_Click);
            this.toolbarSelectionBoxFocusMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxFocusMode.Image = global::GalviTec.NET.Properties.Resources.Space_EnableFocusMode_16x16;
            this.toolbarSelectionBoxFocusMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxFocusMode.Name = "toolbarSelectionBoxFocusMode";
            this.toolbarSelectionBoxFocusMode.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxFocusMode.Text = "집중 모드";
            this.toolbarSelectionBoxFocusMode.Click += new System.EventHandler(this.toolbarSelectionBoxFocusMode_Click);
            this.toolbarSelectionBoxSeparator4.Name = "toolbarSelectionBoxSeparator4";
            this.toolbarSelectionBoxSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolbarSelectionBoxShowAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxShowAll.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.toolbarSelectionBoxShowAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxShowAll.Name = "toolbarSelectionBoxShowAll";
            this.toolbarSelectionBoxShowAll.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxShowAll.Text = "모두 보이기";
            this.toolbarSelectionBoxShowAll.Click += new System.EventHandler(this.toolbarSelectionBoxShow_Click);
            this.toolbarSelectionBoxHideAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxHideAll.Image = global::GalviTec.NET.Properties.Resources.Command_Hide_16x16;
            this.toolbarSelectionBoxHideAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxHideAll.Name = "toolbarSelectionBoxHideAll";
            this.toolbarSelectionBoxHideAll.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxHideAll.Text = "모두 숨기기";
            this.toolbarSelectionBoxHideAll.Click += new System.EventHandler(this.toolbarSelectionBoxShow_Click);
            this.toolbarSelectionBoxSeparator5.Name = "toolbarSelectionBoxSeparator5";
            this.toolbarSelectionBoxSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolbarSelectionBoxDeleteSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxDeleteSelected.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.toolbarSelectionBoxDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxDeleteSelected.Name = "toolbarSelectionBoxDeleteSelected";
            this.toolbarSelectionBoxDeleteSelected.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxDeleteSelected.Text = "선택 삭제";
            this.toolbarSelectionBoxDeleteSelected.Click += new System.EventHandler(this.toolbarSelectionBoxDelete_Click);
            this.toolbarSelectionBoxDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarSelectionBoxDeleteAll.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            this.toolbarSelectionBoxDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSelectionBoxDeleteAll.Name = "toolbarSelectionBoxDeleteAll";
            this.toolbarSelectionBoxDeleteAll.Size = new System.Drawing.Size(23, 22);
            this.toolbarSelectionBoxDeleteAll.Text = "전체 삭제";
            this.toolbarSelectionBoxDeleteAll.Click += new System.EventHandler(this.toolbarSelectionBoxDelete_Click);
            this.toolbarZone.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbarZone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarZoneList,
            this.toolbarZoneSeparator0,
            this.toolbarZoneSeed,
            this.toolbarZonePickFaces,
            this.toolbarZoneCreate,
            this.toolbarZoneSeparator1,
            this.toolbarZoneFlip,
            this.toolbarZoneDeletePlane,
            this.toolbarZoneSeparator2,
            this.toolbarZoneUnion,
            this.toolbarZoneSubtract,
            this.toolbarZoneIntersect,
            this.toolbarZoneDeleteZone,
            this.toolbarZoneSeparator3,
            this.toolbarZoneShowFaces,
            this.toolbarZoneFaceDrag,
            this.toolbarZoneSeparator4,
            this.toolbarZoneExport,
            this.toolbarZoneImport,
            this.toolbarZoneSeparator5,
            this.toolbarZoneAnalyze,
            this.toolbarZoneSeparator6,
            this.toolbarZoneUndo,
            this.toolbarZoneRedo});
            this.toolbarZone.Location = new System.Drawing.Point(3, 200);
            this.toolbarZone.Name = "toolbarZone";
            this.toolbarZone.Size = new System.Drawing.Size(451, 25);
            this.toolbarZone.TabIndex = 9;
            this.toolbarZone.Text = "Toolbar Zone";
            this.toolbarZoneList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarZoneList.Image = global::GalviTec.NET.Properties.Resources.Zone_List_16x16;
            this.toolbarZoneList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarZoneList.Name = "toolbarZoneList";
            this.toolbarZoneList.Size = new System.Drawing.Size(23, 22);
            this.toolbarZoneList.Text = "다면체 공간 목록";
            this.toolbarZoneList.Click += new System.EventHandler(this.toolbarListControl_Click);
            this.toolbarZoneSeparator0.Name = "toolbarZoneSeparator0";
            this.toolbarZoneSeparator0.Size = new System.Drawing.Size(6, 25);
            this.toolbarZoneSeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarZoneSeed.Image = global::GalviTec.NET.Properties.Resources.Zone_Seed_16x16;
            this.toolbarZoneSeed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarZoneSeed.Name = "toolbarZoneSeed";
            this.toolbarZoneSeed.Size = new System.Drawing.Size(23, 22);
            this.toolbarZoneSeed.Text = "시드 지정";
            this.toolbarZoneSeed.Click += new System.EventHandler(this.toolbarZoneSeed_Click);
            this.toolbarZonePickFaces.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarZonePickFaces.Image = global::GalviTec.NET.Properties.Resources.Zone_PickFace_16x16;
            this.toolbarZonePickFaces.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarZonePickFaces.Name = "toolbarZonePickFaces";
            this.toolbarZonePickFaces.Size = new System.Drawing.Size(23, 22);
            this.toolbarZonePickFaces.Text = "면 선택";
            this.toolbarZonePickFaces.Click += new System.EventHandler(this.toolbarZonePickFaces_Click);
            this.toolbarZoneCreate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarZoneCreate.Image = global::GalviTec.NET.Properties.Resources.Zone_Create_16x16;
            this.toolbarZoneCreate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarZoneCreate.Name = "toolbarZoneCreate";
            this.toolbarZoneCreate.Size = new System.Drawing.Size(23, 22);
            this.toolbarZoneCreate.Text = "공간 생성";
            this.toolbarZoneCreate.Click += new System.EventHandler(this.toolbarZoneCreate_Click);
            this.toolbarZoneSeparator1.Name = "toolbarZoneSeparator1";
            this.toolbarZoneSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolbarZoneFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarZoneFlip.Image = global::GalviTec.NET.Properties.Resources.Zone_FlipPlane_16x16;
            this.toolbarZoneFlip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarZoneFlip.Name = "toolbarZoneFlip";
            this.toolbarZoneFlip.Size = new System.Drawing.Size(23, 22);
            this.toolbarZoneFlip.Text = "방향 반전";
            this.toolbarZoneFlip.Click += new System.EventHandler(this.toolbarZoneFlip_Click);
            this.toolbarZoneDeletePlane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarZoneDeletePlane.Image = global::GalviTec.NET.Properties.Resources.Zone_DeletePlane_16x16;
        }
    }
}

namespace GalviTec.NET
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using GalviTec.NET.Controls;

	partial class GalviTecControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolbarHome = new System.Windows.Forms.ToolStrip();
			this.toolbarHomeNew = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeEmpty = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeOpen = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeFile = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeAppend = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeOpenAMFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeOpenFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeImportMarkup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSave = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeSaveVIZ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSaveAsVIZ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeExportStructure = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeExportMarkup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeModelTree = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeNodeGroup = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeAddNode = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeUndo = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeRedo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomePreSelectionMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeProjection = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeProjectionPerspective = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeProjectionOrthographic = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeCameraMode = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeCameraModeFreeOrbit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeCameraModeFixedUpOrbit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeCameraModeTrackballOrbit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeCameraModeArcballOrbit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeCameraModeFlight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeCameraModeWalk = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPreset = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeInputPresetDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetCatia = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetNX = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetSolidWorks = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetInventor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetNavisworks = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetAveva = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeInputPresetCustom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRendering = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeRenderingWire = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingVisibleWire = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingSmooth = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeRenderingItems = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingSilhouetteEdge = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingRealtimeShadow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingShadingEffect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingEnvironmentLight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingSelectionColor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingSelectionOutline = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeRenderingXRay = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingPlasticMode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRenderingTransparentMode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeBackground = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeBackgroundDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeBackgroundBlue = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeBackgroundBlack = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeVisible = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeVisibleHide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeVisibleHideNonselection = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeVisibleSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeVisibleAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeVisibleAllHide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeVisibleMiniView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViews = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeViewMode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewModeDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewModeGlobal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewModeActive = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeView1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeView2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeView3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeView4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColor = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeColorAlphaSetColor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeClearColorAlphaSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorResetAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeColorSetColor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorResetColorSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorResetColorAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeColorSetAlpha = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorResetAlphaSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeColorResetAlphaAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSelection = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeSelectionBox = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeMultiSelectionBox = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSelectionAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSelectionCancel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSelectionReverse = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSelectionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeSelectionFace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomePointPickingFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRegionPickingFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeView = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeViewResetView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewFit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCenter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewFly = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeViewBoxZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeViewCamera = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraISO1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraISO2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraX1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraX2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraY1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraY2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraZ1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewCameraZ2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeViewRotateScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateScreenX1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateScreenX2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateScreenY1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateScreenY2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateScreenZ1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateScreenZ2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxis = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxisX1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxisX2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxisY1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxisY2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxisZ1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeViewRotateAxisZ2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeScreenItem = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeScreenItemAxis = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeScreenItemViewToolbar = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeScreenItemViewCube = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeScreenItemFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeFrameClear = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeScreenItemModelingControl = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeTransform = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeTransformHandle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeTransformSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeTransformRotate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeTransformMove = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeTransformExplode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeTransformSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeTransformMoveResetSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeTransformResetAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeFind = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeCompare = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeClash = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeAnimation = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeImage = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomePrint = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeWindow = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeWindowGeometry = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowUDAList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowUDA = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowUDATree = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowNodeGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeWindow2DProjection = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowPMI = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowEnvironment = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeWindowGenericData = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRecording = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarHomeRecordingWmf = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRecordingFfmpeg = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeRecordingCancel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHomeSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarHomeTools = new System.Windows.Forms.ToolStripButton();
			this.toolbarHomeInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.statusBar = new System.Windows.Forms.StatusStrip();
			this.statusbarInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolbarNote = new System.Windows.Forms.ToolStrip();
			this.toolbarNoteList = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarNoteSurface = new System.Windows.Forms.ToolStripButton();
			this.toolbarNote3D = new System.Windows.Forms.ToolStripButton();
			this.toolbarNote2D = new System.Windows.Forms.ToolStripButton();
			this.toolbarNoteSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarNoteVisibleGroup = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarNoteShowAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteHideAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarNoteShowKind = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteShowKindSurface = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteShowKind3D = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteShowKind2D = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteHideKind = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteHideKindSurface = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteHideKind3D = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteHideKind2D = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarNoteArrangeText = new System.Windows.Forms.ToolStripButton();
			this.toolbarNoteSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarNoteDelete = new System.Windows.Forms.ToolStripButton();
			this.toolbarNoteClear = new System.Windows.Forms.ToolStripButton();
			this.toolbarNoteSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasure = new System.Windows.Forms.ToolStrip();
			this.toolbarMeasureList = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasureDynamic = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasurePosition = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasureDistance = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarMeasureDistance1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistance3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistance4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistance5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistance6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistance7 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceAxis = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarMeasureDistanceAxisXYZ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceAxisX = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceAxisY = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceAxisZ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceMulti = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarMeasureDistanceMulti1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceMultiX = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceMultiY = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureDistanceMultiZ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasureArea = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureAngle = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarMeasureAnglePoints = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureAngleLines = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureAnglePointLines = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureAnglePlanes = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarMeasureSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasureShow = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureHide = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureArrangeText = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarMeasureDelete = new System.Windows.Forms.ToolStripButton();
			this.toolbarMeasureClear = new System.Windows.Forms.ToolStripButton();
			this.toolbarDecal = new System.Windows.Forms.ToolStrip();
			this.toolbarDecalList = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarDecalText = new System.Windows.Forms.ToolStripButton();
			this.toolbarDecalImage = new System.Windows.Forms.ToolStripButton();
			this.toolbarDecalArrow = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarDecalShowAll = new System.Windows.Forms.ToolStripButton();
			this.toolbarDecalHideAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarDecalDeleteSelected = new System.Windows.Forms.ToolStripButton();
			this.toolbarDecalDeleteAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarAnimation = new System.Windows.Forms.ToolStrip();
			this.toolbarAnimationAdd = new System.Windows.Forms.ToolStripButton();
			this.toolbarAnimationDelete = new System.Windows.Forms.ToolStripButton();
			this.toolbarAnimationClear = new System.Windows.Forms.ToolStripButton();
			this.toolbarAnimationSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarAnimationSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarAnimationPlay = new System.Windows.Forms.ToolStripButton();
			this.toolbarAnimationPause = new System.Windows.Forms.ToolStripButton();
			this.toolbarAnimationStop = new System.Windows.Forms.ToolStripButton();
			this.toolbarAnimationRewind = new System.Windows.Forms.ToolStripButton();
			this.toolbarSimulation = new System.Windows.Forms.ToolStrip();
			this.toolbarSelectionBox = new System.Windows.Forms.ToolStrip();
			this.toolbarSelectionBoxList = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSelectionBoxAdd = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxColor = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSelectionBoxNameVisible = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxManipulator = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxFocusMode = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSelectionBoxShowAll = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxHideAll = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSelectionBoxDeleteSelected = new System.Windows.Forms.ToolStripButton();
			this.toolbarSelectionBoxDeleteAll = new System.Windows.Forms.ToolStripButton();
			this.toolbarZone = new System.Windows.Forms.ToolStrip();
			this.toolbarZoneList = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneSeed = new System.Windows.Forms.ToolStripButton();
			this.toolbarZonePickFaces = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneCreate = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneFlip = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneDeletePlane = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneUnion = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSubtract = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneIntersect = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneDeleteZone = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarZoneDeleteSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarZoneDeleteHidden = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarZoneDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarZoneSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneShowFaces = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneFaceDrag = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneExport = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneImport = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneAnalyze = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarZoneUndo = new System.Windows.Forms.ToolStripButton();
			this.toolbarZoneRedo = new System.Windows.Forms.ToolStripButton();
			this.toolbarEffect = new System.Windows.Forms.ToolStrip();
			this.toolbarEffectList = new System.Windows.Forms.ToolStripButton();
			this.toolbarEffectSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarEffectMarker = new System.Windows.Forms.ToolStripButton();
			this.toolbarEffectTextLabel = new System.Windows.Forms.ToolStripButton();
			this.toolbarEffectSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarEffectAtmosphere = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarEffectGasCloud = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectVapor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectParticle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectHighlight = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarEffectPulseSphere = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectPulseOutline = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectGroundRing = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectSpinner = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectLine = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarEffectDimensionLine = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectPathLine = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarEffectSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarEffectDelete = new System.Windows.Forms.ToolStripButton();
			this.toolbarEffectDeleteAll = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserver = new System.Windows.Forms.ToolStrip();
			this.toolbarObserverList = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverSave = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverLoad = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarObserverPlace = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverCameraDirection = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverCone = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverAnalyze = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverCancelAnalyze = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarObserverSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarObserverSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarObserverShow = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverViewFrom = new System.Windows.Forms.ToolStripButton();
			this.toolbarObserverShowRange = new System.Windows.Forms.ToolStripButton();
			this.toolbarSection = new System.Windows.Forms.ToolStrip();
			this.toolbarSectionList = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionAddSection = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionAddBox = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionAddInBox = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionAddPartSection = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionAddPartBox = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionDialog = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionAlignBasic = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolbarSectionAlign_X = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarSectionAlign_Y = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarSectionAlign_Z = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarSectionSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionShowPlane = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionChangeDirection = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionEnable = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionDisable = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionShow = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionHide = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionManipulator = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionDeleteSelection = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionDeleteAll = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSectionCapFill = new System.Windows.Forms.ToolStripButton();
			this.toolbarSectionCapStroke = new System.Windows.Forms.ToolStripButton();
			this.toolSnapshotSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotSketchLineColor = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchTextColor = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitive = new System.Windows.Forms.ToolStrip();
			this.toolbarPrimitiveBox = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitivePyramid = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveCylinder = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveObliqueCylinder = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveCone = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveCircularTorus = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveRectangularTorus = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveSphere = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveSpheroid = new System.Windows.Forms.ToolStripButton();
			this.toolbarPrimitiveHemisphere = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshot = new System.Windows.Forms.ToolStrip();
			this.toolbarSnapshotList = new System.Windows.Forms.ToolStripButton();
			this.toolSnapshotSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotCreate = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotDeleteSelected = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotDeleteAll = new System.Windows.Forms.ToolStripButton();
			this.toolSnapshotSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotSketchPen = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchText = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotContinueSketch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotSketchLine = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchPolyline = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchFreehandCurve = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchArrow = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchCircle = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchEllipse = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchRectangle = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchCloud = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchFixedCloud = new System.Windows.Forms.ToolStripButton();
			this.toolSnapshotSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotSketchStyleSetting = new System.Windows.Forms.ToolStripButton();
			this.toolSnapshotSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbarSnapshotSketchDeleteInRegion = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchDeleteSelected = new System.Windows.Forms.ToolStripButton();
			this.toolbarSnapshotSketchDeleteAll = new System.Windows.Forms.ToolStripButton();
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.tabControlMain = new GalviTec.NET.Controls.ThemedTabControl();
			this.tabPageSceneTree = new System.Windows.Forms.TabPage();
			this.tabPageSnapshot = new System.Windows.Forms.TabPage();
			this.tabPageNote = new System.Windows.Forms.TabPage();
			this.tabPageMeasure = new System.Windows.Forms.TabPage();
			this.tabPageSection = new System.Windows.Forms.TabPage();
			this.tabPageDecal = new System.Windows.Forms.TabPage();
			this.tabPageSelectionBox = new System.Windows.Forms.TabPage();
			this.tabPageZone = new System.Windows.Forms.TabPage();
			this.tabPageEffect = new System.Windows.Forms.TabPage();
			this.tabPageObserver = new System.Windows.Forms.TabPage();
			this.imageListTabMain = new System.Windows.Forms.ImageList(this.components);
			this.splitAttribute = new System.Windows.Forms.SplitContainer();
			this.splitViews = new System.Windows.Forms.SplitContainer();
			this.splitLeftViews = new System.Windows.Forms.SplitContainer();
			this.panelBackground1 = new System.Windows.Forms.Panel();
			this.panelBackground4 = new System.Windows.Forms.Panel();
			this.splitRightViews = new System.Windows.Forms.SplitContainer();
			this.panelBackground2 = new System.Windows.Forms.Panel();
			this.panelBackground3 = new System.Windows.Forms.Panel();
			this.tabControlAttribute = new GalviTec.NET.Controls.ThemedTabControl();
			this.tabPageNodeProperty = new System.Windows.Forms.TabPage();
			this.tabPageNodeAttribute = new System.Windows.Forms.TabPage();
			this.tabPageAttributeTree = new System.Windows.Forms.TabPage();
			this.tabPageNodeGroup = new System.Windows.Forms.TabPage();
			this.tabPageProjection = new System.Windows.Forms.TabPage();
			this.tabPagePmi = new System.Windows.Forms.TabPage();
			this.imageListTabAttribute = new System.Windows.Forms.ImageList(this.components);
			this.dockGuide = new System.Windows.Forms.Panel();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.contextMenuTransformManipulator = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemShowTransformManipulatorDialog = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemTarget = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTargetModel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTargetManipulator = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFreeStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSnap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemNormalTranslationStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalTranslationStep10000 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalTranslationStep1000 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalTranslationStep100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineTranslationStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineTranslationStep10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineTranslationStep1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemNormalRotationStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalRotationStep90 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalRotationStep45 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalRotationStep30 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineRotationStep = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineRotationStep15 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineRotationStep5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFineRotationStep1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarHome.SuspendLayout();
			this.statusBar.SuspendLayout();
			this.toolbarNote.SuspendLayout();
			this.toolbarMeasure.SuspendLayout();
			this.toolbarDecal.SuspendLayout();
			this.toolbarAnimation.SuspendLayout();
			this.toolbarSelectionBox.SuspendLayout();
			this.toolbarZone.SuspendLayout();
			this.toolbarEffect.SuspendLayout();
			this.toolbarObserver.SuspendLayout();
			this.toolbarSection.SuspendLayout();
			this.toolbarPrimitive.SuspendLayout();
			this.toolbarSnapshot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitAttribute)).BeginInit();
			this.splitAttribute.Panel1.SuspendLayout();
			this.splitAttribute.Panel2.SuspendLayout();
			this.splitAttribute.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitViews)).BeginInit();
			this.splitViews.Panel1.SuspendLayout();
			this.splitViews.Panel2.SuspendLayout();
			this.splitViews.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitLeftViews)).BeginInit();
			this.splitLeftViews.Panel1.SuspendLayout();
			this.splitLeftViews.Panel2.SuspendLayout();
			this.splitLeftViews.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitRightViews)).BeginInit();
			this.splitRightViews.Panel1.SuspendLayout();
			this.splitRightViews.Panel2.SuspendLayout();
			this.splitRightViews.SuspendLayout();
			this.tabControlAttribute.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.contextMenuTransformManipulator.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolbarHome
			// 
			this.toolbarHome.Dock = System.Windows.Forms.DockStyle.None;
			this.toolbarHome.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarHomeNew,
            this.toolbarHomeEmpty,
            this.toolbarHomeSeparator1,
            this.toolbarHomeOpen,
            this.toolbarHomeFile,
            this.toolbarHomeSave,
            this.toolbarHomeSeparator2,
            this.toolbarHomeModelTree,
            this.toolbarHomeNodeGroup,
            this.toolbarHomeAddNode,
            this.toolbarHomeSeparator3,
            this.toolbarHomeUndo,
            this.toolbarHomeRedo,
            this.toolStripSeparator25,
            this.toolbarHomePreSelectionMode,
            this.toolStripSeparator24,
            this.toolbarHomeProjection,
            this.toolbarHomeCameraMode,
            this.toolbarHomeInputPreset,
            this.toolbarHomeRendering,
            this.toolbarHomeBackground,
            this.toolbarHomeVisible,
            this.toolbarHomeViews,
            this.toolbarHomeColor,
            this.toolbarHomeSelection,
            this.toolbarHomeView,
            this.toolbarHomeScreenItem,
            this.toolbarHomeTransform,
            this.toolbarHomeFind,
            this.toolbarHomeCompare,
            this.toolbarHomeClash,
            this.toolbarHomeAnimation,
            this.toolbarHomeImage,
            this.toolbarHomePrint,
            this.toolbarHomeSeparator4,
            this.toolbarHomeWindow,
            this.toolbarHomeRecording,
            this.toolbarHomeSeparator5,
            this.toolbarHomeTools,
            this.toolbarHomeInfo});
			this.toolbarHome.Location = new System.Drawing.Point(3, 0);
			this.toolbarHome.Name = "toolbarHome";
			this.toolbarHome.Size = new System.Drawing.Size(840, 25);
			this.toolbarHome.TabIndex = 0;
			this.toolbarHome.Text = "Toolbar Home";
			// 
			// toolbarHomeNew
			// 
			this.toolbarHomeNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeNew.Image = global::GalviTec.NET.Properties.Resources.File_New_16x16;
			this.toolbarHomeNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeNew.Name = "toolbarHomeNew";
			this.toolbarHomeNew.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeNew.Text = "새 모델";
			this.toolbarHomeNew.Click += new System.EventHandler(this.toolbarHomeNew_Click);
			// 
			// toolbarHomeEmpty
			// 
			this.toolbarHomeEmpty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeEmpty.Image = global::GalviTec.NET.Properties.Resources.File_New_16x16;
			this.toolbarHomeEmpty.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeEmpty.Name = "toolbarHomeEmpty";
			this.toolbarHomeEmpty.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeEmpty.Text = "빈 모델";
			this.toolbarHomeEmpty.Click += new System.EventHandler(this.toolbarHomeEmpty_Click);
			// 
			// toolbarHomeSeparator1
			// 
			this.toolbarHomeSeparator1.Name = "toolbarHomeSeparator1";
			this.toolbarHomeSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbarHomeOpen
			// 
			this.toolbarHomeOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeOpen.Image = global::GalviTec.NET.Properties.Resources.File_Open_16x16;
			this.toolbarHomeOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeOpen.Name = "toolbarHomeOpen";
			this.toolbarHomeOpen.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeOpen.Text = "모델 열기...";
			this.toolbarHomeOpen.Click += new System.EventHandler(this.toolbarHomeOpen_Click);
			// 
			// toolbarHomeFile
			// 
			this.toolbarHomeFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarHomeAdd,
            this.toolbarHomeAppend,
            this.toolStripSeparator3,
            this.toolbarHomeOpenAMFrame,
            this.toolbarHomeOpenFrame,
            this.toolStripSeparator4,
            this.toolbarHomeImportMarkup});
			this.toolbarHomeFile.Image = global::GalviTec.NET.Properties.Resources.File_Load_16x16;
			this.toolbarHomeFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeFile.Name = "toolbarHomeFile";
			this.toolbarHomeFile.Size = new System.Drawing.Size(29, 22);
			this.toolbarHomeFile.Text = "모델 추가...";
			// 
			// toolbarHomeAdd
			// 
			this.toolbarHomeAdd.Image = global::GalviTec.NET.Properties.Resources.File_Add_16x16;
			this.toolbarHomeAdd.Name = "toolbarHomeAdd";
			this.toolbarHomeAdd.Size = new System.Drawing.Size(187, 22);
			this.toolbarHomeAdd.Text = "Add Files...";
			this.toolbarHomeAdd.Click += new System.EventHandler(this.toolbarHomeAdd_Click);
			// 
			// toolbarHomeAppend
			// 
			this.toolbarHomeAppend.Enabled = false;
			this.toolbarHomeAppend.Image = global::GalviTec.NET.Properties.Resources.File_Add_16x16;
			this.toolbarHomeAppend.Name = "toolbarHomeAppend";
			this.toolbarHomeAppend.Size = new System.Drawing.Size(187, 22);
			this.toolbarHomeAppend.Text = "Append Files...";
			this.toolbarHomeAppend.Click += new System.EventHandler(this.toolbarHomeAppend_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
			// 
			// toolbarHomeOpenAMFrame
			// 
			this.toolbarHomeOpenAMFrame.Image = global::GalviTec.NET.Properties.Resources.Grid_16x16;
			this.toolbarHomeOpenAMFrame.Name = "toolbarHomeOpenAMFrame";
			this.toolbarHomeOpenAMFrame.Size = new System.Drawing.Size(187, 22);
			this.toolbarHomeOpenAMFrame.Text = "Oepn AM Frame...";
			this.toolbarHomeOpenAMFrame.Click += new System.EventHandler(this.toolbarHomeOpenAMFrame_Click);
			// 
			// toolbarHomeOpenFrame
			// 
			this.toolbarHomeOpenFrame.Image = global::GalviTec.NET.Properties.Resources.Grid_16x16;
			this.toolbarHomeOpenFrame.Name = "toolbarHomeOpenFrame";
			this.toolbarHomeOpenFrame.Size = new System.Drawing.Size(187, 22);
			this.toolbarHomeOpenFrame.Text = "Open Tribon Frame...";
			this.toolbarHomeOpenFrame.Click += new System.EventHandler(this.toolbarHomeOpenFrame_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
			// 
			// toolbarHomeImportMarkup
			// 
			this.toolbarHomeImportMarkup.Name = "toolbarHomeImportMarkup";
			this.toolbarHomeImportMarkup.Size = new System.Drawing.Size(187, 22);
			this.toolbarHomeImportMarkup.Text = "Import Markup";
			this.toolbarHomeImportMarkup.Click += new System.EventHandler(this.toolbarHomeImportMarkup_Click);
			// 
			// toolbarHomeSave
			// 
			this.toolbarHomeSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarHomeSaveVIZ,
            this.toolbarHomeSaveAsVIZ,
            this.toolStripSeparator1,
            this.toolbarHomeExport,
            this.toolbarHomeExportStructure,
            this.toolStripSeparator6,
            this.toolbarHomeExportMarkup,
            this.toolStripSeparator8});
			this.toolbarHomeSave.Image = global::GalviTec.NET.Properties.Resources.File_Save_16x16;
			this.toolbarHomeSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeSave.Name = "toolbarHomeSave";
			this.toolbarHomeSave.Size = new System.Drawing.Size(29, 22);
			this.toolbarHomeSave.Text = "모델 저장...";
			this.toolbarHomeSave.ToolTipText = "모델 저장...";
			// 
			// toolbarHomeSaveVIZ
			// 
			this.toolbarHomeSaveVIZ.Image = global::GalviTec.NET.Properties.Resources.File_Save_16x16;
			this.toolbarHomeSaveVIZ.Name = "toolbarHomeSaveVIZ";
			this.toolbarHomeSaveVIZ.Size = new System.Drawing.Size(170, 22);
			this.toolbarHomeSaveVIZ.Text = "Save...";
			this.toolbarHomeSaveVIZ.Click += new System.EventHandler(this.toolbarHomeSaveVIZ_Click);
			// 
			// toolbarHomeSaveAsVIZ
			// 
			this.toolbarHomeSaveAsVIZ.Image = global::GalviTec.NET.Properties.Resources.File_SaveAs_16x16;
			this.toolbarHomeSaveAsVIZ.Name = "toolbarHomeSaveAsVIZ";
			this.toolbarHomeSaveAsVIZ.Size = new System.Drawing.Size(170, 22);
			this.toolbarHomeSaveAsVIZ.Text = "Save As...";
			this.toolbarHomeSaveAsVIZ.Click += new System.EventHandler(this.toolbarHomeSaveAsVIZ_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
			// 
			// toolbarHomeExport
			// 
			this.toolbarHomeExport.Image = global::GalviTec.NET.Properties.Resources.Export_16x16;
			this.toolbarHomeExport.Name = "toolbarHomeExport";
			this.toolbarHomeExport.Size = new System.Drawing.Size(170, 22);
			this.toolbarHomeExport.Text = "Export...";
			this.toolbarHomeExport.Click += new System.EventHandler(this.toolbarHomeExport_Click);
			// 
			// toolbarHomeExportStructure
			// 
			this.toolbarHomeExportStructure.Image = global::GalviTec.NET.Properties.Resources.TreeView_16x16;
			this.toolbarHomeExportStructure.Name = "toolbarHomeExportStructure";
			this.toolbarHomeExportStructure.Size = new System.Drawing.Size(170, 22);
			this.toolbarHomeExportStructure.Text = "Export Structure...";
			this.toolbarHomeExportStructure.Click += new System.EventHandler(this.toolbarHomeExportStructure_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(167, 6);
			// 
			// toolbarHomeExportMarkup
			// 
			this.toolbarHomeExportMarkup.Name = "toolbarHomeExportMarkup";
			this.toolbarHomeExportMarkup.Size = new System.Drawing.Size(170, 22);
			this.toolbarHomeExportMarkup.Text = "Export Markup";
			this.toolbarHomeExportMarkup.Click += new System.EventHandler(this.toolbarHomeExportMarkup_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(167, 6);
			// 
			// toolbarHomeSeparator2
			// 
			this.toolbarHomeSeparator2.Name = "toolbarHomeSeparator2";
			this.toolbarHomeSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbarHomeModelTree
			// 
			this.toolbarHomeModelTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeModelTree.Image = global::GalviTec.NET.Properties.Resources.SceneTree_16x16;
			this.toolbarHomeModelTree.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeModelTree.Name = "toolbarHomeModelTree";
			this.toolbarHomeModelTree.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeModelTree.Text = "모델 트리";
			this.toolbarHomeModelTree.Click += new System.EventHandler(this.toolbarListControl_Click);
			// 
			// toolbarHomeNodeGroup
			// 
			this.toolbarHomeNodeGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeNodeGroup.Image = global::GalviTec.NET.Properties.Resources.NodeGroup_16x16;
			this.toolbarHomeNodeGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeNodeGroup.Name = "toolbarHomeNodeGroup";
			this.toolbarHomeNodeGroup.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeNodeGroup.Text = "노드 그룹";
			this.toolbarHomeNodeGroup.Click += new System.EventHandler(this.toolbarHomeNodeGroup_Click);
			// 
			// toolbarHomeAddNode
			// 
			this.toolbarHomeAddNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeAddNode.Image = global::GalviTec.NET.Properties.Resources.SceneTree_NodeAssembly_16x16;
			this.toolbarHomeAddNode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeAddNode.Name = "toolbarHomeAddNode";
			this.toolbarHomeAddNode.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeAddNode.Text = "노드 추가";
			this.toolbarHomeAddNode.Click += new System.EventHandler(this.ToolbarHomeAddNode_Click);
			// 
			// toolbarHomeSeparator3
			// 
			this.toolbarHomeSeparator3.Name = "toolbarHomeSeparator3";
			this.toolbarHomeSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbarHomeUndo
			// 
			this.toolbarHomeUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeUndo.Image = global::GalviTec.NET.Properties.Resources.Command_Undo_16x16;
			this.toolbarHomeUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeUndo.Name = "toolbarHomeUndo";
			this.toolbarHomeUndo.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeUndo.Text = "실행 취소";
			this.toolbarHomeUndo.Click += new System.EventHandler(this.toolbarHomeUndo_Click);
			// 
			// toolbarHomeRedo
			// 
			this.toolbarHomeRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeRedo.Image = global::GalviTec.NET.Properties.Resources.Command_Redo_16x16;
			this.toolbarHomeRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeRedo.Name = "toolbarHomeRedo";
			this.toolbarHomeRedo.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomeRedo.Text = "다시 실행";
			this.toolbarHomeRedo.Click += new System.EventHandler(this.toolbarHomeRedo_Click);
			// 
			// toolStripSeparator25
			// 
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			this.toolStripSeparator25.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbarHomePreSelectionMode
			// 
			this.toolbarHomePreSelectionMode.CheckOnClick = true;
			this.toolbarHomePreSelectionMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomePreSelectionMode.Image = global::GalviTec.NET.Properties.Resources.SelectTool_16x16;
			this.toolbarHomePreSelectionMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomePreSelectionMode.Name = "toolbarHomePreSelectionMode";
			this.toolbarHomePreSelectionMode.Size = new System.Drawing.Size(23, 22);
			this.toolbarHomePreSelectionMode.Text = "사전 선택 모드";
			this.toolbarHomePreSelectionMode.ToolTipText = "사전 선택 모드 활성화";
			this.toolbarHomePreSelectionMode.Click += new System.EventHandler(this.toolbarHomePreSelectionMode_Click);
			// 
			// toolStripSeparator24
			// 
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			this.toolStripSeparator24.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbarHomeProjection
			// 
			this.toolbarHomeProjection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeProjection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarHomeProjectionPerspective,
            this.toolbarHomeProjectionOrthographic});
			this.toolbarHomeProjection.Image = global::GalviTec.NET.Properties.Resources.Camera_SetProjection_16x16;
			this.toolbarHomeProjection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeProjection.Name = "toolbarHomeProjection";
			this.toolbarHomeProjection.Size = new System.Drawing.Size(29, 22);
			this.toolbarHomeProjection.Text = "원근/평행";
			this.toolbarHomeProjection.DropDownOpening += new System.EventHandler(this.toolbarHomeProjection_DropDownOpening);
			// 
			// toolbarHomeProjectionPerspective
			// 
			this.toolbarHomeProjectionPerspective.Image = global::GalviTec.NET.Properties.Resources.Camera_ProjectionPerspective_16x16;
			this.toolbarHomeProjectionPerspective.Name = "toolbarHomeProjectionPerspective";
			this.toolbarHomeProjectionPerspective.Size = new System.Drawing.Size(98, 22);
			this.toolbarHomeProjectionPerspective.Text = "원근";
			this.toolbarHomeProjectionPerspective.Click += new System.EventHandler(this.toolbarHomeProjectionPerspective_Click);
			// 
			// toolbarHomeProjectionOrthographic
			// 
			this.toolbarHomeProjectionOrthographic.Image = global::GalviTec.NET.Properties.Resources.Camera_ProjectionOrthographic_16x16;
			this.toolbarHomeProjectionOrthographic.Name = "toolbarHomeProjectionOrthographic";
			this.toolbarHomeProjectionOrthographic.Size = new System.Drawing.Size(98, 22);
			this.toolbarHomeProjectionOrthographic.Text = "평행";
			this.toolbarHomeProjectionOrthographic.Click += new System.EventHandler(this.toolbarHomeProjectionOrthographic_Click);
			// 
			// toolbarHomeCameraMode
			// 
			this.toolbarHomeCameraMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbarHomeCameraMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarHomeCameraModeFreeOrbit,
            this.toolbarHomeCameraModeFixedUpOrbit,
            this.toolbarHomeCameraModeTrackballOrbit,
            this.toolbarHomeCameraModeArcballOrbit,
            this.toolbarHomeCameraModeFlight,
            this.toolbarHomeCameraModeWalk});
			this.toolbarHomeCameraMode.Image = global::GalviTec.NET.Properties.Resources.Camera_Orbit_16x16;
			this.toolbarHomeCameraMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbarHomeCameraMode.Name = "toolbarHomeCameraMode";
			this.toolbarHomeCameraMode.Size = new System.Drawing.Size(29, 22);
			this.toolbarHomeCameraMode.Text = "네비게이션";
			this.toolbarHomeCameraMode.ToolTipText = "카메라 모드";
			this.toolbarHomeCameraMode.DropDownOpening += new System.EventHandler(this.toolbarHomeCameraMode_DropDownOpening);
			// 
			// toolbarHomeCameraModeFreeOrbit
			// 
			this.toolbarHomeCameraModeFreeOrbit.Image = global::GalviTec.NET.Properties.Resources.Camera_OrbitFree_16x16;
			this.toolbarHomeCameraModeFreeOrbit.Name = "toolbarHomeCameraModeFreeOrbit";
			this.toolbarHomeCameraModeFreeOrbit.Size = new System.Drawing.Size(142, 22);
			this.toolbarHomeCameraModeFreeOrbit.Text = "자유 궤도";
			this.toolbarHomeCameraModeFreeOrbit.Click += new System.EventHandler(this.toolbarHomeCameraMode_Click);
			// 
			// toolbarHomeCameraModeFixedUpOrbit
			// 
			this.toolbarHomeCameraModeFixedUpOrbit.Image = global::GalviTec.NET.Properties.Resources.Camera_OrbitFixedUp_16x16;
			this.toolbarHomeCameraModeFixedUpOrbit.Name = "toolbarHomeCameraModeFixedUpOrbit";
			this.toolbarHomeCameraModeFixedUpOrbit.Size = new System.Drawing.Size(142, 22);
			this.toolbarHomeCameraModeFixedUpOrbit.Text = "위 고정 궤도";
			this.toolbarHomeCameraModeFixedUpOrbit.Click += new System.EventHandler(this.toolbarHomeCameraMode_Click);
			// 
			// toolbarHomeCameraModeTrackballOrbit
			// 
			this.toolbarHomeCameraModeTrackballOrbit.Image = global::GalviTec.NET.Properties.Resources.Camera_OrbitTrackball_16x16;
			this.toolbarHomeCameraModeTrackballOrbit.Name = "toolbarHomeCameraModeTrackballOrbit";
			this.toolbarHomeCameraModeTrackballOrbit.Size = new System.Drawing.Size(142, 22);
			this.toolbarHomeCameraModeTrackballOrbit.Text = "구 궤도";
			this.toolbarHomeCameraModeTrackballOrbit.Click += new System.EventHandler(this.toolbarHomeCameraMode_Click);
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolbarHome;
		private System.Windows.Forms.ToolStripButton toolbarHomeNew;
		private System.Windows.Forms.ToolStripButton toolbarHomeEmpty;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeSeparator1;
		private System.Windows.Forms.ToolStripButton toolbarHomeOpen;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeFile;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeAdd;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeAppend;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeOpenAMFrame;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeOpenFrame;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeImportMarkup;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeSave;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSaveVIZ;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSaveAsVIZ;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeExport;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeExportStructure;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeExportMarkup;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarHomeModelTree;
		private System.Windows.Forms.ToolStripButton toolbarHomeNodeGroup;
		private System.Windows.Forms.ToolStripButton toolbarHomeAddNode;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeSeparator3;
		private System.Windows.Forms.ToolStripButton toolbarHomeUndo;
		private System.Windows.Forms.ToolStripButton toolbarHomeRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		private System.Windows.Forms.ToolStripButton toolbarHomePreSelectionMode;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeProjection;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeProjectionPerspective;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeProjectionOrthographic;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeCameraMode;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeCameraModeFreeOrbit;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeCameraModeFixedUpOrbit;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeCameraModeTrackballOrbit;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeCameraModeArcballOrbit;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeCameraModeFlight;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeCameraModeWalk;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeInputPreset;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetDefault;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetCatia;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetNX;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetSolidWorks;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetInventor;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetNavisworks;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetAveva;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeInputPresetCustom;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeRendering;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingWire;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingVisibleWire;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingSmooth;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeRenderingSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingItems;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingSilhouetteEdge;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingRealtimeShadow;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingShadingEffect;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingEnvironmentLight;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingSelectionColor;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingSelectionOutline;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeRenderingSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingXRay;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingPlasticMode;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRenderingTransparentMode;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeBackground;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeBackgroundDefault;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeBackgroundBlue;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeBackgroundBlack;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeVisible;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeVisibleHide;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeVisibleHideNonselection;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeVisibleSeparator;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeVisibleAll;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeVisibleAllHide;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeVisibleMiniView;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeViews;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewMode;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewModeDefault;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewModeGlobal;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewModeActive;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeView1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeView2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeView3;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeView4;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeColor;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorAlphaSetColor;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeClearColorAlphaSelected;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorResetAll;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeColorSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorSetColor;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorResetColorSelected;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorResetColorAll;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeColorSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorSetAlpha;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorResetAlphaSelected;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeColorResetAlphaAll;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeSelection;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSelectionBox;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeMultiSelectionBox;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSelectionAll;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSelectionCancel;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSelectionReverse;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeSelectionSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeSelectionFace;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomePointPickingFilter;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRegionPickingFilter;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeView;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewResetView;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewFit;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCenter;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewFly;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeViewSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewBoxZoom;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeViewSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCamera;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraISO1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraISO2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraX1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraX2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraY1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraY2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraZ1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewCameraZ2;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeViewSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreen;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreenX1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreenX2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreenY1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreenY2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreenZ1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateScreenZ2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxis;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxisX1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxisX2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxisY1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxisY2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxisZ1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeViewRotateAxisZ2;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeScreenItem;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeScreenItemAxis;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeScreenItemViewToolbar;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeScreenItemViewCube;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeScreenItemFrame;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeFrameClear;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeScreenItemModelingControl;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeTransform;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeTransformHandle;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeTransformSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeTransformRotate;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeTransformMove;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeTransformExplode;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeTransformSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeTransformMoveResetSelected;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeTransformResetAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton toolbarHomeFind;
		private System.Windows.Forms.ToolStripButton toolbarHomeCompare;
		private System.Windows.Forms.ToolStripButton toolbarHomeClash;
		private System.Windows.Forms.ToolStripButton toolbarHomeAnimation;
		private System.Windows.Forms.ToolStripButton toolbarHomeImage;
		private System.Windows.Forms.ToolStripButton toolbarHomePrint;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeSeparator4;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeWindow;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowGeometry;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowUDAList;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowUDA;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowUDATree;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowNodeGroup;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeWindowSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindow2DProjection;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowPMI;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowEnvironment;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeWindowGenericData;
		private System.Windows.Forms.ToolStripDropDownButton toolbarHomeRecording;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRecordingWmf;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRecordingFfmpeg;
		private System.Windows.Forms.ToolStripMenuItem toolbarHomeRecordingCancel;
		private System.Windows.Forms.ToolStripSeparator toolbarHomeSeparator5;
		private System.Windows.Forms.ToolStripButton toolbarHomeTools;
		private System.Windows.Forms.ToolStripButton toolbarHomeInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.StatusStrip statusBar;
		private System.Windows.Forms.ToolStripStatusLabel statusbarInfo;
		private System.Windows.Forms.ToolStrip toolbarNote;
		private System.Windows.Forms.ToolStripButton toolbarNoteList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripButton toolbarNoteSurface;
		private System.Windows.Forms.ToolStripButton toolbarNote3D;
		private System.Windows.Forms.ToolStripButton toolbarNote2D;
		private System.Windows.Forms.ToolStripSeparator toolbarNoteSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton toolbarNoteVisibleGroup;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteShowAll;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteHideAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteShowKind;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteShowKindSurface;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteShowKind3D;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteShowKind2D;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteHideKind;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteHideKindSurface;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteHideKind3D;
		private System.Windows.Forms.ToolStripMenuItem toolbarNoteHideKind2D;
		private System.Windows.Forms.ToolStripButton toolbarNoteArrangeText;
		private System.Windows.Forms.ToolStripSeparator toolbarNoteSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarNoteDelete;
		private System.Windows.Forms.ToolStripButton toolbarNoteClear;
		private System.Windows.Forms.ToolStripSeparator toolbarNoteSeparator3;
		private System.Windows.Forms.ToolStrip toolbarMeasure;
		private System.Windows.Forms.ToolStripButton toolbarMeasureList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripButton toolbarMeasureDynamic;
		private System.Windows.Forms.ToolStripSeparator toolbarMeasureSeparator1;
		private System.Windows.Forms.ToolStripButton toolbarMeasurePosition;
		private System.Windows.Forms.ToolStripSeparator toolbarMeasureSeparator2;
		private System.Windows.Forms.ToolStripDropDownButton toolbarMeasureDistance;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistance1;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistance3;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistance4;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistance5;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistance6;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistance7;
		private System.Windows.Forms.ToolStripDropDownButton toolbarMeasureDistanceAxis;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceAxisXYZ;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceAxisX;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceAxisY;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceAxisZ;
		private System.Windows.Forms.ToolStripDropDownButton toolbarMeasureDistanceMulti;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceMulti1;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceMultiX;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceMultiY;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureDistanceMultiZ;
		private System.Windows.Forms.ToolStripSeparator toolbarMeasureSeparator3;
		private System.Windows.Forms.ToolStripButton toolbarMeasureArea;
		private System.Windows.Forms.ToolStripDropDownButton toolbarMeasureAngle;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureAnglePoints;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureAngleLines;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureAnglePointLines;
		private System.Windows.Forms.ToolStripMenuItem toolbarMeasureAnglePlanes;
		private System.Windows.Forms.ToolStripSeparator toolbarMeasureSeparator5;
		private System.Windows.Forms.ToolStripButton toolbarMeasureShow;
		private System.Windows.Forms.ToolStripButton toolbarMeasureHide;
		private System.Windows.Forms.ToolStripButton toolbarMeasureArrangeText;
		private System.Windows.Forms.ToolStripSeparator toolbarMeasureSeparator7;
		private System.Windows.Forms.ToolStripButton toolbarMeasureDelete;
		private System.Windows.Forms.ToolStripButton toolbarMeasureClear;
		private System.Windows.Forms.ToolStrip toolbarDecal;
		private System.Windows.Forms.ToolStripButton toolbarDecalList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripButton toolbarDecalText;
		private System.Windows.Forms.ToolStripButton toolbarDecalImage;
		private System.Windows.Forms.ToolStripButton toolbarDecalArrow;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripButton toolbarDecalShowAll;
		private System.Windows.Forms.ToolStripButton toolbarDecalHideAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripButton toolbarDecalDeleteSelected;
		private System.Windows.Forms.ToolStripButton toolbarDecalDeleteAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		private System.Windows.Forms.ToolStrip toolbarAnimation;
		private System.Windows.Forms.ToolStripButton toolbarAnimationAdd;
		private System.Windows.Forms.ToolStripButton toolbarAnimationDelete;
		private System.Windows.Forms.ToolStripButton toolbarAnimationClear;
		private System.Windows.Forms.ToolStripSeparator toolbarAnimationSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolbarAnimationSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarAnimationPlay;
		private System.Windows.Forms.ToolStripButton toolbarAnimationPause;
		private System.Windows.Forms.ToolStripButton toolbarAnimationStop;
		private System.Windows.Forms.ToolStripButton toolbarAnimationRewind;
		private System.Windows.Forms.ToolStrip toolbarSimulation;
		private System.Windows.Forms.ToolStrip toolbarSelectionBox;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxList;
		private System.Windows.Forms.ToolStripSeparator toolbarSelectionBoxSeparator1;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxAdd;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxColor;
		private System.Windows.Forms.ToolStripSeparator toolbarSelectionBoxSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxNameVisible;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxManipulator;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxFocusMode;
		private System.Windows.Forms.ToolStripSeparator toolbarSelectionBoxSeparator4;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxShowAll;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxHideAll;
		private System.Windows.Forms.ToolStripSeparator toolbarSelectionBoxSeparator5;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxDeleteSelected;
		private System.Windows.Forms.ToolStripButton toolbarSelectionBoxDeleteAll;
		private System.Windows.Forms.ToolStrip toolbarZone;
		private System.Windows.Forms.ToolStripButton toolbarZoneList;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator0;
		private System.Windows.Forms.ToolStripButton toolbarZoneSeed;
		private System.Windows.Forms.ToolStripButton toolbarZonePickFaces;
		private System.Windows.Forms.ToolStripButton toolbarZoneCreate;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator1;
		private System.Windows.Forms.ToolStripButton toolbarZoneFlip;
		private System.Windows.Forms.ToolStripButton toolbarZoneDeletePlane;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarZoneUnion;
		private System.Windows.Forms.ToolStripButton toolbarZoneSubtract;
		private System.Windows.Forms.ToolStripButton toolbarZoneIntersect;
		private System.Windows.Forms.ToolStripDropDownButton toolbarZoneDeleteZone;
		private System.Windows.Forms.ToolStripMenuItem toolbarZoneDeleteSelected;
		private System.Windows.Forms.ToolStripMenuItem toolbarZoneDeleteHidden;
		private System.Windows.Forms.ToolStripMenuItem toolbarZoneDeleteAll;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator3;
		private System.Windows.Forms.ToolStripButton toolbarZoneShowFaces;
		private System.Windows.Forms.ToolStripButton toolbarZoneFaceDrag;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator4;
		private System.Windows.Forms.ToolStripButton toolbarZoneExport;
		private System.Windows.Forms.ToolStripButton toolbarZoneImport;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator5;
		private System.Windows.Forms.ToolStripButton toolbarZoneAnalyze;
		private System.Windows.Forms.ToolStripSeparator toolbarZoneSeparator6;
		private System.Windows.Forms.ToolStripButton toolbarZoneUndo;
		private System.Windows.Forms.ToolStripButton toolbarZoneRedo;
		private System.Windows.Forms.ToolStrip toolbarEffect;
		private System.Windows.Forms.ToolStripButton toolbarEffectList;
		private System.Windows.Forms.ToolStripSeparator toolbarEffectSeparator0;
		private System.Windows.Forms.ToolStripButton toolbarEffectMarker;
		private System.Windows.Forms.ToolStripButton toolbarEffectTextLabel;
		private System.Windows.Forms.ToolStripSeparator toolbarEffectSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton toolbarEffectAtmosphere;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectGasCloud;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectVapor;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectParticle;
		private System.Windows.Forms.ToolStripDropDownButton toolbarEffectHighlight;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectPulseSphere;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectPulseOutline;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectGroundRing;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectSpinner;
		private System.Windows.Forms.ToolStripDropDownButton toolbarEffectLine;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectDimensionLine;
		private System.Windows.Forms.ToolStripMenuItem toolbarEffectPathLine;
		private System.Windows.Forms.ToolStripSeparator toolbarEffectSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarEffectDelete;
		private System.Windows.Forms.ToolStripButton toolbarEffectDeleteAll;
		private System.Windows.Forms.ToolStrip toolbarObserver;
		private System.Windows.Forms.ToolStripButton toolbarObserverList;
		private System.Windows.Forms.ToolStripButton toolbarObserverSave;
		private System.Windows.Forms.ToolStripButton toolbarObserverLoad;
		private System.Windows.Forms.ToolStripSeparator toolbarObserverSeparator0;
		private System.Windows.Forms.ToolStripButton toolbarObserverPlace;
		private System.Windows.Forms.ToolStripButton toolbarObserverCameraDirection;
		private System.Windows.Forms.ToolStripButton toolbarObserverCone;
		private System.Windows.Forms.ToolStripButton toolbarObserverAnalyze;
		private System.Windows.Forms.ToolStripButton toolbarObserverCancelAnalyze;
		private System.Windows.Forms.ToolStripSeparator toolbarObserverSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolbarObserverSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolbarObserverSeparator4;
		private System.Windows.Forms.ToolStripButton toolbarObserverShow;
		private System.Windows.Forms.ToolStripButton toolbarObserverViewFrom;
		private System.Windows.Forms.ToolStripButton toolbarObserverShowRange;
		private System.Windows.Forms.ToolStrip toolbarSection;
		private System.Windows.Forms.ToolStripButton toolbarSectionList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripButton toolbarSectionAddSection;
		private System.Windows.Forms.ToolStripButton toolbarSectionAddBox;
		private System.Windows.Forms.ToolStripButton toolbarSectionAddInBox;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator1;
		private System.Windows.Forms.ToolStripButton toolbarSectionAddPartSection;
		private System.Windows.Forms.ToolStripButton toolbarSectionAddPartBox;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarSectionDialog;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator3;
		private System.Windows.Forms.ToolStripDropDownButton toolbarSectionAlignBasic;
		private System.Windows.Forms.ToolStripMenuItem toolbarSectionAlign_X;
		private System.Windows.Forms.ToolStripMenuItem toolbarSectionAlign_Y;
		private System.Windows.Forms.ToolStripMenuItem toolbarSectionAlign_Z;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator4;
		private System.Windows.Forms.ToolStripButton toolbarSectionShowPlane;
		private System.Windows.Forms.ToolStripButton toolbarSectionChangeDirection;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator7;
		private System.Windows.Forms.ToolStripButton toolbarSectionEnable;
		private System.Windows.Forms.ToolStripButton toolbarSectionDisable;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripButton toolbarSectionShow;
		private System.Windows.Forms.ToolStripButton toolbarSectionHide;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ToolStripButton toolbarSectionManipulator;
		private System.Windows.Forms.ToolStripButton toolbarSectionDeleteSelection;
		private System.Windows.Forms.ToolStripButton toolbarSectionDeleteAll;
		private System.Windows.Forms.ToolStripSeparator toolbarSectionSeparator8;
		private System.Windows.Forms.ToolStripButton toolbarSectionCapFill;
		private System.Windows.Forms.ToolStripButton toolbarSectionCapStroke;
		private System.Windows.Forms.ToolStripSeparator toolSnapshotSeparator5;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchLineColor;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchTextColor;
		private System.Windows.Forms.ToolStrip toolbarPrimitive;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveBox;
		private System.Windows.Forms.ToolStripButton toolbarPrimitivePyramid;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveCylinder;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveObliqueCylinder;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveCone;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveCircularTorus;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveRectangularTorus;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveSphere;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveSpheroid;
		private System.Windows.Forms.ToolStripButton toolbarPrimitiveHemisphere;
		private System.Windows.Forms.ToolStrip toolbarSnapshot;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotList;
		private System.Windows.Forms.ToolStripSeparator toolSnapshotSeparator1;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotCreate;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotDeleteSelected;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotDeleteAll;
		private System.Windows.Forms.ToolStripSeparator toolSnapshotSeparator2;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchPen;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchText;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotContinueSketch;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchLine;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchPolyline;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchFreehandCurve;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchArrow;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchCircle;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchEllipse;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchRectangle;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchCloud;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchFixedCloud;
		private System.Windows.Forms.ToolStripSeparator toolSnapshotSeparator3;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchStyleSetting;
		private System.Windows.Forms.ToolStripSeparator toolSnapshotSeparator4;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchDeleteInRegion;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchDeleteSelected;
		private System.Windows.Forms.ToolStripButton toolbarSnapshotSketchDeleteAll;
		private System.Windows.Forms.SplitContainer splitMain;
		private GalviTec.NET.Controls.ThemedTabControl tabControlMain;
		private System.Windows.Forms.TabPage tabPageSceneTree;
		private System.Windows.Forms.TabPage tabPageSnapshot;
		private System.Windows.Forms.TabPage tabPageNote;
		private System.Windows.Forms.TabPage tabPageMeasure;
		private System.Windows.Forms.TabPage tabPageSection;
		private System.Windows.Forms.TabPage tabPageDecal;
		private System.Windows.Forms.TabPage tabPageSelectionBox;
		private System.Windows.Forms.TabPage tabPageZone;
		private System.Windows.Forms.TabPage tabPageEffect;
		private System.Windows.Forms.TabPage tabPageObserver;
		private System.Windows.Forms.ImageList imageListTabMain;
		private System.Windows.Forms.SplitContainer splitAttribute;
		private System.Windows.Forms.SplitContainer splitViews;
		private System.Windows.Forms.SplitContainer splitLeftViews;
		private System.Windows.Forms.Panel panelBackground1;
		private System.Windows.Forms.Panel panelBackground4;
		private System.Windows.Forms.SplitContainer splitRightViews;
		private System.Windows.Forms.Panel panelBackground2;
		private System.Windows.Forms.Panel panelBackground3;
		private GalviTec.NET.Controls.ThemedTabControl tabControlAttribute;
		private System.Windows.Forms.TabPage tabPageNodeProperty;
		private System.Windows.Forms.TabPage tabPageNodeAttribute;
		private System.Windows.Forms.TabPage tabPageAttributeTree;
		private System.Windows.Forms.TabPage tabPageNodeGroup;
		private System.Windows.Forms.TabPage tabPageProjection;
		private System.Windows.Forms.TabPage tabPagePmi;
		private System.Windows.Forms.ImageList imageListTabAttribute;
		private System.Windows.Forms.Panel dockGuide;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ContextMenuStrip contextMenuTransformManipulator;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowTransformManipulatorDialog;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTarget;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTargetModel;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTargetManipulator;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFreeStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSnap;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalTranslationStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalTranslationStep10000;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalTranslationStep1000;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalTranslationStep100;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineTranslationStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineTranslationStep10;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineTranslationStep1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalRotationStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalRotationStep90;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalRotationStep45;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalRotationStep30;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineRotationStep;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineRotationStep15;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineRotationStep5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFineRotationStep1;

		internal GalviTec.NET.Controls.CoreControl CoreCtrl;
		private GalviTec.NET.Controls.EffectControl EffectCtrl;
		private GalviTec.NET.Controls.EnvironmentControl EnvironmentCtrl;
		private GalviTec.NET.Controls.GenericDataControl GenericDataCtrl;
		private GalviTec.NET.Controls.MeasureControl MeasureCtrl;
		internal GalviTec.NET.Controls.ModelTreeControl ModelTreeCtrl;
		private GalviTec.NET.Controls.NodeGroupControl NodeGroupCtrl;
		private GalviTec.NET.Controls.NodePropertyControl NodePropertyCtrl;
		private GalviTec.NET.Controls.ObserverControl ObserverCtrl;
		private GalviTec.NET.Controls.PmiTreeControl PmiCtrl;
		private GalviTec.NET.Controls.ProjectionControl ProjectionCtrl;
		private GalviTec.NET.Controls.SectionControl SectionCtrl;
		private GalviTec.NET.Controls.SelectionBoxControl SelectionBoxCtrl;
		internal GalviTec.NET.Controls.SnapshotControl SnapshotCtrl;
		internal GalviTec.NET.Controls.UDAControl UDACtrl;
		private GalviTec.NET.Controls.ZoneControl ZoneCtrl;
		private System.Windows.Forms.TabPage tabSnapshot;
		private System.Windows.Forms.TabPage tabNote;
		private System.Windows.Forms.TabPage tabMeasure;
		private System.Windows.Forms.TabPage tabSection;
		private System.Windows.Forms.TabPage tabDecal;
		private System.Windows.Forms.TabPage tabSelectionBox;
		private System.Windows.Forms.TabPage tabZone;
		private System.Windows.Forms.TabPage tabEffect;
		private System.Windows.Forms.TabPage tabObserver;
		private System.Windows.Forms.TabPage tabEnvironment;
		private System.Windows.Forms.TabPage tabGenericData;
		private System.Windows.Forms.SplitContainer splitRightBottomViews;
		private System.Windows.Forms.SplitContainer _leftInner;
		private System.Windows.Forms.SplitContainer _rightInner;
		private System.Windows.Forms.Panel _initialOverlay;
		private GalviTec.NET.Dialogs.ClashDialog ClashDlg;
		private GalviTec.NET.Dialogs.ExplodeDialog ExplodeDlg;
		private GalviTec.NET.Dialogs.AnimationDialog AnimationDlg;
		private DockPanelInfo _mainDock;
		private DockPanelInfo _attrDock;
		private DockGuideForm _gFill;
		private DockGuideForm _gTop;
		private DockGuideForm _gBottom;
		private DockGuideForm _gLeft;
		private DockGuideForm _gRight;
		private System.Drawing.Bitmap _arrUp;
		private System.Drawing.Bitmap _arrDown;
		private System.Drawing.Bitmap _arrLeft;
		private System.Drawing.Bitmap _arrRight;
		private GalviTec.NET.Controls.OperationOverlayControl operationOverlay;
		private OperationInputFilter operationInputFilter;
		private System.Windows.Forms.Timer operationInputReleaseTimer;
		private OperationSlot[] operationSlots;
		private int operationSequence;
		private bool operationOverlayInitialized;
		private bool useWaitCursorBeforeOperation;
		private System.Timers.Timer OnInitTimer;
		internal System.Timers.Timer clashTimer;
		private GalviTec.NET.Manager.WmfControlRecorder _wmfRecorder;
		private GalviTec.NET.Manager.FFmpegControlRecorder _ffmpegRecorder;
		private string _cachedFFmpegPath;
		private static System.Collections.Generic.Dictionary<string, RibbonGroupSpec> _groupSpecByName;
		private System.Collections.Generic.Dictionary<string, GalviTec.NET.Controls.Ribbon.RibbonIconDraw> _iconMap;
		private GalviTec.NET.Data.Node _mouseDownNode;
		private System.Drawing.Point _mouseDownPosition;
		private readonly object initializedEventSync = new object();
		private bool initializedEventRaised;
		private bool isLoad;
		private bool viewInitialized;
		private bool _coreDisposed;
		private bool _initialRedrawPending;
		private bool _inputSettingsReady;
		private bool _SuppressToolbarVisibleHandler;
		private bool _viewDragActive;
		private int _CurrentDivisionMode;
		private int DivisionViewCount;
		private int _selectedNodeGroupSeq;
	}
}

/*
 * Captures and restores the control's viewer settings through a SettingItems object. GetSetting
 * builds a fresh SettingItems by reading the current state of the model, view, selection box,
 * styles, toolbars, ribbon, panels, debug, modeling control and input components, and SetSetting
 * applies one back inside a view update bracket and a settings-apply scope. Input settings have
 * their own path: ReadInputSettingItems copies the InputController state, and
 * ApplyInputSettingItems applies the preset first and then writes back only the values that
 * differ. ApplyInputSettingItems does nothing until ApplyInputSettingsOnInitialized has set the
 * _inputSettingsReady flag. That method also keeps a one-time snapshot of the input defaults in
 * _inputDefaultSnapshot.
 */
using System;
using System.Drawing;
using GalviTec.NET.Data;
using GalviTec.NET.Interop;

namespace GalviTec.NET
{
    /// <summary>
    /// ユーザーコントロールクラス。
    /// </summary>
    public partial class GalviTecControl : System.Windows.Forms.UserControl
    {
        #region Setting
        /// <summary>
        /// 現在の設定を取得します。
        /// </summary>
        /// <returns>現在の設定情報。</returns>
        internal SettingItems GetSetting()
        {
            // Each call creates a new SettingItems and fills it from the live state of the
            // components. Reference-typed values, such as FallbackFontFamilies and Shortcuts, are
            // assigned as the properties return them, and no copy is made here.
            var ret = new SettingItems();

            // Model
            ret.EnableBody = Model.EnableBody;
            // Model flags and the node lock flag are stored as plain booleans, read straight from
            // their components.
            ret.EnableFace = Model.EnableFace;
            // NodeLock
            ret.EnableNodeLock = Object3D.NodeLock.Enable;

            // View
            ret.EnableEdge = View.SilhouetteEdge;
            // Edge color, shadow and SSAO come from View and are stored with no conversion.
            ret.EdgeColor = View.EdgeColor;
            ret.EnableShadow = View.RealtimeShadow;
            ret.EnableSsao = View.Ssao;
            // Projection is stored as a UInt16 and the camera orbit mode as an int, so
            // SettingItems holds numbers rather than the enum types. The camera mode is read
            // through a method call, not a property.
            ret.Projection = (UInt16)View.Projection;
            ret.CameraMode = (int)View.GetCameraOrbitMode();
            // The initial camera flag is kept apart from the bounding box; the box is stored
            // whether or not the flag is set.
            ret.EnableInitialCamera = View.EnableInitialCamera;
            // The initial camera bounding box is flattened into six separate float fields, minimum
            // X, Y, Z and then maximum X, Y, Z. This gives SettingItems no nested box object.
            ret.InitialCameraBoundBoxMinX = View.InitialCameraBoundBox.MinX;
            ret.InitialCameraBoundBoxMinY = View.InitialCameraBoundBox.MinY;
            ret.InitialCameraBoundBoxMinZ = View.InitialCameraBoundBox.MinZ;
            ret.InitialCameraBoundBoxMaxX = View.InitialCameraBoundBox.MaxX;
            ret.InitialCameraBoundBoxMaxY = View.InitialCameraBoundBox.MaxY;
            ret.InitialCameraBoundBoxMaxZ = View.InitialCameraBoundBox.MaxZ;
            // Convert.ToSingle narrows InitialFov to float. For example, 45.0 becomes 45f, while
            // digits beyond float precision are dropped.
            ret.FOV = Convert.ToSingle(View.InitialFov);
            ret.SelectionColor = View.SelectionColor;
            ret.SelectionBoxFillColor = View.SelectionBoxFillColor;
            ret.SelectionBoxStrokeColor = View.SelectionBoxStrokeColor;
            ret.EnableSelectionOutline = View.SelectionOutlineEnabled;
            ret.SelectionOutlineColor = View.SelectionOutlineColor;
            // The override color mode and selection object type are enums stored as ints.
            ret.OverrideColorModeSelectionColor = (int)View.OverrideColorModeSelectionColor;
            ret.SelectionObject3DType = (int)View.SelectionObject3DType;
            ret.EnableBoxSelectionFrontObjectOnly = View.EnableBoxSelectionFrontObjectOnly;
            // All three background colors and all three gradient positions are read whatever
            // BackgroundColorCount holds, so unused slots are saved too.
            ret.BackgroundMode = View.BackgroundMode;
            ret.BackgroundColorCount = View.BackgroundColorCount;
            ret.BackgroundColor1 = View.BackgroundColor1;
            ret.BackgroundColor2 = View.BackgroundColor2;
            ret.BackgroundColor3 = View.BackgroundColor3;
            ret.GradientPosition1 = View.GradientPosition1;
            ret.GradientPosition2 = View.GradientPosition2;
            ret.GradientPosition3 = View.GradientPosition3;
            // The gradient direction is kept as two separate components, X and Y.
            ret.GradientVectorX = View.GradientVectorX;
            ret.GradientVectorY = View.GradientVectorY;
            // These snap sizes come from View. The measure snap sizes read later come from Measure
            // and are stored separately.
            ret.SnapPlaneSize = View.SnapPlaneSize;
            ret.SnapPointSize = View.SnapPointSize;
            ret.SnapCylinderAxisSize = View.SnapCylinderAxisSize;
            ret.SnapColor = View.SnapColor;
            ret.SnapHighlightColor = View.SnapHighlightColor;
            // The selection box default, highlighted and selected colors, text and stroke values
            // are read from SelectionBox, not from View. Two fill and stroke pairs therefore
            // exist: View's SelectionBoxFillColor above and SelectionBox's here.
            ret.SelectionBoxDefaultFillColor = SelectionBox.DefaultSelectionBoxFillColor;
            ret.SelectionBoxDefaultStrokeColor = SelectionBox.DefaultSelectionBoxStrokeColor;
            ret.SelectionBoxHighlightedFillColor = SelectionBox.HighlightedSelectionBoxFillColor;
            ret.SelectionBoxHighlightedStrokeColor = SelectionBox.HighlightedSelectionBoxStrokeColor;
            ret.SelectionBoxSelectedFillColor = SelectionBox.SelectionBoxFillColor;
            ret.SelectionBoxSelectedStrokeColor = SelectionBox.SelectionBoxStrokeColor;
            ret.SelectionBoxTextColor = SelectionBox.SelectionBoxTextColor;
            ret.SelectionBoxTextSize = SelectionBox.SelectionBoxTextSize;
            ret.SelectionBoxStrokePattern = SelectionBox.SelectionBoxStrokePattern;
            ret.SelectionBoxStrokeThickness = SelectionBox.SelectionBoxStrokeThickness;

            // ZoneStyle
            var zoneStyle = Zone.Style;
            // Zone.Style is read once into a local, so all three zone values come from the same
            // style object.
            ret.ZoneFaceColor = zoneStyle.FaceColor;
            ret.ZoneFaceOpacity = zoneStyle.FaceOpacity;
            ret.ZoneLineColor = zoneStyle.LineColor;

            // Observer Style
            var obsStyle = Observer.Style;
            // Observer style values are read from one Observer.Style instance held in a local, as
            // with the zone style.
            ret.ObserverShowFigure = obsStyle.ShowFigure;
            ret.ObserverFigureColor = obsStyle.FigureColor;
            ret.ObserverRingColor = obsStyle.RingColor;
            ret.ObserverNoseColor = obsStyle.NoseColor;
            ret.ObserverFigureSizeMm = obsStyle.FigureSizeMm;
            ret.ObserverVisibleColor = obsStyle.VisibleColor;
            ret.ObserverHiddenColor = obsStyle.HiddenColor;

            // Observer control
            if (ObserverCtrl != null)
                ObserverCtrl.ReadSetting(ret);

            // The observer control fills its own fields only when ObserverCtrl is non-null;
            // otherwise those fields keep whatever a new SettingItems starts with. The view flags
            // continue from here.
            ret.EnableAnimation = View.EnableAnimation;
            ret.EnableAutoFit = View.EnableAutoFit;
            ret.ViewToolbarEnable = View.Toolbar.Enable;
            ret.EnableEnvironmentMap = View.EnvironmentLight;
            var ambientCol = View.AmbientColor;
            // Each ambient color channel is multiplied by 255 and truncated to an int; for
            // example, R = 0.5 gives (int)127.5 = 127. Color.FromArgb(r, g, b) sets alpha to 255,
            // and it throws if a channel falls outside 0 to 255. A channel must therefore stay
            // within 0 to 1 for this line to succeed.
            ret.AmbientColor = Color.FromArgb((int)(ambientCol.R * 255), (int)(ambientCol.G * 255), (int)(ambientCol.B * 255));
            var lightCol = View.LightColor;
            // The light color goes through the same scale and truncation as the ambient color,
            // with the same 0 to 1 range needed per channel.
            ret.LightColor = Color.FromArgb((int)(lightCol.R * 255), (int)(lightCol.G * 255), (int)(lightCol.B * 255));
            // Light direction components are narrowed to float one at a time, each read again from
            // View.LightDirection.
            ret.LightDirectionX = (float)View.LightDirection.X;
            ret.LightDirectionY = (float)View.LightDirection.Y;
            ret.LightDirectionZ = (float)View.LightDirection.Z;
            ret.Shininess = View.Shininess;
            ret.SpecularIntensity = View.SpecularIntensity;
            // Render scale and zoom ratio are stored as returned, with no clamping here.
            ret.RenderScale = View.RenderScale;
            ret.FallbackFontFamilies = View.FallbackFontFamilies;
            ret.ZoomRatio = View.ZoomRatio;
            // View cube colors, text and enable flag come from the ViewCube component. Its face
            // strings are read further down.
            ret.ViewCubeFillColor = ViewCube.CubeFillColor;
            ret.ViewCubeStrokeColor = ViewCube.CubeStrokeColor;
            ret.ViewCubeHighlightedFillColor = ViewCube.HighlightedCubeFillColor;
            ret.ViewCubeHighlightedStrokeColor = ViewCube.HighlightedCubeStrokeColor;
            ret.ViewCubeTextColor = ViewCube.TextColor;
            ret.ViewCubeTextSize = ViewCube.TextSize;
            ret.ViewCubeEnable = ViewCube.Enable;
            // Visibility for most toolbars goes through GetToolbarVisibleForSetting. The animation
            // and simulation toolbars instead read their Visible property directly.
            ret.ToolbarHome = GetToolbarVisibleForSetting(toolbarHome);
            ret.ToolbarSnapShot = GetToolbarVisibleForSetting(toolbarSnapshot);
            ret.ToolbarNote = GetToolbarVisibleForSetting(toolbarNote);
            ret.ToolbarMeasure = GetToolbarVisibleForSetting(toolbarMeasure);
            ret.ToolbarSection = GetToolbarVisibleForSetting(toolbarSection);
            ret.ToolbarDecal = GetToolbarVisibleForSetting(toolbarDecal);
            ret.ToolbarAnimation = ToolbarAnimation.Visible;
            ret.ToolbarPrimitive = GetToolbarVisibleForSetting(toolbarPrimitive);
            ret.ToolbarSimulation = ToolbarSimulation.Visible;
            ret.ToolbarSelectionBox = GetToolbarVisibleForSetting(toolbarSelectionBox);
            ret.ToolbarZone = GetToolbarVisibleForSetting(toolbarZone);
            ret.ToolbarEffect = GetToolbarVisibleForSetting(toolbarEffect);
            ret.ToolbarObserver = GetToolbarVisibleForSetting(toolbarObserver);
            // Positions come from GetToolbarPosition. It is passed the lowercase fields for some
            // toolbars and the capitalized properties (ToolbarNote, ToolbarMeasure and so on) for
            // others.
            ret.ToolbarHomePosition = GetToolbarPosition(toolbarHome);
            ret.ToolbarSnapShotPosition = GetToolbarPosition(toolbarSnapshot);
            ret.ToolbarNotePosition = GetToolbarPosition(ToolbarNote);
            ret.ToolbarMeasurePosition = GetToolbarPosition(ToolbarMeasure);
            ret.ToolbarSectionPosition = GetToolbarPosition(ToolbarSection);
            ret.ToolbarDecalPosition = GetToolbarPosition(ToolbarDecal);
            ret.ToolbarAnimationPosition = GetToolbarPosition(ToolbarAnimation);
            ret.ToolbarPrimitivePosition = GetToolbarPosition(ToolbarPrimitive);
            ret.ToolbarSimulationPosition = GetToolbarPosition(ToolbarSimulation);
            ret.ToolbarSelectionBoxPosition = GetToolbarPosition(toolbarSelectionBox);
            ret.ToolbarZonePosition = GetToolbarPosition(toolbarZone);
            ret.ToolbarEffectPosition = GetToolbarPosition(toolbarEffect);
            ret.ToolbarObserverPosition = GetToolbarPosition(toolbarObserver);
            // Each toolbar's Location is stored as a Point next to its position value.
            ret.ToolbarHomeLocation = toolbarHome.Location;
            ret.ToolbarSnapShotLocation = toolbarSnapshot.Location;
            ret.ToolbarNoteLocation = ToolbarNote.Location;
            ret.ToolbarMeasureLocation = ToolbarMeasure.Location;
            ret.ToolbarSectionLocation = ToolbarSection.Location;
            ret.ToolbarDecalLocation = ToolbarDecal.Location;
            ret.ToolbarAnimationLocation = ToolbarAnimation.Location;
            ret.ToolbarPrimitiveLocation = ToolbarPrimitive.Location;
            ret.ToolbarSimulationLocation = ToolbarSimulation.Location;
            ret.ToolbarSelectionBoxLocation = toolbarSelectionBox.Location;
            ret.ToolbarZoneLocation = toolbarZone.Location;
            ret.ToolbarEffectLocation = toolbarEffect.Location;
            ret.ToolbarObserverLocation = toolbarObserver.Location;

            // ToolbarRow / ToolbarOrder
            GetToolbarRowCol(toolbarHome, out int homeRow, out int homeOrder);
            // GetToolbarRowCol returns row and order through out parameters, and this pair of
            // assignments repeats for eleven toolbars. The animation and simulation toolbars get
            // no row or order entry.
            ret.ToolbarHomeRow = homeRow;
            ret.ToolbarHomeOrder = homeOrder;

            // The snapshot toolbar field here is toolbarSnapshot, stored under the ToolbarSnapShot
            // names.
            GetToolbarRowCol(toolbarSnapshot, out int snapShotRow, out int snapShotOrder);
            ret.ToolbarSnapShotRow = snapShotRow;
            ret.ToolbarSnapShotOrder = snapShotOrder;

            // The row and order lookups use the lowercase toolbar fields throughout, including for
            // note, measure, section, decal and primitive.
            GetToolbarRowCol(toolbarNote, out int noteRow, out int noteOrder);
            ret.ToolbarNoteRow = noteRow;
            ret.ToolbarNoteOrder = noteOrder;

            GetToolbarRowCol(toolbarMeasure, out int measureRow, out int measureOrder);
            ret.ToolbarMeasureRow = measureRow;
            ret.ToolbarMeasureOrder = measureOrder;

            GetToolbarRowCol(toolbarSection, out int sectionRow, out int sectionOrder);
            ret.ToolbarSectionRow = sectionRow;
            ret.ToolbarSectionOrder = sectionOrder;

            GetToolbarRowCol(toolbarDecal, out int decalRow, out int decalOrder);
            ret.ToolbarDecalRow = decalRow;
            ret.ToolbarDecalOrder = decalOrder;

            GetToolbarRowCol(toolbarPrimitive, out int primitiveRow, out int primitiveOrder);
            ret.ToolbarPrimitiveRow = primitiveRow;
            ret.ToolbarPrimitiveOrder = primitiveOrder;

            GetToolbarRowCol(toolbarSelectionBox, out int selectionBoxRow, out int selectionBoxOrder);
            ret.ToolbarSelectionBoxRow = selectionBoxRow;
            ret.ToolbarSelectionBoxOrder = selectionBoxOrder;

            GetToolbarRowCol(toolbarZone, out int zoneRow, out int zoneOrder);
            ret.ToolbarZoneRow = zoneRow;
            ret.ToolbarZoneOrder = zoneOrder;

            GetToolbarRowCol(toolbarEffect, out int effectRow, out int effectOrder);
            ret.ToolbarEffectRow = effectRow;
            ret.ToolbarEffectOrder = effectOrder;

            GetToolbarRowCol(toolbarObserver, out int observerRow, out int observerOrder);
            ret.ToolbarObserverRow = observerRow;
            ret.ToolbarObserverOrder = observerOrder;

            // リボン設定
            ret.RibbonMode = RibbonMode;
            // Ribbon theme, minimized state and quick access items come from helper methods.
            // RibbonMode is read from the property directly.
            ret.RibbonTheme = GetRibbonThemeSetting();
            ret.RibbonMinimized = GetRibbonMinimizedSetting();
            ret.RibbonQuickAccessItems = GetRibbonQuickAccessSetting();

            // FrameStyle
            var frameStyle = new FrameStyle(CoreCtrl.VIZCore);
            // A new FrameStyle is built over CoreCtrl.VIZCore on each call, and every frame value
            // is read from that object.
            ret.FrameIsXYPlaneEnabled = frameStyle.IsXYPlaneEnabled;
            ret.FrameIsYZPlaneEnabled = frameStyle.IsYZPlaneEnabled;
            ret.FrameIsZXPlaneEnabled = frameStyle.IsZXPlaneEnabled;
            // Label types and stroke patterns are enums stored as ints. Colors and thicknesses are
            // stored as returned.
            ret.FrameXFrameLineLabelType = (int)frameStyle.XFrameLineLabelType;
            ret.FrameYFrameLineLabelType = (int)frameStyle.YFrameLineLabelType;
            ret.FrameZFrameLineLabelType = (int)frameStyle.ZFrameLineLabelType;
            ret.FrameIsXFrameLineEnabled = frameStyle.IsXFrameLineEnabled;
            ret.FrameIsYFrameLineEnabled = frameStyle.IsYFrameLineEnabled;
            ret.FrameIsZFrameLineEnabled = frameStyle.IsZFrameLineEnabled;
            ret.FramePlaneStrokeColor = frameStyle.PlaneStrokeColor;
            ret.FrameLineStrokeColor = frameStyle.FrameLineStrokeColor;
            ret.FrameLineLabelTextColor = frameStyle.FrameLineLabelTextColor;
            ret.FramePlaneStrokeThickness = frameStyle.PlaneStrokeThickness;
            ret.FrameLineStrokeThickness = frameStyle.FrameLineStrokeThickness;
            ret.FramePlaneStrokePattern = (int)frameStyle.PlaneStrokePattern;
            ret.FrameLineStrokePattern = (int)frameStyle.FrameLineStrokePattern;

            // Debug
            ret.IsDebugInfoEnabled = Debug.IsDebugInfoEnabled;
            // Cache sizes and rendering limits come from Debug. CommandMessageTextColor is grouped
            // here but read from View.
            ret.PermanentCacheSize = Debug.PermanentCacheSize;
            ret.TemporaryCacheSize = Debug.TemporaryCacheSize;
            ret.RenderingLimitInControl = Debug.RenderingLimitInControl;
            ret.RenderingLimitPerStep = Debug.RenderingLimitPerStep;
            ret.IsAutomaticRenderingLimitEnabled = Debug.IsAutomaticRenderingLimitEnabled;
            ret.CommandMessageTextColor = View.CommandMessageTextColor;

            // NoteStyle
            var noteStyle = new NoteStyle(CoreCtrl.VIZCore);
            // NoteStyle, like FrameStyle, is constructed on each call over CoreCtrl.VIZCore. The
            // symbol values stored after the note values come from the same object.
            ret.NoteBoxFillColor = noteStyle.BoxFillColor;
            ret.NoteBoxStrokeColor = noteStyle.BoxStrokeColor;
            ret.NoteHighlightedBoxFillColor = noteStyle.HighlightedBoxFillColor;
            ret.NoteHighlightedBoxStrokeColor = noteStyle.HighlightedBoxStrokeColor;
            ret.NoteSelectedBoxStrokeColor = noteStyle.SelectedBoxStrokeColor;
            ret.NoteTextColor = noteStyle.TextColor;
            ret.NoteTextHorizontalAlignment = (int)noteStyle.TextHorizontalAlignment;
            ret.NoteTextSize = noteStyle.TextSize;
            ret.NoteLineStrokeColor = noteStyle.LineStrokeColor;
            ret.NoteLineStrokePattern = (int)noteStyle.LineStrokePattern;
            ret.NoteLineStrokeThickness = noteStyle.LineStrokeThickness;
            ret.NoteArrowColor = noteStyle.ArrowColor;
            ret.NoteArrowHeadSize = noteStyle.ArrowHeadSize;
            ret.SymbolFillColor = noteStyle.SymbolFillColor;
            ret.SymbolStrokeColor = noteStyle.SymbolStrokeColor;
            ret.SymbolSize = noteStyle.SymbolSize;
            ret.SymbolTextColor = noteStyle.SymbolTextColor;
            ret.SymbolTextSize = noteStyle.SymbolTextSize;

            // MeasureStyle
            var measureStyle = new MeasureStyle(CoreCtrl.VIZCore);
            // MeasureStyle is constructed on each call over CoreCtrl.VIZCore. Only the alignment
            // and line pattern are cast to int; the units and auxiliary line type are stored as
            // returned.
            ret.MeasureBoxFillColor = measureStyle.BoxFillColor;
            ret.MeasureBoxStrokeColor = measureStyle.BoxStrokeColor;
            ret.MeasureHighlightedBoxFillColor = measureStyle.HighlightedBoxFillColor;
            ret.MeasureHighlightedBoxStrokeColor = measureStyle.HighlightedBoxStrokeColor;
            ret.MeasureSelectedBoxStrokeColor = measureStyle.SelectedBoxStrokeColor;
            ret.MeasureTextColor = measureStyle.TextColor;
            ret.MeasureTextHorizontalAlignment = (int)measureStyle.TextHorizontalAlignment;
            ret.MeasureTextSize = measureStyle.TextSize;
            ret.MeasureLineStrokeColor = measureStyle.LineStrokeColor;
            ret.MeasureLineStrokePattern = (int)measureStyle.LineStrokePattern;
            ret.MeasureLineStrokeThickness = measureStyle.LineStrokeThickness;
            ret.MeasureArrowColor = measureStyle.ArrowColor;
            ret.MeasureArrowHeadSize = measureStyle.ArrowHeadSize;
            ret.AreaUnit = measureStyle.AreaUnit;
            ret.DecimalPlace = measureStyle.DecimalPlace;
            ret.IsAxisDistanceEnabled = measureStyle.IsAxisDistanceEnabled;
            ret.IsGridCoordinateEnabled = measureStyle.IsGridCoordinateEnabled;
            ret.IsTypeEnabled = measureStyle.IsTypeEnabled;
            ret.IsUnitEnabled = measureStyle.IsUnitEnabled;
            ret.LengthUnit = measureStyle.LengthUnit;
            ret.AuxiliaryLineType = measureStyle.AuxiliaryLineType;
            ret.IsXYZAxisDistanceDecomposed = measureStyle.IsXYZAxisDistanceDecomposed;
            // The measure snap sizes are read from Measure rather than from measureStyle.
            ret.MeasureSnapPlaneSize = Measure.MeasureSnapPlaneSize;
            ret.MeasureSnapPointSize = Measure.MeasureSnapPointSize;
            ret.MeasureSnapCylinderAxisSize = Measure.MeasureSnapCylinderAxisSize;

            // SectionStyle
            var sectionStyle = new SectionStyle(CoreCtrl.VIZCore);
            // SectionStyle is constructed on each call over CoreCtrl.VIZCore. The boundary pattern
            // and manipulator mode are stored uncast, unlike the frame and note patterns.
            ret.SectionBoundaryStrokeColor = sectionStyle.BoundaryStrokeColor;
            ret.SectionBoundaryStrokePattern = sectionStyle.BoundaryStrokePattern;
            ret.SectionBoundaryStrokeThickness = sectionStyle.BoundaryStrokeThickness;
            ret.SectionDisabledBoundaryStrokeColor = sectionStyle.DisabledBoundaryStrokeColor;
            ret.SectionDisabledFaceFillColor = sectionStyle.DisabledFaceFillColor;
            ret.SectionFaceFillColor = sectionStyle.FaceFillColor;
            ret.SectionHighlightedBoundaryStrokeColor = sectionStyle.HighlightedBoundaryStrokeColor;
            ret.SectionManipulatorDisplayMode = sectionStyle.ManipulatorDisplayMode;
            ret.SectionSelectedBoundaryStrokeColor = sectionStyle.SelectedBoundaryStrokeColor;
            // The two cap-enabled flags come from CoreCtrl.Section, while the cap colors, modes
            // and thickness come from sectionStyle.
            ret.SectionIsCapFillEnabled = CoreCtrl.Section.IsCapFillEnabled;
            ret.SectionIsCapStrokeEnabled = CoreCtrl.Section.IsCapStrokeEnabled;
            ret.SectionCapFillColorMode = sectionStyle.CapFillColorMode;
            ret.SectionCapFillColor = sectionStyle.CapFillColor;
            ret.SectionCapStrokeColorMode = sectionStyle.CapStrokeColorMode;
            ret.SectionCapStrokeColor = sectionStyle.CapStrokeColor;
            ret.SectionCapStrokeThickness = sectionStyle.CapStrokeThickness;

            // Decal highlight and selection colors and the rotation step are read from the Decal
            // component.
            ret.DecalHighlightedBoxFillColor = Decal.HighlightedBoxFillColor;
            ret.DecalHighlightedBoxStrokeColor = Decal.HighlightedBoxStrokeColor;
            ret.DecalSelectedBoxStrokeColor = Decal.SelectedBoxStrokeColor;
            ret.DecalRotationAngleStep = Decal.RotationAngleStep;

            // プリセレクション設定
            ret.PreSelectEnable = View.PreSelect.Enable;
            ret.PreSelectOutlineColor = View.PreSelect.OutlineColor;
            ret.PreSelectDelay = View.PreSelect.Delay;
            // The preselection limit is cast to int, and the node name target is stored as an int
            // as well.
            ret.PreSelectLimit = (int)View.PreSelect.PreSelectionLimit;
            ret.PreSelectAutoScrollEnabled = View.PreSelect.ModelTreeAutoScrollEnabled;
            ret.PreSelectNodeNameVisible = View.PreSelect.NodeNameVisible;
            ret.PreSelectNodeNameTarget = (int)View.PreSelect.NodeNameTarget;
            // The model tree selection flags are read from ModelTree, alongside the preselection
            // values.
            ret.ModelTreeSelectionAutoExpandEnabled = ModelTree.SelectionAutoExpandEnabled;
            ret.ModelTreeSelectionAutoScrollEnabled = ModelTree.SelectionAutoScrollEnabled;

            // Section関連の設定
            ret.TransformManipulatorNormalTranslationStep = Section.TransformManipulatorNormalTranslationStep;
            // The manipulator translation and rotation steps, normal and fine, are read from
            // Section. The rotation steps are in degrees.
            ret.TransformManipulatorFineTranslationStep = Section.TransformManipulatorFineTranslationStep;
            ret.TransformManipulatorNormalRotationStepDegree = Section.TransformManipulatorNormalRotationStepDegree;
            ret.TransformManipulatorFineRotationStepDegree = Section.TransformManipulatorFineRotationStepDegree;

            // Clash関連の設定
            ret.InterferenceInfoFillColor = Clash.InfoFillColor;
            // Clash values are stored under the Interference names in SettingItems.
            ret.InterferenceInfoStrokeColor = Clash.InfoStrokeColor;
            ret.InterferenceInfoStrokeThickness = Clash.InfoStrokeThickness;
            ret.InterferenceSymbolStrokeColor = Clash.SymbolStrokeColor;
            ret.InterferenceSymbolStrokeThickness = Clash.SymbolStrokeThickness;

            // ViewCube 文字列設定
            ret.ViewCubeTopFaceString = ViewCube.TopFaceString;
            // The view cube face labels are stored one string per face.
            ret.ViewCubeBottomFaceString = ViewCube.BottomFaceString;
            ret.ViewCubeLeftFaceString = ViewCube.LeftFaceString;
            ret.ViewCubeRightFaceString = ViewCube.RightFaceString;
            ret.ViewCubeFrontFaceString = ViewCube.FrontFaceString;
            ret.ViewCubeBackFaceString = ViewCube.BackFaceString;

            // The zoom box appearance comes from View.
            ret.ZoomBoxFillColor = View.ZoomBoxFillColor;
            ret.ZoomBoxStrokeColor = View.ZoomBoxStrokeColor;
            ret.ZoomBoxStrokePattern = View.ZoomBoxStrokePattern;
            ret.ZoomBoxStrokeThickness = View.ZoomBoxStrokeThickness;

            // ショートカット設定
            ret.Shortcut = Shortcuts;

            // Panel
            ret.ModelTreePanelVisible = IsTabPanelVisible;
            // GetPanelPosition(true) gives the model tree panel position and
            // GetPanelPosition(false) the attribute panel position, each stored as an int.
            ret.ModelTreePanelPosition = (int)GetPanelPosition(true);
            // A width of zero or less is replaced by DefaultPanelWidth. For example, 0 stores
            // DefaultPanelWidth, while 250 stores 250.
            ret.ModelTreePanelWidth = ModelTreeWidth > 0 ? ModelTreeWidth : DefaultPanelWidth;
            ret.AttributePanelVisible = IsAttrPanelVisible;
            ret.AttributePanelPosition = (int)GetPanelPosition(false);
            // The attribute panel width uses the same rule: a non-positive AttributePanelWidth is
            // saved as DefaultPanelWidth.
            ret.AttributePanelWidth = AttributePanelWidth > 0 ? AttributePanelWidth : DefaultPanelWidth;
            ret.PanelSplitDirection = (int)GetPanelSplitDirection();

            // Modeling Control
            ret.ModelingControlVisible = ModelingControlVisible;
            // The modeling control enums are stored as ints.
            ret.ModelingControlSize = (int)ModelingControlSize;
            ret.ModelingControlPosition = (int)ModelingControlPosition;
            ret.ModelingControlColor = (int)ModelingControlColor;
            ret.ModelingControlOrientation = (int)ModelingControlOrientation;
            ret.ModelingControlBackground = (int)ModelingControlBackground;
            ret.ModelingControlBackgroundColor = (int)ModelingControlBackgroundColor;
            // Without a ModelingCtrl, the free position falls back to X = 0.5 and Y = 0.0 instead
            // of reading the control.
            ret.ModelingControlFreeX = ViewCtrl.ModelingCtrl != null
                ? ViewCtrl.ModelingCtrl.FreePositionX : 0.5;
            ret.ModelingControlFreeY = ViewCtrl.ModelingCtrl != null
                ? ViewCtrl.ModelingCtrl.FreePositionY : 0.0;

            // 入力操作設定（プリセット + カスタム）
            ReadInputSettingItems(ret);

            // The input fields are filled last by ReadInputSettingItems, so the returned object
            // covers the input state as well.
            return ret;
        }

        /// <summary>
        /// 現在のランタイム InputController の状態を <see cref="SettingItems"/> に書き込みます。
        /// </summary>
        /// <param name="setting">書き込み先。</param>
        private void ReadInputSettingItems(SettingItems setting)
        {
            // The InputController state is read into the given object. The same reader fills
            // GetSetting's result and the default snapshot in ApplyInputSettingsOnInitialized.
            setting.InputPreset = Input.CurrentPreset;
            setting.InputCustomPresetName = Input.CurrentCustomPresetName;
            setting.InputOrbitSensitivity = Input.OrbitSensitivity;
            setting.InputPanSensitivity = Input.PanSensitivity;
            setting.InputZoomDragSensitivity = Input.ZoomDragSensitivity;
            setting.InputRollSensitivity = Input.RollSensitivity;
            setting.InputLookSensitivity = Input.LookSensitivity;
            setting.InputWalkSpeedRatio = Input.WalkSpeedRatio;
            setting.InputWalkSpeedBoostScale = Input.WalkSpeedBoostScale;
            setting.InputFlySpeedRatio = Input.FlySpeedRatio;
            setting.InputFlySpeedBoostScale = Input.FlySpeedBoostScale;
            setting.InputWheelDirectionInverted = Input.IsWheelDirectionInverted;
            // The TimeSpan durations are truncated to whole milliseconds by the int cast; for
            // example, 250.7 ms is stored as 250.
            setting.InputClickDurationMs = (int)Input.ClickDuration.TotalMilliseconds;
            setting.InputLongPressDurationMs = (int)Input.LongPressDuration.TotalMilliseconds;
            setting.InputClickTolerancePixels = Input.ClickToleranceInPixels;
        }

        /// <summary>
        /// <see cref="SettingItems"/> を <see cref="InputController"/> に適用します。
        /// はじめに指定のプリセットを <c>ApplyPreset</c> し、続けて個別プロパティを上書きします
        /// （カスタム値を保持するため）。
        /// </summary>
        /// <param name="setting">適用元。</param>
        private void ApplyInputSettingItems(SettingItems setting)
        {
            // Until ApplyInputSettingsOnInitialized sets _inputSettingsReady, this returns with no
            // change. Input values passed in earlier are dropped, not queued.
            if (!_inputSettingsReady)
                return;  // 入力設定の準備前は触らない

            // カスタム名は「現在のプリセットの前」に設定する。
            // 名前を先に確定しておけば CurrentPreset と決定的に対応する。
            bool customNameApplied = false;
            // The name is set only when the setting has a non-empty name that differs from the
            // current one. A null or empty name leaves the current custom name in place.
            if (!string.IsNullOrEmpty(setting.InputCustomPresetName)
                && Input.CurrentCustomPresetName != setting.InputCustomPresetName)
            {
                // customNameApplied records the change so the preset step below can react to it.
                Input.SetActiveCustomPresetName(setting.InputCustomPresetName);
                customNameApplied = true;
            }

            // プリセットを最初に適用
            if (Input.CurrentPreset != setting.InputPreset)
            {
                // The preset is applied before any individual value. The comparisons below then
                // run against the state left by ApplyPreset, so saved per-property values override
                // the preset's. For example, with a current state of Custom named A and a setting
                // of Custom named B, the name becomes B and the else branch reapplies Custom. If
                // the setting's name is empty and its preset matches, ApplyPreset is not called.
                Input.ApplyPreset(setting.InputPreset);
            }
            else if (customNameApplied
                && setting.InputPreset == Data.InputPreset.Custom)
            {
                // 同じ Custom プリセット指定でもカスタム名が変わったら
                // 再適用して下層の定義を確定させる。
                Input.ApplyPreset(setting.InputPreset);
            }

            // 値が異なる場合のみ書き戻す
            if (Input.OrbitSensitivity != setting.InputOrbitSensitivity)
                Input.OrbitSensitivity = setting.InputOrbitSensitivity;
            // Each property is compared first and assigned only when it differs, so matching
            // values never reach the setters. Floating-point values are compared exactly.
            if (Input.PanSensitivity != setting.InputPanSensitivity)
                Input.PanSensitivity = setting.InputPanSensitivity;
            if (Input.ZoomDragSensitivity != setting.InputZoomDragSensitivity)
                Input.ZoomDragSensitivity = setting.InputZoomDragSensitivity;
            if (Input.RollSensitivity != setting.InputRollSensitivity)
                Input.RollSensitivity = setting.InputRollSensitivity;
            if (Input.LookSensitivity != setting.InputLookSensitivity)
                Input.LookSensitivity = setting.InputLookSensitivity;
            // Walk and fly speeds follow the same compare-then-assign pattern as the
            // sensitivities.
            if (Input.WalkSpeedRatio != setting.InputWalkSpeedRatio)
                Input.WalkSpeedRatio = setting.InputWalkSpeedRatio;
            if (Input.WalkSpeedBoostScale != setting.InputWalkSpeedBoostScale)
                Input.WalkSpeedBoostScale = setting.InputWalkSpeedBoostScale;
            if (Input.FlySpeedRatio != setting.InputFlySpeedRatio)
                Input.FlySpeedRatio = setting.InputFlySpeedRatio;
            if (Input.FlySpeedBoostScale != setting.InputFlySpeedBoostScale)
                Input.FlySpeedBoostScale = setting.InputFlySpeedBoostScale;
            // The wheel direction flag is written only when it differs.
            if (Input.IsWheelDirectionInverted != setting.InputWheelDirectionInverted)
                Input.IsWheelDirectionInverted = setting.InputWheelDirectionInverted;
            // The comparison is made in whole milliseconds, matching the truncation in
            // ReadInputSettingItems. For example, a current 250.4 ms against a saved 250 gives
            // (int)250.4 = 250, so the duration is not rewritten.
            if ((int)Input.ClickDuration.TotalMilliseconds != setting.InputClickDurationMs)
                Input.ClickDuration = TimeSpan.FromMilliseconds(setting.InputClickDurationMs);
            // The long press duration uses the same whole-millisecond comparison before a TimeSpan
            // is rebuilt.
            if ((int)Input.LongPressDuration.TotalMilliseconds != setting.InputLongPressDurationMs)
                Input.LongPressDuration = TimeSpan.FromMilliseconds(setting.InputLongPressDurationMs);
            // The click tolerance in pixels is written only when it differs.
            if (Input.ClickToleranceInPixels != setting.InputClickTolerancePixels)
                Input.ClickToleranceInPixels = setting.InputClickTolerancePixels;
        }

        /// <summary>
        /// <paramref name="source"/> の入力操作設定（プリセット・カスタムプリセット名・
        /// 個別プロパティ 13 件）を <paramref name="target"/> にコピーします。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="target">コピー先。</param>
        private static void CopyInputSettingItems(SettingItems source, SettingItems target)
        {
            // This copies the same fifteen input fields that ReadInputSettingItems writes and
            // ApplyInputSettingItems reads. An added input field needs to appear in all three.
            target.InputPreset = source.InputPreset;
            target.InputCustomPresetName = source.InputCustomPresetName;
            target.InputOrbitSensitivity = source.InputOrbitSensitivity;
            target.InputPanSensitivity = source.InputPanSensitivity;
            target.InputZoomDragSensitivity = source.InputZoomDragSensitivity;
            target.InputRollSensitivity = source.InputRollSensitivity;
            target.InputLookSensitivity = source.InputLookSensitivity;
            target.InputWalkSpeedRatio = source.InputWalkSpeedRatio;
            target.InputWalkSpeedBoostScale = source.InputWalkSpeedBoostScale;
            target.InputFlySpeedRatio = source.InputFlySpeedRatio;
            target.InputFlySpeedBoostScale = source.InputFlySpeedBoostScale;
            target.InputWheelDirectionInverted = source.InputWheelDirectionInverted;
            target.InputClickDurationMs = source.InputClickDurationMs;
            target.InputLongPressDurationMs = source.InputLongPressDurationMs;
            target.InputClickTolerancePixels = source.InputClickTolerancePixels;
        }

        /// <summary>
        /// 初期化完了時に入力操作設定を適用します。
        /// 初回は現在の入力状態を既定値として退避し、保存済み設定があれば適用します。
        /// </summary>
        internal void ApplyInputSettingsOnInitialized()
        {
            // The default snapshot is taken only on the first call, before any saved settings are
            // applied. It therefore holds the input state as it was at initialization, and later
            // calls keep that first snapshot.
            if (_inputDefaultSnapshot == null)
            {
                var snapshot = new SettingItems();
                ReadInputSettingItems(snapshot);
                _inputDefaultSnapshot = snapshot;
            }

            // The flag must be set before ApplyInputSettingItems runs. Otherwise that method's
            // guard would turn the apply below into a no-op.
            _inputSettingsReady = true;

            // With no saved settings, the input state stays as it was at initialization, and the
            // ready flag remains set.
            var saved = Setting.GetSavedSettingItems();
            if (saved == null)
                return;

            ApplyInputSettingItems(saved);
        }

        /// <summary>
        /// 現在の設定を設定します。
        /// </summary>
        /// <param name="setting">設定情報。</param>
        internal void SetSetting(SettingItems setting)
        {
            // The update and the scope are opened in this order and closed in reverse. The finally
            // block closes both even if SetSettingItems throws, so neither is left open.
            View.BeginUpdate();
            SettingsApplyScope.Begin();
            try
            {
                // SetSettingItems performs the actual apply while updates are held back by the
                // surrounding bracket.
                SetSettingItems(setting);
            }
            finally
            {
                // The scope ends before EndUpdate, so the scope is closed by the time the view
                // update ends.
                SettingsApplyScope.End();
                View.EndUpdate();
            }
        }
        #endregion
    }
}

/*
 * Applies a SettingItems object to the viewer, then lets user toolbar drags be turned back into
 * layout-model moves. SetSettingItems copies each group of settings in turn onto the model, the
 * view, the SelectionBox, Zone, Observer, ViewCube, Decal, Clash and Debug members, the core
 * Frame, Note, Measure and Section styles, the toolbars, the ribbon, the side panels and the
 * modeling control, and finally the input settings. Many view properties are compared with the
 * current value first and written only when they differ. Style objects are fetched with GetStyle,
 * changed and sent back with SetStyle. Both methods share the _SuppressToolbarVisibleHandler flag
 * and the BeginToolbarUpdate/EndToolbarUpdate pair while they re-lay the toolbar panels;
 * ToolStrip_EndDrag returns at once whenever that flag is set.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;
using GalviTec;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Manager;

namespace GalviTec.NET
{
    using Manager;
    /// <summary>
    /// GalviTec.NET Control
    /// </summary>
    public partial class GalviTecControl : UserControl
    {
        //============================================================================
        // Function   : SetSettingItems
        /// <summary>
        /// 設定項目適用
        /// </summary>
        /// <param name="setting">設定項目</param>
        //============================================================================
        private void SetSettingItems(SettingItems setting)
        {
            // These three flags are assigned every call with no comparison, unlike most View
            // properties that follow.
            Model.EnableBody = setting.EnableBody;
            Model.EnableFace = setting.EnableFace;
            Object3D.NodeLock.Enable = setting.EnableNodeLock;

            // Scratch locals for the compare-then-set blocks below; color is reused for both the
            // ambient colour and the light colour.
            GalviTec.NET.Data.BoundBox3D boundBox;
            GalviTec.NET.Data.Vector3D light3D;
            GalviTec.NET.Data.Color4n color;

            // Pattern used throughout: read the current value, compare it with the setting, and
            // call the setter only on a difference, so an unchanged setting never reaches the
            // setter.
            if (this.View.SilhouetteEdge != setting.EnableEdge)
            {
                this.View.SilhouetteEdge = setting.EnableEdge;
            }

            // Colours are compared by their ARGB integer, so a named colour and a FromArgb colour
            // with the same channels count as equal, which Color's own equality would not treat as
            // the same.
            if (!this.View.EdgeColor.ToArgb().Equals(setting.EdgeColor.ToArgb()))
            {
                this.View.EdgeColor = setting.EdgeColor;
            }

            if (this.View.RealtimeShadow != setting.EnableShadow)
            {
                this.View.RealtimeShadow = setting.EnableShadow;
            }

            if (this.View.Ssao != setting.EnableSsao)
            {
                this.View.Ssao = setting.EnableSsao;
            }

            // The comparison uses the same ushort-then-enum conversion as the assignment, so both
            // sides are of the same enum type.
            if (this.View.Projection != (GalviTec.ProjectionType)(ushort)setting.Projection)
            {
                this.View.Projection = (GalviTec.ProjectionType)(ushort)setting.Projection;
            }

            // The orbit mode is compared as an int against the stored number and written back
            // through the data CameraMode enum.
            if ((int)this.View.GetCameraOrbitMode() != setting.CameraMode)
            {
                this.View.SetCameraOrbitMode((GalviTec.NET.Data.CameraMode)setting.CameraMode);
            }

            if (this.View.EnableInitialCamera != setting.EnableInitialCamera)
            {
                this.View.EnableInitialCamera = setting.EnableInitialCamera;
            }

            // The whole box is replaced when any one of the six bounds differs; for example, if
            // only MaxZ goes from 10 to 12, a new box is built from all six setting values.
            boundBox = this.View.InitialCameraBoundBox;
            if (boundBox.MinX != setting.InitialCameraBoundBoxMinX ||
                boundBox.MinY != setting.InitialCameraBoundBoxMinY ||
                boundBox.MinZ != setting.InitialCameraBoundBoxMinZ ||
                boundBox.MaxX != setting.InitialCameraBoundBoxMaxX ||
                boundBox.MaxY != setting.InitialCameraBoundBoxMaxY ||
                boundBox.MaxZ != setting.InitialCameraBoundBoxMaxZ )
            {
                this.View.InitialCameraBoundBox = new GalviTec.NET.Data.BoundBox3D(
                    setting.InitialCameraBoundBoxMinX,
                    setting.InitialCameraBoundBoxMinY,
                    setting.InitialCameraBoundBoxMinZ,
                    setting.InitialCameraBoundBoxMaxX,
                    setting.InitialCameraBoundBoxMaxY,
                    setting.InitialCameraBoundBoxMaxZ
                    );
            }

            // InitialFov is converted to float before the comparison, so the check is done at
            // float precision against setting.FOV.
            if (Convert.ToSingle(this.View.InitialFov) != setting.FOV)
            {
                this.View.InitialFov = setting.FOV;
            }

            // The selection colours are written every call without a comparison, and only the
            // outline flag is guarded.
            this.View.SelectionColor = setting.SelectionColor;
            this.View.SelectionBoxFillColor = setting.SelectionBoxFillColor;
            this.View.SelectionBoxStrokeColor = setting.SelectionBoxStrokeColor;
            if (this.View.SelectionOutlineEnabled != setting.EnableSelectionOutline)
            {
                this.View.SelectionOutlineEnabled = setting.EnableSelectionOutline;
            }
            this.View.SelectionOutlineColor = setting.SelectionOutlineColor;
            // Stored numeric codes are cast straight to the GalviTec enums, with no range check in
            // this method.
            this.View.OverrideColorModeSelectionColor = (GalviTec.OverrideColorModeSelectionColor)setting.OverrideColorModeSelectionColor;
            this.View.SelectionObject3DType = (GalviTec.NET.Data.SelectionObject3DTypes)setting.SelectionObject3DType;
            this.View.EnableBoxSelectionFrontObjectOnly = setting.EnableBoxSelectionFrontObjectOnly;
            // Background mode, colour count, three colours, three gradient positions and the
            // gradient vector are all copied every call.
            this.View.BackgroundMode = setting.BackgroundMode;
            this.View.BackgroundColorCount = setting.BackgroundColorCount;
            this.View.BackgroundColor1 = setting.BackgroundColor1;
            this.View.BackgroundColor2 = setting.BackgroundColor2;
            this.View.BackgroundColor3 = setting.BackgroundColor3;
            this.View.GradientPosition1 = setting.GradientPosition1;
            this.View.GradientPosition2 = setting.GradientPosition2;
            this.View.GradientPosition3 = setting.GradientPosition3;
            this.View.GradientVectorX = setting.GradientVectorX;
            this.View.GradientVectorY = setting.GradientVectorY;
            this.View.SnapPlaneSize = setting.SnapPlaneSize;
            this.View.SnapPointSize = setting.SnapPointSize;
            this.View.SnapCylinderAxisSize = setting.SnapCylinderAxisSize;
            this.View.SnapColor = setting.SnapColor;
            this.View.SnapHighlightColor = setting.SnapHighlightColor;
            // SelectionBox appearance for the default, highlighted and selected states, plus text
            // and stroke, is copied without comparison.
            SelectionBox.DefaultSelectionBoxFillColor = setting.SelectionBoxDefaultFillColor;
            SelectionBox.DefaultSelectionBoxStrokeColor = setting.SelectionBoxDefaultStrokeColor;
            SelectionBox.HighlightedSelectionBoxFillColor = setting.SelectionBoxHighlightedFillColor;
            SelectionBox.HighlightedSelectionBoxStrokeColor = setting.SelectionBoxHighlightedStrokeColor;
            SelectionBox.SelectionBoxFillColor = setting.SelectionBoxSelectedFillColor;
            SelectionBox.SelectionBoxStrokeColor = setting.SelectionBoxSelectedStrokeColor;
            SelectionBox.SelectionBoxTextColor = setting.SelectionBoxTextColor;
            SelectionBox.SelectionBoxTextSize = setting.SelectionBoxTextSize;
            SelectionBox.SelectionBoxStrokePattern = setting.SelectionBoxStrokePattern;
            SelectionBox.SelectionBoxStrokeThickness = setting.SelectionBoxStrokeThickness;

            // ゾーン表示スタイルをSettingから適用（差分がある場合のみ）
            GalviTec.NET.Data.ZoneStyle zoneStyle = Zone.Style;
            // Only face colour, face opacity and line colour are compared; when any differs, all
            // three are written to the local style, which then reaches the zone through
            // Zone.SetStyle.
            if (!zoneStyle.FaceColor.ToArgb().Equals(setting.ZoneFaceColor.ToArgb())
                || zoneStyle.FaceOpacity != setting.ZoneFaceOpacity
                || !zoneStyle.LineColor.ToArgb().Equals(setting.ZoneLineColor.ToArgb()))
            {
                zoneStyle.FaceColor = setting.ZoneFaceColor;
                zoneStyle.FaceOpacity = setting.ZoneFaceOpacity;
                zoneStyle.LineColor = setting.ZoneLineColor;
                Zone.SetStyle(zoneStyle);
            }

            // 観察者アイコン表示スタイルをSettingから適用
            // - ShowFigure/Color変更時はRefreshFiguresを実行（図形再描画必要）
            GalviTec.NET.Data.ObserverStyle observerStyle = Observer.Style;
            // Both flags are computed before the style fields are overwritten below; afterwards
            // the style would equal the setting and every comparison would be false. FigureSizeMm
            // is not part of this test, so a size-only change does not call RefreshFigures.
            bool refreshFigures =
                observerStyle.ShowFigure != setting.ObserverShowFigure ||
                !observerStyle.FigureColor.ToArgb().Equals(setting.ObserverFigureColor.ToArgb()) ||
                !observerStyle.RingColor.ToArgb().Equals(setting.ObserverRingColor.ToArgb()) ||
                !observerStyle.NoseColor.ToArgb().Equals(setting.ObserverNoseColor.ToArgb());
            // Covers only the visible and hidden colours; the result is handed to
            // ObserverCtrl.ApplySetting rather than used here.
            bool denseColorsChanged =
                !observerStyle.VisibleColor.ToArgb().Equals(setting.ObserverVisibleColor.ToArgb()) ||
                !observerStyle.HiddenColor.ToArgb().Equals(setting.ObserverHiddenColor.ToArgb());

            // All seven observer fields are assigned every call, whatever the two flags say.
            observerStyle.ShowFigure = setting.ObserverShowFigure;
            observerStyle.FigureColor = setting.ObserverFigureColor;
            observerStyle.RingColor = setting.ObserverRingColor;
            observerStyle.NoseColor = setting.ObserverNoseColor;
            observerStyle.FigureSizeMm = setting.ObserverFigureSizeMm;
            observerStyle.VisibleColor = setting.ObserverVisibleColor;
            observerStyle.HiddenColor = setting.ObserverHiddenColor;

            // Figures are redrawn only when figure visibility or the figure, ring or nose colour
            // differed from the setting.
            if (refreshFigures)
            {
                Observer.RefreshFigures();
            }

            // Density表示も観察者アイコン設定と同期する
            if (ObserverCtrl != null)
            {
                // Skipped when ObserverCtrl is null; otherwise it gets the whole setting plus
                // whether the visible or hidden colour changed.
                ObserverCtrl.ApplySetting(setting, denseColorsChanged);
            }

            if (this.View.EnableAnimation != setting.EnableAnimation)
            {
                this.View.EnableAnimation = setting.EnableAnimation;
            }

            if (this.View.EnableAutoFit != setting.EnableAutoFit)
            {
                this.View.EnableAutoFit = setting.EnableAutoFit;
            }

            if (this.View.Toolbar.Enable != setting.ViewToolbarEnable)
            {
                this.View.Toolbar.Enable = setting.ViewToolbarEnable;
            }

            if (this.View.EnvironmentLight != setting.EnableEnvironmentMap)
            {
                this.View.EnvironmentLight = setting.EnableEnvironmentMap;
            }

            // Each stored component is cast to float before the comparison, so the check runs at
            // float precision; any single differing axis replaces the whole direction vector.
            light3D = this.View.LightDirection;
            if ((float)light3D.X != setting.LightDirectionX ||
                (float)light3D.Y != setting.LightDirectionY ||
                (float)light3D.Z != setting.LightDirectionZ)
            {
                this.View.LightDirection = new GalviTec.NET.Data.Vector3D(setting.LightDirectionX, setting.LightDirectionY, setting.LightDirectionZ);
            }

            // The view keeps channels as 0–1 floats while the setting holds 0–255 bytes. The
            // current value is scaled by 255 and truncated, so a stored 0.999 reads as 254. A
            // setting channel of 51 is written as 51/255 = 0.2. Alpha is not compared and is
            // always written as 1, so an alpha-only difference never causes a write.
            color = this.View.AmbientColor;
            if ((int)(color.R * 255) != setting.AmbientColor.R ||
                (int)(color.G * 255) != setting.AmbientColor.G ||
                (int)(color.B * 255) != setting.AmbientColor.B)
            {
                this.View.AmbientColor = new GalviTec.NET.Data.Color4n(
                    (float)setting.AmbientColor.R / (float)255,
                    (float)setting.AmbientColor.G / (float)255,
                    (float)setting.AmbientColor.B / (float)255,
                    (float)1);
            }

            // Same scaling, truncation and fixed alpha of 1 as the ambient colour above.
            color = this.View.LightColor;
            if ((int)(color.R * 255) != setting.LightColor.R ||
                (int)(color.G * 255) != setting.LightColor.G ||
                (int)(color.B * 255) != setting.LightColor.B)
            {
                this.View.LightColor = new GalviTec.NET.Data.Color4n(
                    (float)setting.LightColor.R / (float)255,
                    (float)setting.LightColor.G / (float)255,
                    (float)setting.LightColor.B / (float)255,
                    (float)1);
            }

            if (this.View.Shininess != setting.Shininess)
            {
                this.View.Shininess = setting.Shininess;
            }

            if (this.View.SpecularIntensity != setting.SpecularIntensity)
            {
                this.View.SpecularIntensity = setting.SpecularIntensity;
            }

            if (this.View.RenderScale != setting.RenderScale)
            {
                this.View.RenderScale = setting.RenderScale;
            }

            // A null font list leaves the view's list unchanged. Otherwise SequenceEqual compares
            // element by element in order, so the same fonts in a different order count as a
            // change.
            if (setting.FallbackFontFamilies != null &&
                !setting.FallbackFontFamilies.SequenceEqual(this.View.FallbackFontFamilies))
            {
                this.View.FallbackFontFamilies = setting.FallbackFontFamilies;
            }

            if (this.View.ZoomRatio != setting.ZoomRatio)
            {
                this.View.ZoomRatio = setting.ZoomRatio;
            }

            // ViewCube colours and text size are written every call; only Enable is guarded by a
            // comparison.
            ViewCube.CubeFillColor = setting.ViewCubeFillColor;
            ViewCube.CubeStrokeColor = setting.ViewCubeStrokeColor;
            ViewCube.HighlightedCubeFillColor = setting.ViewCubeHighlightedFillColor;
            ViewCube.HighlightedCubeStrokeColor = setting.ViewCubeHighlightedStrokeColor;
            ViewCube.TextColor = setting.ViewCubeTextColor;
            ViewCube.TextSize = setting.ViewCubeTextSize;

            if (ViewCube.Enable != setting.ViewCubeEnable)
            {
                ViewCube.Enable = setting.ViewCubeEnable;
            }

            // toolbar：すべての項目が同値なら再配置を行わない（レイアウトモデル変更が無い場合はスキップ）
            if (!IsToolbarLayoutUnchanged(setting))
            {
                // The update bracket and the suppress flag are set before any toolbar is touched.
                // The finally block clears the flag and ends the update even if a step throws.
                // While the flag is set, ToolStrip_EndDrag returns without changing the layout.
                BeginToolbarUpdate();
                _SuppressToolbarVisibleHandler = true;
                try
                {
                    // Visibility of all eleven toolbars is set before the explicit layouts are
                    // registered and the panels rebuilt.
                    toolbarHome.Visible = setting.ToolbarHome;
                    toolbarSnapshot.Visible = setting.ToolbarSnapShot;
                    toolbarNote.Visible = setting.ToolbarNote;
                    toolbarMeasure.Visible = setting.ToolbarMeasure;
                    toolbarSection.Visible = setting.ToolbarSection;
                    toolbarDecal.Visible = setting.ToolbarDecal;
                    toolbarPrimitive.Visible = setting.ToolbarPrimitive;
                    toolbarSelectionBox.Visible = setting.ToolbarSelectionBox;
                    toolbarZone.Visible = setting.ToolbarZone;
                    toolbarEffect.Visible = setting.ToolbarEffect;
                    toolbarObserver.Visible = setting.ToolbarObserver;

                    // 各ツールバーの表示位置を設定（Position / Row / Order を再設定）
                    RegisterExplicitLayout(toolbarHome, setting.ToolbarHomePosition, setting.ToolbarHomeRow, setting.ToolbarHomeOrder);
                    // Each toolbar is registered with its own position, row and order from the
                    // setting before any panel is re-laid.
                    RegisterExplicitLayout(toolbarSnapshot, setting.ToolbarSnapShotPosition, setting.ToolbarSnapShotRow, setting.ToolbarSnapShotOrder);
                    RegisterExplicitLayout(toolbarNote, setting.ToolbarNotePosition, setting.ToolbarNoteRow, setting.ToolbarNoteOrder);
                    RegisterExplicitLayout(toolbarMeasure, setting.ToolbarMeasurePosition, setting.ToolbarMeasureRow, setting.ToolbarMeasureOrder);
                    RegisterExplicitLayout(toolbarSection, setting.ToolbarSectionPosition, setting.ToolbarSectionRow, setting.ToolbarSectionOrder);
                    RegisterExplicitLayout(toolbarDecal, setting.ToolbarDecalPosition, setting.ToolbarDecalRow, setting.ToolbarDecalOrder);
                    RegisterExplicitLayout(toolbarPrimitive, setting.ToolbarPrimitivePosition, setting.ToolbarPrimitiveRow, setting.ToolbarPrimitiveOrder);
                    RegisterExplicitLayout(toolbarSelectionBox, setting.ToolbarSelectionBoxPosition, setting.ToolbarSelectionBoxRow, setting.ToolbarSelectionBoxOrder);
                    RegisterExplicitLayout(toolbarZone, setting.ToolbarZonePosition, setting.ToolbarZoneRow, setting.ToolbarZoneOrder);
                    RegisterExplicitLayout(toolbarEffect, setting.ToolbarEffectPosition, setting.ToolbarEffectRow, setting.ToolbarEffectOrder);
                    RegisterExplicitLayout(toolbarObserver, setting.ToolbarObserverPosition, setting.ToolbarObserverRow, setting.ToolbarObserverOrder);

                    // レイアウトモデルから各パネルを再配置
                    ApplyPanelLayout(toolStripContainer1.TopToolStripPanel);
                    // Only the top, left and right panels are rebuilt here, the same three that
                    // ToolStrip_EndDrag rebuilds.
                    ApplyPanelLayout(toolStripContainer1.LeftToolStripPanel);
                    ApplyPanelLayout(toolStripContainer1.RightToolStripPanel);

                    // 未実装のツールバーは、設定値にかかわらず非表示に維持する
                    EnsureUnimplementedToolbarsHidden();
                }
                finally
                {
                    // Cleared before EndToolbarUpdate, the reverse of the order used on entry.
                    _SuppressToolbarVisibleHandler = false;
                    EndToolbarUpdate();
                }
            }

            // Ribbon 表示モードを反映
            SetRibbonMode(setting.RibbonMode);

            // Ribbon テーマ／最小化フラグと Quick Access リストを復元
            if (GetRibbonThemeSetting() != setting.RibbonTheme)
            {
                // Theme, minimized state and quick-access list are each written only when their
                // getter returns something different from the setting.
                SetRibbonThemeSetting(setting.RibbonTheme);
            }
            if (GetRibbonMinimizedSetting() != setting.RibbonMinimized)
            {
                SetRibbonMinimizedSetting(setting.RibbonMinimized);
            }
            if (GetRibbonQuickAccessSetting() != setting.RibbonQuickAccessItems)
            {
                SetRibbonQuickAccessSetting(setting.RibbonQuickAccessItems);
            }

            // Ribbon タブの設定を反映
            ApplyRibbonToolbarSettings(setting);

            // Frames
            var frame = CoreCtrl.Frame.GetStyle();
            // Frame style round trip: fields not assigned here keep the values GetStyle returned,
            // and nothing changes in the core until SetStyle runs.
            frame.IsXYPlaneEnabled = setting.FrameIsXYPlaneEnabled;
            frame.IsYZPlaneEnabled = setting.FrameIsYZPlaneEnabled;
            frame.IsZXPlaneEnabled = setting.FrameIsZXPlaneEnabled;
            // Label types arrive as numbers and are cast to the data FrameLineLabelType enum.
            frame.XFrameLineLabelType = (Data.FrameLineLabelType)setting.FrameXFrameLineLabelType;
            frame.YFrameLineLabelType = (Data.FrameLineLabelType)setting.FrameYFrameLineLabelType;
            frame.ZFrameLineLabelType = (Data.FrameLineLabelType)setting.FrameZFrameLineLabelType;
            frame.IsXFrameLineEnabled = setting.FrameIsXFrameLineEnabled;
            frame.IsYFrameLineEnabled = setting.FrameIsYFrameLineEnabled;
            frame.IsZFrameLineEnabled = setting.FrameIsZFrameLineEnabled;
            frame.PlaneStrokeColor = setting.FramePlaneStrokeColor;
            frame.FrameLineStrokeColor = setting.FrameLineStrokeColor;
            frame.FrameLineLabelTextColor = setting.FrameLineLabelTextColor;
            frame.PlaneStrokeThickness = setting.FramePlaneStrokeThickness;
            frame.FrameLineStrokeThickness = setting.FrameLineStrokeThickness;
            frame.PlaneStrokePattern = (GalviTec.StrokePattern)setting.FramePlaneStrokePattern;
            frame.FrameLineStrokePattern = (GalviTec.StrokePattern)setting.FrameLineStrokePattern;
            CoreCtrl.Frame.SetStyle(frame);
            // Debug
            Debug.IsDebugInfoEnabled = setting.IsDebugInfoEnabled;
            // Cache sizes and rendering limits are copied as-is with no range check in this
            // method.
            Debug.PermanentCacheSize = setting.PermanentCacheSize;
            Debug.TemporaryCacheSize = setting.TemporaryCacheSize;
            Debug.RenderingLimitInControl = setting.RenderingLimitInControl;
            Debug.RenderingLimitPerStep = setting.RenderingLimitPerStep;
            Debug.IsAutomaticRenderingLimitEnabled = setting.IsAutomaticRenderingLimitEnabled;
            // The command message text colour is set here alongside the debug values, not with the
            // other View properties above.
            this.View.CommandMessageTextColor = setting.CommandMessageTextColor;

            // Note
            var note = CoreCtrl.Note.GetStyle();
            // Note style follows the same get, modify, SetStyle round trip as the frame style.
            note.BoxFillColor = setting.NoteBoxFillColor;
            note.BoxStrokeColor = setting.NoteBoxStrokeColor;
            note.HighlightedBoxFillColor = setting.NoteHighlightedBoxFillColor;
            note.HighlightedBoxStrokeColor = setting.NoteHighlightedBoxStrokeColor;
            note.SelectedBoxStrokeColor = setting.NoteSelectedBoxStrokeColor;
            note.TextColor = setting.NoteTextColor;
            note.TextHorizontalAlignment = (Data.HorizontalAlignment)setting.NoteTextHorizontalAlignment;
            note.TextSize = setting.NoteTextSize;
            note.LineStrokeColor = setting.NoteLineStrokeColor;
            note.LineStrokePattern = (GalviTec.StrokePattern)setting.NoteLineStrokePattern;
            note.LineStrokeThickness = setting.NoteLineStrokeThickness;
            note.ArrowColor = setting.NoteArrowColor;
            note.ArrowHeadSize = setting.NoteArrowHeadSize;
            // The Symbol* settings carry no Note prefix but are stored in the note style.
            note.SymbolFillColor = setting.SymbolFillColor;
            note.SymbolStrokeColor = setting.SymbolStrokeColor;
            note.SymbolSize = setting.SymbolSize;
            note.SymbolTextColor = setting.SymbolTextColor;
            note.SymbolTextSize = setting.SymbolTextSize;
            CoreCtrl.Note.SetStyle(note);

            // Measure
            var measure = CoreCtrl.Measure.GetStyle();
            // Measure style uses the same round trip; DecimalPlace is narrowed to byte when it is
            // stored.
            measure.BoxFillColor = setting.MeasureBoxFillColor;
            measure.BoxStrokeColor = setting.MeasureBoxStrokeColor;
            measure.HighlightedBoxFillColor = setting.MeasureHighlightedBoxFillColor;
            measure.HighlightedBoxStrokeColor = setting.MeasureHighlightedBoxStrokeColor;
            measure.SelectedBoxStrokeColor = setting.MeasureSelectedBoxStrokeColor;
            measure.TextColor = setting.MeasureTextColor;
            measure.TextHorizontalAlignment = (Data.HorizontalAlignment)setting.MeasureTextHorizontalAlignment;
            measure.TextSize = setting.MeasureTextSize;
            measure.LineStrokeColor = setting.MeasureLineStrokeColor;
            measure.LineStrokePattern = (GalviTec.StrokePattern)setting.MeasureLineStrokePattern;
            measure.LineStrokeThickness = setting.MeasureLineStrokeThickness;
            measure.ArrowColor = setting.MeasureArrowColor;
            measure.ArrowHeadSize = setting.MeasureArrowHeadSize;
            measure.AreaUnit = setting.AreaUnit;
            measure.DecimalPlace = (byte)setting.DecimalPlace;
            measure.IsAxisDistanceEnabled = setting.IsAxisDistanceEnabled;
            measure.IsGridCoordinateEnabled = setting.IsGridCoordinateEnabled;
            measure.IsTypeEnabled = setting.IsTypeEnabled;
            measure.IsUnitEnabled = setting.IsUnitEnabled;
            measure.LengthUnit = setting.LengthUnit;
            measure.AuxiliaryLineType = setting.AuxiliaryLineType;
            measure.IsXYZAxisDistanceDecomposed = setting.IsXYZAxisDistanceDecomposed;
            CoreCtrl.Measure.SetStyle(measure);
            // These measure snap sizes go to the Measure member directly, outside the style
            // object, and are separate from the View snap sizes set earlier.
            Measure.MeasureSnapPlaneSize = setting.MeasureSnapPlaneSize;
            Measure.MeasureSnapPointSize = setting.MeasureSnapPointSize;
            Measure.MeasureSnapCylinderAxisSize = setting.MeasureSnapCylinderAxisSize;

            // Section
            var section = CoreCtrl.Section.GetStyle();
            // Section style round trip; the two cap toggles below bypass the style and are set on
            // CoreCtrl.Section before SetStyle runs.
            section.BoundaryStrokeColor = setting.SectionBoundaryStrokeColor;
            section.BoundaryStrokePattern = setting.SectionBoundaryStrokePattern;
            section.BoundaryStrokeThickness = setting.SectionBoundaryStrokeThickness;
            section.DisabledBoundaryStrokeColor = setting.SectionDisabledBoundaryStrokeColor;
            section.DisabledFaceFillColor = setting.SectionDisabledFaceFillColor;
            section.FaceFillColor = setting.SectionFaceFillColor;
            section.HighlightedBoundaryStrokeColor = setting.SectionHighlightedBoundaryStrokeColor;
            section.ManipulatorDisplayMode = setting.SectionManipulatorDisplayMode;
            section.SelectedBoundaryStrokeColor = setting.SectionSelectedBoundaryStrokeColor;
            // Cap 表示トグル：Core 側に直接適用し、toolbar のドロップダウンも状態を反映する
            CoreCtrl.Section.IsCapFillEnabled = setting.SectionIsCapFillEnabled;
            CoreCtrl.Section.IsCapStrokeEnabled = setting.SectionIsCapStrokeEnabled;
            // The toolbar drop-down checks mirror the same two flags, so the menu shows the state
            // just applied to the core.
            toolbarSectionCapFill.Checked = setting.SectionIsCapFillEnabled;
            toolbarSectionCapStroke.Checked = setting.SectionIsCapStrokeEnabled;
            // Cap 表示色
            section.CapFillColorMode = setting.SectionCapFillColorMode;
            section.CapFillColor = setting.SectionCapFillColor;
            section.CapStrokeColorMode = setting.SectionCapStrokeColorMode;
            section.CapStrokeColor = setting.SectionCapStrokeColor;
            section.CapStrokeThickness = setting.SectionCapStrokeThickness;
            // Pushes the boundary, face and cap colour fields collected above in a single call.
            CoreCtrl.Section.SetStyle(section);

            // Decal highlight and selection colours and the rotation step are copied every call.
            Decal.HighlightedBoxFillColor = setting.DecalHighlightedBoxFillColor;
            Decal.HighlightedBoxStrokeColor = setting.DecalHighlightedBoxStrokeColor;
            Decal.SelectedBoxStrokeColor = setting.DecalSelectedBoxStrokeColor;            
            Decal.RotationAngleStep = setting.DecalRotationAngleStep;

            this.View.PreSelect.Enable = setting.PreSelectEnable;
            this.View.PreSelect.OutlineColor = setting.PreSelectOutlineColor;
            this.View.PreSelect.Delay = setting.PreSelectDelay;
            // Negative limits are clamped to 0 before the uint cast, so -5 becomes 0 and 200 stays
            // 200; casting -1 directly would give 4294967295.
            this.View.PreSelect.PreSelectionLimit = (uint)(setting.PreSelectLimit < 0 ? 0 : setting.PreSelectLimit);
            this.View.PreSelect.ModelTreeAutoScrollEnabled = setting.PreSelectAutoScrollEnabled;
            this.View.PreSelect.NodeNameVisible = setting.PreSelectNodeNameVisible;
            this.View.PreSelect.NodeNameTarget = (GalviTec.PreSelectionNodeNameTarget)setting.PreSelectNodeNameTarget;
            // Model tree auto-expand and auto-scroll on selection are set separately from the
            // pre-selection auto-scroll above.
            ModelTree.SelectionAutoExpandEnabled = setting.ModelTreeSelectionAutoExpandEnabled;
            ModelTree.SelectionAutoScrollEnabled = setting.ModelTreeSelectionAutoScrollEnabled;
            // Section manipulator steps: normal and fine values for translation and for rotation
            // in degrees.
            Section.TransformManipulatorNormalTranslationStep = setting.TransformManipulatorNormalTranslationStep;
            Section.TransformManipulatorFineTranslationStep = setting.TransformManipulatorFineTranslationStep;
            Section.TransformManipulatorNormalRotationStepDegree = setting.TransformManipulatorNormalRotationStepDegree;
            Section.TransformManipulatorFineRotationStepDegree = setting.TransformManipulatorFineRotationStepDegree;

            // The Interference* settings feed the Clash member's info box and symbol appearance.
            Clash.InfoFillColor = setting.InterferenceInfoFillColor;
            Clash.InfoStrokeColor = setting.InterferenceInfoStrokeColor;
            Clash.InfoStrokeThickness = setting.InterferenceInfoStrokeThickness;
            Clash.SymbolStrokeColor = setting.InterferenceSymbolStrokeColor;
            Clash.SymbolStrokeThickness = setting.InterferenceSymbolStrokeThickness;

            // ViewCube 各面の表示文字列
            ViewCube.TopFaceString = setting.ViewCubeTopFaceString;
            // Face labels are copied every call, with no comparison.
            ViewCube.BottomFaceString = setting.ViewCubeBottomFaceString;
            ViewCube.LeftFaceString = setting.ViewCubeLeftFaceString;
            ViewCube.RightFaceString = setting.ViewCubeRightFaceString;
            ViewCube.FrontFaceString = setting.ViewCubeFrontFaceString;
            ViewCube.BackFaceString = setting.ViewCubeBackFaceString;

            // ZoomBox 矩形外観は ViewManager プロパティ経由で設定する
            this.View.ZoomBoxFillColor = setting.ZoomBoxFillColor;
            // Zoom box appearance is written every call, like the selection colours.
            this.View.ZoomBoxStrokeColor = setting.ZoomBoxStrokeColor;
            this.View.ZoomBoxStrokePattern = setting.ZoomBoxStrokePattern;
            this.View.ZoomBoxStrokeThickness = setting.ZoomBoxStrokeThickness;

            // パネル表示モード／位置／幅を Setting から復元。
            // 再構築は LAYOUT 変更時のみ（不要な再処理を抑止）。
            if (   (int)GetPanelPosition(true)  != setting.ModelTreePanelPosition
                || (int)GetPanelPosition(false) != setting.AttributePanelPosition
                || (int)GetPanelSplitDirection() != setting.PanelSplitDirection
                || IsTabPanelVisible != setting.ModelTreePanelVisible
                || IsAttrPanelVisible != setting.AttributePanelVisible
                || (ModelTreeWidth > 0 ? ModelTreeWidth : DefaultPanelWidth)    != setting.ModelTreePanelWidth
                || (AttributePanelWidth > 0 ? AttributePanelWidth : DefaultPanelWidth) != setting.AttributePanelWidth)
            {
                // Reached when any of the seven layout values differs. A current width of 0 or
                // less counts as DefaultPanelWidth in the comparison, so an unset width with a
                // setting equal to DefaultPanelWidth is treated as unchanged. Dock positions are
                // applied first, then widths, then visibility.
                ApplyPanelLayout(
                    (PanelDockPosition)setting.ModelTreePanelPosition,
                    (PanelDockPosition)setting.AttributePanelPosition,
                    (PanelSplitDirection)setting.PanelSplitDirection);
                // Any exception while setting a width is swallowed, so the visibility calls below
                // still run.
                try
                {
                    ModelTreeWidth      = setting.ModelTreePanelWidth;
                    AttributePanelWidth = setting.AttributePanelWidth;
                }
                catch
                {
                    // sizing 例外は無視
                }
                // Visibility is restored after the layout and widths have been applied.
                SetTabPanelVisible(setting.ModelTreePanelVisible);
                SetAttrPanelVisible(setting.AttributePanelVisible);
            }

            // オービットコントロール設定を復元
            ViewCtrl.EnsureModelingControl();
            // EnsureModelingControl runs before any ModelingControl property is compared or
            // assigned; each one is then compared as an int and written through its enum.
            if ((int)this.ModelingControlSize != setting.ModelingControlSize)
            {
                this.ModelingControlSize = (ModelingControlSize)setting.ModelingControlSize;
            }
            if ((int)this.ModelingControlOrientation != setting.ModelingControlOrientation)
            {
                this.ModelingControlOrientation = (ModelingControlOrientation)setting.ModelingControlOrientation;
            }
            if ((int)this.ModelingControlBackground != setting.ModelingControlBackground)
            {
                this.ModelingControlBackground = (ModelingControlBackground)setting.ModelingControlBackground;
            }
            if ((int)this.ModelingControlBackgroundColor != setting.ModelingControlBackgroundColor)
            {
                this.ModelingControlBackgroundColor = (ModelingControlBackgroundColor)setting.ModelingControlBackgroundColor;
            }
            // フリー座標を設定
            if (ViewCtrl.ModelingCtrl != null)
            {
                // The free coordinates are written every time ModelingCtrl exists, without a
                // comparison, and before the position mode is applied.
                ViewCtrl.ModelingCtrl.SetFreePosition(
                    setting.ModelingControlFreeX,
                    setting.ModelingControlFreeY);
            }
            if ((int)this.ModelingControlPosition != setting.ModelingControlPosition)
            {
                this.ModelingControlPosition = (ModelingControlPosition)setting.ModelingControlPosition;
            }
            if ((int)this.ModelingControlColor != setting.ModelingControlColor)
            {
                this.ModelingControlColor = (ModelingControlColor)setting.ModelingControlColor;
            }
            // Visibility is the last modeling-control property applied, after size, orientation,
            // background, colours and position.
            if (this.ModelingControlVisible != setting.ModelingControlVisible)
            {
                this.ModelingControlVisible = setting.ModelingControlVisible;
            }

            // 入力設定の適用
            ApplyInputSettingItems(setting);
        }

        //============================================================================
        // Function   : ToolStrip_EndDrag
        /// <summary>
        /// ツールバードラッグ終了時イベント
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントパラメータ</param>
        //============================================================================
        private void ToolStrip_EndDrag(object sender, EventArgs e)
        {
            // Set while either method re-lays the panels, so drag ends reported during that work
            // do not change the layout model.
            if (_SuppressToolbarVisibleHandler)
            {
                return;
            }

            // ツールバー移動はレイアウトモデル上の移動に置き換える。
            var moved = sender as ToolStrip;
            if (moved != null)
            {
                // When the sender is not a ToolStrip, nothing is recorded, but the layout model is
                // still updated and the panels are re-laid.
                this._ToolbarExplicitLayout.Add(moved);
            }

            // The model is updated before the panels are re-laid, so the three ApplyPanelLayout
            // calls work from the moved position.
            UpdateToolbarLayoutModel();

            // Same bracket and suppress flag as in SetSettingItems, reset in a finally block so an
            // exception cannot leave the flag set.
            BeginToolbarUpdate();
            _SuppressToolbarVisibleHandler = true;
            try
            {
                ApplyPanelLayout(toolStripContainer1.TopToolStripPanel);
                ApplyPanelLayout(toolStripContainer1.LeftToolStripPanel);
                ApplyPanelLayout(toolStripContainer1.RightToolStripPanel);
            }
            finally
            {
                _SuppressToolbarVisibleHandler = false;
                EndToolbarUpdate();
            }
        }
    }
}

/*
 * Sets the viewer's built-in defaults and builds the matching settings record. One method writes
 * default values straight onto the live view, the static selection-box, view-cube, measure and
 * debug settings, the toolbar container and the frame, note, measure and section styles. A second
 * method starts from the current settings record, overwrites it with the same default values, and
 * then lets a stored input snapshot override them. A third method reads the background fields held
 * on the view and passes them to one of three background setters. Each style is changed in the
 * same order: read with GetStyle, edit a local value, write back with SetStyle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;

namespace GalviTec.NET
{
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// Restores the live control to its defaults. Every value here has a twin in
        /// GetDefaultSettingItems, so a change to one default needs the same change in both
        /// methods.
        /// </summary>
        internal void SetDefaultSetting()
        {
            // Paired with the EndUpdate in the finally block, so EndUpdate still runs if any step
            // below throws. Values written before the failing step stay in place.
            BeginUpdate();

            try
            {
                //モデル表示設定
                Model.EnableBody = false;
                Model.EnableFace = false;
                Object3D.NodeLock.Enable = false;

                // Its record twin is EnableEdge. The edge color alpha of 127 out of 255 gives
                // black edges at about half opacity.
                this.View.SilhouetteEdge = true;
                this.View.EdgeColor = Color.FromArgb(127, 0, 0, 0);
                this.View.RealtimeShadow = false;
                this.View.Ssao = false;

                //カメラ設定
                this.View.Projection = GalviTec.ProjectionType.Perspective;
                // The bounding box below is still stored while the initial camera is off. Its
                // arguments map to the record's Min X/Y/Z = 0, -20, 0 and Max X/Y/Z = 200, 20, 40.
                this.View.EnableInitialCamera = false;
                this.View.InitialCameraBoundBox = new BoundBox3D(0, -20, 0, 200, 20, 40);

                //選択色の設定
                this.View.SelectionColor = Color.Red;
                // (int)(0.2f * 255) evaluates to 51, so the box fill is about 20% opaque. The
                // stroke on the next line is fully opaque.
                this.View.SelectionBoxFillColor = Color.FromArgb((int)(0.2f * 255), 178, 178, 76);
                this.View.SelectionBoxStrokeColor = Color.FromArgb(255, 178, 178, 76);
                this.View.OverrideColorModeSelectionColor = GalviTec.OverrideColorModeSelectionColor.SelectionColor;
                this.View.SelectionObject3DType = GalviTec.NET.Data.SelectionObject3DTypes.ALL;
                this.View.EnableBoxSelectionFrontObjectOnly = false;
                // 選択アウトライン無効
                this.View.SelectionOutlineEnabled = false;
                // The outline color is stored even though outlines are off, so turning them on
                // later uses yellow without another assignment.
                this.View.SelectionOutlineColor = Color.FromArgb(255, 255, 255, 0); // 黄

                //背景設定
                this.View.BackgroundMode = BackgroundModes.LINEAR_GRADIENT; //大元の設定                
                this.View.BackgroundColorCount = BackgroundColorCount.COLOR_TWO;//※LINEAR_GRADIENT RADIAL_GRADIENT 用の設定
                this.View.BackgroundColor1 = Color.LightGray;//大元の設定
                this.View.BackgroundColor2 = Color.WhiteSmoke;//大元の設定
                this.View.BackgroundColor3 = Color.Empty;
                this.View.GradientPosition1 = 0;
                this.View.GradientPosition2 = 1;
                this.View.GradientPosition3 = 1;
                // The vector (0, 1) is passed as the direction only when the mode is
                // LINEAR_GRADIENT. Radial gradients get a null vector.
                this.View.GradientVectorX = 0;
                this.View.GradientVectorY = 1;


                // These are the view's snap sizes. Measure keeps its own snap sizes further down,
                // where the point size is 6 rather than 8.
                this.View.SnapPlaneSize = 30;
                this.View.SnapPointSize = 8;
                this.View.SnapCylinderAxisSize = 100;
                this.View.SnapColor = Color.White;
                this.View.SnapHighlightColor = Color.FromArgb(255, 0, 255, 0);

                // These static SelectionBox colors are separate from the View selection-box colors
                // set above. Alpha 0x33 (51) gives a faint fill and 0xCC (204) a strong stroke.
                // Default is white, highlighted is green and selected is red.
                SelectionBox.DefaultSelectionBoxFillColor = Color.FromArgb(0x33, 0xFF, 0xFF, 0xFF);
                SelectionBox.DefaultSelectionBoxStrokeColor = Color.FromArgb(0xCC, 0xFF, 0xFF, 0xFF);
                SelectionBox.HighlightedSelectionBoxFillColor = Color.FromArgb(0x33, 0x00, 0xFF, 0x00);
                SelectionBox.HighlightedSelectionBoxStrokeColor = Color.FromArgb(0xCC, 0x00, 0xFF, 0x00);
                // Its record twin is SelectionBoxSelectedFillColor, and the stroke on the next
                // line maps to SelectionBoxSelectedStrokeColor.
                SelectionBox.SelectionBoxFillColor = Color.FromArgb(0x33, 0xFF, 0x00, 0x00);
                SelectionBox.SelectionBoxStrokeColor = Color.FromArgb(0xCC, 0xFF, 0x00, 0x00);
                SelectionBox.SelectionBoxTextColor = Color.FromArgb(0xCC, 0x00, 0xFF, 0x00);
                SelectionBox.SelectionBoxTextSize = TextSizeType.Size_18;
                SelectionBox.SelectionBoxStrokePattern = GalviTec.StrokePattern.Solid;
                SelectionBox.SelectionBoxStrokeThickness = 2;

                //その他
                this.View.EnableAnimation = false;
                this.View.EnableAutoFit = true;
                // Its record twin is EnableEnvironmentMap.
                this.View.EnvironmentLight = false;
                this.View.LightDirection = new Vector3D(-2, -1, -3);
                // The channel value 0.29803923 times 255 is about 76, which is 0x4C. This matches
                // the record's AmbientColor of (0x4C, 0x4C, 0x4C) with full alpha.
                this.View.AmbientColor = new Color4n(0.29803923f, 0.29803923f, 0.29803923f, 1);
                this.View.LightColor = new Color4n(1, 1, 1, 1);
                this.View.Shininess = 16;
                this.View.SpecularIntensity = 0.5f;
                this.View.RenderScale = 1;
                this.View.ZoomRatio = 15;

                // The alpha expressions in this block correspond to the record's hex values: 0.8f
                // * 255 gives 204 (0xCC) and 1f * 255 gives 255.
                ViewCube.CubeFillColor = Color.FromArgb((int)(0.882352948f * 255), 128, 128, 128);
                ViewCube.CubeStrokeColor = Color.FromArgb((int)(1f * 255), 51, 51, 51);
                ViewCube.HighlightedCubeFillColor = Color.FromArgb(77, 0, 225, 0);
                ViewCube.HighlightedCubeStrokeColor = Color.FromArgb((int)(0.8f * 255), 0, 225, 0);
                ViewCube.TextColor = Color.FromArgb(255, 0, 0, 0);
                ViewCube.TextSize = TextSizeType.Size_24;
                // The cube colors are set even though the cube is disabled, so enabling it later
                // shows these colors.
                ViewCube.Enable = false;

                // Runs before the ModelingControl properties below are assigned. Keep new
                // modeling-control settings after this call.
                ViewCtrl.EnsureModelingControl();
                this.ModelingControlSize = ModelingControlSize.MEDIUM;
                this.ModelingControlOrientation = ModelingControlOrientation.VERTICAL;
                this.ModelingControlBackground = ModelingControlBackground.COLORED;
                this.ModelingControlBackgroundColor = ModelingControlBackgroundColor.WHITE;
                this.ModelingControlPosition = ModelingControlPosition.RIGHT_SIDE;
                this.ModelingControlColor = ModelingControlColor.GRAY;
                this.ModelingControlVisible = true;

                //ツールバー表示
                //UIのアイテムに対しての「デフォルト表示」はツールバーによって異なる。
                toolbarHome.Visible = true;

                // Twelve toolbars are hidden here and only the home toolbar stays visible. The
                // record's Toolbar* flags hold the same on/off pattern.
                this.ToolbarSimulation.Visible = false;
                this.ToolbarNote.Visible = false;
                this.ToolbarMeasure.Visible = false;
                this.ToolbarSection.Visible = false;
                this.ToolbarDecal.Visible = false;
                this.ToolbarAnimation.Visible = false;
                this.ToolbarPrimitive.Visible = false;
                this.ToolbarSnapshot.Visible = false;
                this.toolbarSelectionBox.Visible = false;
                this.toolbarZone.Visible = false;
                this.toolbarEffect.Visible = false;
                this.toolbarObserver.Visible = false;

                // ツールストリップコンテナーを取得
                ToolStripContainer tsc = (ToolStripContainer)ToolbarMain.Parent.Parent;

                // メインツールストリップは上部に配置
                tsc.TopToolStripPanel.Controls.Clear();
                tsc.LeftToolStripPanel.Controls.Clear();
                tsc.RightToolStripPanel.Controls.Clear();

                //配置（行の位置とオフセット）
                toolbarHome.Location = new System.Drawing.Point(3, 0);
                ToolbarSnapshot.Location = new System.Drawing.Point(3, 200);
                ToolbarNote.Location = new System.Drawing.Point(3, 25);
                ToolbarMeasure.Location = new System.Drawing.Point(3, 50);
                ToolbarSection.Location = new System.Drawing.Point(3, 75);
                ToolbarDecal.Location = new System.Drawing.Point(3, InnerPanelMinSize);
                ToolbarAnimation.Location = new System.Drawing.Point(3, 125);
                ToolbarSimulation.Location = new System.Drawing.Point(3, SnapWidth);
                ToolbarPrimitive.Location = new System.Drawing.Point(3, 175);
                toolbarSelectionBox.Location = new System.Drawing.Point(3, 225);
                toolbarZone.Location = new System.Drawing.Point(3, 250);
                toolbarEffect.Location = new System.Drawing.Point(3, 275);
                toolbarObserver.Location = new System.Drawing.Point(3, 300);

                // ToolbarMain is added first, and the rest follow in this order on the top panel.
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarMain);
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarNote);
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarMeasure);
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarSection);
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarDecal);
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarPrimitive);
                tsc.TopToolStripPanel.Controls.Add(this.ToolbarSnapshot);
                tsc.TopToolStripPanel.Controls.Add(this.toolbarSelectionBox);
                tsc.TopToolStripPanel.Controls.Add(this.toolbarZone);
                tsc.TopToolStripPanel.Controls.Add(this.toolbarEffect);
                tsc.TopToolStripPanel.Controls.Add(this.toolbarObserver);

                // Runs after the visibility flags and layout above, so the flags set here cannot
                // turn a toolbar back on once this call hides it.
                EnsureUnimplementedToolbarsHidden();
                this.View.Toolbar.Enable = true;

                // フレーム設定
                Data.FrameStyle f = this.CoreCtrl.Frame.GetStyle();

                //平面
                f.IsXYPlaneEnabled = true;
                f.IsYZPlaneEnabled = true;
                f.IsZXPlaneEnabled = true;

                //線
                f.XFrameLineLabelType = GalviTec.NET.Data.FrameLineLabelType.FrameCoordinate;
                f.YFrameLineLabelType = GalviTec.NET.Data.FrameLineLabelType.FrameCoordinate;
                f.ZFrameLineLabelType = GalviTec.NET.Data.FrameLineLabelType.FrameCoordinate;
                f.IsXFrameLineEnabled = true;
                f.IsYFrameLineEnabled = true;
                f.IsZFrameLineEnabled = true;

                f.PlaneStrokeColor = Color.FromArgb(0xFF, 0x99, 0x99, 0xFF);
                f.FrameLineStrokeColor = Color.FromArgb(0xFF, 0x99, 0x99, 0x99);
                f.FrameLineLabelTextColor = Color.FromArgb(0xFF, 0x66, 0x66, 0x66);
                f.PlaneStrokeThickness = 1;
                f.FrameLineStrokeThickness = 1;

                f.PlaneStrokePattern = GalviTec.StrokePattern.Solid;
                f.FrameLineStrokePattern = GalviTec.StrokePattern.Solid;

                // Writes back the whole style, so any field of f not changed above keeps the value
                // GetStyle returned.
                this.CoreCtrl.Frame.SetStyle(f);

                //デバック
                Debug.IsDebugInfoEnabled = false;//デバック情報インディケイタ表示
                Debug.PermanentCacheSize = InnerPanelMinSize;//キャッシュ関連 デバック情報＞キャッシュ＞常駐キャッシュ
                Debug.TemporaryCacheSize = InnerPanelMinSize;//キャッシュ関連 デバック情報＞キャッシュ＞キャッシュ
                // With automatic limiting off, these two fixed limits of 300 and 20 are the values
                // in effect. The record stores the same pair.
                Debug.RenderingLimitInControl = 300;
                Debug.RenderingLimitPerStep = 20;
                Debug.IsAutomaticRenderingLimitEnabled = false;

                this.View.CommandMessageTextColor = Color.FromArgb(255, 0x00, 0xE5, 0x00);

                //ノートスタイル
                NoteStyle n = this.CoreCtrl.Note.GetStyle();

                // 0xCC alpha makes the yellow box mostly opaque, while the 0x4C (76) highlighted
                // fill is faint red.
                n.BoxFillColor = Color.FromArgb(0xCC, 0xFF, 0xFF, 0x00);
                n.BoxStrokeColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
                n.HighlightedBoxFillColor = Color.FromArgb(0x4C, 0xFF, 0x00, 0x00);
                n.HighlightedBoxStrokeColor = Color.FromArgb(0xFF, 0x00, 0xFF, 0x00);
                n.SelectedBoxStrokeColor = Color.FromArgb(0xFF, 0xFF, 0x33, 0x33);
                n.TextColor = Color.FromArgb(255, 0x00, 0x00, 0x00);
                n.TextSize = TextSizeType.Size_14;
                n.LineStrokeColor = Color.FromArgb(255, 0xFF, 0xFF, 0xFF);
                n.LineStrokePattern = GalviTec.StrokePattern.Solid;
                n.LineStrokeThickness = 1;
                n.ArrowColor = Color.FromArgb(255, 0xFF, 0x00, 0x00);
                n.ArrowHeadSize = 6;

                // The symbol settings live in the same note style. The record's names for them
                // drop the Note prefix.
                n.SymbolFillColor = Color.FromArgb(0xE5, 0xFF, 0xAF, 0x4C);
                n.SymbolStrokeColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
                n.SymbolSize = 12;
                n.SymbolTextColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
                n.SymbolTextSize = TextSizeType.Size_10;

                this.CoreCtrl.Note.SetStyle(n);

                //測定設定スタイル
                MeasureStyle m = this.CoreCtrl.Measure.GetStyle();

                // Measure uses the same field layout as the note style but different colors: a
                // blue box with white text and lines.
                m.BoxFillColor = Color.FromArgb(204, 0, 0, 255);   // 青
                m.BoxStrokeColor = Color.FromArgb(255, 0x00, 0x00, 0x00); // 黒
                m.HighlightedBoxFillColor = Color.FromArgb(0x4c, 0xff, 0x00, 0x00);   // ハイライト塗り色
                m.HighlightedBoxStrokeColor = Color.FromArgb(255, 0x00, 0xff, 0x00);  // 緑 ハイライト色
                m.SelectedBoxStrokeColor = Color.FromArgb(255, 0xff, 0x33, 0x33); // 濃いピンク　選択色
                m.TextColor = Color.FromArgb(255, 0xff, 0xff, 0xff);  // 白 テキストカラー
                m.TextSize = TextSizeType.Size_14;       // フォントサイズ
                m.LineStrokeColor = Color.FromArgb(255, 0xff, 0xff, 0xff);    // 白 ライン設定
                m.LineStrokePattern = GalviTec.StrokePattern.Solid;      // 実線 ライン設定
                m.LineStrokeThickness = 1;        // 線太
                m.ArrowColor = Color.FromArgb(255, 0xff, 0x00, 0x00); // 赤
                m.ArrowHeadSize = 6;     // 矢印サイズ
                // Area and length are both in millimetres, with 2 decimal places. Type, unit, grid
                // and axis-distance labels are all off.
                m.AreaUnit = Data.AreaUnit.SquareMillimeter;	//表面積単位
                m.DecimalPlace = 2;
                m.IsAxisDistanceEnabled = false;//軸距離を計測する場合は true
                m.IsGridCoordinateEnabled = false;//グリッド情報を設定する場合は true
                m.IsTypeEnabled = false;//計測タイプを表示する場合は true
                m.IsUnitEnabled = false;//計測単位を表示する場合は true
                m.LengthUnit = Data.LengthUnit.Millimeter;	//長さ単位

                // Commits the measure style. The snap sizes after it are set on Measure directly,
                // not through this style.
                this.CoreCtrl.Measure.SetStyle(m);


                Measure.MeasureSnapPlaneSize = 30;
                Measure.MeasureSnapPointSize = 6;
                Measure.MeasureSnapCylinderAxisSize = 100;

                //断面設定スタイル
                SectionStyle s = this.CoreCtrl.Section.GetStyle();
                // Colors here are built from 0–1 float channels, and ToColor turns each into a
                // Color. Most use alpha 0.8, while the face fills use 0.3 and 0.1.
                s.BoundaryStrokeColor = new Color4(1.0f, 1.0f, 1.0f, 0.8f).ToColor();
                s.BoundaryStrokePattern = GalviTec.StrokePattern.Solid;
                s.BoundaryStrokeThickness = 3.00f;
                s.DisabledBoundaryStrokeColor = new Color4(0.3f, 0.3f, 0.3f, 0.8f).ToColor();
                s.DisabledFaceFillColor = new Color4(0.5f, 0.5f, 0.5f, 0.1f).ToColor();
                s.FaceFillColor = new Color4(0.5f, 0.5f, 0.5f, 0.3f).ToColor();
                s.HighlightedBoundaryStrokeColor = new Color4(0, 1.0f, 0, 0.8f).ToColor();
                // The manipulator display mode is Selected. The record stores the same enum value
                // unconverted.
                s.ManipulatorDisplayMode = Markup.SectionManipulatorDisplayMode.Selected;
                s.SelectedBoundaryStrokeColor = new Color4(1.0f, 0, 0, 0.8f).ToColor();

                this.CoreCtrl.Section.SetStyle(s);

                // Set last inside the try block, so a failure earlier leaves the status bar
                // visibility unchanged.
                Statusbar.Visible = true;
            }
            finally
            {
                // Always runs, closing the BeginUpdate at the top even when a step throws.
                EndUpdate();
            }
        }

        /// <summary>
        /// Builds the settings record that matches SetDefaultSetting. The record uses
        /// GalviTec.Core enums, and int casts for frame, stroke and modeling-control values,
        /// where the live view uses GalviTec.NET types. Each value is kept in step by hand.
        /// </summary>
        internal SettingItems GetDefaultSettingItems()
        {
            SettingItems s = null;

            // Starts from the current settings record, so any SettingItems field not assigned
            // below keeps its live value rather than a default.
            s = this.GetSetting();
            //モデル表示設定
            s.EnableBody = false;
            s.EnableFace = false;
            s.EnableNodeLock = false;
            s.EnableEdge = true;
            s.EdgeColor = Color.FromArgb(127, 0, 0, 0);
            s.EnableShadow = false;
            s.EnableSsao = false;

            //カメラ設定
            s.Projection = (int)GalviTec.ProjectionType.Perspective;
            // Camera mode Flight and a field of view of 25 are written only into the record.
            // SetDefaultSetting changes neither on the view.
            s.CameraMode = (int)CameraMode.Flight;
            s.EnableInitialCamera = false;
            s.InitialCameraBoundBoxMinX = 0;
            s.InitialCameraBoundBoxMinY = -20;
            s.InitialCameraBoundBoxMinZ = 0;
            s.InitialCameraBoundBoxMaxX = 200;
            s.InitialCameraBoundBoxMaxY = 20;
            s.InitialCameraBoundBoxMaxZ = 40;
            s.FOV = 25f;

            //選択色の設定
            s.SelectionColor = Color.Red;
            // The same expression as in SetDefaultSetting gives alpha 51, so the two stay equal as
            // long as both keep the float form.
            s.SelectionBoxFillColor = Color.FromArgb((int)(0.2f * 255), 178, 178, 76);
            s.SelectionBoxStrokeColor = Color.FromArgb(255, 178, 178, 76);
            s.EnableSelectionOutline = false; // 選択アウトライン無効
            s.SelectionOutlineColor = Color.FromArgb(255, 255, 255, 0);
            s.OverrideColorModeSelectionColor = (int)GalviTec.OverrideColorModeSelectionColor.SelectionColor;
            s.SelectionObject3DType = (int)SelectionObject3DTypes.ALL;
            s.EnableBoxSelectionFrontObjectOnly = false;

            //背景設定
            s.BackgroundMode = BackgroundModes.LINEAR_GRADIENT;//LINEAR_GRADIENT、RADIAL_GRADIENT、COLOR_ONE
            s.BackgroundColorCount = BackgroundColorCount.COLOR_TWO;
            s.BackgroundColor1 = Color.LightGray;
            s.BackgroundColor2 = Color.WhiteSmoke;
            s.BackgroundColor3 = Color.Empty;
            s.GradientPosition1 = 0;
            s.GradientPosition2 = 1;
            s.GradientPosition3 = 1;
            s.GradientVectorX = 0;
            s.GradientVectorY = 1;

            //その他
            s.SnapPlaneSize = 30;
            s.SnapPointSize = 8;
            s.SnapCylinderAxisSize = 100;
            s.SnapColor = Color.White;
            s.SnapHighlightColor = Color.FromArgb(255, 0, 255, 0);
            // ゾーン描画の初期値
            s.ZoneFaceColor = System.Drawing.Color.FromArgb(0x29, 0xDB, 0x59);
            s.ZoneFaceOpacity = 0x12;                                                            // 18
            // SnapWidth is used as the green channel, so it must stay within 0–255 or FromArgb
            // throws ArgumentException.
            s.ZoneLineColor = System.Drawing.Color.FromArgb(0x14, SnapWidth, 0x3C);
            // The zone and observer values from here to the end of this group exist only in the
            // record. SetDefaultSetting writes none of them to the view.
            s.ObserverShowFigure = true;
            s.ObserverFigureColor = Color.FromArgb(0, 200, 255);
            s.ObserverRingColor = Color.FromArgb(255, 190, 0);
            s.ObserverNoseColor = Color.FromArgb(255, 90, 0);
            s.ObserverFigureSizeMm = 1700;
            s.ObserverVisibleColor = Color.FromArgb(40, 110, 255);
            s.ObserverHiddenColor = Color.FromArgb(255, 120, 0);
            s.ObserverAngularStepDeg = 1.0;
            s.ObserverMaxDistanceMm = 10000;
            s.ObserverEyeHeightMm = 1600;

            // These map to the static SelectionBox colors: Default, then Highlighted, then
            // Selected, which in SetDefaultSetting is the unprefixed SelectionBoxFillColor and
            // SelectionBoxStrokeColor.
            s.SelectionBoxDefaultFillColor = Color.FromArgb(0x33, 0xFF, 0xFF, 0xFF);
            s.SelectionBoxDefaultStrokeColor = Color.FromArgb(0xCC, 0xFF, 0xFF, 0xFF);
            s.SelectionBoxHighlightedFillColor = Color.FromArgb(0x33, 0x00, 0xFF, 0x00);
            s.SelectionBoxHighlightedStrokeColor = Color.FromArgb(0xCC, 0x00, 0xFF, 0x00);
            s.SelectionBoxSelectedFillColor = Color.FromArgb(0x33, 0xFF, 0x00, 0x00);
            s.SelectionBoxSelectedStrokeColor = Color.FromArgb(0xCC, 0xFF, 0x00, 0x00);
            s.SelectionBoxTextColor = Color.FromArgb(0xCC, 0x00, 0xFF, 0x00);
            s.SelectionBoxTextSize = TextSizeType.Size_18;
            s.SelectionBoxStrokePattern = GalviTec.StrokePattern.Solid;
            s.SelectionBoxStrokeThickness = 2;

            s.EnableAnimation = false;
            s.EnableAutoFit = true;
            // This mirrors View.Toolbar.Enable = true in SetDefaultSetting.
            s.ViewToolbarEnable = true;
            s.EnableEnvironmentMap = false;
            s.LightDirectionX = -2;
            s.LightDirectionY = -1;
            s.LightDirectionZ = -3;
            // 0x4C is 76, the byte form of the 0.29803923 channel used for the live ambient color,
            // with alpha left at 255.
            s.AmbientColor = Color.FromArgb(0x4C, 0x4C, 0x4C);
            s.LightColor = Color.FromArgb(255, 0xFF, 0xFF, 0xFF);
            s.Shininess = 16;
            s.SpecularIntensity = 0.5f;
            s.RenderScale = 1;
            s.ZoomRatio = 15;

            s.ViewCubeEnable = false;
            // The hex alphas match the float expressions used for the live cube: 0xE1 is 225, 0x4D
            // is 77 and 0xCC is 204.
            s.ViewCubeFillColor = Color.FromArgb(0xE1, 0x80, 0x80, 0x80);
            s.ViewCubeStrokeColor = Color.FromArgb(0xFF, 0x33, 0x33, 0x33);
            s.ViewCubeHighlightedFillColor = Color.FromArgb(0x4D, 0x00, 0xE1, 0x00);
            s.ViewCubeHighlightedStrokeColor = Color.FromArgb(0xCC, 0x00, 0xE1, 0x00);
            s.ViewCubeTextColor = Color.FromArgb(255, 0x00, 0x00, 0x00);
            s.ViewCubeTextSize = TextSizeType.Size_24;

            //ツールバー表示
            s.ToolbarHome = true;
            s.ToolbarNote = false;
            s.ToolbarMeasure = false;
            s.ToolbarSection = false;
            s.ToolbarSnapShot = false;
            s.ToolbarDecal = false;
            s.ToolbarAnimation = false;
            s.ToolbarPrimitive = false;
            s.ToolbarSimulation = false;
            s.ToolbarSelectionBox = false;
            s.ToolbarZone = false;
            s.ToolbarEffect = false;
            s.ToolbarObserver = false;
            // Every toolbar goes on the "Top" panel, each on its own row index from 0 to 10,
            // always at order 0. The position is a plain string, so a misspelling still compiles.
            s.ToolbarHomePosition = "Top";
            s.ToolbarHomeRow = 0;
            s.ToolbarHomeOrder = 0;
            s.ToolbarNotePosition = "Top";
            s.ToolbarNoteRow = 1;
            s.ToolbarNoteOrder = 0;
            s.ToolbarMeasurePosition = "Top";
            s.ToolbarMeasureRow = 2;
            s.ToolbarMeasureOrder = 0;
            s.ToolbarSectionPosition = "Top";
            s.ToolbarSectionRow = 3;
            s.ToolbarSectionOrder = 0;
            s.ToolbarSnapShotPosition = "Top";
            s.ToolbarSnapShotRow = 4;
            s.ToolbarSnapShotOrder = 0;
            s.ToolbarDecalPosition = "Top";
            s.ToolbarDecalRow = 5;
            s.ToolbarDecalOrder = 0;
            s.ToolbarPrimitivePosition = "Top";
            s.ToolbarPrimitiveRow = 6;
            s.ToolbarPrimitiveOrder = 0;
            s.ToolbarSelectionBoxPosition = "Top";
            s.ToolbarSelectionBoxRow = 7;
            s.ToolbarSelectionBoxOrder = 0;
            s.ToolbarZonePosition = "Top";
            s.ToolbarZoneRow = 8;
            s.ToolbarZoneOrder = 0;
            s.ToolbarEffectPosition = "Top";
            s.ToolbarEffectRow = 9;
            s.ToolbarEffectOrder = 0;
            s.ToolbarObserverPosition = "Top";
            s.ToolbarObserverRow = 10;
            s.ToolbarObserverOrder = 0;

            //MCプロパティ初期化
            s.ModelingControlVisible = true;
            s.ModelingControlSize = (int)GalviTec.NET.ModelingControlSize.MEDIUM;
            s.ModelingControlOrientation = (int)GalviTec.NET.ModelingControlOrientation.VERTICAL;
            s.ModelingControlBackground = (int)GalviTec.NET.ModelingControlBackground.COLORED;
            s.ModelingControlBackgroundColor = (int)GalviTec.NET.ModelingControlBackgroundColor.WHITE;
            s.ModelingControlPosition = (int)GalviTec.NET.ModelingControlPosition.RIGHT_SIDE;
            s.ModelingControlColor = (int)GalviTec.NET.ModelingControlColor.GRAY;
            // The free-position values 0.5 and 0.0 exist only in the record and have no live
            // counterpart in SetDefaultSetting.
            s.ModelingControlFreeX = 0.5;
            s.ModelingControlFreeY = 0.0;

            //リボンレイアウトマネージャー初期化
            s.RibbonMode = false;
            s.RibbonTheme = "Light";
            s.RibbonMinimized = false;
            s.RibbonQuickAccessItems = null;//初期状態では QAT としてのカスタマイズは null。それ以外の値は、ユーザーがカスタマイズした時だけ入るようにしているため、この初期値の null は必須。

            //フレーム設定
            s.FrameIsXYPlaneEnabled = true;
            s.FrameIsYZPlaneEnabled = true;
            s.FrameIsZXPlaneEnabled = true;
            // Label types and stroke patterns are cast to int here, while the live FrameStyle
            // keeps them as enums.
            s.FrameXFrameLineLabelType = (int)Data.FrameLineLabelType.FrameCoordinate;
            s.FrameYFrameLineLabelType = (int)Data.FrameLineLabelType.FrameCoordinate;
            s.FrameZFrameLineLabelType = (int)Data.FrameLineLabelType.FrameCoordinate;
            s.FrameIsXFrameLineEnabled = true;
            s.FrameIsYFrameLineEnabled = true;
            s.FrameIsZFrameLineEnabled = true;
            s.FramePlaneStrokeColor = Color.FromArgb(0xFF, 0x99, 0x99, 0xFF);
            s.FrameLineStrokeColor = Color.FromArgb(0xFF, 0x99, 0x99, 0x99);
            s.FrameLineLabelTextColor = Color.FromArgb(0xFF, 0x66, 0x66, 0x66);
            s.FramePlaneStrokeThickness = 1;
            s.FrameLineStrokeThickness = 1;
            s.FramePlaneStrokePattern = (int)GalviTec.StrokePattern.Solid;
            s.FrameLineStrokePattern = (int)GalviTec.StrokePattern.Solid;

            //デバック設定
            s.IsDebugInfoEnabled = false;
            // Both cache sizes take the same value the live Debug settings receive.
            s.PermanentCacheSize = InnerPanelMinSize;
            s.TemporaryCacheSize = InnerPanelMinSize;
            s.RenderingLimitInControl = 300;
            s.RenderingLimitPerStep = 20;
            s.IsAutomaticRenderingLimitEnabled = false;

            s.CommandMessageTextColor = Color.FromArgb(255, 0x00, 0xE5, 0x00);

            //ノートスタイル
            s.NoteBoxFillColor = Color.FromArgb(0xCC, 0xFF, 0xFF, 0x00);
            s.NoteBoxStrokeColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
            s.NoteHighlightedBoxFillColor = Color.FromArgb(0x4C, 0xFF, 0x00, 0x00);
            s.NoteHighlightedBoxStrokeColor = Color.FromArgb(0xFF, 0x00, 0xFF, 0x00);
            s.NoteSelectedBoxStrokeColor = Color.FromArgb(0xFF, 0xFF, 0x33, 0x33);
            s.NoteTextColor = Color.FromArgb(255, 0x00, 0x00, 0x00);
            s.NoteTextSize = TextSizeType.Size_14;
            s.NoteLineStrokeColor = Color.FromArgb(255, 0xFF, 0xFF, 0xFF);
            // Only the stroke pattern is cast to int. Colors, text size, thickness and arrow size
            // are stored as they are.
            s.NoteLineStrokePattern = (int)GalviTec.StrokePattern.Solid;
            s.NoteLineStrokeThickness = 1;
            s.NoteArrowColor = Color.FromArgb(255, 0xFF, 0x00, 0x00);
            s.NoteArrowHeadSize = 6;

            s.SymbolFillColor = Color.FromArgb(0xE5, 0xFF, 0xAF, 0x4C);
            s.SymbolStrokeColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
            s.SymbolSize = 12;
            s.SymbolTextColor = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
            s.SymbolTextSize = TextSizeType.Size_10;

            //測定設定
            s.MeasureBoxFillColor = Color.FromArgb(204, 0, 0, 255);
            s.MeasureBoxStrokeColor = Color.FromArgb(255, 0, 0, 0);
            s.MeasureHighlightedBoxFillColor = Color.FromArgb(76, 255, 0, 0);
            s.MeasureHighlightedBoxStrokeColor = Color.FromArgb(255, 0, 255, 0);
            s.MeasureSelectedBoxStrokeColor = Color.FromArgb(255, 255, 51, 51);
            s.MeasureTextColor = Color.FromArgb(255, 255, 255, 255);
            s.MeasureTextSize = TextSizeType.Size_14;
            s.MeasureLineStrokeColor = Color.FromArgb(255, 255, 255, 255);
            s.MeasureLineStrokePattern = (int)GalviTec.StrokePattern.Solid;
            s.MeasureLineStrokeThickness = 1;
            s.MeasureArrowColor = Color.FromArgb(255, 0xff, 0, 0);
            s.MeasureArrowHeadSize = 6;
            s.AreaUnit = GalviTec.NET.Data.AreaUnit.SquareMillimeter;
            s.DecimalPlace = 2;
            s.IsAxisDistanceEnabled = false;
            s.IsGridCoordinateEnabled = false;
            s.IsTypeEnabled = false;
            s.IsUnitEnabled = false;
            s.LengthUnit = GalviTec.NET.Data.LengthUnit.Millimeter;

            // These match the static Measure snap sizes, which are separate from the view snap
            // sizes of 30, 8 and 100.
            s.MeasureSnapPlaneSize = 30;
            s.MeasureSnapPointSize = 6;
            s.MeasureSnapCylinderAxisSize = 100;

            //断面設定スタイル
            s.SectionBoundaryStrokeColor = new Color4(1.0f, 1.0f, 1.0f, 0.8f).ToColor();
            s.SectionBoundaryStrokePattern = GalviTec.StrokePattern.Solid;
            s.SectionBoundaryStrokeThickness = 3.00f;
            s.SectionDisabledBoundaryStrokeColor = new Color4(0.3f, 0.3f, 0.3f, 0.8f).ToColor();
            s.SectionDisabledFaceFillColor = new Color4(0.5f, 0.5f, 0.5f, 0.1f).ToColor();
            s.SectionFaceFillColor = new Color4(0.5f, 0.5f, 0.5f, 0.3f).ToColor();
            s.SectionHighlightedBoundaryStrokeColor = new Color4(0, 1.0f, 0, 0.8f).ToColor();
            s.SectionManipulatorDisplayMode = Markup.SectionManipulatorDisplayMode.Selected;
            s.SectionSelectedBoundaryStrokeColor = new Color4(1.0f, 0, 0, 0.8f).ToColor();

            // 直近で取り込んだ Input 既定を反映
            if (_inputDefaultSnapshot != null)
                CopyInputSettingItems(_inputDefaultSnapshot, s);

            // Returns the same object GetSetting produced, now with the defaults applied.
            return s;
        }

        /// <summary>
        /// Turns the stored background fields into one setter call on the view. For the defaults it
        /// builds colors [LightGray, WhiteSmoke], positions [0, 1] and vector [0, 1], then calls
        /// SetBackgroundTwoColor with true for a linear gradient.
        /// </summary>
        internal void SetBackgroundSetting()
        {
            // カラーリスト生成
            List<Color> colorList = new List<Color>();
            List<float> gradationPotisionList = new List<float>();
            // With a color count other than COLOR_TWO or COLOR_THREE, both lists stay empty.
            // Color3 and Position3 are read only in the three-color case.
            if (this.View.BackgroundColorCount == BackgroundColorCount.COLOR_TWO)
            {
                colorList.Add(this.View.BackgroundColor1);
                colorList.Add(this.View.BackgroundColor2);
                gradationPotisionList.Add(this.View.GradientPosition1);
                gradationPotisionList.Add(this.View.GradientPosition2);
            }
            else if (this.View.BackgroundColorCount == BackgroundColorCount.COLOR_THREE)
            {
                colorList.Add(this.View.BackgroundColor1);
                colorList.Add(this.View.BackgroundColor2);
                colorList.Add(this.View.BackgroundColor3);
                gradationPotisionList.Add(this.View.GradientPosition1);
                gradationPotisionList.Add(this.View.GradientPosition2);
                gradationPotisionList.Add(this.View.GradientPosition3);
            }

            // 直線ベクトル生成
            List<float> vectorList = new List<float>();
            vectorList.Add(this.View.GradientVectorX);
            vectorList.Add(this.View.GradientVectorY);

            // 実行
            switch (this.View.BackgroundMode)
            {
                // Uses BackgroundColor1 alone and ignores the color count and both lists.
                case BackgroundModes.COLOR_ONE:
                    this.View.SetBackgroundOneColor(this.View.BackgroundColor1);
                    break;
                case BackgroundModes.LINEAR_GRADIENT:
                    // If the count is neither COLOR_TWO nor COLOR_THREE, no setter runs and the
                    // view's background is left as it was.
                    if (this.View.BackgroundColorCount == BackgroundColorCount.COLOR_TWO)
                    {
                        this.View.SetBackgroundTwoColor(colorList, gradationPotisionList, true, vectorList);
                    }
                    else if (this.View.BackgroundColorCount == BackgroundColorCount.COLOR_THREE)
                    {
                        this.View.SetBackgroundThreeColor(colorList, gradationPotisionList, true, vectorList);
                    }

                    break;
                case BackgroundModes.RADIAL_GRADIENT:
                    if (this.View.BackgroundColorCount == BackgroundColorCount.COLOR_TWO)
                    {
                        // The radial form passes false and a null vector, because a radial
                        // gradient has no direction.
                        this.View.SetBackgroundTwoColor(colorList, gradationPotisionList, false, null);
                    }
                    else if (this.View.BackgroundColorCount == BackgroundColorCount.COLOR_THREE)
                    {
                        this.View.SetBackgroundThreeColor(colorList, gradationPotisionList, false, null);
                    }

                    break;
            }
        }
    }
}

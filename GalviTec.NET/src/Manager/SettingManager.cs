/*
 * Persists the viewer control's settings as an INI file and restores them. Loading goes through
 * GetSettingItems: it starts from the control's current SettingItems, lays each key found in the
 * file over it, and passes the result to the control inside a toolbar-update bracket. Export does
 * the reverse and writes every setting read back from the control. The parameterless Load and
 * Export use a fixed UserSetting.ini under the roaming application-data folder, and the dialog
 * variants let the user pick a path and then show the outcome in a message box. The public
 * operations record their outcome in LastOperationResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// SettingManager í´ë˜ìŠ¤
    /// </summary>
    public class SettingManager : ManagerBase
    {
        /// <summary>
        /// GalviTecControl ê°ì²´
        /// </summary>
        internal GalviTecControl control;

        /// <summary>
        /// ë§ˆì§€ë§‰ìœ¼ë¡œ í˜¸ì¶œëœ SettingManager ë©”ì†Œë“œ ëŒ€í•œ ê²°ê³¼
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// Wraps LastOperationResult with the fixed label "Setting". It is computed on every read
        /// rather than stored, so it always matches the current value of LastOperationResult and
        /// needs no separate update.
        /// </summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Setting", LastOperationResult);

        /// <summary>
        /// SettingManager í´ë˜ìŠ¤ ì´ˆê¸°í™” (ìƒì„±ì) ë©”ì†Œë“œ
        /// </summary>
        /// <param name="ctrl">GalviTecControl ê°ì²´</param>
        internal SettingManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            // The base constructor dereferences ctrl.CoreCtrl before this line runs, so both ctrl
            // and its CoreCtrl must be non-null when the manager is built. The same ctrl is then
            // kept for every later call.
            this.control = ctrl;
        }

        /// <summary>
        /// ì„¤ì • Loadí•˜ëŠ” ë©”ì†Œë“œ(UserSetting.ini íŒŒì¼)
        /// </summary>
        /// <returns>ì„¤ì • Load ì„±ê³µ ì—¬ë¶€</returns>
        public bool Load()
        {
            // The default settings folder is a fixed subfolder below the per-user roaming
            // application-data directory. The same path expression is rebuilt in
            // GetSavedSettingItems and in the parameterless Export, so a change to the folder or
            // file name has to be made in all three places or they stop finding each other's file.
            string folderPath = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\JALRIREL\\GalviTec.NET";

            //í•´ë‹¹ í´ë”ê°€ ì—†ìœ¼ë©´ Directory c
            if (System.IO.Directory.Exists(folderPath) == false)
            {
                // The folder is created here even though Load only reads. This call is outside any
                // try block, so an I/O or permission error from it propagates to the caller
                // instead of becoming a LastOperationResult value.
                System.IO.Directory.CreateDirectory(folderPath);
            }

            string path = $"{folderPath}\\UserSetting.ini";

            // A missing default file is reported before anything is parsed or applied. On a first
            // run with no saved settings, Load returns false with FileNotFound and the control
            // keeps all of its current values.
            if (System.IO.File.Exists(path) == false)
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }

            // Delegates to Load(path), which checks the file's existence again and then parses it
            // and applies the result. That overload also sets LastOperationResult for every
            // outcome it reaches.
            return Load(path);
        }

        /// <summary>
        /// ì„¤ì • Loadí•˜ëŠ” ë©”ì†Œë“œ
        /// </summary>
        /// <param name="path">ì„¤ì • íŒŒì¼ ê²½ë¡œ</param>
        /// <returns>ì„¤ì • Load ì„±ê³µ ì—¬ë¶€</returns>
        public bool Load(string path)
        {
            // Once inside this try, any exception becomes FileReadError, including one thrown by
            // the control while applying the settings. Only the two early checks produce
            // FileNotFound or InvalidFileFormat, and neither of them touches the control.
            try
            {
                if (System.IO.File.Exists(path) == false)
                {
                    // This check repeats the caller's check for the parameterless overload, but it
                    // is needed when a user-chosen path is passed in directly, as LoadDialog does.
                    LastOperationResult = OperationResult.FileNotFound;
                    return false;
                }

                // GetSettingItems catches its own exceptions and returns null. An INI with no
                // sections, a toolbar location it cannot parse, or any other error during reading
                // therefore all arrive here as null. They are reported as InvalidFileFormat, not
                // FileReadError.
                SettingItems value = GetSettingItems(path);
                if (value == null)
                {
                    // Nothing has been applied yet on this path, so an invalid file leaves the
                    // control exactly as it was.
                    LastOperationResult = OperationResult.InvalidFileFormat;
                    return false;
                }

                // BeginToolbarUpdate and EndToolbarUpdate bracket SetSetting. The finally block
                // makes sure the End call runs even when SetSetting throws, so the control is
                // never left inside an unfinished toolbar update. The exception still reaches the
                // outer catch afterwards.
                control.BeginToolbarUpdate();
                try
                {
                    control.SetSetting(value);
                }
                finally
                {
                    control.EndToolbarUpdate();
                }

                // Success is recorded only after SetSetting has returned normally. Any earlier
                // exit leaves one of the failure codes instead.
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch (Exception)
            {
                // The catch covers SetSetting and the Begin and End calls as well as the existence
                // check. A failure to apply valid settings is therefore reported with the same
                // code as a read error.
                LastOperationResult = OperationResult.FileReadError;
                return false;
            }
        }

        /// <summary>
        /// UserSetting.ini(GalviTec.NET í´ë”) ì„¤ì • Loadí•˜ì—¬ SettingItems Class ë°˜í™˜
        /// </summary>
        /// <returns>ì„¤ì • ê°’</returns>
        internal SettingItems GetSavedSettingItems()
        {
            // Unlike the parameterless Load, this method neither creates the folder nor sets
            // LastOperationResult. It rebuilds the same fixed path as Load and Export.
            string folderPath = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\JALRIREL\\GalviTec.NET";
            string path = $"{folderPath}\\UserSetting.ini";
            if (System.IO.File.Exists(path) == false)
            {
                // A missing file yields null, the same result as a file that could not be parsed,
                // so callers of this method cannot tell the two cases apart.
                return null;
            }

            // Reading the saved file this way still has a side effect inside GetSettingItems: when
            // the ColorDialog key is present, it replaces the color dialog's custom colors on the
            // control, even though nothing else is applied.
            return GetSettingItems(path);
        }

        /// <summary>
        /// SettingItems ë°˜í™˜
        /// </summary>
        /// <param name="path">ì„¤ì • íŒŒì¼ ê²½ë¡œ</param>
        /// <returns>SettingItems ê°ì²´</returns>
        internal SettingItems GetSettingItems(string path)
        {
            // Returns null for an INI with no sections or on any exception. Otherwise it returns a
            // SettingItems built from the control's current settings, with the values from the
            // file laid over them in the order of the statements below.
            try
            {
                // This is fetched before the existence check, so a path that does not exist
                // returns the current settings unchanged rather than null. Almost every read below
                // passes the matching field of this object as its default argument. The few
                // exceptions use fixed literals and are noted where they occur.
                var value = control.GetSetting();
                if (System.IO.File.Exists(path) == false)
                {
                    // This path is reachable only when the caller has not checked the path
                    // already. Load(path) and GetSavedSettingItems both check first, so from them
                    // this return never runs.
                    return value;
                }

                IniFile ini = new IniFile();
                // An exception from a file that cannot be opened or parsed is caught at the end of
                // this method and turns into a null result.
                ini.Load(path, false);

                if (ini.Count == 0)
                {
                    // An INI with no sections counts as invalid, not as "nothing to change". Load
                    // maps this null to InvalidFileFormat.
                    return null;
                }


                // Each key is looked up by section and name, and these strings must stay identical
                // to the ones Export writes. A key renamed on only one side silently stops
                // round-tripping. Several keys differ from their property names, for example
                // FrameLineColor for FrameLineStrokeColor and PermanentCachesSize for
                // PermanentCacheSize, so always match against the key string.
                value.EnableBody = ini["Basic"]["EnableBody"].ToBool(value.EnableBody);
                value.EnableFace = ini["Basic"]["EnableFace"].ToBool(value.EnableFace);
                value.EnableNodeLock = ini["Basic"]["EnableNodeLock"].ToBool(value.EnableNodeLock);
                value.EnableEdge = ini["View"]["EnableEdge"].ToBool(value.EnableEdge);
                // Colors travel as the signed 32-bit integer from Color.ToArgb and come back
                // through Color.FromArgb. Opaque red, for example, is stored as -65536 (0xFFFF0000
                // read as a signed int) and restores with alpha 255, red 255, green 0 and blue 0.
                // The restored Color is not a named color, so it compares unequal to Color.Red
                // even though its channels match.
                value.EdgeColor = Color.FromArgb(ini["View"]["EdgeColor"].ToInt(value.EdgeColor.ToArgb()));
                value.EnableShadow = ini["View"]["EnableShadow"].ToBool(value.EnableShadow);
                value.EnableSsao = ini["View"]["EnableSsao"].ToBool(value.EnableSsao);
                // Projection and CameraMode are kept as raw integers here rather than being cast
                // to an enum, and Export writes them back unchanged.
                value.Projection = ini["View"]["Projection"].ToInt(value.Projection);
                value.CameraMode = ini["View"]["CameraMode"].ToInt(value.CameraMode);

                value.EnableInitialCamera = ini["Camera"]["EnableInitialCamera"].ToBool(value.EnableInitialCamera);
                // The six bound-box coordinates are read independently. Nothing here checks that
                // each minimum stays below its matching maximum, so the file's values pass to the
                // control as they are.
                value.InitialCameraBoundBoxMinX = ini["Camera"]["InitialCameraBoundBoxMinX"].ToFloat(value.InitialCameraBoundBoxMinX);
                value.InitialCameraBoundBoxMinY = ini["Camera"]["InitialCameraBoundBoxMinY"].ToFloat(value.InitialCameraBoundBoxMinY);
                value.InitialCameraBoundBoxMinZ = ini["Camera"]["InitialCameraBoundBoxMinZ"].ToFloat(value.InitialCameraBoundBoxMinZ);
                value.InitialCameraBoundBoxMaxX = ini["Camera"]["InitialCameraBoundBoxMaxX"].ToFloat(value.InitialCameraBoundBoxMaxX);
                value.InitialCameraBoundBoxMaxY = ini["Camera"]["InitialCameraBoundBoxMaxY"].ToFloat(value.InitialCameraBoundBoxMaxY);
                value.InitialCameraBoundBoxMaxZ = ini["Camera"]["InitialCameraBoundBoxMaxZ"].ToFloat(value.InitialCameraBoundBoxMaxZ);

                // The Select section mixes colors, an override flag stored as an int, and the 3D
                // selection type, which is also a plain int. Each one is written back under the
                // same key by Export.
                value.SelectionColor = Color.FromArgb(ini["Select"]["SelectionColor"].ToInt(value.SelectionColor.ToArgb()));
                value.SelectionBoxFillColor = Color.FromArgb(ini["Select"]["SelectionBoxFillColor"].ToInt(value.SelectionBoxFillColor.ToArgb()));
                value.SelectionBoxStrokeColor = Color.FromArgb(ini["Select"]["SelectionBoxStrokeColor"].ToInt(value.SelectionBoxStrokeColor.ToArgb()));
                value.EnableSelectionOutline = ini["Select"]["EnableSelectionOutline"].ToBool(value.EnableSelectionOutline);
                value.SelectionOutlineColor = Color.FromArgb(ini["Select"]["SelectionOutlineColor"].ToInt(value.SelectionOutlineColor.ToArgb()));
                value.OverrideColorModeSelectionColor = ini["Select"]["OverrideColorModeSelectionColor"].ToInt(value.OverrideColorModeSelectionColor);
                value.SelectionObject3DType = ini["Select"]["SelectionObject3DType"].ToInt(value.SelectionObject3DType);
                value.EnableBoxSelectionFrontObjectOnly = ini["Select"]["EnableBoxSelectionFrontObjectOnly"].ToBool(value.EnableBoxSelectionFrontObjectOnly);

                // The integer is read with the range 0 to 2, narrowed to ushort, and then cast to
                // the enum. This mirrors Export, which writes the enum as a ushort.
                // BackgroundColorCount on the next line follows the same path and range.
                value.BackgroundMode = (BackgroundModes)(ushort)ini["Background"]["BackgroundMode"].ToInt((int)value.BackgroundMode, 0, 2);
                value.BackgroundColorCount = (BackgroundColorCount)(ushort)ini["Background"]["BackgroundColorCount"].ToInt((int)value.BackgroundColorCount, 0, 2);
                value.BackgroundColor1 = Color.FromArgb(ini["Background"]["BackgroundColor1"].ToInt(value.BackgroundColor1.ToArgb()));
                value.BackgroundColor2 = Color.FromArgb(ini["Background"]["BackgroundColor2"].ToInt(value.BackgroundColor2.ToArgb()));
                value.BackgroundColor3 = Color.FromArgb(ini["Background"]["BackgroundColor3"].ToInt(value.BackgroundColor3.ToArgb()));
                // The gradient positions and vector are plain floats. Their meaning and valid
                // range are left to the control that receives them.
                value.GradientPosition1 = ini["Background"]["GradientPosition1"].ToFloat(value.GradientPosition1);
                value.GradientPosition2 = ini["Background"]["GradientPosition2"].ToFloat(value.GradientPosition2);
                value.GradientPosition3 = ini["Background"]["GradientPosition3"].ToFloat(value.GradientPosition3);
                value.GradientVectorX = ini["Background"]["GradientVectorX"].ToFloat(value.GradientVectorX);
                value.GradientVectorY = ini["Background"]["GradientVectorY"].ToFloat(value.GradientVectorY);

                // The snap sizes in this section are separate from the MeasureSnap sizes read in
                // the Measure section, so each group keeps its own values.
                value.SnapPlaneSize = ini["Snap"]["SnapPlaneSize"].ToFloat(value.SnapPlaneSize);
                value.SnapPointSize = ini["Snap"]["SnapPointSize"].ToFloat(value.SnapPointSize);
                value.SnapCylinderAxisSize = ini["Snap"]["SnapCylinderAxisSize"].ToFloat(value.SnapCylinderAxisSize);
                value.SnapColor = Color.FromArgb(ini["Snap"]["SnapColor"].ToInt(value.SnapColor.ToArgb()));
                value.SnapHighlightColor = Color.FromArgb(ini["Snap"]["SnapHighlightColor"].ToInt(value.SnapHighlightColor.ToArgb()));

                // The SelectionBox section holds the default, highlighted and selected states as
                // separate fill and stroke colors. Each state is read independently, so a file can
                // change just one of them.
                value.SelectionBoxDefaultFillColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxDefaultFillColor"].ToInt(value.SelectionBoxDefaultFillColor.ToArgb()));
                value.SelectionBoxDefaultStrokeColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxDefaultStrokeColor"].ToInt(value.SelectionBoxDefaultStrokeColor.ToArgb()));
                value.SelectionBoxHighlightedFillColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxHighlightedFillColor"].ToInt(value.SelectionBoxHighlightedFillColor.ToArgb()));
                value.SelectionBoxHighlightedStrokeColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxHighlightedStrokeColor"].ToInt(value.SelectionBoxHighlightedStrokeColor.ToArgb()));
                value.SelectionBoxSelectedFillColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxSelectedFillColor"].ToInt(value.SelectionBoxSelectedFillColor.ToArgb()));
                value.SelectionBoxSelectedStrokeColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxSelectedStrokeColor"].ToInt(value.SelectionBoxSelectedStrokeColor.ToArgb()));
                value.SelectionBoxTextColor = Color.FromArgb(ini["SelectionBox"]["SelectionBoxTextColor"].ToInt(value.SelectionBoxTextColor.ToArgb()));
                // Enum settings are stored as their integer value and cast back without checking
                // that the value is defined. A number outside the enum, say 99 for TextSizeType,
                // becomes an enum value that has no named member.
                value.SelectionBoxTextSize = (TextSizeType)ini["SelectionBox"]["SelectionBoxTextSize"].ToInt((int)value.SelectionBoxTextSize);
                value.SelectionBoxStrokePattern = (StrokePattern)ini["SelectionBox"]["SelectionBoxStrokePattern"].ToInt((int)value.SelectionBoxStrokePattern);
                value.SelectionBoxStrokeThickness = ini["SelectionBox"]["SelectionBoxStrokeThickness"].ToFloat(value.SelectionBoxStrokeThickness);

                // ZoneFaceOpacity is a plain int with no range passed, unlike the Window and Input
                // values further down.
                value.ZoneFaceColor = Color.FromArgb(ini["Zone"]["ZoneFaceColor"].ToInt(value.ZoneFaceColor.ToArgb()));
                value.ZoneFaceOpacity = ini["Zone"]["ZoneFaceOpacity"].ToInt(value.ZoneFaceOpacity);
                value.ZoneLineColor = Color.FromArgb(ini["Zone"]["ZoneLineColor"].ToInt(value.ZoneLineColor.ToArgb()));

                value.ObserverShowFigure = ini["Observer"]["ObserverShowFigure"].ToBool(value.ObserverShowFigure);
                value.ObserverFigureColor = Color.FromArgb(ini["Observer"]["ObserverFigureColor"].ToInt(value.ObserverFigureColor.ToArgb()));
                value.ObserverRingColor = Color.FromArgb(ini["Observer"]["ObserverRingColor"].ToInt(value.ObserverRingColor.ToArgb()));
                value.ObserverNoseColor = Color.FromArgb(ini["Observer"]["ObserverNoseColor"].ToInt(value.ObserverNoseColor.ToArgb()));
                value.ObserverFigureSizeMm = ini["Observer"]["ObserverFigureSizeMm"].ToDouble(value.ObserverFigureSizeMm);
                value.ObserverVisibleColor = Color.FromArgb(ini["Observer"]["ObserverVisibleColor"].ToInt(value.ObserverVisibleColor.ToArgb()));
                value.ObserverHiddenColor = Color.FromArgb(ini["Observer"]["ObserverHiddenColor"].ToInt(value.ObserverHiddenColor.ToArgb()));
                value.ObserverAngularStepDeg = ini["Observer"]["ObserverAngularStepDeg"].ToDouble(value.ObserverAngularStepDeg);
                value.ObserverMaxDistanceMm = ini["Observer"]["ObserverMaxDistanceMm"].ToDouble(value.ObserverMaxDistanceMm);
                value.ObserverEyeHeightMm = ini["Observer"]["ObserverEyeHeightMm"].ToDouble(value.ObserverEyeHeightMm);

                // These View keys sit after the Observer block, but the order of reads does not
                // matter: each statement reads one key and assigns one field independently of the
                // others.
                value.EnableAnimation = ini["View"]["EnableAnimation"].ToBool(value.EnableAnimation);
                value.EnableAutoFit = ini["View"]["EnableAutoFit"].ToBool(value.EnableAutoFit);
                value.ViewToolbarEnable = ini["View"]["ViewToolbarEnable"].ToBool(value.ViewToolbarEnable);
                value.CommandMessageTextColor = Color.FromArgb(ini["View"]["CommandMessageTextColor"].ToInt(value.CommandMessageTextColor.ToArgb()));
                // FOV is stored in the Control section. Unlike its neighbours, it passes the
                // literal 25 as its default argument instead of the current FOV.
                value.FOV = ini["Control"]["FOV"].ToFloat(25);
                value.EnableEnvironmentMap = ini["View"]["EnableEnvironmentMap"].ToBool(value.EnableEnvironmentMap);

                // The light direction is three separate floats, and no normalisation is applied
                // when they are read.
                value.LightDirectionX = ini["Lighting"]["LightDirectionX"].ToFloat(value.LightDirectionX);
                value.LightDirectionY = ini["Lighting"]["LightDirectionY"].ToFloat(value.LightDirectionY);
                value.LightDirectionZ = ini["Lighting"]["LightDirectionZ"].ToFloat(value.LightDirectionZ);
                value.AmbientColor = Color.FromArgb(ini["Lighting"]["AmbientColor"].ToInt(value.AmbientColor.ToArgb()));
                value.LightColor = Color.FromArgb(ini["Lighting"]["LightColor"].ToInt(value.LightColor.ToArgb()));
                value.Shininess = ini["Lighting"]["Shininess"].ToFloat(value.Shininess);
                value.SpecularIntensity = ini["Lighting"]["SpecularIntensity"].ToFloat(value.SpecularIntensity);

                // RenderScale is read without any range, so whatever float the file holds is
                // handed on to the control.
                value.RenderScale = ini["View"]["RenderScale"].ToFloat(value.RenderScale);

                // í•œê¸€ ë“± ê²°ì†ìœ¼ë¡œ ì¸í•œ ê³µë°± í‘œì¶œ ì‹œ ì‚¬ìš©í•  í°íŠ¸ íŒ¨ë°€ë¦¬
                string fallbackFonts = ini["View"]["FallbackFontFamilies"].GetString(false, false, string.Empty);
                // An empty or absent value leaves FallbackFontFamilies as it was. Otherwise the
                // list is rebuilt from scratch.
                if (string.IsNullOrEmpty(fallbackFonts) == false)
                {
                    List<string> fonts = new List<string>();
                    // Entries are split on commas, blank entries are skipped, and the rest are
                    // trimmed. For example, "A, , B " gives the two-item list A, B.
                    foreach (var font in fallbackFonts.Split(','))
                    {
                        if (string.IsNullOrWhiteSpace(font) == false)
                        {
                            fonts.Add(font.Trim());
                        }
                    }
                    // The new list replaces the previous one entirely, so any font that is not
                    // named in the file is dropped.
                    value.FallbackFontFamilies = fonts;
                }


                // ViewCube ê´€ë ¨ ì„¤ì • ë¶ˆëŸ¬ì˜¤ê¸°
                value.ViewCubeFillColor = Color.FromArgb(ini["ViewCube"]["ViewCubeFillColor"].ToInt(value.ViewCubeFillColor.ToArgb()));
                value.ViewCubeStrokeColor = Color.FromArgb(ini["ViewCube"]["ViewCubeStrokeColor"].ToInt(value.ViewCubeStrokeColor.ToArgb()));
                value.ViewCubeHighlightedFillColor = Color.FromArgb(ini["ViewCube"]["ViewCubeHighlightedFillColor"].ToInt(value.ViewCubeHighlightedFillColor.ToArgb()));
                value.ViewCubeHighlightedStrokeColor = Color.FromArgb(ini["ViewCube"]["ViewCubeHighlightedStrokeColor"].ToInt(value.ViewCubeHighlightedStrokeColor.ToArgb()));
                value.ViewCubeTextColor = Color.FromArgb(ini["ViewCube"]["ViewCubeTextColor"].ToInt(value.ViewCubeTextColor.ToArgb()));
                value.ViewCubeTextSize = (TextSizeType)ini["ViewCube"]["ViewCubeTextSize"].ToInt((int)value.ViewCubeTextSize);
                value.ViewCubeEnable = ini["ViewCube"]["ViewCubeEnable"].ToBool(value.ViewCubeEnable);

                // ZoomRatio is read without a range and passes the current ratio as its default,
                // like the other View floats.
                value.ZoomRatio = ini["View"]["ZoomRatio"].ToFloat(value.ZoomRatio);

                // The toolbar entries use fixed literals as defaults rather than the current
                // values. Home is shown by default and every other toolbar is hidden, with row and
                // order -1 and position "Top". The Observer toolbar alone takes its row and order
                // defaults from the current settings.
                value.ToolbarHome = ini["Toolbar"]["ToolbarHome"].ToBool(true);
                value.ToolbarHomePosition = ini["Toolbar"]["ToolbarHomePosition"].GetString(false, false, "Top");
                // The location is stored as "X,Y". Splitting on the comma gives two parts, and
                // int.Parse accepts the space in the default "3, 0". A value with no comma makes
                // index 1 out of range, and a part that is not a number makes int.Parse throw. In
                // either case the catch at the end turns the whole read into null, which discards
                // every other setting in the file too.
                string[] homeLocation = ini["Toolbar"]["ToolbarHomeLocation"].GetString(false, false, "3, 0").Split(',');
                int homeX = int.Parse(homeLocation[0]), homeY = int.Parse(homeLocation[1]);
                value.ToolbarHomeLocation = new System.Drawing.Point(homeX, homeY);
                // A row or order of -1 is the value stored when the key is absent. How the control
                // treats -1 is decided by SetSetting, not here.
                value.ToolbarHomeRow = ini["Toolbar"]["ToolbarHomeRow"].ToInt(-1);
                value.ToolbarHomeOrder = ini["Toolbar"]["ToolbarHomeOrder"].ToInt(-1);

                value.ToolbarSnapShot = ini["Toolbar"]["ToolbarSnapShot"].ToBool(false);
                value.ToolbarSnapShotPosition = ini["Toolbar"]["ToolbarSnapShotPosition"].GetString(false, false, "Top");
                // The SnapShot toolbar's default location, 3, 200, is the same as the Decal
                // toolbar's default below.
                string[] snapShotLocation = ini["Toolbar"]["ToolbarSnapShotLocation"].GetString(false, false, "3, 200").Split(',');
                int snapShotX = int.Parse(snapShotLocation[0]), snapShotY = int.Parse(snapShotLocation[1]);
                value.ToolbarSnapShotLocation = new System.Drawing.Point(snapShotX, snapShotY);
                value.ToolbarSnapShotRow = ini["Toolbar"]["ToolbarSnapShotRow"].ToInt(-1);
                value.ToolbarSnapShotOrder = ini["Toolbar"]["ToolbarSnapShotOrder"].ToInt(-1);

                // The Note, Measure, Section, Primitive, Decal and SelectionBox toolbars repeat
                // the Home pattern, including the strict int.Parse of the location. Only the
                // default location differs between them.
                value.ToolbarNote = ini["Toolbar"]["ToolbarNote"].ToBool(false);
                value.ToolbarNotePosition = ini["Toolbar"]["ToolbarNotePosition"].GetString(false, false, "Top");
                string[] noteLocation = ini["Toolbar"]["ToolbarNoteLocation"].GetString(false, false, "3, 25").Split(',');
                int noteX = int.Parse(noteLocation[0]), noteY = int.Parse(noteLocation[1]);
                value.ToolbarNoteLocation = new System.Drawing.Point(noteX, noteY);
                value.ToolbarNoteRow = ini["Toolbar"]["ToolbarNoteRow"].ToInt(-1);
                value.ToolbarNoteOrder = ini["Toolbar"]["ToolbarNoteOrder"].ToInt(-1);

                value.ToolbarMeasure = ini["Toolbar"]["ToolbarMeasure"].ToBool(false);
                value.ToolbarMeasurePosition = ini["Toolbar"]["ToolbarMeasurePosition"].GetString(false, false, "Top");
                string[] measureLocation = ini["Toolbar"]["ToolbarMeasureLocation"].GetString(false, false, "3, 50").Split(',');
                int measureX = int.Parse(measureLocation[0]), measureY = int.Parse(measureLocation[1]);
                value.ToolbarMeasureLocation = new System.Drawing.Point(measureX, measureY);
                value.ToolbarMeasureRow = ini["Toolbar"]["ToolbarMeasureRow"].ToInt(-1);
                value.ToolbarMeasureOrder = ini["Toolbar"]["ToolbarMeasureOrder"].ToInt(-1);

                value.ToolbarSection = ini["Toolbar"]["ToolbarSection"].ToBool(false);
                value.ToolbarSectionPosition = ini["Toolbar"]["ToolbarSectionPosition"].GetString(false, false, "Top");
                string[] sectionLocation = ini["Toolbar"]["ToolbarSectionLocation"].GetString(false, false, "3, 75").Split(',');
                int sectionX = int.Parse(sectionLocation[0]), sectionY = int.Parse(sectionLocation[1]);
                value.ToolbarSectionLocation = new System.Drawing.Point(sectionX, sectionY);
                value.ToolbarSectionRow = ini["Toolbar"]["ToolbarSectionRow"].ToInt(-1);
                value.ToolbarSectionOrder = ini["Toolbar"]["ToolbarSectionOrder"].ToInt(-1);

                // The Animation toolbar reads only visibility, position and location. It has no
                // row or order keys here, and Export writes none for it; the Simulation toolbar
                // below is handled the same way.
                value.ToolbarAnimation = ini["Toolbar"]["ToolbarAnimation"].ToBool(false);
                value.ToolbarAnimationPosition = ini["Toolbar"]["ToolbarAnimationPosition"].GetString(false, false, "Top");
                string[] animationLocation = ini["Toolbar"]["ToolbarAnimationLocation"].GetString(false, false, "3, 125").Split(',');
                int animationX = int.Parse(animationLocation[0]), animationY = int.Parse(animationLocation[1]);
                value.ToolbarAnimationLocation = new System.Drawing.Point(animationX, animationY);

                // The Primitive toolbar's default location is 3, 175. It follows the strict
                // parsing pattern, so a malformed value here also fails the whole read.
                value.ToolbarPrimitive = ini["Toolbar"]["ToolbarPrimitive"].ToBool(false);
                value.ToolbarPrimitivePosition = ini["Toolbar"]["ToolbarPrimitivePosition"].GetString(false, false, "Top");
                string[] primitiveLocation = ini["Toolbar"]["ToolbarPrimitiveLocation"].GetString(false, false, "3, 175").Split(',');
                int primitiveX = int.Parse(primitiveLocation[0]), primitiveY = int.Parse(primitiveLocation[1]);
                value.ToolbarPrimitiveLocation = new System.Drawing.Point(primitiveX, primitiveY);
                value.ToolbarPrimitiveRow = ini["Toolbar"]["ToolbarPrimitiveRow"].ToInt(-1);
                value.ToolbarPrimitiveOrder = ini["Toolbar"]["ToolbarPrimitiveOrder"].ToInt(-1);

                // The Decal toolbar uses the strict parse and has its own row and order keys,
                // which default to -1.
                value.ToolbarDecal = ini["Toolbar"]["ToolbarDecal"].ToBool(false);
                value.ToolbarDecalPosition = ini["Toolbar"]["ToolbarDecalPosition"].GetString(false, false, "Top");
                string[] decalLocation = ini["Toolbar"]["ToolbarDecalLocation"].GetString(false, false, "3, 200").Split(',');
                int decalX = int.Parse(decalLocation[0]), decalY = int.Parse(decalLocation[1]);
                value.ToolbarDecalLocation = new System.Drawing.Point(decalX, decalY);
                value.ToolbarDecalRow = ini["Toolbar"]["ToolbarDecalRow"].ToInt(-1);
                value.ToolbarDecalOrder = ini["Toolbar"]["ToolbarDecalOrder"].ToInt(-1);

                // Like Animation, the Simulation toolbar has no row or order keys and is restored
                // only by visibility, position and location.
                value.ToolbarSimulation = ini["Toolbar"]["ToolbarSimulation"].ToBool(false);
                value.ToolbarSimulationPosition = ini["Toolbar"]["ToolbarSimulationPosition"].GetString(false, false, "Top");
                string[] simulationLocation = ini["Toolbar"]["ToolbarSimulationLocation"].GetString(false, false, "3, 150").Split(',');
                int simulationX = int.Parse(simulationLocation[0]), simulationY = int.Parse(simulationLocation[1]);
                value.ToolbarSimulationLocation = new System.Drawing.Point(simulationX, simulationY);

                // The SelectionBox toolbar is the last one that uses the strict int.Parse path for
                // its location.
                value.ToolbarSelectionBox = ini["Toolbar"]["ToolbarSelectionBox"].ToBool(false);
                value.ToolbarSelectionBoxPosition = ini["Toolbar"]["ToolbarSelectionBoxPosition"].GetString(false, false, "Top");
                string[] selectionBoxLocation = ini["Toolbar"]["ToolbarSelectionBoxLocation"].GetString(false, false, "3, 225").Split(',');
                int selectionBoxX = int.Parse(selectionBoxLocation[0]), selectionBoxY = int.Parse(selectionBoxLocation[1]);
                value.ToolbarSelectionBoxLocation = new System.Drawing.Point(selectionBoxX, selectionBoxY);
                value.ToolbarSelectionBoxRow = ini["Toolbar"]["ToolbarSelectionBoxRow"].ToInt(-1);
                value.ToolbarSelectionBoxOrder = ini["Toolbar"]["ToolbarSelectionBoxOrder"].ToInt(-1);

                value.ToolbarZone = ini["Toolbar"]["ToolbarZone"].ToBool(false);
                value.ToolbarZonePosition = ini["Toolbar"]["ToolbarZonePosition"].GetString(false, false, "Top");
                string[] zoneLocation = ini["Toolbar"]["ToolbarZoneLocation"].GetString(false, false, "3, 250").Split(',');
                // The Zone, Effect and Observer locations are parsed tolerantly. With fewer than
                // two parts the preset 3, 250 is kept; otherwise each trimmed part goes through
                // TryParse. TryParse sets its out argument to 0 on failure, so "abc,40" gives (0,
                // 40), not (3, 40). Parts after the second are ignored.
                int zoneX = 3, zoneY = 250;
                if (zoneLocation.Length >= 2)
                {
                    int.TryParse(zoneLocation[0].Trim(), out zoneX);
                    int.TryParse(zoneLocation[1].Trim(), out zoneY);
                }
                value.ToolbarZoneLocation = new System.Drawing.Point(zoneX, zoneY);
                value.ToolbarZoneRow = ini["Toolbar"]["ToolbarZoneRow"].ToInt(-1);
                value.ToolbarZoneOrder = ini["Toolbar"]["ToolbarZoneOrder"].ToInt(-1);

                value.ToolbarEffect = ini["Toolbar"]["ToolbarEffect"].ToBool(false);
                value.ToolbarEffectPosition = ini["Toolbar"]["ToolbarEffectPosition"].GetString(false, false, "Top");
                string[] effectLocation = ini["Toolbar"]["ToolbarEffectLocation"].GetString(false, false, "3, 275").Split(',');
                // Same tolerant parse with the preset 3, 275. A one-part value such as "7" keeps
                // both presets, because the length check skips both TryParse calls.
                int effectX = 3, effectY = 275;
                if (effectLocation.Length >= 2)
                {
                    int.TryParse(effectLocation[0].Trim(), out effectX);
                    int.TryParse(effectLocation[1].Trim(), out effectY);
                }
                value.ToolbarEffectLocation = new System.Drawing.Point(effectX, effectY);
                value.ToolbarEffectRow = ini["Toolbar"]["ToolbarEffectRow"].ToInt(-1);
                value.ToolbarEffectOrder = ini["Toolbar"]["ToolbarEffectOrder"].ToInt(-1);

                value.ToolbarObserver = ini["Toolbar"]["ToolbarObserver"].ToBool(false);
                value.ToolbarObserverPosition = ini["Toolbar"]["ToolbarObserverPosition"].GetString(false, false, "Top");
                string[] observerLocation = ini["Toolbar"]["ToolbarObserverLocation"].GetString(false, false, "3, 300").Split(',');
                // Same tolerant parse with the preset 3, 300.
                int observerX = 3, observerY = 300;
                if (observerLocation.Length >= 2)
                {
                    int.TryParse(observerLocation[0].Trim(), out observerX);
                    int.TryParse(observerLocation[1].Trim(), out observerY);
                }
                value.ToolbarObserverLocation = new System.Drawing.Point(observerX, observerY);
                // Unlike the other toolbars, Observer row and order fall back to the values
                // already in effect rather than -1.
                value.ToolbarObserverRow = ini["Toolbar"]["ToolbarObserverRow"].ToInt(value.ToolbarObserverRow);
                value.ToolbarObserverOrder = ini["Toolbar"]["ToolbarObserverOrder"].ToInt(value.ToolbarObserverOrder);

                // Each PrePosition is set equal to the position that was just read. Export never
                // writes PrePosition keys, so after a load the previous and current positions of
                // every toolbar match.
                value.ToolbarHomePrePosition = value.ToolbarHomePosition;
                value.ToolbarSnapShotPrePosition = value.ToolbarSnapShotPosition;
                value.ToolbarNotePrePosition = value.ToolbarNotePosition;
                value.ToolbarMeasurePrePosition = value.ToolbarMeasurePosition;
                value.ToolbarSectionPrePosition = value.ToolbarSectionPosition;
                value.ToolbarAnimationPrePosition = value.ToolbarAnimationPosition;
                value.ToolbarSimulationPrePosition = value.ToolbarSimulationPosition;
                value.ToolbarPrimitivePrePosition = value.ToolbarPrimitivePosition;
                value.ToolbarDecalPrePosition = value.ToolbarDecalPosition;
                value.ToolbarSelectionBoxPrePosition = value.ToolbarSelectionBoxPosition;
                value.ToolbarZonePrePosition = value.ToolbarZonePosition;
                value.ToolbarEffectPrePosition = value.ToolbarEffectPosition;
                value.ToolbarObserverPrePosition = value.ToolbarObserverPosition;

                // The Ribbon values use literal defaults: ribbon mode off, theme "Light", not
                // minimized. QuickAccessItems passes null as its default, and Export turns a null
                // value into an empty string when writing.
                value.RibbonMode = ini["Ribbon"]["RibbonMode"].ToBool(false);
                value.RibbonTheme = ini["Ribbon"]["RibbonTheme"].GetString(false, false, "Light");
                value.RibbonMinimized = ini["Ribbon"]["RibbonMinimized"].ToBool(false);
                value.RibbonQuickAccessItems = ini["Ribbon"]["QuickAccessItems"].GetString(false, false, null);

                // The Frame keys are shortened forms of the property names, for example
                // FrameXYPlane for FrameIsXYPlaneEnabled.
                value.FrameIsXYPlaneEnabled = ini["Frame"]["FrameXYPlane"].ToBool(value.FrameIsXYPlaneEnabled);
                value.FrameIsYZPlaneEnabled = ini["Frame"]["FrameYZPlane"].ToBool(value.FrameIsYZPlaneEnabled);
                value.FrameIsZXPlaneEnabled = ini["Frame"]["FrameZXPlane"].ToBool(value.FrameIsZXPlaneEnabled);
                value.FrameIsXFrameLineEnabled = ini["Frame"]["FrameXLine"].ToBool(value.FrameIsXFrameLineEnabled);
                value.FrameIsYFrameLineEnabled = ini["Frame"]["FrameYLine"].ToBool(value.FrameIsYFrameLineEnabled);
                value.FrameIsZFrameLineEnabled = ini["Frame"]["FrameZLine"].ToBool(value.FrameIsZFrameLineEnabled);

                // The label types are read from keys named FrameXPrefixType, FrameYPrefixType and
                // FrameZPrefixType, not from names matching the properties.
                value.FrameXFrameLineLabelType = ini["Frame"]["FrameXPrefixType"].ToInt(value.FrameXFrameLineLabelType);
                value.FrameYFrameLineLabelType = ini["Frame"]["FrameYPrefixType"].ToInt(value.FrameYFrameLineLabelType);
                value.FrameZFrameLineLabelType = ini["Frame"]["FrameZPrefixType"].ToInt(value.FrameZFrameLineLabelType);

                // FrameLineColor, FramePlaneColor and FrameLabelColor map to the stroke and
                // label-text color properties.
                value.FrameLineStrokeColor = Color.FromArgb(ini["Frame"]["FrameLineColor"].ToInt(value.FrameLineStrokeColor.ToArgb()));
                value.FramePlaneStrokeColor = Color.FromArgb(ini["Frame"]["FramePlaneColor"].ToInt(value.FramePlaneStrokeColor.ToArgb()));
                value.FrameLineLabelTextColor = Color.FromArgb(ini["Frame"]["FrameLabelColor"].ToInt(value.FrameLineLabelTextColor.ToArgb()));
                value.FrameLineStrokeThickness = ini["Frame"]["FrameLineThickness"].ToFloat(value.FrameLineStrokeThickness);
                value.FramePlaneStrokeThickness = ini["Frame"]["FramePlaneThickness"].ToFloat(value.FramePlaneStrokeThickness);
                // The two frame stroke patterns are plain ints, unlike the StrokePattern enum
                // casts used for the selection box, section and zoom box. The grid line pattern is
                // stored under FrameGridLineStrokePattern.
                value.FramePlaneStrokePattern = ini["Frame"]["FramePlaneStrokePattern"].ToInt(value.FramePlaneStrokePattern);
                value.FrameLineStrokePattern = ini["Frame"]["FrameGridLineStrokePattern"].ToInt(value.FrameLineStrokePattern);

                value.IsDebugInfoEnabled = ini["DevTools"]["IsDebugInfoEnabled"].ToBool(value.IsDebugInfoEnabled);
                // The key names here are the plural PermanentCachesSize and TemporaryCachesSize,
                // and IsAutomaticRenderingLimitEnable has no trailing d. Export uses the same
                // spellings, so they must be changed together.
                value.PermanentCacheSize = ini["DevTools"]["PermanentCachesSize"].ToInt(value.PermanentCacheSize);
                value.TemporaryCacheSize = ini["DevTools"]["TemporaryCachesSize"].ToInt(value.TemporaryCacheSize);
                value.RenderingLimitInControl = ini["DevTools"]["RenderingLimitInControl"].ToInt(value.RenderingLimitInControl);
                value.RenderingLimitPerStep = ini["DevTools"]["RenderingLimitPerStep"].ToInt(value.RenderingLimitPerStep);
                value.IsAutomaticRenderingLimitEnabled = ini["DevTools"]["IsAutomaticRenderingLimitEnable"].ToBool(value.IsAutomaticRenderingLimitEnabled);

                // The Note section also holds the symbol fill, stroke, size and text settings,
                // which are stored alongside the note box and line values.
                value.NoteBoxFillColor = Color.FromArgb(ini["Note"]["NoteBoxFillColor"].ToInt(value.NoteBoxFillColor.ToArgb()));
                value.NoteBoxStrokeColor = Color.FromArgb(ini["Note"]["NoteBoxStrokeColor"].ToInt(value.NoteBoxStrokeColor.ToArgb()));
                value.NoteHighlightedBoxFillColor = Color.FromArgb(ini["Note"]["NoteHighlightedBoxFillColor"].ToInt(value.NoteHighlightedBoxFillColor.ToArgb()));
                value.NoteHighlightedBoxStrokeColor = Color.FromArgb(ini["Note"]["NoteHighlightedBoxStrokeColor"].ToInt(value.NoteHighlightedBoxStrokeColor.ToArgb()));
                value.NoteSelectedBoxStrokeColor = Color.FromArgb(ini["Note"]["NoteSelectedBoxStrokeColor"].ToInt(value.NoteSelectedBoxStrokeColor.ToArgb()));
                value.NoteTextColor = Color.FromArgb(ini["Note"]["NoteTextColor"].ToInt(value.NoteTextColor.ToArgb()));
                value.NoteTextHorizontalAlignment = ini["Note"]["NoteTextHorizontalAlignment"].ToInt(value.NoteTextHorizontalAlignment);
                value.NoteTextSize = (TextSizeType)ini["Note"]["NoteTextSize"].ToInt((int)value.NoteTextSize);
                // The line color is stored under NoteLineColor and the thickness under
                // NoteLineThickness, shorter than their property names.
                value.NoteLineStrokeColor = Color.FromArgb(ini["Note"]["NoteLineColor"].ToInt(value.NoteLineStrokeColor.ToArgb()));
                value.NoteLineStrokePattern = ini["Note"]["NoteLineStrokePattern"].ToInt(value.NoteLineStrokePattern);
                value.NoteLineStrokeThickness = ini["Note"]["NoteLineThickness"].ToFloat(value.NoteLineStrokeThickness);
                value.NoteArrowColor = Color.FromArgb(ini["Note"]["NoteArrowColor"].ToInt(value.NoteArrowColor.ToArgb()));
                value.NoteArrowHeadSize = ini["Note"]["NoteArrowHeadSize"].ToFloat(value.NoteArrowHeadSize);
                value.SymbolFillColor = Color.FromArgb(ini["Note"]["SymbolFillColor"].ToInt(value.SymbolFillColor.ToArgb()));
                value.SymbolStrokeColor = Color.FromArgb(ini["Note"]["SymbolStrokeColor"].ToInt(value.SymbolStrokeColor.ToArgb()));
                value.SymbolSize = ini["Note"]["SymbolSize"].ToFloat(value.SymbolSize);
                value.SymbolTextColor = Color.FromArgb(ini["Note"]["SymbolTextColor"].ToInt(value.SymbolTextColor.ToArgb()));
                value.SymbolTextSize = (TextSizeType)ini["Note"]["SymbolTextSize"].ToInt((int)value.SymbolTextSize);

                // The Measure section mirrors the Note layout for its box, text, line and arrow
                // settings, and then adds the units, display flags and snap sizes.
                value.MeasureBoxFillColor = Color.FromArgb(ini["Measure"]["MeasureBoxFillColor"].ToInt(value.MeasureBoxFillColor.ToArgb()));
                value.MeasureBoxStrokeColor = Color.FromArgb(ini["Measure"]["MeasureBoxStrokeColor"].ToInt(value.MeasureBoxStrokeColor.ToArgb()));
                value.MeasureHighlightedBoxFillColor = Color.FromArgb(ini["Measure"]["MeasureHighlightedBoxFillColor"].ToInt(value.MeasureHighlightedBoxFillColor.ToArgb()));
                value.MeasureHighlightedBoxStrokeColor = Color.FromArgb(ini["Measure"]["MeasureHighlightedBoxStrokeColor"].ToInt(value.MeasureHighlightedBoxStrokeColor.ToArgb()));
                value.MeasureSelectedBoxStrokeColor = Color.FromArgb(ini["Measure"]["MeasureSelectedBoxStrokeColor"].ToInt(value.MeasureSelectedBoxStrokeColor.ToArgb()));
                value.MeasureTextColor = Color.FromArgb(ini["Measure"]["MeasureTextColor"].ToInt(value.MeasureTextColor.ToArgb()));
                value.MeasureTextHorizontalAlignment = ini["Measure"]["MeasureTextHorizontalAlignment"].ToInt(value.MeasureTextHorizontalAlignment);
                value.MeasureTextSize = (TextSizeType)ini["Measure"]["MeasureTextSize"].ToInt((int)value.MeasureTextSize);
                value.MeasureLineStrokeColor = Color.FromArgb(ini["Measure"]["MeasureLineColor"].ToInt(value.MeasureLineStrokeColor.ToArgb()));
                value.MeasureLineStrokePattern = ini["Measure"]["MeasureLineStrokePattern"].ToInt(value.MeasureLineStrokePattern);
                value.MeasureLineStrokeThickness = ini["Measure"]["MeasureLineThickness"].ToFloat(value.MeasureLineStrokeThickness);
                value.MeasureArrowColor = Color.FromArgb(ini["Measure"]["MeasureArrowColor"].ToInt(value.MeasureArrowColor.ToArgb()));
                value.MeasureArrowHeadSize = ini["Measure"]["MeasureArrowHeadSize"].ToFloat(value.MeasureArrowHeadSize);
                // AreaUnit and LengthUnit are enums stored as integers. An unknown number is kept
                // as an unnamed enum value, as with the other enum casts.
                value.AreaUnit = (AreaUnit)ini["Measure"]["AreaUnit"].ToInt((int)value.AreaUnit);
                // DecimalPlace is read without any range.
                value.DecimalPlace = ini["Measure"]["DecimalPlace"].ToInt(value.DecimalPlace);
                value.IsAxisDistanceEnabled = ini["Measure"]["IsAxisDistanceEnabled"].ToBool(value.IsAxisDistanceEnabled);
                value.IsGridCoordinateEnabled = ini["Measure"]["IsGridCoordinateEnabled"].ToBool(value.IsGridCoordinateEnabled);
                value.IsTypeEnabled = ini["Measure"]["IsTypeEnabled"].ToBool(value.IsTypeEnabled);
                value.IsUnitEnabled = ini["Measure"]["IsUnitEnabled"].ToBool(value.IsUnitEnabled);
                value.LengthUnit = (LengthUnit)ini["Measure"]["LengthUnit"].ToInt((int)value.LengthUnit);
                value.AuxiliaryLineType = (MeasureAuxiliaryLineType)ini["Measure"]["AuxiliaryLineType"].ToInt((int)value.AuxiliaryLineType);
                value.IsXYZAxisDistanceDecomposed = ini["Measure"]["IsXYZAxisDistanceDecomposed"].ToBool(value.IsXYZAxisDistanceDecomposed);
                value.MeasureSnapPlaneSize = ini["Measure"]["MeasureSnapPlaneSize"].ToFloat(value.MeasureSnapPlaneSize);
                value.MeasureSnapPointSize = ini["Measure"]["MeasureSnapPointSize"].ToFloat(value.MeasureSnapPointSize);
                value.MeasureSnapCylinderAxisSize = ini["Measure"]["MeasureSnapCylinderAxisSize"].ToFloat(value.MeasureSnapCylinderAxisSize);

                // Stroke patterns and display or cap color modes in this section are enums stored
                // as integers. The display and cap modes come from the Markup namespace.
                value.SectionBoundaryStrokeColor = Color.FromArgb(ini["Section"]["SectionBoundaryStrokeColor"].ToInt(value.SectionBoundaryStrokeColor.ToArgb()));
                value.SectionBoundaryStrokePattern = (StrokePattern)ini["Section"]["SectionBoundaryStrokePattern"].ToInt((int)value.SectionBoundaryStrokePattern);
                value.SectionBoundaryStrokeThickness = ini["Section"]["SectionBoundaryStrokeThickness"].ToFloat(value.SectionBoundaryStrokeThickness);
                value.SectionDisabledBoundaryStrokeColor = Color.FromArgb(ini["Section"]["SectionDisabledBoundaryStrokeColor"].ToInt(value.SectionDisabledBoundaryStrokeColor.ToArgb()));
                value.SectionDisabledFaceFillColor = Color.FromArgb(ini["Section"]["SectionDisabledFaceFillColor"].ToInt(value.SectionDisabledFaceFillColor.ToArgb()));
                value.SectionFaceFillColor = Color.FromArgb(ini["Section"]["SectionFaceFillColor"].ToInt(value.SectionFaceFillColor.ToArgb()));
                value.SectionHighlightedBoundaryStrokeColor = Color.FromArgb(ini["Section"]["SectionHighlightedBoundaryStrokeColor"].ToInt(value.SectionHighlightedBoundaryStrokeColor.ToArgb()));
                value.SectionIsBoxSectionManipulatorEnabled = ini["Section"]["SectionIsBoxSectionManipulatorEnabled"].ToBool(value.SectionIsBoxSectionManipulatorEnabled);
                value.SectionManipulatorDisplayMode = (GalviTec.Markup.SectionManipulatorDisplayMode)ini["Section"]["SectionManipulatorDisplayMode"].ToInt((int)value.SectionManipulatorDisplayMode);
                value.SectionSelectedBoundaryStrokeColor = Color.FromArgb(ini["Section"]["SectionSelectedBoundaryStrokeColor"].ToInt(value.SectionSelectedBoundaryStrokeColor.ToArgb()));
                value.SectionIsCapFillEnabled = ini["Section"]["SectionIsCapFillEnabled"].ToBool(value.SectionIsCapFillEnabled);
                value.SectionIsCapStrokeEnabled = ini["Section"]["SectionIsCapStrokeEnabled"].ToBool(value.SectionIsCapStrokeEnabled);
                value.SectionCapFillColorMode = (GalviTec.Markup.SectionCapColorMode)ini["Section"]["SectionCapFillColorMode"].ToInt((int)value.SectionCapFillColorMode);
                value.SectionCapFillColor = Color.FromArgb(ini["Section"]["SectionCapFillColor"].ToInt(value.SectionCapFillColor.ToArgb()));
                value.SectionCapStrokeColorMode = (GalviTec.Markup.SectionCapColorMode)ini["Section"]["SectionCapStrokeColorMode"].ToInt((int)value.SectionCapStrokeColorMode);
                value.SectionCapStrokeColor = Color.FromArgb(ini["Section"]["SectionCapStrokeColor"].ToInt(value.SectionCapStrokeColor.ToArgb()));
                value.SectionCapStrokeThickness = ini["Section"]["SectionCapStrokeThickness"].ToFloat(value.SectionCapStrokeThickness);

                // Only the highlighted and selected states and the rotation step are stored for
                // decals.
                value.DecalHighlightedBoxFillColor = Color.FromArgb(ini["Decal"]["DecalHighlightedBoxFillColor"].ToInt(value.DecalHighlightedBoxFillColor.ToArgb()));
                value.DecalHighlightedBoxStrokeColor = Color.FromArgb(ini["Decal"]["DecalHighlightedBoxStrokeColor"].ToInt(value.DecalHighlightedBoxStrokeColor.ToArgb()));
                value.DecalSelectedBoxStrokeColor = Color.FromArgb(ini["Decal"]["DecalSelectedBoxStrokeColor"].ToInt(value.DecalSelectedBoxStrokeColor.ToArgb()));
                value.DecalRotationAngleStep = ini["Decal"]["DecalRotationAngleStep"].ToFloat(value.DecalRotationAngleStep);

                // The PreSelect delay is a float and the limit an int, both without a range.
                value.PreSelectEnable = ini["PreSelect"]["PreSelectEnable"].ToBool(value.PreSelectEnable);
                value.PreSelectOutlineColor = Color.FromArgb(ini["PreSelect"]["PreSelectOutlineColor"].ToInt(value.PreSelectOutlineColor.ToArgb()));
                value.PreSelectDelay = ini["PreSelect"]["PreSelectDelay"].ToFloat(value.PreSelectDelay);
                value.PreSelectLimit = ini["PreSelect"]["PreSelectLimit"].ToInt(value.PreSelectLimit);
                value.PreSelectAutoScrollEnabled = ini["PreSelect"]["PreSelectAutoScrollEnabled"].ToBool(value.PreSelectAutoScrollEnabled);
                value.PreSelectNodeNameVisible = ini["PreSelect"]["PreSelectNodeNameVisible"].ToBool(value.PreSelectNodeNameVisible);
                // PreSelectNodeNameTarget is the only PreSelect value read with a range, 0 to 2.
                value.PreSelectNodeNameTarget = ini["PreSelect"]["PreSelectNodeNameTarget"].ToInt(value.PreSelectNodeNameTarget, 0, 2);
                // The ModelTree keys drop the ModelTree prefix that their property names carry.
                value.ModelTreeSelectionAutoExpandEnabled = ini["ModelTree"]["SelectionAutoExpandEnabled"].ToBool(value.ModelTreeSelectionAutoExpandEnabled);
                value.ModelTreeSelectionAutoScrollEnabled = ini["ModelTree"]["SelectionAutoScrollEnabled"].ToBool(value.ModelTreeSelectionAutoScrollEnabled);

                // The manipulator steps come in normal and fine pairs for translation and for
                // rotation in degrees, and each is read independently.
                value.TransformManipulatorNormalTranslationStep = ini["TransformManipulator"]["NormalTranslationStep"].ToFloat(value.TransformManipulatorNormalTranslationStep);
                value.TransformManipulatorFineTranslationStep = ini["TransformManipulator"]["FineTranslationStep"].ToFloat(value.TransformManipulatorFineTranslationStep);
                value.TransformManipulatorNormalRotationStepDegree = ini["TransformManipulator"]["NormalRotationStepDegree"].ToFloat(value.TransformManipulatorNormalRotationStepDegree);
                value.TransformManipulatorFineRotationStepDegree = ini["TransformManipulator"]["FineRotationStepDegree"].ToFloat(value.TransformManipulatorFineRotationStepDegree);

                // The interference info and symbol colors and thicknesses are read like the other
                // color and float settings.
                value.InterferenceInfoFillColor = Color.FromArgb(ini["Interference"]["InterferenceInfoFillColor"].ToInt(value.InterferenceInfoFillColor.ToArgb()));
                value.InterferenceInfoStrokeColor = Color.FromArgb(ini["Interference"]["InterferenceInfoStrokeColor"].ToInt(value.InterferenceInfoStrokeColor.ToArgb()));
                value.InterferenceInfoStrokeThickness = ini["Interference"]["InterferenceInfoStrokeThickness"].ToFloat(value.InterferenceInfoStrokeThickness);
                value.InterferenceSymbolStrokeColor = Color.FromArgb(ini["Interference"]["InterferenceSymbolStrokeColor"].ToInt(value.InterferenceSymbolStrokeColor.ToArgb()));
                value.InterferenceSymbolStrokeThickness = ini["Interference"]["InterferenceSymbolStrokeThickness"].ToFloat(value.InterferenceSymbolStrokeThickness);

                // The face labels are plain strings, and the current text is passed as the
                // default. Each temporary variable only holds the value until it is assigned on
                // the following line.
                string viewCubeTopFaceString = ini["ViewCube"]["ViewCubeTopFaceString"].GetString(false, false, value.ViewCubeTopFaceString);
                value.ViewCubeTopFaceString = viewCubeTopFaceString;
                string viewCubeBottomFaceString = ini["ViewCube"]["ViewCubeBottomFaceString"].GetString(false, false, value.ViewCubeBottomFaceString);
                value.ViewCubeBottomFaceString = viewCubeBottomFaceString;
                string viewCubeLeftFaceString = ini["ViewCube"]["ViewCubeLeftFaceString"].GetString(false, false, value.ViewCubeLeftFaceString);
                value.ViewCubeLeftFaceString = viewCubeLeftFaceString;
                string viewCubeRightFaceString = ini["ViewCube"]["ViewCubeRightFaceString"].GetString(false, false, value.ViewCubeRightFaceString);
                value.ViewCubeRightFaceString = viewCubeRightFaceString;
                string viewCubeFrontFaceString = ini["ViewCube"]["ViewCubeFrontFaceString"].GetString(false, false, value.ViewCubeFrontFaceString);
                value.ViewCubeFrontFaceString = viewCubeFrontFaceString;
                string viewCubeBackFaceString = ini["ViewCube"]["ViewCubeBackFaceString"].GetString(false, false, value.ViewCubeBackFaceString);
                value.ViewCubeBackFaceString = viewCubeBackFaceString;

                // ZoomBoxStrokePattern is cast to the StrokePattern enum, like the selection box
                // and section boundary patterns.
                value.ZoomBoxFillColor = Color.FromArgb(ini["ZoomBox"]["ZoomBoxFillColor"].ToInt(value.ZoomBoxFillColor.ToArgb()));
                value.ZoomBoxStrokeColor = Color.FromArgb(ini["ZoomBox"]["ZoomBoxStrokeColor"].ToInt(value.ZoomBoxStrokeColor.ToArgb()));
                value.ZoomBoxStrokePattern = (StrokePattern)ini["ZoomBox"]["ZoomBoxStrokePattern"].ToInt((int)value.ZoomBoxStrokePattern);
                value.ZoomBoxStrokeThickness = ini["ZoomBox"]["ZoomBoxStrokeThickness"].ToFloat(value.ZoomBoxStrokeThickness);

                // Window íŒ¨ë„ ì„¤ì • ë¶ˆëŸ¬ì˜¤ê¸°
                value.ModelTreePanelVisible = ini["Window"]["ModelTreePanelVisible"].ToBool(value.ModelTreePanelVisible);
                // Window panel ranges: the panel positions use 0 to 1, the split direction 0 to 3,
                // the modeling control's size, color, background and background color 0 to 2, its
                // orientation 0 to 1, and its position 0 to 8.
                value.ModelTreePanelPosition = ini["Window"]["ModelTreePanelPosition"].ToInt(value.ModelTreePanelPosition, 0, 1);
                // The panel widths are read without a range. The width rule is applied after the
                // modeling-control values below.
                value.ModelTreePanelWidth = ini["Window"]["ModelTreePanelWidth"].ToInt(value.ModelTreePanelWidth);
                value.AttributePanelVisible = ini["Window"]["AttributePanelVisible"].ToBool(value.AttributePanelVisible);
                value.AttributePanelPosition = ini["Window"]["AttributePanelPosition"].ToInt(value.AttributePanelPosition, 0, 1);
                value.AttributePanelWidth = ini["Window"]["AttributePanelWidth"].ToInt(value.AttributePanelWidth);
                value.PanelSplitDirection = ini["Window"]["PanelSplitDirection"].ToInt(value.PanelSplitDirection, 0, 3);
                value.ModelingControlVisible = ini["Window"]["ModelingControlVisible"].ToBool(value.ModelingControlVisible);
                value.ModelingControlSize = ini["Window"]["ModelingControlSize"].ToInt(value.ModelingControlSize, 0, 2);
                value.ModelingControlPosition = ini["Window"]["ModelingControlPosition"].ToInt(value.ModelingControlPosition, 0, 8);
                value.ModelingControlColor = ini["Window"]["ModelingControlColor"].ToInt(value.ModelingControlColor, 0, 2);
                value.ModelingControlOrientation = ini["Window"]["ModelingControlOrientation"].ToInt(value.ModelingControlOrientation, 0, 1);
                value.ModelingControlBackground = ini["Window"]["ModelingControlBackground"].ToInt(value.ModelingControlBackground, 0, 2);
                value.ModelingControlBackgroundColor = ini["Window"]["ModelingControlBackgroundColor"].ToInt(value.ModelingControlBackgroundColor, 0, 2);
                // FreeX and FreeY are fractions that are clamped to 0..1 after reading. For
                // example, 1.4 becomes 1 and -0.2 becomes 0. The clamp also applies to the current
                // value when the key is absent.
                value.ModelingControlFreeX = ini["Window"]["ModelingControlFreeX"].ToDouble(value.ModelingControlFreeX);
                value.ModelingControlFreeY = ini["Window"]["ModelingControlFreeY"].ToDouble(value.ModelingControlFreeY);
                if (value.ModelingControlFreeX < 0) value.ModelingControlFreeX = 0;
                if (value.ModelingControlFreeX > 1) value.ModelingControlFreeX = 1;
                if (value.ModelingControlFreeY < 0) value.ModelingControlFreeY = 0;
                if (value.ModelingControlFreeY > 1) value.ModelingControlFreeY = 1;
                // ê¸°ì¡´ 84í”½ì…€ ONLY ì„¤ì • ì´ˆê³¼ ë§ˆì´ê·¸ë ˆì´ì…˜: ê¸°ë³¸ íŒ¨ë„ í­ì´ 0ì´ê±°ë‚˜ ìŒìˆ˜ë©´ 350(ì œí’ˆ ê¸°ë³¸ê°’)ìœ¼ë¡œ ê³ ì •
                if (value.ModelTreePanelWidth <= 0) value.ModelTreePanelWidth = 350;
                // A width of zero or less is replaced by 350, separately for each panel. A stored
                // attribute-panel width of -5 restores as 350, while a positive model-tree width
                // is kept as read.
                if (value.AttributePanelWidth <= 0) value.AttributePanelWidth = 350;
                // [Phase 2-3] ë§ˆìš°ìŠ¤ ì…ë ¥ íŒ¨ë„ ì†ì„± ë¶ˆëŸ¬ì˜¤ê¸°
                value.InputPreset = (InputPreset)ini["Input"]["Preset"].ToInt((int)value.InputPreset, 0, 7);
                // The preset number passed above uses the range 0 to 7. The custom preset name is
                // the only GetString call in this method whose first argument is true.
                value.InputCustomPresetName = ini["Input"]["CustomName"].GetString(true, false, value.InputCustomPresetName);
                // Both the default and the stored value of the sensitivity and speed fields are
                // narrowed to float. A double such as 0.1 therefore survives a save and reload
                // only to float precision, about 0.100000001.
                value.InputOrbitSensitivity = ini["Input"]["OrbitSensitivity"].ToFloat((float)value.InputOrbitSensitivity);
                value.InputPanSensitivity = ini["Input"]["PanSensitivity"].ToFloat((float)value.InputPanSensitivity);
                value.InputZoomDragSensitivity = ini["Input"]["ZoomDragSensitivity"].ToFloat((float)value.InputZoomDragSensitivity);
                value.InputRollSensitivity = ini["Input"]["RollSensitivity"].ToFloat((float)value.InputRollSensitivity);
                value.InputLookSensitivity = ini["Input"]["LookSensitivity"].ToFloat((float)value.InputLookSensitivity);
                value.InputWalkSpeedRatio = ini["Input"]["WalkSpeedRatio"].ToFloat((float)value.InputWalkSpeedRatio);
                value.InputWalkSpeedBoostScale = ini["Input"]["WalkSpeedBoostScale"].ToFloat((float)value.InputWalkSpeedBoostScale);
                value.InputFlySpeedRatio = ini["Input"]["FlySpeedRatio"].ToFloat((float)value.InputFlySpeedRatio);
                value.InputFlySpeedBoostScale = ini["Input"]["FlySpeedBoostScale"].ToFloat((float)value.InputFlySpeedBoostScale);
                value.InputWheelDirectionInverted = ini["Input"]["WheelDirectionInverted"].ToBool(value.InputWheelDirectionInverted);
                // Click and long-press durations use the range 0 to 5000 milliseconds, and the
                // click tolerance (next line) uses 0 to 100 pixels.
                value.InputClickDurationMs = ini["Input"]["ClickDurationMs"].ToInt(value.InputClickDurationMs, 0, 5000);
                value.InputLongPressDurationMs = ini["Input"]["LongPressDurationMs"].ToInt(value.InputLongPressDurationMs, 0, 5000);
                value.InputClickTolerancePixels = ini["Input"]["ClickTolerancePixels"].ToInt(value.InputClickTolerancePixels, 0, 100);

                // Color ë‹¤ì´ì–¼ë¡œê·¸ ì‚¬ìš©ì ì§€ì • ìƒ‰ìƒ ë¶ˆëŸ¬ì˜¤ê¸° (ì‰¼í‘œë¡œ êµ¬ë¶„ëœ ARGB ì •ìˆ˜ ë¦¬ìŠ¤íŠ¸)
                string customColorsStr = ini["ColorDialog"]["CustomColors"].GetString(false, false, "");
                // The custom colors are a comma-separated list of signed ARGB integers. For
                // example, "-65536,abc,-16776961" yields two colors, because an entry that does
                // not parse is skipped instead of failing the load. An empty or absent value
                // leaves the existing custom colors alone.
                if (string.IsNullOrEmpty(customColorsStr) == false)
                {
                    string[] parts = customColorsStr.Split(',');
                    List<int> colors = new List<int>();
                    foreach (var p in parts)
                    {
                        int argb;
                        if (int.TryParse(p, out argb))
                        {
                            colors.Add(argb);
                        }
                    }
                    // This applies the colors to the control while the file is still being parsed,
                    // before Load calls SetSetting. It also happens when GetSavedSettingItems only
                    // reads the file. It happens only when every read above succeeded, since any
                    // earlier exception skips it.
                    control.Object3D.Color.CustomColors = colors.ToArray();
                }

                // Reached only when every read above succeeded. An exception anywhere in between
                // discards all of the values read so far.
                return value;
            }
            catch (Exception)
            {
                // Every exception is swallowed here. Callers see only null, with no detail about
                // which key or step failed.
                return null;
            }
        }

        /// <summary>
        /// íŒŒì¼ ë¶ˆëŸ¬ì˜¤ê¸° ëŒ€í™” ìƒìžë¥¼ ë¶ˆëŸ¬ì™€ ì„¤ì •ì„ Loadí•˜ëŠ” ë©”ì†Œë“œ
        /// </summary>
        /// <returns>ì„¤ì • Load ì„±ê³µ ì—¬ë¶€</returns>
        public bool LoadDialog()
        {
            // Only files matching *.ini are listed in the dialog.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Ini File (*.ini)|*.ini";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Load sets LastOperationResult for this attempt. Export then saves the control's
                // current settings to the default UserSetting.ini, whatever the load outcome, and
                // overwrites LastOperationResult with its own result. After a successful load,
                // this makes the imported settings the ones the parameterless Load will find the
                // next time.
                var result = Load(openFileDialog.FileName);
                Export();
                // The message box reflects only the load result. The outcome of the export that
                // follows is not shown.
                if (result)
                {
                    // The message texts come from LanguageManager under the keys M00036 and
                    // M00037, each given a Korean literal as its second argument. The caption and
                    // buttons are fixed.
                    MessageBox.Show(LanguageManager.GetString("M00036", "완료하였습니다."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return result;
                }
                MessageBox.Show(LanguageManager.GetString("M00037", "실패하였습니다."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }

            // Cancelling returns false without loading, exporting, or changing
            // LastOperationResult.
            return false;
        }

        /// <summary>
        /// ì„¤ì •ì„ Exportí•˜ëŠ” ë©”ì†Œë“œ
        /// </summary>
        /// <returns>ì„¤ì • Export ì„±ê³µ ì—¬ë¶€</returns>
        public bool Export()
        {
            // This is the same folder as the parameterless Load. Here it is created so that the
            // save can succeed on a first run. As in Load, the creation is outside any try, so an
            // error here propagates.
            string folderPath = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\JALRIREL\\GalviTec.NET";
            if (System.IO.Directory.Exists(folderPath) == false)
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            string path = $"{folderPath}\\UserSetting.ini";
            // The full path is always the fixed file name inside that folder, so each call
            // overwrites the previous default file.
            return Export(path);
        }

        /// <summary>
        /// ì„¤ì •ì„ Exportí•˜ëŠ” ë©”ì†Œë“œ
        /// </summary>
        /// <param name="path">ì €ìž¥ë  ê²½ë¡œ</param>
        /// <returns>ì„¤ì • Export ì„±ê³µ ì—¬ë¶€</returns>
        public bool Export(string path)
        {
            // The current settings come from the control. This call is outside the try, so an
            // exception from it propagates instead of producing FileWriteError. The INI is built
            // in memory and written to disk only at the end.
            SettingItems settingItems = control.GetSetting();

            IniFile ini = new IniFile();
            // The keys and sections here must match GetSettingItems one for one. Booleans, ints,
            // floats and doubles are assigned directly, colors are written as ToArgb integers, and
            // enums as their integer values, so every value can be read back by the matching
            // reader.
            ini["Basic"]["EnableBody"] = settingItems.EnableBody;
            ini["Basic"]["EnableFace"] = settingItems.EnableFace;
            ini["Basic"]["EnableNodeLock"] = settingItems.EnableNodeLock;
            ini["View"]["EnableEdge"] = settingItems.EnableEdge;
            ini["View"]["EdgeColor"] = settingItems.EdgeColor.ToArgb();
            ini["View"]["EnableShadow"] = settingItems.EnableShadow;
            ini["View"]["EnableSsao"] = settingItems.EnableSsao;
            ini["View"]["Projection"] = settingItems.Projection;
            ini["View"]["CameraMode"] = settingItems.CameraMode;

            // The camera bound box is written as six separate floats, matching the six reads on
            // the load side.
            ini["Camera"]["EnableInitialCamera"] = settingItems.EnableInitialCamera;
            ini["Camera"]["InitialCameraBoundBoxMinX"] = settingItems.InitialCameraBoundBoxMinX;
            ini["Camera"]["InitialCameraBoundBoxMinY"] = settingItems.InitialCameraBoundBoxMinY;
            ini["Camera"]["InitialCameraBoundBoxMinZ"] = settingItems.InitialCameraBoundBoxMinZ;
            ini["Camera"]["InitialCameraBoundBoxMaxX"] = settingItems.InitialCameraBoundBoxMaxX;
            ini["Camera"]["InitialCameraBoundBoxMaxY"] = settingItems.InitialCameraBoundBoxMaxY;
            ini["Camera"]["InitialCameraBoundBoxMaxZ"] = settingItems.InitialCameraBoundBoxMaxZ;

            // Colors in the Select section are written as signed ARGB integers; opaque red, for
            // example, becomes -65536.
            ini["Select"]["SelectionColor"] = settingItems.SelectionColor.ToArgb();
            ini["Select"]["SelectionBoxFillColor"] = settingItems.SelectionBoxFillColor.ToArgb();
            ini["Select"]["SelectionBoxStrokeColor"] = settingItems.SelectionBoxStrokeColor.ToArgb();
            ini["Select"]["EnableSelectionOutline"] = settingItems.EnableSelectionOutline;
            ini["Select"]["SelectionOutlineColor"] = settingItems.SelectionOutlineColor.ToArgb();
            ini["Select"]["OverrideColorModeSelectionColor"] = settingItems.OverrideColorModeSelectionColor;
            ini["Select"]["SelectionObject3DType"] = settingItems.SelectionObject3DType;
            ini["Select"]["EnableBoxSelectionFrontObjectOnly"] = settingItems.EnableBoxSelectionFrontObjectOnly;

            // Background mode and color count are written as ushort, the same width
            // GetSettingItems casts through on the way back.
            ini["Background"]["BackgroundMode"] = (ushort)settingItems.BackgroundMode;
            ini["Background"]["BackgroundColorCount"] = (ushort)settingItems.BackgroundColorCount;
            ini["Background"]["BackgroundColor1"] = settingItems.BackgroundColor1.ToArgb();
            ini["Background"]["BackgroundColor2"] = settingItems.BackgroundColor2.ToArgb();
            ini["Background"]["BackgroundColor3"] = settingItems.BackgroundColor3.ToArgb();
            ini["Background"]["GradientPosition1"] = settingItems.GradientPosition1;
            ini["Background"]["GradientPosition2"] = settingItems.GradientPosition2;
            ini["Background"]["GradientPosition3"] = settingItems.GradientPosition3;
            ini["Background"]["GradientVectorX"] = settingItems.GradientVectorX;
            ini["Background"]["GradientVectorY"] = settingItems.GradientVectorY;

            ini["Snap"]["SnapPlaneSize"] = settingItems.SnapPlaneSize;
            ini["Snap"]["SnapPointSize"] = settingItems.SnapPointSize;
            ini["Snap"]["SnapCylinderAxisSize"] = settingItems.SnapCylinderAxisSize;
            ini["Snap"]["SnapColor"] = settingItems.SnapColor.ToArgb();
            ini["Snap"]["SnapHighlightColor"] = settingItems.SnapHighlightColor.ToArgb();

            // The SelectionBox text size and stroke pattern are enums written as int. The
            // thickness is written as a float.
            ini["SelectionBox"]["SelectionBoxDefaultFillColor"] = settingItems.SelectionBoxDefaultFillColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxDefaultStrokeColor"] = settingItems.SelectionBoxDefaultStrokeColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxHighlightedFillColor"] = settingItems.SelectionBoxHighlightedFillColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxHighlightedStrokeColor"] = settingItems.SelectionBoxHighlightedStrokeColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxSelectedFillColor"] = settingItems.SelectionBoxSelectedFillColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxSelectedStrokeColor"] = settingItems.SelectionBoxSelectedStrokeColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxTextColor"] = settingItems.SelectionBoxTextColor.ToArgb();
            ini["SelectionBox"]["SelectionBoxTextSize"] = (int)settingItems.SelectionBoxTextSize;
            ini["SelectionBox"]["SelectionBoxStrokePattern"] = (int)settingItems.SelectionBoxStrokePattern;
            ini["SelectionBox"]["SelectionBoxStrokeThickness"] = settingItems.SelectionBoxStrokeThickness;

            ini["Zone"]["ZoneFaceColor"] = settingItems.ZoneFaceColor.ToArgb();
            ini["Zone"]["ZoneFaceOpacity"] = settingItems.ZoneFaceOpacity;
            ini["Zone"]["ZoneLineColor"] = settingItems.ZoneLineColor.ToArgb();

            // The Observer doubles are written without narrowing, so they keep full precision
            // across a save and load.
            ini["Observer"]["ObserverShowFigure"] = settingItems.ObserverShowFigure;
            ini["Observer"]["ObserverFigureColor"] = settingItems.ObserverFigureColor.ToArgb();
            ini["Observer"]["ObserverRingColor"] = settingItems.ObserverRingColor.ToArgb();
            ini["Observer"]["ObserverNoseColor"] = settingItems.ObserverNoseColor.ToArgb();
            ini["Observer"]["ObserverFigureSizeMm"] = settingItems.ObserverFigureSizeMm;
            ini["Observer"]["ObserverVisibleColor"] = settingItems.ObserverVisibleColor.ToArgb();
            ini["Observer"]["ObserverHiddenColor"] = settingItems.ObserverHiddenColor.ToArgb();
            ini["Observer"]["ObserverAngularStepDeg"] = settingItems.ObserverAngularStepDeg;
            ini["Observer"]["ObserverMaxDistanceMm"] = settingItems.ObserverMaxDistanceMm;
            ini["Observer"]["ObserverEyeHeightMm"] = settingItems.ObserverEyeHeightMm;

            ini["View"]["EnableAnimation"] = settingItems.EnableAnimation;
            ini["View"]["EnableAutoFit"] = settingItems.EnableAutoFit;
            ini["View"]["ViewToolbarEnable"] = settingItems.ViewToolbarEnable;
            ini["View"]["CommandMessageTextColor"] = settingItems.CommandMessageTextColor.ToArgb();
            // FOV goes to the Control section, not View, to match the section the read side uses.
            ini["Control"]["FOV"] = settingItems.FOV;
            ini["View"]["EnableEnvironmentMap"] = settingItems.EnableEnvironmentMap;

            ini["Lighting"]["LightDirectionX"] = settingItems.LightDirectionX;
            ini["Lighting"]["LightDirectionY"] = settingItems.LightDirectionY;
            ini["Lighting"]["LightDirectionZ"] = settingItems.LightDirectionZ;
            ini["Lighting"]["AmbientColor"] = settingItems.AmbientColor.ToArgb();
            ini["Lighting"]["LightColor"] = settingItems.LightColor.ToArgb();
            ini["Lighting"]["Shininess"] = settingItems.Shininess;
            ini["Lighting"]["SpecularIntensity"] = settingItems.SpecularIntensity;

            ini["View"]["RenderScale"] = settingItems.RenderScale;

            // ê²°ì†ìœ¼ë¡œ ì¸í•œ ê³µë°± í‘œì¶œ ì‹œ ì‚¬ìš©í•  í°íŠ¸ íŒ¨ë°€ë¦¬
            if (settingItems.FallbackFontFamilies != null)
            {
                // The fonts are joined without spaces, so the list A, B becomes "A,B". A null list
                // writes no key at all. Because the file is replaced on save, the next load then
                // finds no value and keeps its current fonts.
                ini["View"]["FallbackFontFamilies"] = string.Join(",", settingItems.FallbackFontFamilies);
            }

            // Viewcube ê´€ë ¨ ì„¤ì • ì €ìž¥
            ini["ViewCube"]["ViewCubeFillColor"] = settingItems.ViewCubeFillColor.ToArgb();
            ini["ViewCube"]["ViewCubeStrokeColor"] = settingItems.ViewCubeStrokeColor.ToArgb();
            ini["ViewCube"]["ViewCubeHighlightedFillColor"] = settingItems.ViewCubeHighlightedFillColor.ToArgb();
            ini["ViewCube"]["ViewCubeHighlightedStrokeColor"] = settingItems.ViewCubeHighlightedStrokeColor.ToArgb();
            ini["ViewCube"]["ViewCubeTextColor"] = settingItems.ViewCubeTextColor.ToArgb();
            ini["ViewCube"]["ViewCubeTextSize"] = (int)settingItems.ViewCubeTextSize;
            ini["ViewCube"]["ViewCubeEnable"] = settingItems.ViewCubeEnable;

            ini["View"]["ZoomRatio"] = settingItems.ZoomRatio;

            // Each toolbar writes visibility, position, location as "X,Y" with no space, row and
            // order. Animation and Simulation write only the first three. No PrePosition values
            // are written.
            ini["Toolbar"]["ToolbarHome"] = settingItems.ToolbarHome;
            ini["Toolbar"]["ToolbarHomePosition"] = settingItems.ToolbarHomePosition;
            // A location of (3, 200) is stored as the text "3,200", which both the int.Parse and
            // the TryParse readers accept.
            ini["Toolbar"]["ToolbarHomeLocation"] = $"{settingItems.ToolbarHomeLocation.X},{settingItems.ToolbarHomeLocation.Y}";
            ini["Toolbar"]["ToolbarHomeRow"] = settingItems.ToolbarHomeRow;
            ini["Toolbar"]["ToolbarHomeOrder"] = settingItems.ToolbarHomeOrder;

            ini["Toolbar"]["ToolbarSnapShot"] = settingItems.ToolbarSnapShot;
            ini["Toolbar"]["ToolbarSnapShotPosition"] = settingItems.ToolbarSnapShotPosition;
            ini["Toolbar"]["ToolbarSnapShotLocation"] = $"{settingItems.ToolbarSnapShotLocation.X},{settingItems.ToolbarSnapShotLocation.Y}";
            ini["Toolbar"]["ToolbarSnapShotRow"] = settingItems.ToolbarSnapShotRow;
            ini["Toolbar"]["ToolbarSnapShotOrder"] = settingItems.ToolbarSnapShotOrder;

            ini["Toolbar"]["ToolbarNote"] = settingItems.ToolbarNote;
            ini["Toolbar"]["ToolbarNotePosition"] = settingItems.ToolbarNotePosition;
            ini["Toolbar"]["ToolbarNoteLocation"] = $"{settingItems.ToolbarNoteLocation.X},{settingItems.ToolbarNoteLocation.Y}";
            ini["Toolbar"]["ToolbarNoteRow"] = settingItems.ToolbarNoteRow;
            ini["Toolbar"]["ToolbarNoteOrder"] = settingItems.ToolbarNoteOrder;

            ini["Toolbar"]["ToolbarMeasure"] = settingItems.ToolbarMeasure;
            ini["Toolbar"]["ToolbarMeasurePosition"] = settingItems.ToolbarMeasurePosition;
            ini["Toolbar"]["ToolbarMeasureLocation"] = $"{settingItems.ToolbarMeasureLocation.X},{settingItems.ToolbarMeasureLocation.Y}";
            ini["Toolbar"]["ToolbarMeasureRow"] = settingItems.ToolbarMeasureRow;
            ini["Toolbar"]["ToolbarMeasureOrder"] = settingItems.ToolbarMeasureOrder;

            ini["Toolbar"]["ToolbarSection"] = settingItems.ToolbarSection;
            ini["Toolbar"]["ToolbarSectionPosition"] = settingItems.ToolbarSectionPosition;
            ini["Toolbar"]["ToolbarSectionLocation"] = $"{settingItems.ToolbarSectionLocation.X},{settingItems.ToolbarSectionLocation.Y}";
            ini["Toolbar"]["ToolbarSectionRow"] = settingItems.ToolbarSectionRow;
            ini["Toolbar"]["ToolbarSectionOrder"] = settingItems.ToolbarSectionOrder;

            ini["Toolbar"]["ToolbarAnimation"] = settingItems.ToolbarAnimation;
            ini["Toolbar"]["ToolbarAnimationPosition"] = settingItems.ToolbarAnimationPosition;
            ini["Toolbar"]["ToolbarAnimationLocation"] = $"{settingItems.ToolbarAnimationLocation.X},{settingItems.ToolbarAnimationLocation.Y}";

            ini["Toolbar"]["ToolbarPrimitive"] = settingItems.ToolbarPrimitive;
            ini["Toolbar"]["ToolbarPrimitivePosition"] = settingItems.ToolbarPrimitivePosition;
            ini["Toolbar"]["ToolbarPrimitiveLocation"] = $"{settingItems.ToolbarPrimitiveLocation.X},{settingItems.ToolbarPrimitiveLocation.Y}";
            ini["Toolbar"]["ToolbarPrimitiveRow"] = settingItems.ToolbarPrimitiveRow;
            ini["Toolbar"]["ToolbarPrimitiveOrder"] = settingItems.ToolbarPrimitiveOrder;

            ini["Toolbar"]["ToolbarDecal"] = settingItems.ToolbarDecal;
            ini["Toolbar"]["ToolbarDecalPosition"] = settingItems.ToolbarDecalPosition;
            ini["Toolbar"]["ToolbarDecalLocation"] = $"{settingItems.ToolbarDecalLocation.X},{settingItems.ToolbarDecalLocation.Y}";
            ini["Toolbar"]["ToolbarDecalRow"] = settingItems.ToolbarDecalRow;
            ini["Toolbar"]["ToolbarDecalOrder"] = settingItems.ToolbarDecalOrder;

            ini["Toolbar"]["ToolbarSimulation"] = settingItems.ToolbarSimulation;
            ini["Toolbar"]["ToolbarSimulationPosition"] = settingItems.ToolbarSimulationPosition;
            ini["Toolbar"]["ToolbarSimulationLocation"] = $"{settingItems.ToolbarSimulationLocation.X},{settingItems.ToolbarSimulationLocation.Y}";

            ini["Toolbar"]["ToolbarSelectionBox"] = settingItems.ToolbarSelectionBox;
            ini["Toolbar"]["ToolbarSelectionBoxPosition"] = settingItems.ToolbarSelectionBoxPosition;
            ini["Toolbar"]["ToolbarSelectionBoxLocation"] = $"{settingItems.ToolbarSelectionBoxLocation.X},{settingItems.ToolbarSelectionBoxLocation.Y}";
            ini["Toolbar"]["ToolbarSelectionBoxRow"] = settingItems.ToolbarSelectionBoxRow;
            ini["Toolbar"]["ToolbarSelectionBoxOrder"] = settingItems.ToolbarSelectionBoxOrder;

            ini["Toolbar"]["ToolbarZone"] = settingItems.ToolbarZone;
            ini["Toolbar"]["ToolbarZonePosition"] = settingItems.ToolbarZonePosition;
            ini["Toolbar"]["ToolbarZoneLocation"] = $"{settingItems.ToolbarZoneLocation.X},{settingItems.ToolbarZoneLocation.Y}";
            ini["Toolbar"]["ToolbarZoneRow"] = settingItems.ToolbarZoneRow;
            ini["Toolbar"]["ToolbarZoneOrder"] = settingItems.ToolbarZoneOrder;

            ini["Toolbar"]["ToolbarEffect"] = settingItems.ToolbarEffect;
            ini["Toolbar"]["ToolbarEffectPosition"] = settingItems.ToolbarEffectPosition;
            ini["Toolbar"]["ToolbarEffectLocation"] = $"{settingItems.ToolbarEffectLocation.X},{settingItems.ToolbarEffectLocation.Y}";
            ini["Toolbar"]["ToolbarEffectRow"] = settingItems.ToolbarEffectRow;
            ini["Toolbar"]["ToolbarEffectOrder"] = settingItems.ToolbarEffectOrder;

            ini["Toolbar"]["ToolbarObserver"] = settingItems.ToolbarObserver;
            ini["Toolbar"]["ToolbarObserverPosition"] = settingItems.ToolbarObserverPosition;
            ini["Toolbar"]["ToolbarObserverLocation"] = $"{settingItems.ToolbarObserverLocation.X},{settingItems.ToolbarObserverLocation.Y}";
            ini["Toolbar"]["ToolbarObserverRow"] = settingItems.ToolbarObserverRow;
            ini["Toolbar"]["ToolbarObserverOrder"] = settingItems.ToolbarObserverOrder;

            ini["Ribbon"]["RibbonMode"] = settingItems.RibbonMode;
            ini["Ribbon"]["RibbonTheme"] = settingItems.RibbonTheme;
            ini["Ribbon"]["RibbonMinimized"] = settingItems.RibbonMinimized;
            // A null QuickAccessItems value is stored as an empty string, so the key is always
            // present in the file.
            ini["Ribbon"]["QuickAccessItems"] = settingItems.RibbonQuickAccessItems ?? string.Empty;

            ini["Frame"]["FrameXYPlane"] = settingItems.FrameIsXYPlaneEnabled;
            ini["Frame"]["FrameYZPlane"] = settingItems.FrameIsYZPlaneEnabled;
            ini["Frame"]["FrameZXPlane"] = settingItems.FrameIsZXPlaneEnabled;
            ini["Frame"]["FrameXLine"] = settingItems.FrameIsXFrameLineEnabled;
            ini["Frame"]["FrameYLine"] = settingItems.FrameIsYFrameLineEnabled;
            ini["Frame"]["FrameZLine"] = settingItems.FrameIsZFrameLineEnabled;

            // The label types are written under the PrefixType key names that the read side
            // expects.
            ini["Frame"]["FrameXPrefixType"] = settingItems.FrameXFrameLineLabelType;
            ini["Frame"]["FrameYPrefixType"] = settingItems.FrameYFrameLineLabelType;
            ini["Frame"]["FrameZPrefixType"] = settingItems.FrameZFrameLineLabelType;

            ini["Frame"]["FrameLineColor"] = settingItems.FrameLineStrokeColor.ToArgb();
            ini["Frame"]["FramePlaneColor"] = settingItems.FramePlaneStrokeColor.ToArgb();
            ini["Frame"]["FrameLabelColor"] = settingItems.FrameLineLabelTextColor.ToArgb();
            ini["Frame"]["FrameLineThickness"] = settingItems.FrameLineStrokeThickness;
            ini["Frame"]["FramePlaneThickness"] = settingItems.FramePlaneStrokeThickness;
            ini["Frame"]["FramePlaneStrokePattern"] = settingItems.FramePlaneStrokePattern;
            ini["Frame"]["FrameGridLineStrokePattern"] = settingItems.FrameLineStrokePattern;

            ini["DevTools"]["IsDebugInfoEnabled"] = settingItems.IsDebugInfoEnabled;
            // The DevTools keys keep the PermanentCachesSize, TemporaryCachesSize and
            // IsAutomaticRenderingLimitEnable spellings used by the read side.
            ini["DevTools"]["PermanentCachesSize"] = settingItems.PermanentCacheSize;
            ini["DevTools"]["TemporaryCachesSize"] = settingItems.TemporaryCacheSize;
            ini["DevTools"]["RenderingLimitInControl"] = settingItems.RenderingLimitInControl;
            ini["DevTools"]["RenderingLimitPerStep"] = settingItems.RenderingLimitPerStep;
            ini["DevTools"]["IsAutomaticRenderingLimitEnable"] = settingItems.IsAutomaticRenderingLimitEnabled;

            ini["Note"]["NoteBoxFillColor"] = settingItems.NoteBoxFillColor.ToArgb();
            ini["Note"]["NoteBoxStrokeColor"] = settingItems.NoteBoxStrokeColor.ToArgb();
            ini["Note"]["NoteHighlightedBoxFillColor"] = settingItems.NoteHighlightedBoxFillColor.ToArgb();
            ini["Note"]["NoteHighlightedBoxStrokeColor"] = settingItems.NoteHighlightedBoxStrokeColor.ToArgb();
            ini["Note"]["NoteSelectedBoxStrokeColor"] = settingItems.NoteSelectedBoxStrokeColor.ToArgb();
            ini["Note"]["NoteTextColor"] = settingItems.NoteTextColor.ToArgb();
            ini["Note"]["NoteTextHorizontalAlignment"] = settingItems.NoteTextHorizontalAlignment;
            // The text sizes are written as the integer value of the enum, matching the
            // TextSizeType cast on load.
            ini["Note"]["NoteTextSize"] = (int)settingItems.NoteTextSize;
            ini["Note"]["NoteLineColor"] = settingItems.NoteLineStrokeColor.ToArgb();
            ini["Note"]["NoteLineStrokePattern"] = settingItems.NoteLineStrokePattern;
            ini["Note"]["NoteLineThickness"] = settingItems.NoteLineStrokeThickness;
            ini["Note"]["NoteArrowColor"] = settingItems.NoteArrowColor.ToArgb();
            ini["Note"]["NoteArrowHeadSize"] = settingItems.NoteArrowHeadSize;
            ini["Note"]["SymbolFillColor"] = settingItems.SymbolFillColor.ToArgb();
            ini["Note"]["SymbolStrokeColor"] = settingItems.SymbolStrokeColor.ToArgb();
            ini["Note"]["SymbolSize"] = settingItems.SymbolSize;
            ini["Note"]["SymbolTextColor"] = settingItems.SymbolTextColor.ToArgb();
            ini["Note"]["SymbolTextSize"] = (int)settingItems.SymbolTextSize;

            ini["Measure"]["MeasureBoxFillColor"] = settingItems.MeasureBoxFillColor.ToArgb();
            ini["Measure"]["MeasureBoxStrokeColor"] = settingItems.MeasureBoxStrokeColor.ToArgb();
            ini["Measure"]["MeasureHighlightedBoxFillColor"] = settingItems.MeasureHighlightedBoxFillColor.ToArgb();
            ini["Measure"]["MeasureHighlightedBoxStrokeColor"] = settingItems.MeasureHighlightedBoxStrokeColor.ToArgb();
            ini["Measure"]["MeasureSelectedBoxStrokeColor"] = settingItems.MeasureSelectedBoxStrokeColor.ToArgb();
            ini["Measure"]["MeasureTextColor"] = settingItems.MeasureTextColor.ToArgb();
            ini["Measure"]["MeasureTextHorizontalAlignment"] = settingItems.MeasureTextHorizontalAlignment;
            ini["Measure"]["MeasureTextSize"] = (int)settingItems.MeasureTextSize;
            ini["Measure"]["MeasureLineColor"] = settingItems.MeasureLineStrokeColor.ToArgb();
            ini["Measure"]["MeasureLineStrokePattern"] = settingItems.MeasureLineStrokePattern;
            ini["Measure"]["MeasureLineThickness"] = settingItems.MeasureLineStrokeThickness;
            ini["Measure"]["MeasureArrowColor"] = settingItems.MeasureArrowColor.ToArgb();
            ini["Measure"]["MeasureArrowHeadSize"] = settingItems.MeasureArrowHeadSize;
            ini["Measure"]["AreaUnit"] = (int)settingItems.AreaUnit;
            ini["Measure"]["DecimalPlace"] = settingItems.DecimalPlace;
            ini["Measure"]["IsAxisDistanceEnabled"] = settingItems.IsAxisDistanceEnabled;
            ini["Measure"]["IsGridCoordinateEnabled"] = settingItems.IsGridCoordinateEnabled;
            ini["Measure"]["IsTypeEnabled"] = settingItems.IsTypeEnabled;
            ini["Measure"]["IsUnitEnabled"] = settingItems.IsUnitEnabled;
            ini["Measure"]["LengthUnit"] = (int)settingItems.LengthUnit;
            ini["Measure"]["AuxiliaryLineType"] = (int)settingItems.AuxiliaryLineType;
            ini["Measure"]["IsXYZAxisDistanceDecomposed"] = settingItems.IsXYZAxisDistanceDecomposed;
            ini["Measure"]["MeasureSnapPlaneSize"] = settingItems.MeasureSnapPlaneSize;
            ini["Measure"]["MeasureSnapPointSize"] = settingItems.MeasureSnapPointSize;
            ini["Measure"]["MeasureSnapCylinderAxisSize"] = settingItems.MeasureSnapCylinderAxisSize;

            ini["Section"]["SectionBoundaryStrokeColor"] = settingItems.SectionBoundaryStrokeColor.ToArgb();
            // The section stroke pattern and the display and cap color modes are written as int,
            // matching the casts on the read side.
            ini["Section"]["SectionBoundaryStrokePattern"] = (int)settingItems.SectionBoundaryStrokePattern;
            ini["Section"]["SectionBoundaryStrokeThickness"] = settingItems.SectionBoundaryStrokeThickness;
            ini["Section"]["SectionDisabledBoundaryStrokeColor"] = settingItems.SectionDisabledBoundaryStrokeColor.ToArgb();
            ini["Section"]["SectionDisabledFaceFillColor"] = settingItems.SectionDisabledFaceFillColor.ToArgb();
            ini["Section"]["SectionFaceFillColor"] = settingItems.SectionFaceFillColor.ToArgb();
            ini["Section"]["SectionHighlightedBoundaryStrokeColor"] = settingItems.SectionHighlightedBoundaryStrokeColor.ToArgb();
            ini["Section"]["SectionIsBoxSectionManipulatorEnabled"] = settingItems.SectionIsBoxSectionManipulatorEnabled;
            ini["Section"]["SectionManipulatorDisplayMode"] = (int)settingItems.SectionManipulatorDisplayMode;
            ini["Section"]["SectionSelectedBoundaryStrokeColor"] = settingItems.SectionSelectedBoundaryStrokeColor.ToArgb();
            ini["Section"]["SectionIsCapFillEnabled"] = settingItems.SectionIsCapFillEnabled;
            ini["Section"]["SectionIsCapStrokeEnabled"] = settingItems.SectionIsCapStrokeEnabled;
            ini["Section"]["SectionCapFillColorMode"] = (int)settingItems.SectionCapFillColorMode;
            ini["Section"]["SectionCapFillColor"] = settingItems.SectionCapFillColor.ToArgb();
            ini["Section"]["SectionCapStrokeColorMode"] = (int)settingItems.SectionCapStrokeColorMode;
            ini["Section"]["SectionCapStrokeColor"] = settingItems.SectionCapStrokeColor.ToArgb();
            ini["Section"]["SectionCapStrokeThickness"] = settingItems.SectionCapStrokeThickness;

            ini["Decal"]["DecalHighlightedBoxFillColor"] = settingItems.DecalHighlightedBoxFillColor.ToArgb();
            ini["Decal"]["DecalHighlightedBoxStrokeColor"] = settingItems.DecalHighlightedBoxStrokeColor.ToArgb();
            ini["Decal"]["DecalSelectedBoxStrokeColor"] = settingItems.DecalSelectedBoxStrokeColor.ToArgb();
            ini["Decal"]["DecalRotationAngleStep"] = settingItems.DecalRotationAngleStep;

            ini["PreSelect"]["PreSelectEnable"] = settingItems.PreSelectEnable;
            ini["PreSelect"]["PreSelectOutlineColor"] = settingItems.PreSelectOutlineColor.ToArgb();
            ini["PreSelect"]["PreSelectDelay"] = settingItems.PreSelectDelay;
            ini["PreSelect"]["PreSelectLimit"] = settingItems.PreSelectLimit;
            ini["PreSelect"]["PreSelectAutoScrollEnabled"] = settingItems.PreSelectAutoScrollEnabled;
            ini["PreSelect"]["PreSelectNodeNameVisible"] = settingItems.PreSelectNodeNameVisible;
            ini["PreSelect"]["PreSelectNodeNameTarget"] = settingItems.PreSelectNodeNameTarget;
            ini["ModelTree"]["SelectionAutoExpandEnabled"] = settingItems.ModelTreeSelectionAutoExpandEnabled;
            ini["ModelTree"]["SelectionAutoScrollEnabled"] = settingItems.ModelTreeSelectionAutoScrollEnabled;

            ini["TransformManipulator"]["NormalTranslationStep"] = settingItems.TransformManipulatorNormalTranslationStep;
            ini["TransformManipulator"]["FineTranslationStep"] = settingItems.TransformManipulatorFineTranslationStep;
            ini["TransformManipulator"]["NormalRotationStepDegree"] = settingItems.TransformManipulatorNormalRotationStepDegree;
            ini["TransformManipulator"]["FineRotationStepDegree"] = settingItems.TransformManipulatorFineRotationStepDegree;

            ini["Interference"]["InterferenceInfoFillColor"] = settingItems.InterferenceInfoFillColor.ToArgb();
            ini["Interference"]["InterferenceInfoStrokeColor"] = settingItems.InterferenceInfoStrokeColor.ToArgb();
            ini["Interference"]["InterferenceInfoStrokeThickness"] = settingItems.InterferenceInfoStrokeThickness;
            ini["Interference"]["InterferenceSymbolStrokeColor"] = settingItems.InterferenceSymbolStrokeColor.ToArgb();
            ini["Interference"]["InterferenceSymbolStrokeThickness"] = settingItems.InterferenceSymbolStrokeThickness;

            // Face labels are written as they are. A label containing characters that IniFile
            // treats specially depends on how IniFile stores and reads them.
            ini["ViewCube"]["ViewCubeTopFaceString"] = settingItems.ViewCubeTopFaceString;
            ini["ViewCube"]["ViewCubeBottomFaceString"] = settingItems.ViewCubeBottomFaceString;
            ini["ViewCube"]["ViewCubeLeftFaceString"] = settingItems.ViewCubeLeftFaceString;
            ini["ViewCube"]["ViewCubeRightFaceString"] = settingItems.ViewCubeRightFaceString;
            ini["ViewCube"]["ViewCubeFrontFaceString"] = settingItems.ViewCubeFrontFaceString;
            ini["ViewCube"]["ViewCubeBackFaceString"] = settingItems.ViewCubeBackFaceString;

            ini["ZoomBox"]["ZoomBoxFillColor"] = settingItems.ZoomBoxFillColor.ToArgb();
            ini["ZoomBox"]["ZoomBoxStrokeColor"] = settingItems.ZoomBoxStrokeColor.ToArgb();
            ini["ZoomBox"]["ZoomBoxStrokePattern"] = (int)settingItems.ZoomBoxStrokePattern;
            ini["ZoomBox"]["ZoomBoxStrokeThickness"] = settingItems.ZoomBoxStrokeThickness;

            // Window íŒ¨ë„ ì„¤ì • ì €ìž¥
            ini["Window"]["ModelTreePanelVisible"] = settingItems.ModelTreePanelVisible;
            // The Window values are written unclamped. The ranges, the 0..1 clamp and the width
            // rule apply only when the file is read back.
            ini["Window"]["ModelTreePanelPosition"] = settingItems.ModelTreePanelPosition;
            ini["Window"]["ModelTreePanelWidth"] = settingItems.ModelTreePanelWidth;
            ini["Window"]["AttributePanelVisible"] = settingItems.AttributePanelVisible;
            ini["Window"]["AttributePanelPosition"] = settingItems.AttributePanelPosition;
            ini["Window"]["AttributePanelWidth"] = settingItems.AttributePanelWidth;
            ini["Window"]["PanelSplitDirection"] = settingItems.PanelSplitDirection;
            ini["Window"]["ModelingControlVisible"] = settingItems.ModelingControlVisible;
            ini["Window"]["ModelingControlSize"] = settingItems.ModelingControlSize;
            ini["Window"]["ModelingControlPosition"] = settingItems.ModelingControlPosition;
            ini["Window"]["ModelingControlColor"] = settingItems.ModelingControlColor;
            ini["Window"]["ModelingControlOrientation"] = settingItems.ModelingControlOrientation;
            ini["Window"]["ModelingControlBackground"] = settingItems.ModelingControlBackground;
            ini["Window"]["ModelingControlBackgroundColor"] = settingItems.ModelingControlBackgroundColor;
            ini["Window"]["ModelingControlFreeX"] = settingItems.ModelingControlFreeX;
            ini["Window"]["ModelingControlFreeY"] = settingItems.ModelingControlFreeY;

            // [Phase 2-3] ë§ˆìš°ìŠ¤ ìž…ë ¥ íŒ¨ë„ ì†ì„± ì €ìž¥
            ini["Input"]["Preset"]                   = (int)settingItems.InputPreset;
            // A null custom name is stored as an empty string, and the numeric fields below are
            // narrowed to float to match how they are read back.
            ini["Input"]["CustomName"]               = settingItems.InputCustomPresetName ?? string.Empty;
            ini["Input"]["OrbitSensitivity"]         = (float)settingItems.InputOrbitSensitivity;
            ini["Input"]["PanSensitivity"]           = (float)settingItems.InputPanSensitivity;
            ini["Input"]["ZoomDragSensitivity"]      = (float)settingItems.InputZoomDragSensitivity;
            ini["Input"]["RollSensitivity"]          = (float)settingItems.InputRollSensitivity;
            ini["Input"]["LookSensitivity"]          = (float)settingItems.InputLookSensitivity;
            ini["Input"]["WalkSpeedRatio"]           = (float)settingItems.InputWalkSpeedRatio;
            ini["Input"]["WalkSpeedBoostScale"]      = (float)settingItems.InputWalkSpeedBoostScale;
            ini["Input"]["FlySpeedRatio"]            = (float)settingItems.InputFlySpeedRatio;
            ini["Input"]["FlySpeedBoostScale"]       = (float)settingItems.InputFlySpeedBoostScale;
            ini["Input"]["WheelDirectionInverted"]   = settingItems.InputWheelDirectionInverted;
            // The durations and the click tolerance are written without clamping. Their ranges are
            // applied only on load.
            ini["Input"]["ClickDurationMs"]          = settingItems.InputClickDurationMs;
            ini["Input"]["LongPressDurationMs"]      = settingItems.InputLongPressDurationMs;
            ini["Input"]["ClickTolerancePixels"]     = settingItems.InputClickTolerancePixels;

            // Color ë‹¤ì´ì–¼ë¡œê·¸ ì‚¬ìš©ìž ì§€ì • ìƒ‰ìƒ ì €ìž¥ (ì‰¼í‘œë¡œ êµ¬ë¶„)
            if (control.Object3D.Color.CustomColors != null)
            {
                // The custom colors are joined as signed ARGB integers; for example, an array of
                // -65536 and -16776961 becomes "-65536,-16776961". A null array writes no key.
                ini["ColorDialog"]["CustomColors"] = string.Join(",", control.Object3D.Color.CustomColors);
            }

            // FileMode.Create replaces any existing file, so keys not written above are gone
            // afterwards. A failed save returns false with FileWriteError.
            try
            {
                ini.Save(path, System.IO.FileMode.Create);
            }
            catch (Exception)
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            // Success is recorded only after the whole file was saved. Any exception raised before
            // the save propagates without setting a result.
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// íŒŒì¼ ì„¤ì • ì €ìž¥ ëŒ€í™” ìƒìžë¥¼ ë¶ˆëŸ¬ì™€ ì„¤ì •ì„ ì €ìž¥í•˜ëŠ” ë©”ì†Œë“œ
        /// </summary>
        /// <returns>ì„¤ì • Export ì„±ê³µ ì—¬ë¶€</returns>
        public bool ExportDialog()
        {
            // The save dialog proposes UserSetting.ini and lists only *.ini files.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Ini File (*.ini)|*.ini";
            saveFileDialog.FileName = "UserSetting.ini";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Unlike LoadDialog, the export here goes only to the chosen path, and the default
                // settings file is not touched.
                var result = Export(saveFileDialog.FileName);
                if (result)
                {
                    // The same localized message keys as in LoadDialog are used for success and
                    // failure.
                    MessageBox.Show(LanguageManager.GetString("M00036", "완료하였습니다."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return result;
                }
                MessageBox.Show(LanguageManager.GetString("M00037", "실패하였습니다."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }
            // Cancelling returns false without writing anything or changing LastOperationResult.
            return false;
        }
    }
}

/*
 * Supplies toolbar support for the control: a name-to-icon table, the text shown for a toolbar
 * item, hooking up drop-down open callbacks, and mapping a key press to a shortcut function code.
 * The icon table is built once, on first read, and then returned on every later read. Labels and
 * drop-down wiring both work from toolbar or ribbon item names. The shortcut lookup reads the
 * `Shortcuts` manager and returns `ShortcutFunctions.NONE` whenever that manager is missing,
 * disabled or has no match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl
    {
        /// <summary>
        /// Maps a toolbar item name to the vector icon drawn for it. Keys are grouped by feature
        /// prefix, such as Note, Decal, Measure, Section, Snapshot, Zone, Effect, SelectionBox,
        /// Observer and Primitive. A name that is not listed here has no entry in the table.
        /// </summary>
        private Dictionary<string, RibbonIconDraw> IconMap
        {
            get
            {
                // The table is built only when `_iconMap` is still null, so every later read
                // returns the same dictionary and the same `RibbonIconDraw` objects.
                if (_iconMap == null)
                {
                    // The collection initializer calls `Add` for each pair, so a repeated key
                    // string would throw `ArgumentException` on the first read of this property.
                    // Many keys reuse the same `VectorIcons` shape, for example `List` for every
                    // feature's list button and `Trash` for each delete-all. Each entry still gets
                    // its own `RibbonIconDraw` instance.
                    _iconMap = new Dictionary<string, RibbonIconDraw>
                    {
                        { "toolbarNoteList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarNoteSurface", new RibbonIconDraw(VectorIcons.NoteSurface) },
                        { "toolbarNote3D", new RibbonIconDraw(VectorIcons.Note3D) },
                        { "toolbarNote2D", new RibbonIconDraw(VectorIcons.Note2D) },
                        { "toolbarNoteVisibleGroup", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarNoteArrangeText", new RibbonIconDraw(VectorIcons.TextTool) },
                        { "toolbarNoteDelete", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarNoteClear", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarDecalList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarDecalText", new RibbonIconDraw(VectorIcons.TextDecal) },
                        { "toolbarDecalImage", new RibbonIconDraw(VectorIcons.ImageCapture) },
                        { "toolbarDecalArrow", new RibbonIconDraw(VectorIcons.ArrowShape) },
                        { "toolbarDecalShowAll", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarDecalHideAll", new RibbonIconDraw(VectorIcons.EyeOff) },
                        { "toolbarDecalDeleteSelected", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarDecalDeleteAll", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarMeasureList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarMeasureDynamic", new RibbonIconDraw(VectorIcons.Ruler) },
                        { "toolbarMeasurePosition", new RibbonIconDraw(VectorIcons.Ruler) },
                        { "toolbarMeasureDistance", new RibbonIconDraw(VectorIcons.Distance) },
                        { "toolbarMeasureDistanceAxis", new RibbonIconDraw(VectorIcons.Distance) },
                        { "toolbarMeasureDistanceMulti", new RibbonIconDraw(VectorIcons.Distance) },
                        { "toolbarMeasureArea", new RibbonIconDraw(VectorIcons.Area) },
                        { "toolbarMeasureAngle", new RibbonIconDraw(VectorIcons.Angle) },
                        { "toolbarMeasureShow", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarMeasureHide", new RibbonIconDraw(VectorIcons.EyeOff) },
                        { "toolbarMeasureArrangeText", new RibbonIconDraw(VectorIcons.TextTool) },
                        { "toolbarMeasureDelete", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarMeasureClear", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarSectionList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarSectionAddSection", new RibbonIconDraw(VectorIcons.PlaneSection) },
                        { "toolbarSectionAddBox", new RibbonIconDraw(VectorIcons.BoxSection) },
                        { "toolbarSectionAddInBox", new RibbonIconDraw(VectorIcons.InBox) },
                        { "toolbarSectionAddPartSection", new RibbonIconDraw(VectorIcons.PlaneSection) },
                        { "toolbarSectionAddPartBox", new RibbonIconDraw(VectorIcons.BoxSection) },
                        { "toolbarSectionDialog", new RibbonIconDraw(VectorIcons.Settings) },
                        { "toolbarSectionAlignBasic", new RibbonIconDraw(VectorIcons.Align) },
                        { "toolbarSectionShowPlane", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarSectionChangeDirection", new RibbonIconDraw(VectorIcons.Flip) },
                        { "toolbarSectionEnable", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarSectionDisable", new RibbonIconDraw(VectorIcons.EyeOff) },
                        { "toolbarSectionShow", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarSectionHide", new RibbonIconDraw(VectorIcons.EyeOff) },
                        { "toolbarSectionManipulator", new RibbonIconDraw(VectorIcons.Transform) },
                        { "toolbarSectionDeleteSelection", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarSectionDeleteAll", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarSectionCapFill", new RibbonIconDraw(VectorIcons.SectionCapFill) },
                        { "toolbarSectionCapStroke", new RibbonIconDraw(VectorIcons.SectionCapStroke) },
                        { "toolbarSnapshotList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarSnapshotCreate", new RibbonIconDraw(VectorIcons.SnapshotCamera) },
                        { "toolbarSnapshotDeleteSelected", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarSnapshotDeleteAll", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarSnapshotSketchPen", new RibbonIconDraw(VectorIcons.Pen16) },
                        { "toolbarSnapshotSketchText", new RibbonIconDraw(VectorIcons.TextTool) },
                        { "toolbarSnapshotContinueSketch", new RibbonIconDraw(VectorIcons.Repeat) },
                        { "toolbarSnapshotSketchLine", new RibbonIconDraw(VectorIcons.LineShape) },
                        { "toolbarSnapshotSketchPolyline", new RibbonIconDraw(VectorIcons.Polyline) },
                        { "toolbarSnapshotSketchFreehandCurve", new RibbonIconDraw(VectorIcons.FreeCurve) },
                        { "toolbarSnapshotSketchArrow", new RibbonIconDraw(VectorIcons.ArrowShape) },
                        { "toolbarSnapshotSketchCircle", new RibbonIconDraw(VectorIcons.CircleShape) },
                        { "toolbarSnapshotSketchEllipse", new RibbonIconDraw(VectorIcons.EllipseShape) },
                        { "toolbarSnapshotSketchRectangle", new RibbonIconDraw(VectorIcons.RectShape) },
                        { "toolbarSnapshotSketchCloud", new RibbonIconDraw(VectorIcons.Cloud) },
                        { "toolbarSnapshotSketchFixedCloud", new RibbonIconDraw(VectorIcons.Cloud) },
                        { "toolbarSnapshotSketchStyleSetting", new RibbonIconDraw(VectorIcons.Settings) },
                        { "toolbarSnapshotSketchDeleteInRegion", new RibbonIconDraw(VectorIcons.Eraser) },
                        { "toolbarSnapshotSketchDeleteSelected", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarSnapshotSketchDeleteAll", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarZoneList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarZoneSeed", new RibbonIconDraw(VectorIcons.ZoneSeed) },
                        { "toolbarZonePickFaces", new RibbonIconDraw(VectorIcons.ZonePickFace) },
                        { "toolbarZoneCreate", new RibbonIconDraw(VectorIcons.ZoneCreate) },
                        { "toolbarZoneFlip", new RibbonIconDraw(VectorIcons.Flip) },
                        { "toolbarZoneDeletePlane", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarZoneUnion", new RibbonIconDraw(VectorIcons.ZoneUnion) },
                        { "toolbarZoneSubtract", new RibbonIconDraw(VectorIcons.ZoneSubtract) },
                        { "toolbarZoneIntersect", new RibbonIconDraw(VectorIcons.ZoneIntersect) },
                        { "toolbarZoneDeleteZone", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarZoneShowFaces", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarZoneFaceDrag", new RibbonIconDraw(VectorIcons.ZoneFaceDrag) },
                        { "toolbarZoneExport", new RibbonIconDraw(VectorIcons.Save) },
                        { "toolbarZoneImport", new RibbonIconDraw(VectorIcons.Open) },
                        { "toolbarZoneAnalyze", new RibbonIconDraw(VectorIcons.ZoneAnalyze) },
                        { "toolbarZoneUndo", new RibbonIconDraw(VectorIcons.Undo) },
                        { "toolbarZoneRedo", new RibbonIconDraw(VectorIcons.Redo) },
                        { "toolbarEffectMarker", new RibbonIconDraw(VectorIcons.EffectMarker) },
                        { "toolbarEffectTextLabel", new RibbonIconDraw(VectorIcons.EffectTextLabel) },
                        { "toolbarEffectAtmosphere", new RibbonIconDraw(VectorIcons.EffectGasCloud) },
                        { "toolbarEffectHighlight", new RibbonIconDraw(VectorIcons.EffectPulseSphere) },
                        { "toolbarEffectLine", new RibbonIconDraw(VectorIcons.EffectDimensionLine) },
                        { "toolbarEffectDelete", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarEffectDeleteAll", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarEffectList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarSelectionBoxList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarSelectionBoxAdd", new RibbonIconDraw(VectorIcons.SelectionBoxIcon) },
                        { "toolbarSelectionBoxColor", new RibbonIconDraw(VectorIcons.ColorFill) },
                        { "toolbarSelectionBoxNameVisible", new RibbonIconDraw(VectorIcons.TextTool) },
                        { "toolbarSelectionBoxManipulator", new RibbonIconDraw(VectorIcons.Transform) },
                        { "toolbarSelectionBoxFocusMode", new RibbonIconDraw(VectorIcons.FocusMode) },
                        { "toolbarSelectionBoxShowAll", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarSelectionBoxHideAll", new RibbonIconDraw(VectorIcons.EyeOff) },
                        { "toolbarSelectionBoxDeleteSelected", new RibbonIconDraw(VectorIcons.Delete) },
                        { "toolbarSelectionBoxDeleteAll", new RibbonIconDraw(VectorIcons.Trash) },
                        { "toolbarObserverList", new RibbonIconDraw(VectorIcons.List) },
                        { "toolbarObserverSave", new RibbonIconDraw(VectorIcons.Save) },
                        { "toolbarObserverLoad", new RibbonIconDraw(VectorIcons.Open) },
                        { "toolbarObserverPlace", new RibbonIconDraw(VectorIcons.ObserverPlace) },
                        { "toolbarObserverCameraDirection", new RibbonIconDraw(VectorIcons.CameraDirection) },
                        { "toolbarObserverCone", new RibbonIconDraw(VectorIcons.ConeView) },
                        { "toolbarObserverAnalyze", new RibbonIconDraw(VectorIcons.ObserverAnalyze) },
                        { "toolbarObserverCancelAnalyze", new RibbonIconDraw(VectorIcons.Clear) },
                        { "toolbarObserverShow", new RibbonIconDraw(VectorIcons.Visible) },
                        { "toolbarObserverViewFrom", new RibbonIconDraw(VectorIcons.ViewFromObserver) },
                        { "toolbarObserverShowRange", new RibbonIconDraw(VectorIcons.ObserverRange) },
                        { "toolbarPrimitiveBox", new RibbonIconDraw(VectorIcons.PrimBox) },
                        { "toolbarPrimitivePyramid", new RibbonIconDraw(VectorIcons.PrimPyramid) },
                        { "toolbarPrimitiveCylinder", new RibbonIconDraw(VectorIcons.PrimCylinder) },
                        { "toolbarPrimitiveObliqueCylinder", new RibbonIconDraw(VectorIcons.PrimObliqueCylinder) },
                        { "toolbarPrimitiveCone", new RibbonIconDraw(VectorIcons.PrimCone) },
                        { "toolbarPrimitiveCircularTorus", new RibbonIconDraw(VectorIcons.PrimCircularTorus) },
                        { "toolbarPrimitiveRectangularTorus", new RibbonIconDraw(VectorIcons.PrimRectTorus) },
                        { "toolbarPrimitiveSphere", new RibbonIconDraw(VectorIcons.PrimSphere) },
                        { "toolbarPrimitiveSpheroid", new RibbonIconDraw(VectorIcons.PrimSpheroid) },
                        { "toolbarPrimitiveHemisphere", new RibbonIconDraw(VectorIcons.PrimHemisphere) },
                    };
                }
                // Returns the cached table. Adding to or removing from it changes what every later
                // reader sees.
                return _iconMap;
            }
        }

        /// <summary>
        /// Picks the text to display for a toolbar item. The item's own `Text` is used unless it is
        /// empty, or it looks like an internal reference key. In those two cases a non-empty
        /// tooltip replaces it. Examples: Text "toolStripButton3" with tooltip "Open" gives "Open";
        /// Text "Measure" with tooltip "Open" gives "Measure"; Text "toolbarHomeSave" with an empty
        /// tooltip gives "toolbarHomeSave". A null `source` throws `NullReferenceException` when
        /// `Text` is read.
        /// </summary>
        private string ResolveLabel(ToolStripItem source)
        {
            // May be null or empty. `IsNullOrEmpty` is checked first, so the `StartsWith` calls
            // only run on a non-null string.
            string name = source.Text;
            // Text が空、または内部参照キー（toolStrip / toolbarHome プレフィックス）の場合は
            // ツールチップをラベルとして使う。
            bool useFallbackLabel = string.IsNullOrEmpty(name)
                || name.StartsWith("toolStrip")
                || name.StartsWith("toolbarHome");
            // The fallback needs a non-empty tooltip. Without one, the original text is returned
            // unchanged, even if it is empty or null, or it is a key name.
            if (useFallbackLabel && !string.IsNullOrEmpty(source.ToolTipText))
                return source.ToolTipText;
            // name をそのまま表示する
            return name;
        }

        /// <summary>
        /// Registers `opening` to run each time the named ribbon drop-down button opens. The sender
        /// and event arguments are dropped, so the callback cannot tell which button fired it.
        /// </summary>
        private void WireDropDownOpening(string name, Action opening)
        {
            // `FindItem` returning null, or returning an item that is not a
            // `RibbonDropDownButton`, fails the pattern match. In either case the method returns
            // without subscribing anything and without any error.
            if (!(_ribbon.FindItem(name) is RibbonDropDownButton dd)) return;
            // Each call adds one more handler. Wiring the same name twice makes `opening` run
            // twice on every open.
            dd.DropDownOpening += (s, e) => opening();
        }

        /// <summary>ショートカット定義マネージャ</summary>
        public ShortcutManager Shortcuts { get; private set; }

        /// <summary>
        /// キー入力に対応する機能コードを返す。
        /// 定義外のキーの場合は <see cref="ShortcutFunctions.NONE"/>。
        /// </summary>
        /// <param name="keyCode">キー</param>
        /// <param name="ctrl">Ctrl 押下</param>
        /// <param name="shift">Shift 押下</param>
        /// <param name="alt">Alt 押下</param>
        internal ShortcutFunctions GetFunctionId(Keys keyCode, bool ctrl, bool shift, bool alt)
        {
            // With no shortcut manager assigned, no key maps to a function.
            if (Shortcuts == null) return ShortcutFunctions.NONE;
            // When shortcuts are turned off, every key press resolves to `NONE`, even if the list
            // holds a matching entry.
            if (!Shortcuts.Enable) return ShortcutFunctions.NONE;
            // A null `ShortcutMap` also gives `NONE`, although the search below walks
            // `ShortcutList`.
            if (Shortcuts.ShortcutMap == null) return ShortcutFunctions.NONE;
            // Stays null unless an entry matches, and null leads to the `NONE` result.
            ShortcutData match = null;
            // Linear scan in list order. If two entries share the same key and modifiers, the
            // earlier one wins because the loop stops at the first match.
            foreach (var data in Shortcuts.ShortcutList)
            {
                // The key and all three modifier flags must be exactly equal. For example, Keys.S
                // with ctrl=true, shift=false and alt=false matches an entry stored as S with Ctrl
                // only, but Ctrl+Shift+S does not match that entry. `keyCode` is compared as a
                // whole `Keys` value, so any modifier bits inside it must be stored the same way
                // in the entry. Entries flagged `IsWalkThroughKey` are skipped and never produce a
                // function code here.
                if (keyCode == data.KeyCode && ctrl == data.Ctrl && shift == data.Shift && alt == data.Alt && !data.IsWalkThroughKey)
                {
                    match = data;
                    break;
                }
            }
            // Returns the matched entry's function code, or `NONE` when no entry passed the test.
            if (match != null)
                return match.FunctionCode;
            else
                return ShortcutFunctions.NONE;
        }
    }
}

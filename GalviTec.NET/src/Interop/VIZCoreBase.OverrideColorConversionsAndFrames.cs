/*
 * Tracks selection through an "override color ignored" flag on scene nodes and saves and restores
 * the custom colors painted over selected nodes. It also converts between delimited strings and
 * integers, between degrees and radians, and between core enums and wrapper enums, and it manages
 * frames, which are grids in the core. Selecting writes a color backup through
 * OVERRIDECOLOR_BackupCustomColor before painting. OVERRIDECOLOR_RestoreCustomColor later reads
 * the dictionary from OBJECT3D_COLOR_GetCustomColors and removes the entries it restores.
 * OVERRIDECOLOR_Clear is the full reset. The frame setters apply one style to every grid that is
 * non-null, not deleted and valid, and to each valid axis of those grids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Data;

namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        #region OVERRIDECOLOR

        /// <summary>
        /// Puts back the saved custom color of each node in queryResult that has a backup entry,
        /// then drops those entries. Nodes with no entry are not touched, so calling this twice on
        /// the same nodes has no further effect.
        /// </summary>
        private void OVERRIDECOLOR_RestoreCustomColor(QueryResult queryResult)
        {
            // A null result is a no-op. An empty result runs through the loops without changing
            // anything.
            if (queryResult == null)
                return;

            // The backup values are nullable: a null value records that the node had no custom
            // color before it was painted, so restoring it means clearing the color.
            var backups = OBJECT3D_COLOR_GetCustomColors();
            var resetIds = new List<QueryID>();
            var customIds = new Dictionary<GalviTec.NET.Data.Color4n, List<QueryID>>();
            var removeIds = new List<long>();
            // Without a backup dictionary there is nothing to restore. This check comes after the
            // lists are created, so nothing has been done yet when it returns.
            if (backups == null)
                return;

            foreach (var entity in queryResult.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    // The key from OBJECT3D_COLOR_GetKey is what identifies a node in the backup
                    // dictionary. The QueryID built on the next lines is what the core needs to
                    // query the node again.
                    var key = OBJECT3D_COLOR_GetKey(node);
                    GalviTec.NET.Data.Color4n? color;
                    var queryId = new QueryID(node.EntityID, node.Index);

                    if (backups.TryGetValue(key, out color))
                    {
                        if (color.HasValue)
                        {
                            // Nodes are grouped by their saved color so each distinct color costs
                            // one Query and one SetNodesCustomColor call. For example, three
                            // matched nodes saved as red, red and null give one reset query with
                            // one id and one custom-color query with two ids.
                            if (!customIds.ContainsKey(color.Value))
                                customIds.Add(color.Value, new List<QueryID>());

                            customIds[color.Value].Add(queryId);
                        }
                        else
                        {
                            resetIds.Add(queryId);
                        }

                        // Keys are only collected here and removed after the loop. If a node
                        // appears twice in the result, its key is listed twice, and the second
                        // Remove just returns false.
                        removeIds.Add(key);
                    }
                }
            }

            // Clearing the color with null restores nodes that had no custom color before the
            // backup was taken.
            if (resetIds.Count != 0)
            {
                var result = VIZCore.Scene.Query(resetIds);
                result.SetNodesCustomColor(null);
            }

            foreach (var customId in customIds)
            {
                var result = VIZCore.Scene.Query(customId.Value);
                // Only R, G and B are passed on, because SetNodesCustomColor takes a Color3; the
                // saved alpha is not restored.
                result.SetNodesCustomColor(new Color3(customId.Key.R, customId.Key.G, customId.Key.B));
            }

            // Removing the restored entries keeps a later restore or backup from seeing old values
            // for these nodes.
            foreach (var removeId in removeIds)
                backups.Remove(removeId);
        }

        /// <summary>
        /// Selects or deselects the given nodes. The override-color-ignored flag set here is what
        /// OVERRIDECOLOR_GetSelectedNodes, OVERRIDECOLOR_ApplyColorType and OVERRIDECOLOR_Clear
        /// later query to find the selection. The ctrl argument is dereferenced at the end and must
        /// not be null.
        /// </summary>
        internal void OVERRIDECOLOR_Select(System.Collections.Generic.List<GalviTec.NET.Data.Node> nodes, bool selection, bool pivot, bool useSelectionColor, GalviTecControl ctrl)
        {
            var result = OBJECT3D_Query(nodes);

            if (selection)
            {
                // The flag is set before any coloring so these nodes are marked for the flag-based
                // queries whether they are painted or not.
                result.SetNodesOverrideColorIgnored(true);
                if (useSelectionColor)
                {
                    // The backup is taken before painting red, so the restore can bring back the
                    // previous color, or no color if there was none.
                    OVERRIDECOLOR_BackupCustomColor(result);
                    result.SetNodesCustomColor(Color3.Red);
                }
                else
                {
                    // When no selection color is used, a color left from an earlier colored
                    // selection is undone instead of kept.
                    OVERRIDECOLOR_RestoreCustomColor(result);
                }
                result.SetNodesSelectionState(NodeSelectionState.DirectSelected);
            }
            else
            {
                // Deselection restores colors first, while the backup entries for these nodes
                // still exist, and clears the flag last.
                OVERRIDECOLOR_RestoreCustomColor(result);
                result.SetNodesSelectionState(NodeSelectionState.Deselected);
                result.SetNodesOverrideColorIgnored(false);
            }

            if (pivot)
            {
                // The pivot goes to the center of one box that bounds all the nodes together, not
                // to each node's own box.
                var box = result.GetNodesBoundingBox();
                VIEW_SetPivot(box.Center.X, box.Center.Y, box.Center.Z);
            }

            ctrl.View.SetSelectionObject3DType();
        }

        /// <summary>
        /// Returns the nodes currently flagged override-color-ignored, which is how
        /// OVERRIDECOLOR_Select marks the selection. The result is an empty list when nothing is
        /// flagged, to whatever extent OBJECT3D_ToNodes keeps an empty query empty.
        /// </summary>
        internal List<GalviTec.NET.Data.Node> OVERRIDECOLOR_GetSelectedNodes()
        {
            var condition = new QueryCondition();
            condition.IsOverrideColorIgnored = true;

            var result = VIZCore.Scene.Query(condition);
            return OBJECT3D_ToNodes(result);
        }

        /// <summary>
        /// Re-applies the coloring choice to every flagged node. With useSelectionColor the current
        /// colors are backed up and the given color is painted; otherwise the backed-up colors are
        /// restored. Render runs in both cases so the change shows at once.
        /// </summary>
        internal void OVERRIDECOLOR_ApplyColorType(bool useSelectionColor, Color3 color)
        {
            var condition = new QueryCondition();
            condition.IsOverrideColorIgnored = true;

            var result = VIZCore.Scene.Query(condition);

            if (useSelectionColor)
            {
                OVERRIDECOLOR_BackupCustomColor(result);
                result.SetNodesCustomColor(color);
            }
            else
            {
                OVERRIDECOLOR_RestoreCustomColor(result);
            }

            this.Render();
        }

        /// <summary>
        /// Resets all override-color and selection state. The order of steps is: restore flagged
        /// nodes, clear their flag, discard all remaining backups, deselect directly selected
        /// nodes, then rebuild root selection inside a batched update.
        /// </summary>
        internal void OVERRIDECOLOR_Clear(GalviTecControl ctrl)
        {
            // Does nothing when there is no core or no file is open, because every step below
            // queries the scene.
            if (VIZCore == null || IsFileOpenedSafe() == false)
                return;

            var overrideNodes = VIZCore.Scene.Query(new QueryCondition { IsOverrideColorIgnored = true });
            if (overrideNodes.NodeCount != 0)
            {
                // Colors are restored before OBJECT3D_COLOR_ClearCustomColors, because that call
                // discards the backups the restore depends on.
                OVERRIDECOLOR_RestoreCustomColor(overrideNodes);
                overrideNodes.SetNodesOverrideColorIgnored(false);
            }

            // Backup entries for nodes that were not flagged are dropped here too, without their
            // colors being restored.
            OBJECT3D_COLOR_ClearCustomColors();

            var selectNodes = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (selectNodes.NodeCount != 0)
                selectNodes.SetNodesSelectionState(NodeSelectionState.Deselected);

            ctrl.View.SetSelectionObject3DType();

            var rootNodes = VIZCore.Scene.Query(NodeFilter.Root);
            if (rootNodes.NodeCount == 0)
                return;

            this.BeginUpdate();
            try
            {
                // The selected roots are captured before all roots are deselected; querying
                // afterwards would find nothing to put back.
                var selected = VIZCore.Scene.Query(NodeFilter.SelectedRoot);
                rootNodes.SetNodesSelectionState(NodeSelectionState.Deselected);
                selected.SetNodesSelectionState(NodeSelectionState.DirectSelected);
                // Node locks are applied again after the selection change. The null-conditional
                // chain skips this step if any link is missing.
                ctrl?.CoreCtrl?.Object3D?.NodeLock?.ReapplyLocks();
            }
            finally
            {
                // EndUpdate sits in finally so the update begun above is closed even if a
                // selection call throws.
                this.EndUpdate();
            }
        }

        #endregion

        #region Convert

        /// <summary>
        /// Parses each string with Convert.ToInt32. A non-numeric entry throws FormatException, and
        /// a value outside the int range throws OverflowException.
        /// </summary>
        internal static List<int> ToIntList(string[] strArray)
        {
            return ConvertToIntList(strArray);
        }

        /// <summary>
        /// Splits on DataSplitter and drops empty pieces, so adjacent or trailing splitters add no
        /// zeros. An empty string gives an empty list. A null string throws at Split.
        /// </summary>
        internal static List<int> ToIntList(string str)
        {
            return ConvertToIntList(str.Split(new string[] { DataSplitter.ToString() }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static List<int> ConvertToIntList(string[] strArray)
        {
            return new List<string>(strArray).Select(i => Convert.ToInt32(i)).ToList();
        }

        /// <summary>
        /// Same split and parse rules as ToIntList(string), but the result is an array.
        /// </summary>
        internal static int[] ToIntArray(string str)
        {
            return ConvertToIntArray(str.Split(new string[] { DataSplitter.ToString() }, StringSplitOptions.RemoveEmptyEntries));
        }

        internal static int[] ToIntArray(string[] strArray)
        {
            return ConvertToIntArray(strArray);
        }

        private static int[] ConvertToIntArray(string[] strArray)
        {
            return new List<string>(strArray).Select(i => Convert.ToInt32(i)).ToArray();
        }

        /// <summary>
        /// Joins the values with DataSplitter and no trailing splitter; an empty list gives an
        /// empty string. The IsNullOrEmpty check detects the first item. That works because every
        /// formatted int has at least one character, so result is never empty after the first item.
        /// </summary>
        private static string ConvertToString(List<int> items)
        {
            var result = string.Empty;
            foreach (var i in items)
            {
                if (string.IsNullOrEmpty(result))
                    result = string.Format("{0}", (int)i);
                else
                    result += string.Format("{0}{1}", DataSplitter.ToString(), (int)i);
            }
            return result;
        }

        /// <summary>
        /// Each float is truncated toward zero by the int cast before joining, so 2.9 becomes "2"
        /// and -2.9 becomes "-2". The fractional part is lost, and the output parses back with
        /// ToIntList(string).
        /// </summary>
        private static string ConvertToString(List<float> items)
        {
            var result = string.Empty;
            foreach (var f in items)
            {
                var i = (int)f;
                if (string.IsNullOrEmpty(result))
                    result = string.Format("{0}", (int)i);
                else
                    result += string.Format("{0}{1}", DataSplitter.ToString(), (int)i);
            }
            return result;
        }

        internal float DegreesToRadians(float degree)
        {
            // The multiplication runs in double and is narrowed to float only at the end. For
            // example, 180 gives π, stored as about 3.1415927f.
            return Convert.ToSingle(degree * (Math.PI / 180.0));
        }

        internal float RadiansToDegrees(float radian)
        {
            // Inverse of DegreesToRadians, with the same double-then-float narrowing; π gives
            // about 180.
            return Convert.ToSingle(radian * (180.0 / Math.PI));
        }

        #endregion

        #region SHAPE

        /// <summary>
        /// Maps a core shape type to the wrapper enum. The names differ only for LineSegment, which
        /// becomes Line. Any value not listed returns None.
        /// </summary>
        internal static GalviTec.NET.Data.ShapeType SHAPE_ToShapeType(ShapeType type)
        {
            switch (type)
            {
                case ShapeType.Point:
                    return GalviTec.NET.Data.ShapeType.Point;
                case ShapeType.LineSegment:
                    return GalviTec.NET.Data.ShapeType.Line;
                case ShapeType.LineSegments:
                    return GalviTec.NET.Data.ShapeType.LineSegments;
                case ShapeType.Polyline:
                    return GalviTec.NET.Data.ShapeType.Polyline;
                case ShapeType.Triangle:
                    return GalviTec.NET.Data.ShapeType.Triangle;
                case ShapeType.Rectangle:
                    return GalviTec.NET.Data.ShapeType.Rectangle;
                case ShapeType.Circle:
                    return GalviTec.NET.Data.ShapeType.Circle;
                case ShapeType.Mesh:
                    return GalviTec.NET.Data.ShapeType.Mesh;
            }

            return GalviTec.NET.Data.ShapeType.None;
        }

        /// <summary>
        /// Reverse of SHAPE_ToShapeType, with Line mapping back to LineSegment. The bool return
        /// reports whether a mapping exists.
        /// </summary>
        internal static bool SHAPE_ToCoreShapeType(GalviTec.NET.Data.ShapeType type, out ShapeType coreType)
        {
            switch (type)
            {
                case GalviTec.NET.Data.ShapeType.Point:
                    coreType = ShapeType.Point;
                    return true;
                case GalviTec.NET.Data.ShapeType.Line:
                    coreType = ShapeType.LineSegment;
                    return true;
                case GalviTec.NET.Data.ShapeType.LineSegments:
                    coreType = ShapeType.LineSegments;
                    return true;
                case GalviTec.NET.Data.ShapeType.Polyline:
                    coreType = ShapeType.Polyline;
                    return true;
                case GalviTec.NET.Data.ShapeType.Triangle:
                    coreType = ShapeType.Triangle;
                    return true;
                case GalviTec.NET.Data.ShapeType.Rectangle:
                    coreType = ShapeType.Rectangle;
                    return true;
                case GalviTec.NET.Data.ShapeType.Circle:
                    coreType = ShapeType.Circle;
                    return true;
                case GalviTec.NET.Data.ShapeType.Mesh:
                    coreType = ShapeType.Mesh;
                    return true;
            }

            // Point is written only because an out parameter must be assigned before returning.
            // Callers must check the false return rather than use coreType.
            coreType = ShapeType.Point;
            return false;
        }
        #endregion

        #region MODELTREE

        /// <summary>
        /// Member-by-member mapping of the three sort orders. Any other value falls back to
        /// Original.
        /// </summary>
        internal static ModelTreeSortOrder MODELTREE_ToSortOrder(SceneTreeSortOrder order)
        {
            switch (order)
            {
                case SceneTreeSortOrder.Original: return ModelTreeSortOrder.Original;
                case SceneTreeSortOrder.NameAscending: return ModelTreeSortOrder.NameAscending;
                case SceneTreeSortOrder.NameDescending: return ModelTreeSortOrder.NameDescending;
            }

            return ModelTreeSortOrder.Original;
        }

        /// <summary>
        /// Reverse of MODELTREE_ToSortOrder, with the same fallback to Original.
        /// </summary>
        internal static SceneTreeSortOrder MODELTREE_ToCoreSortOrder(ModelTreeSortOrder order)
        {
            switch (order)
            {
                case ModelTreeSortOrder.Original: return SceneTreeSortOrder.Original;
                case ModelTreeSortOrder.NameAscending: return SceneTreeSortOrder.NameAscending;
                case ModelTreeSortOrder.NameDescending: return SceneTreeSortOrder.NameDescending;
            }

            return SceneTreeSortOrder.Original;
        }

        /// <summary>
        /// One-to-one mapping by name across the 26 tree color roles. A value not listed falls back
        /// to Background, so an added core role would silently color the background unless a case
        /// is added here and in MODELTREE_ToCoreColorRole.
        /// </summary>
        internal static ModelTreeColorRole MODELTREE_ToColorRole(SceneTreeColorRole role)
        {
            switch (role)
            {
                case SceneTreeColorRole.Background: return ModelTreeColorRole.Background;
                case SceneTreeColorRole.AlternatingRowBackground: return ModelTreeColorRole.AlternatingRowBackground;
                case SceneTreeColorRole.Text: return ModelTreeColorRole.Text;
                case SceneTreeColorRole.DisabledText: return ModelTreeColorRole.DisabledText;
                case SceneTreeColorRole.FilterMatchText: return ModelTreeColorRole.FilterMatchText;
                case SceneTreeColorRole.FocusOutline: return ModelTreeColorRole.FocusOutline;
                case SceneTreeColorRole.DirectSelectionBackground: return ModelTreeColorRole.DirectSelectionBackground;
                case SceneTreeColorRole.DirectSelectionBorder: return ModelTreeColorRole.DirectSelectionBorder;
                case SceneTreeColorRole.IndirectSelectionBackground: return ModelTreeColorRole.IndirectSelectionBackground;
                case SceneTreeColorRole.IndirectSelectionBorder: return ModelTreeColorRole.IndirectSelectionBorder;
                case SceneTreeColorRole.FullySelectedDescendantsBackground: return ModelTreeColorRole.FullySelectedDescendantsBackground;
                case SceneTreeColorRole.FullySelectedDescendantsBorder: return ModelTreeColorRole.FullySelectedDescendantsBorder;
                case SceneTreeColorRole.PartiallySelectedDescendantsBackground: return ModelTreeColorRole.PartiallySelectedDescendantsBackground;
                case SceneTreeColorRole.PartiallySelectedDescendantsBorder: return ModelTreeColorRole.PartiallySelectedDescendantsBorder;
                case SceneTreeColorRole.ExpanderBackground: return ModelTreeColorRole.ExpanderBackground;
                case SceneTreeColorRole.ExpanderBorder: return ModelTreeColorRole.ExpanderBorder;
                case SceneTreeColorRole.ExpanderGlyph: return ModelTreeColorRole.ExpanderGlyph;
                case SceneTreeColorRole.VisibilityBoxBackground: return ModelTreeColorRole.VisibilityBoxBackground;
                case SceneTreeColorRole.VisibilityBoxBorder: return ModelTreeColorRole.VisibilityBoxBorder;
                case SceneTreeColorRole.VisibilityCheckMark: return ModelTreeColorRole.VisibilityCheckMark;
                case SceneTreeColorRole.VisibilityPartialCheckMark: return ModelTreeColorRole.VisibilityPartialCheckMark;
                case SceneTreeColorRole.ScrollBarBackground: return ModelTreeColorRole.ScrollBarBackground;
                case SceneTreeColorRole.ScrollBarBorder: return ModelTreeColorRole.ScrollBarBorder;
                case SceneTreeColorRole.ScrollBarButtonGlyph: return ModelTreeColorRole.ScrollBarButtonGlyph;
                case SceneTreeColorRole.ScrollBarThumbBackground: return ModelTreeColorRole.ScrollBarThumbBackground;
                case SceneTreeColorRole.ScrollBarThumbBorder: return ModelTreeColorRole.ScrollBarThumbBorder;
            }

            return ModelTreeColorRole.Background;
        }

        /// <summary>
        /// Reverse of MODELTREE_ToColorRole, case for case. Unlisted values also fall back to
        /// Background.
        /// </summary>
        internal static SceneTreeColorRole MODELTREE_ToCoreColorRole(ModelTreeColorRole role)
        {
            switch (role)
            {
                case ModelTreeColorRole.Background: return SceneTreeColorRole.Background;
                case ModelTreeColorRole.AlternatingRowBackground: return SceneTreeColorRole.AlternatingRowBackground;
                case ModelTreeColorRole.Text: return SceneTreeColorRole.Text;
                case ModelTreeColorRole.DisabledText: return SceneTreeColorRole.DisabledText;
                case ModelTreeColorRole.FilterMatchText: return SceneTreeColorRole.FilterMatchText;
                case ModelTreeColorRole.FocusOutline: return SceneTreeColorRole.FocusOutline;
                case ModelTreeColorRole.DirectSelectionBackground: return SceneTreeColorRole.DirectSelectionBackground;
                case ModelTreeColorRole.DirectSelectionBorder: return SceneTreeColorRole.DirectSelectionBorder;
                case ModelTreeColorRole.IndirectSelectionBackground: return SceneTreeColorRole.IndirectSelectionBackground;
                case ModelTreeColorRole.IndirectSelectionBorder: return SceneTreeColorRole.IndirectSelectionBorder;
                case ModelTreeColorRole.FullySelectedDescendantsBackground: return SceneTreeColorRole.FullySelectedDescendantsBackground;
                case ModelTreeColorRole.FullySelectedDescendantsBorder: return SceneTreeColorRole.FullySelectedDescendantsBorder;
                case ModelTreeColorRole.PartiallySelectedDescendantsBackground: return SceneTreeColorRole.PartiallySelectedDescendantsBackground;
                case ModelTreeColorRole.PartiallySelectedDescendantsBorder: return SceneTreeColorRole.PartiallySelectedDescendantsBorder;
                case ModelTreeColorRole.ExpanderBackground: return SceneTreeColorRole.ExpanderBackground;
                case ModelTreeColorRole.ExpanderBorder: return SceneTreeColorRole.ExpanderBorder;
                case ModelTreeColorRole.ExpanderGlyph: return SceneTreeColorRole.ExpanderGlyph;
                case ModelTreeColorRole.VisibilityBoxBackground: return SceneTreeColorRole.VisibilityBoxBackground;
                case ModelTreeColorRole.VisibilityBoxBorder: return SceneTreeColorRole.VisibilityBoxBorder;
                case ModelTreeColorRole.VisibilityCheckMark: return SceneTreeColorRole.VisibilityCheckMark;
                case ModelTreeColorRole.VisibilityPartialCheckMark: return SceneTreeColorRole.VisibilityPartialCheckMark;
                case ModelTreeColorRole.ScrollBarBackground: return SceneTreeColorRole.ScrollBarBackground;
                case ModelTreeColorRole.ScrollBarBorder: return SceneTreeColorRole.ScrollBarBorder;
                case ModelTreeColorRole.ScrollBarButtonGlyph: return SceneTreeColorRole.ScrollBarButtonGlyph;
                case ModelTreeColorRole.ScrollBarThumbBackground: return SceneTreeColorRole.ScrollBarThumbBackground;
                case ModelTreeColorRole.ScrollBarThumbBorder: return SceneTreeColorRole.ScrollBarThumbBorder;
            }

            return SceneTreeColorRole.Background;
        }

        /// <summary>
        /// Only Gray and Dark have their own tree theme; every other ribbon theme maps to Light.
        /// </summary>
        internal static ModelTreeTheme MODELTREE_ToTheme(RibbonTheme theme)
        {
            switch (theme)
            {
                case RibbonTheme.Gray: return ModelTreeTheme.Gray;
                case RibbonTheme.Dark: return ModelTreeTheme.Dark;
                default:
                    return ModelTreeTheme.Light;
            }
        }

        #endregion

        #region FRAME

        /// <summary>
        /// Loads grids from an Aveva Marine grid file and turns grid display on in the active view
        /// and in every subview, then renders.
        /// </summary>
        internal bool FRAME_OpenAM(string file)
        {
            bool result = false;
            VIZCore.GridManager.CreateGridFromAvevaMarineGridFile(file);
            // The result reports whether any grid exists after the load, which includes grids
            // loaded before this call. It does not tell whether this file added one.
            if (VIZCore.GridManager.Grids.Count > 0)
                result = true;

            // Grid display is enabled even when no grid exists, so the views are switched on in
            // either case.
            VIZCore.ViewManager.ActiveView.IsGridEnabled = true;
            foreach (View view in VIZCore.ViewManager.SubViews)
            {
                view.IsGridEnabled = true;
            }

            VIZCore.ViewManager.RenderViews();
            return result;
        }

        /// <summary>
        /// Same steps as FRAME_OpenAM for a Tribon grid file: load, report whether any grid exists,
        /// enable display in all views and render.
        /// </summary>
        internal bool FRAME_OpenTribon(string file)
        {
            bool result = false;
            VIZCore.GridManager.CreateGridFromTribonGridFile(file);
            if (VIZCore.GridManager.Grids.Count > 0)
                result = true;

            VIZCore.ViewManager.ActiveView.IsGridEnabled = true;
            foreach (View v in VIZCore.ViewManager.SubViews)
            {
                v.IsGridEnabled = true;
            }

            VIZCore.ViewManager.RenderViews();
            return result;
        }

        /// <summary>
        /// Deletes every grid and renders at once so the views stop drawing them. The per-view grid
        /// display flags are left as they are.
        /// </summary>
        internal void FRAME_Clear()
        {
            VIZCore.GridManager.DeleteAllGrids();
            VIZCore.ViewManager.RenderViews();
        }

        /// <summary>
        /// Reads only the active view. Subviews match it only as long as grid display is changed
        /// through Frame_Show or the open methods, which set every view.
        /// </summary>
        internal bool FRAME_IsShow()
        {
            return VIZCore.ViewManager.ActiveView.IsGridEnabled;
        }

        /// <summary>
        /// Sets grid display on the active view and each subview to the same value, so FRAME_IsShow
        /// stays accurate for all views, and then renders.
        /// </summary>
        internal void Frame_Show(bool visible)
        {
            VIZCore.ViewManager.ActiveView.IsGridEnabled = visible;
            foreach (View view in VIZCore.ViewManager.SubViews)
            {
                view.IsGridEnabled = visible;
            }

            VIZCore.ViewManager.RenderViews();
        }

        /// <summary>
        /// Creates an empty grid in the core and wraps it together with the core in a FrameItem. No
        /// render is done here.
        /// </summary>
        internal FrameItem Frame_CreateFrame()
        {
            var item = VIZCore.GridManager.CreateGrid();

            return new FrameItem(VIZCore, item);
        }

        /// <summary>
        /// Passes the file path straight to the grid manager and returns its success flag. The
        /// views are not redrawn.
        /// </summary>
        internal bool Frame_Export(string filePath)
        {
            return VIZCore.GridManager.Export(filePath);
        }

        internal bool Frame_Import(string filePath)
        {
            // Views are rendered whether or not the import succeeded, and the import's result is
            // passed back unchanged.
            bool result = VIZCore.GridManager.Import(filePath);
            VIZCore.ViewManager.RenderViews();
            return result;
        }

        /// <summary>
        /// Enables or disables the XY plane on each usable grid. A grid is skipped if it is null,
        /// deleted or invalid. Like the other ForAllFrames setters, this does not call RenderViews
        /// itself.
        /// </summary>
        internal void Frame_SetXYPlaneEnabledForAllFrames(bool enabled)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    item.IsXYPlaneEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Same filtering as Frame_SetXYPlaneEnabledForAllFrames, applied to the YZ plane.
        /// </summary>
        internal void Frame_SetYZPlaneEnabledForAllFrames(bool enabled)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    item.IsYZPlaneEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Same filtering as Frame_SetXYPlaneEnabledForAllFrames, applied to the ZX plane.
        /// </summary>
        internal void Frame_SetZXPlaneEnabledForAllFrames(bool enabled)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    item.IsZXPlaneEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Grid lines belong to each axis, so besides the grid-level checks an axis that is not
        /// valid is also skipped.
        /// </summary>
        internal void Frame_SetXFrameLineEnabledForAllFrames(bool enabled)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.XAxis.IsValid == true)
                        item.XAxis.IsGridLineEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Same grid and axis checks as the X version, applied to the Y axis lines.
        /// </summary>
        internal void Frame_SetYFrameLineEnabledForAllFrames(bool enabled)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.YAxis.IsValid == true)
                        item.YAxis.IsGridLineEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Same grid and axis checks as the X version, applied to the Z axis lines.
        /// </summary>
        internal void Frame_SetZFrameLineEnabledForAllFrames(bool enabled)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.ZAxis.IsValid == true)
                        item.ZAxis.IsGridLineEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// FrameLineLabelType is cast to GridLineLabelType by numeric value, so the two enums must
        /// keep matching underlying values for each label type.
        /// </summary>
        internal void Frame_SetXFrameLineLabelTypeForAllFrames(FrameLineLabelType type)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.XAxis.IsValid == true)
                        item.XAxis.GridLineLabelType = (GridLineLabelType)type;
                }
            }
        }

        /// <summary>
        /// Y-axis counterpart of Frame_SetXFrameLineLabelTypeForAllFrames, with the same
        /// value-based cast.
        /// </summary>
        internal void Frame_SetYFrameLineLabelTypeForAllFrames(FrameLineLabelType type)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.YAxis.IsValid == true)
                        item.YAxis.GridLineLabelType = (GridLineLabelType)type;
                }
            }
        }

        /// <summary>
        /// Z-axis counterpart of Frame_SetXFrameLineLabelTypeForAllFrames, with the same
        /// value-based cast.
        /// </summary>
        internal void Frame_SetZFrameLineLabelTypeForAllFrames(FrameLineLabelType type)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.ZAxis.IsValid == true)
                        item.ZAxis.GridLineLabelType = (GridLineLabelType)type;
                }
            }
        }

        /// <summary>
        /// Converts the System.Drawing color into the core Color4 and sets it as the plane stroke
        /// color of each usable grid.
        /// </summary>
        internal void Frame_SetPlaneStrokeColorForAllFrames(System.Drawing.Color color)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    item.PlaneStrokeColor = new Color4(color);
                }
            }
        }

        /// <summary>
        /// The thickness is passed through unchecked, so any range limits are up to the core.
        /// </summary>
        internal void Frame_SetPlaneStrokeThicknessForAllFrames(float thickness)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    item.PlaneStrokeThickness = thickness;
                }
            }
        }

        /// <summary>
        /// Sets the same plane stroke pattern on every usable grid, with the same grid filtering as
        /// the other setters.
        /// </summary>
        internal void Frame_SetPlaneStrokePatternForAllFrames(GalviTec.StrokePattern pattern)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    item.PlaneStrokePattern = (GalviTec.StrokePattern)pattern;
                }
            }
        }

        /// <summary>
        /// Sets the line color of each valid axis on each usable grid. A grid with an invalid axis
        /// still gets the color on its other axes.
        /// </summary>
        internal void Frame_SetFrameLineStrokeColorForAllFrames(System.Drawing.Color color)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.XAxis.IsValid == true)
                        item.XAxis.GridLineStrokeColor = new Color4(color);
                    if (item.YAxis.IsValid == true)
                        item.YAxis.GridLineStrokeColor = new Color4(color);
                    if (item.ZAxis.IsValid == true)
                        item.ZAxis.GridLineStrokeColor = new Color4(color);
                }
            }
        }

        /// <summary>
        /// Sets one line thickness on each valid axis; as with plane thickness, the value is passed
        /// through unchecked.
        /// </summary>
        internal void Frame_SetFrameLineStrokeThicknessForAllFrames(float thickness)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.XAxis.IsValid == true)
                        item.XAxis.GridLineStrokeThickness = thickness;
                    if (item.YAxis.IsValid == true)
                        item.YAxis.GridLineStrokeThickness = thickness;
                    if (item.ZAxis.IsValid == true)
                        item.ZAxis.GridLineStrokeThickness = thickness;
                }
            }
        }

        /// <summary>
        /// Sets one line stroke pattern on each valid axis of each usable grid.
        /// </summary>
        internal void Frame_SetFrameLineStrokePatternForAllFrames(GalviTec.StrokePattern pattern)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.XAxis.IsValid == true)
                        item.XAxis.GridLineStrokePattern = (GalviTec.StrokePattern)pattern;
                    if (item.YAxis.IsValid == true)
                        item.YAxis.GridLineStrokePattern = (GalviTec.StrokePattern)pattern;
                    if (item.ZAxis.IsValid == true)
                        item.ZAxis.GridLineStrokePattern = (GalviTec.StrokePattern)pattern;
                }
            }
        }

        /// <summary>
        /// Sets the line label text color on each valid axis, converted the same way as the stroke
        /// colors.
        /// </summary>
        internal void Frame_SetFrameLineLabelTextColorForAllFrames(System.Drawing.Color color)
        {
            foreach (var item in VIZCore.GridManager.Grids)
            {
                if (item != null && item.IsDeleted == false && item.IsValid == true)
                {
                    if (item.XAxis.IsValid == true)
                        item.XAxis.GridLineLabelTextColor = new Color4(color);
                    if (item.YAxis.IsValid == true)
                        item.YAxis.GridLineLabelTextColor = new Color4(color);
                    if (item.ZAxis.IsValid == true)
                        item.ZAxis.GridLineLabelTextColor = new Color4(color);
                }
            }
        }

        #endregion

    }
}

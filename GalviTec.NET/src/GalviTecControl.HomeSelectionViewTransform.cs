/*
 * Runs the Home toolbar commands of GalviTecControl: background, rendering modes, selection,
 * picking filters, visibility, camera, color, transform, search, screen items and the attribute
 * panel. Most handlers first pass their ToolbarItems value to FireToolbarItemClicked and return
 * when it reports true, so a host can take over the command; otherwise they delegate to View,
 * Object3D, Model, Frame and related members. The Selection and Screen item dropdowns read live
 * state each time they open, so their check marks match settings changed elsewhere. The UDA tree,
 * 2D projection and PMI handlers share one toggle pattern: open the panel on their tab, close it
 * if it already shows that tab, or switch to that tab.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalviTec.NET.Data;
using GalviTec.NET.Manager;
#endregion

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// ///////////////////////// View /////////////////////////
        /// </summary>


        private void toolbarHomeBackground_Click(object sender, EventArgs e)
        {
            // One handler serves all three background menu items, and the sender reference tells
            // which one was clicked; any other sender does nothing.
            if (sender == toolbarHomeBackgroundDefault)
            {
                if (FireToolbarItemClicked(ToolbarItems.MAIN_BACKGROUND_DEFAULT))
                    return;

                // Two-color gradient from LightGray at position 0 to WhiteSmoke at position 1; the
                // flag and the second position list are passed through unchanged.
                this.View.SetBackgroundTwoColor(new List<Color>() { Color.LightGray, Color.WhiteSmoke }, new List<float>() { 0, 1 }, true, new List<float>() { 0, 1 });
            }
            else if (sender == toolbarHomeBackgroundBlue)
            {
                if (FireToolbarItemClicked(ToolbarItems.MAIN_BACKGROUND_BLUE))
                    return;

                // Three-color gradient with stops 0, 0.55 and 1, so the middle color sits 55% of
                // the way along instead of halfway.
                this.View.SetBackgroundThreeColor(new List<Color>() { Color.FromArgb(36, 51, 71), Color.FromArgb(59, 84, 107), Color.FromArgb(92, 117, 140) }, new List<float>() { 0, 0.55f, 1f }, true, new List<float>() { 0, 1 });
            }
            else if (sender == toolbarHomeBackgroundBlack)
            {
                if (FireToolbarItemClicked(ToolbarItems.MAIN_BACKGROUND_BLACK))
                    return;

                // Same three-stop layout as the blue background, using dark gray tones.
                this.View.SetBackgroundThreeColor(new List<Color>() { Color.FromArgb(31, 31, 31), Color.FromArgb(51, 51, 51), Color.FromArgb(77, 77, 79) }, new List<float>() { 0, 0.55f, 1f }, true, new List<float>() { 0, 1 });
            }
        }

        private void toolbarHomeRenderingXRay_Click(object sender, EventArgs e)
        {
            // Plain toggle of the X-ray mode; it raises no toolbar event, so a host cannot
            // intercept it.
            this.View.XRay.Enable = !this.View.XRay.Enable;
        }

        private void toolbarHomeRenderingPlasticMode_Click(object sender, EventArgs e)
        {
            // Toggles plastic rendering without raising a toolbar event.
            this.View.Plastic.Enable = !this.View.Plastic.Enable;
        }

        private void toolbarHomeRenderingTransparentMode_Click(object sender, EventArgs e)
        {
            // Toggles transparent rendering without raising a toolbar event.
            this.View.Transparent.Enable = !this.View.Transparent.Enable;
        }

        private void toolbarHomeSelectionBox_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SELECTION_BOX))
                return;

            // SINGLE mode here; the multi-selection handler below differs only in passing MULTI.
            Object3D.SelectByBox(Object3DSelectionBoxModes.SINGLE);
        }

        private void toolbarHomeMultiSelectionBox_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SELECTION_BOX_MULTI))
                return;

            Object3D.SelectByBox(Object3DSelectionBoxModes.MULTI);
        }

        private void toolbarHomeSelectionAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SELECTION_ALL))
                return;

            // Selection commands map one-to-one onto Object3dSelectionModes values: select all,
            // deselect all and invert.
            Object3D.Select(Object3dSelectionModes.SELECT_ALL);
        }

        private void toolbarHomeSelectionCancel_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SELECTION_CLEAR))
                return;

            Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
        }

        private void toolbarHomeSelectionReverse_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SELECTION_INVERT))
                return;

            Object3D.Select(Object3dSelectionModes.INVERT_SELECTION);
        }

        /// <summary>
        /// Runs each time the Selection dropdown opens, so the face check mark and both filter
        /// submenus reflect the current state, including changes made outside this menu.
        /// </summary>
        private void toolbarHomeSelection_DropDownOpening(object sender, EventArgs e)
        {
            toolbarHomeSelectionFace.Checked = Model.EnableFace;
            // The same builder fills both submenus; isPointFilter chooses whether it reads and
            // writes View.PointPickingFilter or View.RegionPickingFilter.
            BuildPickingFilterMenu(toolbarHomePointPickingFilter, isPointFilter: true);
            BuildPickingFilterMenu(toolbarHomeRegionPickingFilter, isPointFilter: false);
        }

        private void toolbarHomeSelectionFace_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SELECTION_FACE))
                return;

            // Flips the face selection flag; the check mark catches up the next time the dropdown
            // opens.
            Model.EnableFace = !Model.EnableFace;
        }

        /// <summary>
        /// Rebuilds one picking-filter submenu: All and None items, a separator, then one toggle
        /// item per PickableObjectFilter flag.
        /// </summary>
        private void BuildPickingFilterMenu(ToolStripMenuItem parent, bool isPointFilter)
        {
            // Clearing first keeps repeated openings from stacking duplicate items under the same
            // parent.
            parent.DropDownItems.Clear();
            // Snapshot used only to set check marks; the click handlers read the filter again when
            // clicked.
            var current = isPointFilter ? View.PointPickingFilter : View.RegionPickingFilter;

            // Checked only when the filter equals All exactly. GetString takes a text key and the
            // fallback text shown when no translation is found.
            var allItem = new ToolStripMenuItem(LanguageManager.GetString("T01796", "전체"))
            {
                Checked = current == PickableObjectFilter.All
            };
            // The lambda captures isPointFilter, so the item writes back to whichever filter this
            // submenu was built for, replacing it outright with All.
            allItem.Click += (s, args) => SetPickingFilter(isPointFilter, PickableObjectFilter.All);
            parent.DropDownItems.Add(allItem);

            var noneItem = new ToolStripMenuItem(LanguageManager.GetString("T01797", "없음"))
            {
                Checked = current == PickableObjectFilter.None
            };
            // Selecting None replaces the whole filter in one step instead of toggling flags one
            // by one.
            noneItem.Click += (s, args) => SetPickingFilter(isPointFilter, PickableObjectFilter.None);
            parent.DropDownItems.Add(noneItem);

            parent.DropDownItems.Add(new ToolStripSeparator());

            // Each call adds one flag item; the order of these calls is the order of the items in
            // the submenu.
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Node, LanguageManager.GetString("T01798", "노드"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Note, LanguageManager.GetString("T01799", "노트"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Measure, LanguageManager.GetString("T01800", "측정"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Section, LanguageManager.GetString("T01801", "단면"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Sketch, LanguageManager.GetString("T01802", "스케치"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Decal, LanguageManager.GetString("T01803", "데칼"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Shape, LanguageManager.GetString("T01804", "도형(다면체 공간)"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Space, LanguageManager.GetString("T01805", "선택 상자"));
            AddPickingFilterFlagItem(parent, isPointFilter, current, PickableObjectFilter.Pmi, LanguageManager.GetString("T01806", "PMI"));
        }

        /// <summary>
        /// Adds a checkable item for one flag whose click toggles just that flag in the current
        /// filter.
        /// </summary>
        private void AddPickingFilterFlagItem(ToolStripMenuItem parent, bool isPointFilter, PickableObjectFilter current,
            PickableObjectFilter flag, string text)
        {
            // (current & flag) == flag is true only when every bit of flag is set. With current =
            // Node | Note, the Note item is checked and the Measure item is not.
            var item = new ToolStripMenuItem(text)
            {
                Checked = (current & flag) == flag
            };
            item.Click += (s, args) =>
            {
                // Reads the filter again at click time, so the toggle applies to the value as it
                // is then and not to the snapshot taken when the menu was built.
                var val = isPointFilter ? View.PointPickingFilter : View.RegionPickingFilter;
                // Clears the flag if it is set and sets it otherwise. With val = Node | Note and
                // flag Note this gives Node, and a second click gives Node | Note again; from None
                // it gives None | Node.
                val = (val & flag) == flag ? val & ~flag : val | flag;
                SetPickingFilter(isPointFilter, val);
            };
            parent.DropDownItems.Add(item);
        }

        /// <summary>
        /// Single place where both picking filters are written, shared by the All, None and flag
        /// items.
        /// </summary>
        private void SetPickingFilter(bool isPointFilter, PickableObjectFilter filter)
        {
            if (isPointFilter)
                View.PointPickingFilter = filter;
            else
                View.RegionPickingFilter = filter;
        }

        private void toolbarHomeVisibleHide_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VISIBLE_HIDE_SELECTED))
                return;

            // Show with false hides; Object3DKind chooses the set: SELECTED here, UNSELECTED and
            // ALL in the handlers below.
            Object3D.Show(Object3DKind.SELECTED, false);
        }

        private void toolbarHomeVisibleHideNonselection_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VISIBLE_HIDE_UNSELECTED))
                return;

            Object3D.Show(Object3DKind.UNSELECTED, false);
        }

        private void toolbarHomeVisibleAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VISIBLE_SHOW_ALL))
                return;

            // The only visibility command that passes true, making every object visible.
            Object3D.Show(Object3DKind.ALL, true);
        }

        private void toolbarHomeVisibleAllHide_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VISIBLE_HIDE_ALL))
                return;

            Object3D.Show(Object3DKind.ALL, false);
        }

        private void toolbarHomeVisibleMiniView_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_MINIVIEW))
                return;

            // Opens the mini view dialog with arguments 400 and 400, camera direction Z_PLUS and
            // the flag true.
            this.View.MiniView.ShowDialog(400, 400, Data.CameraDirection.Z_PLUS, true);
        }

        private void toolbarHomeViewResetView_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VIEW_RESET))
                return;

            // Reset, fit, center, fly and box zoom each call one View method; fly passes 1f and
            // null, and box zoom passes 500.
            this.View.ResetView();
        }

        private void toolbarHomeViewFit_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VIEW_FIT))
                return;

            this.View.FitToView();
        }

        private void toolbarHomeViewCenter_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VIEW_MOVECENTER))
                return;

            this.View.MoveCenterToObject3d();
        }

        private void toolbarHomeViewFly_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VIEW_FLY))
                return;

            this.View.FlyToObject3d(1f, null);
        }

        private void toolbarHomeViewBoxZoom_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_VIEW_BOXZOOM))
                return;

            this.View.BoxZoom(500);
        }

        private void toolbarHomeViewCameraISO1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_ISOPLUS))
                return;

            // Each camera preset calls MoveCamera with one CameraDirection: ISO plus and minus,
            // then plus and minus on X, Y and Z.
            this.View.MoveCamera(Data.CameraDirection.ISO_PLUS);
        }

        private void toolbarHomeViewCameraISO2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_ISOMINUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.ISO_MINUS);
        }

        private void toolbarHomeViewCameraX1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_XPLUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.X_PLUS);
        }

        private void toolbarHomeViewCameraX2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_XMINUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.X_MINUS);
        }

        private void toolbarHomeViewCameraY1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_YPLUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.Y_PLUS);
        }

        private void toolbarHomeViewCameraY2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_YMINUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.Y_MINUS);
        }

        private void toolbarHomeViewCameraZ1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_ZPLUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.Z_PLUS);
        }

        private void toolbarHomeViewCameraZ2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_ZMINUS))
                return;

            this.View.MoveCamera(Data.CameraDirection.Z_MINUS);
        }

        private void toolbarHomeViewRotateScreenX1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_XPLUS_ANGLE))
                return;

            // RotateCameraByScreenAxis takes one angle per screen axis; only X gets
            // View.RotationAngle here. With RotationAngle = 15 this passes (15, 0, 0), and the X2
            // handler passes (-15, 0, 0).
            this.View.RotateCameraByScreenAxis(this.View.RotationAngle, 0, 0);
        }

        private void toolbarHomeViewRotateScreenX2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_XMINUS_ANGLE))
                return;

            // The opposite direction is given by negating the angle; the Y and Z pairs below
            // follow the same pattern on their own argument.
            this.View.RotateCameraByScreenAxis(-this.View.RotationAngle, 0, 0);
        }

        private void toolbarHomeViewRotateScreenY1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_YPLUS_ANGLE))
                return;

            this.View.RotateCameraByScreenAxis(0, this.View.RotationAngle, 0);
        }

        private void toolbarHomeViewRotateScreenY2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_YMINUS_ANGLE))
                return;

            this.View.RotateCameraByScreenAxis(0, -this.View.RotationAngle, 0);
        }

        private void toolbarHomeViewRotateScreenZ1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_ZPLUS_ANGLE))
                return;

            this.View.RotateCameraByScreenAxis(0, 0, this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateScreenZ2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_ZMINUS_ANGLE))
                return;

            this.View.RotateCameraByScreenAxis(0, 0, -this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateAxisX1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_AXIS_PLUS))
                return;

            // RotateCameraByAxis gets direction from the Directions value, so the angle is never
            // negated in these six handlers. The X, Y and Z handlers pass the same two
            // ToolbarItems values, AXIS_PLUS or AXIS_MINUS.
            this.View.RotateCameraByAxis(Axis.X, Directions.PLUS, this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateAxisX2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_AXIS_MINUS))
                return;

            this.View.RotateCameraByAxis(Axis.X, Directions.MINUS, this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateAxisY1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_AXIS_PLUS))
                return;

            this.View.RotateCameraByAxis(Axis.Y, Directions.PLUS, this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateAxisY2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_AXIS_MINUS))
                return;

            this.View.RotateCameraByAxis(Axis.Y, Directions.MINUS, this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateAxisZ1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_AXIS_PLUS))
                return;

            this.View.RotateCameraByAxis(Axis.Z, Directions.PLUS, this.View.RotationAngle);
        }

        private void toolbarHomeViewRotateAxisZ2_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_CAMERA_AXIS_MINUS))
                return;

            this.View.RotateCameraByAxis(Axis.Z, Directions.MINUS, this.View.RotationAngle);
        }

        private void toolbarHomeColorAlphaSetColor_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_COLOR_ALPHA_CHANGE))
                return;

            // Color and alpha commands call Object3D.Color: the dialogs change color, alpha or
            // both, and the Restore methods undo these changes.
            Object3D.Color.ChangeColorAlphaDialog();
        }

        private void toolbarHomeColorSetColor_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_COLOR_CHANGE))
                return;

            Object3D.Color.ChangeColorDialog();
        }

        private void toolbarHomeColorResetColorSelected_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_COLOR_RESTORE))
                return;

            Object3D.Color.RestoreColor();
        }

        private void toolbarHomeColorResetColorAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_COLOR_RESTORE_ALL))
                return;

            Object3D.Color.RestoreColorAll();
        }

        private void toolbarHomeColorSetAlpha_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_ALPHA_CHANGE))
                return;

            Object3D.Color.ChangeAlphaDialog();
        }

        private void toolbarHomeColorResetAlphaSelected_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_ALPHA_RESTORE))
                return;

            Object3D.Color.RestoreAlpha();
        }

        private void toolbarHomeColorResetAlphaAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_ALPHA_RESTORE_ALL))
                return;

            Object3D.Color.RestoreAlphaAll();
        }

        private void toolbarHomeColorResetAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_COLOR_ALPHA_RESTORE_ALL))
                return;

            // Restores both color and alpha on every object.
            Object3D.Color.RestoreAll();
        }

        private void toolbarHomeClearColorAlphaSelected_Click(object sender, EventArgs e)
        {
            // Calls Object3D.Color.Restore without raising a toolbar event.
            Object3D.Color.Restore();
        }

        private void toolbarHomeTransformHandle_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_TRANSFORM_HANDLE))
                return;
            // The open-model check comes after the event, so a host still receives the click when
            // no model is open.
            if (!Model.IsOpen()) return;

            Object3D.Transform.GetHandle();
        }

        private void toolbarHomeTransformRotate_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_TRANSFORM_ROTATE))
                return;
            if (!Model.IsOpen()) return;

            // Opens the rotate dialog only when a model is open.
            Object3D.Transform.RotateDialog();
        }

        private void toolbarHomeTransformExplode_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_TRANSFORM_DISASSEMBLY))
                return;

            // Hides the explode dialog when it exists, is not disposed and is visible; otherwise
            // ShowExplodeDialog runs. Short-circuit order means Visible is read only on a live
            // instance. Hide keeps the instance, so a later show reuses it.
            if (ExplodeDlg != null && !ExplodeDlg.IsDisposed && ExplodeDlg.Visible)
            {
                ExplodeDlg.Hide();
            }
            else
            {
                ShowExplodeDialog();
            }
        }

        private void toolbarHomeTransformMove_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_TRANSFORM_MOVE))
                return;
            if (!Model.IsOpen()) return;

            // Opens the move dialog only when a model is open.
            Object3D.Transform.MoveDialog();
        }

        private void toolbarHomeTransformMoveResetSelected_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_TRANSFORM_RESTORE))
                return;

            // Restores the transform of the selection; the next handler restores every object.
            // Neither checks Model.IsOpen.
            Object3D.Transform.RestoreTransform();
        }

        private void toolbarHomeTransformResetAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_TRANSFORM_RESTORE_ALL))
                return;

            Object3D.Transform.RestoreTransformAll();
        }

        private void toolStripMenuItemShowTransformManipulatorDialog_Click(object sender, EventArgs e)
        {
            // customTransformManipulatorDialog is a factory delegate; when it is unset the item
            // does nothing.
            if (customTransformManipulatorDialog == null)
                return;

            // The factory may return null, in which case nothing is shown; otherwise the using
            // block disposes the dialog once ShowDialog returns.
            using (var dlg = customTransformManipulatorDialog.Invoke())
            {
                if (dlg != null)
                {
                    // Shown modally with this control as owner.
                    dlg.ShowDialog(this);
                }
            }
        }

        private void toolbarHomeFindNode_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_FIND_NODE))
                return;

            if (!Model.IsOpen()) return;

            // FindForm supplies the form that contains this control as the owner of the search
            // dialog.
            Object3D.Find.ShowQuickSearchDialog(this.FindForm());
        }

        private void toolbarHomeFindSpace_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_FIND_SPACE))
                return;

            if (!Model.IsOpen()) return;

            // Opens the space search dialog with the containing form as owner, only when a model
            // is open.
            Object3D.ShowSearchForSpaceDialog(this.FindForm());
        }

        private void toolbarHomeCompare_Click(object sender, EventArgs e)
        {
            // Opens the node compare dialog with no toolbar event and no open-model check.
            Compare.ShowNodeCompareDialog();
        }

        private void toolbarHomeScreenItemViewToolbar_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SCREENITEM_VIEWTOOLBAR))
                return;

            // Toggles the view toolbar; the Screen item dropdown reads its state back when it
            // opens.
            this.View.Toolbar.Enable = !this.View.Toolbar.Enable;
        }

        private void toolbarHomeScreenItemViewCube_Click(object sender, EventArgs e)
        {
            // ViewCube and modeling-control toggles raise no toolbar event.
            ViewCube.Enable = !ViewCube.Enable;
        }

        private void toolbarHomeScreenItemModelingControl_Click(object sender, EventArgs e)
        {
            ModelingControlVisible = !ModelingControlVisible;
        }

        private void toolbarHomeScreenItemFrame_Click(object sender, EventArgs e)
        {
            // Sets Frame.Visible from the item's Checked state instead of flipping Frame.Visible;
            // toolbarHomeScreenItem_DropDownOpening copies Frame.Visible into that state.
            Frame.Visible = toolbarHomeScreenItemFrame.Checked;
        }

        private void toolbarHomeFrameClear_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_FRAME_CLEAR))
                return;

            // With no frame present the command does nothing, even after the event was not
            // handled.
            if (!Frame.HasFrame) return;

            Frame.Clear();
        }

        private void toolbarHomeScreenItemAxis_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_SCREENITEM_AXIS))
                return;

            // Flips the axis display visibility.
            this.View.MarineAxis.Visible = !this.View.MarineAxis.Visible;
        }

        /// <summary>
        /// Copies each screen item's live state into its check mark before the dropdown is shown,
        /// so the marks stay right when the state changed elsewhere.
        /// </summary>
        private void toolbarHomeScreenItem_DropDownOpening(object sender, EventArgs e)
        {
            toolbarHomeScreenItemFrame.Checked = Frame.Visible;
            toolbarHomeScreenItemViewToolbar.Checked = this.View.Toolbar.Enable;
            toolbarHomeScreenItemViewCube.Checked = ViewCube.Enable;
            toolbarHomeScreenItemAxis.Checked = this.View.MarineAxis.Visible;
            toolbarHomeScreenItemModelingControl.Checked = ModelingControlVisible;
        }

        private void toolbarHomeImage_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_IMAGE_CLIPBOARD))
                return;

            // Copies the current view image to the clipboard.
            this.View.CaptureImageToClipboard();
        }

        private void toolbarHomePrint_Click(object sender, EventArgs e)
        {
            // Only raises the event and ignores its result; the control takes no action of its own
            // for printing.
            FireToolbarItemClicked(ToolbarItems.MAIN_PRINT);
        }

        private void toolbarHomeWindowUDA_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_WINDOW_UDA))
                return;

            if (!Model.IsOpen()) return;

            // Opens the UDA dialog only when a model is open.
            Object3D.UDA.ShowUDADialog();
        }

        private void toolbarHomeWindowUDATree_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_WINDOW_UDA_TREE))
                return;

            if (!Model.IsOpen()) return;

            // When the panel is hidden it opens on the tree tab; when it already shows the tree it
            // closes; when it shows another tab it switches to the tree.
            if (!this.IsAttrPanelVisible)
            {
                tabControlAttribute.SelectedTab = tabPageAttributeTree;
                SetAttrPanelVisible(true);
                // The tree is refreshed after the panel becomes visible, and again on every switch
                // to this tab, so it shows current data.
                NodeAttributeTreeCtrl.RefreshTree();
            }
            else
            {
                if (tabControlAttribute.SelectedTab == tabPageAttributeTree)
                {
                    // Closing does not refresh the tree.
                    SetAttrPanelVisible(false);
                }
                else
                {
                    tabControlAttribute.SelectedTab = tabPageAttributeTree;
                    NodeAttributeTreeCtrl.RefreshTree();
                }
            }
        }

        private void toolbarHomeWindow2DProjection_Click(object sender, EventArgs e)
        {
            // Same toggle pattern as the UDA tree on the projection tab, with no toolbar event and
            // no refresh.
            if (!Model.IsOpen()) return;

            if (!this.IsAttrPanelVisible)
            {
                tabControlAttribute.SelectedTab = tabPageProjection;
                SetAttrPanelVisible(true);
            }
            else
            {
                if (tabControlAttribute.SelectedTab == tabPageProjection)
                {
                    SetAttrPanelVisible(false);
                }
                else
                {
                    tabControlAttribute.SelectedTab = tabPageProjection;
                }
            }
        }

        private void toolbarHomeWindowPMI_Click(object sender, EventArgs e)
        {
            if (!Model.IsOpen()) return;

            // The PMI tab may be absent from the tab control; the command then does nothing, so
            // SelectedTab is never set to a page that is not in TabPages.
            if (!tabControlAttribute.TabPages.Contains(tabPagePmi)) return;

            if (!this.IsAttrPanelVisible)
            {
                tabControlAttribute.SelectedTab = tabPagePmi;
                SetAttrPanelVisible(true);
            }
            else
            {
                // Selecting the PMI item while the PMI tab is showing closes the panel, as the
                // other panel commands do.
                if (tabControlAttribute.SelectedTab == tabPagePmi)
                {
                    SetAttrPanelVisible(false);
                }
                else
                {
                    tabControlAttribute.SelectedTab = tabPagePmi;
                }
            }
        }
    }
}

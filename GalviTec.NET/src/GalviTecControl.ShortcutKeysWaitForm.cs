/*
 * Routes keyboard input for the control and runs the matching shortcut action. ProcessCmdKey first
 * checks whether the key belongs to a text box, a feature panel, a focused list, button or slider,
 * or the view's manipulation mode. Only if none of these claims it does the key go through
 * GetFunctionId to a ShortcutFunctions value. IExecuteShortcut then runs that value with one
 * switch, calling Model, View, Object3D, Measure, Section and the other members, or clicking the
 * matching toolbar button. The rest wraps the wait and progress display in small methods gated by
 * EnableWaitForm and EnableProgressForm, which forward to the operation-slot methods with the
 * InternalWait or InternalProgress kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// ProcessCmdKey calls this only after every routing check has passed, and returns true
        /// afterwards whatever happens here. A function with no case, or with a case that only
        /// breaks, still consumes the key. The early returns inside cases leave the method, which
        /// has the same effect as break because nothing follows the switch.
        /// </summary>
        private void IExecuteShortcut(ShortcutFunctions func)
        {
            switch (func)
            {
                case ShortcutFunctions.NONE:
                    break;
                case ShortcutFunctions.MODEL_OPEN:
                    Model.OpenFileDialog();
                    break;
                case ShortcutFunctions.MODEL_ADD:
                    Model.AddFileDialog();
                    break;
                case ShortcutFunctions.MODEL_CLOSE:
                    Model.Close();
                    break;
                case ShortcutFunctions.MODEL_TREE:
                    // The scene-tree shortcut has three states. A hidden panel is shown on the
                    // scene-tree tab. A panel already showing that tab is hidden. A panel showing
                    // another tab switches to the scene tree. If the tab page was removed from
                    // tabControlMain, the shortcut does nothing.
                    if (tabControlMain.TabPages.Contains(tabPageSceneTree))
                    {
                        if (!IsTabPanelVisible)
                        {
                            // The tab is selected before the panel is shown, so the panel opens on
                            // the scene tree rather than on whichever tab was last selected.
                            tabControlMain.SelectedTab = tabPageSceneTree;
                            SetTabPanelVisible(true);
                        }
                        else
                        {
                            if (tabControlMain.SelectedTab == tabPageSceneTree)
                            {
                                SetTabPanelVisible(false);
                            }
                            else
                            {
                                tabControlMain.SelectedTab = tabPageSceneTree;
                            }
                        }
                    }
                    break;
                case ShortcutFunctions.BASIC_QUICK_SEARCH:
                    Object3D.Find.ShowQuickSearchDialog(this.FindForm());
                    break;
                case ShortcutFunctions.BASIC_UNDO:
                    ICommandUndo();
                    break;
                case ShortcutFunctions.BASIC_REDO:
                    ICommandRedo();
                    break;
                case ShortcutFunctions.BASIC_COMMANDOUT:
                    // An active pick on Zone takes priority and is cancelled. View.CommandOut runs
                    // only when no pick mode is active or Zone is null. Nothing happens while
                    // CoreCtrl is null.
                    if (CoreCtrl != null)
                    {
                        if (CoreCtrl.Zone != null && CoreCtrl.Zone.PickMode != ZonePickMode.None)
                        {
                            CoreCtrl.Zone.CancelPicking();
                        }
                        else
                        {
                            CoreCtrl.View.CommandOut();
                        }
                    }
                    break;
                case ShortcutFunctions.PROJECTION:
                    // The projection toggle clicks the toolbar button for the other projection
                    // instead of setting View.Projection directly. This way the button's own Click
                    // handler runs exactly as it would for a mouse click.
                    if (this.View.Projection == ProjectionType.Orthographic)
                    {
                        toolbarHomeProjectionPerspective.PerformClick();
                    }
                    else
                    {
                        toolbarHomeProjectionOrthographic.PerformClick();
                    }
                    break;
                case ShortcutFunctions.VIEW_RESET_VIEW:
                    this.View.ResetView();
                    break;
                case ShortcutFunctions.VIEW_BOXZOOM:
                    this.View.BoxZoom(500);
                    break;
                case ShortcutFunctions.VIEW_ZOOM_IN:
                    // Zoom in and zoom out pass the same step with opposite signs, so one press of
                    // each returns to the same zoom.
                    this.View.Zoom(120);
                    break;
                case ShortcutFunctions.VIEW_ZOOM_OUT:
                    this.View.Zoom(-120);
                    break;
                case ShortcutFunctions.VIEW_FIT_VIEW:
                    this.View.FitToView();
                    break;
                case ShortcutFunctions.VIEW_CAMERA_ISO_PLUS:
                    this.View.MoveCamera(Data.CameraDirection.ISO_PLUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_ISO_MINUS:
                    this.View.MoveCamera(Data.CameraDirection.ISO_MINUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_X_PLUS:
                    this.View.MoveCamera(Data.CameraDirection.X_PLUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_X_MINUS:
                    this.View.MoveCamera(Data.CameraDirection.X_MINUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_Y_PLUS:
                    this.View.MoveCamera(Data.CameraDirection.Y_PLUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_Y_MINUS:
                    this.View.MoveCamera(Data.CameraDirection.Y_MINUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_Z_PLUS:
                    this.View.MoveCamera(Data.CameraDirection.Z_PLUS);
                    break;
                case ShortcutFunctions.VIEW_CAMERA_Z_MINUS:
                    this.View.MoveCamera(Data.CameraDirection.Z_MINUS);
                    break;
                case ShortcutFunctions.RENDERING_WIRE:
                    this.View.SetRenderMode(RenderModes.WIRE);
                    break;
                case ShortcutFunctions.RENDERING_VISIBLE_WIRE:
                    this.View.SetRenderMode(RenderModes.VISIBLE_WIRE);
                    break;
                case ShortcutFunctions.RENDERING_SMOOTH:
                    this.View.SetRenderMode(RenderModes.SMOOTH);
                    break;
                case ShortcutFunctions.RENDERING_SHADER_ENVIRONMENTLIGHT:
                    // Each shader flag is flipped from its current value on View, so repeating the
                    // key switches it back.
                    this.View.EnvironmentLight = !this.View.EnvironmentLight;
                    break;
                case ShortcutFunctions.RENDERING_SHADER_SHADINGEFFECT:
                    this.View.ShadingEffect = !this.View.ShadingEffect;
                    break;
                case ShortcutFunctions.RENDERING_SHADER_SILHOUETTEEDGE:
                    this.View.SilhouetteEdge = !this.View.SilhouetteEdge;
                    break;
                case ShortcutFunctions.RENDERING_SHADER_REALTIMESHADOW:
                    this.View.RealtimeShadow = !this.View.RealtimeShadow;
                    break;
                case ShortcutFunctions.VIEW_XRAY:
                    this.View.XRay.Enable = !this.View.XRay.Enable;
                    break;
                case ShortcutFunctions.VIEW_XRAY_SELECTIONCOLOR:
                    // This is a two-state toggle. OBJECT_COLOR becomes SELECTION_COLOR, and any
                    // other value becomes OBJECT_COLOR.
                    if (this.View.XRay.ColorType == XRayColorTypes.OBJECT_COLOR)
                    {
                        this.View.XRay.ColorType = XRayColorTypes.SELECTION_COLOR;
                    }
                    else
                    {
                        this.View.XRay.ColorType = XRayColorTypes.OBJECT_COLOR;
                    }
                    break;
                case ShortcutFunctions.CONTROL_SELECT_ALL:
                    Object3D.Select(Object3dSelectionModes.SELECT_ALL);
                    break;
                case ShortcutFunctions.CONTROL_INVERT_SELECTION:
                    Object3D.Select(Object3dSelectionModes.INVERT_SELECTION);
                    break;
                case ShortcutFunctions.CONTROL_SELECTION_BOX:
                    Object3D.SelectByBox(Object3DSelectionBoxModes.SINGLE);
                    break;
                case ShortcutFunctions.CONTROL_HIDDEN_LOCKED:
                    {
                        // Only the top-level selected nodes are locked. True is the only value
                        // passed, so this shortcut never unlocks. An empty selection skips the
                        // call.
                        List<Data.Node> selectedNodes = Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
                        if (selectedNodes.Count > 0)
                        {
                            Object3D.SetNodeLockState(selectedNodes, true);
                        }
                        break;
                    }

                case ShortcutFunctions.CONTROL_HIDE_OBJECT:
                    {
                        // The first selected node decides visibility for the whole selection. If
                        // node 0 is visible, the selection is hidden; otherwise it is shown. For
                        // example, a selection of [visible, hidden] is hidden entirely. An empty
                        // selection returns without doing anything.
                        List<Data.Node> selectedNodes = Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
                        if (selectedNodes.Count == 0) { return; }
                        if (selectedNodes[0].Visible)
                        {
                            Object3D.Show(Object3DKind.SELECTED, false);
                        }
                        else
                        {
                            Object3D.Show(Object3DKind.SELECTED, true);
                        }
                    }
                    break;
                case ShortcutFunctions.CONTROL_HIDE_UNSELECTION:
                    Object3D.Show(Object3DKind.UNSELECTED, false);
                    break;
                case ShortcutFunctions.CONTROL_SHOW_ALL:
                    Object3D.Show(Object3DKind.ALL, true);
                    break;
                case ShortcutFunctions.CONTROL_HIDE_ALL:
                    Object3D.Show(Object3DKind.ALL, false);
                    break;
                case ShortcutFunctions.CONTROL_GHOST:
                    // Ghost mode flips View.Transparent.Enable, and Frame visibility is flipped
                    // the same way further down.
                    this.View.Transparent.Enable = !this.View.Transparent.Enable;
                    break;
                case ShortcutFunctions.CONTROL_SET_PIVOT:
                    break;
                case ShortcutFunctions.CONTROL_MOVE_CENTER_OBJECT:
                    this.View.MoveCenterToObject3d();
                    break;
                case ShortcutFunctions.CONTROL_FLY_OBJECT:
                    this.View.FlyToObject3d(1f, null);
                    break;
                case ShortcutFunctions.CONTROL_FRAME_VISIBLE:
                    Frame.Visible = !Frame.Visible;
                    break;
                case ShortcutFunctions.CONTROL_COPY_NODENAME:
                    Object3D.CopyNodeNameToClipboard();
                    break;
                case ShortcutFunctions.CONTROL_REMOVE_OBJECT:
                    // Remove deletes the selected 3D objects first, then the selected items of
                    // each annotation kind: notes, measures, sections, decals and shapes. Each
                    // list is copied with ToList before Delete, so the source collection is not
                    // enumerated while it is being changed. An empty list skips its Delete call.
                    Object3D.DeleteSelectedObject3D(true);

                    List<NoteItem> noteItems = Note.Notes.Where(n => n.Selected).ToList();
                    if (noteItems.Count > 0)
                    {
                        Note.Delete(noteItems);
                    }

                    List<MeasureItem> measureItems = Measure.Measures.Where(n => n.Selected).ToList();
                    if (measureItems.Count > 0)
                    {
                        Measure.Delete(measureItems);
                    }

                    List<GalviTec.NET.Data.SectionItem> sectionItems = Section.Sections.Where(n => n.IsSelected).ToList();
                    if (sectionItems.Count > 0)
                    {
                        Section.Delete(sectionItems);
                    }

                    List<DecalItem> decalItems = Decal.Decals.Where(n => n.IsSelected).ToList();
                    if (decalItems.Count > 0)
                    {
                        Decal.Delete(decalItems);
                    }

                    List<ShapeItem> shapeItems = this.Shape.Shapes.Where(n => n.IsSelected).ToList();
                    if (shapeItems.Count > 0)
                    {
                        this.Shape.Delete(shapeItems);
                    }
                    break;
                case ShortcutFunctions.CONTROL_ADD_SNAPSHOT:
                    {
                        // The name is the localized prefix plus (count + 1). For example, with 2
                        // existing snapshots the new name ends in "3". The confirmation box
                        // appears only when Snapshot.Add returns a positive value.
                        string name = string.Format("{0}{1}",
                            LanguageManager.GetString("T0451", "스냅샷"),
                            (Snapshot.Snapshots.Count + 1).ToString());

                        if (Snapshot.Add(name) > 0)
                        {
                            MessageBox.Show(string.Format("[{0}] {1}", name, LanguageManager.GetString("MG0003", "(이/가) 등록 되었습니다.")), LanguageManager.GetString("CON0362", "스냅샷 추가"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    break;
                case ShortcutFunctions.COLOR_SET_COLOR:
                    Object3D.Color.ChangeColorDialog();
                    break;
                case ShortcutFunctions.COLOR_SET_ALPHA:
                    Object3D.Color.ChangeAlphaDialog();
                    break;
                case ShortcutFunctions.COLOR_RESTORE_COLOR:
                    Object3D.Color.Restore();
                    break;
                case ShortcutFunctions.TRANSFORM_HANDLE:
                    // Transform shortcuts click the toolbar buttons, like the projection toggle,
                    // so the buttons' handlers do the work.
                    this.toolbarHomeTransformHandle.PerformClick();
                    break;
                case ShortcutFunctions.TRANSFORM_MOVE_OBJECT:
                    this.toolbarHomeTransformMove.PerformClick();
                    break;
                case ShortcutFunctions.TRANSFORM_ROTATE_OBJECT:
                    this.toolbarHomeTransformRotate.PerformClick();
                    break;
                case ShortcutFunctions.TRANSFORM_MOVE_HANDLE_CENTER:
                    break;
                case ShortcutFunctions.TRANSFORM_RESTORE_TRANSFORM:
                    this.toolbarHomeTransformMoveResetSelected.PerformClick();
                    break;

                case ShortcutFunctions.NAVIGATION_PAN:
                    // Pan and rotate toggle against NONE. Pressing PAN while in PAN returns to
                    // NONE, and pressing PAN while in ROTATE switches straight to PAN.
                    this.View.NavigationDragMode = (this.View.NavigationDragMode == NavigationDragMode.PAN) ? NavigationDragMode.NONE : NavigationDragMode.PAN;
                    break;
                case ShortcutFunctions.NAVIGATION_ROTATE:
                    this.View.NavigationDragMode = (this.View.NavigationDragMode == NavigationDragMode.ROTATE) ? NavigationDragMode.NONE : NavigationDragMode.ROTATE;
                    break;
                case ShortcutFunctions.NAVIGATION_WALK:
                    // Walk and fly are entered only when the view reports the mode as available.
                    // Otherwise the method returns unchanged, but ProcessCmdKey still consumes the
                    // key.
                    if (this.View.IsWalkModeAvailable == false) { return; }
                    this.View.SetCameraMode(CameraMode.Walk);
                    break;
                case ShortcutFunctions.NAVIGATION_FLY:
                    if (this.View.IsFlyModeAvailable == false) { return; }
                    this.View.SetCameraMode(CameraMode.Flight);
                    break;

                #region Workthrough
                // The walkthrough keys are accepted and consumed here without any action in this
                // method.
                case ShortcutFunctions.WORKTHROUGH_WALK_FORWARD:
                case ShortcutFunctions.WORKTHROUGH_WALK_BACKWARD:
                case ShortcutFunctions.WORKTHROUGH_MOVE_LEFT:
                case ShortcutFunctions.WORKTHROUGH_MOVE_RIGHT:
                case ShortcutFunctions.WORKTHROUGH_FAST_FORWARD:
                case ShortcutFunctions.WORKTHROUGH_FAST_BACKWARD:
                case ShortcutFunctions.WORKTHROUGH_MOVE_UP:
                case ShortcutFunctions.WORKTHROUGH_MOVE_DOWN:
                case ShortcutFunctions.WORKTHROUGH_FLY_FORWARD:
                case ShortcutFunctions.WORKTHROUGH_DOWN_CAMERA:
                case ShortcutFunctions.WORKTHROUGH_UP_CAMERA:
                case ShortcutFunctions.WORKTHROUGH_LEFT_CAMERA:
                case ShortcutFunctions.WORKTHROUGH_RIGHT_CAMERA:
                case ShortcutFunctions.WORKTHROUGH_ROTATE_LEFT:
                case ShortcutFunctions.WORKTHROUGH_ROTATE_RIGHT:
                case ShortcutFunctions.WORKTHROUGH_CLASH:
                case ShortcutFunctions.WORKTHROUGH_WALK_FORWARD_ARROWKEY:
                case ShortcutFunctions.WORKTHROUGH_WALK_BACKWARD_ARROWKEY:
                case ShortcutFunctions.WORKTHROUGH_MOVE_LEFT_ARROWKEY:
                case ShortcutFunctions.WORKTHROUGH_MOVE_RIGHT_ARROWKEY:
                    break;
                #endregion

                #region Measurement
                case ShortcutFunctions.MEASUREMENT_POSITION:
                    Measure.AddMeasure();
                    break;
                case ShortcutFunctions.MEASUREMENT_LENGTH:
                    Measure.AddDistance();
                    break;
                case ShortcutFunctions.MEASUREMENT_CANCEL_SELECTED_POINT:
                    break;
                #endregion

                #region Section
                case ShortcutFunctions.SECTION_ADD_X_AXIS:
                    Section.Add(false, Axis.X);
                    break;
                case ShortcutFunctions.SECTION_ADD_Y_AXIS:
                    Section.Add(false, Axis.Y);
                    break;
                case ShortcutFunctions.SECTION_ADD_Z_AXIS:
                    Section.Add(false, Axis.Z);
                    break;
                case ShortcutFunctions.SECTION_ADD_BOX:
                    Section.AddBox(false, 0);
                    break;
                case ShortcutFunctions.SECTION_ADD_IN_BOX:
                    Section.AddInBox();
                    break;
                case ShortcutFunctions.SECTION_INVERT_CLIPPING:
                    Section.InvertDirection();
                    break;
                case ShortcutFunctions.SECTION_REMOVE_CLIPPING:
                    break;
                #endregion

                #region Export
                case ShortcutFunctions.EXPORT_IMAGE_TO_CLIPBOARD:
                    this.View.CaptureImageToClipboard();
                    break;
                #endregion

                // Flips the visibility of the home toolbar.
                case ShortcutFunctions.TOOLBAR_MAIN_VISIBLE:
                    this.toolbarHome.Visible = !this.toolbarHome.Visible;
                    break;
            }
        }

        /// <summary>
        /// HWND가 직접 가리키는 컨트롤을 반환. 자식 HWND면 FromChildHandle로 wrapper 추적.
        /// </summary>
        private static Control GetKeyTarget(IntPtr hwnd)
        {
            // FromHandle finds a control whose own handle is hwnd. FromChildHandle looks up the
            // parent window chain for the nearest control with a managed wrapper, so native child
            // windows still resolve. If neither finds a control, the result is null, and every
            // check below treats null as "not owned".
            Control target = Control.FromHandle(hwnd);
            if (target == null)
                target = Control.FromChildHandle(hwnd);
            return target;
        }

        /// <summary>
        /// 텍스트 입력 컨트롤 여부 - 단축키 진입 자체를 막는 용도(키 라우팅 중 먼저 판단).
        /// </summary>
        private static bool IsTextEntry(Control target)
        {
            if (target == null) return false;
            // These types cover TextBox, RichTextBox, MaskedTextBox, NumericUpDown, DomainUpDown,
            // combo box editors and date pickers. Plain letter and digit keys typed into them
            // never reach the shortcut table.
            return target is TextBoxBase
                || target is ComboBox
                || target is UpDownBase
                || target is DateTimePicker;
        }

        /// <summary>
        /// 기능별 UserControl(Measure/Note/Section 등)이 특정 키에 대해 자기 own 단축키로
        /// 동작하고 싶을 때 true 반환. 컨트롤 트리를 타고 올라가며 매칭된
        /// 기능이 자기 단축키로 claim한 키면 VizCore로 라우팅하지 않음.
        /// </summary>
        private static bool IsKeyOwnedByFeatureControl(Control target, Keys keyCode, bool ctrl, bool shift, bool alt)
        {
            // Any Shift or Alt combination is never claimed. Only Ctrl+A, Ctrl+C and Delete are
            // considered.
            if (target == null) return false;
            if (shift || alt) return false;
            bool isCtrlA = ctrl && keyCode == Keys.A;
            bool isCtrlC = ctrl && keyCode == Keys.C;
            // Delete counts only without Ctrl, so Ctrl+Delete is never claimed by a panel.
            bool isDelete = !ctrl && keyCode == Keys.Delete;

            // The check walks up from the target through its parents, and the first matching panel
            // type decides, even if an outer panel would claim the key differently. For example,
            // Ctrl+C inside a MeasureControl returns false, so ProcessCmdKey's copy step can still
            // copy the measure title.
            Control c = target;
            while (c != null)
            {
                if (c is GalviTec.NET.Controls.MeasureControl ||
                    c is GalviTec.NET.Controls.NoteControl ||
                    c is GalviTec.NET.Controls.SectionControl ||
                    c is GalviTec.NET.Controls.DecalControl ||
                    c is GalviTec.NET.Controls.ProjectionControl)
                {
                    return isCtrlA || isDelete;
                }
                if (c is GalviTec.NET.Controls.SnapshotControl ||
                    c is GalviTec.NET.Controls.SelectionBoxControl ||
                    c is GalviTec.NET.Controls.NodeGroupControl)
                {
                    return isDelete;
                }
                if (c is GalviTec.NET.Controls.NodePropertyControl ||
                    c is GalviTec.NET.Controls.UDAControl)
                {
                    return isCtrlA || isCtrlC;
                }
                c = c.Parent;
            }
            return false;
        }

        /// <summary>
        /// 포커스된 컨트롤이 화살표/기능키를 자기 입력으로 처리하는 경우 → VizCore에 가로채지 않음.
        /// </summary>
        private static bool IsKeyOwnedByFocusedControl(Control target, Keys keyCode, bool ctrl, bool alt)
        {
            // Any Ctrl or Alt combination returns false, so modified shortcuts still reach the
            // view. Shift is not checked. Unlike the feature check, only the target itself is
            // tested, not its parents.
            if (target == null) return false;
            if (ctrl || alt) return false;

            // Buttons own Space and Return, which are the keys that press them.
            if (target is ButtonBase)
                return keyCode == Keys.Space || keyCode == Keys.Return;

            // Sliders and scrollbars own the arrow, Home, End and page keys they use to move their
            // value.
            if (target is TrackBar || target is ScrollBar)
            {
                switch (keyCode)
                {
                    case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                    case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
                        return true;
                }
                return false;
            }

            // Lists, trees and grids own navigation keys, Return, Back, Space, Tab, letters, and
            // top-row and numpad digits. For example, a plain A on a TreeView returns true. Other
            // keys fall through to false.
            if (target is ListView || target is TreeView || target is ListBox || target is DataGridView)
            {
                switch (keyCode)
                {
                    case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                    case Keys.Return: case Keys.Back: case Keys.Space: case Keys.Tab:
                    case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
                        return true;
                }
                if ((keyCode >= Keys.A && keyCode <= Keys.Z) ||
                    (keyCode >= Keys.D0 && keyCode <= Keys.D9) ||
                    (keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 이동 계열 - UP/DOWN/LEFT/RIGHT/PAGEUP/PAGEDOWN.
        /// </summary>
        private static bool IsHoldMoveFunction(ShortcutFunctions func)
        {
            // These six movement functions are handed back to base in ProcessCmdKey and are never
            // run through IExecuteShortcut, which has no case for them.
            switch (func)
            {
                case ShortcutFunctions.CONTROL_UP:
                case ShortcutFunctions.CONTROL_DOWN:
                case ShortcutFunctions.CONTROL_LEFT:
                case ShortcutFunctions.CONTROL_RIGHT:
                case ShortcutFunctions.CONTROL_PAGEUP:
                case ShortcutFunctions.CONTROL_PAGEDOWN:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returning true marks the message as handled, and calling base lets WinForms route it
        /// normally. The order of the checks matters. Text entry comes first, so typing never fires
        /// a shortcut. Feature panels come next, so they keep their Ctrl+A and Delete. The copy
        /// step runs before GetFunctionId, so Ctrl+C copies a selected note or measure title before
        /// any other Ctrl+C binding. Until CoreCtrl and VIZCore exist, every key goes straight to
        /// base.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (CoreCtrl == null || CoreCtrl.VIZCore == null) { return base.ProcessCmdKey(ref msg, keyData); }

            // keyData packs the key code and the modifier flags together. Masking with
            // Keys.KeyCode removes the modifiers: Ctrl+Shift+S gives keyCode S with ctrl and shift
            // true.
            Keys keyCode = keyData & Keys.KeyCode;
            bool ctrl = (keyData & Keys.Control) == Keys.Control;
            bool shift = (keyData & Keys.Shift) == Keys.Shift;
            bool alt = (keyData & Keys.Alt) == Keys.Alt;

            Control target = GetKeyTarget(msg.HWnd);

            // 텍스트 입력 중이면 절대 가로채지 않음
            if (IsTextEntry(target))
                return base.ProcessCmdKey(ref msg, keyData);

            if (IsKeyOwnedByFeatureControl(target, keyCode, ctrl, shift, alt))
                return base.ProcessCmdKey(ref msg, keyData);

            // 복사
            if (keyCode == Keys.C && ctrl)
            {
                // Both copy calls always run because they are separate statements. If either one
                // copied something, the key is consumed. If neither did, Ctrl+C continues to the
                // normal shortcut lookup.
                bool noteCopied = Note.CopySelectedItemTitle();
                bool measureCopied = Measure.CopySelectedItemTitle(true);
                if (noteCopied || measureCopied)
                {
                    return true;
                }
            }

            ShortcutFunctions func = GetFunctionId(keyCode, ctrl, shift, alt);
            if (func == ShortcutFunctions.NONE) return base.ProcessCmdKey(ref msg, keyData);

            // 이동 계열은 기본 처리로 넘김
            if (IsHoldMoveFunction(func))
                return base.ProcessCmdKey(ref msg, keyData);

            // 포커스된 컨트롤(버튼/리스트/슬라이더 등)이 키를 자기 입력으로 처리하면 VizCore로 가로채지 않음
            if (IsKeyOwnedByFocusedControl(target, keyCode, ctrl, alt))
                return base.ProcessCmdKey(ref msg, keyData);

            // 뷰의 조작 모드가 처리하는 키는 가로채지 않음
            if (ViewCtrl != null && ReferenceEquals(target, ViewCtrl.ModelView) &&
                CoreCtrl.View.IsKeyOwnedByManipulationMode(keyCode, ctrl, shift, alt))
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // The key is consumed even when IExecuteShortcut has no action for func.
            IExecuteShortcut(func);
            return true;
        }

        /// <summary>
        /// Every InnerShow, InnerUpdate and InnerCloseWaitForm call returns with no effect while
        /// this is false. It is also checked on close, so keep it unchanged between showing and
        /// closing a wait form, or the close call will not reach the slot.
        /// </summary>
        public bool EnableWaitForm { get; set; }

        /// <summary>
        /// Gates the progress display separately from the wait display.
        /// </summary>
        public bool EnableProgressForm { get; set; }

        /// <summary>
        /// The show overloads differ only in their arguments. This bare form passes null caption
        /// and description and a sleep of 0.
        /// </summary>
        internal void InnerShowWaitForm()
        {
            if (EnableWaitForm == false) { return; }
            ShowOperationSlot(OperationSlotKind.InternalWait, null, null, 0, null);
        }

        internal void InnerShowWaitForm(string caption, string description)
        {
            if (EnableWaitForm == false) { return; }
            ShowOperationSlot(OperationSlotKind.InternalWait, caption, description, 0, null);
        }

        internal void InnerShowWaitForm(string caption, string description, int sleep)
        {
            if (EnableWaitForm == false) { return; }
            ShowOperationSlot(OperationSlotKind.InternalWait, caption, description, sleep, null);
        }

        internal void InnerUpdateWaitFormCaption(string caption)
        {
            if (EnableWaitForm == false) { return; }
            // The update methods pass null in place of the caption or description they do not
            // take, and always pass -1 as the last argument.
            UpdateOperationSlot(OperationSlotKind.InternalWait, caption, null, -1);
        }

        internal void InnerUpdateWaitFormDescription(string description)
        {
            if (EnableWaitForm == false) { return; }
            UpdateOperationSlot(OperationSlotKind.InternalWait, null, description, -1);
        }

        internal void InnerUpdateWaitForm(string caption, string description)
        {
            if (EnableWaitForm == false) { return; }
            UpdateOperationSlot(OperationSlotKind.InternalWait, caption, description, -1);
        }

        internal void InnerCloseWaitForm()
        {
            if (EnableWaitForm == false) { return; }
            // The sleep argument goes straight to CloseOperationSlot, and the parameterless form
            // passes 0.
            CloseOperationSlot(OperationSlotKind.InternalWait, 0);
        }

        internal void InnerCloseWaitForm(int sleep)
        {
            if (EnableWaitForm == false) { return; }
            CloseOperationSlot(OperationSlotKind.InternalWait, sleep);
        }

        /// <summary>
        /// This public entry point is subject to the same EnableWaitForm gate as
        /// InnerCloseWaitForm.
        /// </summary>
        public void CloseInternalWaitForm()
        {
            InnerCloseWaitForm();
        }

        internal void InnerShowProgressForm()
        {
            // Uses EnableProgressForm and the InternalProgress slot, independently of the
            // wait-form flag and slot.
            if (EnableProgressForm == false) { return; }
            ShowOperationSlot(OperationSlotKind.InternalProgress, null, null, 0, null);
        }
    }
}

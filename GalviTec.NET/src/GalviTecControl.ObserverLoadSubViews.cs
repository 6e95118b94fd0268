/*
 * Routes the control's toolbar and context-menu clicks to the 3D core. It covers selection-box
 * visibility and deletion, observer placement and sight analysis, toggling the side tab panel and
 * the attribute panel, sub-view layouts, and transform-manipulator step settings. The
 * selection-box and observer handlers first call FireToolbarItemClicked and skip their built-in
 * action when it returns true. The Load handler wires the core through SetControl and loads saved
 * or default settings inside a batch that is committed once in a finally block. It then wires
 * events and starts a 100 ms timer. SetSubView rebuilds a split-container layout for 0 to 4 modes
 * under a render lock, deleting sub views from the highest slot and creating them at the next free
 * slot so DivisionViewCount matches the filled SubViews/SubViewCtrls slots.
 */
namespace GalviTec.NET
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Windows.Forms;

    using Interop;
    using Controls;
    using Data;
    using Manager;

    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// Shared handler for the show-all and hide-all buttons: the sender decides the visibility
        /// passed for every space in SpaceManager.Spaces, and a click from any other sender does
        /// nothing.
        /// </summary>
        private void toolbarSelectionBoxShow_Click(object sender, EventArgs e)
        {
            if (sender == toolbarSelectionBoxShowAll)
            {
                // When FireToolbarItemClicked returns true the default action below is skipped;
                // the same early return guards every selection-box and observer handler here.
                if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_SHOW_ALL)) return;

                View.VIZCore.SpaceManager.SetSpacesVisible(View.VIZCore.SpaceManager.Spaces, true);
            }
            else if (sender == toolbarSelectionBoxHideAll)
            {
                if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_HIDE_ALL)) return;

                View.VIZCore.SpaceManager.SetSpacesVisible(View.VIZCore.SpaceManager.Spaces, false);
            }

        }

        /// <summary>
        /// Deletes either the selected spaces or all of them, depending on which button raised the
        /// click; other senders do nothing.
        /// </summary>
        private void toolbarSelectionBoxDelete_Click(object sender, EventArgs e)
        {
            if (sender == toolbarSelectionBoxDeleteSelected)
            {
                if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_DELETE_SELECTED)) return;

                // ToList materializes the selected spaces first, so the filter no longer reads
                // Spaces once DeleteSpaces starts changing it.
                var spaces = View.VIZCore.SpaceManager.Spaces.Where((s => s.IsSelected)).ToList();
                View.VIZCore.SpaceManager.DeleteSpaces(spaces);
            }
            else if (sender == toolbarSelectionBoxDeleteAll)
            {
                if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_DELETE_ALL)) return;

                View.VIZCore.SpaceManager.DeleteSpaces(View.VIZCore.SpaceManager.Spaces);
            }
        }

        // ---- Observer toolbar handlers ----

        private void toolbarObserverPlace_Click(object sender, EventArgs e)
        {
            // Each observer handler keeps the same order: offer the click through
            // FireToolbarItemClicked, return when ObserverCtrl is null, then forward to one
            // ObserverCtrl member.
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_PLACE)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.TogglePlaceObserver();
        }

        private void toolbarObserverCameraDirection_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_CAMERA_DIRECTION)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.SetDirectionFromCamera();
        }

        private void toolbarObserverCone_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_CONE)) return;
            if (ObserverCtrl == null) return;
            // Cone mode is flipped in place, so a second click restores the previous mode.
            ObserverCtrl.ConeMode = !ObserverCtrl.ConeMode;
        }

        private void toolbarObserverAnalyze_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_ANALYZE)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.Analyze();
        }

        private void toolbarObserverCancelAnalyze_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_CANCEL_ANALYZE)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.CancelAnalyze();
        }

        private void toolbarObserverShow_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_SHOW)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.ToggleShowResult();
        }

        private void toolbarObserverViewFrom_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_VIEW_FROM)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.ToggleViewFromObserver();
        }

        private void toolbarObserverShowRange_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_SHOW_RANGE)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.ToggleShowRange();
        }

        private void toolbarObserverSave_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_SAVE)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.SaveObservers();
        }

        private void toolbarObserverLoad_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.OBSERVER_LOAD)) return;
            if (ObserverCtrl == null) return;
            ObserverCtrl.LoadObservers();
        }

        /// <summary>
        /// Every state change that ObserverCtrl reports re-derives all observer button states, so
        /// the buttons follow ObserverCtrl rather than each click handler.
        /// </summary>
        private void ObserverCtrl_StateChanged(object sender, EventArgs e)
        {
            UpdateObserverToolbarState();
        }

        /// <summary>
        /// Refreshes the Observer toolbar buttons' Checked / Enabled state from the
        /// current ObserverCtrl state.
        /// </summary>
        internal void UpdateObserverToolbarState()
        {
            if (ObserverCtrl == null) return;
            // analyzing is read once and gates most buttons: while an analysis runs, only Cancel,
            // View From and Show Range can stay enabled.
            bool analyzing = ObserverCtrl.IsAnalyzing;
            toolbarObserverPlace.Checked = ObserverCtrl.IsPlacing;
            toolbarObserverPlace.Enabled = !analyzing;
            toolbarObserverCameraDirection.Enabled = !analyzing && ObserverCtrl.HasSelectedObserver;
            toolbarObserverCone.Checked = ObserverCtrl.ConeMode;
            toolbarObserverCone.Enabled = !analyzing;
            toolbarObserverAnalyze.Enabled = !analyzing && ObserverCtrl.HasSelectedObserver;
            // Cancel is enabled both during analysis and while a sight result remains afterwards.
            toolbarObserverCancelAnalyze.Enabled = ObserverCtrl.IsAnalyzing || ObserverCtrl.HasSightResult;
            toolbarObserverShow.Checked = ObserverCtrl.IsResultShown;
            toolbarObserverShow.Enabled = !analyzing && ObserverCtrl.HasSightResult;
            toolbarObserverViewFrom.Checked = ObserverCtrl.IsViewFromActive;
            // View From and Show Range stay clickable while active even with no observer selected,
            // so an active mode can still be toggled after deselection.
            toolbarObserverViewFrom.Enabled = ObserverCtrl.HasSelectedObserver || ObserverCtrl.IsViewFromActive;
            toolbarObserverShowRange.Checked = ObserverCtrl.IsRangeShown;
            toolbarObserverShowRange.Enabled = ObserverCtrl.HasSelectedObserver || ObserverCtrl.IsRangeShown;
            toolbarObserverSave.Enabled = !analyzing && ObserverCtrl.HasObservers;
            toolbarObserverLoad.Enabled = !analyzing;
        }

        /// <summary>
        /// Each list button maps to one tab of tabControlMain. With the panel hidden, a click
        /// selects that tab and shows the panel. With it shown, clicking the button of the already
        /// selected tab hides the panel, and any other list button only switches tabs. Example:
        /// with the panel showing Snapshot, the note list button selects Note, and a second click
        /// on it hides the panel.
        /// </summary>
        private void toolbarListControl_Click(object sender, EventArgs e)
        {
            if (!IsTabPanelVisible)
            {
                if (sender == toolbarHomeModelTree)
                {
                    tabControlMain.SelectedTab = tabPageSceneTree;
                }
                else if (sender == toolbarSnapshotList)
                {
                    tabControlMain.SelectedTab = tabPageSnapshot;
                }
                else if (sender == toolbarNoteList)
                {
                    tabControlMain.SelectedTab = tabPageNote;
                }
                else if (sender == toolbarMeasureList)
                {
                    tabControlMain.SelectedTab = tabPageMeasure;
                }
                else if (sender == toolbarSectionList)
                {
                    tabControlMain.SelectedTab = tabPageSection;
                }
                else if (sender == toolbarDecalList)
                {
                    tabControlMain.SelectedTab = tabPageDecal;
                }
                else if (sender == toolbarSelectionBoxList)
                {
                    tabControlMain.SelectedTab = tabSelectionBox;
                }
                else if (sender == toolbarZoneList)
                {
                    tabControlMain.SelectedTab = tabZone;
                }
                else if (sender == toolbarEffectList)
                {
                    tabControlMain.SelectedTab = tabEffect;
                }
                else if (sender == toolbarObserverList)
                {
                    tabControlMain.SelectedTab = tabObserver;
                }
                // The panel is shown even when the sender matches no list button, leaving the
                // current tab selected.
                SetTabPanelVisible(true);
            }
            else
            {
                if (sender == toolbarHomeModelTree)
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
                else if (sender == toolbarSnapshotList)
                {
                    if (tabControlMain.SelectedTab == tabPageSnapshot)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabPageSnapshot;
                    }
                }
                else if (sender == toolbarNoteList)
                {
                    if (tabControlMain.SelectedTab == tabPageNote)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabPageNote;
                    }
                }
                else if (sender == toolbarMeasureList)
                {
                    if (tabControlMain.SelectedTab == tabPageMeasure)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabPageMeasure;
                    }
                }
                else if (sender == toolbarSectionList)
                {
                    if (tabControlMain.SelectedTab == tabPageSection)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabPageSection;
                    }
                }
                else if (sender == toolbarDecalList)
                {
                    if (tabControlMain.SelectedTab == tabPageDecal)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabPageDecal;
                    }
                }
                else if (sender == toolbarSelectionBoxList)
                {
                    if (tabControlMain.SelectedTab == tabSelectionBox)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabSelectionBox;
                    }
                }
                else if (sender == toolbarZoneList)
                {
                    if (tabControlMain.SelectedTab == tabZone)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabZone;
                    }
                }
                else if (sender == toolbarEffectList)
                {
                    if (tabControlMain.SelectedTab == tabEffect)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabEffect;
                    }
                }
                else if (sender == toolbarObserverList)
                {
                    if (tabControlMain.SelectedTab == tabObserver)
                    {
                        SetTabPanelVisible(false);
                    }
                    else
                    {
                        tabControlMain.SelectedTab = tabObserver;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the button's Checked state, as it stands when the click is handled, into
        /// View.PreSelect.Enable.
        /// </summary>
        private void toolbarHomePreSelectionMode_Click(object sender, EventArgs e)
        {
            View.PreSelect.Enable = toolbarHomePreSelectionMode.Checked;
        }

        /// <summary>
        /// Same show, switch or hide toggle as the list buttons, applied to the attribute panel and
        /// its node-group tab.
        /// </summary>
        private void toolbarHomeNodeGroup_Click(object sender, EventArgs e)
        {
            if (!IsAttrPanelVisible)
            {
                tabControlAttribute.SelectedTab = tabPageNodeGroup;
                SetAttrPanelVisible(true);
            }
            else
            {
                if (tabControlAttribute.SelectedTab == tabPageNodeGroup)
                {
                    SetAttrPanelVisible(false);
                }
                else
                {
                    tabControlAttribute.SelectedTab = tabPageNodeGroup;
                }
            }
        }

        /// <summary>
        /// UDA list toggle for the node attribute tab; another sender in the hidden-panel branch
        /// still shows the panel on its current tab, while in the shown-panel branch such a sender
        /// does nothing.
        /// </summary>
        private void toolbarHomeWindowUDAList_Click(object sender, EventArgs e)
        {
            if (!IsAttrPanelVisible)
            {
                if (sender == toolbarHomeWindowUDAList)
                {
                    tabControlAttribute.SelectedTab = tabPageNodeAttribute;
                }

                SetAttrPanelVisible(true);
            }
            else
            {
                if (sender == toolbarHomeWindowUDAList)
                {
                    if (tabControlAttribute.SelectedTab == tabPageNodeAttribute)
                    {
                        SetAttrPanelVisible(false);
                    }
                    else
                    {
                        tabControlAttribute.SelectedTab = tabPageNodeAttribute;
                    }
                }
            }

        }

        /// <summary>
        /// Geometry toggle for the node property tab: NodePropertyCtrl.IsVisible follows whether
        /// the panel is open on this path, and RefreshOnPanelShown runs each time the tab is
        /// brought into view.
        /// </summary>
        private void toolbarHomeWindowGeometryList_Click(object sender, EventArgs e)
        {
            if (!IsAttrPanelVisible)
            {
                if (sender == toolbarHomeWindowGeometry)
                {
                    tabControlAttribute.SelectedTab = tabPageNodeProperty;
                }

                SetAttrPanelVisible(true);

                // IsVisible is set after the panel is shown and before the refresh, so the refresh
                // runs with the control already marked visible.
                NodePropertyCtrl.IsVisible = true;
                NodePropertyCtrl.RefreshOnPanelShown();
            }
            else
            {
                if (sender == toolbarHomeWindowGeometry)
                {
                    if (tabControlAttribute.SelectedTab == tabPageNodeProperty)
                    {
                        SetAttrPanelVisible(false);
                        // Cleared when the panel hides, matching the true value set whenever it
                        // opens.
                        NodePropertyCtrl.IsVisible = false;
                    }
                    else
                    {
                        tabControlAttribute.SelectedTab = tabPageNodeProperty;
                        NodePropertyCtrl.IsVisible = true;
                        NodePropertyCtrl.RefreshOnPanelShown();
                    }
                }
            }

        }

        /// <summary>
        /// Button n asks SetSubView for layout n-1 with the current SubViewInitMode, so View1
        /// returns to the main view alone and View4 gives three extra views; layout 4 is not
        /// requested here.
        /// </summary>
        private void toolbarHomeViews_Click(object sender, EventArgs e)
        {
            if (sender == toolbarHomeView1)
            {
                SetSubView(0, SubViewInitMode);
            }
            else if (sender == toolbarHomeView2)
            {
                SetSubView(1, SubViewInitMode);
            }
            else if (sender == toolbarHomeView3)
            {
                SetSubView(2, SubViewInitMode);
            }
            else if (sender == toolbarHomeView4)
            {
                SetSubView(3, SubViewInitMode);
            }
        }

        /// <summary>
        /// Only stores the mode; it affects sub views that CreateSubViewControl builds afterwards
        /// and leaves existing sub views unchanged.
        /// </summary>
        private void toolbarHomeViewMode_Click(object sender, EventArgs e)
        {
            if (sender == toolbarHomeViewModeDefault)
            {
                SubViewInitMode = SubViewInitMode.DEFAULT;
            }
            else if (sender == toolbarHomeViewModeGlobal)
            {
                SubViewInitMode = SubViewInitMode.GLOBAL_SETTINGS;
            }
            else if (sender == toolbarHomeViewModeActive)
            {
                SubViewInitMode = SubViewInitMode.ACTIVE_VIEW;
            }

            UpdateToolbarHomeViewModeCheck();
        }

        /// <summary>
        /// Exactly one item is checked whenever SubViewInitMode holds one of these three values.
        /// </summary>
        private void UpdateToolbarHomeViewModeCheck()
        {
            toolbarHomeViewModeDefault.Checked = SubViewInitMode == SubViewInitMode.DEFAULT;
            toolbarHomeViewModeGlobal.Checked = SubViewInitMode == SubViewInitMode.GLOBAL_SETTINGS;
            toolbarHomeViewModeActive.Checked = SubViewInitMode == SubViewInitMode.ACTIVE_VIEW;
        }

        /// <summary>
        /// Whether core initialization and the first render pass have finished.
        /// </summary>
        public bool IsViewInitialized => viewInitialized;

        /// <summary>
        /// Returns early while the control is being disposed, and again when SetControl fails; in
        /// that case viewInitialized stays false and no settings, events or timer are set up.
        /// </summary>
        private void GalviTecControl_Load(object sender, EventArgs e)
        {
            if (IsDisposed || Disposing) return;

            // isLoad is raised before SetControl, so it is true even when SetControl returns
            // false.
            isLoad = true;
            if (!SetControl()) return;

            viewInitialized = true;
            UpdateToolbarHomeViewModeCheck();

            // A new list copy, so later edits to View.FallbackFontFamilies leave
            // ViewManager.DefaultFallbackFontFamilies unchanged.
            View.FallbackFontFamilies = new List<string>(ViewManager.DefaultFallbackFontFamilies);

            // The settings file lives under the roaming application data folder, as
            // <AppData>\…\GalviTec.NET\UserSetting.ini.
            string userSettingPath = string.Format("{0}\\JALRIREL\\GalviTec.NET", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            string userSettingFileName = string.Format("{0}\\UserSetting.ini", userSettingPath);

            // The try/finally makes MarkReady and SettingsManager.Apply run even if
            // SetDefaultSetting, Setting.Load or SetBackgroundSetting throws; the exception still
            // leaves Load afterwards, and InitEvent and the timer are then not reached.
            try
            {
                // Defaults are used when saved settings are turned off or the file is missing.
                // Otherwise the toolbar, view cube and status bar get fixed values first, and
                // Setting.Load runs after them and can replace them.
                if (!LoadSavedSettingOnStartup || !File.Exists(userSettingFileName))
                {
                    SetDefaultSetting();
                }
                else
                {
                    View.Toolbar.Enable = true;
                    ViewCube.Enable = false;
                    Statusbar.Visible = true;

                    Setting.Load();
                }
                // Background settings are applied on both paths, after either defaults or the
                // saved file.
                SetBackgroundSetting();
            }
            finally
            {
                // Open the single-apply gate and commit the pending settings as one batch.
                Interop.SettingsApplyScope.MarkReady(CoreCtrl.VIZCore);
                CoreCtrl.VIZCore.SettingsManager.Apply();
            }

            InitEvent();

            // Cover the view until the first render pass lands on a fully-configured scene.
            if (SuppressRedrawUntilInitialized)
            {
                ShowInitialOverlay();
                // _initialRedrawPending is set only together with the overlay.
                _initialRedrawPending = true;
            }

            // A System.Timers timer with AutoReset left at its default raises Elapsed every 100 ms
            // on a thread-pool thread until disabled, so any control access in OnInitTimer_Elapsed
            // needs marshalling to the UI thread.
            OnInitTimer = new System.Timers.Timer();
            OnInitTimer.Interval = 100;
            OnInitTimer.Elapsed += new ElapsedEventHandler(OnInitTimer_Elapsed);
            OnInitTimer.Enabled = true;
        }

        /// <summary>
        /// sub view 배치 지정. 
        /// </summary>
        /// <param name="count">sub view 배치 모드(0~4).</param>
        internal void SetSubView(int count, SubViewInitMode mode = SubViewInitMode.DEFAULT)
        {
            // Core guard first: this is also called from LoadSetting() before the core
            // is wired, and the lock/unlock below must never run on a null core.
            if (CoreCtrl == null || CoreCtrl.VIZCore == null) return;
            // Values outside 0..4 are ignored and the layout stays as it is.
            if (count < 0 || count > 4) return;

            // 다중 뷰를 만드는 도중 다중 뷰에 대해 브라우징되는 것을 온전히 관리하기 어렵기 때문에 다중 뷰 생성 중인 상태를 락시킨다.
            CoreCtrl.VIZCore.ViewManager.LockRenderViews();
            // UnlockRenderViews is in finally so a failure inside the layout rebuild does not
            // leave the render views locked.
            try
            {
                SetSubViewCore(count, mode);
            }
            finally
            {
                CoreCtrl.VIZCore.ViewManager.UnlockRenderViews();
            }

        }

        /// <summary>
        /// Rebuilds the split layout for the requested mode. It collapses or opens splitter panels
        /// and sets splitter distances, then deletes or creates sub views until DivisionViewCount
        /// equals the number the layout needs. Example: going from 3 to 1 collapses both second
        /// panels and deletes slots 2 then 1. Going from 1 to 4 first deletes every sub view
        /// because mode 4 places controls differently, then creates slots 0 to 2.
        /// </summary>
        private void SetSubViewCore(int count, SubViewInitMode mode)
        {
            int view_count = 0;
            // True when exactly one of the old and new modes is 4; all sub views are then deleted
            // while _CurrentDivisionMode still holds the old mode, which DeleteSubViewControl
            // reads to find each control's parent panel.
            if ((_CurrentDivisionMode == 4) != (count == 4))
            {
                // model space 4뷰 토글은 레이아웃(자식 컨트롤 리파렌팅)이 달라 전체 재구축
                while (DivisionViewCount > 0)
                {
                    DeleteSubViewControl(DivisionViewCount - 1);
                }
            }

            // The nested container exists only for mode 4; it is removed after the deletions above
            // have already taken its views out.
            if (count != 4 && splitRightBottomViews != null)
            {
                splitRightViews.Panel2.Controls.Remove(splitRightBottomViews);
                splitRightBottomViews.Dispose();
                splitRightBottomViews = null;
            }

            // Updated before any CreateSubViewControl call below, which reads it to choose the
            // mode-4 panels.
            _CurrentDivisionMode = count;

            if (count == 0)
            {
                splitViews.Panel2Collapsed = true;
                splitLeftViews.Panel2Collapsed = true;
                splitRightViews.Panel2Collapsed = true;
                view_count = 0;
            }
            else if (count == 1)
            {
                splitViews.Panel2Collapsed = false;
                splitLeftViews.Panel2Collapsed = true;
                splitRightViews.Panel2Collapsed = true;

                // The visible split is halved: an 800-pixel-wide splitViews gets SplitterDistance
                // 400.
                splitViews.SplitterDistance = splitViews.Width / 2;

                view_count = 1;
            }
            else if (count == 2)
            {
                splitViews.Panel2Collapsed = false;
                splitLeftViews.Panel2Collapsed = true;
                splitRightViews.Panel2Collapsed = false;

                splitViews.SplitterDistance = splitViews.Width / 2;
                splitRightViews.SplitterDistance = splitRightViews.Height / 2;

                view_count = 2;
            }
            else if (count == 3)
            {
                splitViews.Panel2Collapsed = false;
                splitLeftViews.Panel2Collapsed = false;
                splitRightViews.Panel2Collapsed = false;

                splitViews.SplitterDistance = splitViews.Width / 2;
                splitRightViews.SplitterDistance = splitRightViews.Height / 2;
                splitLeftViews.SplitterDistance = splitLeftViews.Height / 2;

                view_count = 3;
            }
            else if (count == 4) // model space 4뷰 (top/right + perspective/front 2사분면 분할)
            {
                // Mode 4 keeps the left column single and puts three views on the right: slot 0 in
                // splitRightViews.Panel1 and slots 1 and 2 in the two panels of
                // splitRightBottomViews inside Panel2.
                splitViews.Panel2Collapsed = false;
                splitLeftViews.Panel2Collapsed = true;
                splitRightViews.Panel2Collapsed = false;

                // The nested container is created once and reused while the mode stays 4.
                if (splitRightBottomViews == null)
                {
                    splitRightBottomViews = new SplitContainer();
                    splitRightBottomViews.Dock = DockStyle.Fill;
                    splitRightBottomViews.Orientation = Orientation.Horizontal;
                    splitRightViews.Panel2.Controls.Add(splitRightBottomViews);
                    ApplyChromeTheme(splitRightBottomViews);
                }

                // Example: with width 900 the main view side gets 600 pixels and the right column
                // the rest; with height 600 the upper right view gets 200.
                splitViews.SplitterDistance = splitViews.Width * 2 / 3;
                splitRightViews.SplitterDistance = splitRightViews.Height / 3;

                // Mode 4 uses three sub views, the same count as mode 3.
                view_count = 3;
            }

            // Deletion always takes the last filled slot, so the filled slots stay 0 to
            // DivisionViewCount-1.
            while (view_count < DivisionViewCount)
            {
                DeleteSubViewControl(DivisionViewCount - 1);
            }

            // Creation fills the next free slot; CreateSubViewControl sets DivisionViewCount to
            // that index plus one, which ends this loop.
            while (view_count > DivisionViewCount)
            {
                CreateSubViewControl(DivisionViewCount, mode);
            }

            // The bottom-right pair is split evenly once both of its views are in place.
            if (count == 4 && splitRightBottomViews != null)
            {
                splitRightBottomViews.SplitterDistance = splitRightBottomViews.Height / 2;
            }
        }

        /// <summary>
        /// Creates a core sub view and its ViewControl for slot index (0 to 2), stores both in
        /// SubViews and SubViewCtrls, and docks the control into the panel for that slot under the
        /// current division mode. Slot 0 gets a top camera, slot 1 a right camera and slot 2 a
        /// front camera.
        /// </summary>
        private void CreateSubViewControl(int index, SubViewInitMode mode = SubViewInitMode.DEFAULT)
        {
            if (index < 0 || index > 2) return;

            GalviTec.View subView = CoreCtrl.VIZCore.ViewManager.CreateSubView();
            ViewControl viewCtrl = new ViewControl(this);
            viewCtrl.Dock = DockStyle.Fill;
            viewCtrl.Initialize(subView);
            ApplyChromeTheme(viewCtrl);
            RegisterDropTargetsRecursive(viewCtrl);
            // SetSubViewCore only creates at index DivisionViewCount, a slot that deletion has
            // left empty.
            SubViewCtrls[index] = viewCtrl;
            SubViews[index] = subView;

            // Rendering of the new view is locked while its init mode, flags, parent and camera
            // are set, and unlocked in finally even if one of them throws.
            subView.LockRender();
            try
            {
                ApplySubViewInitMode(subView, mode);

                // View cube and view toolbar flags follow the control's current settings when the
                // sub view is created.
                subView.IsViewCubeEnabled = ViewCube.Enable;
                subView.IsViewToolbarEnabled = View.Toolbar.Enable;

                if (index == 0)
                {
                    splitRightViews.Panel1.Controls.Add(viewCtrl);
                    SubViews[index].Camera.Initialize(GalviTec.CameraDirection.Top);
                    // Set to index plus one rather than incremented, matching creation only at the
                    // next free slot.
                    DivisionViewCount = 1;
                }
                else if (index == 1)
                {
                    // In mode 4, slots 1 and 2 go into the nested container; if it is null, the
                    // regular panel is used instead.
                    if (_CurrentDivisionMode == 4 && splitRightBottomViews != null)
                    {
                        splitRightBottomViews.Panel1.Controls.Add(viewCtrl);
                    }
                    else
                    {
                        splitRightViews.Panel2.Controls.Add(viewCtrl);
                    }
                    SubViews[index].Camera.Initialize(GalviTec.CameraDirection.Right);
                    DivisionViewCount = 2;
                }
                else
                {
                    if (_CurrentDivisionMode == 4 && splitRightBottomViews != null)
                    {
                        splitRightBottomViews.Panel2.Controls.Add(viewCtrl);
                    }
                    else
                    {
                        splitLeftViews.Panel2.Controls.Add(viewCtrl);
                    }
                    SubViews[index].Camera.Initialize(GalviTec.CameraDirection.Front);
                    DivisionViewCount = 3;
                }
            }
            finally
            {
                subView.UnlockRender();
            }
        }

        /// <summary>
        /// Maps an id to a view: 0 is the main view, 1 to SubViews.Count map to SubViews[id-1], and
        /// anything else gives null. Example: id 2 returns SubViews[1], which may itself be null
        /// when that slot holds no sub view.
        /// </summary>
        internal GalviTec.View GetViewByIndex(int id)
        {
            if (id == 0)
            {
                return CoreCtrl.VIZCore.ViewManager.View;
            }

            int index = id - 1;
            if (index >= 0 && index < SubViews.Count)
            {
                return SubViews[index];
            }

            return null;
        }

        /// <summary>
        /// DEFAULT leaves the sub view as CreateSubView returned it. GLOBAL_SETTINGS copies the
        /// edge, SSAO, shadow, environment-map and lighting values from GetSetting. Any other mode
        /// copies the same properties from the active view.
        /// </summary>
        private void ApplySubViewInitMode(GalviTec.View subView, SubViewInitMode mode)
        {
            if (mode == SubViewInitMode.DEFAULT) return;

            if (mode == SubViewInitMode.GLOBAL_SETTINGS)
            {
                var setting = GetSetting();
                subView.IsEdgeEnabled = setting.EnableEdge;
                subView.IsSsaoEnabled = setting.EnableSsao;
                subView.IsShadowEnabled = setting.EnableShadow;
                subView.IsEnvironmentMapEnabled = setting.EnableEnvironmentMap;

                // Setting values are wrapped in new Color4, Vector3 and Color3 values, while the
                // active-view branch assigns that view's own property values.
                subView.EdgeColor = new Color4(setting.EdgeColor);
                subView.LightDirection = new Vector3(setting.LightDirectionX, setting.LightDirectionY, setting.LightDirectionZ);
                subView.AmbientColor = new Color3(setting.AmbientColor);
                subView.LightColor = new Color3(setting.LightColor);
                subView.Shininess = setting.Shininess;
                subView.SpecularIntensity = setting.SpecularIntensity;
            }
            else // ACTIVE_VIEW
            {
                var activeView = CoreCtrl.VIZCore.ViewManager.ActiveView;
                subView.IsEdgeEnabled = activeView.IsEdgeEnabled;
                subView.IsSsaoEnabled = activeView.IsSsaoEnabled;
                subView.IsShadowEnabled = activeView.IsShadowEnabled;
                subView.IsEnvironmentMapEnabled = activeView.IsEnvironmentMapEnabled;

                subView.EdgeColor = activeView.EdgeColor;
                subView.LightDirection = activeView.LightDirection;
                subView.AmbientColor = activeView.AmbientColor;
                subView.LightColor = activeView.LightColor;
                subView.Shininess = activeView.Shininess;
                subView.SpecularIntensity = activeView.SpecularIntensity;
            }
        }

        /// <summary>
        /// Reverses CreateSubViewControl for one slot: detaches the control from the panel chosen
        /// by _CurrentDivisionMode, disposes it, deletes the core sub view and decrements
        /// DivisionViewCount. It must run while _CurrentDivisionMode still names the layout the
        /// view was added under, or Remove targets a panel that does not hold the control.
        /// </summary>
        private void DeleteSubViewControl(int index)
        {
            if (index < 0 || index > 2) return;

            ViewControl viewCtrl = SubViewCtrls[index];
            if (_CurrentDivisionMode == 4)
            {
                if (index == 0) splitRightViews.Panel1.Controls.Remove(viewCtrl);
                else if (index == 1 && splitRightBottomViews != null) splitRightBottomViews.Panel1.Controls.Remove(viewCtrl);
                else if (index == 2 && splitRightBottomViews != null) splitRightBottomViews.Panel2.Controls.Remove(viewCtrl);
            }
            else
            {
                if (index == 0) splitRightViews.Panel1.Controls.Remove(viewCtrl);
                else if (index == 1) splitRightViews.Panel2.Controls.Remove(viewCtrl);
                else splitLeftViews.Panel2.Controls.Remove(viewCtrl);
            }

            viewCtrl.Dispose();
            SubViewCtrls[index] = null;

            CoreCtrl.VIZCore.ViewManager.DeleteSubView(SubViews[index]);
            SubViews[index] = null;

            // Decremented rather than set, so deletions must go from the highest slot down to keep
            // the count equal to the filled slots.
            DivisionViewCount--;
        }

        /// <summary>
        /// Reads the manipulator stored in the context menu's Tag and applies the chosen target,
        /// step mode or step size; it returns when Tag holds no TransformManipulator. Translation
        /// steps are plain numbers from 10000 down to 1, and rotation steps are degrees from 90
        /// down to 1.
        /// </summary>
        private void toolStripMenuItemTransformManipulator_Click(object sender, EventArgs e)
        {
            var manipulator = contextMenuTransformManipulator.Tag as TransformManipulator;
            if (manipulator == null) return;

            if (sender == toolStripMenuItemShowTransformManipulatorDialog)
            {
            }
            else if (sender == toolStripMenuItemTargetModel)
            {
                manipulator.Target = TransformTarget.Model;
            }
            else if (sender == toolStripMenuItemTargetManipulator)
            {
                manipulator.Target = TransformTarget.Manipulator;
            }
            else if (sender == toolStripMenuItemNormalStep)
            {
                manipulator.Step = TransformStep.NormalStep;
            }
            else if (sender == toolStripMenuItemFineStep)
            {
                manipulator.Step = TransformStep.FineStep;
            }
            else if (sender == toolStripMenuItemFreeStep)
            {
                manipulator.Step = TransformStep.FreeStep;
            }
            else if (sender == toolStripMenuItemSnap)
            {
                manipulator.Step = TransformStep.Snap;
            }
            else if (sender == toolStripMenuItemNormalTranslationStep10000)
            {
                // Normal and fine step sizes are separate properties, so choosing one leaves the
                // other unchanged.
                manipulator.NormalTranslationStep = 10000;
            }
            else if (sender == toolStripMenuItemNormalTranslationStep1000)
            {
                manipulator.NormalTranslationStep = 1000;
            }
            else if (sender == toolStripMenuItemNormalTranslationStep100)
            {
                manipulator.NormalTranslationStep = 100;
            }
            else if (sender == toolStripMenuItemFineTranslationStep10)
            {
                manipulator.FineTranslationStep = 10;
            }
            else if (sender == toolStripMenuItemFineTranslationStep1)
            {
                manipulator.FineTranslationStep = 1;
            }
            else if (sender == toolStripMenuItemNormalRotationStep90)
            {
                manipulator.NormalRotationStepDegree = 90;
            }
            else if (sender == toolStripMenuItemNormalRotationStep45)
            {
                manipulator.NormalRotationStepDegree = 45;
            }
            else if (sender == toolStripMenuItemNormalRotationStep30)
            {
                manipulator.NormalRotationStepDegree = 30;
            }
            else if (sender == toolStripMenuItemFineRotationStep15)
            {
                manipulator.FineRotationStepDegree = 15;
            }
            else if (sender == toolStripMenuItemFineRotationStep5)
            {
                manipulator.FineRotationStepDegree = 5;
            }
            else if (sender == toolStripMenuItemFineRotationStep1)
            {
                manipulator.FineRotationStepDegree = 1;
            }
        }

        /// <summary>
        /// Releases the components container only on the disposing path, not from a finalizer, then
        /// calls the UserControl implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

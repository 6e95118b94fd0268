/*
 * Hosts the animation list and the node list of a timeline editor and keeps them in step with the
 * core animation manager, the scene selection and the shared TimelineControl.Active instance. A
 * redraw runs as a chain: RedrawAnimationList rebuilds the animation rows, restores the selection
 * and asks the timeline to redraw its groups; OnFinishedRedrawGroupList then rebuilds the node
 * list and the timeline; OnFinishedRedrawNodeList mirrors the selected groups into the scene and
 * recomputes which parts are enabled. Two update guards keep grid SelectionChanged events from
 * re-entering that chain while a grid's data source is being replaced. Initialize must run before
 * events from the manager reach this control, and InitializeActionsPanel must run before any
 * action can be edited.
 */
namespace GalviTec.NET.Controls.Timeline
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using GalviTec.NET.Utility;

    /// <summary>
    /// WinForms user control with an animation grid and a node grid split left and right, each with
    /// its own toolbar; ILocalizable is met by SetLanguage.
    /// </summary>
    internal class AnimationControl : UserControl, ILocalizable
    {
        /// <summary>
        /// Playback state kept by the timeline side; NONE is -1 and the rest take implicit values,
        /// so PLAYED is 0, PAUSED 1, PAUSED_WITH_COMPLETED 2 and STOPPED 3.
        /// </summary>
        public enum AnimationPlayStatus
        {
            NONE = -1,
            PLAYED,
            PAUSED,
            PAUSED_WITH_COMPLETED,
            STOPPED
        }

        /// <summary>
        /// Set once the five AnimationManager handlers are attached, so repeated Initialize calls
        /// do not attach them twice and UnsubscribeEvents only detaches what was attached.
        /// </summary>
        private bool _isEventSubscribed;
        /// <summary>
        /// Active while RedrawAnimationList swaps the animation grid's data source;
        /// OnAnimationListSelectionChanged ignores events raised during that window.
        /// </summary>
        private readonly UpdateGuard _animationListEventGuard = new UpdateGuard();
        /// <summary>
        /// Active while RedrawNodeList swaps the node grid's data source, so the rebuild does not
        /// push a transient node selection into the scene.
        /// </summary>
        private readonly UpdateGuard _nodeListEventGuard = new UpdateGuard();

        /// <summary>
        /// Designer-created child controls; InitializeComponent creates and lays them out, and
        /// columns bind to item properties through DataPropertyName.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer splitLists;
        private ToolStrip tsAnimation;
        private ToolStripButton tsbAddAnimation;
        private ToolStripButton tsbDeleteAnimation;
        private ToolStripSeparator tsSepAnimation1;
        private ToolStripButton tsbActivate;
        private ToolStripButton tsbDeactivate;
        private ToolStripSeparator tsSepAnimation2;
        private ToolStripButton tsbSetAnimationTime;
        private ToolStripSeparator tsSepAnimation3;
        private ToolStripButton tsbExportJson;
        private ToolStripButton tsbImportJson;
        private DataGridView dgvAnimationList;
        private DataGridViewTextBoxColumn colAniName;
        private DataGridViewCheckBoxColumn colAniActive;
        private DataGridViewTextBoxColumn colAniDuration;
        private DataGridViewTextBoxColumn colAniStep;
        private ToolStrip tsNode;
        private ToolStripButton tsbAddNode;
        private ToolStripButton tsbDeleteNode;
        private ToolStripSeparator tsSepNode1;
        private ToolStripButton tsbSelectAllNode;
        private DataGridView dgvNodeList;
        private DataGridViewTextBoxColumn colNodeName;

        /// <summary>
        /// The most recently constructed instance, set in the constructor; other timeline code
        /// reaches this control through it.
        /// </summary>
        public static AnimationControl Active { get; private set; }
        internal GalviTecControl VIZCtrl { get; private set; }
        /// <summary>
        /// Returns null when either the host control or its core control is missing, so every
        /// method that needs the core checks for null first.
        /// </summary>
        public Core Core
        {
            get
            {
                if (VIZCtrl == null || VIZCtrl.CoreCtrl == null)
                    return null;
                return VIZCtrl.CoreCtrl.VIZCore;
            }
        }
        /// <summary>
        /// Reset to NONE whenever ActivateSelectedAnimation switches the active animation.
        /// </summary>
        public AnimationPlayStatus PlayStatus { get; set; }

        public AnimationControl()
        {
            // Active is published before InitializeComponent, so it already points to this
            // instance while the child controls are being built.
            AnimationControl.Active = this;
            InitializeComponent();

            // Column generation is off so the grids show only the designer columns, bound by
            // DataPropertyName to the item properties.
            this.dgvAnimationList.AutoGenerateColumns = false;
            this.dgvNodeList.AutoGenerateColumns = false;

            this.InitEvent();
        }

        /// <summary>
        /// Attaches toolbar and grid handlers once per instance; the select-all button clears first
        /// so the resulting SelectionChanged reflects the full set.
        /// </summary>
        private void InitEvent()
        {
            tsbAddAnimation.Click += (s, e) => AddAnimation();
            tsbDeleteAnimation.Click += (s, e) => DeleteAnimation();
            tsbActivate.Click += (s, e) => ActivateSelectedAnimation();
            tsbDeactivate.Click += (s, e) => DeactivateSelectedAnimation();
            tsbSetAnimationTime.Click += (s, e) => SetAnimationTime();
            tsbExportJson.Click += (s, e) => ExportAnimationsToFile();
            tsbImportJson.Click += (s, e) => ImportAnimationsFromFile();
            dgvAnimationList.SelectionChanged += OnAnimationListSelectionChanged;
            dgvAnimationList.CellDoubleClick += dgvAnimationList_CellDoubleClick;

            tsbAddNode.Click += (s, e) => AddAnimationNode();
            tsbDeleteNode.Click += (s, e) => DeleteAnimationNode();
            tsbSelectAllNode.Click += (s, e) => { dgvNodeList.ClearSelection(); dgvNodeList.SelectAll(); };
            dgvNodeList.SelectionChanged += dgvNodeList_SelectionChanged;
            dgvNodeList.MouseDown += dgvNodeList_MouseDown;
        }

        /// <summary>
        /// Stores the host control, subscribes to manager events only if a core is already
        /// available and not yet subscribed, then fills the animation list; a call made while Core
        /// is null subscribes nothing, and a later call can still subscribe.
        /// </summary>
        internal void Initialize(GalviTecControl ctrl)
        {
            VIZCtrl = ctrl;
            if (Core != null && !_isEventSubscribed)
            {
                Core.AnimationManager.Loaded += OnAnimationLoaded;
                Core.AnimationManager.Closed += OnAnimationClosed;
                Core.AnimationManager.Deleted += OnAnimationDeleted;
                Core.AnimationManager.Activated += OnAnimationActivated;
                Core.AnimationManager.Deactivated += OnAnimationDeactivated;
                _isEventSubscribed = true;
            }
            RedrawAnimationList();
        }

        internal Controls.Timeline.ActionPanels.AnimationActionsPanelControl ActionsPanel { get; private set; }

        #region Initialize Actions Panel

        /// <summary>
        /// Builds four callbacks that the action panels invoke and hands them to six editors;
        /// visibility and color/alpha panels receive no move-to-start callback, and all panels
        /// start collapsed.
        /// </summary>
        internal void InitializeActionsPanel(Controls.Timeline.ActionPanels.AnimationActionsPanelControl actionsPanel)
        {
            ActionsPanel = actionsPanel;

            // Jumps the timeline cursor to the lane item's start index and plays up to its end
            // index, so the user sees the span the action covers.
            Action<GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> MoveToStartFrame = (laneItem) =>
            {
                TimelineControl.Active.render.SetCurrentIndex(laneItem.StartIndex);
                TimelineControl.Active.render.StartAnimation(laneItem.EndIndex);
            };

            // Refreshes the group's track and then passes the action to OnAnimationActionAdded,
            // which recomputes the duration, adds a lane item and repaints.
            Action<GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> AnimationActionChangeValue = (laneItem) =>
            {
                TimelineControl.Active.render.UpdateAllAboutTrack(laneItem.AnimationGroupItem.GroupSeq);
                OnAnimationActionAdded(laneItem.AnimationGroupItem.AnimationGroup, laneItem.ActionBase);
            };

            // Applies an edit: only the panel for this action type is collapsed, a newly added
            // action is passed to OnAnimationActionAdded, and the duration is recomputed before
            // the repaint.
            Action<bool, GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> AnimationActionAddApply = (isAdd, laneItem) =>
            {
                ActionsPanel.CollapseActionPanel(laneItem.ActionBase.Type, true);

                if (isAdd)
                    OnAnimationActionAdded(laneItem.AnimationGroupItem.AnimationGroup, laneItem.ActionBase);
                TimelineControl.Active.render.SetAnimationDuration();
                TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
            };

            // Type and group sequence are read before any deletion because the lane item's action
            // is removed from its group when isAdd is true.
            Action<bool, GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> AnimationActionCancel = (isAdd, laneItem) =>
            {
                var type = laneItem.ActionBase.Type;
                var group = laneItem.AnimationGroupItem.GroupSeq;
                if (isAdd)
                {
                    laneItem.AnimationGroupItem.AnimationGroup.DeleteAction(laneItem.ActionBase);
                    // Passes true so OnAnimationActionDeleted leaves the other panels open; only
                    // this type's panel is collapsed on the next line.
                    OnAnimationActionDeleted(new List<GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> { laneItem }, true);
                }
                ActionsPanel.CollapseActionPanel(type, true);

                TimelineControl.Active.render.SetAnimationDuration();
                TimelineControl.Active.render.UpdateAllAboutTrack(group);
                TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
            };

            ActionsPanel.SetActionPanel(new ActionPanels.AnimationTranslationActionPanel(Core, MoveToStartFrame, AnimationActionChangeValue, AnimationActionAddApply, AnimationActionCancel));
            ActionsPanel.SetActionPanel(new ActionPanels.AnimationRotationActionPanel(Core, MoveToStartFrame, AnimationActionChangeValue, AnimationActionAddApply, AnimationActionCancel));
            ActionsPanel.SetActionPanel(new ActionPanels.AnimationLinkActionPanel(Core, MoveToStartFrame, AnimationActionChangeValue, AnimationActionAddApply, AnimationActionCancel));
            ActionsPanel.SetActionPanel(new ActionPanels.AnimationWireActionPanel(Core, MoveToStartFrame, AnimationActionChangeValue, AnimationActionAddApply, AnimationActionCancel));
            ActionsPanel.SetActionPanel(new ActionPanels.AnimationVisibilityActionPanel(Core, AnimationActionChangeValue, AnimationActionAddApply, AnimationActionCancel));
            ActionsPanel.SetActionPanel(new ActionPanels.AnimationColorAlphaActionPanel(Core, AnimationActionChangeValue, AnimationActionAddApply, AnimationActionCancel));
            ActionsPanel.CollapseAllActionPanel();
        }

        #endregion Initialize Actions Panel

        /// <summary>
        /// Mirror of Initialize; does nothing when nothing was subscribed or the core has gone,
        /// because the handlers cannot be detached from a missing manager.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            if (!_isEventSubscribed || Core == null)
                return;

            Core.AnimationManager.Loaded -= OnAnimationLoaded;
            Core.AnimationManager.Closed -= OnAnimationClosed;
            Core.AnimationManager.Deleted -= OnAnimationDeleted;
            Core.AnimationManager.Activated -= OnAnimationActivated;
            Core.AnimationManager.Deactivated -= OnAnimationDeactivated;
            _isEventSubscribed = false;
        }

        /// <summary>
        /// The handlers below wrap their UI work in SHInvoke and differ in how much state they
        /// reset.
        /// </summary>
        private void OnAnimationLoaded(object sender, EventArgs e)
        {
            this.SHInvoke(() =>
            {
                RedrawAnimationList();
            });
        }

        /// <summary>
        /// On close every list, lane and panel is emptied and nothing is rebuilt, since no
        /// animation data remains to show.
        /// </summary>
        private void OnAnimationClosed(object sender, EventArgs e)
        {
            this.SHInvoke(() =>
            {
                AnimationClear();
                TimelineControl.Active?.GroupClear();
                NodeClear();
                TimelineControl.Active?.render.ClearAllLaneItems();
                TimelineControl.Active?.RefreshTimeScaleCanvasAndTimelineCanvas();
                CollapseAllActionPanel();
                UpdateEnabled();
            });
        }

        /// <summary>
        /// After a delete the group, node and lane views are emptied first and the animation list
        /// is rebuilt last, which restarts the redraw chain for the remaining animations.
        /// </summary>
        private void OnAnimationDeleted(object sender, EventArgs e)
        {
            this.SHInvoke(() =>
            {
                TimelineControl.Active?.GroupClear();
                NodeClear();
                TimelineControl.Active?.render.ClearAllLaneItems();
                TimelineControl.Active?.RefreshTimeScaleCanvasAndTimelineCanvas();
                UpdateEnabled();

                RedrawAnimationList();
            });
        }

        /// <summary>
        /// Activation changes which panels may be enabled and which groups have nodes to show, so
        /// both are refreshed.
        /// </summary>
        private void OnAnimationActivated(object sender, EventArgs e)
        {
            this.SHInvoke(() =>
            {
                UpdateEnabled();
                RedrawNodeList();
            });
        }

        private void OnAnimationDeactivated(object sender, EventArgs e)
        {
            this.SHInvoke(() =>
            {
                UpdateEnabled();
                RedrawNodeList();
                CollapseAllActionPanel();
            });
        }

        /// <summary>
        /// User-driven row changes run the same follow-up as a finished redraw: the tick size is
        /// taken from the newly selected animation and the group list is redrawn.
        /// </summary>
        private void OnAnimationListSelectionChanged(object sender, EventArgs e)
        {
            if (_animationListEventGuard.IsActive)
                return;

            OnFinishedRedrawAnimationList();
        }

        /// <summary>
        /// The getter reads CurrentRow rather than SelectedRows and returns null when no row is
        /// current or the row is not bound to an AnimationItem.
        /// </summary>
        public Animation SelectedAnimation
        {
            get
            {
                if (dgvAnimationList.CurrentRow == null)
                    return null;

                AnimationItem item = dgvAnimationList.CurrentRow.DataBoundItem as AnimationItem;
                if (item == null)
                    return null;

                return item.Animation;
            }
            // Finds the first row whose item holds an Animation equal by == to the value, selects
            // it and makes its first cell current; when none matches the current selection is left
            // unchanged.
            set
            {
                for (int i = 0; i < dgvAnimationList.Rows.Count; i++)
                {
                    AnimationItem item = dgvAnimationList.Rows[i].DataBoundItem as AnimationItem;
                    if (item != null && item.Animation == value)
                    {
                        dgvAnimationList.ClearSelection();
                        dgvAnimationList.Rows[i].Selected = true;
                        dgvAnimationList.CurrentCell = dgvAnimationList.Rows[i].Cells[0];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when no row is selected or no selected row is bound to
        /// an AnimationNodeItem; callers test for both null and zero.
        /// </summary>
        public List<AnimationNodeItem> SelectedAnimationNodeItemList
        {
            get
            {
                if (dgvNodeList.SelectedRows.Count <= 0)
                    return null;

                List<AnimationNodeItem> items = new List<AnimationNodeItem> { };
                foreach (DataGridViewRow row in dgvNodeList.SelectedRows)
                {
                    AnimationNodeItem item = row.DataBoundItem as AnimationNodeItem;
                    if (item != null)
                        items.Add(item);
                }
                if (items.Count <= 0)
                    return null;
                return items;
            }
        }

        /// <summary>
        /// Projects the selected node items onto their Node objects, keeping the order of
        /// SelectedRows, and shares the null-on-empty contract.
        /// </summary>
        public List<Node> SelectedAnimationNodeList
        {
            get
            {
                List<AnimationNodeItem> items = SelectedAnimationNodeItemList;
                if (items == null || items.Count <= 0)
                    return null;

                List<Node> nodes = new List<Node> { };
                foreach (var item in items)
                {
                    nodes.Add(item.Node);
                }
                if (nodes.Count <= 0)
                    return null;
                return nodes;
            }
        }

        /// <summary>
        /// Ignored during RedrawNodeList; otherwise the grid selection is copied into the scene
        /// selection.
        /// </summary>
        private void dgvNodeList_SelectionChanged(object sender, EventArgs e)
        {
            if (_nodeListEventGuard.IsActive)
                return;

            UpdateNodesCoreSelectionBySelectedNodeList();
        }

        /// <summary>
        /// A mouse-down on empty grid area clears the row selection; that raises SelectionChanged,
        /// so the scene selection is cleared through dgvNodeList_SelectionChanged.
        /// </summary>
        private void dgvNodeList_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = dgvNodeList.HitTest(e.X, e.Y);
            if (hitTestInfo.Type == DataGridViewHitTestType.None)
            {
                dgvNodeList.ClearSelection();
            }
        }

        /// <summary>
        /// Replaces the scene selection with the grid's selected nodes inside one render lock;
        /// ClearCoreSelection gets false because this method already holds the lock, and with no
        /// rows selected the scene is left with nothing selected.
        /// </summary>
        private void UpdateNodesCoreSelectionBySelectedNodeList()
        {
            var app = Core;
            if (app == null)
                return;

            using (new RenderViewsLocker(app))
            {
                ClearCoreSelection(false);

                var nodes = SelectedAnimationNodeList;
                if (nodes == null || nodes.Count <= 0)
                    return;

                app.Scene.SelectNodes(nodes);
            }
        }

        /// <summary>
        /// Called when lane items are selected on the timeline: one item opens its editor in edit
        /// mode under a render lock, several collapse every editor, and an empty list changes
        /// nothing; laneItems must not be null.
        /// </summary>
        public virtual void OnLaneItemsSelected(List<GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> laneItems)
        {
            if (ActionsPanel == null)
                return;

            if (laneItems.Count == 1)
            {
                using (new RenderViewsLocker(Core))
                {
                    ActionsPanel.SetLaneItem(false, SelectedAnimation, laneItems[0]);
                }
            }
            else if (laneItems.Count > 1)
            {
                ActionsPanel.CollapseAllActionPanel();
            }
        }

        public void OnLaneItemUnselected()
        {
        }

        /// <summary>
        /// Recomputes the animation duration before adding the lane, then repaints so the time
        /// scale shows the new length.
        /// </summary>
        public void OnAnimationActionAdded(AnimationGroup aniGroup, AnimationActionBase action)
        {
            TimelineControl.Active.render.SetAnimationDuration();
            TimelineControl.Active.render.AddLaneItem(action, aniGroup);
            TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Duration is recomputed before the lanes go; panels collapse unless the caller asks to
        /// skip, as the cancel callback does.
        /// </summary>
        public void OnAnimationActionDeleted(List<GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> laneItemList, bool isSkipCollapseAllActionPanel = false)
        {
            TimelineControl.Active.render.SetAnimationDuration();
            foreach (var laneItem in laneItemList)
            {
                TimelineControl.Active.render.DeleteLaneItem(laneItem);
            }
            if (!isSkipCollapseAllActionPanel)
                CollapseAllActionPanel();
        }

        /// <summary>
        /// Same lane removal as OnAnimationActionDeleted but never touches the action panels.
        /// </summary>
        public void OnDeletedSelectedTimeOnTimeline(List<GalviTec.NET.Controls.Timeline.ValueObject.LaneItem> laneItemList)
        {
            TimelineControl.Active.render.SetAnimationDuration();
            foreach (var laneItem in laneItemList)
            {
                TimelineControl.Active.render.DeleteLaneItem(laneItem);
            }
        }

        /// <summary>
        /// Selects in the scene the union of nodes of every selected timeline group, each once; for
        /// groups {n1, n2} and {n2, n3} the scene receives [n1, n2, n3]. With no groups selected
        /// the scene selection is just cleared.
        /// </summary>
        private void UpdateNodesCoreSelectionBySelectedGroupList()
        {
            var app = Core;
            if (app == null)
                return;

            using (new RenderViewsLocker(app))
            {
                ClearCoreSelection(false);

                var groups = TimelineControl.Active.SelectedAnimationGroupList;
                if (groups == null || groups.Count <= 0)
                    return;

                List<Node> nodes = new List<Node>();
                foreach (var group in groups)
                {
                    foreach (var node in group.Nodes)
                    {
                        if (!nodes.Contains(node))
                            nodes.Add(node);
                    }
                }
                if (nodes.Count <= 0)
                    return;

                app.Scene.SelectNodes(nodes);
            }
        }

        /// <summary>
        /// Deselects every directly selected scene node; pass false only when the caller already
        /// holds the render-view lock, otherwise the views are locked, unlocked and rendered once
        /// here.
        /// </summary>
        public void ClearCoreSelection(bool needToLockRenderViews = true)
        {
            var app = Core;
            if (app == null)
                return;

            if (needToLockRenderViews)
                app.ViewManager.LockRenderViews();
            app.Scene.Query(NodeFilter.DirectSelected).SelectNodes(false);
            if (needToLockRenderViews)
            {
                app.ViewManager.UnlockRenderViews();
                app.ViewManager.RenderViews();
            }
        }

        /// <summary>
        /// Detaching the data source empties the grid; redraw paths pass true and repaint once
        /// after binding new data.
        /// </summary>
        internal void AnimationClear(bool isSkipRefresh = false)
        {
            dgvAnimationList.DataSource = null;
            if (!isSkipRefresh)
                dgvAnimationList.Refresh();
        }

        internal void NodeClear(bool isSkipRefresh = false)
        {
            dgvNodeList.DataSource = null;
            if (!isSkipRefresh)
                dgvNodeList.Refresh();
        }

        /// <summary>
        /// Captures the animation to reselect before the grid is emptied, since clearing the data
        /// source loses CurrentRow; toSelectAnimation wins over the current selection.
        /// </summary>
        public void RedrawAnimationList(Animation toSelectAnimation = null)
        {
            Animation current = toSelectAnimation ?? this.SelectedAnimation;

            try
            {
                // Events raised while the data source is replaced are suppressed by the guard;
                // selection restore and follow-up run in finally, after the guard ends.
                using (_animationListEventGuard.Begin())
                {
                    this.AnimationClear(true);

                    // Returning here with no core still runs the finally block, so the empty grid
                    // still triggers the downstream redraws.
                    if (this.Core == null)
                        return;

                    List<AnimationItem> animationItems = new List<AnimationItem> { };
                    foreach (var animation in this.Core.AnimationManager.Animations)
                    {
                        // Animations the manager reports as invalid are skipped, so the grid can
                        // show fewer rows than the manager holds.
                        if (!animation.IsValid)
                            continue;
                        AnimationItem animationItem = new AnimationItem(animation);
                        animationItems.Add(animationItem);
                    }

                    dgvAnimationList.DataSource = animationItems;
                }
            }
            finally
            {
                // Reselecting inside finally also covers an exception during binding; if the
                // animation is no longer listed the setter finds no row and leaves the selection
                // alone.
                if (current != null)
                    this.SelectedAnimation = current;
                OnFinishedRedrawAnimationList();
            }
        }

        /// <summary>
        /// Sets the timeline's default tick from the step interval in TimeSpan ticks of 100 ns, so
        /// a step of 0.1 s gives 1,000,000; the group list is redrawn even with no animation
        /// selected.
        /// </summary>
        private void OnFinishedRedrawAnimationList()
        {
            if (this.SelectedAnimation != null && TimelineControl.Active != null)
                TimelineControl.Active.render.timeScaler.IndexDefaultTick = this.SelectedAnimation.StepInterval.Ticks;

            RedrawGroupList();
        }

        /// <summary>
        /// Repaints existing rows, for example after an item property changed, without rebuilding
        /// items or restarting the redraw chain.
        /// </summary>
        public void RedrawAnimationListWithoutRefreshDataSource()
        {
            dgvAnimationList.Refresh();
        }

        public void RedrawGroupList()
        {
            TimelineControl.Active?.RedrawGroupList();
        }

        /// <summary>
        /// Callback for the timeline's group redraw; continues the chain with the node list and
        /// then the timeline lanes.
        /// </summary>
        public void OnFinishedRedrawGroupList()
        {
            RedrawNodeList();
            RedrawTimeline();
        }

        /// <summary>
        /// Rebuilds the node rows from the timeline's selected groups, one row per valid node per
        /// group, so a node in two selected groups appears twice; the grid starts with no rows
        /// selected.
        /// </summary>
        public void RedrawNodeList()
        {
            try
            {
                using (_nodeListEventGuard.Begin())
                {
                    this.NodeClear(true);

                    List<AnimationGroupItem> animationGroupItems = TimelineControl.Active?.SelectedAnimationGroupItemList;
                    // With no timeline or no selected group the list stays empty, but finally
                    // still syncs the scene and recomputes enabled state.
                    if (animationGroupItems == null)
                        return;

                    List<AnimationNodeItem> animationNodeItems = new List<AnimationNodeItem> { };
                    foreach (var animationGroupItem in animationGroupItems)
                    {
                        foreach (var node in animationGroupItem.AnimationGroup.Nodes)
                        {
                            if (!node.IsValid)
                                continue;
                            AnimationNodeItem animationNodeItem = new AnimationNodeItem(node, animationGroupItem);
                            animationNodeItems.Add(animationNodeItem);
                        }
                    }

                    dgvNodeList.DataSource = animationNodeItems;
                    dgvNodeList.ClearSelection();
                }
            }
            finally
            {
                // Runs after the guard is released so the scene selection and enabled state
                // reflect the new rows.
                OnFinishedRedrawNodeList();
            }
        }

        /// <summary>
        /// Node rows start unselected, so the scene selection is derived from the selected groups
        /// rather than from the node grid.
        /// </summary>
        private void OnFinishedRedrawNodeList()
        {
            UpdateNodesCoreSelectionBySelectedGroupList();
            UpdateEnabled();
        }

        public void RedrawTimeline()
        {
            TimelineControl.Active?.RedrawTimeline();
        }

        /// <summary>
        /// Callback for the end of a timeline redraw; only repaints the time-scale and timeline
        /// canvases.
        /// </summary>
        public void OnFinishedRedrawTimeline()
        {
            TimelineControl.Active?.RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Recomputes enabled state in three cases: no opened file disables everything; a missing
        /// or inactive selected animation disables the node pane and the timeline; an active one
        /// enables the timeline and the node pane only while the timeline has a selected group
        /// list. Nothing happens without a timeline, and the canvases repaint even if a branch
        /// throws.
        /// </summary>
        public void UpdateEnabled()
        {
            if (TimelineControl.Active == null)
                return;

            try
            {
                if (this.Core != null && this.Core.IsFileOpened)
                {
                    this.Enabled = true;
                    if (this.SelectedAnimation == null || !this.SelectedAnimation.IsActive)
                    {
                        this.splitLists.Panel2.Enabled = false;
                        CollapseAllActionPanel();
                        TimelineControl.Active.Enabled = false;
                    }
                    else
                    {
                        var aniGroupLists = TimelineControl.Active.SelectedAnimationGroupItemList;
                        var isGroupSelected = aniGroupLists == null ? false : true;
                        this.splitLists.Panel2.Enabled = isGroupSelected;

                        TimelineControl.Active.Enabled = true;
                    }
                }
                else
                {
                    this.Enabled = false;
                    CollapseAllActionPanel();
                    TimelineControl.Active.Enabled = false;
                }
            }
            finally
            {
                TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
            }
        }

        /// <summary>
        /// Creates an animation through the host's wrapper after the add dialog returns OK, copies
        /// step interval and duration from the dialog, reloads the list with the new core animation
        /// selected and activates it; activation relies on that redraw having made it the selected
        /// row.
        /// </summary>
        public void AddAnimation()
        {
            var core = this.Core;
            if (core == null)
                return;

            var dlg = new AnimationAddEditDialog(Core, null);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            var animation = VIZCtrl.Animation.CreateAnimation(dlg.NameText);
            if (animation == null)
                return;

            animation.StepInterval = dlg.StepInterval;
            animation.Duration = dlg.Duration;

            RedrawAnimationList(animation.AnimationInCore);
            ActivateSelectedAnimation();
        }

        /// <summary>
        /// Deletes the selected animation through its wrapper; confirmation is asked only when it
        /// has groups, so an empty animation is removed at once. The list itself is not rebuilt
        /// here; OnAnimationDeleted does that when the manager raises Deleted.
        /// </summary>
        public void DeleteAnimation()
        {
            var selectedAnimation = this.SelectedAnimation;
            if (selectedAnimation == null)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01680", "삭제할 애니메이션을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool toDelete = true;
            if (selectedAnimation.Groups.Count > 0)
            {
                toDelete = false;

                if (MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01708", "애니메이션을 삭제하시겠습니까?"), GalviTec.NET.Manager.LanguageManager.GetString("T0002", "확인"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    toDelete = true;
                }
            }

            if (!toDelete)
                return;

            // An active animation is deactivated before removal so the deactivation handlers run
            // while it still exists.
            if (selectedAnimation.IsActive)
            {
                selectedAnimation.Deactivate();
            }

            var aniWrap = FindWrapper(selectedAnimation);
            if (aniWrap != null)
                VIZCtrl.Animation.DeleteAnimation(aniWrap);
        }

        /// <summary>
        /// Linear search of the host's wrapper list by the wrapped core animation reference; null
        /// when there is no host or no wrapper matches.
        /// </summary>
        private GalviTec.NET.Data.Animation FindWrapper(Animation animationInCore)
        {
            if (VIZCtrl == null)
                return null;

            foreach (var ani in VIZCtrl.Animation.Animations)
            {
                if (ani.AnimationInCore == animationInCore)
                    return ani;
            }

            return null;
        }

        /// <summary>
        /// Header double-clicks give a negative row index and are ignored; any data row toggles
        /// activation of the selected animation.
        /// </summary>
        private void dgvAnimationList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            ToggleActiveStateForSelectedAnimation();
        }

        public void ToggleActiveStateForSelectedAnimation()
        {
            var selectedAnimation = this.SelectedAnimation;
            if (selectedAnimation == null)
                return;

            if (selectedAnimation.IsActive)
            {
                DeactivateSelectedAnimation();
            }
            else
            {
                ActivateSelectedAnimation();
            }
        }

        /// <summary>
        /// Keeps at most one animation active through this path by deactivating the manager's
        /// active animation first; reselecting an already active animation does nothing.
        /// </summary>
        public void ActivateSelectedAnimation()
        {
            var selectedAnimation = this.SelectedAnimation;
            if (selectedAnimation == null)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01752", "활성화할 애니메이션을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (selectedAnimation.IsActive)
                return;

            this.Core.AnimationManager.ActiveAnimation?.Deactivate();
            selectedAnimation.Activate();

            // Playback state is reset because the animation being played has changed.
            this.PlayStatus = AnimationPlayStatus.NONE;

            RedrawAnimationList();
        }

        /// <summary>
        /// Deactivating an inactive animation does nothing; otherwise the list is rebuilt so the
        /// active column and enabled state update.
        /// </summary>
        public void DeactivateSelectedAnimation()
        {
            var selectedAnimation = this.SelectedAnimation;
            if (selectedAnimation == null)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01676", "비활성화할 애니메이션을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!selectedAnimation.IsActive)
                return;

            selectedAnimation.Deactivate();
            RedrawAnimationList();
        }

        /// <summary>
        /// Opens the edit dialog with the selected animation and, on OK, writes back name, step
        /// interval and duration; the redraw keeps it selected and the follow-up picks up the new
        /// tick size.
        /// </summary>
        public void SetAnimationTime()
        {
            var selectedAnimation = this.SelectedAnimation;
            if (selectedAnimation == null)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01692", "시간 설정을 변경 할 애니메이션을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var dlg = new AnimationAddEditDialog(Core, selectedAnimation);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            selectedAnimation.Name = dlg.NameText;
            selectedAnimation.StepInterval = dlg.StepInterval;
            selectedAnimation.Duration = dlg.Duration;

            RedrawAnimationList(selectedAnimation);
        }

        /// <summary>
        /// Export needs at least one wrapper animation; the result of ExportAnimations picks a
        /// success or a warning message.
        /// </summary>
        public void ExportAnimationsToFile()
        {
            if (VIZCtrl == null)
                return;

            if (VIZCtrl.Animation.Animations.Count <= 0)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01660", "내보낼 애니메이션이 없습니다."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var dlg = new SaveFileDialog())
            {
                dlg.Title = GalviTec.NET.Manager.LanguageManager.GetString("T01700", "애니메이션 내보내기");
                dlg.Filter = "JSON 파일(*.json)|*.json";
                dlg.DefaultExt = "json";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                if (VIZCtrl.Animation.ExportAnimations(dlg.FileName))
                {
                    MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01707", "애니메이션을 내보냈습니다."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01701", "애니메이션 내보내기에 실패했습니다."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Import reports failure when the count is zero or less; otherwise the list is rebuilt and
        /// the message adds a second line when nodes were skipped, so 3 imported with 2 skipped
        /// yields two lines.
        /// </summary>
        public void ImportAnimationsFromFile()
        {
            if (VIZCtrl == null)
                return;

            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = GalviTec.NET.Manager.LanguageManager.GetString("T01699", "애니메이션 가져오기");
                dlg.Filter = "JSON 파일(*.json)|*.json";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                int skipped;
                int imported = VIZCtrl.Animation.ImportAnimations(dlg.FileName, out skipped);
                if (imported <= 0)
                {
                    MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01646", "가져올 애니메이션이 없거나 파일을 읽지 못했습니다."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                RedrawAnimationList();

                var msg = string.Format(GalviTec.NET.Manager.LanguageManager.GetString("T01698", "애니메이션 {0}개를 가져왔습니다."), imported);
                if (skipped > 0)
                    msg += Environment.NewLine + string.Format("(모델에서 찾지 못해 건너뛴 노드: {0}개)", skipped);
                MessageBox.Show(msg, GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Both helpers do nothing until InitializeActionsPanel has supplied a panel.
        /// </summary>
        public void RefreshInUseActionPanel()
        {
            ActionsPanel?.RefreshInUseActionPanel();
        }

        public void CollapseAllActionPanel()
        {
            ActionsPanel?.CollapseAllActionPanel();
        }

        /// <summary>
        /// Pairs each valid action with its group item across every timeline group; groupCount is
        /// the number of groups even when null is returned for having no valid action, so 2 groups
        /// with 3 valid and 1 invalid action give groupCount 2 and three pairs.
        /// </summary>
        public List<Tuple<AnimationActionBase, AnimationGroupItem>> GetAllAnimationActionsFromAllGroups(out int groupCount)
        {
            var aniGroupItems = TimelineControl.Active.GetAllAnimationGroupItemList();
            if (aniGroupItems == null || aniGroupItems.Count <= 0)
            {
                groupCount = 0;
                return null;
            }

            groupCount = aniGroupItems.Count;

            List<Tuple<AnimationActionBase, AnimationGroupItem>> aniActionItems = new List<Tuple<AnimationActionBase, AnimationGroupItem>> { };
            foreach (var aniGroupItem in aniGroupItems)
            {
                foreach (var action in aniGroupItem.AnimationGroup.Actions)
                {
                    if (!action.IsValid)
                        continue;
                    aniActionItems.Add(new Tuple<AnimationActionBase, AnimationGroupItem>(action, aniGroupItem));
                }
            }
            if (aniActionItems.Count <= 0)
                return null;

            return aniActionItems;
        }

        /// <summary>
        /// Playback is paused before validation, so even a rejected request stops the timeline;
        /// exactly one selected group is required.
        /// </summary>
        private AnimationGroup GetSingleSelectedGroupForAction()
        {
            // 액션 추가 전 타임라인 일시중지
            TimelineControl.Active.render.PauseAnimation();

            var selectedGroups = TimelineControl.Active.SelectedAnimationGroupList;
            if (selectedGroups == null || selectedGroups.Count <= 0)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01714", "액션을 추가할 그룹을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            if (selectedGroups.Count > 1)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01713", "액션을 추가할 그룹을 1개만 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            return selectedGroups[0];
        }

        /// <summary>
        /// Each Add*Action method creates an action at the timeline's current start tick in the
        /// single selected group, adds its lane and opens its editor with isAdd true, so the cancel
        /// callback removes it again; this one uses 1 second along the unit X axis.
        /// </summary>
        public void AddTranslationAction()
        {
            var group = GetSingleSelectedGroupForAction();
            if (group == null)
                return;

            var action = group.CreateTranslationAction(TimeSpan.FromTicks(TimelineControl.Active.render.GetCurrentStartTick()), TimeSpan.FromSeconds(1), Vector3.UnitX, 1000);
            var laneItem = TimelineControl.Active.render.AddLaneItem(action, group);
            ActionsPanel?.SetLaneItem(true, this.SelectedAnimation, laneItem);
        }

        /// <summary>
        /// Default rotation lasts 1 second, turns π/2 about the unit Z axis and pivots on the
        /// group's bounding-box center.
        /// </summary>
        public void AddRotationAction()
        {
            var group = GetSingleSelectedGroupForAction();
            if (group == null)
                return;

            var action = group.CreateRotationAction(TimeSpan.FromTicks(TimelineControl.Active.render.GetCurrentStartTick()), TimeSpan.FromSeconds(1), group.BoundingBox.Center, Vector3.UnitZ, (float)(Math.PI / 2));
            var laneItem = TimelineControl.Active.render.AddLaneItem(action, group);
            ActionsPanel?.SetLaneItem(true, this.SelectedAnimation, laneItem);
        }

        /// <summary>
        /// Link and wire actions start without a target, passed as null, and last 1 second until
        /// edited.
        /// </summary>
        public void AddLinkAction()
        {
            var group = GetSingleSelectedGroupForAction();
            if (group == null)
                return;

            var action = group.CreateLinkAction(TimeSpan.FromTicks(TimelineControl.Active.render.GetCurrentStartTick()), TimeSpan.FromSeconds(1), null);
            var laneItem = TimelineControl.Active.render.AddLaneItem(action, group);
            ActionsPanel?.SetLaneItem(true, this.SelectedAnimation, laneItem);
        }

        public void AddWireAction()
        {
            var group = GetSingleSelectedGroupForAction();
            if (group == null)
                return;

            var action = group.CreateWireAction(TimeSpan.FromTicks(TimelineControl.Active.render.GetCurrentStartTick()), TimeSpan.FromSeconds(1), null);
            var laneItem = TimelineControl.Active.render.AddLaneItem(action, group);
            ActionsPanel?.SetLaneItem(true, this.SelectedAnimation, laneItem);
        }

        /// <summary>
        /// Visibility and color/alpha actions take only a start time plus a value, true or null,
        /// and have no duration argument here.
        /// </summary>
        public void AddVisibilityAction()
        {
            var group = GetSingleSelectedGroupForAction();
            if (group == null)
                return;

            var action = group.CreateVisibilityAction(TimeSpan.FromTicks(TimelineControl.Active.render.GetCurrentStartTick()), true);
            var laneItem = TimelineControl.Active.render.AddLaneItem(action, group);
            ActionsPanel?.SetLaneItem(true, this.SelectedAnimation, laneItem);
        }

        public void AddColorAction()
        {
            var group = GetSingleSelectedGroupForAction();
            if (group == null)
                return;

            var action = group.CreateColorAlphaAction(TimeSpan.FromTicks(TimelineControl.Active.render.GetCurrentStartTick()), null);
            var laneItem = TimelineControl.Active.render.AddLaneItem(action, group);
            ActionsPanel?.SetLaneItem(true, this.SelectedAnimation, laneItem);
        }

        /// <summary>
        /// Adds to the single selected group every node of every entity directly selected in the
        /// scene; when AddNodes refuses, the user gets an explanation and the node list is not
        /// redrawn.
        /// </summary>
        public void AddAnimationNode()
        {
            var selectedGroups = TimelineControl.Active.SelectedAnimationGroupList;
            if (selectedGroups == null || selectedGroups.Count <= 0)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01665", "노드를 추가할 그룹을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (selectedGroups.Count > 1)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01664", "노드를 추가할 그룹을 1개만 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var group = selectedGroups[0];

            var result = this.Core.Scene.Query(NodeFilter.DirectSelected);
            if (result.IsEmpty)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01671", "모델트리에서 추가할 노드를 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<Node> nodes = new List<Node> { };
            foreach (var entity in result.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    nodes.Add(node);
                }
            }

            if (group.AddNodes(nodes))
                RedrawNodeList();
            else
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01666", "노드를 추가할 때 해당 노드 및 모든 자식 노드들이 다른 그룹에 포함되어 있지 않아야 합니다.\r\n추가하고자 하는 노드가 다른 그룹에 이미 포함되어 있는 경우 관절 구조를 고려하여 적절히 분리하여 중복되지 않게 그룹에 분배해야 합니다."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Each selected row removes its node from the group that row came from, so one call can
        /// touch several groups; the list is rebuilt afterwards.
        /// </summary>
        public void DeleteAnimationNode()
        {
            var nodeItems = this.SelectedAnimationNodeItemList;
            if (nodeItems == null || nodeItems.Count <= 0)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01679", "삭제할 노드를 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01663", "노드를 삭제하시겠습니까?"), GalviTec.NET.Manager.LanguageManager.GetString("T0002", "확인"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // 그룹에서 선택된 노드 삭제
            foreach (var nodeItem in nodeItems)
            {
                nodeItem.AnimationGroupItem.AnimationGroup.RemoveNode(nodeItem.Node);
            }

            RedrawNodeList();
        }

        /// <summary>
        /// Copies each group's node collection before RemoveNodes so removal does not change the
        /// collection being passed in.
        /// </summary>
        public void DeleteAllAnimationNodeOnSelectedGroups()
        {
            var selectedGroups = TimelineControl.Active.SelectedAnimationGroupList;

            if (selectedGroups == null || selectedGroups.Count <= 0)
            {
                MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01737", "전체 노드를 삭제할 그룹을 선택해 주세요."), GalviTec.NET.Manager.LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show(GalviTec.NET.Manager.LanguageManager.GetString("T01736", "전체 노드를 삭제하시겠습니까?"), GalviTec.NET.Manager.LanguageManager.GetString("T0002", "확인"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // 선택된 그룹에 모든 노드 삭제
            foreach (var group in selectedGroups)
            {
                var nodes = new List<Node>(group.Nodes);
                group.RemoveNodes(nodes);
            }

            RedrawNodeList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 900×190 layout: the animation grid on the left with a 480-pixel splitter, the
        /// node grid on the right, both read-only full-row grids; the animation grid allows one
        /// selected row, the node grid several.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitLists = new SplitContainer();
            this.tsAnimation = new ToolStrip();
            this.tsbAddAnimation = new ToolStripButton();
            this.tsbDeleteAnimation = new ToolStripButton();
            this.tsSepAnimation1 = new ToolStripSeparator();
            this.tsbActivate = new ToolStripButton();
            this.tsbDeactivate = new ToolStripButton();
            this.tsSepAnimation2 = new ToolStripSeparator();
            this.tsbSetAnimationTime = new ToolStripButton();
            this.tsSepAnimation3 = new ToolStripSeparator();
            this.tsbExportJson = new ToolStripButton();
            this.tsbImportJson = new ToolStripButton();
            this.dgvAnimationList = new DataGridView();
            this.colAniName = new DataGridViewTextBoxColumn();
            this.colAniActive = new DataGridViewCheckBoxColumn();
            this.colAniDuration = new DataGridViewTextBoxColumn();
            this.colAniStep = new DataGridViewTextBoxColumn();
            this.tsNode = new ToolStrip();
            this.tsbAddNode = new ToolStripButton();
            this.tsbDeleteNode = new ToolStripButton();
            this.tsSepNode1 = new ToolStripSeparator();
            this.tsbSelectAllNode = new ToolStripButton();
            this.dgvNodeList = new DataGridView();
            this.colNodeName = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.splitLists).BeginInit();
            this.splitLists.Panel1.SuspendLayout();
            this.splitLists.Panel2.SuspendLayout();
            this.splitLists.SuspendLayout();
            this.tsAnimation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvAnimationList).BeginInit();
            this.tsNode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvNodeList).BeginInit();
            this.SuspendLayout();
            // 
            // splitLists
            // 
            this.splitLists.Dock = DockStyle.Fill;
            this.splitLists.Location = new Point(0, 0);
            this.splitLists.Name = "splitLists";
            this.splitLists.Panel1.Controls.Add(this.dgvAnimationList);
            this.splitLists.Panel1.Controls.Add(this.tsAnimation);
            this.splitLists.Panel2.Controls.Add(this.dgvNodeList);
            this.splitLists.Panel2.Controls.Add(this.tsNode);
            this.splitLists.Size = new Size(900, 190);
            this.splitLists.SplitterDistance = 480;
            this.splitLists.TabIndex = 0;
            // 
            // tsAnimation
            // 
            this.tsAnimation.GripStyle = ToolStripGripStyle.Hidden;
            this.tsAnimation.Items.AddRange(new ToolStripItem[] {
                this.tsbAddAnimation,
                this.tsbDeleteAnimation,
                this.tsSepAnimation1,
                this.tsbActivate,
                this.tsbDeactivate,
                this.tsSepAnimation2,
                this.tsbSetAnimationTime,
                this.tsSepAnimation3,
                this.tsbExportJson,
                this.tsbImportJson});
            this.tsAnimation.Location = new Point(0, 0);
            this.tsAnimation.Name = "tsAnimation";
            this.tsAnimation.Size = new Size(480, 25);
            this.tsAnimation.TabIndex = 0;
            // 
            // tsbAddAnimation
            // 
            this.tsbAddAnimation.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbAddAnimation.Image = GalviTec.NET.Properties.Resources.Command_Add_16x16;
            this.tsbAddAnimation.ImageTransparentColor = Color.Magenta;
            this.tsbAddAnimation.Name = "tsbAddAnimation";
            this.tsbAddAnimation.Size = new Size(59, 22);
            this.tsbAddAnimation.Text = "추가";
            this.tsbAddAnimation.ToolTipText = "애니메이션 추가";
            // 
            // tsbDeleteAnimation
            // 
            this.tsbDeleteAnimation.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbDeleteAnimation.Image = GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.tsbDeleteAnimation.ImageTransparentColor = Color.Magenta;
            this.tsbDeleteAnimation.Name = "tsbDeleteAnimation";
            this.tsbDeleteAnimation.Size = new Size(59, 22);
            this.tsbDeleteAnimation.Text = "삭제";
            this.tsbDeleteAnimation.ToolTipText = "애니메이션 삭제";
            // 
            // tsbActivate
            // 
            this.tsbActivate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbActivate.Name = "tsbActivate";
            this.tsbActivate.Size = new Size(51, 22);
            this.tsbActivate.Text = "활성화";
            this.tsbActivate.ToolTipText = "애니메이션 활성화";
            // 
            // tsbDeactivate
            // 
            this.tsbDeactivate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbDeactivate.Name = "tsbDeactivate";
            this.tsbDeactivate.Size = new Size(63, 22);
            this.tsbDeactivate.Text = "비활성화";
            this.tsbDeactivate.ToolTipText = "애니메이션 비활성화";
            // 
            // tsbSetAnimationTime
            // 
            this.tsbSetAnimationTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbSetAnimationTime.Name = "tsbSetAnimationTime";
            this.tsbSetAnimationTime.Size = new Size(63, 22);
            this.tsbSetAnimationTime.Text = "시간설정";
            this.tsbSetAnimationTime.ToolTipText = "총 시간/시간 간격 설정";
            // 
            // tsbExportJson
            // 
            this.tsbExportJson.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbExportJson.Image = GalviTec.NET.Properties.Resources.Export_16x16;
            this.tsbExportJson.ImageTransparentColor = Color.Magenta;
            this.tsbExportJson.Name = "tsbExportJson";
            this.tsbExportJson.Size = new Size(75, 22);
            this.tsbExportJson.Text = "내보내기";
            this.tsbExportJson.ToolTipText = "애니메이션을 JSON 파일로 내보내기";
            // 
            // tsbImportJson
            // 
            this.tsbImportJson.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbImportJson.Image = GalviTec.NET.Properties.Resources.File_Open_16x16;
            this.tsbImportJson.ImageTransparentColor = Color.Magenta;
            this.tsbImportJson.Name = "tsbImportJson";
            this.tsbImportJson.Size = new Size(75, 22);
            this.tsbImportJson.Text = "가져오기";
            this.tsbImportJson.ToolTipText = "JSON 파일에서 애니메이션 가져오기";
            // 
            // dgvAnimationList
            // 
            this.dgvAnimationList.AllowUserToAddRows = false;
            this.dgvAnimationList.AllowUserToDeleteRows = false;
            this.dgvAnimationList.AllowUserToResizeRows = false;
            this.dgvAnimationList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAnimationList.BackgroundColor = Color.White;
            this.dgvAnimationList.BorderStyle = BorderStyle.None;
            this.dgvAnimationList.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvAnimationList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnimationList.Columns.AddRange(new DataGridViewColumn[] {
                this.colAniName,
                this.colAniActive,
                this.colAniDuration,
                this.colAniStep});
            this.dgvAnimationList.Dock = DockStyle.Fill;
            this.dgvAnimationList.GridColor = Color.FromArgb(235, 235, 235);
            this.dgvAnimationList.Location = new Point(0, 25);
            this.dgvAnimationList.MultiSelect = false;
            this.dgvAnimationList.Name = "dgvAnimationList";
            this.dgvAnimationList.ReadOnly = true;
            this.dgvAnimationList.RowHeadersVisible = false;
            this.dgvAnimationList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAnimationList.Size = new Size(480, 165);
            this.dgvAnimationList.TabIndex = 1;
            // 
            // colAniName
            // 
            this.colAniName.DataPropertyName = "Name";
            this.colAniName.FillWeight = 40F;
            this.colAniName.HeaderText = "이름";
            this.colAniName.Name = "colAniName";
            this.colAniName.ReadOnly = true;
            // 
            // colAniActive
            // 
            this.colAniActive.DataPropertyName = "IsActive";
            this.colAniActive.FillWeight = 18F;
            this.colAniActive.HeaderText = "활성화";
            this.colAniActive.Name = "colAniActive";
            this.colAniActive.ReadOnly = true;
            // 
            // colAniDuration
            // 
            this.colAniDuration.DataPropertyName = "Duration";
            this.colAniDuration.FillWeight = 24F;
            this.colAniDuration.HeaderText = "총 시간";
            this.colAniDuration.Name = "colAniDuration";
            this.colAniDuration.ReadOnly = true;
            // 
            // colAniStep
            // 
            this.colAniStep.DataPropertyName = "StepInterval";
            this.colAniStep.FillWeight = 18F;
            this.colAniStep.HeaderText = "시간 간격";
            this.colAniStep.Name = "colAniStep";
            this.colAniStep.ReadOnly = true;
            // 
            // tsNode
            // 
            this.tsNode.GripStyle = ToolStripGripStyle.Hidden;
            this.tsNode.Items.AddRange(new ToolStripItem[] {
                this.tsbAddNode,
                this.tsbDeleteNode,
                this.tsSepNode1,
                this.tsbSelectAllNode});
            this.tsNode.Location = new Point(0, 0);
            this.tsNode.Name = "tsNode";
            this.tsNode.Size = new Size(416, 25);
            this.tsNode.TabIndex = 0;
            // 
            // tsbAddNode
            // 
            this.tsbAddNode.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbAddNode.Image = GalviTec.NET.Properties.Resources.Command_Add_16x16;
            this.tsbAddNode.ImageTransparentColor = Color.Magenta;
            this.tsbAddNode.Name = "tsbAddNode";
            this.tsbAddNode.Size = new Size(75, 22);
            this.tsbAddNode.Text = "노드추가";
            this.tsbAddNode.ToolTipText = "3D 뷰에서 선택한 노드를 그룹에 추가";
            // 
            // tsbDeleteNode
            // 
            this.tsbDeleteNode.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.tsbDeleteNode.Image = GalviTec.NET.Properties.Resources.Node_Remove_16x16;
            this.tsbDeleteNode.ImageTransparentColor = Color.Magenta;
            this.tsbDeleteNode.Name = "tsbDeleteNode";
            this.tsbDeleteNode.Size = new Size(75, 22);
            this.tsbDeleteNode.Text = "노드삭제";
            this.tsbDeleteNode.ToolTipText = "선택한 노드를 그룹에서 삭제";
            // 
            // tsbSelectAllNode
            // 
            this.tsbSelectAllNode.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbSelectAllNode.Name = "tsbSelectAllNode";
            this.tsbSelectAllNode.Size = new Size(63, 22);
            this.tsbSelectAllNode.Text = "모두 선택";
            this.tsbSelectAllNode.ToolTipText = "노드 모두 선택";
            // 
            // dgvNodeList
            // 
            this.dgvNodeList.AllowUserToAddRows = false;
            this.dgvNodeList.AllowUserToDeleteRows = false;
            this.dgvNodeList.AllowUserToResizeRows = false;
            this.dgvNodeList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNodeList.BackgroundColor = Color.White;
            this.dgvNodeList.BorderStyle = BorderStyle.None;
            this.dgvNodeList.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvNodeList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeList.Columns.AddRange(new DataGridViewColumn[] {
                this.colNodeName});
            this.dgvNodeList.Dock = DockStyle.Fill;
            this.dgvNodeList.GridColor = Color.FromArgb(235, 235, 235);
            this.dgvNodeList.Location = new Point(0, 25);
            this.dgvNodeList.MultiSelect = true;
            this.dgvNodeList.Name = "dgvNodeList";
            this.dgvNodeList.ReadOnly = true;
            this.dgvNodeList.RowHeadersVisible = false;
            this.dgvNodeList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvNodeList.Size = new Size(416, 165);
            this.dgvNodeList.TabIndex = 1;
            // 
            // colNodeName
            // 
            this.colNodeName.DataPropertyName = "Name";
            this.colNodeName.FillWeight = 100F;
            this.colNodeName.HeaderText = "노드";
            this.colNodeName.Name = "colNodeName";
            this.colNodeName.ReadOnly = true;
            // 
            // AnimationControl
            // 
            this.Controls.Add(this.splitLists);
            this.Name = "AnimationControl";
            this.Size = new Size(900, 190);
            this.splitLists.Panel1.ResumeLayout(false);
            this.splitLists.Panel1.PerformLayout();
            this.splitLists.Panel2.ResumeLayout(false);
            this.splitLists.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.splitLists).EndInit();
            this.splitLists.ResumeLayout(false);
            this.tsAnimation.ResumeLayout(false);
            this.tsAnimation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvAnimationList).EndInit();
            this.tsNode.ResumeLayout(false);
            this.tsNode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvNodeList).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reapplies toolbar texts, tooltips and column headers from LanguageManager, using the
        /// designer's default strings as fallbacks.
        /// </summary>
        public void SetLanguage()
        {
            tsbAddAnimation.Text = GalviTec.NET.Manager.LanguageManager.GetString("T00317", "추가");
            tsbAddAnimation.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("CON0328", "애니메이션 추가");
            tsbDeleteAnimation.Text = GalviTec.NET.Manager.LanguageManager.GetString("CM0025", "삭제");
            tsbDeleteAnimation.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("CON0330", "애니메이션 삭제");
            tsbActivate.Text = GalviTec.NET.Manager.LanguageManager.GetString("CON0390", "활성화");
            tsbActivate.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01705", "애니메이션 활성화");
            tsbDeactivate.Text = GalviTec.NET.Manager.LanguageManager.GetString("CM0116", "비활성화");
            tsbDeactivate.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01702", "애니메이션 비활성화");
            tsbSetAnimationTime.Text = GalviTec.NET.Manager.LanguageManager.GetString("T01693", "시간설정");
            tsbSetAnimationTime.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01747", "총 시간/시간 간격 설정");
            tsbExportJson.Text = GalviTec.NET.Manager.LanguageManager.GetString("T0344-11", "내보내기");
            tsbExportJson.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01706", "애니메이션을 JSON 파일로 내보내기");
            tsbImportJson.Text = GalviTec.NET.Manager.LanguageManager.GetString("T0344-10", "가져오기");
            tsbImportJson.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01639", "JSON 파일에서 애니메이션 가져오기");
            colAniName.HeaderText = GalviTec.NET.Manager.LanguageManager.GetString("C00041", "이름");
            colAniActive.HeaderText = GalviTec.NET.Manager.LanguageManager.GetString("CON0390", "활성화");
            colAniDuration.HeaderText = GalviTec.NET.Manager.LanguageManager.GetString("T01745", "총 시간");
            colAniStep.HeaderText = GalviTec.NET.Manager.LanguageManager.GetString("T01689", "시간 간격");
            tsbAddNode.Text = GalviTec.NET.Manager.LanguageManager.GetString("T01668", "노드추가");
            tsbAddNode.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01638", "3D 뷰에서 선택한 노드를 그룹에 추가");
            tsbDeleteNode.Text = GalviTec.NET.Manager.LanguageManager.GetString("T01667", "노드삭제");
            tsbDeleteNode.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01687", "선택한 노드를 그룹에서 삭제");
            tsbSelectAllNode.Text = GalviTec.NET.Manager.LanguageManager.GetString("CON0078", "모두 선택");
            tsbSelectAllNode.ToolTipText = GalviTec.NET.Manager.LanguageManager.GetString("T01661", "노드 모두 선택");
            colNodeName.HeaderText = GalviTec.NET.Manager.LanguageManager.GetString("T0618", "노드");
        }
    }
}

/*
 * Forwards notifications raised by the core engine (snapshot, section, projection, clash, view,
 * model tree, selection box, animation, PMI and frame) to the control's manager objects. Most
 * handlers run their work through ExtensionHelper.SHInvoke with this control, turning each core
 * event into the manager's own Fire call plus an event-type tag. Clash tests run as a queue polled
 * by clashTimer: each tick asks Clash for the next id and starts it through Control.Invoke, then
 * waits on Clash.IsBusy until the finished handler clears it. The rest builds a two-panel docking
 * layout, where _mainDock and _attrDock each occupy a zone, and a nested SplitContainer is created
 * when both share one and torn down when one leaves. Visibility and width wrappers fall back to
 * the raw splitters while the dock info is still null.
 */
using System;
using System.Windows.Forms;
using System.Timers;

using GalviTec.NET.Utility;
using GalviTec.Markup;

using GalviTec.NET.Manager;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Properties;

using SectionType = GalviTec.Markup.SectionType;
using SectionPlane = GalviTec.NET.Data.SectionPlane;
using SectionDirection = GalviTec.Markup.SectionDirection;
using ClipType = GalviTec.NET.Manager.SectionManager.ClippingTypes;
using System.Drawing;
using System.ComponentModel;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        #region < For Module Event >
        #region  < Snapshot >
        /// <summary>
        /// Only the first entry of e.Snapshots is forwarded, as its ID; any further snapshots in
        /// the array are not read.
        /// </summary>
        private void VIZCore_OnSnapshotRestored(object sender, SnapshotEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Snapshot.FireOnSnapshotRestored(e.Snapshots[0].ID);
            });
        }
        #endregion

        #region  < Section >
        /// <summary>
        /// The section handlers differ only in the SectionManager.EventType tag they pass, so
        /// Section receives the unchanged core arguments plus a tag naming what changed; a new core
        /// section event needs its own handler here with its own tag.
        /// </summary>
        private void VIZCore_OnSectionCreated(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.Created);
            });
        }

        private void VIZCore_OnSectionDeleted(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.Deleted);
            });
        }

        private void VIZCore_OnSectionEnabledChanged(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.EnabledChanged);
            });
        }

        private void VIZCore_OnSectionVisibilityChanged(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.ShowChanged);
            });
        }

        private void VIZCore_OnSectionSelectionChanged(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.SelectionChanged);
            });
        }

        private void VIZCore_OnSectionMoved(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.Moved);
            });
        }

        private void VIZCore_OnSectionFlipped(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.Flipped);
            });
        }

        private void VIZCore_OnSectionDirectionChanged(object sender, SectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Section.FireSectionUpdateEvent(e, SectionManager.EventType.DirectionChanged);
            });
        }

        private void Section_OnSectionEvent(object sender, EventManager.SectionEventArgs e)
        {
            if (e.Section != null)
            {
                _ = e.EventType;
            }
        }

        private void Section_OnSectionHandleDragFinishedEvent(object sender, EventManager.SectionHandleDragFinishedEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {

            });
        }
        #endregion

        #region  < Projection>
        /// <summary>
        /// The projection handlers mirror the section ones: the core ProjectionEventArgs pass
        /// through unchanged with a ProjectionManager.EventType tag saying which change happened.
        /// </summary>
        private void VIZCore_OnProjectionCreated(object sender
                                               , GalviTec.ProjectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Projection.FireProjectionEvent(e, ProjectionManager.EventType.Created);
            });
        }

        private void VIZCore_OnProjectionDeleted(object sender
                                                  , GalviTec.ProjectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Projection.FireProjectionEvent(e, ProjectionManager.EventType.Deleted);
            });
        }

        private void VIZCore_OnProjectionVisibilityChanged(object sender
                                                  , GalviTec.ProjectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Projection.FireProjectionEvent(e, ProjectionManager.EventType.VisibilityChanged);
            });
        }
        
        private void VIZCore_OnProjectionExecuted(object sender
                                                          , GalviTec.ProjectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Projection.FireProjectionEvent(e, ProjectionManager.EventType.Executed);
            });
        }

        private void VIZCore_OnProjectionStyleChanged(object sender
                                                          , GalviTec.ProjectionEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Projection.FireProjectionEvent(e, ProjectionManager.EventType.StyleChanged);
            });
        }
        #endregion

        #region  < Clash >
        /// <summary>
        /// Stops the timer, then detaches ClashTimer_Elapsed so no later tick reaches this control,
        /// and disposes the timer; with no timer it returns without effect.
        /// </summary>
        void StopClashTimer()
        {
            if (clashTimer == null)
            {
                return;
            }

            clashTimer.Stop();
            clashTimer.Elapsed -= ClashTimer_Elapsed;
            clashTimer.Dispose();
        }
        #endregion
        /// <summary>
        /// Ends one clash test: IsBusy is cleared before FireFinishedEvent, so subscribers already
        /// see the manager as idle, and the next ClashTimer_Elapsed tick can start the following
        /// queued test.
        /// </summary>
        private void VIZCore_OnClashFinishedEvent(object sender, InterferenceCheckEventArgs e)
        {            
            ExtensionHelper.SHInvoke(this, () =>
            {
                InnerUpdateProgressFormValue(InnerPanelMinSize);
                Clash.IsBusy = false;
                Clash.FireFinishedEvent(e.Result);
            });
        }

        /// <summary>
        /// One polling step of the clash queue, raised by clashTimer; a disposed core or a null
        /// timer ends the step before anything else is touched.
        /// </summary>
        internal void ClashTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_coreDisposed)
            {
                return;
            }

            if (clashTimer == null) { return; }

            // The timer stays disabled for the whole tick, so a second Elapsed cannot start while
            // this one is blocked in Invoke; each path that should keep polling turns it back on
            // before returning.
            clashTimer.Enabled = false;
            // A test is still running: re-enable the timer and retry on the next tick, leaving the
            // queue untouched.
            if (Clash.IsBusy)
            {
                clashTimer.Enabled = true;
                return;
            }

            // Control.Invoke runs the delegate synchronously on the control's thread, so nextId
            // already holds GetNextId's result when the check below reads it.
            int nextId = -1;
            this.Invoke(new EventHandler(delegate (object a, EventArgs b)
            {
                nextId = Clash.GetNextId();
            }));
           
            // -1 from GetNextId means the queue is empty: the progress form is closed, a hide
            // request and a completion with -1 are fired, and the timer is left disabled, so
            // polling stops here.
            if (nextId == -1)
            {
                this.Invoke(new EventHandler(delegate (object a, EventArgs b)
                {
                    InnerCloseProgressForm(500);
                    Clash.FireClashProgressFormEvent(false);
                    Clash.FireCompletedEvent(-1);
                }));
                return;
            }

            // Starts the test for nextId on the control's thread; a false return only shows an
            // error box, and the timer is re-enabled after it so the next tick still polls.
            this.Invoke(new EventHandler(delegate (object a, EventArgs b)
            {
                if (!Clash._PerformInterferenceCheck(nextId, false))
                {
                    MessageBox.Show("Fail to Execute ClashTest", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }));
          
            clashTimer.Enabled = true;
        }

        /// <summary>
        /// Clash asks for the progress form to be shown or hidden through this event; Caption and
        /// Description are read only when showing.
        /// </summary>
        private void Clash_OnClashProgressFormEvent(object sender, EventManager.ProgressFormEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                if (e.Visible)
                    InnerShowProgressForm(e.Caption, e.Description);
                else
                    InnerCloseProgressForm(500);
            });
        }

        /// <summary>
        /// The progress form value is updated only while the internal progress slot is visible, but
        /// FireProgressEvent reaches subscribers either way.
        /// </summary>
        private void VIZCore_OnClashProgressEvent(object sender, InterferenceCheckEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                if (IsOperationSlotVisible(OperationSlotKind.InternalProgress))
                {
                    InnerUpdateProgressFormValue(e.Progress);
                }

                Clash.FireProgressEvent(e.Progress);
            });
        }
        #region < View >

        /// <summary>
        /// The core context-menu arguments pass through unchanged, so View subscribers work on the
        /// same menu object the core opened.
        /// </summary>
        private void VIZCore_OnViewContextMenuOpenedEvent(object sender, ViewContextMenuEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                View.FireViewContextMenuOpenedEvent(e);
            });

        }
        #endregion

        #region < Model Tree>
        private void VIZCore_OnModelTreeContextMenuOpenedEvent(object sender, SceneTreeContextMenuEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                ModelTree.FireModelTreeContextOpenedMenuEvent(e);
            });
        }
        #endregion

        #region < Selection Box >
        /// <summary>
        /// Each selection box handler hands the unchanged SpaceEventArgs to the matching
        /// SelectionBox Fire method, one handler per core event.
        /// </summary>
        private void VIZCore_OnSelectionBoxCreatedEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxCreatedEvent(e);
            });
        }

        private void VIZCore_OnSelectionBoxSelectedEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxSelectedEvent(e);
            });
        }

        private void VIZCore_OnSelectionBoxDeselectedEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxDeselectedEvent(e);
            });
        }

        private void VIZCore_OnSelectionBoxDeletedEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxDeletedEvent(e);
            });
        }        

        private void VIZCore_OnSelectionBoxColorChangedEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxColorChangedEvent(e);
            });
        }

        private void VIZCore_OnSelectionBoxShownEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxShowEvent(e);
            });
        }

        private void VIZCore_OnSelectionBoxHideEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxHideEvent(e);
            });
        }

        private void VIZCore_OnSelectionBoxMovedEvent(object sender, SpaceEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                SelectionBox.FireSelectionBoxMovedEvent(e);
            });
        }
        #endregion

        #region < Animation >
        private void VIZCore_OnAvatarPathAnimationFinishedEvent(object sender, EventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
               
            });
        }

        /// <summary>
        /// Activation and deactivation only notify; they do not resync the animation list.
        /// </summary>
        private void VIZCore_OnActivateForAnimation(object sender, AnimationEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Animation.FireAnimationActivatedEvent();
            });
        }

        /// <summary>
        /// The animation list is resynced from the core before FireModelFileClosedEvent, so
        /// subscribers read the list as it stands after the close; the loaded handler keeps the
        /// same order.
        /// </summary>
        private void VIZCore_OnClosedForAnimation(object sender, AnimationEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Animation.SyncAnimationListByCore();
                this.Animation.FireModelFileClosedEvent();
            });
        }

        private void VIZCore_OnCreatedForAnimation(object sender, AnimationEventArgs e) { }

        private void VIZCore_OnDeactivatedForAnimation(object sender, AnimationEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Animation.FireAnimationDeactivatedEvent();
            });
        }

        private void VIZCore_OnDeletedForAnimation(object sender, AnimationEventArgs e) { }

        private void VIZCore_OnLoadedForAnimation(object sender, AnimationEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.Animation.SyncAnimationListByCore();
                this.Animation.FireModelFileLoadedEvent();
            });
        }
        #endregion

        #region < PMI >
        /// <summary>
        /// The PMI list is resynced before Loaded fires, so handlers can already read the newly
        /// loaded elements.
        /// </summary>
        private void VIZCore_OnPmiLoaded(object sender,  PmiEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.SyncPmiListByCore();
                this.PMI.FirePmiEvent(e, PmiManager.EventType.Loaded);
            });
        }

        /// <summary>
        /// The order is the reverse of loading: Closed fires while the list still holds the
        /// elements, and only then does IClear empty it.
        /// </summary>
        private void VIZCore_OnPmiClosed(object sender,  PmiEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.FirePmiEvent(e, PmiManager.EventType.Closed);
                this.PMI.IClear();
            });
        }

        /// <summary>
        /// Element events forward the core arguments with a PmiManager.ElementEventType tag and do
        /// not resync the PMI list.
        /// </summary>
        private void VIZCore_OnPmiElementSelected(object sender, PmiElementEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.FirePmiElementEvent(e, PmiManager.ElementEventType.Selected);
            });
        }

        private void VIZCore_OnPmiElementDeselected(object sender, PmiElementEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.FirePmiElementEvent(e, PmiManager.ElementEventType.Deselected);
            });
        }

        private void VIZCore_OnPmiElementShown(object sender,  PmiElementEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.FirePmiElementEvent(e, PmiManager.ElementEventType.Shown);
            });
        }

        private void VIZCore_OnPmiElementHidden(object sender, PmiElementEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.FirePmiElementEvent(e, PmiManager.ElementEventType.Hidden);
            });
        }

        private void VIZCore_OnPmiElementUpdated(object sender, PmiElementEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                this.PMI.FirePmiElementEvent(e, PmiManager.ElementEventType.Updated);
            });
        }
        #endregion

        #region < Known Handle>
        private void VIZCore_OnHandleDragFinishedEvent(object sender, System.EventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {

            });
        }
        #endregion

        #region < Frame >
        /// <summary>
        /// A create notification whose Grids is null is dropped; otherwise the frame list is
        /// refreshed from the core first, so the Frame.Frames passed on is current.
        /// </summary>
        private void VIZCore_OnFrameCreated(object sender, GridEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                if (e.Grids == null)
                {
                    return;
                }
                Frame.RefreshFrameList();
                Frame.FireOnFrameCreated(Frame.Frames);
            });
        }

        private void VIZCore_OnFrameDeleted(object sender, GridEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Frame.RefreshFrameList();
                Frame.FireOnFrameDeletedEvent(Frame.Frames);
            });

        }

        /// <summary>
        /// Shown and hidden do not refresh the list; they pass Frame.Frames as last refreshed by a
        /// create, delete or import.
        /// </summary>
        private void VIZCore_OnFrameHidden(object sender, GridEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Frame.FireOnFrameHiddenEvent(Frame.Frames);
            });
        }

        private void VIZCore_OnFrameImported(object sender, GridEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Frame.RefreshFrameList();
                Frame.FireOnFrameImportedEvent(Frame.Frames);
            });
        }

        private void VIZCore_OnFrameShown(object sender, GridEventArgs e)
        {
            ExtensionHelper.SHInvoke(this, () =>
            {
                Frame.FireOnFrameShownEvent(Frame.Frames);
            });

        }

        #endregion
        #endregion

        #region < For GUI Event >
        #region < Toolbar >
        /// <summary>
        /// Public notification for toolbar clicks; a handler may set Cancel on the arguments to
        /// report that it took the click.
        /// </summary>
        public event ToolbarItemClickedEventHandler OnToolbarItemClicked;

        /// <summary>
        /// Returns false when nobody subscribes; otherwise all handlers share one args object, so
        /// the result is whatever Cancel holds after the last handler ran.
        /// </summary>
        internal bool FireToolbarItemClicked(ToolbarItems item)
        {
            if (OnToolbarItemClicked == null)
                return false;

            ToolbarItemClickedEventArgs args = new ToolbarItemClickedEventArgs(item);
            OnToolbarItemClicked(this, args);
            return args.Cancel;
        }
        #endregion
        #endregion

        #region 구성 / 메뉴 / 언어

        /// <summary>
        /// Until this runs, _mainDock and _attrDock are null and the visibility and width wrappers
        /// below work on splitMain and splitAttribute directly; the tab group starts in the left
        /// zone and the attribute tabs in the right.
        /// </summary>
        private void SetupDocking()
        {
            _mainDock = new DockPanelInfo { Tab = tabControlMain, Location = DockLocation.Left, LastDocked = DockLocation.Left };
            _attrDock = new DockPanelInfo { Tab = tabControlAttribute, Location = DockLocation.Right, LastDocked = DockLocation.Right };
            SetupPanelContextMenu(_mainDock);
            SetupPanelContextMenu(_attrDock);
        }

        /// <summary>
        /// Builds one context menu per panel; the click lambdas capture p, so each menu always acts
        /// on its own panel.
        /// </summary>
        private void SetupPanelContextMenu(DockPanelInfo p)
        {
            p.Menu = new ContextMenuStrip();

            p.MiUndock = new ToolStripMenuItem();
            p.MiUndock.Image = Resources.Up_16x16;
            p.MiUndock.Click += (s, e) => UndockPanel(p);

            p.MiDock = new ToolStripMenuItem();
            // Dock does nothing while the panel is docked; for a floating panel it only closes
            // p.Float.
            p.MiDock.Click += (s, e) =>
            {
                if (p.IsFloating)
                    p.Float.Close();
            };

            p.MiClose = new ToolStripMenuItem();
            // Close hides the panel through SetPanelVisible and is ignored while the panel floats.
            p.MiClose.Click += (s, e) =>
            {
                if (!p.IsFloating)
                    SetPanelVisible(p, false);
            };

            p.Menu.Items.Add(p.MiUndock);
            p.Menu.Items.Add(p.MiDock);
            p.Menu.Items.Add(new ToolStripSeparator());
            p.Menu.Items.Add(p.MiClose);

            // TabControl.DisplayRectangle is the page area, so a right-click on page content
            // cancels the menu and it opens only over the tab strip and border; then either Dock
            // alone (floating) or Undock and Close (docked) are shown.
            p.Menu.Opening += (s, e) =>
            {
                var pt = p.Tab.PointToClient(Control.MousePosition);
                if (p.Tab.DisplayRectangle.Contains(pt))
                {
                    e.Cancel = true;
                    return;
                }
                bool floating = p.IsFloating;
                p.MiUndock.Visible = !floating;
                p.MiClose.Visible = !floating;
                p.MiDock.Visible = floating;
            };

            // The texts are set right away so the menu is not blank before any language refresh.
            p.Tab.ContextMenuStrip = p.Menu;
            SetPanelMenuLanguage(p);
        }

        private void SetPanelMenuLanguage(DockPanelInfo p)
        {
            // Returns without effect for a null panel or one whose menu items were never built,
            // which lets SetDockMenuLanguage run before SetupDocking.
            if (p == null || p.MiUndock == null)
                return;
            p.MiUndock.Text = LanguageManager.GetString("CON0423", "새 창으로 분리");
            p.MiDock.Text = LanguageManager.GetString("CON0424", "원위치로");
            p.MiClose.Text = LanguageManager.GetString("CON0425", "패널 닫기");
        }

        /// <summary>
        /// Re-applies the three menu texts to both panels; either may still be null.
        /// </summary>
        internal void SetDockMenuLanguage()
        {
            SetPanelMenuLanguage(_mainDock);
            SetPanelMenuLanguage(_attrDock);
        }

        #endregion

        #region 구역(좌=Panel1 / 우=Panel2) 기본 연산

        /// <summary>
        /// Left maps to splitMain.Panel1 and every other value maps to splitAttribute.Panel2, Float
        /// included, which is why RemovePanelFromZone returns early for floating panels.
        /// </summary>
        private SplitterPanel ZoneHost(DockLocation side)
            => side == DockLocation.Left ? splitMain.Panel1 : splitAttribute.Panel2;

        private void SetZoneCollapsed(DockLocation side, bool collapsed)
        {
            if (side == DockLocation.Left)
                splitMain.Panel1Collapsed = collapsed;
            else
                splitAttribute.Panel2Collapsed = collapsed;
        }

        private bool GetZoneCollapsed(DockLocation side)
            => side == DockLocation.Left ? splitMain.Panel1Collapsed : splitAttribute.Panel2Collapsed;

        /// <summary>
        /// The inner split exists only while both panels share that zone; otherwise the field is
        /// null and the panel fills the host itself.
        /// </summary>
        private SplitContainer ZoneInner(DockLocation side)
            => side == DockLocation.Left ? _leftInner : _rightInner;

        private void SetZoneInner(DockLocation side, SplitContainer sc)
        {
            if (side == DockLocation.Left) _leftInner = sc; else _rightInner = sc;
        }

        /// <summary>다른 쪽 패널(탭 그룹 ↔ 객체 정보 전환).</summary>
        private DockPanelInfo Other(DockPanelInfo p)
            => p == _mainDock ? _attrDock : _mainDock;

        /// <summary>
        /// Returns the panel other than exclude docked at side, checking _mainDock first; null
        /// means the zone is empty or holds only exclude.
        /// </summary>
        private DockPanelInfo ZoneOccupant(DockLocation side, DockPanelInfo exclude)
        {
            if (_mainDock != exclude && _mainDock.Location == side) return _mainDock;
            if (_attrDock != exclude && _attrDock.Location == side) return _attrDock;
            return null;
        }

        /// <summary>
        /// 좌우(가로) 배치면 구역(Panel1) 폭이 최소 폭에 미달할 때 구석으로 넓힌다(분할기 이동).
        /// 중심선만 조정하므로 다른 패널은 유지되고 사용자가 자유롭게 좌우로 조절할 수 있다.
        /// 상하(세로) 배치는 폭 확보가 불필요하므로 호출하지 않는다.
        /// </summary>
        private void EnsureZoneWidth(DockLocation side, int minWidth)
        {
            // For the left zone, SplitterDistance is the Panel1 width itself, so it is compared
            // directly with minWidth.
            if (side == DockLocation.Left)
            {
                if (splitMain.SplitterDistance >= minWidth)
                    return;
                // Example: Width 1000, Panel2MinSize 25, SplitterWidth 4 gives max 971, so
                // minWidth 400 moves the splitter to 400; with Width 300, max is 271 and the zone
                // grows only to 271.
                int max = splitMain.Width - splitMain.Panel2MinSize - splitMain.SplitterWidth;
                int desired = Math.Min(minWidth, Math.Max(splitMain.Panel1MinSize, max));
                // The SplitterDistance setter throws for values the container cannot take; the
                // exception is swallowed and the splitter stays where it was.
                try { splitMain.SplitterDistance = desired; } catch { }
            }
            else
            {
                // Panel2 폭 = Width - SplitterDistance - thick. 최소 폭 확보 위해 SplitterDistance를 줄인다(중심선만 이동, 자유 조절 유지).
                if ((splitAttribute.Width - splitAttribute.SplitterDistance - splitAttribute.SplitterWidth) >= minWidth)
                    return;
                // Example: Width 1000, minWidth 400, SplitterWidth 4 gives distance 596, leaving
                // Panel2 exactly 400 wide; the result is raised to Panel1MinSize if it falls below
                // it.
                int desired = splitAttribute.Width - minWidth - splitAttribute.SplitterWidth;
                try { splitAttribute.SplitterDistance = Math.Max(splitAttribute.Panel1MinSize, desired); } catch { }
            }
        }

        #endregion

        #region 도킹 / 제거

        /// <summary>패널을 원하는 구역 면에 도킹(구역에 다른 패널이 있으면 안쪽 분할기로 배치).</summary>
        private void DockPanelToZone(DockPanelInfo p, DockLocation side, DropDir dir)
        {
            SplitterPanel host = ZoneHost(side);
            DockPanelInfo occ = ZoneOccupant(side, p);

            // Empty zone: the tab fills the host directly and no inner split is made.
            if (occ == null)
            {
                p.Tab.Parent = host;
                p.Tab.Dock = DockStyle.Fill;
                p.Tab.BringToFront();
            }
            else
            {
                // Fill or None cannot split a zone, so both are treated as a drop below the
                // occupant.
                if (dir == DropDir.Fill || dir == DropDir.None)
                    dir = DropDir.Bottom;

                // Orientation.Vertical puts Panel1 left of Panel2, so Left and Right drops stack
                // side by side; Top and Left put the incoming panel in Panel1.
                bool vertical = (dir == DropDir.Left || dir == DropDir.Right);
                bool incomingFirst = (dir == DropDir.Top || dir == DropDir.Left); // 상/좌 = Panel1

                // The zone is expanded before the split is built so the inner container later gets
                // a real size.
                SetZoneCollapsed(side, false);

                // The occupant is detached from the host before being re-parented into the inner
                // split.
                host.Controls.Remove(occ.Tab);

                SplitContainer inner = new SplitContainer();
                inner.Dock = DockStyle.Fill;
                inner.Orientation = vertical ? Orientation.Vertical : Orientation.Horizontal;
                // Both halves get the same minimum, InnerPanelMinSize, which the centred splitter
                // below also respects.
                inner.Panel1MinSize = InnerPanelMinSize;
                inner.Panel2MinSize = InnerPanelMinSize;

                DockPanelInfo first = incomingFirst ? p : occ;
                DockPanelInfo second = incomingFirst ? occ : p;

                first.Tab.Parent = inner.Panel1;
                first.Tab.Dock = DockStyle.Fill;
                second.Tab.Parent = inner.Panel2;
                second.Tab.Dock = DockStyle.Fill;

                // 좌우배치면 구역 폭을 먼저 넓혀 크기 부여·양쪽 표시 전(분할 생성 전) 확보
                if (vertical) EnsureZoneWidth(side, StackVerticalMinZoneWidth);

                // 크기 부여 전에 호스트 구역에 부착(부모 결정) , 이후 크기 확보된 상태에서 분할
                host.Controls.Add(inner);
                // Recording the inner split lets RemovePanelFromZone and the visibility wrappers
                // find which half holds each tab.
                SetZoneInner(side, inner);

                try
                {
                    int len = vertical ? inner.Width : inner.Height;
                    // Centres the splitter within the minimums; for example len 600 with minimums
                    // 50 gives max(50, min(300, 550)) = 300, and len 80 gives max(50, min(40, 30))
                    // = 50.
                    inner.SplitterDistance = Math.Max(inner.Panel1MinSize, Math.Min(len / 2, len - inner.Panel2MinSize));
                }
                catch
                {
                    // 분할기 크기가 아직 미확정인 경우는 기본 비율 유지
                }
            }

            // Location and LastDocked both move to the new zone, and the zone is expanded again in
            // case the empty-zone path left it collapsed.
            p.Location = side;
            p.LastDocked = side;
            SetZoneCollapsed(side, false);
            if (p == _mainDock)
                toolbarHomeModelTree.Enabled = true;
        }

        /// <summary>구역에서 패널을 떼어낸다(다른 패널이 있으면 빈 구역에 승격, 없으면 구역을 접음).</summary>
        private void RemovePanelFromZone(DockPanelInfo p)
        {
            // A floating panel is in no zone, so there is nothing to detach.
            DockLocation side = p.Location;
            if (side == DockLocation.Float)
                return;

            SplitterPanel host = ZoneHost(side);
            SplitContainer inner = ZoneInner(side);

            // Shared zone: the inner split is dismantled and the remaining panel takes the whole
            // host.
            if (inner != null)
            {
                DockPanelInfo occ = ZoneOccupant(side, p);

                // Both tabs are detached before inner.Dispose, because disposing a control
                // disposes its children and would otherwise destroy the tab controls.
                if (p.Tab.Parent != null)
                    p.Tab.Parent.Controls.Remove(p.Tab);
                if (occ != null && occ.Tab.Parent != null)
                    occ.Tab.Parent.Controls.Remove(occ.Tab);

                host.Controls.Remove(inner);
                inner.Dispose();
                SetZoneInner(side, null);

                // The remaining panel fills the host again and the zone stays expanded.
                if (occ != null)
                {
                    occ.Tab.Parent = host;
                    occ.Tab.Dock = DockStyle.Fill;
                    occ.Tab.BringToFront();
                }
            }
            else
            {
                // The panel was alone, so the empty zone is collapsed.
                if (p.Tab.Parent != null)
                    p.Tab.Parent.Controls.Remove(p.Tab);
                SetZoneCollapsed(side, true);
            }
        }

        #endregion

        #region 표시 상태 / 가시성 래퍼

        /// <summary>
        /// Floating counts as visible; a docked panel is hidden when its zone is collapsed or,
        /// inside a shared zone, when its own half is collapsed.
        /// </summary>
        private bool IsPanelVisible(DockPanelInfo p)
        {
            if (p == null)
                return false;

            if (p.IsFloating)
                return true;

            if (GetZoneCollapsed(p.Location))
                return false;

            SplitContainer inner = ZoneInner(p.Location);
            if (inner == null)
                return true;

            // A tab not found in Panel1 is taken to be in Panel2.
            if (inner.Panel1.Controls.Contains(p.Tab))
                return !inner.Panel1Collapsed;

            return !inner.Panel2Collapsed;
        }

        private void SetPanelVisible(DockPanelInfo p, bool visible)
        {
            if (p == null)
                return;

            // A visible request focuses the floating window; a hide request is ignored.
            if (p.IsFloating)
            {
                if (visible)
                    p.Float.Focus();
                return;
            }

            SplitContainer inner = ZoneInner(p.Location);
            if (inner == null)
            {
                SetZoneCollapsed(p.Location, !visible);
                return;
            }

            // Showing expands the outer zone first so the inner half can appear; hiding leaves the
            // zone expanded, so the other panel stays on screen.
            if (visible)
                SetZoneCollapsed(p.Location, false);

            if (inner.Panel1.Controls.Contains(p.Tab))
                inner.Panel1Collapsed = !visible;
            else
                inner.Panel2Collapsed = !visible;
        }

        /// <summary>탭 영역(객체 모델 트리) 표시 여부.</summary>
        private bool IsTabPanelVisible
        {
            get
            {
                // Before SetupDocking the tab area is always splitMain.Panel1.
                if (_mainDock != null)
                    return IsPanelVisible(_mainDock);
                return !splitMain.Panel1Collapsed;
            }
        }

        private void SetTabPanelVisible(bool visible)
        {
            if (_mainDock != null)
                SetPanelVisible(_mainDock, visible);
            else
                splitMain.Panel1Collapsed = !visible;
        }

        /// <summary>탭 영역(주 도킹 패널) 너비.</summary>
        private int TabPanelWidth
        {
            get
            {
                // When the tab group sits on the right, its width is Panel2's: Width 1000,
                // SplitterDistance 696, SplitterWidth 4 gives 300; the setter inverts this, so 300
                // yields distance 696.
                if (_mainDock != null && _mainDock.Location == DockLocation.Right)
                    return Math.Max(0, splitAttribute.Width - splitAttribute.SplitterDistance - splitAttribute.SplitterWidth);
                return splitMain.SplitterDistance;
            }
            set
            {
                if (_mainDock != null && _mainDock.Location == DockLocation.Right)
                    splitAttribute.SplitterDistance = Math.Max(0, splitAttribute.Width - value - splitAttribute.SplitterWidth);
                else
                    splitMain.SplitterDistance = value;
            }
        }

        /// <summary>객체 정보 영역 표시 여부.</summary>
        private bool IsAttrPanelVisible
        {
            get
            {
                if (_attrDock != null)
                    return IsPanelVisible(_attrDock);
                return !splitAttribute.Panel2Collapsed;
            }
        }

        /// <summary>노드 속성 탭(객체 정보) 표시 여부.</summary>
        internal bool IsNodePropertyPanelVisible
        {
            // True only when the attribute panel is visible and the node property page is its
            // selected tab.
            get { return IsAttrPanelVisible && tabControlAttribute.SelectedTab == tabPageNodeProperty; }
        }

        private void SetAttrPanelVisible(bool visible)
        {
            if (_attrDock != null)
                SetPanelVisible(_attrDock, visible);
            else
                splitAttribute.Panel2Collapsed = !visible;
        }

        #endregion

        #region 화살표(도킹 4방향) — 자동 파생

        /// <summary>
        /// Builds the four docking arrows once from the single up-arrow resource; a non-null _arrUp
        /// marks all four as built.
        /// </summary>
        private void EnsureArrowImages()
        {
            if (_arrUp != null)
                return;

            // Each direction gets its own Clone, so rotating one bitmap leaves the resource and
            // the other arrows unchanged.
            _arrUp = (Bitmap)Resources.Up_32x32.Clone();

            _arrDown = (Bitmap)Resources.Up_32x32.Clone();
            // RotateFlip turns clockwise: 180 degrees points the arrow down, 270 points it left
            // and 90 points it right.
            _arrDown.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);

            _arrLeft = (Bitmap)Resources.Up_32x32.Clone();
            _arrLeft.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);

            _arrRight = (Bitmap)Resources.Up_32x32.Clone();
            _arrRight.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
        }

        #endregion
    }
}

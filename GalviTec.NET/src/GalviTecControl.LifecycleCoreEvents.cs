/*
 * Manages the control's lifecycle and relays events from the core engine to the control's own
 * managers. TeardownCore runs at most once because of the _coreDisposed flag, and the Disposed
 * handler calls it. OnInitTimer_Elapsed waits until the core controller and its license exist,
 * then calls EventInitializedDelegate. That method decides under initializedEventSync whether to
 * do full initialization and which handler to call. Node, selection, measure, note, decal, shape
 * and snapshot events from the core are passed through SHInvoke to the matching manager's Fire
 * methods. Selection handlers keep three parallel collections (a key-to-node dictionary, an
 * ordered key list and a group-number list) plus _selectedNodeGroupSeq, which records which nodes
 * were selected together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET
{
    public partial class GalviTecControl : UserControl
    {
        /// <summary>
        /// Performs teardown in a fixed order: core access is suppressed and the settings scope is
        /// marked closed, idle and timer work is stopped, active handles are completed, external
        /// rendering is torn down, then the core is disposed and operation slots are closed.
        /// </summary>
        private void TeardownCore()
        {
            if (_coreDisposed)
                return;
            // The flag is set before any other work, so a second call, including one made during
            // teardown itself, returns at the check above.
            _coreDisposed = true;
            if (CoreCtrl != null)
            {
                VIZCoreBase.SuppressCoreAccess(CoreCtrl.VIZCore);
                SettingsApplyScope.MarkClosed(CoreCtrl.VIZCore);
            }
            // Unhooking the idle handler and stopping the clash timer run even when CoreCtrl is
            // null; every step after the next null check needs the core controller.
            Application.Idle -= OnApplicationIdle;

            StopClashTimer();

            if (CoreCtrl == null)
                return;

            if (License != null)
                License.StopKeepConnection();

            // Active section and transform handles are completed before external rendering is torn
            // down and before the core is disposed below.
            if (CoreCtrl.Section != null)
                CoreCtrl.Section.CompleteActiveHandle();

            if (CoreCtrl.Object3D != null && CoreCtrl.Object3D.Transform != null)
                CoreCtrl.Object3D.Transform.CompleteActiveHandle();

            if (CoreCtrl != null && CoreCtrl.View != null)
                CoreCtrl.View.ITeardownExternalRendering();

            // Disabling the init timer keeps it from raising Elapsed again once teardown has
            // started.
            if (OnInitTimer != null)
                OnInitTimer.Enabled = false;
            if (CoreCtrl.VIZCore != null)
            {
                // Dispose is called only when the view was initialized; otherwise
                // GC.SuppressFinalize is called on the core, so its finalizer does not run and
                // Dispose is never called on it.
                if (viewInitialized)
                    CoreCtrl.VIZCore.Dispose();
                else
                    GC.SuppressFinalize(CoreCtrl.VIZCore);
            }
            // Operation slots are closed last, after the core has been disposed or its
            // finalization suppressed.
            CloseAllOperationSlots();
        }

        /// <summary>
        /// Because TeardownCore returns at once if it already ran, calling it here is harmless
        /// after an earlier teardown; detaching from the owner form follows it.
        /// </summary>
        private void GalviTecControl_Disposed(object sender, EventArgs e)
        {
            TeardownCore();
            DetachOwnerFormClosing();
        }

        /// <summary>
        /// Stops the timer first so this body runs once per start. It then polls, sleeping
        /// InnerPanelMinSize milliseconds between checks, until both CoreCtrl and CoreCtrl.License
        /// exist; there is no timeout. After that it applies input settings and raises the
        /// initialized event.
        /// </summary>
        private void OnInitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            OnInitTimer.Stop();
            while (CoreCtrl == null || CoreCtrl.License == null)
            {
                Thread.Sleep(InnerPanelMinSize);
            }
            this.SHInvoke(delegate
            {
                if (CoreCtrl != null && CoreCtrl.Input != null)
                    ApplyInputSettingsOnInitialized();
            });
            try
            {
                EventInitializedDelegate();
            }
            finally
            {
                // Because this is in a finally block, the initial overlay is hidden even if a
                // handler of the initialized event throws. The flag is cleared first so the
                // overlay is hidden at most once.
                if (_initialRedrawPending)
                {
                    _initialRedrawPending = false;
                    this.SHInvoke(delegate
                    {
                        HideInitialOverlay();
                    });
                }
            }
        }

        /// <summary>
        /// Chooses the handler under initializedEventSync and calls it outside the lock. It returns
        /// unless both isLoad and viewInitialized are true. On the first call that finds
        /// subscribers, it marks the event raised and calls every InitializedGalviTec subscriber
        /// with full initialization. Later calls call only singleHandler, if one is given, so a
        /// late subscriber still gets the event. Example: after the first raise, a call with
        /// handler h calls only h, and a call with no argument does nothing.
        /// </summary>
        internal void EventInitializedDelegate(EventManager.InitializedGalviTecEventHandler singleHandler = null)
        {
            EventManager.InitializedGalviTecEventHandler handler = null;
            Boolean fullInitialization = false;

            lock (initializedEventSync)
            {
                if (!isLoad || !viewInitialized)
                    return;

                // Once raised, the multicast event is not called again; only the single handler
                // passed in runs.
                if (initializedEventRaised)
                {
                    handler = singleHandler;
                }
                else
                {
                    // With no subscribers the raised flag stays false, so a later call can still
                    // perform full initialization.
                    if (InitializedGalviTec == null)
                        return;

                    initializedEventRaised = true;
                    fullInitialization = true;
                    handler = InitializedGalviTec;
                    // Guarded by initializedEventRaised, this subscription is added only once per
                    // control.
                    this.License.OnFailKeepConnection += License_OnFailKeepConnection;
                }
            }

            if (handler == null)
                return;

            this.SHInvoke(delegate
            {
                // The view container handle, the mini view and the toolbar text are set before the
                // handler runs, so handlers find them set.
                if (fullInitialization)
                {
                    this.View.ViewContainerHandle = this.splitMain.Handle;
                    this.View.MiniView.SetViewCtrl(this.ViewCtrl);
                    this.SetToolbarLanguageText();
                }
                handler(this, new EventArgs());
            });
        }

        /// <summary>
        /// Refreshes the text of each sub-control for the new language. EffectCtrl and ObserverCtrl
        /// are null-checked, and the two dialogs are refreshed only if they exist and are not
        /// disposed. A subset of the same refreshes is then repeated through SHInvoke.
        /// </summary>
        private void Language_LanguageCodeChanged(object sender, EventArgs e)
        {
            SetToolbarLanguageText();
            ViewCtrl.SetViewControl();
            ModelTreeCtrl.SetModelTreeNodeContextMenu();

            SectionCtrl.SetSectionControl();

            SelectionBoxCtrl.SetLanguage();

            ZoneCtrl.SetLanguage();

            if (EffectCtrl != null)
                EffectCtrl.SetLanguage();

            if (ObserverCtrl != null)
                ObserverCtrl.SetLanguage();

            EnvironmentCtrl.SetLanguage();

            GenericDataCtrl.SetLanguage();

            SnapshotCtrl.SetSnapShotControl();

            NoteCtrl.SetNoteControl();

            MeasureCtrl.SetMeasureControl();

            UDACtrl.SetUDAControl();

            NodePropertyCtrl.SetNodePropertyControl();

            DecalCtrl.SetDecalControl();

            NodeGroupCtrl.SetLanguage();

            NodeAttributeTreeCtrl.SetLanguage();

            ProjectionCtrl.SetLanguage();

            PmiCtrl.SetLanguage();

            // The clash and explode dialogs may never have been created or may have been closed,
            // hence the null and IsDisposed checks.
            if (ClashDlg != null && !ClashDlg.IsDisposed)
                ClashDlg.SetDialogLanguage();

            if (ExplodeDlg != null && !ExplodeDlg.IsDisposed)
                ExplodeDlg.SetDialogLanguage();

            SetGalviTecControlContextMenuLanguage();

            this.SHInvoke(delegate
            {
                SetToolbarLanguageText();
                ViewCtrl.SetViewControl();
                ModelTreeCtrl.SetModelTreeNodeContextMenu();

                SectionCtrl.SetSectionControl();
                SnapshotCtrl.SetSnapShotControl();
                NoteCtrl.SetNoteControl();
                MeasureCtrl.SetMeasureControl();
                UDACtrl.SetUDAControl();
                NodePropertyCtrl.SetNodePropertyControl();
                DecalCtrl.SetDecalControl();
                NodeGroupCtrl.SetLanguage();
                NodeAttributeTreeCtrl.SetLanguage();
                ProjectionCtrl.SetLanguage();
                PmiCtrl.SetLanguage();
                SetGalviTecControlContextMenuLanguage();
            });
        }

        private void ViewCtrl_OnViewKeyDown(object sender, EventManager.VIZCoreKeyDownEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
            });

            // Returns without invoking when nothing is subscribed; otherwise subscribers receive
            // the core's own key-down args e.
            if (OnGalviTecKeyDown == null)
                return;

            this.SHInvoke(delegate ()
            {
                OnGalviTecKeyDown(this, e);
            });
        }

        private void ViewCtrl_OnViewKeyUp(object sender, EventManager.VIZCoreKeyUpEventArgs e)
        {
            if (OnGalviTecKeyUp == null)
                return;

            this.SHInvoke(delegate ()
            {
                OnGalviTecKeyUp(this, e);
            });
        }

        /// <summary>
        /// Shows the progress form with the given caption and description, or closes it, according
        /// to e.Visible.
        /// </summary>
        private void Model_OnModelProgressFormEvent(object sender, EventManager.ProgressFormEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                if (e.Visible == true)
                    InnerShowProgressForm(e.Caption, e.Description);
                else
                    InnerCloseProgressForm();
            });
        }

        private void Model_OnModelWaitFormEvent(object sender, EventManager.WaitFormEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                if (e.Visible == true)
                    InnerShowWaitForm(e.Caption, e.Description);
                else
                    InnerCloseWaitForm();
            });
        }

        /// <summary>
        /// Clears the markup arrange cache that VIZCore_OnMeasureCreated fills, so cached entries
        /// do not outlive the closed model.
        /// </summary>
        private void Model_OnIModelClosedEvent(object sender, EventArgs e)
        {
            if (CoreCtrl != null && CoreCtrl.View != null)
                CoreCtrl.View.MARKUP_ClearArrangeCache();
        }

        /// <summary>
        /// The work is queued through SHBeginInvoke and skipped if the control has been disposed by
        /// then. The model is closed only when the reconnect attempt fails.
        /// </summary>
        private void License_OnFailKeepConnection(object sender, EventArgs e)
        {
            this.SHBeginInvoke(() =>
            {
                if (this.IsDisposed) return;
                if (ReconnectProcess())
                    return;
                Model.Close();
            });
        }


        /// <summary>
        /// Only LicenseResults.SUCCESS counts as a reconnect; any other result is treated as
        /// failure.
        /// </summary>
        internal Boolean ReconnectProcess()
        {
            return this.License.ReconnectServer() == LicenseResults.SUCCESS;
        }

        /// <summary>
        /// Derives the rendering mode from the active view's override color. Null means no mode, R
        /// below 0 means transparent, otherwise A of at least 0.2 means plastic and a lower A means
        /// x-ray. Example: R 0.1 with A 0.5 gives plastic, and R 0.1 with A 0.1 gives x-ray. At
        /// most one flag is true, and the same three values drive both the view flags and the
        /// toolbar checks, so they agree.
        /// </summary>
        private void VIZCore_OnViewActiveChanged(object sender, ViewEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                var overrideColorAlpha = CoreCtrl.VIZCore.ViewManager.ActiveView.OverrideColorAlpha;
                Boolean isXRay = false, isPlastic = false, isTransparent = false;

                if (overrideColorAlpha != null)
                {
                    if (overrideColorAlpha.Value.R < 0)
                        isTransparent = true;
                    else if (overrideColorAlpha.Value.A >= 0.2f)
                        isPlastic = true;
                    else
                        isXRay = true;
                }

                this.View.XRay._Enable = isXRay;
                this.View.Plastic._Enable = isPlastic;
                this.View.Transparent._Enable = isTransparent;

                toolbarHomeRenderingXRay.Checked = isXRay;
                toolbarHomeRenderingPlasticMode.Checked = isPlastic;
                toolbarHomeRenderingTransparentMode.Checked = isTransparent;
                toolbarHomeScreenItemViewCube.Checked = this.ViewCube.Enable;
            });
        }

        private void Model_OnModelOpenedEvent(object sender, EventManager.ModelOpendEventArgs e)
        {
        }

        #region Object3DManager
        /// <summary>
        /// Each node event is forwarded with its own NodeEventKind, so Object3D listeners can tell
        /// creation, deletion and visibility changes apart.
        /// </summary>
        private void VIZCore_OnCreated(object sender, NodeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.CREATE_NODE);
            });
        }
        private void VIZCore_OnDeleted(object sender, NodeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.DELETED_NODE);
            });
        }

        private void VIZCore_OnVisibilityChanged(object sender, NodeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.SHOW_CHANGED_NODE);
            });
        }

        /// <summary>
        /// Packs the entity ID into the high 32 bits and the index into the low bits. Example:
        /// EntityID 3 and Index 7 give 3 &lt;&lt; 32 | 7 = 12884901895.
        /// </summary>
        private static long SelectedNodeKey(Node node)
        {
            return ((long)node.EntityID << 32) | node.Index;
        }

        /// <summary>
        /// Rebuilds selection tracking from scratch. All three collections are emptied and the
        /// group sequence is reset to 0. Unless the selection was cleared, every directly selected
        /// node is added as one group, numbered 0, and the sequence then moves to 1 if anything was
        /// added. NodePropertyCtrl is told about the replacement in both cases.
        /// </summary>
        internal void IResyncSelectionTracking(bool selectionCleared)
        {
            _selectedNodeOrderKeys.Clear();
            _selectedNodeOrderGroups.Clear();
            _selectedNodeByKey.Clear();
            _selectedNodeGroupSeq = 0;
            if (!selectionCleared && CoreCtrl != null && CoreCtrl.VIZCore != null)
            {
                foreach (Entity ent in CoreCtrl.VIZCore.Scene.Query(NodeFilter.DirectSelected).Entities)
                    foreach (Node node in ent.Nodes)
                    {
                        long key = SelectedNodeKey(node);
                        // Duplicate keys are skipped so that the dictionary and the two order
                        // lists stay in step, entry for entry.
                        if (!_selectedNodeByKey.ContainsKey(key)) { _selectedNodeByKey.Add(key, node); _selectedNodeOrderKeys.Add(key); _selectedNodeOrderGroups.Add(_selectedNodeGroupSeq); }
                    }
                if (_selectedNodeOrderKeys.Count > 0) _selectedNodeGroupSeq++;
            }
            if (NodePropertyCtrl != null) NodePropertyCtrl.OnSelectionReplaced(selectionCleared);
        }

        /// <summary>
        /// The first node's IsSelected decides whether the whole batch is treated as a deselection
        /// or a selection; an empty batch is ignored.
        /// </summary>
        private void VIZCore_OnSelectionChanged(object sender, NodeEventArgs e)
        {
            if (e.Nodes.Count == 0)
                return;

            if (!e.Nodes[0].IsSelected)
            {
                // A deselection batch at least as large as the tracked set is treated as a full
                // clear. Example: 3 tracked nodes and a batch of 3 or more empty all the
                // collections.
                if (e.Nodes.Count >= _selectedNodeByKey.Count)
                {
                    _selectedNodeOrderKeys.Clear();
                    _selectedNodeOrderGroups.Clear();
                    _selectedNodeByKey.Clear();
                    _selectedNodeGroupSeq = 0;
                }
                else
                {
                    // Compacts both lists in place and keeps only entries whose node is still
                    // selected, preserving order and group numbers. Example: keys [A,B,C] with
                    // groups [0,0,1] and B deselected become [A,C] with [0,1]; the write index
                    // ends at 2, and RemoveRange(2,1) trims the tails.
                    int selectedNodeDotWriteIndex = 0;
                    for (int i = 0; i < _selectedNodeOrderKeys.Count; i++)
                    {
                        long key = _selectedNodeOrderKeys[i];
                        // The dictionary lookup depends on every key in the order list also being
                        // in the dictionary, which the parallel adds and removes keep true.
                        if (!_selectedNodeByKey[key].IsSelected) _selectedNodeByKey.Remove(key);
                        else
                        {
                            _selectedNodeOrderKeys[selectedNodeDotWriteIndex] = _selectedNodeOrderKeys[i];
                            _selectedNodeOrderGroups[selectedNodeDotWriteIndex] = _selectedNodeOrderGroups[i];
                            selectedNodeDotWriteIndex++;
                        }
                    }
                    _selectedNodeOrderKeys.RemoveRange(selectedNodeDotWriteIndex, _selectedNodeOrderKeys.Count - selectedNodeDotWriteIndex);
                    _selectedNodeOrderGroups.RemoveRange(selectedNodeDotWriteIndex, _selectedNodeOrderGroups.Count - selectedNodeDotWriteIndex);
                }
                this.SHInvoke(delegate ()
                {
                    Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_UNSELECTED_NODE);
                    this.View.XRay.FireObject3DEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_UNSELECTED_NODE);
                    this.View.Plastic.FireObject3DEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_UNSELECTED_NODE);
                    this.View.Transparent.FireObject3DEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_UNSELECTED_NODE);
                });
                return;
            }

            // New keys are appended with the current group number, and the sequence advances once
            // per batch that added at least one node, so nodes selected together share a number.
            // Example: with sequence 2, a batch of new X and Y gives both group 2 and the sequence
            // becomes 3; already-tracked nodes are skipped.
            bool addedMouseGroup = false;
            foreach (Node n in e.Nodes)
            {
                long key = SelectedNodeKey(n);
                if (_selectedNodeByKey.ContainsKey(key))
                {
                    continue;
                }
                _selectedNodeByKey.Add(key, n);
                _selectedNodeOrderKeys.Add(key);
                _selectedNodeOrderGroups.Add(_selectedNodeGroupSeq);
                addedMouseGroup = true;
            }
            if (addedMouseGroup)
            {
                _selectedNodeGroupSeq++;
            }
            // Listeners are notified even when the batch added no new keys.
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_CHANGED_NODE);
                this.View.XRay.FireObject3DEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_CHANGED_NODE);
                this.View.Plastic.FireObject3DEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_CHANGED_NODE);
                this.View.Transparent.FireObject3DEvent(e, Manager.Object3DManager.NodeEventKind.SELECTION_CHANGED_NODE);
            });
        }

        /// <summary>
        /// A color change is reported both as a general Object3D change and to the color manager's
        /// own event.
        /// </summary>
        private void VIZCore_OnColorChanged(object sender, NodeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.COLOR_CHANGED_NODE);
                Object3D.Color.FireObject3DColorChangedEvent(e,Manager.Object3DManager.NodeEventKind.COLOR_CHANGED_NODE);
            });
        }

        private void VIZCore_OnAlphaChanged(object sender, NodeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.ALPHA_CHANGED_NODE);
            });
        }

        private void VIZCore_OnTransformed(object sender, NodeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Object3D.FireObject3DChangedEvent(e, Manager.Object3DManager.NodeEventKind.TRANSFORMED_NODE);
            });
        }

        /// <summary>
        /// Passes 500 to InnerCloseWaitForm, unlike the model's wait-form handler, which uses the
        /// call without an argument.
        /// </summary>
        private void Object3D_OnWaitFormEvent(object sender, EventManager.WaitFormEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                if (e.Visible == true)
                    InnerShowWaitForm(e.Caption, e.Description);
                else
                    InnerCloseWaitForm(500);
            });
        }

        private void Object3D_OnRemovedNodeEvent(object sender, EventManager.Object3DRemovedEventArgs e)
        {
            Model.RemoveDeletedItem(e.Node);
        }

        /// <summary>
        /// Node-lock enforcement runs first and is skipped if any link of the chain is null. Nodes
        /// whose wrapper has Index -1 are dropped. No event is raised if none remain, and the
        /// visibility reported for the whole list is taken from the first kept node.
        /// </summary>
        private void Object3D_OnObject3DVisibleChangedEvent(object sender, NodeEventArgs e)
        {
            CoreCtrl?.Object3D?.NodeLock?.EnforceHiddenOnVisibilityChanged(e);
            List<Data.Node> nodes = new System.Collections.Generic.List<Data.Node>();
            foreach (Node node in e.Nodes)
            {
                Data.Node newNode = new Data.Node(this.View.VIZCore, node);
                if (newNode.Index == -1)
                    continue;
                nodes.Add(newNode);
            }
            if (nodes.Count == 0)
                return;
            Object3D.FireObject3DVisibleChangedEvent(nodes, nodes[0].Visible);
        }

        /// <summary>
        /// Uses the same Index -1 filter as the visibility handler, but raises the event even when
        /// no nodes remain.
        /// </summary>
        private void Object3D_OnRemovedNodeEvent(object sender, NodeEventArgs e)
        {
            List<Data.Node> nodes = new System.Collections.Generic.List<Data.Node>();
            foreach (Node node in e.Nodes)
            {
                Data.Node newNode = new Data.Node(this.View.VIZCore, node);
                if (newNode.Index == -1)
                    continue;
                nodes.Add(newNode);
            }
            Object3D.FireOnRemovedNodeEvent(nodes);
        }

        #endregion Object3DManager

        #region View
        /// <summary>
        /// Handles only the left button. It clears any earlier press and records the position
        /// before hit-testing, so a press on empty space or on a node with Index -1 leaves no
        /// pending press for the mouse-up click check.
        /// </summary>
        private void View_OnNodeMouseDown(object sender, MouseEventArgs e) { if (e.Button != MouseButtons.Left) return; var p=new System.Drawing.Point(e.X,e.Y); var local=CoreCtrl.VIZCore.ViewManager.View.GetNode(p); _mouseDownNode=null; _mouseDownPosition=p; if (local==null) return; var node=new Data.Node(CoreCtrl.VIZCore,local); if(node.Index==-1)return; _mouseDownNode=node; var args=new EventManager.NodeMouseEventArgs(node,e.Button,e.X,e.Y); this.SHInvoke(delegate { Object3D.FireNodeMouseDown(args); }); }
        /// <summary>
        /// Raises mouse-up for any valid node under the cursor. A click is raised only when that
        /// node has the same EntityID and Index as the pressed node and the movement is strictly
        /// less than SystemInformation.DragSize on both axes. Example: with a 4x4 drag size, a
        /// 3-pixel move clicks and a 4-pixel move does not. The pending press is cleared on every
        /// path.
        /// </summary>
        private void View_OnNodeMouseUp(object sender, MouseEventArgs e) { if (e.Button != MouseButtons.Left) return; var p=new System.Drawing.Point(e.X,e.Y); var local=CoreCtrl.VIZCore.ViewManager.View.GetNode(p); if(local==null){_mouseDownNode=null;return;} var node=new Data.Node(CoreCtrl.VIZCore,local); if(node.Index==-1){_mouseDownNode=null;return;} var upArgs=new EventManager.NodeMouseEventArgs(node,e.Button,e.X,e.Y); this.SHInvoke(delegate { Object3D.FireNodeMouseUp(upArgs); }); if(_mouseDownNode!=null && _mouseDownNode.EntityID==node.EntityID && _mouseDownNode.Index==node.Index){ var dx=e.X-_mouseDownPosition.X; var dy=e.Y-_mouseDownPosition.Y; var drag=SystemInformation.DragSize; if(Math.Abs(dx)<drag.Width && Math.Abs(dy)<drag.Height){ var click=new EventManager.NodeMouseEventArgs(node,e.Button,e.X,e.Y); this.SHInvoke(delegate { Object3D.FireNodeClick(click); }); } } _mouseDownNode=null; }
        /// <summary>
        /// Uses the same left-button and valid-node filtering as mouse-down, but keeps no press
        /// state.
        /// </summary>
        private void View_OnNodeDoubleClick(object sender, MouseEventArgs e) { if (e.Button != MouseButtons.Left) return; var p=new System.Drawing.Point(e.X,e.Y); var local=CoreCtrl.VIZCore.ViewManager.View.GetNode(p); if(local==null)return; var node=new Data.Node(CoreCtrl.VIZCore,local); if(node.Index==-1)return; var args=new EventManager.NodeMouseEventArgs(node,e.Button,e.X,e.Y); this.SHInvoke(delegate { Object3D.FireNodeDoubleClick(args); }); }
        /// <summary>
        /// Leaving the view drops the pending press, so a release after coming back cannot produce
        /// a click.
        /// </summary>
        private void ViewCtrl_OnNodeMouseLeave(object sender, EventArgs e) { _mouseDownNode=null; _mouseDownPosition=System.Drawing.Point.Empty; }
        #endregion View

        #region Measure
        /// <summary>
        /// Only the first measure in the event is used. Its arrange vertex is cached before
        /// listeners hear of it, and its type is cast to MeasureType.
        /// </summary>
        private void VIZCore_OnMeasureCreated(object sender, GalviTec.Markup.MeasureEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                if (CoreCtrl != null && CoreCtrl.View != null)
                    CoreCtrl.View.MARKUP_CacheMeasureArrangeVertex(e.Measures[0]);
                Measure.FireOnMeasureCreated(e.Measures[0].ID, (MeasureType)e.Measures[0].Type);
            });
        }

        private void VIZCore_OnMeasureDleted(object sender, GalviTec.Markup.MeasureEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Measure.FireOnMeasureDeleted(e.Measures[0].ID, (MeasureType)e.Measures[0].Type);
            });
        }

        private void VIZCore_OnMeasureVisibilityChanged(object sender, GalviTec.Markup.MeasureEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Measure.FireOnMeasureVisibilityChanged(e.Measures[0].ID, (MeasureType)e.Measures[0].Type, e.Measures[0].IsVisible);
            });
        }

        private void VIZCore_OnMeasureSelectionChanged(object sender, GalviTec.Markup.MeasureEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Measure.FireOnMeasureSelectionChanged(e.Measures[0].ID, (MeasureType)e.Measures[0].Type);
            });
        }

        private void VIZCore_OnMeasureMoved(object sender, GalviTec.Markup.MeasureEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Measure.FireOnMeasureMoved(e.Measures[0].ID, (MeasureType)e.Measures[0].Type);
            });
        }

        /// <summary>
        /// Unlike the other measure handlers, this one passes the event's single Measure object
        /// unchanged.
        /// </summary>
        private void VIZCore_OnMeasureConverting(object sender, GalviTec.Markup.MeasureCreationEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Measure.FireOnMeasureConverting(e.Measure);
            });
        }
        #endregion Measure

        #region Note
        /// <summary>
        /// Note handlers report only the first note in the event.
        /// </summary>
        private void VIZCore_OnNoteCreated(object sender, GalviTec.Markup.NoteEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Note.FireOnNoteCreated(e.Notes[0]);
            });
        }

        private void VIZCore_OnNoteDeleted(object sender, GalviTec.Markup.NoteEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Note.FireOnNoteDeleted(e.Notes[0]);
            });
        }

        private void VIZCore_OnNoteMoved(object sender, GalviTec.Markup.NoteEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Note.FireOnNoteMoved(e.Notes[0]);
            });
        }

        private void VIZCore_OnNoteVisibilityChanged(object sender, GalviTec.Markup.NoteEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Note.FireOnNoteVisibilityChanged(e.Notes[0].ID, (GalviTec.Markup.NoteType)e.Notes[0].Type, e.Notes[0].IsVisible);
            });
        }

        private void VIZCore_OnNoteSelectionChanged(object sender, GalviTec.Markup.NoteEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Note.FireOnNoteSelectionChanged(e.Notes[0]);
            });
        }
        #endregion Note

        #region Decal
        /// <summary>
        /// Decal handlers pass the whole decal collection, not just the first entry.
        /// </summary>
        private void VIZCore_OnDecalCreated(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalCreated(e.Decals);
            });
        }

        private void VIZCore_OnDecalDeleted(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalDeleted(e.Decals);
            });
        }

        /// <summary>
        /// The shapes are converted to items once; the user-facing items go to Shape listeners, and
        /// the full item list goes to GenericData.
        /// </summary>
        private void VIZCore_OnShapeSelected(object sender, ShapeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                var items = CoreCtrl.Shape.ToItems(e.Shapes);
                CoreCtrl.Shape.FireOnShapeSelected(CoreCtrl.Shape.UserItems(items));
                CoreCtrl.GenericData.IOnShapeSelected(items);
            });
        }

        private void VIZCore_OnShapeDeselected(object sender, ShapeEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                // Deselection notifies only Shape listeners; GenericData is not told.
                CoreCtrl.Shape.FireOnShapeDeselected(CoreCtrl.Shape.UserItems(CoreCtrl.Shape.ToItems(e.Shapes)));
            });
        }

        private void VIZCore_OnDecalSelected(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalSelected(e.Decals);
            });
        }

        private void VIZCore_OnDecalDeselected(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalDeselected(e.Decals);
            });
        }

        private void VIZCore_OnDecalShown(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalShown(e.Decals);
            });
        }

        private void VIZCore_OnDecalHidden(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalHidden(e.Decals);
            });
        }


        private void VIZCore_OnDecalMoved(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalMoved(e.Decals);
            });
        }

        private void VIZCore_OnDecalRotated(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalRotated(e.Decals);
            });
        }

        private void VIZCore_OnDecalImported(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                // Arrow decals are restored before the imported event is raised, so listeners see
                // them already restored.
                Decal.ARROWDECAL_Restore(e.Decals);
                Decal.FireOnDecalImported(e.Decals);
            });
        }

        private void VIZCore_OnDecalLoaded(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                // As with import, arrow decals are restored before listeners are told that decals
                // were loaded.
                Decal.ARROWDECAL_Restore(e.Decals);
                Decal.FireOnDecalLoaded(e.Decals);
            });
        }

        private void VIZCore_OnDecalClosed(object sender, GalviTec.Markup.DecalEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Decal.FireOnDecalClosed(e.Decals);
            });
        }
        #endregion Decal

        #region Snapshot
        /// <summary>
        /// Snapshot handlers report only the ID of the first snapshot in the event.
        /// </summary>
        private void VIZCore_OnSnapshotCreated(object sender, GalviTec.Markup.SnapshotEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Snapshot.FireOnSnapshotCreated(e.Snapshots[0].ID);
            });
        }

        private void VIZCore_OnSnapshotDeleted(object sender, GalviTec.Markup.SnapshotEventArgs e)
        {
            this.SHInvoke(delegate ()
            {
                Snapshot.FireOnSnapshotDeleted(e.Snapshots[0].ID);
            });
        }
        #endregion Snapshot
    }
}

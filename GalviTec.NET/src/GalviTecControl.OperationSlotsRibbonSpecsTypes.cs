/*
 * Runs a busy overlay for the control through a small table of operation slots, and also holds
 * static ribbon layout data and helper types. Callers show, update and close a slot by kind. Each
 * call does its work through SHInvoke and writes into the slot, then RenderOperationOverlay draws
 * whichever active slot was shown most recently. When the first slot becomes active, an
 * application message filter starts blocking input messages and the wait cursor is turned on. When
 * the last slot closes, the cursor is restored and input is released one timer tick later. The
 * slot array, overlay, filter and timer are created on the first show and torn down with the
 * control, so update and close calls before any show do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Controls;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        #region internal void InnerShowProgressForm(string caption, string description)
        /// <summary>
        /// Gated by EnableProgressForm, like every Inner* wrapper below: when the flag is off,
        /// nothing happens and no slot, overlay or input block is created. A two-argument call
        /// binds here rather than to the next overload, because C# prefers a candidate that needs
        /// no default arguments.
        /// </summary>
        internal void InnerShowProgressForm(string caption, string description)
        {
            if (!EnableProgressForm) return;
            ShowOperationSlot(OperationSlotKind.InternalProgress, caption, description);
        }
        #endregion
        #region internal void InnerShowProgressForm(string caption, string description, int sleep)
        /// <summary>
        /// Works like the overload above, except ShowOperationSlot first blocks the calling thread
        /// for sleep milliseconds before the overlay appears. Zero or a negative value skips the
        /// pause.
        /// </summary>
        internal void InnerShowProgressForm(string caption, string description, int sleep = 0)
        {
            if (!EnableProgressForm) return;
            ShowOperationSlot(OperationSlotKind.InternalProgress, caption, description, sleep);
        }
        #endregion
        #region internal void InnerUpdateProgressFormCaption(string caption)   
        /// <summary>
        /// Only the caption changes. Description and value keep their stored values because
        /// UpdateOperationSlot treats null and -1 as leave unchanged.
        /// </summary>
        internal void InnerUpdateProgressFormCaption(string caption)
        {
            if (!EnableProgressForm) return;
            UpdateOperationSlot(OperationSlotKind.InternalProgress, caption: caption);
        }
        #endregion
        #region internal void InnerUpdateProgressFormDescription(string description)   
        internal void InnerUpdateProgressFormDescription(string description)
        {
            if (!EnableProgressForm) return;
            UpdateOperationSlot(OperationSlotKind.InternalProgress, description: description);
        }
        #endregion
        #region internal void InnerUpdateProgressFormValue(int value)
        /// <summary>
        /// Changes only the bar value of the internal progress slot. Inside UpdateOperationSlot a
        /// value above InnerPanelMinSize is turned into -1, so it is ignored, the same as any
        /// negative value.
        /// </summary>
        internal void InnerUpdateProgressFormValue(int value)
        {
            if (!EnableProgressForm) return;
            UpdateOperationSlot(OperationSlotKind.InternalProgress, value: value);
        }
        #endregion
        #region internal void InnerUpdateProgressFormValue(int value, string description)
        internal void InnerUpdateProgressFormValue(int value, string description)
        {
            if (!EnableProgressForm) return;
            UpdateOperationSlot(OperationSlotKind.InternalProgress, description: description, value: value);
        }
        #endregion
        #region internal void InnerUpdateProgressForm(string caption, string description)
        /// <summary>
        /// Passing null for either argument keeps that field's current text.
        /// </summary>
        internal void InnerUpdateProgressForm(string caption, string description)
        {
            if (!EnableProgressForm) return;
            UpdateOperationSlot(OperationSlotKind.InternalProgress, caption, description);
        }
        #endregion
        #region internal void InnerUpdateProgressForm(string caption, string description, int value)
        internal void InnerUpdateProgressForm(string caption, string description, int value)
        {
            if (!EnableProgressForm) return;
            UpdateOperationSlot(OperationSlotKind.InternalProgress, caption, description, value);
        }
        #endregion
        #region internal void InnerCloseProgressForm()
        /// <summary>
        /// Marks the internal progress slot inactive. If another slot is still active, the overlay
        /// switches to that one instead of hiding.
        /// </summary>
        internal void InnerCloseProgressForm()
        {
            if (!EnableProgressForm) return;
            CloseOperationSlot(OperationSlotKind.InternalProgress);
        }
        #endregion
        #region internal void InnerCloseProgressForm(int sleep)
        /// <summary>
        /// The sleep runs on the calling thread before the close is marshaled, so the overlay stays
        /// up at least that long after the caller finishes.
        /// </summary>
        internal void InnerCloseProgressForm(int sleep)
        {
            if (!EnableProgressForm) return;
            CloseOperationSlot(OperationSlotKind.InternalProgress, sleep);
        }
        #endregion
        #region public void CloseInternalProgressForm()
        /// <summary>
        /// Public entry to the same close, so it is still skipped while EnableProgressForm is
        /// false.
        /// </summary>
        public void CloseInternalProgressForm()
        {
            InnerCloseProgressForm();
        }
        #endregion
        #region internal void InnerShowCancelableWaitForm(string caption, string description, Action onCancel)
        /// <summary>
        /// Uses the wait slot, which has no progress bar, and is gated by EnableWaitForm rather
        /// than EnableProgressForm. onCancel runs at most once, when the overlay raises a cancel
        /// request while this slot is on top.
        /// </summary>
        internal void InnerShowCancelableWaitForm(string caption, string description, Action onCancel)
        {
            if (!EnableWaitForm) return;
            ShowOperationSlot(OperationSlotKind.InternalWait, caption, description, 0, onCancel);
        }
        #endregion
        #region internal void InnerShowCancelableProgressForm(string caption, string description, Action onCancel)
        /// <summary>
        /// Like the plain progress show, but with a cancel action. A non-null onCancel is what
        /// makes RenderOperationOverlay offer cancelling and let mouse messages reach the overlay.
        /// </summary>
        internal void InnerShowCancelableProgressForm(string caption, string description, Action onCancel)
        {
            if (!EnableProgressForm) return;
            ShowOperationSlot(OperationSlotKind.InternalProgress, caption, description, 0, onCancel);
        }
        #endregion
        #region internal void ShowOperationSlot(OperationSlotKind kind, string caption, string description, int sleep = 0, Action onCancel = null)
        /// <summary>
        /// Marks a slot active and puts it on top of the overlay. The sleep happens before
        /// marshaling, on whatever thread calls this, so a positive sleep on the UI thread stalls
        /// the UI for that time. Showing a slot that is already active restarts it: Value goes back
        /// to 0, the cancel action is replaced (even with null) and it gets a new sequence number,
        /// which moves it above any other active slot.
        /// </summary>
        internal void ShowOperationSlot(OperationSlotKind kind, string caption, string description, int sleep = 0, Action onCancel = null)
        {
            if (sleep > 0)
                System.Threading.Thread.Sleep(sleep);

            // Everything that touches slots, the cursor and the overlay runs inside SHInvoke. The
            // disposed check there drops shows that arrive while the control is being torn down.
            this.SHInvoke(() =>
            {
                if (IsDisposed || Disposing)
                    return;

                // Must run before AnyOperationSlotActive, which walks operationSlots and would
                // meet a null array on the first show.
                InitializeOperationOverlay();

                // Read before this slot is set active, so it reports whether anything else was
                // already running. Only that first change from idle to busy saves UseWaitCursor. A
                // nested show leaves the saved value alone, so the cursor setting from before the
                // first operation is the one restored.
                bool anyActive = AnyOperationSlotActive();
                OperationSlot slot = operationSlots[(int)kind];
                slot.Active = true;
                slot.Caption = caption;
                slot.Description = description;
                slot.Value = 0;
                // Pre-increment gives each show a new, rising stamp, and GetTopOperationSlot picks
                // the active slot with the highest one. Example: a wait slot shown with stamp 5,
                // then a progress slot shown with stamp 6, puts the progress slot on top. Closing
                // the progress slot brings back the wait slot with its stored texts.
                slot.Sequence = ++operationSequence;
                slot.CancelAction = onCancel;

                if (!anyActive)
                {
                    // Stopping the release timer cancels any unblock still pending from an
                    // operation that just ended, so input stays blocked for the new one.
                    operationInputReleaseTimer.Stop();
                    operationInputFilter.IsBlocking = true;
                    useWaitCursorBeforeOperation = UseWaitCursor;
                    UseWaitCursor = true;
                }

                RenderOperationOverlay();
            });
        }
        #endregion
        #region internal void UpdateOperationSlot(OperationSlotKind kind, string caption = null, string description = null, int value = -1)
        /// <summary>
        /// Stores new fields on a slot and, only when that slot is on top, sends the changed parts
        /// to the overlay. A null caption or description, or a negative value, means leave
        /// unchanged. The check runs before marshaling: a value above InnerPanelMinSize becomes -1
        /// and is dropped entirely rather than capped.
        /// </summary>
        internal void UpdateOperationSlot(OperationSlotKind kind, string caption = null, string description = null, int value = -1)
        {
            if (value > InnerPanelMinSize)
                value = -1;

            this.SHInvoke(() =>
            {
                if (IsDisposed || Disposing)
                    return;

                // Nothing has been shown yet, so there is no slot array to write into.
                if (!operationOverlayInitialized)
                    return;

                OperationSlot slot = operationSlots[(int)kind];

                // Updates to an inactive slot are dropped, not stored. They would not last anyway,
                // because the next show resets Value to 0 and sets the texts to whatever that show
                // passes.
                if (!slot.Active)
                    return;

                if (caption != null)
                    slot.Caption = caption;

                if (description != null)
                    slot.Description = description;

                if (value >= 0)
                    slot.Value = value;

                // A slot covered by a newer one still records the change above, and
                // RenderOperationOverlay draws the stored values when it returns to the top. Only
                // the visible slot touches the overlay control.
                if (!IsTopOperationSlot(slot) || !CanTouchOperationOverlay())
                    return;

                if (caption != null)
                    operationOverlay.UpdateCaption(slot.Caption);

                if (description != null)
                    operationOverlay.UpdateDescription(slot.Description);

                // The wait slot keeps its value but never draws it, since it has no progress bar.
                if (value >= 0 && slot.HasProgress)
                    operationOverlay.UpdateValue(slot.Value);
            });
        }
        #endregion
        #region internal void CloseOperationSlot(OperationSlotKind kind, int sleep = 0)
        /// <summary>
        /// Clears one slot and re-renders. That either switches the overlay to the next most recent
        /// active slot or, if none is left, hides it and schedules the input release. Closing a
        /// slot that is not active just re-renders.
        /// </summary>
        internal void CloseOperationSlot(OperationSlotKind kind, int sleep = 0)
        {
            if (sleep > 0)
                System.Threading.Thread.Sleep(sleep);

            this.SHInvoke(() =>
            {
                if (!operationOverlayInitialized)
                    return;

                operationSlots[(int)kind].Active = false;
                RenderOperationOverlay();
            });
        }
        #endregion
        #region internal void CloseAllOperationSlots()
        /// <summary>
        /// Clears every slot at once, so rendering always takes the hide-and-release path of
        /// RenderOperationOverlay.
        /// </summary>
        internal void CloseAllOperationSlots()
        {
            this.SHInvoke(() =>
            {
                if (!operationOverlayInitialized)
                    return;

                foreach (OperationSlot slot in operationSlots)
                    slot.Active = false;

                RenderOperationOverlay();
            });
        }
        #endregion
        #region internal bool IsOperationSlotVisible(OperationSlotKind kind)
        /// <summary>
        /// Reports whether a slot is active, not whether it is the one drawn: a slot covered by a
        /// newer one still returns true. This check reads the slot directly, without going through
        /// SHInvoke.
        /// </summary>
        internal bool IsOperationSlotVisible(OperationSlotKind kind)
        {
            if (!operationOverlayInitialized)
                return false;

            return operationSlots[(int)kind].Active;
        }
        #endregion
        #region private void InitializeOperationOverlay()
        /// <summary>
        /// Builds the shared operation state once. The flag is set first, so every later call does
        /// nothing. Four slots are created, and only the two progress kinds get a bar. The filter
        /// is registered with Application, so it sees messages for the whole message loop of this
        /// thread, not just this control; that is why dispose has to remove it.
        /// </summary>
        private void InitializeOperationOverlay()
        {
            if (operationOverlayInitialized)
                return;

            operationOverlayInitialized = true;
            operationSlots = new OperationSlot[4];

            for (int i = 0; i < operationSlots.Length; i++)
            {
                operationSlots[i] = new OperationSlot();
            }

            operationSlots[(int)OperationSlotKind.InternalProgress].HasProgress = true;
            operationSlots[(int)OperationSlotKind.ExternalProgress].HasProgress = true;
            operationInputFilter = new OperationInputFilter();
            Application.AddMessageFilter(operationInputFilter);
            // A 1 ms timer postpones releasing input until the message loop reaches the tick.
            // Windows delivers WM_TIMER only when no other messages are waiting, so input queued
            // during the operation is still retrieved first and dropped by the filter. It does not
            // land on the UI that has just become usable again.
            operationInputReleaseTimer = new Timer { Interval = 1 };
            operationInputReleaseTimer.Tick += (sender, e) =>
            {
                operationInputReleaseTimer.Stop();
                operationInputFilter.IsBlocking = false;
            };
            // The overlay is added as a child of this control. Its cancel request goes to
            // whichever slot is on top at that moment.
            operationOverlay = new OperationOverlayControl();
            operationOverlay.CancelRequested += OnOperationOverlayCancelRequested;
            Controls.Add(operationOverlay);
            // Hooked so the filter and timer are torn down together with the control.
            Disposed += DisposeOperationOverlaySupport;
        }
        #endregion
        #region private void OnOperationOverlayCancelRequested(object sender, EventArgs e)
        /// <summary>
        /// Runs the top slot's cancel action, clearing it first so repeated cancel requests run it
        /// only once per show. It does not close the slot or re-render; closing is left to other
        /// code.
        /// </summary>
        private void OnOperationOverlayCancelRequested(object sender, EventArgs e)
        {
            OperationSlot slot = GetTopOperationSlot();

            if (slot == null || slot.CancelAction == null)
                return;

            Action cancelAction = slot.CancelAction;
            slot.CancelAction = null;
            cancelAction();
        }
        #endregion
        #region private void DisposeOperationOverlaySupport(object sender, EventArgs e)
        /// <summary>
        /// Stops and disposes the release timer, turns blocking off and removes the filter from the
        /// message loop. A registered filter that was still blocking would keep dropping input for
        /// the whole application after this control is gone. The null checks cover dispose before
        /// any show, when neither object exists.
        /// </summary>
        private void DisposeOperationOverlaySupport(object sender, EventArgs e)
        {
            if (operationInputReleaseTimer != null)
            {
                operationInputReleaseTimer.Stop();
                operationInputReleaseTimer.Dispose();
            }

            if (operationInputFilter != null)
            {
                operationInputFilter.IsBlocking = false;
                Application.RemoveMessageFilter(operationInputFilter);
            }
        }
        #endregion
        #region private bool AnyOperationSlotActive()
        /// <summary>
        /// Linear scan over the slots. Callers must have run InitializeOperationOverlay first,
        /// since operationSlots is null before then.
        /// </summary>
        private bool AnyOperationSlotActive()
        {
            foreach (OperationSlot slot in operationSlots)
            {
                if (slot.Active)
                    return true;
            }

            return false;
        }
        #endregion
        #region private OperationSlot GetTopOperationSlot()
        /// <summary>
        /// Returns the active slot with the highest Sequence, or null when none is active.
        /// ShowOperationSlot gives each show a fresh stamp, so array order never decides between
        /// shows made through it.
        /// </summary>
        private OperationSlot GetTopOperationSlot()
        {
            OperationSlot topSlot = null;

            foreach (OperationSlot slot in operationSlots)
            {
                if (!slot.Active)
                    continue;

                if (topSlot == null || slot.Sequence > topSlot.Sequence)
                    topSlot = slot;
            }

            return topSlot;
        }
        #endregion
        #region private bool IsTopOperationSlot(OperationSlot slot)
        private bool IsTopOperationSlot(OperationSlot slot)
        {
            return GetTopOperationSlot() == slot;
        }
        #endregion
        #region private bool CanTouchOperationOverlay()
        /// <summary>
        /// The overlay must not be touched before the control's window exists, or after the control
        /// or the overlay is disposed. Callers skip drawing in those cases rather than throw.
        /// </summary>
        private bool CanTouchOperationOverlay()
        {
            return IsHandleCreated && !IsDisposed && !operationOverlay.IsDisposed;
        }
        #endregion
        #region private void RenderOperationOverlay()
        /// <summary>
        /// Draws the top slot or, when none is left, ends the busy state. The ending steps run even
        /// when the overlay cannot be touched, so the cursor, the pass-through handle and the input
        /// release are still restored when the window is gone.
        /// </summary>
        private void RenderOperationOverlay()
        {
            OperationSlot slot = GetTopOperationSlot();

            if (slot == null)
            {
                if (CanTouchOperationOverlay())
                    operationOverlay.HideOperation();

                // Clearing the pass-through means no window escapes the filter during the short
                // gap before the timer unblocks input.
                operationInputFilter.PassThroughHandle = IntPtr.Zero;
                UseWaitCursor = useWaitCursorBeforeOperation;

                // Update repaints the control now, before the release timer lets input through.
                if (IsHandleCreated && !IsDisposed)
                    Update();

                // Input is released on the next timer tick, not here; see the timer set up in
                // InitializeOperationOverlay.
                operationInputReleaseTimer.Start();

                return;
            }

            if (!CanTouchOperationOverlay())
                return;

            // The theme comes from the ribbon when it exists, otherwise from the theme stored for
            // ribbon initialization.
            operationOverlay.ApplyTheme(_ribbon != null ? _ribbon.Theme : _ribbonInitTheme);

            bool isWaitOperation = !slot.HasProgress;
            string caption = slot.Caption;
            string description = slot.Description;

            // Empty or null texts fall back to localized defaults, with separate language keys for
            // wait and progress slots. Example: a wait slot shown with caption "" looks up the
            // wait-caption key, with "Please Wait" passed as the default text.
            if (string.IsNullOrEmpty(caption))
            {
                caption = LanguageManager.GetString(
                    isWaitOperation ? "T00698" : "T00849",
                    "Please Wait");
            }
            if (string.IsNullOrEmpty(description))
            {
                description = LanguageManager.GetString(
                    isWaitOperation ? "T00699" : "T00850",
                    "Processing...");
            }

            // Cancel is offered only while the slot still holds an action. After one cancel
            // request, the next render drops the cancel option for that slot.
            bool canCancel = slot.CancelAction != null;
            operationOverlay.ShowOperation(caption, description, slot.HasProgress, slot.Value, canCancel);

            // While cancelling is possible, the filter lets mouse messages addressed to the
            // overlay's own window through, so the cancel control can be clicked. All other
            // messages still go through the filter's normal check. Otherwise nothing is exempt.
            operationInputFilter.PassThroughHandle = canCancel ? operationOverlay.Handle : IntPtr.Zero;
        }
        #endregion
        #region public bool PrintView(bool showPrintDialog = true)
        /// <summary>
        /// Both print methods just forward to Print and return its result; showPrintDialog is
        /// passed through unchanged.
        /// </summary>
        public bool PrintView(bool showPrintDialog = true)
        {
            return Print.Print(showPrintDialog);
        }
        #endregion
        #region public bool ShowPrintPreview()
        public bool ShowPrintPreview()
        {
            return Print.ShowPreview();
        }
        #endregion
        #region Static Valuables
        /// <summary>
        /// Static, so the flag is shared by every instance of the control in the process rather
        /// than kept per control.
        /// </summary>
        private static bool viewInitFailDialogShown = false;
        #endregion
        #region Static Valuables
        /// <summary>
        /// Four item identifiers in dotted form. The array reference is readonly but its elements
        /// are not, so writing an element would change the defaults for every instance.
        /// </summary>
        internal static readonly string[] DefaultQuickAccessItems = new[]
        {
            "home.open",
            "home.save",
            "home.undo",
            "home.redo"
        };
        #endregion
        #region Static Valuables
        /// <summary>
        /// Static ribbon layout keyed by tab name, each value holding that tab's groups in the
        /// order listed. Group ids are prefixed with their tab key, and the same language key is
        /// reused across tabs, such as T01419 on every tab's list group. The collection initializer
        /// calls Add, so a repeated tab key would throw while the type is initialized and make the
        /// class unusable.
        /// </summary>
        private static readonly Dictionary<string, RibbonGroupSpec[]> RibbonGroupSpecs = new Dictionary<string, RibbonGroupSpec[]>
        {
            {
                "home", new[]
                {
                    Grp("home.file", "T01405", "파일",
                        It("toolbarHomeNew", RibbonItemSize.Large),
                        It("toolbarHomeOpen", RibbonItemSize.Large),
                        It("toolbarHomeEmpty"),
                        It("toolbarHomeFile"),
                        It("toolbarHomeSave")),

                    Grp("home.tree", "T01406", "모델",
                        It("toolbarHomeModelTree", RibbonItemSize.Large),
                        It("toolbarHomeNodeGroup"),
                        It("toolbarHomeAddNode")),

                    Grp("home.edit", "T01407", "편집",
                        It("toolbarHomeUndo"),
                        It("toolbarHomeRedo"),
                        It("toolbarHomePreSelectionMode", "home.preselect")),

                    Grp("home.view", "T01408", "뷰·투영",
                        It("toolbarHomeProjection"),
                        It("toolbarHomeCameraMode"),
                        It("toolbarHomeInputPreset"),
                        It("toolbarHomeView", "home.viewmanip"),
                        It("toolbarHomeViews")),

                    Grp("home.render", "T01409", "렌더링·표시",
                        It("toolbarHomeRendering", RibbonItemSize.Large),
                        It("toolbarHomeBackground"),
                        It("toolbarHomeColor"),
                        It("toolbarHomeScreenItem"),
                        It("toolbarHomeVisible")),

                    Grp("home.select", "T01410", "선택",
                        It("toolbarHomeSelection")),

                    Grp("home.transform", "T01411", "이동·회전",
                        It("toolbarHomeTransform")),

                    Grp("home.tools", "T01412", "도구",
                        It("toolbarHomeFind", RibbonItemSize.Large),
                        It("toolbarHomeCompare"),
                        It("toolbarHomeClash"),
                        It("toolbarHomeAnimation"),
                        It("toolbarHomeImage"),
                        It("toolbarHomePrint"),
                        It("toolbarHomeWindow"),
                        It("toolbarHomeRecording"),
                        It("toolbarHomeTools"),
                        It("toolbarHomeInfo")),
                }
            },
            {
                "snapshot", new[]
                {
                    Grp("snapshot.list", "T01419", "목록",
                        It("toolbarSnapshotList")),

                    Grp("snapshot.snapshot", "T01399", "스냅샷",
                        It("toolbarSnapshotCreate"),
                        It("toolbarSnapshotDeleteSelected"),
                        It("toolbarSnapshotDeleteAll")),

                    Grp("snapshot.sketch", "T01433", "스케치",
                        It("toolbarSnapshotSketchPen"),
                        It("toolbarSnapshotSketchText")),

                    Grp("snapshot.draw", "T01434", "그리기",
                        It("toolbarSnapshotContinueSketch")),

                    Grp("snapshot.shape", "T01883", "스케치 도형",
                        It("toolbarSnapshotSketchLine"),
                        It("toolbarSnapshotSketchPolyline"),
                        It("toolbarSnapshotSketchFreehandCurve"),
                        It("toolbarSnapshotSketchArrow"),
                        It("toolbarSnapshotSketchCircle"),
                        It("toolbarSnapshotSketchEllipse"),
                        It("toolbarSnapshotSketchRectangle"),
                        It("toolbarSnapshotSketchCloud"),
                        It("toolbarSnapshotSketchFixedCloud")),

                    Grp("snapshot.style", "T01435", "스타일",
                        It("toolbarSnapshotSketchStyleSetting"),
                        It("toolbarSnapshotSketchLineColor"),
                        It("toolbarSnapshotSketchTextColor")),

                    Grp("snapshot.delete", "T01882", "스케치 삭제",
                        It("toolbarSnapshotSketchDeleteInRegion"),
                        It("toolbarSnapshotSketchDeleteSelected"),
                        It("toolbarSnapshotSketchDeleteAll")),
                }
            },
            {
                "note", new[]
                {
                    Grp("note.list", "T01419", "목록",
                        It("toolbarNoteList")),

                    Grp("note.create", "T01420", "생성",
                        It("toolbarNoteSurface"),
                        It("toolbarNote3D"),
                        It("toolbarNote2D")),

                    Grp("note.show", "T01421", "표시",
                        It("toolbarNoteVisibleGroup"),
                        It("toolbarNoteArrangeText")),

                    Grp("note.delete", "T01422", "삭제",
                        It("toolbarNoteDelete"),
                        It("toolbarNoteClear")),
                }
            },
            {
                "measure", new[]
                {
                    Grp("measure.list", "T01419", "목록",
                        It("toolbarMeasureList")),

                    Grp("measure.mode", "T01423", "측정 방식",
                        It("toolbarMeasureDynamic"),
                        It("toolbarMeasurePosition"),
                        It("toolbarMeasureArea"),
                        It("toolbarMeasureAngle")),

                    Grp("measure.distance", "T01425", "거리",
                        It("toolbarMeasureDistance"),
                        It("toolbarMeasureDistanceAxis"),
                        It("toolbarMeasureDistanceMulti")),

                    Grp("measure.show", "T01421", "표시",
                        It("toolbarMeasureShow"),
                        It("toolbarMeasureHide"),
                        It("toolbarMeasureArrangeText")),

                    Grp("measure.delete", "T01422", "삭제",
                        It("toolbarMeasureDelete"),
                        It("toolbarMeasureClear")),
                }
            },
            {
                "section", new[]
                {
                    Grp("section.list", "T01419", "목록",
                        It("toolbarSectionList")),

                    Grp("section.create", "T01420", "생성",
                        It("toolbarSectionAddSection"),
                        It("toolbarSectionAddBox"),
                        It("toolbarSectionAddInBox")),

                    Grp("section.part", "T01427", "부분",
                        It("toolbarSectionAddPartSection"),
                        It("toolbarSectionAddPartBox")),

                    Grp("section.setting", "T01428", "설정",
                        It("toolbarSectionDialog")),

                    Grp("section.align", "T01429", "정렬",
                        It("toolbarSectionAlignBasic")),

                    Grp("section.direction", "T01471", "방향",
                        It("toolbarSectionChangeDirection")),

                    Grp("section.enable", "T01431", "활성",
                        It("toolbarSectionEnable"),
                        It("toolbarSectionDisable")),

                    Grp("section.show", "T01421", "표시",
                        It("toolbarSectionShowPlane"),
                        It("toolbarSectionShow"),
                        It("toolbarSectionHide")),

                    Grp("section.manipulate", "T01432", "조작",
                        It("toolbarSectionManipulator")),

                    Grp("section.cap", "T01881", "단면 캡",
                        It("toolbarSectionCapFill"),
                        It("toolbarSectionCapStroke")),

                    Grp("section.delete", "T01422", "삭제",
                        It("toolbarSectionDeleteSelection"),
                        It("toolbarSectionDeleteAll")),
                }
            },
            {
                "decal", new[]
                {
                    Grp("decal.list", "T01419", "목록",
                        It("toolbarDecalList")),

                    Grp("decal.create", "T01420", "생성",
                        It("toolbarDecalText"),
                        It("toolbarDecalImage"),
                        It("toolbarDecalArrow")),

                    Grp("decal.show", "T01421", "표시",
                        It("toolbarDecalShowAll"),
                        It("toolbarDecalHideAll")),

                    Grp("decal.delete", "T01422", "삭제",
                        It("toolbarDecalDeleteSelected"),
                        It("toolbarDecalDeleteAll")),
                }
            },
            {
                "selectionbox", new[]
                {
                    Grp("selectionbox.list", "T01419", "목록",
                        It("toolbarSelectionBoxList")),

                    Grp("selectionbox.create", "T01420", "생성",
                        It("toolbarSelectionBoxAdd")),

                    Grp("selectionbox.manipulate", "T01432", "조작",
                        It("toolbarSelectionBoxManipulator", RibbonItemSize.Small)),

                    Grp("selectionbox.option", "T01880", "옵션",
                        It("toolbarSelectionBoxColor"),
                        It("toolbarSelectionBoxNameVisible"),
                        It("toolbarSelectionBoxFocusMode")),

                    Grp("selectionbox.show", "T01421", "표시",
                        It("toolbarSelectionBoxShowAll"),
                        It("toolbarSelectionBoxHideAll")),

                    Grp("selectionbox.delete", "T01422", "삭제",
                        It("toolbarSelectionBoxDeleteSelected"),
                        It("toolbarSelectionBoxDeleteAll")),
                }
            },
            {
                "zone", new[]
                {
                    Grp("zone.list", "T01419", "목록",
                        It("toolbarZoneList")),

                    Grp("zone.create", "T01420", "생성",
                        It("toolbarZoneSeed"),
                        It("toolbarZonePickFaces"),
                        It("toolbarZoneCreate")),

                    Grp("zone.plane", "T01826", "평면 편집",
                        It("toolbarZoneFlip"),
                        It("toolbarZoneDeletePlane"),
                        It("toolbarZoneFaceDrag")),

                    Grp("zone.boolean", "T01827", "연산",
                        It("toolbarZoneUnion"),
                        It("toolbarZoneSubtract"),
                        It("toolbarZoneIntersect")),

                    Grp("zone.show", "T01421", "표시",
                        It("toolbarZoneShowFaces", RibbonItemSize.Small)),

                    Grp("zone.file", "T01405", "파일",
                        It("toolbarZoneExport"),
                        It("toolbarZoneImport")),

                    Grp("zone.analysis", "T01828", "분석",
                        It("toolbarZoneAnalyze")),

                    Grp("zone.edit", "T01829", "이력",
                        It("toolbarZoneUndo"),
                        It("toolbarZoneRedo")),

                    Grp("zone.delete", "T01422", "삭제",
                        It("toolbarZoneDeleteZone", RibbonItemSize.Small)),
                }
            },
            {
                "effect", new[]
                {
                    Grp("effect.list", "T01419", "목록",
                        It("toolbarEffectList")),
                    Grp("effect.marker", "T02138", "마커·라벨",
                        It("toolbarEffectMarker"),
                        It("toolbarEffectTextLabel")),
                    Grp("effect.atmos", "CON0477", "대기 효과",
                        It("toolbarEffectAtmosphere")),
                    Grp("effect.highlight", "CON0481", "강조",
                        It("toolbarEffectHighlight")),
                    Grp("effect.line", "T01610", "선",
                        It("toolbarEffectLine")),
                    Grp("effect.manage", "T02139", "관리",
                        It("toolbarEffectDelete"),
                        It("toolbarEffectDeleteAll")),
                }
            },
            {
                "observer", new[]
                {
                    Grp("observer.list", "T01419", "목록",
                        It("toolbarObserverList", RibbonItemSize.Large)),

                    Grp("observer.place", "T02293", "배치",
                        It("toolbarObserverPlace", RibbonItemSize.Large)),

                    Grp("observer.sight", "T02185", "시야",
                        It("toolbarObserverCameraDirection"),
                        It("toolbarObserverCone"),
                        It("toolbarObserverAnalyze"),
                        It("toolbarObserverCancelAnalyze", RibbonItemSize.Small)),

                    Grp("observer.show", "T01421", "표시",
                        It("toolbarObserverShow"),
                        It("toolbarObserverViewFrom"),
                        It("toolbarObserverShowRange")),

                    Grp("observer.file", "T01405", "파일",
                        It("toolbarObserverSave"),
                        It("toolbarObserverLoad")),
                }
            },
            {
                "primitive", new[]
                {
                    Grp("primitive.create", "T01420", "생성",
                        It("toolbarPrimitiveBox", RibbonItemSize.Large),
                        It("toolbarPrimitivePyramid", RibbonItemSize.Large),
                        It("toolbarPrimitiveCylinder", RibbonItemSize.Large),
                        It("toolbarPrimitiveObliqueCylinder", RibbonItemSize.Large),
                        It("toolbarPrimitiveCone", RibbonItemSize.Large),
                        It("toolbarPrimitiveCircularTorus", RibbonItemSize.Large),
                        It("toolbarPrimitiveRectangularTorus", RibbonItemSize.Large),
                        It("toolbarPrimitiveSphere", RibbonItemSize.Large),
                        It("toolbarPrimitiveSpheroid", RibbonItemSize.Large),
                        It("toolbarPrimitiveHemisphere", RibbonItemSize.Large))
                }
            },
        };
        #endregion
        #region private sealed class RenderUpdateScope : IDisposable
        /// <summary>
        /// Ends a batch update on the owner when disposed, for use in a using block. It does not
        /// begin one, so the code that creates it must already have started the update. Clearing
        /// _owner makes a second Dispose do nothing, so EndUpdate runs at most once per scope.
        /// </summary>
        private sealed class RenderUpdateScope : IDisposable
        {
            private GalviTecControl _owner;

            #region RenderUpdateScope(GalviTecControl owner)
            public RenderUpdateScope(GalviTecControl owner)
            {
                _owner = owner;
            }
            #endregion

            #region public void Dispose()
            public void Dispose()
            {
                if (_owner == null)
                    return;

                _owner.EndUpdate();
                _owner = null;
            }
            #endregion
        }
        #endregion
        #region private class DockPanelInfo
        /// <summary>
        /// Docking record for one panel: its tab control, current and last docked side, a pending
        /// drop target, its floating window and its context menu items.
        /// </summary>
        private class DockPanelInfo
        {
            #region Internal Fields
            internal TabControl Tab;
            internal DockLocation Location;
            internal DockLocation LastDocked;
            internal DockLocation? PendingSide;
            internal DropDir PendingDir;
            internal Form Float;
            internal bool Activated;
            #endregion

            #region Context Menu
            internal ContextMenuStrip Menu;
            internal ToolStripMenuItem MiUndock;
            internal ToolStripMenuItem MiDock;
            internal ToolStripMenuItem MiClose;
            #endregion

            #region IsFloating
            /// <summary>
            /// A floating window that has been disposed counts as not floating, even though Float
            /// still holds it.
            /// </summary>
            internal bool IsFloating => Float != null && !Float.IsDisposed;
            #endregion
        }
        #endregion
        #region private class DockGuideForm : Form
        /// <summary>
        /// Small 32×32 borderless topmost window. ShowWithoutActivation and WS_EX_NOACTIVATE keep
        /// showing or clicking it from taking focus from the active window. WS_EX_TOOLWINDOW keeps
        /// it out of the taskbar and Alt+Tab.
        /// </summary>
        private class DockGuideForm : Form
        {
            #region DockGuideForm()
            public DockGuideForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                Size = new Size(32, 32);
                BackColor = SystemColors.Control;
                BackgroundImageLayout = ImageLayout.Center;
                DoubleBuffered = true;
            }
            #endregion
            #region Protected Properties
            protected override bool ShowWithoutActivation => true;
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    cp.ExStyle |= 0x08000000; // WS_EX_NOACTIVATE
                    cp.ExStyle |= 0x00000080; // WS_EX_TOOLWINDOW
                    return cp;
                }
            }
            #endregion
        }
        #endregion
        #region private sealed class RibbonItemSpec
        private sealed class RibbonItemSpec
        {
            #region Internal Fields
            internal string SourceName;
            internal string Name;
            internal RibbonItemSize? Size;
            #endregion
        }
        #endregion
        #region private sealed class RibbonGroupSpec
        private sealed class RibbonGroupSpec
        {
            #region Internal Fields
            internal string Name;
            internal string LanguageKey;
            internal string DefaultText;
            internal RibbonItemSpec[] Items;
            #endregion
        }
        #endregion
        #region private sealed class OperationSlot
        /// <summary>
        /// Mutable state for one overlay kind. Active and Sequence decide which slot is drawn,
        /// HasProgress is set once at creation, and CancelAction is cleared after it runs.
        /// </summary>
        private sealed class OperationSlot
        {
            #region Public Fields
            public bool Active;
            public string Caption;
            public string Description;
            public int Value;
            public long Sequence;
            public bool HasProgress;
            public Action CancelAction;
            #endregion
        }
        #endregion
        #region private sealed class OperationInputFilter : IMessageFilter
#pragma warning disable CA1416
        private sealed partial class OperationInputFilter : IMessageFilter
        {
            #region Private Fields
            /// <summary>
            /// Win32 message ranges the filter works with, in First/Last pairs. The names follow
            /// the standard message numbers; for example 0x0100 is WM_KEYDOWN and 0x0200 is
            /// WM_MOUSEFIRST.
            /// </summary>
            private const int KeyboardMessageFirst = 0x0100;
            private const int KeyboardMessageLast = 0x0109;
            private const int InputMethodCompositionMessageFirst = 0x010D;
            private const int InputMethodCompositionMessageLast = 0x010F;
            private const int NonClientMouseMessageFirst = 0x00A0;
            private const int NonClientMouseMessageLast = 0x00AD;
            private const int MouseMessageFirst = 0x0200;
            private const int MouseMessageLast = 0x020E;
            private const int TouchMessageFirst = 0x0240;
            private const int TouchMessageLast = 0x024F;
            private const int InputMethodMessageFirst = 0x0281;
            private const int InputMethodMessageLast = 0x0291;
            private const int ContextMenuMessage = 0x007B;
            private const int RawInputMessage = 0x00FF;
            private const int GestureMessage = 0x0119;
            private const int GestureNotifyMessage = 0x011A;
            private const int HotKeyMessage = 0x0312;
            private const int ApplicationCommandMessage = 0x0319;
            #endregion

            #region Internal Properties
            /// <summary>
            /// Set true by the first show and cleared only by the release timer or dispose. While
            /// it is false, every message passes untouched.
            /// </summary>
            internal bool IsBlocking
            {
                get;
                set;
            }

            /// <summary>
            /// A window handle whose mouse messages pass while blocking; IntPtr.Zero turns this
            /// exception off.
            /// </summary>
            internal IntPtr PassThroughHandle
            {
                get;
                set;
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// Returning true removes the message from the message loop; false lets it through. The
            /// blocking flag is checked first, then the pass-through. Only mouse-range messages
            /// sent to the pass-through handle escape; keyboard messages to that handle are still
            /// judged by IsInputMessage.
            /// </summary>
            public bool PreFilterMessage(ref Message message)
            {
                if (!IsBlocking)
                    return false;

                if (PassThroughHandle != IntPtr.Zero && message.HWnd == PassThroughHandle &&
                    IsInRange(message.Msg, MouseMessageFirst, MouseMessageLast))
                {
                    return false;
                }

                return IsInputMessage(message.Msg);
            }
            #endregion
        }
        #pragma warning restore CA1416
        #endregion
    }
}

/*
 * Hosts an animation timeline editor: a group list on the left and, on the right, a time ruler
 * canvas above a lane canvas, both drawing through one shared TimelineRender. Mouse handlers on
 * the two canvases turn presses, drags and wheel turns into render calls for scrubbing, panning,
 * zooming, select boxes and moving or resizing lane items. They keep press state in public flags,
 * which the mouse-up handlers reset, and repaint both canvases after each event. Toolbar and
 * context-menu handlers drive playback, mouse mode and group editing, and hand action and node
 * work to AnimationControl.Active. Two Windows Forms timers repaint periodically and advance
 * playback, and group-list selection set from code runs inside an UpdateGuard so it doesn't
 * trigger node-list redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Controls.Timeline.ValueObject;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls.Timeline
{
    using GalviTec.NET.Manager;
    internal partial class TimelineControl : UserControl, ILocalizable
    {
        /// <summary>
        /// Single render object handed to both canvases in InitControl; it holds the time scaler,
        /// mouse mode, select box and lane items that the handlers here read and change.
        /// </summary>
        public TimelineRender render;
        /// <summary>
        /// Press flags are set by the MouseDown handlers and cleared together by
        /// InitOnMouseUpOnTimeScalerCanvas and InitOnMouseUpOnTimelineCanvas; move handlers and
        /// cursor logic read them to know where a drag began.
        /// </summary>
        public bool IsMouseLeftDownOnTimeScalerCanvas = false;
        public bool IsMouseMiddleDownOnTimeScalerCanvas = false;
        public bool IsMouseLeftDownOnTimelineCanvas = false;
        public bool IsMouseMiddleDownOnTimelineCanvas = false;
        public bool IsMouseRightDownOnTimelineCanvas = false;
        /// <summary>
        /// True between MouseEnter and MouseLeave of the lane canvas.
        /// </summary>
        public bool IsMouseEnterOnTimelineCanvas = false;
        /// <summary>
        /// Raised with true when a step-forward click interrupts playback, and with false whenever
        /// the repeat button's checked state changes.
        /// </summary>
        public event Action<bool> OnAnimationBtnStateChanged;
        /// <summary>
        /// Tracks whether the lane-canvas context menu is open, set by its Opened and Closed
        /// handlers.
        /// </summary>
        public bool IsPopupMenuTimelineCanvasOpened = false;
        /// <summary>
        /// Milliseconds a left press on the lane canvas must be held before a drag moves or resizes
        /// a single lane item, and before mouse-up commits that change.
        /// </summary>
        public const double DelayForLaneItemCorrectClick = 200.0;
        /// <summary>
        /// When set, lane-canvas mouse-up routes the drop to EditMarker; the time-scaler mouse-up
        /// clears it and unselects the marker in the render.
        /// </summary>
        public bool IsMarkerSelect = false;
        /// <summary>
        /// MouseDown sets either the single or the multi flag for a left press, and the edge flags
        /// only together with the single one; all are cleared on mouse-up.
        /// </summary>
        public bool IsSingleLaneItemSelected = false;
        public bool IsLeftEdge = false;
        public bool IsRightEdge = false;
        public bool IsMultiLaneItemSelected = false;
        public int nSelectedAnimationID = -1;
        /// <summary>
        /// Time of the last lane-canvas press, compared against DelayForLaneItemCorrectClick.
        /// </summary>
        public DateTime MouseDownDateTimeOnTimelineCanvas = DateTime.Now;
        /// <summary>
        /// Inline editor for marker text; hiding it commits its text through EditMarker.
        /// </summary>
        public TextBox txtMarker = new TextBox();
        /// <summary>
        /// Index at which playback pauses on its own; -1 disables the limit.
        /// </summary>
        public int EndIndexForPlayAnimation { get; set; } = -1;
        /// <summary>
        /// These are Windows Forms timers, so their Tick handlers run on the UI thread; InitTimer
        /// creates them and ReleaseTimer disposes them.
        /// </summary>
        public Timer renderAssistantTimer;
        public Timer animationPlayTimer;
        /// <summary>
        /// Drag anchors: panning updates them on every move so each event pans only by the step
        /// since the previous one, while select-mode drags on the lane canvas leave the lane-canvas
        /// anchor at the press point.
        /// </summary>
        public PointF BeforePosOnTimeScalerCanvas = new PointF(0, 0);
        public PointF BeforePosOnTimelineCanvas = new PointF(0, 0);

        /// <summary>
        /// Opened with Begin() around selection changes made from code; groupList_SelectionChanged
        /// returns early while IsActive is set.
        /// </summary>
        private readonly UpdateGuard _groupListEventGuard = new UpdateGuard();

        /// <summary>
        /// Set to the most recently constructed instance, before its child controls exist.
        /// </summary>
        public static TimelineControl Active { get; private set; }

        /// <summary>
        /// Host control given through Initialize; Core stays null until then.
        /// </summary>
        internal GalviTecControl VIZCtrl { get; private set; }

        /// <summary>
        /// Null-safe path to the core: returns null if the host or its CoreCtrl is missing, which
        /// renderAssistantTimer_Tick uses to skip repainting.
        /// </summary>
        public Core Core
        {
            get
            {
                if (this.VIZCtrl == null || this.VIZCtrl.CoreCtrl == null)
                    return null;

                return this.VIZCtrl.CoreCtrl.VIZCore;
            }
        }

        /// <summary>
        /// Reflects the check-on-click repeat toolbar button.
        /// </summary>
        public bool IsAnimationRepeatEnabled()
        {
            return this.tsbRepeat.Checked;
        }


        /// <summary>
        /// Order matters: InitializeComponent creates the child controls that InitControl wires to
        /// a new render, InitEvent then attaches handlers that use that render, and the timers are
        /// created last so the first repaint tick finds everything in place.
        /// </summary>
        public TimelineControl()
        {
            Active = this;

            InitializeComponent();

            this.InitControl();
            
            this.InitEvent();

            this.InitTimer();

            this.StartRenderAssistantTimer();
        }

        /// <summary>
        /// Must be called before playback or group commands run, since those read
        /// Core.AnimationManager through this host.
        /// </summary>
        internal void Initialize(GalviTecControl ctrl)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// Creates and initializes the render before handing it to both canvases so they draw the
        /// same state, and ties group row heights to lane tracks.
        /// </summary>
        public void InitControl()
        {
            this.groupList.ContextMenuStrip = cmsGroup;

            this.render = new TimelineRender();
            this.render.Init();

            this.timeScalerCanvas.render = this.render;
            this.timelineCanvas.render = this.render;

            // 그룹 리스트의 행 높이: 트랙 수 × 레인 트랙 높이(21)
            this.groupList.RowHeightProvider = item =>
            {
                // Worked example: a group with 3 tracks gets a 63-pixel row; a count of 0, or a
                // group missing from trackCountForGroupSeq, gets 21, one track's height, so rows
                // never collapse.
                int trackCount;
                return this.render.trackCountForGroupSeq.TryGetValue(item.GroupSeq, out trackCount)
                    ? 21 * Math.Max(1, trackCount)
                    : 21;
            };

            // A Panel does not paint its Text, so this handler draws the header, including the
            // localized text that SetLanguage assigns before invalidating the panel.
            this.pnlGroupHeader.Paint += pnlGroupHeader_Paint;
        }

        // 그룹 시간표 상단 헤더 그리기
        private void pnlGroupHeader_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int w = this.pnlGroupHeader.Width;
            int h = this.pnlGroupHeader.Height;

            // Fills with the time ruler's background and line colors so the header matches the
            // ruler beside it.
            using (SolidBrush bgBrush = new SolidBrush(this.render.TimeScalerBackgroundColor))
            using (Pen borderPen = new Pen(this.render.TimeScalerBackgroundLineColor))
            {
                g.FillRectangle(bgBrush, 0, 0, w, h);
                // The outline uses width-1 and height-1 because DrawRectangle paints one pixel
                // past the given size; the full size would clip the right and bottom edges.
                g.DrawRectangle(borderPen, 0, 0, w - 1, h - 1);
            }

            // 텍스트: TextRenderer + VerticalCenter, 좌측 패딩 4
            Rectangle textBounds = new Rectangle(4, 0, Math.Max(10, w - 8), h);
            // For a 260-pixel panel the text box spans x 4 to 256, leaving 4 pixels each side;
            // Math.Max keeps at least 10 pixels on very narrow panels, and text that doesn't fit
            // is cut with an ellipsis.
            TextRenderer.DrawText(g, this.pnlGroupHeader.Text, this.pnlGroupHeader.Font, textBounds,
                this.render.TimeScalerTextColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);

        }

        /// <summary>
        /// Subscribes every handler once; calling it again would add duplicate subscriptions, so
        /// each event would run twice.
        /// </summary>
        public void InitEvent()
        {
            #region TimeScalerCanvas MouseHandler
            this.timeScalerCanvas.MouseLeave += new EventHandler(timeScalerCanvas_MouseLeave);
            this.timeScalerCanvas.MouseWheel += new MouseEventHandler(timeScalerCanvas_MouseWheel);
            this.timeScalerCanvas.MouseDown += new MouseEventHandler(timeScalerCanvas_MouseDown);
            this.timeScalerCanvas.MouseMove += new MouseEventHandler(timeScalerCanvas_MouseMove);
            this.timeScalerCanvas.MouseUp += new MouseEventHandler(timeScalerCanvas_MouseUp);
            #endregion

            #region TimelineCanvas MouseHandler
            this.timelineCanvas.MouseEnter += new EventHandler(timelineCanvas_MouseEnter);
            this.timelineCanvas.MouseLeave += new EventHandler(timelineCanvas_MouseLeave);
            this.timelineCanvas.MouseWheel += new MouseEventHandler(timelineCanvas_MouseWheel);
            this.timelineCanvas.MouseDown += new MouseEventHandler(timelineCanvas_MouseDown);
            this.timelineCanvas.MouseMove += new MouseEventHandler(timelineCanvas_MouseMove);
            this.timelineCanvas.MouseUp += new MouseEventHandler(timelineCanvas_MouseUp);
            #endregion

            #region cmsTimelineCanvas ContextMenuEventHandler
            // This menu is not set as the canvas's ContextMenuStrip; timelineCanvas_MouseUp shows
            // it on right release, and the Opening handler decides which items appear.
            this.cmsTimelineCanvas.Opening += new CancelEventHandler(cmsTimelineCanvas_Opening);
            this.cmsTimelineCanvas.Opened += (s, e) =>
            {
                this.IsPopupMenuTimelineCanvasOpened = true;
            };
            this.cmsTimelineCanvas.Closed += (s, e) =>
            {
                this.IsPopupMenuTimelineCanvasOpened = false;
                
            };
            #endregion

            #region TimelineCanvas ContextMenu
            // After selecting every action, the items lying in the select box are reported to
            // AnimationControl.
            this.miSelectAllAction.Click += (s, e) =>
            {
                this.render.SelectAllAction();
                CheckLaneItemsSelectedInSelectBox();
            };
            this.miDeleteAction.Click += (s, e) =>
            {
                // Tag is filled by cmsTimelineCanvas_Opening: the lane item under the pointer, or
                // null when the select box already holds items.
                this.render.DeleteAction(this.miDeleteAction.Tag as LaneItem);
            };
            this.miDeleteSelectTime.Click += (s, e) =>
            {
                this.render.DeleteSelectTime();
            };
            #endregion

            #region GroupListView / ContextMenu
            this.groupList.SelectionChanged += this.groupList_SelectionChanged;
            // Scrolling or expanding groups shifts rows, and lanes follow rows, so the select box
            // in canvas pixels would cover different items; it is cleared and both canvases
            // redrawn.
            this.groupList.TopVisibleIndexChanged += (s, e) =>
            {
                this.render.UnsetSelectBox();
                RefreshTimeScaleCanvasAndTimelineCanvas();
            };
            this.groupList.ExpandCollapseChanged += (s, e) =>
            {
                this.render.UnsetSelectBox();
                RefreshTimeScaleCanvasAndTimelineCanvas();
            };
            // Double-clicking a row renames the selection, which must be exactly one group.
            this.groupList.RowDoubleClick += (s, item) => this.RenameAnimationGroup();

            this.cmsGroup.Opening += cmsGroup_Opening;
            this.miAddGroup.Click += (s, e) => this.AddAnimationGroup();
            this.miDeleteGroup.Click += (s, e) => this.DeleteAnimationGroup();
            this.miDeleteAllGroup.Click += (s, e) => this.DeleteAnimationGroup(true);
            this.miRenameGroup.Click += (s, e) => this.RenameAnimationGroup();
            // Node and action commands go through AnimationControl.Active, which must exist when
            // these fire.
            this.miAddSelectedNodes.Click += (s, e) => AnimationControl.Active.AddAnimationNode();
            this.miDeleteAllNode.Click += (s, e) => AnimationControl.Active.DeleteAllAnimationNodeOnSelectedGroups();
            #endregion

            #region tsAnimation BtnEventHandler
            this.tsbAddGroup.Click += (s, e) => this.AddAnimationGroup();
            this.tsbDeleteGroup.Click += (s, e) => this.DeleteAnimationGroup();

            #region Add-Action Toolstrip button
            this.tsbActionTranslation.Click += (s, e) =>
            {
                AnimationControl.Active.AddTranslationAction();
            };

            this.tsbActionRotation.Click += (s, e) =>
            {
                AnimationControl.Active.AddRotationAction();
            };

            this.tsbActionLink.Click += (s, e) =>
            {
                AnimationControl.Active.AddLinkAction();
            };

            this.tsbActionWire.Click += (s, e) =>
            {
                AnimationControl.Active.AddWireAction();
            };

            this.tsbActionVisibility.Click += (s, e) =>
            {
                AnimationControl.Active.AddVisibilityAction();
            };

            this.tsbActionColor.Click += (s, e) =>
            {
                AnimationControl.Active.AddColorAction();
            };
            #endregion

            #region Control Toolstrip button
            this.tsbRewind.Click += (s, e) =>
            {
                RewindAnimationClickLogic();
            };

            this.tsbBeforeOneSecond.Click += tsbBeforeOneSecond_Click;

            this.tsbBeforeFrame.Click += tsbBeforeFrame_Click;            

            // Play toggles between start and pause; the play-or-pause result is not used here.
            this.tsbPlay.Click += (s, e) =>
            {
                bool isPlay;
                StartAnimationClickLogic(out isPlay);
            };

            this.tsbStop.Click += (s, e) =>
            {
                StopAnimationClickLogic();
            };

            this.tsbAfterFrame.Click += tsbAfterFrame_Click;
            this.tsbAfterOneSecond.Click += tsbAfterOneSecond_Click;

            this.tsbForward.Click += tsbForward_Click;
            // CheckedChanged also fires when SetAnimationBtnState changes Checked from code, so
            // the event goes out for those changes too.
            this.tsbRepeat.CheckedChanged += (s, e) => this.OnBtnStateChanged();

            this.miMouseSelect.Click += miMouseSelect_Click;
            this.miMousePan.Click += miMousePan_Click;

            // Clicking selects the whole code for overwriting; Enter and Leave track focus so
            // SetTimeCodeToControlByCurrentIndex doesn't overwrite text being typed.
            this.txtTimeCode.Click += (s, e) => this.txtTimeCode.SelectAll();
            this.txtTimeCode.Enter += (s, e) => this._timeCodeEntered = true;
            this.txtTimeCode.Leave += (s, e) => this._timeCodeEntered = false;
            this.txtTimeCode.KeyDown += txtTimeCode_KeyDown;

            this.tsbSetTime.Click += (s, e) => this.OnSetTime_Click();

            #endregion

            // Hiding the marker editor, by Return or by any other code, commits its text.
            this.txtMarker.VisibleChanged += txtMarker_VisibleChanged;
            this.txtMarker.KeyDown += txtMarker_KeyDown;

            #endregion
        }

        #region TimeScalerCanvas MouseHandler

        private void timeScalerCanvas_MouseLeave(object sender, EventArgs e)
        {
            //TimeScalerCanvas에서 MouseLeft, MouseMiddle Down상태에서 드래그했다가 영역을 벗어나 놓으면 Cursor가 기본값으로 돌아가지 않는 현상 발생.
            //따라서 MouseLeave일 때 default Cursor로 변경처리
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only exact modifier states count: Ctrl alone zooms, Shift alone pans, and any other
        /// combination such as Ctrl+Shift does nothing on the ruler before the repaint.
        /// </summary>
        private void timeScalerCanvas_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                ZoomInOrOutByMouseWheel(e);
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                MoveViewPanningByMouseWheel(e);
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Only the sign of Delta is read, so each wheel event makes one zoom step however large
        /// Delta is.
        /// </summary>
        private void ZoomInOrOutByMouseWheel(MouseEventArgs e)
        {
            // Any positive Delta (a turn away from the user) zooms in; any other value zooms out.
            if (e.Delta > 0)
                this.render.timeScaler.ZoomIn();
            else
                this.render.timeScaler.ZoomOut();
        }

        /// <summary>
        /// Pans a fixed 300 per wheel event; the first argument picks the direction the same way
        /// the drag handlers do, which pass 0 with a negative amount and 1 with a positive one.
        /// </summary>
        private void MoveViewPanningByMouseWheel(MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.render.timeScaler.MoveViewPanning(0, -300);
            }
            else
            {
                this.render.timeScaler.MoveViewPanning(1, 300);
            }
        }

        /// <summary>
        /// Records the press point as the pan anchor and feeds the pointer's x to the scaler before
        /// branching on the button.
        /// </summary>
        private void timeScalerCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            this.BeforePosOnTimeScalerCanvas = this.GetMouseClientPositionOnTimeScalerCanvas();

            this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimeScalerCanvas().X;

            if (e.Button == MouseButtons.Left)
            {
                this.IsMouseLeftDownOnTimeScalerCanvas = true;

                // A left press pauses running playback first; mouseMode is then restored to
                // OriginMouseMode, so the Animation branch below runs only if the origin mode
                // itself is Animation.
                if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
                {
                    this.render.PauseAnimation();
                }

                Point pos = this.GetMouseClientPositionOnTimeScalerCanvas();
                // Y comes from the live pointer position, which is negative if the pointer has
                // already moved above the canvas.
                if (pos.Y >= 0)
                {
                    this.render.mouseMode = this.render.OriginMouseMode;

                    // In select mode the press clears any select box and jumps the current index
                    // to the pointer, starting a scrub.
                    if (this.render.mouseMode == TimelineRender.MouseMode.Select)
                    {
                        this.render.UnsetSelectBox();
                        this.render.SetCurrentIndexByMouse();
                    }
                    else if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
                    {
                        this.render.StopAnimation();
                        this.render.SetCurrentIndexByMouse();
                    }
                    else if (this.render.mouseMode == TimelineRender.MouseMode.Panning)
                    {

                    }
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                IsMouseMiddleDownOnTimeScalerCanvas = true;
                // Middle-button drags pan in any mode; the move cursor stays until mouse-up resets
                // it.
                this.Cursor = Cursors.NoMove2D;
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Dispatches on the held button; cursor updates are skipped while in Animation mode.
        /// </summary>
        private void timeScalerCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                timeScalerCanvas_MouseMove_MouseLeftButtonPressed();
            else if (e.Button == MouseButtons.Middle)
                timeScalerCanvas_MouseMove_MouseMiddleButtonPressed();
            else { }

            if (this.render.mouseMode != TimelineRender.MouseMode.Animation)
            {
                SetMouseCursorOnTimeScalerCanvas();
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        private void timeScalerCanvas_MouseMove_MouseLeftButtonPressed()
        {

            // Left-drag pans only in panning mode: anchor x 100 and pointer x 115 give pos -15, so
            // MoveViewPanning(0, -15); the anchor then moves to 115 so the next event pans only by
            // the new step.
            if (this.render.mouseMode == TimelineRender.MouseMode.Panning)
            {
                Point curPos = this.GetMouseClientPositionOnTimeScalerCanvas();

                this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimeScalerCanvas().X;

                //Xpos가 줄어들면 왼쪽으로 인터벌이 늘어나는것임.
                float pos = BeforePosOnTimeScalerCanvas.X - curPos.X;

                if (pos < 0)//오른쪽 pos Interval만큼 이동
                    this.render.timeScaler.MoveViewPanning(0, pos);
                else if (pos > 0)// 왼쪽 pos Interval만큼 이동
                    this.render.timeScaler.MoveViewPanning(1, pos);

                this.BeforePosOnTimeScalerCanvas = curPos;
            }
            else if (this.render.mouseMode == TimelineRender.MouseMode.Select)
            {
                this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimelineCanvas().X;//타임라인에 SelectBox를 그려주기 위해서  TimeScalerCanvas에서 MouseDown Left시 MouseClientXPos에 Set처리한다.

                // Scrubs only when the left press began on this ruler, not when a press from
                // elsewhere drags across it.
                if (IsMouseLeftDownOnTimeScalerCanvas)
                    this.render.SetCurrentIndexByMouse();
            }
        }

        /// <summary>
        /// Middle-drag pans the same way as a left-drag in panning mode, whatever the mouse mode.
        /// </summary>
        private void timeScalerCanvas_MouseMove_MouseMiddleButtonPressed()
        {
            Point curPos = this.GetMouseClientPositionOnTimeScalerCanvas();

            this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimeScalerCanvas().X;

            //Xpos가 줄어들면 왼쪽으로 인터벌이 늘어나는것임.
            float pos = this.BeforePosOnTimeScalerCanvas.X - curPos.X;

            //타임 캔버스 좌우로 팬
            if (pos < 0)//오른쪽 pos Interval만큼 이동
                this.render.timeScaler.MoveViewPanning(0, pos);
            else if (pos > 0)// 왼쪽 pos Interval만큼 이동
                this.render.timeScaler.MoveViewPanning(1, pos);

            this.BeforePosOnTimeScalerCanvas = curPos;

        }

        /// <summary>
        /// Resets marker and press state, restores the origin mouse mode and the default cursor,
        /// then repaints.
        /// </summary>
        private void timeScalerCanvas_MouseUp(object sender, MouseEventArgs e)
        {
            InitOnMouseUpOnTimeScalerCanvas();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        #endregion

        #region TimelineCanvas MouseHandler


        private void timelineCanvas_MouseEnter(object sender, EventArgs e)
        {
            IsMouseEnterOnTimelineCanvas = true;
        }
        private void timelineCanvas_MouseLeave(object sender, EventArgs e)
        {
            IsMouseEnterOnTimelineCanvas = false;
        }
        /// <summary>
        /// Press time and anchor are stamped first, because the move and up handlers measure hold
        /// time and movement from them.
        /// </summary>
        private void timelineCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownDateTimeOnTimelineCanvas = DateTime.Now;

            this.BeforePosOnTimelineCanvas = this.GetMouseClientPositionOnTimelineCanvas();

            this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimelineCanvas().X;


            if (e.Button == MouseButtons.Left)
            {
                this.IsMouseLeftDownOnTimelineCanvas = true;

                if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
                {
                    this.render.PauseAnimation();
                }

                this.render.mouseMode = this.render.OriginMouseMode;

                if (this.render.mouseMode == TimelineRender.MouseMode.Select)
                {
                    Point pos = this.GetMouseClientPositionOnTimelineCanvas();

                    // Hit priority: a press inside a select box that holds items starts a
                    // multi-item drag; otherwise a press on an item selects that one item;
                    // otherwise the select box is cleared so a new one can be dragged out.
                    if (this.render.ContainsAnyLaneItemInSelectBox() && this.render.ContainsMousePosInSelectBox(pos))
                    {
                        this.IsMultiLaneItemSelected = true;

                        this.render.SetMultiSelectLaneItemInSelectBox(pos);
                    }
                    else if (this.render.ContainsLaneItemWithPos(pos))
                    {
                        IsSingleLaneItemSelected = true;

                        LaneItem item = this.render.GetLaneItemWithPos(pos, false);//좌측 또는 우측 테두리 판단을 위해 careOnlySelectable을 false 로 불러와야 함.
                        this.render.SetSingleSelectLaneItem(item, pos);//LaneItem을 IsSelected 시켜준다.

                        //좌측,우측 판단로직
                        bool isLeftEdge;
                        bool isRightEdge;
                        // Edge flags are set only when the edge hit belongs to the item just
                        // selected, so a neighbouring item's edge under the pointer can't turn a
                        // move into a resize.
                        LaneItem leftRightItem = this.render.GetLaneItemWherePosIsOnLeftOrRightEdge(pos, out isLeftEdge, out isRightEdge);
                        if (leftRightItem != null && item == leftRightItem)
                        {
                            this.IsLeftEdge = isLeftEdge;
                            this.IsRightEdge = isRightEdge;
                        }
                    }
                    else
                        this.render.UnsetSelectBox();
                }
                else if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
                {
                    this.render.StopAnimation();
                }
                else if (this.render.mouseMode == TimelineRender.MouseMode.Panning)
                {

                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                IsMouseMiddleDownOnTimelineCanvas = true;
                this.Cursor = Cursors.NoMove2D;
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right press only sets a flag; the context menu opens on release.
                IsMouseRightDownOnTimelineCanvas = true;
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        private void timelineCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                timelineCanvas_MouseMove_MouseLeftButtonPressed();
            else if (e.Button == MouseButtons.Middle)
                timelineCanvas_MouseMove_MouseMiddleButtonPressed();
            else { }

            if (this.render.mouseMode != TimelineRender.MouseMode.Animation)
            {
                SetMouseCursorOnTimelineCanvas();
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }
        /// <summary>
        /// In panning mode the left drag pans like the ruler's; in select mode the anchor isn't
        /// updated, so every comparison below is against the original press point.
        /// </summary>
        private void timelineCanvas_MouseMove_MouseLeftButtonPressed()
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Panning)
            {
                Point curPos = this.GetMouseClientPositionOnTimelineCanvas();

                this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimelineCanvas().X;

                //Xpos가 줄어들면 왼쪽으로 인터벌이 늘어나는것임.
                float pos = this.BeforePosOnTimelineCanvas.X - curPos.X;

                if (pos < 0)//오른쪽 pos Interval만큼 이동
                    this.render.timeScaler.MoveViewPanning(0, pos);
                else if (pos > 0)// 왼쪽 pos Interval만큼 이동
                    this.render.timeScaler.MoveViewPanning(1, pos);

                this.BeforePosOnTimelineCanvas = curPos;

            }
            else if (this.render.mouseMode == TimelineRender.MouseMode.Select)
            {
                Point curPos = this.GetMouseClientPositionOnTimelineCanvas();

                this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimelineCanvas().X;


                if (IsMouseLeftDownOnTimelineCanvas)
                {
                    if (IsSingleLaneItemSelected)//시간 항목 하나만 Select됐을 때 항목을 드래그하면 해당 항목 이동.
                    {
                        if (IsTimeOverForLaneItemCorrectClick())//인간의 최단 인지시간(약 200ms) 보다 크면 ALItem을 이동시킨다.
                        {
                            // Move and resize receive the absolute pointer position; nothing
                            // happens while x equals the press x, so purely vertical motion leaves
                            // the item in place.
                            if ((this.BeforePosOnTimelineCanvas.X != curPos.X))
                            {
                                if (this.IsLeftEdge || this.IsRightEdge)
                                {
                                    // IsLeftEdge tells the render which end is dragged; a
                                    // right-edge drag passes false.
                                    this.render.AdjustDurationForSingleSelectLaneItem(curPos, this.IsLeftEdge);
                                }
                                else
                                {
                                    this.render.MoveSingleSelectLaneItem(curPos);
                                }
                            }
                        }
                    }
                    else if (IsMultiLaneItemSelected)
                    {
                        // Multi-item drags have no hold delay, unlike single items.
                        if (this.BeforePosOnTimelineCanvas.X != curPos.X)
                        {
                            this.render.MoveMultiSelectLaneItem(curPos);
                        }
                    }
                    else
                    {
                        // Rubber-band selection from the press point to the pointer; a change in
                        // either x or y redraws the box.
                        if (this.BeforePosOnTimelineCanvas.X != curPos.X || this.BeforePosOnTimelineCanvas.Y != curPos.Y)
                        {
                            float BeforePosX = this.BeforePosOnTimelineCanvas.X;
                            float BeforePosY = this.BeforePosOnTimelineCanvas.Y;
                            this.render.SetSelectBox(new Point(Convert.ToInt32(BeforePosX), Convert.ToInt32(BeforePosY)), curPos);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Middle-drag pans the lanes in any mouse mode, using the same anchor arithmetic as the
        /// ruler.
        /// </summary>
        private void timelineCanvas_MouseMove_MouseMiddleButtonPressed()
        {
            Point curPos = this.GetMouseClientPositionOnTimelineCanvas();

            this.render.timeScaler.MouseClientXPos = this.GetMouseClientPositionOnTimelineCanvas().X;

            //Xpos가 줄어들면 왼쪽으로 인터벌이 늘어나는것임.
            float pos = this.BeforePosOnTimelineCanvas.X - curPos.X;

            //타임 캔버스 좌우로 팬
            if (pos < 0)//오른쪽 pos Interval만큼 이동
                this.render.timeScaler.MoveViewPanning(0, pos);
            else if (pos > 0)// 왼쪽 pos Interval만큼 이동
                this.render.timeScaler.MoveViewPanning(1, pos);

            this.BeforePosOnTimelineCanvas = curPos;
        }

        private void timelineCanvas_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                ZoomInOrOutByMouseWheel(e);
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                MoveViewPanningByMouseWheel(e);
            }
            else
            {
                //그룹 리스트에 세로 스크롤 emulate 
                int scrollLines = System.Windows.Forms.SystemInformation.MouseWheelScrollLines;//시스템 세팅 콘트롤 판넬-마우스 휠 구성의 한 번에 스크롤할 줄 수 체크
                // With no modifier the wheel scrolls the group list so lanes and group rows stay
                // aligned; with 3 lines per notch, a turn away from the user (positive Delta)
                // passes -3, and a turn toward the user passes 3.
                int delta = e.Delta > 0 ? -1 : +1;
                this.EmulateVerticalScrollOnAnimationGroup(delta * scrollLines);//그룹 리스트에 세로 스크롤 emulate 
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();

        }

        /// <summary>
        /// Right release shows the context menu at the screen pointer position; any other release
        /// commits what the press and drag did, then all press state is reset.
        /// </summary>
        private void timelineCanvas_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsMouseRightDownOnTimelineCanvas)
            {
                this.cmsTimelineCanvas.Show(Control.MousePosition);
            }
            else
            {
                Point pos = this.GetMouseClientPositionOnTimelineCanvas();
                int index = this.render.GetIndex(pos.X);

                if (IsMarkerSelect)
                {
                    // A marker dropped on its own index is left unchanged.
                    if (this.render.timeScaler.MarkerSelectIndex != index)//마커 이동
                    {
                        this.render.EditMarker(index);
                    }
                }
                else if (IsSingleLaneItemSelected)
                {
                    // Commits only if the press outlasted the hold delay, the same condition under
                    // which the drag moved anything; a quick click commits nothing.
                    if (IsTimeOverForLaneItemCorrectClick())
                    {
                        if (this.IsLeftEdge || this.IsRightEdge)
                        {
                            this.render.UpdateOriginStartIndexAndDurationForSingleSelectLaneItem();
                        }
                        else
                        {
                            this.render.UpdateOriginStartIndexForSingleSelectLaneItem();
                        }
                    }
                }
                else if (IsMultiLaneItemSelected)
                {
                    this.render.UpdateOriginStartIndexForMultiSelectLaneItem();
                }
            }


            // Runs for every button, so the right-press flag is cleared once the menu has been
            // shown.
            InitOnMouseUpOnTimelineCanvas();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Example: a press 150 ms ago gives false and 250 ms gives true; exactly 200 ms still
        /// counts as too short.
        /// </summary>
        private bool IsTimeOverForLaneItemCorrectClick()
        {
            return (DateTime.Now - this.MouseDownDateTimeOnTimelineCanvas).TotalMilliseconds > TimelineControl.DelayForLaneItemCorrectClick;
        }



        #endregion


        #region Common Method        

        /// <summary>
        /// Control.Refresh invalidates and repaints at once, so both canvases show the render state
        /// before the caller continues.
        /// </summary>
        public void RefreshTimeScaleCanvasAndTimelineCanvas()
        {
            this.timeScalerCanvas.Refresh();
            this.timelineCanvas.Refresh();
        }

        public void SetAnimationBtnState(bool bRepeat, bool bCameraPlay)
        {
            // Only the repeat flag is applied; when the value changes, CheckedChanged raises
            // OnAnimationBtnStateChanged(false).
            this.tsbRepeat.Checked = bRepeat;
        }
        #endregion

        #region Timer 관련 Method

        /// <summary>
        /// Releases any existing timers first so re-initializing doesn't leave an old timer
        /// ticking; the repaint timer ticks every 500 ms and the playback timer every 20 ms, about
        /// 50 times a second. Neither is started here.
        /// </summary>
        public void InitTimer()
        {
            this.ReleaseTimer();

            this.renderAssistantTimer = new Timer();
            this.renderAssistantTimer.Interval = 500;
            this.renderAssistantTimer.Tick += renderAssistantTimer_Tick;

            this.animationPlayTimer = new Timer();
            this.animationPlayTimer.Interval = 20;
            this.animationPlayTimer.Tick += animationPlayTimer_Tick;
        }

        public void StartRenderAssistantTimer()
        {
            this.renderAssistantTimer?.Start();
        }

        public void StopRenderAssistantTimer()
        {
            this.renderAssistantTimer?.Stop();
        }

        public void StartAnimationPlayTimer()
        {
            this.animationPlayTimer?.Start();
        }

        public void StopAnimationPlayTimer()
        {
            this.animationPlayTimer?.Stop();
        }

        /// <summary>
        /// Stops before disposing and nulls the fields, so the null-conditional Start and Stop
        /// helpers become no-ops afterwards; Dispose calls this.
        /// </summary>
        public void ReleaseTimer()
        {
            if (this.renderAssistantTimer != null)
            {
                this.renderAssistantTimer.Stop();
                this.renderAssistantTimer.Dispose();
                this.renderAssistantTimer = null;
            }

            if (this.animationPlayTimer != null)
            {
                this.animationPlayTimer.Stop();
                this.animationPlayTimer.Dispose();
                this.animationPlayTimer = null;
            }
        }

        /// <summary>
        /// Releases the render only; timers are handled separately by ReleaseTimer.
        /// </summary>
        public void Release()
        {
            if (this.render != null)
                this.render.Release();
        }

        /// <summary>
        /// Repaints both canvases twice a second, but only once a core is reachable.
        /// </summary>
        private void renderAssistantTimer_Tick(object sender, EventArgs e)
        {
            if (this.Core == null)
                return;

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Advances the index from playback time and enforces EndIndexForPlayAnimation: with an end
        /// of 300 and a computed index of 303, playback pauses, the mode returns to
        /// OriginMouseMode, and the index is pinned back to 300.
        /// </summary>
        private void animationPlayTimer_Tick(object sender, EventArgs e)
        {
            this.render.SetCurrentIndexByPlaybackTime();

            if (this.EndIndexForPlayAnimation != -1 && this.render.timeScaler.CurrentIndex >= this.EndIndexForPlayAnimation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();
                this.render.SetCurrentIndex(this.EndIndexForPlayAnimation, false, false);
            }
        }

        #endregion

        #region MouseUp 초기화

        private void InitOnMouseUpOnTimeScalerCanvas()
        {
            // A grabbed marker is unselected in the render before the flag is cleared.
            if (this.IsMarkerSelect)
            {
                this.render.SetMarkerUnSelect();
            }

            this.IsMarkerSelect = false;
            this.IsMouseLeftDownOnTimeScalerCanvas = false;
            this.IsMouseMiddleDownOnTimeScalerCanvas = false;

            this.render.mouseMode = this.render.OriginMouseMode;
            this.Cursor = Cursors.Default;
        }

        public void InitOnMouseUpOnTimelineCanvas()
        {
            // Clears the render's item selection according to what the press grabbed, then decides
            // whether the select box survives.
            if (this.IsSingleLaneItemSelected)
            {
                this.render.UnsetSingleSelectLaneItem();
            }
            else if (this.IsMultiLaneItemSelected)
            {
                this.render.UnsetSingleAndMultiSelectLaneItem();
            }

            // The box is dropped after a multi-item drag, or when no lane item lies fully inside
            // it; short-circuiting skips the check after multi drags, and otherwise the check also
            // reports enclosed items to AnimationControl.
            if (this.IsMultiLaneItemSelected || !CheckLaneItemsSelectedInSelectBox(true))
            {
                this.render.UnsetSelectBox();
            }

            this.IsSingleLaneItemSelected = false;
            this.IsMultiLaneItemSelected = false;
            this.IsLeftEdge = false;
            this.IsRightEdge = false;
            this.IsMouseLeftDownOnTimelineCanvas = false;
            this.IsMouseMiddleDownOnTimelineCanvas = false;
            this.IsMouseRightDownOnTimelineCanvas = false;

            this.render.mouseMode = this.render.OriginMouseMode;
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Marker

        private void txtMarker_VisibleChanged(object sender, EventArgs e)
        {
            // Only the hide transition commits; showing the editor does nothing here.
            if (!this.txtMarker.Visible)
            {
                this.render.EditMarker(this.txtMarker.Text);
            }
        }

        private void txtMarker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.txtMarker.Visible)
            {
                this.txtMarker.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Collects every lane item the render counts as inside the select box, fully inside by
        /// default, and notifies AnimationControl only when at least one is found; the return value
        /// says whether any was.
        /// </summary>
        private bool CheckLaneItemsSelectedInSelectBox(bool isFullContain = true)
        {
            List<LaneItem> selectedItems = new List<LaneItem>();

            foreach (LaneItem item in this.render.allLaneItemList)
            {
                if (this.render.ContainsLaneItemInSelectBox(item, isFullContain))
                    selectedItems.Add(item);
            }

            if (selectedItems.Count > 0)
            {
                AnimationControl.Active.OnLaneItemsSelected(selectedItems);
            }

            return selectedItems.Count > 0;
        }

        #region Mouse Mode

        /// <summary>
        /// OriginMouseMode is the mode restored after playback and on every mouse-up, so both it
        /// and the current mode are set.
        /// </summary>
        private void miMouseSelect_Click(object sender, EventArgs e)
        {
            this.render.mouseMode = TimelineRender.MouseMode.Select;
            this.render.OriginMouseMode = TimelineRender.MouseMode.Select;
            this.tsbMouseMode.Text = this.miMouseSelect.Text;
            this.Cursor = Cursors.Default;
        }

        private void miMousePan_Click(object sender, EventArgs e)
        {
            this.render.mouseMode = TimelineRender.MouseMode.Panning;
            this.render.OriginMouseMode = TimelineRender.MouseMode.Panning;
            this.tsbMouseMode.Text = this.miMousePan.Text;
            this.Cursor = Cursors.NoMove2D;
        }

        #endregion

        #region Animation Control

        /// <summary>
        /// Rewind stops rather than pauses running playback before jumping back.
        /// </summary>
        public void RewindAnimationClickLogic()
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.StopAnimation();
            }

            this.render.Rewind();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Like the other step buttons, this pauses running playback and restores the origin mouse
        /// mode, so the step starts from the paused position.
        /// </summary>
        private void tsbBeforeOneSecond_Click(object sender, EventArgs e)
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();
            }

            this.render.RewindOneSecond();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        private void tsbBeforeFrame_Click(object sender, EventArgs e)
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();
            }

            this.render.BeforeFrame();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Without an active animation it shows a notice and leaves isPlay false. Otherwise it
        /// clears the core selection, then pauses if playing, or starts playback and shows the
        /// pause image; isPlay reports which happened.
        /// </summary>
        public void StartAnimationClickLogic(out bool isPlay)
        {
            isPlay = false;

            if (this.Core.AnimationManager.ActiveAnimation == null)
            {
                MessageBox.Show(LanguageManager.GetString("T01709", "애니메이션을 활성화해주세요."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            AnimationControl.Active.ClearCoreSelection(true);

            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                isPlay = false;
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();
            }
            else
            {
                isPlay = true;
                this.render.mouseMode = TimelineRender.MouseMode.Animation;
                this.render.StartAnimation(-1);
                SetPauseImage();
            }

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        public void StopAnimationClickLogic()
        {
            if (this.Core.AnimationManager.ActiveAnimation == null)
            {
                MessageBox.Show(LanguageManager.GetString("T01709", "애니메이션을 활성화해주세요."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Stops, then rewinds through RewindAnimationClickLogic, which also restores the mouse
            // mode if still in Animation mode.
            this.render.StopAnimation();
            RewindAnimationClickLogic();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        private void tsbAfterFrame_Click(object sender, EventArgs e)
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();

                // When this click interrupts playback, OnAnimationBtnStateChanged is raised with
                // true.
                this.OnAnimationBtnStateChanged?.Invoke(true);
            }

            this.render.AfterFrame();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        private void tsbAfterOneSecond_Click(object sender, EventArgs e)
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();
            }

            this.render.ForwardOneSecond();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        private void tsbForward_Click(object sender, EventArgs e)
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                this.render.mouseMode = this.render.OriginMouseMode;
                this.render.PauseAnimation();
            }

            this.render.Forward();

            RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Play image and tooltip; SetPauseImage swaps them when playback starts from the play
        /// button.
        /// </summary>
        public void SetPlayImage()
        {
            this.tsbPlay.Image = Resources.Command_Start_16x16;
            this.tsbPlay.ToolTipText = LanguageManager.GetString("T01694", "시작");
        }

        public void SetPauseImage()
        {
            this.tsbPlay.Image = Resources.Animation_Pause_16x16;
            this.tsbPlay.ToolTipText = LanguageManager.GetString("T01734", "일시정지");
        }

        public void OnBtnStateChanged()
        {
            this.OnAnimationBtnStateChanged?.Invoke(false);
        }

        #endregion

        #region Mouse Cursor

        /// <summary>
        /// Select mode shows a vertical-split cursor for scrubbing; panning mode and middle-button
        /// drags show the move cursor.
        /// </summary>
        private void SetMouseCursorOnTimeScalerCanvas()
        {
            if (this.render.mouseMode == TimelineRender.MouseMode.Select)
            {
                this.Cursor = Cursors.VSplit;
            }
            else if (this.render.mouseMode == TimelineRender.MouseMode.Panning)
            {
                this.Cursor = Cursors.NoMove2D;
            }
            else if (this.IsMouseMiddleDownOnTimeScalerCanvas)
            {
                this.Cursor = Cursors.NoMove2D;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }

        /// <summary>
        /// Select-mode priority: middle drag, then an active left drag (resize cursor on edges,
        /// hand over items), then hovering a select box that holds items, an item edge, an item
        /// body, and finally the default; during a left drag off any item the cursor is left as it
        /// was.
        /// </summary>
        private void SetMouseCursorOnTimelineCanvas()
        {
            Point pos = this.GetMouseClientPositionOnTimelineCanvas();

            if (this.render.mouseMode == TimelineRender.MouseMode.Select)
            {
                if (this.IsMouseMiddleDownOnTimelineCanvas)
                {
                    this.Cursor = Cursors.NoMove2D;
                }
                else if (this.IsMouseLeftDownOnTimelineCanvas)
                {
                    if (this.IsLeftEdge || this.IsRightEdge)
                        this.Cursor = Cursors.SizeWE;
                    else if (this.render.ContainsLaneItemWithPos(pos))
                        this.Cursor = Cursors.Hand;
                }
                else if (this.render.ContainsAnyLaneItemInSelectBox() && this.render.ContainsMousePosInSelectBox(pos))
                {
                    this.Cursor = Cursors.Hand;
                }
                else if (this.render.ContainsLaneItemWherePosIsOnLeftOrRightEdge(pos))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else if (this.render.ContainsLaneItemWithPos(pos))
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else if (this.render.mouseMode == TimelineRender.MouseMode.Panning)
            {
                this.Cursor = Cursors.NoMove2D;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }

        #endregion

        /// <summary>
        /// Opens the time settings dialog modally on the shared render.
        /// </summary>
        public void OnSetTime_Click()
        {
            AnimationTimeDialog dlg = new AnimationTimeDialog(render);
            dlg.ShowDialog();
        }

        public void ChangeScaleText(bool bChange)
        {
            // Passes the flag straight to the scaler's ViewRatio.
            this.render.timeScaler.ViewRatio = bChange;
        }

        public System.Drawing.Point GetMouseClientPositionOnTimeScalerCanvas()
        {
            // Reads the live pointer through Control.MousePosition rather than event coordinates,
            // so results are in this canvas's client space even when the pointer is over the other
            // canvas.
            return this.timeScalerCanvas.PointToClient(Control.MousePosition);
        }

        public System.Drawing.Point GetMouseClientPositionOnTimelineCanvas()
        {
            return this.timelineCanvas.PointToClient(Control.MousePosition);
        }

        //TimelineCanvas에 ContextMenu Opening되기 이전에 발생 되는 이벤트
        private void cmsTimelineCanvas_Opening(object sender, CancelEventArgs e)
        {
            // The menu never opens during playback.
            if (this.render.mouseMode == TimelineRender.MouseMode.Animation)
            {
                e.Cancel = true;
                return;
            }

            Point pos = GetMouseClientPositionOnTimelineCanvas();

            // Visibility is reset on every opening because the same menu instance is reused.
            this.miSelectAllAction.Visible = true;
            this.miDeleteAction.Visible = true;
            this.miDeleteSelectTime.Visible = false;

            if (this.render.mouseMode == TimelineRender.MouseMode.Select)
            {
                if (this.render.SelectBox == null)//왼쪽 액션항목을 SelectBox처리 안해놓고 우클릭했다가도 ContextMenu가 나타나게 할려면 SelectBox를 처리해줘야 함.
                {
                    this.render.SetSelectBox(pos, pos);
                }
            }

            // With items in the box, Tag is cleared so DeleteAction receives null; otherwise an
            // item under the pointer becomes the target, the box collapses to the pointer and the
            // item is reported as selected, and with no item there the delete entry is hidden. In
            // panning mode with no box, delete is hidden too.
            if (this.render.SelectBox != null)
            {
                if (this.render.ContainsAnyLaneItemInSelectBox())
                {
                    this.miDeleteAction.Tag = null;
                }
                else
                {
                    LaneItem item = this.render.GetLaneItemWithPos(pos, false);
                    if (item != null)
                    {
                        this.render.SetSelectBox(pos, pos);
                        this.miDeleteAction.Tag = item;

                        AnimationControl.Active.OnLaneItemsSelected(new List<LaneItem>() { item });
                    }
                    else
                    {
                        this.miDeleteAction.Visible = false;
                    }
                }
            }
            else
            {
                this.miDeleteAction.Visible = false;
            }
        }
        /// <summary>
        /// True while the time-code box has focus.
        /// </summary>
        private bool _timeCodeEntered = false;
        /// <summary>
        /// txtTimeCode 에서 Enter 키를 눌렀을 때 입력한 타임코드의 위치로 현재 인덱스를 이동한다.
        /// </summary>
        private void txtTimeCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            // SuppressKeyPress keeps the Return key from also reaching the text box as a key
            // press.
            e.SuppressKeyPress = true;

            //입력창에서 포커스를 빼서 입력 상태를 해제
            this.timelineCanvas.Focus();

            string timeCode = this.txtTimeCode.Text;
            // A negative result is treated as no match and leaves the current index unchanged; the
            // tooltip's example 10.20.30 reads as 10 minutes, 20 seconds and 30 frames.
            int idx = this.render.GetIndexByUserEnteredTimeCode(timeCode);

            if (idx < 0)
            {
                return;
            }

            this.render.SetCurrentIndex(idx, true, true);
        }

        /// <summary>
        /// CurrentIndex 의 타임코드를 txtTimeCode 에 표시한다.
        /// 사용자가 입력 중일 때는 반영하지 않는다.
        /// </summary>
        public void SetTimeCodeToControlByCurrentIndex()
        {
            if (this._timeCodeEntered)
            {
                return;
            }

            // Because the Return handler moves focus to the lane canvas, Leave clears the flag and
            // this box can show the current code again.
            this.txtTimeCode.Text = this.render.GetTimeCodeByIndex(this.render.timeScaler.CurrentIndex);
        }

        #region AnimationGroup

        public List<AnimationGroupItem> GetAllAnimationGroupItemList()
        {
            // Returns null unless AnimationControl's selected animation exists and is active, so
            // callers must check for null.
            if (AnimationControl.Active.SelectedAnimation == null)
                return null;

            if (!AnimationControl.Active.SelectedAnimation.IsActive)
                return null;

            return this.groupList.GetAllItems();
        }

        public List<AnimationGroup> GetAllAnimationGroupList()
        {
            List<AnimationGroupItem> itemList = GetAllAnimationGroupItemList();
            // Maps rows to their groups; an empty row list also yields null, never an empty list.
            if (itemList == null || itemList.Count <= 0)
                return null;

            List<AnimationGroup> groups = new List<AnimationGroup>();
            foreach (AnimationGroupItem item in itemList)
            {
                groups.Add(item.AnimationGroup);
            }

            return groups;
        }

        public AnimationGroupItem GetAnimationGroupItemWithAnimationGroup(AnimationGroup aniGroup)
        {
            if (AnimationControl.Active.SelectedAnimation == null)
                return null;

            if (!AnimationControl.Active.SelectedAnimation.IsActive)
                return null;

            return this.groupList.FindItem(aniGroup);
        }

        public List<AnimationGroupItem> SelectedAnimationGroupItemList
        {
            get
            {
                if (AnimationControl.Active.SelectedAnimation == null)
                    return null;

                if (!AnimationControl.Active.SelectedAnimation.IsActive)
                    return null;

                return this.groupList.SelectedItems;
            }
            set
            {
                // Skips when both lists hold the same items in any order, e.g. {A, B} and {B, A};
                // if either side is null the selection is applied, inside the guard so the node
                // list isn't redrawn.
                List<AnimationGroupItem> current = SelectedAnimationGroupItemList;
                List<AnimationGroupItem> next = value;

                if (current != null && next != null && new HashSet<AnimationGroupItem>(current).SetEquals(next))
                    return;

                using (this._groupListEventGuard.Begin())
                {
                    this.groupList.SetSelection(next);
                }
            }
        }

        public List<AnimationGroup> SelectedAnimationGroupList
        {
            get
            {
                // Returns null both when selection is unavailable and when nothing is selected.
                List<AnimationGroupItem> itemList = SelectedAnimationGroupItemList;
                if (itemList == null || itemList.Count <= 0)
                    return null;

                List<AnimationGroup> groups = new List<AnimationGroup>();
                foreach (AnimationGroupItem item in itemList)
                {
                    groups.Add(item.AnimationGroup);
                }

                if (groups.Count <= 0)
                    return null;

                return groups;
            }
            set
            {
                List<AnimationGroup> current = SelectedAnimationGroupList;
                List<AnimationGroup> next = value;

                // Same set comparison as the item setter, but selecting by groups instead of rows.
                if (current != null && next != null && new HashSet<AnimationGroup>(current).SetEquals(next))
                    return;

                using (this._groupListEventGuard.Begin())
                {
                    this.groupList.SetSelectionByGroups(next);
                }
            }
        }

        internal void GroupClear(bool isSkipRefresh = false)
        {
            this.groupList.ClearRows();

            // Callers that redraw right afterwards can skip the refresh.
            if (!isSkipRefresh)
                this.groupList.Refresh();
        }

        public void RedrawGroupList(List<AnimationGroup> toSelectAnimationGroupList = null)
        {
            // The selection to restore is captured before Rebuild, falling back to the current
            // selection when none is given; the finally block reselects and notifies
            // AnimationControl even if Rebuild throws.
            List<AnimationGroup> toSelectList = toSelectAnimationGroupList != null ? toSelectAnimationGroupList : SelectedAnimationGroupList;

            try
            {
                using (this._groupListEventGuard.Begin())
                {
                    Animation animation = AnimationControl.Active.SelectedAnimation;
                    this.groupList.Rebuild(animation);
                }
            }
            finally
            {
                if (toSelectList != null)
                    SelectedAnimationGroupList = toSelectList;

                OnFinishedRedrawGroupList();
            }
        }

        public void RedrawGroupListWithoutRefreshDataSource()
        {
            // Repaints rows without rebuilding them from the animation, enough when only names
            // change.
            this.groupList.Refresh();
        }

        private void OnFinishedRedrawGroupList()
        {
            AnimationControl.Active.OnFinishedRedrawGroupList();
        }

        public void RedrawTimeline()
        {
            // Reloads every lane item from the data, then lets AnimationControl react.
            this.render.ReloadAllLaneItems();
            OnFinishedRedrawTimeline();
        }

        public void OnFinishedRedrawTimeline()
        {
            AnimationControl.Active.OnFinishedRedrawTimeline();
        }

        private void groupList_SelectionChanged(object sender, EventArgs e)
        {
            // User selection changes redraw the node list; changes made inside the guard are
            // ignored.
            if (this._groupListEventGuard.IsActive)
                return;

            AnimationControl.Active.RedrawNodeList();
        }

        private void cmsGroup_Opening(object sender, CancelEventArgs e)
        {
            int selectedCount = SelectedAnimationGroupItemList == null ? 0 : SelectedAnimationGroupItemList.Count;
            List<AnimationGroupItem> allItems = this.groupList.GetAllItems();
            int totalCount = allItems == null ? 0 : allItems.Count;

            // With no selection: add shown, delete-all only if rows exist. With one: every item
            // shown. With two or more: add, rename and add-selected-nodes hidden, since they need
            // a single target.
            if (selectedCount > 0)
            {
                this.miAddGroup.Visible = selectedCount < 2;
                this.miDeleteGroup.Visible = true;
                this.miDeleteAllGroup.Visible = true;
                this.miRenameGroup.Visible = selectedCount == 1;
                this.miAddSelectedNodes.Visible = selectedCount == 1;
                this.miDeleteAllNode.Visible = true;
            }
            else
            {
                this.miAddGroup.Visible = true;
                this.miDeleteGroup.Visible = false;
                this.miDeleteAllGroup.Visible = totalCount > 0;
                this.miRenameGroup.Visible = false;
                this.miAddSelectedNodes.Visible = false;
                this.miDeleteAllNode.Visible = false;
            }
        }

        public void EmulateVerticalScrollOnAnimationGroup(int nodeDelta)
        {
            this.groupList.EmulateVerticalScroll(nodeDelta);
        }

        public List<Tuple<AnimationGroupItem, int>> GetAllVisibleNodeOnAnimationGroup()
        {
            return this.groupList.GetVisibleRows();
        }

        public void AddAnimationGroup()
        {
            // Requires an active animation and at most one selected group, which the dialog
            // receives as the proposed parent.
            Animation animation = this.Core.AnimationManager.ActiveAnimation;
            if (animation == null)
            {
                MessageBox.Show(LanguageManager.GetString("T01709", "애니메이션을 활성화해주세요."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            List<AnimationGroup> selectedGroups = SelectedAnimationGroupList;
            if (selectedGroups != null && selectedGroups.Count > 1)
            {
                MessageBox.Show(LanguageManager.GetString("T01675", "부모 그룹을 0 ~ 1개 선택해 주세요.\r\n부모 그룹을 선택하지 않으면 최상위에 그룹이 추가 됩니다."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            AnimationGroupNameDialog dlg = new AnimationGroupNameDialog(selectedGroups != null ? selectedGroups[0] : null, null);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // The dialog's chosen parent decides placement; with none the group goes to the
            // animation's top level. The redraw then selects that parent.
            if (dlg.SelectedParentGroup != null)
                dlg.SelectedParentGroup.CreateGroup(dlg.NameText);
            else
                animation.CreateGroup(dlg.NameText);

            RedrawGroupList(new List<AnimationGroup>() { dlg.SelectedParentGroup });
        }

        public void RenameAnimationGroup()
        {
            // Needs exactly one selected group; renaming only repaints, since the tree shape is
            // unchanged.
            List<AnimationGroup> selectedGroups = SelectedAnimationGroupList;
            if (selectedGroups == null || selectedGroups.Count != 1)
            {
                MessageBox.Show(LanguageManager.GetString("T01651", "그룹 이름을 변경할 그룹을 1개 선택해 주세요."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            AnimationGroup group = selectedGroups[0];
            AnimationGroupNameDialog dlg = new AnimationGroupNameDialog(group.Parent, group);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            group.Name = dlg.NameText;
            this.groupList.Refresh();
        }

        public void DeleteAnimationGroup(bool isDeleteAll = false)
        {
            Animation animation = this.Core.AnimationManager.ActiveAnimation;
            // Targets every group or just the selected ones; confirmation is asked only when some
            // target has subgroups, nodes or actions, so empty groups are removed without a
            // prompt.
            List<AnimationGroup> targetGroups = isDeleteAll ? GetAllAnimationGroupList() : SelectedAnimationGroupList;

            if (targetGroups == null || targetGroups.Count <= 0)
            {
                MessageBox.Show(LanguageManager.GetString("T01678", "삭제할 그룹을 선택해 주세요."), LanguageManager.GetString("T0801", "알림"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //하위 그룹, 노드, 액션이 있으면 삭제 여부 확인
            bool hasChildren = targetGroups.Any(g => g.Groups.Count > 0 || g.Nodes.Count > 0 || g.Actions.Count > 0);
            if (hasChildren)
            {
                DialogResult result = MessageBox.Show(LanguageManager.GetString("T01656", "그룹을 삭제하시겠습니까?"), LanguageManager.GetString("T0002", "확인"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                    return;
            }

            AnimationGroup parent = null;
            // Each group is removed from its parent, or from the animation when it is top-level;
            // parent ends up holding the last group's parent.
            foreach (AnimationGroup group in targetGroups)
            {
                parent = group.Parent;
                if (parent != null)
                    parent.DeleteGroup(group);
                else
                    animation.DeleteGroup(group);
            }

            // After deleting one group its parent is selected; after several, null makes
            // RedrawGroupList reuse the list's current selection, and action panels are collapsed
            // afterwards.
            List<AnimationGroup> toSelectList = targetGroups.Count <= 1 ? new List<AnimationGroup>() { parent } : null;

            RedrawGroupList(toSelectList);
            AnimationControl.Active.CollapseAllActionPanel();
        }

        #endregion
    }
}

/*
 * Draws and edits an animation timeline on two GDI+ canvases: a time ruler and a lane area where
 * each animation action appears as a rounded box inside its group's rows. Times run through three
 * units: 100-nanosecond ticks, pixels (tick times timeScaler.Scale, relative to the view start)
 * and frame indexes (tick divided by the index tick). Reloading or editing lane items runs
 * UpdateAllAboutTrack, which lays out non-overlapping tracks per group and sets the total lane
 * height. Rendering stores each item's drawn rect, and the hit tests, select box and drag
 * operations read those rects. Playback, repaint and notifications go through
 * TimelineControl.Active and AnimationControl.Active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using GalviTec.NET.Controls.Timeline.ValueObject;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// Holds all timeline state in public fields that the controls read and write directly; it
    /// reaches the running animation and the UI through TimelineControl.Active and
    /// AnimationControl.Active rather than through references stored here.
    /// </summary>
    class TimelineRender
    {
        /// <summary>
        /// Sorts markers by ascending Index; two markers at the same index compare as equal.
        /// </summary>
        public class MarkerComparer : IComparer<Marker>
        {
            public int Compare(Marker x, Marker y)
            {
                return x.Index.CompareTo(y.Index);
            }
        }

        /// <summary>
        /// Backing value for LaneCount; assign it only through the property so that AllLaneHeight
        /// stays equal to OneLaneHeight times the lane count.
        /// </summary>
        private int _laneCount = 0;

        /// <summary>
        /// Number of groups reported by the last ReloadAllLaneItems; CalcLaneCount walks group
        /// sequence numbers 0 to GroupCount - 1, so a group whose sequence number lies outside that
        /// range adds no height.
        /// </summary>
        public int GroupCount
        {
            get;
            set;
        }

        public int LaneCount
        {
            get
            {
                return _laneCount;
            }
            set
            {
                _laneCount = value;
                // AllLaneHeight bounds the current-index column, the moving-item bars and the Y
                // clamp in SetSelectBox; for example 6 lanes give 126 pixels.
                AllLaneHeight = OneLaneHeight * _laneCount;
            }
        }

        /// <summary>
        /// Current interaction mode of the timeline; StopAnimation copies OriginMouseMode back into
        /// it.
        /// </summary>
        public MouseMode mouseMode;
        public MouseMode OriginMouseMode; // 마우스 모드 백업(재생 후 원래대로 돌리기 위함)

        public enum MouseMode
        {
            Select
            , Panning
            , Animation
        }

        #region color setting
        public Color MarkerBackgroundColor = Color.FromArgb(255, 255, 255); // Color.White
        public Color MarkerBackgroundLineColor = Color.FromArgb(175, 175, 175); // Color.DarkGray
        public Color MarkerTextColor = Color.FromArgb(0, 0, 128); // Color.Navy
        public Brush MarkerSelectTextBrush = Brushes.Gray;
        public Brush MarkerTextBrush = Brushes.Black;
        public Color MarkerSelectPolygonColor = Color.Gray;
        public Color MarkerPolygonColor = Color.Black;
        public Color MarkerMoveIndexColor = Color.BlueViolet;
        public Color TimeItemBackgroundLineColor = Color.FromArgb(235, 235, 235); // Color.LightGray
        public Color TrackBoundaryLineColor = Color.FromArgb(242, 242, 242);
        public Color SelectedGroupBandColor = Color.FromArgb(204, 224, 245); // 미세 파란색
        public Color SelectKeyItemColor = Color.Gray;
        public Color SelectMoveItemColor = Color.Gray;
        public Color KeyItemMoveIndexColor = Color.BlueViolet;
        public Color TranslationItemMoveIndexColor = Color.BlueViolet;
        public Color RotationItemMoveIndexColor = Color.BlueViolet;
        public Color ShowItemMoveIndexColor = Color.BlueViolet;
        public Color ColorItemMoveIndexColor = Color.BlueViolet;
        public Color SelectBoxColor = Color.Red;
        public Color SelectBoxLineColor = Color.LightGray;
        public Color SelectBoxPolygonLineColor = Color.Red;
        public Color SelectBoxPolygonFillColor = Color.FromArgb(255, 200, 200);
        public Color TimeScalerBackgroundColor = Color.FromArgb(225, 225, 225);
        public Color TimeScalerBackgroundLineColor = Color.FromArgb(175, 175, 175); // DarkGray
        public Color TimeScalerKeyRangeBackgroundColor = Color.FromArgb(200, 200, 200);
        public Color TimeScalerTextColor = Color.Black;
        public Color IndexColor = Color.Red;
        public Color TranslationActionColor = Color.FromArgb(178, 36, 36);
        public Color RotationActionColor = Color.FromArgb(178, 178, 36);
        public Color LinkActionColor = Color.FromArgb(36, 178, 36);
        public Color WireActionColor = Color.FromArgb(36, 178, 178);
        public Color VisibilityActionColor = Color.FromArgb(36, 36, 178);
        public Color ColorActionColor = Color.FromArgb(178, 36, 178);
        #endregion

        #region Canvas Size
        /// <summary>
        /// Sizes stored by the last render calls: RenderTimeScaler stores the ruler canvas size and
        /// RenderTimeline the lane canvas size. The drawing helpers read these fields instead of
        /// taking sizes as arguments.
        /// </summary>
        public int TimeScalerCanvasViewWidth = 0;
        public int TimeScalerCanvasViewHeight = 0;
        public int TimelineCanvasViewWidth = 0;
        public int TimelineCanvasViewHeight = 0;
        public const int m_ViewMarkerHeight = 0;
        /// <summary>
        /// Pixel height of one track; RenderLaneItemRect and RenderSelectBox use the literal 21 and
        /// 21 - 2 directly, so those places must change together with this constant.
        /// </summary>
        public const int OneLaneHeight = 21;
        public int AllLaneHeight = 0;
        #endregion

        /// <summary>
        /// Holds the view window (ViewStartTime/ViewEndTime), Scale in pixels per tick, the index
        /// tick size and CurrentIndex; it is created in the constructor with a reference back to
        /// this renderer.
        /// </summary>
        public GalviTec.NET.Controls.Timeline.ValueObject.TimeScaler timeScaler;
        /// <summary>
        /// Markers keyed by their index; AddMarker and EditMarker(int) keep each key equal to the
        /// marker's Index.
        /// </summary>
        public Dictionary<int, Marker> dicMarker = new Dictionary<int, Marker>();
        /// <summary>
        /// Track count per group sequence number, at least 1 for every group that has been
        /// recomputed; UpdateTrackCountWithGroupSeq fills it and CalcLaneCount sums it.
        /// </summary>
        public Dictionary<int, int> trackCountForGroupSeq = new Dictionary<int, int>();
        /// <summary>
        /// Every lane item in insertion order; that order is the drawing order, so later items
        /// paint over earlier ones, and it decides which item wins a hit test in
        /// GetLaneItemWithPos.
        /// </summary>
        public List<LaneItem> allLaneItemList = new List<LaneItem>();
        /// <summary>
        /// Drag copies of the items caught by the select box, rebuilt by
        /// SetMultiSelectLaneItemInSelectBox and drawn at their moving positions by RenderLaneItem.
        /// </summary>
        public List<LaneItemForSelect> listMultiSelectLaneItem = new List<LaneItemForSelect>();

        /// <summary>
        /// Copy of the selected marker made by SetMarkerSelect; because it is a separate Marker
        /// object, SetMarkerSelectIndex moves the copy and not the entry in dicMarker.
        /// </summary>
        public Marker SelectMarker;
        /// <summary>
        /// Rubber-band selection; null means no selection. StartIndex/EndIndex are index positions
        /// and StartPoint/EndPoint pixel points. RenderSelectBox rewrites Rect on every paint, so
        /// the hit tests use the box as last drawn.
        /// </summary>
        public Frame SelectBox;
        /// <summary>
        /// Drag copy of the one item being moved or resized; while it is set, RenderLaneItem draws
        /// it at its moving position and the start/end bars follow it.
        /// </summary>
        public LaneItemForSelect SingleSelectLaneItem;

        public TimelineRender()
        {
            timeScaler = new ValueObject.TimeScaler(this);
        }

        #region TimelineDraw 그리기
        /// <summary>
        /// Paints the lane canvas in layers so that later ones sit on top: grid, items and select
        /// box, then the translucent current-index column, then the bars of a dragged item. With a
        /// zero Scale nothing is drawn and the stored canvas size stays unchanged; in this class
        /// RenderTimeScaler is where timeScaler.SetScale is called.
        /// </summary>
        public void RenderTimeline(Graphics timelineCanvasGraphics, int timelineCanvasViewWidth, int timelineCanvasViewHeight)
        {
            if (timeScaler.Scale == 0)
            {
                return;
            }

            TimelineCanvasViewWidth = timelineCanvasViewWidth;
            TimelineCanvasViewHeight = timelineCanvasViewHeight;

            RenderTimeItem(timelineCanvasGraphics);
            RenderIndexOnTimeline(timelineCanvasGraphics);
            RenderMarkerMoveIndex(timelineCanvasGraphics);

            RenderStartEndIndicatorForSingleMovingOnTimelineCanvas(timelineCanvasGraphics);

        }

        /// <summary>
        /// Drops all lane items and track counts and clears the select box; UnsetSelectBox also
        /// asks the control to repaint both canvases.
        /// </summary>
        public void Release()
        {
            ClearAllLaneItems();
            UnsetSelectBox();
        }
        #endregion

        /// <summary>
        /// Sets the timeline range from tick 0 to one hour (one hour after DateTime.MinValue) and
        /// opens a 31-second view window at the start.
        /// </summary>
        public void Init()
        {
            timeScaler.StartTime = new DateTime(0);
            timeScaler.EndTime = new DateTime(1, 1, 1, 1, 0, 0);
            timeScaler.RatioStartTime = DateTime.Today;

            timeScaler.SetViewTime(timeScaler.StartTime, timeScaler.StartTime.AddSeconds(31));
        }

        /// <summary>
        /// Only empties dicMarker; no markers are read here.
        /// </summary>
        public void LoadMarkerData()
        {
            dicMarker.Clear();
        }

        public void LoadModelData()
        {
        }

        /// <summary>
        /// Rebuilds the lane items from every group. GroupCount is assigned before any item is
        /// added, because each AddLaneItem runs UpdateAllAboutTrack, whose CalcLaneCount loops over
        /// GroupCount. Tracks are recomputed once per added item. If nothing is returned, the items
        /// stay cleared but GroupCount is still updated.
        /// </summary>
        public void ReloadAllLaneItems()
        {
            ClearAllLaneItems();

            int totalGroupCount;
            var actionGrops = AnimationControl.Active.GetAllAnimationActionsFromAllGroups(out totalGroupCount);
            GroupCount = totalGroupCount;

            if (actionGrops == null || actionGrops.Count <= 0)
            {
                return;
            }

            foreach (var actionGrop in actionGrops)
            {
                AddLaneItem(actionGrop.Item1, actionGrop.Item2);
            }
        }

        /// <summary>
        /// Moves the active animation's playback position to the start tick of CurrentIndex; for
        /// example index 50 with an index tick of 400,000 gives 20,000,000 ticks, which is two
        /// seconds.
        /// </summary>
        public void SetPlaybackTimeByCurrentIndex()
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            anim.PlaybackTime = TimeSpan.FromTicks(GetIndexStartTick(timeScaler.CurrentIndex));
        }

        /// <summary>
        /// Starts playback and the control's play timer. The end index is stored on the control; -1
        /// means no end index, and Animation_Paused restarts a completed run only in that case.
        /// </summary>
        public void StartAnimation(int endIndexForPlayAnimation = -1)
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            // Each handler is removed before it is added, so repeated calls on the same animation
            // leave one subscription per event instead of stacking duplicates.
            anim.Played -= Animation_Played;
            anim.Played += Animation_Played;
            anim.Paused -= Animation_Paused;
            anim.Paused += Animation_Paused;
            anim.Stopped -= Animation_Stopped;
            anim.Stopped += Animation_Stopped;

            anim.Play();
            TimelineControl.Active.EndIndexForPlayAnimation = endIndexForPlayAnimation;
            TimelineControl.Active.StartAnimationPlayTimer();
        }

        private void Animation_Played(object sender, AnimationPlaybackEventArgs e)
        {
            AnimationControl.Active.PlayStatus = AnimationControl.AnimationPlayStatus.PLAYED;
        }

        /// <summary>
        /// Every pause first reports PAUSED. When the animation says playback completed, the status
        /// becomes PAUSED_WITH_COMPLETED. If repeat is also enabled and no end index was given, the
        /// animation is stopped and started again; that restart stores -1 as the end index once
        /// more.
        /// </summary>
        private void Animation_Paused(object sender, AnimationPlaybackEventArgs e)
        {
            AnimationControl.Active.PlayStatus = AnimationControl.AnimationPlayStatus.PAUSED;

            if (!((GalviTec.Animation)sender).IsPlaybackCompleted)
            {
                return;
            }

            AnimationControl.Active.PlayStatus = AnimationControl.AnimationPlayStatus.PAUSED_WITH_COMPLETED;

            bool isAnimationRepeatEnabled = TimelineControl.Active.IsAnimationRepeatEnabled();

            if (TimelineControl.Active.EndIndexForPlayAnimation != -1 || !isAnimationRepeatEnabled)
            {
                return;
            }

            StopAnimation();
            StartAnimation();
        }

        private void Animation_Stopped(object sender, AnimationPlaybackEventArgs e)
        {
            AnimationControl.Active.PlayStatus = AnimationControl.AnimationPlayStatus.STOPPED;
        }

        /// <summary>
        /// Pauses the active animation and switches the control's button back to its play image;
        /// without an active animation nothing happens.
        /// </summary>
        public void PauseAnimation()
        {
            if (TimelineControl.Active.Core.AnimationManager.ActiveAnimation == null)
            {
                return;
            }

            TimelineControl.Active.Core.AnimationManager.ActiveAnimation.Pause();
            TimelineControl.Active.SetPlayImage();
        }

        public void StopAnimation()
        {
            // The mouse mode is restored before the null check, so leaving playback mode happens
            // even when there is no active animation.
            mouseMode = OriginMouseMode;

            if (TimelineControl.Active.Core.AnimationManager.ActiveAnimation == null)
            {
                return;
            }

            TimelineControl.Active.Core.AnimationManager.ActiveAnimation.Stop();
            TimelineControl.Active.SetPlayImage();
        }
       
        public void ReSetAnimation(long tick)
        {  
        }

        /// <summary>
        /// Jumps to index 0, scrolling the view and centering it as the other transport methods do.
        /// </summary>
        public void Rewind()
        {
            SetCurrentIndex(0, true, true);
        }

        /// <summary>
        /// Steps back one second's worth of indexes, stopping at 0; with 25 indexes per second,
        /// index 40 goes to 15 and index 10 goes to 0.
        /// </summary>
        public void RewindOneSecond()
        {
            int newIndex = Math.Max(0, timeScaler.CurrentIndex - GetIndexForOneSecond());
            SetCurrentIndex(newIndex, true, true);
        }

        /// <summary>
        /// Steps back one index, stopping at 0.
        /// </summary>
        public void BeforeFrame()
        {
            int newIndex = Math.Max(0, timeScaler.CurrentIndex - 1);
            SetCurrentIndex(newIndex, true, true);
        }

        /// <summary>
        /// Steps forward one index, capped at the index that holds the animation's Duration so the
        /// cursor cannot pass the end.
        /// </summary>
        public void AfterFrame()
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            int newIndex = Math.Min(GetTickIndex(anim.Duration.Ticks), timeScaler.CurrentIndex + 1);
            SetCurrentIndex(newIndex, true, true);
        }

        /// <summary>
        /// Steps forward one second, capped at the Duration's index; with 25 indexes per second, a
        /// duration at index 100 and the cursor at 90, the result is 100, not 115.
        /// </summary>
        public void ForwardOneSecond()
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            int newIndex = Math.Min(GetTickIndex(anim.Duration.Ticks), timeScaler.CurrentIndex + GetIndexForOneSecond());
            SetCurrentIndex(newIndex, true, true);
        }

        /// <summary>
        /// Jumps to the index that holds the animation's Duration.
        /// </summary>
        public void Forward()
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            int newIndex = GetTickIndex(anim.Duration.Ticks);
            SetCurrentIndex(newIndex, true, true);
        }

        /// <summary>
        /// Only ever lengthens the animation: the end of the latest valid action (the -1 sentinel
        /// clamped to 0) replaces Duration when it is larger. Actions ending at 12 s with a 10 s
        /// duration set 12 s; ending at 8 s leaves 10 s. After a change the animation list is
        /// redrawn.
        /// </summary>
        public void SetAnimationDuration()
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            long minTick, maxTick;
            GetMinMaxTickFromAnimation(out minTick, out maxTick);
            maxTick = Math.Max(0, maxTick);

            // 범위를 변경할 필요 없음 바로 리턴
            if (maxTick <= anim.Duration.Ticks)
            {
                return;
            }

            anim.Duration = TimeSpan.FromTicks(maxTick);
            
            AnimationControl.Active.RedrawAnimationListWithoutRefreshDataSource();
        }
        #region ExtraTimeline Future 사용 예정

        public void RenderMarker()
        {
        }

        public void RenderMarkerMoveIndex(Graphics g)
        {
        }

        /// <summary>
        /// Adds a marker titled str at timeScaler.MarkerIndex, with StartTime at that index's start
        /// tick; if a marker already exists at that index it is left unchanged.
        /// </summary>
        public void AddMarker(string str)
        {
            if (this.dicMarker.ContainsKey(this.timeScaler.MarkerIndex))
            {
                return;
            }

            Marker temp = new Marker();
            temp.Index = this.timeScaler.MarkerIndex;
            temp.StartTime = new DateTime(GetIndexStartTick(temp.Index));
            temp.Title = str;

            dicMarker.Add(temp.Index, temp);
        }

        /// <summary>
        /// Renames the marker at timeScaler.MarkerIndex; does nothing when no marker is there.
        /// </summary>
        public void EditMarker(string str)
        {
            if (this.dicMarker.ContainsKey(this.timeScaler.MarkerIndex))
            {
                this.dicMarker[this.timeScaler.MarkerIndex].Title = str;
            }
        }

        /// <summary>
        /// Hit-tests only the marker whose key equals the index under pos.X, using strict bounds of
        /// its rectTriangle, so a point exactly on an edge is outside.
        /// </summary>
        public bool ContainsMarker(Point pos)
        {

            int index = GetIndex(pos.X);
            if (this.dicMarker.ContainsKey(index))
            {
                if (pos.X > dicMarker[index].rectTriangle.Left)
                {
                    if (pos.X < dicMarker[index].rectTriangle.Right)
                    {
                        if (pos.Y > dicMarker[index].rectTriangle.Top)
                        {
                            if (pos.Y < dicMarker[index].rectTriangle.Bottom)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first marker, in dictionary enumeration order, whose rectString spans pos.X;
        /// only the horizontal extent is compared. With no match, nIndex is set to -1.
        /// </summary>
        public bool ContainsMarkerString(Point pos, ref int nIndex)
        {
            foreach (KeyValuePair<int, Marker> pair in this.dicMarker)
            {
                if (pos.X > pair.Value.rectString.Left)
                {
                    if (pos.X < pair.Value.rectString.Right)
                    {
                        nIndex = pair.Value.Index;
                        return true;
                    }
                }
            }

            nIndex = -1;
            return false;
        }

        /// <summary>
        /// Moves the selected marker (key MarkerSelectIndex) to nIndex: its Index and StartTime are
        /// updated, then it is re-keyed by Remove and Add. Any exception, such as Add meeting a key
        /// already in use, is swallowed and false returned; false also means there was no selected
        /// marker.
        /// </summary>
        public bool EditMarker(int nIndex)
        {
            try
            {
                if (this.dicMarker.ContainsKey(this.timeScaler.MarkerSelectIndex))
                {
                    Marker temp = this.dicMarker[this.timeScaler.MarkerSelectIndex];
                    temp.Index = nIndex;
                    temp.StartTime = new DateTime(GetIndexStartTick(temp.Index));

                    this.dicMarker.Remove(this.timeScaler.MarkerSelectIndex);
                    this.dicMarker.Add(temp.Index, temp);

                    return true;
                }
            }
            catch (System.Exception) { }

            return false;
        }

        public void DeleteAllMarker()
        {
            dicMarker.Clear();
        }

        public void DeleteMarker()
        {
            // Dictionary.Remove on a missing key returns false without throwing, so deleting where
            // no marker exists is harmless.
            this.dicMarker.Remove(this.timeScaler.MarkerIndex);
        }

        public void SetMarkerIndexByPoint(int xPos)
        {
            // Converts a pixel x on the lane canvas to an index through GetIndex.
            this.timeScaler.MarkerIndex = GetIndex(xPos);
        }

        public void SetMarkerIndex(int nIndex)
        {
            this.timeScaler.MarkerIndex = nIndex;
        }

        /// <summary>
        /// Moves the SelectMarker copy to nIndex while a marker is dragged; negative indexes are
        /// ignored. SelectMarker must already exist, which SetMarkerSelect ensures.
        /// </summary>
        public void SetMarkerSelectIndex(int nIndex)
        {
            if (nIndex < 0)
            {
                return;
            }

            this.SelectMarker.Index = nIndex;
            this.SelectMarker.StartTime = new DateTime(GetIndexStartTick(nIndex));
        }

        /// <summary>
        /// Marks the marker with Index nIndex as selected and all others unselected, records nIndex
        /// as MarkerSelectIndex, and copies index, title and start time into SelectMarker, creating
        /// it on first use. If no marker matches, every marker ends up unselected and SelectMarker
        /// keeps its previous contents.
        /// </summary>
        public void SetMarkerSelect(int nIndex)
        {
            foreach (KeyValuePair<int, Marker> pair in this.dicMarker)
            {
                if (pair.Value.Index == nIndex)
                {
                    this.timeScaler.MarkerSelectIndex = nIndex;
                    pair.Value.IsSelect = true;

                    if (this.SelectMarker == null)
                    {
                        this.SelectMarker = new Marker();
                    }

                    this.SelectMarker.Index = pair.Value.Index;
                    this.SelectMarker.Title = pair.Value.Title;
                    this.SelectMarker.StartTime = pair.Value.StartTime;
                }
                else
                {
                    pair.Value.IsSelect = false;
                }
            }
        }

        /// <summary>
        /// Clears the selection flag of every marker and drops the SelectMarker copy.
        /// </summary>
        public void SetMarkerUnSelect()
        {
            foreach (KeyValuePair<int, Marker> pair in this.dicMarker)
            {
                pair.Value.IsSelect = false;
            }
            this.SelectMarker = null;
        }
        #endregion

        /// <summary>
        /// Order matters: the grid goes first, then the items over it, then the translucent select
        /// box over the items.
        /// </summary>
        public void RenderTimeItem(Graphics g)
        {
            RenderBackground(g);
            RenderLaneItem(g);
            RenderSelectBox(g);
        }

        /// <summary>
        /// Draws the grid behind the items. Group heights come from
        /// GetAllVisibleNodeOnAnimationGroup as pairs of group and pixel height, stacked down from
        /// y 0; with no visible group nothing at all is drawn, including the vertical lines.
        /// </summary>
        public void RenderBackground(Graphics g)
        {
            using (Pen pen = new Pen(TimeItemBackgroundLineColor))
            using (Pen laneLinePen = new Pen(TrackBoundaryLineColor))
            {
                int y = 0;
                List<Tuple<AnimationGroupItem, int>> groupItemTupleList = TimelineControl.Active.GetAllVisibleNodeOnAnimationGroup();
                if (groupItemTupleList == null || groupItemTupleList.Count == 0)
                {
                    return;
                }

                // The selected groups go into a HashSet so that each row needs one constant-time
                // lookup; a null or empty selection skips the band pass entirely.
                HashSet<AnimationGroupItem> selectedGroupSet = null;
                List<AnimationGroupItem> selectedGroupItems = AnimationControl.Active != null ? TimelineControl.Active.SelectedAnimationGroupItemList : null;
                if (selectedGroupItems != null && selectedGroupItems.Count > 0)
                {
                    selectedGroupSet = new HashSet<AnimationGroupItem>(selectedGroupItems);
                }

                if (selectedGroupSet != null)
                {
                    // Bands are filled first with alpha 70 over SelectedGroupBandColor, so the
                    // lane and group lines drawn next appear on top of them.
                    using (SolidBrush selectedGroupBrush = new SolidBrush(Color.FromArgb(70, SelectedGroupBandColor)))
                    {
                        int bandY = 0;
                        foreach (Tuple<AnimationGroupItem, int> groupItemTuple in groupItemTupleList)
                        {
                            if (selectedGroupSet.Contains(groupItemTuple.Item1))
                            {
                                g.FillRectangle(selectedGroupBrush, 0, bandY, TimelineCanvasViewWidth, groupItemTuple.Item2);
                            }

                            bandY += groupItemTuple.Item2;
                        }
                    }
                }

                // Inside each group a light line is drawn every OneLaneHeight pixels between
                // tracks, then a darker line at the group's bottom; a 63-pixel group starting at y
                // 0 gets track lines at 21 and 42 and its boundary at 63.
                foreach (Tuple<AnimationGroupItem, int> groupItemTuple in groupItemTupleList)
                {
                    for (int lineY = y + OneLaneHeight; lineY < y + groupItemTuple.Item2; lineY += OneLaneHeight)
                    {                        
                        g.DrawLine(laneLinePen, new PointF(0, lineY), new PointF(TimelineCanvasViewWidth, lineY));
                    }

                    y += groupItemTuple.Item2;
                    g.DrawLine(pen, new PointF(0, y), new PointF(TimelineCanvasViewWidth, y));
                }

                float xPos = 0;

                // 타임라인 대비 세로 라인 그리기
                y = y > 0 ? y : TimelineCanvasViewHeight;
                // Vertical lines reach the bottom of the last group, or the whole canvas height
                // when the groups total 0 pixels; the first line starts at ViewStartTime as
                // adjusted by GetReviseDateTime.
                DateTime originTime = timeScaler.ViewStartTime;
                originTime = timeScaler.GetReviseDateTime(originTime);
                List<DateTime> timeList = timeScaler.GetStringList();
                {
                    if (timeScaler.ViewRatio)
                    {
                        // In ratio view above this scale, lines are spaced by GetReviseIndexWidth
                        // from the aligned start; at or below it, one line is drawn at each time
                        // from GetStringList, the same times the ruler labels use.
                        if (timeScaler.Scale > 2.69E-05)
                        {
                            while (xPos < TimelineCanvasViewWidth)
                            {
                                // xPos == 0 marks the first pass, which jumps to the aligned
                                // start; that position can be negative when the aligned time lies
                                // left of the view.
                                if (xPos == 0)
                                {
                                    xPos = GetXPosition(originTime.Ticks);
                                }

                                g.DrawLine(pen, new PointF(xPos, 0), new PointF(xPos, y));
                                xPos += timeScaler.GetReviseIndexWidth();
                            }
                        }
                        else
                        {
                            for (int i = 0; i < timeList.Count; i++)
                            {
                                xPos = GetXPosition(timeList[i].Ticks);
                                g.DrawLine(pen, new PointF(xPos, 0), new PointF(xPos, y));
                            }
                        }
                    }
                    else
                    {
                        bool isShowOriginTime = false;
                        while (xPos < this.TimelineCanvasViewWidth)
                        {
                            if (isShowOriginTime == false)
                            {
                                if (xPos == 0)
                                {
                                    xPos = GetXPosition(originTime.Ticks);
                                    isShowOriginTime = true;
                                }
                            }

                            g.DrawLine(pen, new PointF(xPos, 0), new PointF(xPos, y));

                            float width = timeScaler.GetReviseIndexWidth();
                            // A width of zero or less would never advance xPos and the loop would
                            // not end, so drawing stops there.
                            if (width <= 0)
                            {
                                break;
                            }

                            xPos += width;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the items and track counts; LaneCount and AllLaneHeight keep their old values
        /// until CalcLaneCount runs again.
        /// </summary>
        public void ClearAllLaneItems()
        {
            allLaneItemList.Clear();
            trackCountForGroupSeq.Clear();
        }

        /// <summary>
        /// Computes one item's box and draws it if it is in view. x is one pixel right of the start
        /// tick, height is fixed at 19 (one lane minus 2), and width is duration times Scale minus
        /// 2, at least 3; 2,000,000 ticks at Scale 0.00005 give 98. The out values are set even for
        /// items outside the view, so callers can still store a rect for hit testing.
        /// </summary>
        public void RenderLaneItemRect(Graphics g, long startTick, long durationTick, float y, Color brushColor, Color penColor, out float x, out float width, out float height)
        {
            x = 0;
            width = 0;
            height = 0;

            // endTick is the last tick the item covers; Math.Max holds it at startTick for
            // zero-length items, so an instant action exactly at the view start still counts as
            // visible.
            long endTick = Math.Max(startTick, startTick + durationTick - 1);

            x = GetXPosition(startTick) + 1;
            height = Convert.ToInt32((21 - 2));
            width = (float)(durationTick * timeScaler.Scale) - 2;
            if (width < 3)
            {
                width = 3;
            }

            if ((startTick < this.timeScaler.ViewEndTime.Ticks) &&
                (this.timeScaler.ViewStartTime.Ticks <= endTick))        //KEY가 보이는 상태
            {
                // Anti-aliasing is switched on only for the rounded shape, and the earlier mode is
                // restored so later lines on the same Graphics are drawn as before.
                System.Drawing.Drawing2D.SmoothingMode origSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // The fill uses alpha 110 so grid lines show through; boxes at least 10 pixels
                // high get a corner radius of 4, smaller ones 2.
                float radius = height >= 10f ? 4f : 2f;
                using (System.Drawing.Drawing2D.GraphicsPath path = CreateRoundedRectPath(x, y, width, height, radius))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(110, brushColor)))
                using (Pen pen = new Pen(penColor))
                {
                    g.FillPath(brush, path);
                    g.DrawPath(pen, path);
                }

                g.SmoothingMode = origSmoothingMode;
            }
        }

        /// <summary>
        /// Builds a closed rounded rectangle from four quarter arcs, going clockwise from the
        /// top-left corner. The radius is capped at half the shorter side, so a 3 by 19 box asking
        /// for 4 gets 1.5; at 0.5 or less a plain rectangle is used. The caller owns the returned
        /// path and disposes it.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectPath(float x, float y, float width,
            float height, float radius)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            radius = Math.Min(radius, Math.Min(width, height) / 2f);

            if (radius <= 0.5f)
            {
                path.AddRectangle(new RectangleF(x, y, width, height));
                return path;
            }

            float diameter = radius * 2f;
            path.AddArc(x, y, diameter, diameter, 180, 90);
            path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
            path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
            path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Lays out and draws items group by group. Every item is first marked invisible; only
        /// items whose group is in the visible list are drawn, get a Rect and become visible again,
        /// and the hit tests skip the rest. An item's top is its group's top plus Track * 21 + 1.
        /// Selected originals are drawn gray, and drag copies are drawn afterwards, over them.
        /// </summary>
        public void RenderLaneItem(Graphics g)
        {
            float y = 0;

            foreach (LaneItem item in allLaneItemList)
            {
                item.IsVisible = false;
            }

            List<Tuple<AnimationGroupItem, int>> groupItemTupleList = TimelineControl.Active.GetAllVisibleNodeOnAnimationGroup();
            if( groupItemTupleList == null || groupItemTupleList.Count == 0 )
            {
                return;
            }

            foreach (Tuple<AnimationGroupItem, int> groupItemTuple in groupItemTupleList)
            {
                AnimationGroupItem groupItem = groupItemTuple.Item1;

                // Each visible group scans the whole item list, so the cost grows with groups
                // times items.
                foreach (LaneItem item in allLaneItemList)
                {
                    if (groupItem == item.AnimationGroupItem)
                    {
                        float laneItemY = y + (item.Track * OneLaneHeight + 1);

                        float x, width, height;
                        RenderLaneItemRect(g, item.StartTick, item.Duration.Ticks, laneItemY,
                            item.IsSelectedOnLane ? SelectMoveItemColor : GetColorWithActionType(item.ActionBase.Type),
                            item.IsSelectedOnLane ? SelectMoveItemColor : GetColorWithActionType(item.ActionBase.Type),
                            out x, out width, out height);
                        item.SetRect(x, laneItemY, width, height);

                        item.IsVisible = true;
                    }
                }

                y += groupItemTuple.Item2;
            }

            if (this.SingleSelectLaneItem != null)
            {
                // The single drag copy reuses the Y of its original's last drawn rect, so it moves
                // only horizontally; it keeps its action color while the original under it is
                // shown gray.
                float laneItemY = this.SingleSelectLaneItem.Origin.Rect.Y;
                float x, width, height;
                RenderLaneItemRect(g, this.SingleSelectLaneItem.StartTick, this.SingleSelectLaneItem.Duration.Ticks, laneItemY, GetColorWithActionType(this.SingleSelectLaneItem.ActionBase.Type), GetColorWithActionType(this.SingleSelectLaneItem.ActionBase.Type), out x, out width, out height);
                this.SingleSelectLaneItem.SetRect(x, laneItemY, width, height);
            }

            foreach (LaneItemForSelect laneItem in listMultiSelectLaneItem)
            {
                // Multi-drag copies also keep their original's Y; their color depends on the
                // copy's own IsSelectedOnLane flag.
                float laneItemY = laneItem.Origin.Rect.Y;
                float x, width, height;
                RenderLaneItemRect(g, laneItem.StartTick, laneItem.Duration.Ticks, laneItemY, laneItem.IsSelectedOnLane ? SelectMoveItemColor : GetColorWithActionType(laneItem.ActionBase.Type), laneItem.IsSelectedOnLane ? SelectMoveItemColor : GetColorWithActionType(laneItem.ActionBase.Type), out x, out width, out height);
                laneItem.SetRect(x, laneItemY, width, height);
            }
        }

        /// <summary>
        /// Maps each action type to its configured color; any type not listed is drawn black.
        /// </summary>
        public Color GetColorWithActionType(AnimationActionType type)
        {
            switch (type)
            {
                case AnimationActionType.Translation:
                    return TranslationActionColor;
                case AnimationActionType.Rotation:
                    return RotationActionColor;
                case AnimationActionType.Link:
                    return LinkActionColor;
                case AnimationActionType.Wire:
                    return WireActionColor;
                case AnimationActionType.Visibility:
                    return VisibilityActionColor;
                case AnimationActionType.ColorAlpha:
                    return ColorActionColor;
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Marks where the dragged item starts and ends with 2-pixel translucent bars spanning
        /// AllLaneHeight; nothing is drawn when the item ends at or before the view start or starts
        /// after the view end.
        /// </summary>
        public void RenderStartEndIndicatorForSingleMovingOnTimelineCanvas(Graphics timelineCanvasGraphics)
        {
            if (this.SingleSelectLaneItem == null)
            {
                return;
            }

            {
                if (this.SingleSelectLaneItem.EndTick <= this.timeScaler.ViewStartTime.Ticks)
                {
                    return;
                }
                if (this.SingleSelectLaneItem.StartTick > this.timeScaler.ViewEndTime.Ticks)
                {
                    return;
                }

                float dot1_x = this.GetXPosition(this.SingleSelectLaneItem.StartTick);
                float dot2_x = this.GetXPosition(this.SingleSelectLaneItem.EndTick);

                using (var brush = new SolidBrush(Color.FromArgb(80, KeyItemMoveIndexColor)))
                {
                    timelineCanvasGraphics.FillRectangle(brush, dot1_x - 1.0f, 0, 2.0f, AllLaneHeight);
                    timelineCanvasGraphics.FillRectangle(brush, dot2_x - 1.0f, 0, 2.0f, AllLaneHeight);
                }
            }
        }

        /// <summary>
        /// Same start/end bars as on the lane canvas, drawn over the ruler's full stored height.
        /// </summary>
        public void RenderStartEndIndicatorForSingleMovingOnTimeScalerCanvas(Graphics timeScalerCanvasGraphics)
        {
            if(SingleSelectLaneItem == null)
            {
                return;
            }

            if ( SingleSelectLaneItem.EndTick <= this.timeScaler.ViewStartTime.Ticks)
            {
                return;
            }
            if ( SingleSelectLaneItem.StartTick > this.timeScaler.ViewEndTime.Ticks)
            {
                return;
            }

            float dot1_x = this.GetXPosition( SingleSelectLaneItem.StartTick);
            float dot2_x = this.GetXPosition( SingleSelectLaneItem.EndTick);

            using (var brush = new SolidBrush(Color.FromArgb(80, KeyItemMoveIndexColor)))
            {
                timeScalerCanvasGraphics.FillRectangle(brush, dot1_x - 1.0f, 0, 2.0f, TimeScalerCanvasViewHeight);
                timeScalerCanvasGraphics.FillRectangle(brush, dot2_x - 1.0f, 0, 2.0f, TimeScalerCanvasViewHeight);
            }
        }

        /// <summary>
        /// Draws the selection and stores the drawn rect in SelectBox.Rect. Horizontally it spans
        /// the start ticks of the smaller and larger index, so it snaps to index boundaries;
        /// vertically it snaps outward to whole 21-pixel lanes. Points at y 30 and 50 give y 21 and
        /// height 42, which covers lanes 1 and 2.
        /// </summary>
        public void RenderSelectBox(Graphics g)
        {
            if (this.SelectBox == null)
            {
                return;
            }

            float x = 0;
            float y = 0;

            float width = 0;
            float height = 0;

            int indexStart = Math.Min(this.SelectBox.StartIndex, this.SelectBox.EndIndex);
            int indexEnd = Math.Max(this.SelectBox.StartIndex, this.SelectBox.EndIndex);

            x = GetXPosition(GetIndexStartTick(indexStart));
            width = GetXPosition(GetIndexStartTick(indexEnd)) - x;

            int posStart = Math.Min(this.SelectBox.StartPoint.Y, this.SelectBox.EndPoint.Y);
            int posEnd = Math.Max(this.SelectBox.StartPoint.Y, this.SelectBox.EndPoint.Y);

            y = (float)Math.Floor((float)(posStart / 21f)) * 21;
            height = (float)Math.Ceiling(((float)posEnd / 21)) * 21 - y;

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(30, this.SelectBoxColor)))
            using (Pen pen = new Pen(this.SelectBoxLineColor))
            {
                g.FillRectangle(brush, x, y, width, height);
                g.DrawRectangle(pen, x, y, width, height);
                this.SelectBox.Rect = new RectangleF(x, y, width, height);

                // When the box has width, a line from its right edge up to y 0 and a small
                // downward triangle with its tip at y 0 mark the right boundary; the triangle is
                // outlined first and then filled one pixel inset.
                if (width != 0)
                {
                    g.DrawLine(pen, x + width, 0, x + width, y);

                    using (Pen pen2 = new Pen(this.SelectBoxPolygonLineColor))
                    using (SolidBrush brush2 = new SolidBrush(SelectBoxPolygonFillColor))
                    {
                        System.Drawing.PointF[] points = new System.Drawing.PointF[3];
                        points[0] = new System.Drawing.PointF(x + width - 5, -10);
                        points[1] = new System.Drawing.PointF(x + width + 5, -10);
                        points[2] = new System.Drawing.PointF(x + width, 0);
                        g.DrawPolygon(pen2, points);

                        points[0] = new System.Drawing.PointF(x + width - 4, -9);
                        points[1] = new System.Drawing.PointF(x + width + 4, -9);
                        points[2] = new System.Drawing.PointF(x + width, -1);
                        g.FillPolygon(brush2, points);
                    }
                }
            }
        }

        /// <summary>
        /// Converts 100-nanosecond ticks to seconds; 25,000,000 ticks give 2.5.
        /// </summary>
        public float GetCoreTime(long tick)
        {
            return tick / (1000f * 1000f * 10f);
        }

        /// <summary>
        /// Returns a new list of the items in the given group, in list order; it is empty, not
        /// null, when none match.
        /// </summary>
        public List<LaneItem> GetLaneItemsWithGroupSeq(int groupSeq)
        {
            List<LaneItem> laneItems = new List<LaneItem>();
            foreach (LaneItem laneItem in allLaneItemList)
            {
                if (laneItem.AnimationGroupItem.GroupSeq == groupSeq)
                {
                    laneItems.Add(laneItem);
                }
            }

            return laneItems;
        }

        /// <summary>
        /// Returns null without changes when actionBase already has a lane item (reference
        /// comparison) or the factory returns null. Otherwise the item is appended, and its group's
        /// tracks, the lane count and the animation duration are recomputed before the group list
        /// is redrawn.
        /// </summary>
        public LaneItem AddLaneItem(AnimationActionBase actionBase, AnimationGroupItem groupItem)
        {
            foreach (LaneItem item in allLaneItemList)
            {
                if (actionBase == item.ActionBase)
                {
                    return null;
                }
            }

            LaneItem laneItem = LaneItemFactory.CreateLaneItem(actionBase, groupItem);
            if (laneItem == null)
            {
                return null;
            }

            allLaneItemList.Add(laneItem);
            UpdateAllAboutTrack(laneItem.AnimationGroupItem.GroupSeq);

            return laneItem;
        }

        /// <summary>
        /// Looks up the group item for aniGroup first; returns null when the control has none for
        /// it.
        /// </summary>
        public LaneItem AddLaneItem(AnimationActionBase actionBase, AnimationGroup aniGroup)
        {
            AnimationGroupItem groupItem = TimelineControl.Active.GetAnimationGroupItemWithAnimationGroup(aniGroup);
            if (groupItem == null)
            {
                return null;
            }

            return AddLaneItem(actionBase, groupItem);
        }

        /// <summary>
        /// Returns right after Remove, so the list is not enumerated again after it changes, which
        /// would throw; an item that is not in the list leaves everything unchanged.
        /// </summary>
        public void DeleteLaneItem(LaneItem laneItem)
        {
            foreach (LaneItem item in allLaneItemList)
            {
                if (laneItem == item)
                {
                    allLaneItemList.Remove(laneItem);
                    UpdateAllAboutTrack(laneItem.AnimationGroupItem.GroupSeq);
                    return;
                }
            }
        }
        /// <summary>
        /// Order matters: tracks are assigned first, the group's track count is read from those
        /// tracks, the lane count from all group counts, then the duration is grown if needed and
        /// the group list redrawn to the new heights.
        /// </summary>
        public void UpdateAllAboutTrack(int groupSeq)
        {
            UpdateLaneItemsTrackWithGroupSeq(groupSeq);
            UpdateTrackCountWithGroupSeq(groupSeq);
            CalcLaneCount();
            SetAnimationDuration();
            TimelineControl.Active.RedrawGroupListWithoutRefreshDataSource();
        }

        /// <summary>
        /// Sums track counts for groups 0 to GroupCount - 1, counting 1 for a group with no entry;
        /// GroupCount 3 with counts {0: 2, 2: 3} gives 2 + 1 + 3 = 6 lanes.
        /// </summary>
        private void CalcLaneCount()
        {
            int totalTrackCount = 0;
            for (int groupSeq = 0; groupSeq < GroupCount; groupSeq++)
            {
                int trackCount;
                if (trackCountForGroupSeq.TryGetValue(groupSeq, out trackCount))
                {
                    totalTrackCount += trackCount;
                } 
                else
                {
                    totalTrackCount += 1;
                }
            }

            LaneCount = totalTrackCount;
        }

        /// <summary>
        /// Gives each item in the group the first track, counting up from 0, at which IsIntersect
        /// reports no conflict with any other item of the group. Items are handled from the latest
        /// start tick to the earliest, ties by descending action type. Items not yet handled still
        /// carry their previous tracks during the comparisons, so the result depends on this order.
        /// </summary>
        public void UpdateLaneItemsTrackWithGroupSeq(int groupSeq)
        {
            List<LaneItem> laneItems = GetLaneItemsWithGroupSeq(groupSeq);
            if (laneItems == null || laneItems.Count == 0)
            {
                return;
            }

            // 1. 실행 시간 역순으로 정렬
            laneItems.Sort(new Comparison<LaneItem>(
                (a, b) =>
                {
                    if (a.StartTick != b.StartTick)
                    {
                        return b.StartTick.CompareTo(a.StartTick);
                    }
                    else
                    {
                        return b.ActionBase.Type.CompareTo(a.ActionBase.Type);
                    }
                }
            ));

            foreach (LaneItem item in laneItems)
            {
                item.Track = 0;
                // 2. 겹치지 않을 때까지 Track + 1
                bool isIntersect = false;
                // The scan restarts after each bump, because the new track can conflict with an
                // item that was already checked.
                do
                {
                    isIntersect = false;
                    foreach (LaneItem item2 in laneItems)
                    {
                        if (item != item2)
                        {
                            if (item.IsIntersect(item2))
                            {
                                item.Track += 1;
                                isIntersect = true;
                                break;
                            }
                        }
                    }
                } while (isIntersect);
            }
        }

        /// <summary>
        /// Sets the group's count to its highest Track plus one, or 1 when it has no items; tracks
        /// 0, 2 and 1 give 3.
        /// </summary>
        public void UpdateTrackCountWithGroupSeq(int groupSeq)
        {
            trackCountForGroupSeq[groupSeq] = 1;
            foreach (LaneItem item in allLaneItemList)
            {
                if (item.AnimationGroupItem.GroupSeq == groupSeq)
                {
                    trackCountForGroupSeq[groupSeq] = Math.Max(trackCountForGroupSeq[groupSeq], item.Track + 1);
                }
            }
        }

        /// <summary>
        /// Strict bounds against the box as last drawn, so a point on an edge is outside.
        /// </summary>
        public bool ContainsMousePosInSelectBox(Point pos)
        {
            if (SelectBox == null)
            {
                return false;
            }

            if (SelectBox.Rect.Left < pos.X)
            {
                if (SelectBox.Rect.Right > pos.X)
                {
                    if (SelectBox.Rect.Top < pos.Y)
                    {
                        if (SelectBox.Rect.Bottom > pos.Y)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when at least one visible item lies fully inside the box.
        /// </summary>
        public bool ContainsAnyLaneItemInSelectBox()
        {
            if (SelectBox == null)
            {
                return false;
            }


            foreach (LaneItem laneItem in allLaneItemList)
            {
                if (ContainsLaneItemInSelectBox(laneItem, true))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses rects from the last render, and invisible items never match. Full containment
        /// compares edges inclusively; partial mode needs an overlap with positive area, so boxes
        /// that only touch along an edge do not count.
        /// </summary>
        public bool ContainsLaneItemInSelectBox(LaneItem laneItem, bool isFullContain = true)
        {
            if (SelectBox == null)
            {
                return false;
            }

            if (!laneItem.IsVisible)
            {
                return false;
            }

            if (isFullContain)
            {
                // 액션 전체가 포함되어 있는지
                if (SelectBox.Rect.Left <= laneItem.Rect.Left)
                {
                    if (SelectBox.Rect.Right >= laneItem.Rect.Right)
                    {
                        if (SelectBox.Rect.Top <= laneItem.Rect.Top)
                        {
                            if (SelectBox.Rect.Bottom >= laneItem.Rect.Bottom)
                            {
                                return true;
                            }
                        }
                    }
                }
            } 
            else
            {
                // 액션 일부 분만이라도 포함되어 있는지
                float leftMax = Math.Max(SelectBox.Rect.Left, laneItem.Rect.Left);
                float rightMin = Math.Min(SelectBox.Rect.Right, laneItem.Rect.Right);
                float topMax = Math.Max(SelectBox.Rect.Top, laneItem.Rect.Top);
                float bottomMin = Math.Min(SelectBox.Rect.Bottom, laneItem.Rect.Bottom);
                if (leftMax < rightMin && topMax < bottomMin)
                {
                    return true;
                }
            }

            return false;

        }

        public bool ContainsLaneItemWherePosIsOnLeftOrRightEdge(Point pos)
        {
            bool isLeftEdge, isRightEdge;
            return GetLaneItemWherePosIsOnLeftOrRightEdge(pos, out isLeftEdge, out isRightEdge) != null;
        }

        /// <summary>
        /// Finds the first item, in list order, with pos inside the band at its left or right end,
        /// for resizing. Items narrower than 15 pixels and actions without a duration are skipped.
        /// The band is a third of the width, at most 10 pixels: 8 for a 24-pixel item, 10 for a
        /// 60-pixel item.
        /// </summary>
        public LaneItem GetLaneItemWherePosIsOnLeftOrRightEdge(Point pos, out bool isLeftEdge, out bool isRightEdge)
        {
            isLeftEdge = false;
            isRightEdge = false;

            foreach (LaneItem laneItem in allLaneItemList)
            {
                // 액션 폭이 충분히 넓지 않으면 판단 스킵
                if (laneItem.Rect.Width < 15)
                {
                    continue;
                }

                // 액션이 duration이 있지 않으면 판단 스킵
                if (!(laneItem.ActionBase is AnimationDurationActionBase))
                {
                    continue;
                }

                float margin = Math.Min(laneItem.Rect.Width / 3, 10);

                isLeftEdge = (laneItem.Rect.Left < pos.X && pos.X < laneItem.Rect.Left + margin);
                isRightEdge = (laneItem.Rect.Right - margin < pos.X && pos.X < laneItem.Rect.Right);                

                if ((isLeftEdge || isRightEdge))
                {
                    if (pos.Y > laneItem.Rect.Top)
                    {
                        if (pos.Y < laneItem.Rect.Bottom)
                        {
                            return laneItem;
                        }
                    }
                }
            }

            return null;
        }

        public bool ContainsLaneItemWithPos(Point pos)
        {
            return GetLaneItemWithPos( pos, false) != null;
        }

        /// <summary>
        /// Only visible items with a rect from the last render take part; the flag decides whether
        /// the earliest or the latest added item wins where rects overlap.
        /// </summary>
        public LaneItem GetLaneItemWithPos(Point pos, bool isReverseOrder = false)
        {
            if (!isReverseOrder)
            {
                // 먼저 생성된 객체가 우선순위
                foreach (LaneItem laneItem in allLaneItemList)
                {
                    if (!laneItem.IsVisible)
                    {
                        continue;
                    }

                    if( GetLaneItemWithPos_Inner(laneItem, pos))
                    {
                        return laneItem;
                    }
                }
            } else
            {
                // 나중에 생성된 객체가 우선순위
                for (int i = allLaneItemList.Count - 1; i >= 0; i--)
                {
                    LaneItem laneItem = allLaneItemList[i];

                    if (!laneItem.IsVisible)
                    {
                        continue;
                    }

                    if (GetLaneItemWithPos_Inner(laneItem, pos))
                    {
                        return laneItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Strict comparisons, so a point exactly on an item's edge does not hit it.
        /// </summary>
        private bool GetLaneItemWithPos_Inner(LaneItem laneItem, Point pos)
        {
            if (pos.X > laneItem.Rect.Left)
            {
                if (pos.X < laneItem.Rect.Right)
                {
                    if (pos.Y > laneItem.Rect.Top)
                    {
                        if (pos.Y < laneItem.Rect.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Pauses the active animation and asks for confirmation; only Yes continues. With an item,
        /// its action is deleted from its group; with null, every item fully inside the select box
        /// is deleted. The box is then cleared and AnimationControl is told which lane items went;
        /// this method does not remove them from allLaneItemList.
        /// </summary>
        public void DeleteAction(LaneItem laneItem)
        {
            TimelineControl.Active.Core.AnimationManager.ActiveAnimation.Pause();

            if (MessageBox.Show(LanguageManager.GetString("T01712", "액션을 삭제하시겠습니까?"), LanguageManager.GetString("T0002", "확인"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            List<LaneItem> deleteLaneItems = new List<LaneItem>();

            if (laneItem != null)
            {
                var group = laneItem.AnimationGroupItem.AnimationGroup;
                if (group == null)
                {
                    return;
                }

                group.DeleteAction(laneItem.ActionBase);
                deleteLaneItems.Add(laneItem);
            }
            else
            {
                foreach (var item in allLaneItemList)
                {
                    if (ContainsLaneItemInSelectBox(item))
                    {
                        item.AnimationGroupItem.AnimationGroup.DeleteAction(item.ActionBase);
                        deleteLaneItems.Add(item);
                    }
                }
            }
            UnsetSelectBox();

            AnimationControl.Active.OnAnimationActionDeleted(deleteLaneItems, false);
        }

       

        public void SetSelectBox(Point posStart, Point posEnd)
        {
            // Y is clamped to the lane area 0..AllLaneHeight, so a drag that leaves the canvas
            // still selects whole lanes.
            posStart.Y = MathUtil.Clamp(posStart.Y, 0, AllLaneHeight);
            posEnd.Y = MathUtil.Clamp(posEnd.Y, 0, AllLaneHeight);

            try
            {
                if (SelectBox == null)
                {
                    SelectBox = new Frame();
                }

                SelectBox.StartPoint = posStart;
                SelectBox.EndPoint = posEnd;
                SelectBox.StartIndex = GetIndex(posStart.X);
                SelectBox.EndIndex = GetIndex(posEnd.X);

                // When both ends fall in the same index, the end moves one index right so the box
                // covers at least one index.
                if( SelectBox.StartIndex == SelectBox.EndIndex )
                {
                    SelectBox.EndIndex += 1;
                }

                // The times come from the raw x positions and are not snapped to index boundaries;
                // any exception is swallowed and leaves the fields set so far in place.
                long startTicks = Convert.ToInt64(timeScaler.ViewStartTime.Ticks + SelectBox.StartPoint.X / timeScaler.Scale);
                long endTicks = Convert.ToInt64(timeScaler.ViewStartTime.Ticks + SelectBox.EndPoint.X / timeScaler.Scale);

                SelectBox.StartTime = new DateTime(startTicks);
                SelectBox.EndTime = new DateTime(endTicks);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Clears the selection and repaints both canvases.
        /// </summary>
        public void UnsetSelectBox()
        {
            this.SelectBox = null;
            TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        public void ReversSelectBox()
        {
        }        

        /// <summary>
        /// Cuts the index span of the select box out of every item the box overlaps vertically;
        /// nothing happens unless some group is selected. Vertical overlap uses each item's last
        /// drawn rect, horizontal placement uses indexes, and only the first matching case applies
        /// to an item. The amount removed is boxEndIndex - boxStartIndex.
        /// </summary>
        public void DeleteSelectTime()
        {
            if (this.SelectBox == null)
            {
                return;
            }

            List<AnimationGroup> selectedAnimGroups = TimelineControl.Active.SelectedAnimationGroupList;
            if (selectedAnimGroups == null || selectedAnimGroups.Count <= 0)
            {
                return;
            }
            TimelineControl.Active.Core.AnimationManager.ActiveAnimation.Pause();

            RectangleF boxRect = this.SelectBox.Rect;
            int boxStartIndex = -1;
            int boxEndIndex = -1;
            SelectBox.GetIndex(ref boxStartIndex, ref boxEndIndex);
            int deletedIndexCount = boxEndIndex - boxStartIndex;

            List<LaneItem> deletedLaneItemList = new List<LaneItem>();

            foreach (LaneItem item in allLaneItemList)
            {
                if (item.Rect.Bottom <= boxRect.Top)
                {
                    // 윗쪽에 있는 경우 스킵   
                } else if ( boxRect.Bottom <= item.Rect.Top)
                {
                    // 밑쪽에 있는 경우 스킵
                }
                // 오른쪽에 있는 경우 밀어주기
                else if (boxEndIndex <= item.StartIndex)
                {
                    // Items starting at or after the box end move left by the removed count; with
                    // box 10 to 15, an item at 20 moves to 15.
                    item.StartIndex -= deletedIndexCount;
                }
                // 오른쪽 경계에 걸쳐 있는 경우 시작 시간과 duration 조정
                else if ((boxStartIndex <= item.StartIndex) && (item.StartIndex < boxEndIndex) && (boxEndIndex < item.EndIndex))
                {
                    // An item starting inside the box and ending after it loses the part inside
                    // and restarts at the box start; item 12 with box 10 to 15 loses 3 indexes of
                    // duration and starts at 10.
                    int subCount = boxEndIndex - item.StartIndex;
                    item.Duration = TimeSpan.FromTicks(item.Duration.Ticks - subCount * GetIndexTick());
                    item.StartIndex = boxStartIndex;
                }
                // 범위 안에 포함된 경우 삭제
                else if ((boxStartIndex <= item.StartIndex) && (item.EndIndex <= boxEndIndex)) {
                    // Items lying entirely within the box are deleted from their group and
                    // reported as deleted.
                    item.AnimationGroupItem.AnimationGroup.DeleteAction(item.ActionBase);
                    deletedLaneItemList.Add(item);
                }
                // 왼쪽으로 걸쳐 있는 경우 과거 시간 조정
                else if ((item.StartIndex < boxStartIndex) && (boxStartIndex < item.EndIndex) && (item.EndIndex <= boxEndIndex))
                {
                    // An item starting before the box and ending inside it loses its tail; item 8
                    // to 12 with box 10 to 15 loses 2 indexes of duration.
                    int subCount = item.EndIndex - boxStartIndex;
                    item.Duration = TimeSpan.FromTicks(item.Duration.Ticks - subCount * GetIndexTick());
                }
                // 전후로 걸쳐 있는 경우 시작, 종료시간 조정
                else if (item.StartIndex < boxStartIndex && boxEndIndex < item.EndIndex)
                {
                    // An item spanning the whole box loses the full removed count; with box 10 to
                    // 15, item 5 to 20 loses 5 indexes of duration.
                    item.Duration = TimeSpan.FromTicks(item.Duration.Ticks - deletedIndexCount * GetIndexTick());
                }
            }

            // The box is cleared and AnimationControl receives the deleted items; allLaneItemList
            // is not changed here.
            UnsetSelectBox();

            AnimationControl.Active.OnDeletedSelectedTimeOnTimeline(deletedLaneItemList);
        }

        /// <summary>
        /// Marks the given item selected, makes a drag copy anchored at initialPos and notifies
        /// AnimationControl. Items before it in the list get their flag cleared; the loop returns
        /// at the match, so items after it keep their previous flag.
        /// </summary>
        public void SetSingleSelectLaneItem(LaneItem selectedLaneItem, Point initialPos)
        {

            foreach (LaneItem item in allLaneItemList)
            {
                if (item == selectedLaneItem)
                {
                    item.IsSelectedOnLane = true;
                    LaneItemForSelect laneItem = LaneItemFactory.CreateLaneItemForSelect(item, initialPos);
                    this.SingleSelectLaneItem = laneItem;
                    AnimationControl.Active.OnLaneItemsSelected(new List<LaneItem>() { item });
                    return;
                }
                else
                {
                    item.IsSelectedOnLane = false;
                }
            }
        }

        /// <summary>
        /// Needs a non-null SelectBox. Replaces the list of drag copies, clears IsSelectedOnCore on
        /// every item, and selects exactly those items fully inside the box, anchoring each copy at
        /// initialPos.
        /// </summary>
        public void SetMultiSelectLaneItemInSelectBox(Point initialPos)
        {
            SelectBox.InitialPos = initialPos;
            listMultiSelectLaneItem = new List<LaneItemForSelect>();

            foreach (LaneItem item in allLaneItemList)
            {
                item.IsSelectedOnCore = false;

                if (this.ContainsLaneItemInSelectBox(item))
                {
                    item.IsSelectedOnLane = true;
                    LaneItemForSelect laneItem = LaneItemFactory.CreateLaneItemForSelect(item, initialPos);
                    listMultiSelectLaneItem.Add(laneItem);
                }
                else
                {
                    item.IsSelectedOnLane = false;
                }
            }
        }

        /// <summary>
        /// The select box turns pos into one index delta, and every copy is shifted by that same
        /// delta, so the selection moves as a block.
        /// </summary>
        public void MoveMultiSelectLaneItem(Point pos)
        {
            if (SelectBox == null)
            {
                return;
            }

            int deltaIndex = SelectBox.UpdateIndexAndTimeWithPos(pos);

            foreach (LaneItemForSelect laneItem in listMultiSelectLaneItem)
            {
                laneItem.UpdateStartIndexWithDeltaIndex(deltaIndex);
            }
        }

        /// <summary>
        /// Moves the single drag copy to follow pos; does nothing when no item is selected.
        /// </summary>
        public void MoveSingleSelectLaneItem(Point pos)
        {
            SingleSelectLaneItem?.UpdateStartIndexWithPos(pos);
        }

        /// <summary>
        /// Resizes the single drag copy from the left or the right end, as isLeftEdge says.
        /// </summary>
        public void AdjustDurationForSingleSelectLaneItem(Point pos, bool isLeftEdge)
        {
            SingleSelectLaneItem?.AdjustDuration(pos, isLeftEdge);
        }

        /// <summary>
        /// Clears the selected flag on every item, including items selected through the select box,
        /// drops the drag copy and notifies AnimationControl.
        /// </summary>
        public void UnsetSingleSelectLaneItem()
        {
            foreach (LaneItem item in allLaneItemList)
            {
                item.IsSelectedOnLane = false;
            }

            this.SingleSelectLaneItem = null;
            AnimationControl.Active.OnLaneItemUnselected();
        }

        /// <summary>
        /// SingleSelectItem 시작 시간 설정
        /// </summary>
        public void UpdateOriginStartIndexForSingleSelectLaneItem()
        {
            // Commits the dragged item's new start. If UpdateOriginStartIndex reports no change,
            // nothing more happens; otherwise the group's tracks are recomputed, the action panel
            // refreshed and, through the control's render instance, the current index moved to the
            // item's new start.
            TimelineRender render = TimelineControl.Active.render;

            if (this.SingleSelectLaneItem == null)
            {
                return;
            }

            if( ! SingleSelectLaneItem.UpdateOriginStartIndex())
            {
                return;
            }

            this.UpdateAllAboutTrack(this.SingleSelectLaneItem.Origin.AnimationGroupItem.GroupSeq);
            AnimationControl.Active.RefreshInUseActionPanel();
            render.SetCurrentIndex(this.SingleSelectLaneItem.Origin.StartIndex);
        }

        /// <summary>
        /// Commits every drag copy and recomputes its group's tracks, once per copy, so a group
        /// holding several copies is recomputed several times. The action panel refresh and the
        /// current index move happen only when exactly one item was moved.
        /// </summary>
        public void UpdateOriginStartIndexForMultiSelectLaneItem()
        {
            if (this.listMultiSelectLaneItem.Count == 0)
            {
                return;
            }

            foreach (LaneItemForSelect laneItem in this.listMultiSelectLaneItem)
            {
                laneItem.UpdateOriginStartIndex();
                this.UpdateAllAboutTrack(laneItem.Origin.AnimationGroupItem.GroupSeq);
            }

            if (this.listMultiSelectLaneItem.Count == 1)
            {
                AnimationControl.Active.RefreshInUseActionPanel();
                TimelineRender render = TimelineControl.Active.render;
                render.SetCurrentIndex(this.listMultiSelectLaneItem[0].Origin.StartIndex);
            }
        }

        /// <summary>
        /// SingleSelectItem 시작, 종료 시간 설정
        /// </summary>
        public void UpdateOriginStartIndexAndDurationForSingleSelectLaneItem()
        {
            // Commits both the new start and the new duration of a resized item; the follow-up
            // steps match UpdateOriginStartIndexForSingleSelectLaneItem.
            TimelineRender render = TimelineControl.Active.render;

            if (this.SingleSelectLaneItem == null)
            {
                return;
            }

            if (!SingleSelectLaneItem.UpdateOriginStartIndexAndDuration())
            {
                return;
            }

            this.UpdateAllAboutTrack(this.SingleSelectLaneItem.Origin.AnimationGroupItem.GroupSeq);
            AnimationControl.Active.RefreshInUseActionPanel();
            render.SetCurrentIndex(this.SingleSelectLaneItem.Origin.StartIndex);
        }

        public void EditTranslationItem(int nIndex)
        {

        }

        public void EditRotationItem(int nIndex)
        {
        }

        public void EditShowItem(int nIndex)
        {
        }

        public void EditColorItem(int nIndex)
        {
        }

        /// <summary>
        /// Sets the select box to span every lane item, from the earliest start tick to the latest
        /// end tick at full lane height; a negative minTick means there are no items and nothing
        /// changes. GetTickIndex truncates, so the end index is the index containing maxTick.
        /// Exceptions are swallowed.
        /// </summary>
        public void SelectAllAction()
        {
            try
            {
                long minTick, maxTick;
                GetMinMaxTickFromAllLaneItem(out minTick, out maxTick);
                if( minTick < 0)
                {
                    return;
                }

                if( SelectBox == null)
                {
                    SelectBox = new Frame();
                }

                SelectBox.StartPoint = new Point(Convert.ToInt32(GetXPosition(minTick)), 0);
                SelectBox.EndPoint = new Point(Convert.ToInt32(GetXPosition(maxTick)), AllLaneHeight);
                SelectBox.StartIndex = GetTickIndex(minTick);
                SelectBox.EndIndex = GetTickIndex(maxTick);
                SelectBox.StartTime = new DateTime(minTick);
                SelectBox.EndTime = new DateTime(maxTick);

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Clears the single selection, with its flags and notification, and then the multi-drag
        /// copies.
        /// </summary>
        public void UnsetSingleAndMultiSelectLaneItem()
        {
            UnsetSingleSelectLaneItem();
            listMultiSelectLaneItem.Clear();
        }

        /// <summary>
        /// Draws the ruler. Scale is recomputed from the canvas width first, and the lane canvas
        /// uses whatever Scale is current when it renders, so the two canvases agree only after
        /// this method has run.
        /// </summary>
        public void RenderTimeScaler(Graphics timeScalerCanvasGraphics, int timeScalerCanvasViewWidth, int timeScalerCanvasViewHeight)
        {
            TimeScalerCanvasViewWidth = timeScalerCanvasViewWidth;
            TimeScalerCanvasViewHeight = timeScalerCanvasViewHeight;

            timeScaler.SetScale(TimeScalerCanvasViewWidth);

            DateTime originTime;

            Graphics g = timeScalerCanvasGraphics;

            using (SolidBrush brush = new SolidBrush(TimeScalerBackgroundColor))
            using (Pen pen = new Pen(TimeScalerBackgroundLineColor))
            {
                g.FillRectangle(brush, 0, 0, TimeScalerCanvasViewWidth, TimeScalerCanvasViewHeight);

                g.DrawRectangle(pen, 0, 0, TimeScalerCanvasViewWidth - 1, TimeScalerCanvasViewHeight - 1);
            }

            {
                // The view is shaded up to the animation's Duration: from the view start to the
                // end position when the end is inside the view, across the whole width when it
                // lies past the view end, and not at all when it lies before the view start or
                // Duration is 0.
                var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
                if (anim != null)
                {
                    long keyTime = anim.Duration.Ticks;
                    if (keyTime > 0)
                    {
                        if (keyTime >= this.timeScaler.ViewStartTime.Ticks)
                        {
                            if (keyTime < this.timeScaler.ViewEndTime.Ticks)
                            {
                                using (var brush = new SolidBrush(TimeScalerKeyRangeBackgroundColor))
                                {

                                    float startX = GetXPosition(this.timeScaler.ViewStartTime.Ticks);
                                    float endX = GetXPosition(keyTime);

                                    g.FillRectangle(brush, startX, 1, (endX - startX), TimeScalerCanvasViewHeight - 2);
                                }
                            }
                            else if (this.timeScaler.ViewEndTime.Ticks < keyTime)
                            {
                                using (var brush = new SolidBrush(TimeScalerKeyRangeBackgroundColor))
                                {
                                    g.FillRectangle(brush, 1, 1, TimeScalerCanvasViewWidth, TimeScalerCanvasViewHeight - 2);
                                }
                            }
                        }
                    }
                }

                using (Pen pen = new Pen(TimeScalerTextColor))
                {
                    using (System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 8f, System.Drawing.FontStyle.Regular))
                    {
                        {
                            float xPos = 0;
                            float yPos = 15;

                            originTime = this.timeScaler.ViewStartTime;
                            originTime = this.timeScaler.GetReviseDateTime(originTime);

                            {
                                // Minor ticks every GetDefaultWidth pixels, from y 21 down, are
                                // drawn unless ratio view is on at a Scale of 0.00000037 or less;
                                // only ticks at x >= 0 are drawn.
                                if (timeScaler.ViewRatio == false || timeScaler.Scale > 0.00000037)
                                {
                                    xPos = GetXPosition(originTime.Ticks);
                                    while (xPos < TimeScalerCanvasViewWidth)
                                    {
                                        {
                                            if (xPos >= 0)
                                            {
                                                g.DrawLine(pen,
                                                    new PointF(xPos, yPos + 6),
                                                    new PointF(xPos, TimeScalerCanvasViewHeight - 1));
                                            }
                                        }

                                        xPos += this.timeScaler.GetDefaultWidth();
                                    }
                                }
                            }

                            xPos = 0;
                            List<DateTime> timeList = this.timeScaler.GetStringList();

                            // Spacing between the first two label times; in ratio mode each label
                            // is centered in the interval after its line, and with one label the
                            // text starts 3 pixels right of the line.
                            float amountOfTranslation = 0;
                            if (timeList.Count > 1)
                            {
                                amountOfTranslation = GetXPosition(timeList[1].Ticks) - GetXPosition(timeList[0].Ticks);
                            }

                            for (int i = 0; i < timeList.Count; i++)
                            {
                                xPos = GetXPosition(timeList[i].Ticks);
                                // Ratio view below the threshold: full-height lines with labels
                                // centered near the top; otherwise lines start at y 15 and each
                                // label sits left-aligned 3 pixels right of its line.
                                if (timeScaler.ViewRatio == true && timeScaler.Scale < 0.00000037)
                                {
                                    g.DrawLine(pen, new PointF(xPos, 0), new PointF(xPos, TimeScalerCanvasViewHeight - 1));

                                    SizeF textSize = new SizeF();
                                    {
                                        string strText = timeScaler.GetTimeString(timeList[i]);
                                        textSize = g.MeasureString(strText, font);
                                        float startXPos = 0;

                                        if (amountOfTranslation != 0)
                                        {
                                            startXPos = xPos + amountOfTranslation / 2f - textSize.Width / 2f;
                                        }
                                        else
                                        {
                                            startXPos = xPos + 3;
                                        }

                                        g.DrawString(strText, font, Brushes.Black, startXPos, yPos - 9);
                                    }
                                }
                                else
                                {
                                    g.DrawLine(pen,
                                                           new PointF(xPos, yPos),
                                                           new PointF(xPos, TimeScalerCanvasViewHeight - 1));
                                    {
                                        string strText = timeScaler.GetTimeString(timeList[i]);
                                        SizeF textSize = g.MeasureString(strText, font);
                                        float startXPos = xPos + 3;

                                        g.DrawString(strText, font, Brushes.Black, startXPos, yPos - 14);
                                    }
                                }
                            }
                        }
                    }
                }

                // The index column and drag bars go over the ruler, then the control's time code
                // display is updated from the current index.
                this.RenderIndexOnTimeScaler(g);
                this.RenderStartEndIndicatorForSingleMovingOnTimeScalerCanvas(g);

                TimelineControl.Active.SetTimeCodeToControlByCurrentIndex();
            }
        }

        /// <summary>
        /// Shades the current index column, at least 5 pixels wide, only when the control is
        /// enabled and the index start tick is within the view window, both ends included.
        /// </summary>
        public void RenderIndexOnTimeScaler(Graphics timeScalerCanvasGraphics)
        {
            if (!TimelineControl.Active.Enabled)
            {
                return;
            }

            long currentIndexChangedForItem = this.GetCurrentStartTick();

            if (currentIndexChangedForItem < timeScaler.ViewStartTime.Ticks || currentIndexChangedForItem > timeScaler.ViewEndTime.Ticks)
            {
                return;
            }

            Graphics g = timeScalerCanvasGraphics;
            float x = GetXPosition(currentIndexChangedForItem);
            float width = GetIndexWidth();
            if (width < 5)
            {
                width = 5;
            }

            using (var brush = new SolidBrush(Color.FromArgb(80, IndexColor)))
            {
                g.FillRectangle(brush, x, 0, width, TimeScalerCanvasViewHeight);
            }
        }

        /// <summary>
        /// Same column as on the ruler, drawn over the lane area to AllLaneHeight.
        /// </summary>
        public void RenderIndexOnTimeline(Graphics g)
        {
            if (!TimelineControl.Active.Enabled)
            {
                return;
            }


            long currentIndexChangedForItem = GetCurrentStartTick();
            if (currentIndexChangedForItem < timeScaler.ViewStartTime.Ticks || currentIndexChangedForItem > timeScaler.ViewEndTime.Ticks)
            {
                return;
            }

            float x = GetXPosition(currentIndexChangedForItem);
            float width = GetIndexWidth();
            if (width < 5)
            {
                width = 5;
            }

            using (var brush = new SolidBrush(Color.FromArgb(80, IndexColor)))
            {
                g.FillRectangle(brush, x, 0, width, AllLaneHeight);
            }
        }

        /// <summary>
        /// Both values stay -1 for an empty list; otherwise they are the smallest StartTick and the
        /// largest EndTick over all items.
        /// </summary>
        public void GetMinMaxTickFromAllLaneItem(out long minTick, out long maxTick)
        {
            minTick = -1;
            maxTick = -1;

            foreach (LaneItem item in this.allLaneItemList)
            {
                if (minTick < 0)
                {
                    minTick = item.StartTick;
                    maxTick = item.EndTick;
                }
                else
                {
                    minTick = Math.Min(minTick, item.StartTick);
                    maxTick = Math.Max(maxTick, item.EndTick);                    
                }
            }
        }

        /// <summary>
        /// 모든 대상의 MinMaxTick 얻기
        /// </summary>
        public void GetMinMaxTickFromAnimation(out long minTick, out long maxTick)
        {
            // Both stay -1 when there is no active animation or no valid action;
            // SetAnimationDuration clamps the maximum to 0.
            minTick = -1;
            maxTick = -1;

            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            foreach (var group in anim.Groups)
            {
                TraverseAnimationGroup(group, ref minTick, ref maxTick);
            }
        }

        /// <summary>
        /// Depth-first over a group's actions and then its subgroups. An invalid group is skipped
        /// along with all of its subgroups, and invalid actions are skipped. Duration actions span
        /// Timepoint to Timepoint + Duration, instant actions count as a point at Timepoint, and
        /// any other kind counts as tick 0.
        /// </summary>
        private void TraverseAnimationGroup(GalviTec.AnimationGroup group, ref long minTick, ref long maxTick)
        {
            if (!group.IsValid)
            {
                return;
            }

            // 그룹 내부 Action 순회
            foreach (var actionBase in group.Actions)
            {
                if (!actionBase.IsValid)
                {
                    continue;
                }

                TimeSpan timepoint = System.TimeSpan.FromTicks(0);
                TimeSpan duration = System.TimeSpan.FromTicks(0);

                var durationAction = actionBase as GalviTec.AnimationDurationActionBase;
                if (durationAction != null)
                {
                    timepoint = durationAction.Timepoint;
                    duration = durationAction.Duration;
                } 
                else
                {
                    var instantAction = actionBase as GalviTec.AnimationInstantActionBase;
                    if (instantAction != null)
                    {
                        timepoint = instantAction.Timepoint;
                    }
                }

                // 액션 시작, 종료 시간 계산
                long actionStart = timepoint.Ticks;
                long actionEnd = timepoint.Ticks + duration.Ticks;

                // MinMaxTick을 초기화하면서 구하기
                if (minTick < 0)
                {
                    minTick = actionStart;
                    maxTick = actionEnd;
                }
                else
                {
                    minTick = Math.Min(minTick, actionStart);
                    maxTick = Math.Max(maxTick, actionEnd);
                }
            }

            // 하위 그룹 재귀 순회
            foreach (var subGroup in group.Groups)
            {
                TraverseAnimationGroup(subGroup, ref minTick, ref maxTick);
            }
        }

        #region Get KeyIndex
        public void GetKeyIndex(ref int nStart, ref int nEnd)
        {
        }
        #endregion

        #region Key & Index
        /// <summary>
        /// Pixel x of a tick relative to the view start, (tick - ViewStartTime) * Scale; at Scale
        /// 0.0001 with view start 10,000,000, tick 15,000,000 lands at x 500. Ticks before the view
        /// give negative x.
        /// </summary>
        public float GetXPosition(long tick)
        {
            double fXPosition = (tick * this.timeScaler.Scale) - ((this.timeScaler.ViewStartTime.Ticks * this.timeScaler.Scale));

            return float.Parse(fXPosition.ToString());
        }

        /// <summary>
        /// Converts a pixel length to ticks without adding the view start, so it gives a span, not
        /// a position; 500 pixels at Scale 0.0001 are 5,000,000 ticks.
        /// </summary>
        public long GetTickFormXPos(float x)
        {
            return Convert.ToInt64(x / timeScaler.Scale);
        }

        /// <summary>
        /// Index under the mouse x kept in timeScaler, clamped to 0 or above.
        /// </summary>
        public int GetMouseIndex()
        {
            long currentTicks = Convert.ToInt64(this.timeScaler.ViewStartTime.Ticks + ((float)this.timeScaler.MouseClientXPos / this.timeScaler.Scale));

            int nIndex = GetTickIndex(currentTicks);

            if (nIndex < 0)
            {
                nIndex = 0;
            }

            return nIndex;
        }

        /// <summary>
        /// Index at a pixel x on the lane canvas; unlike GetMouseIndex it is not clamped.
        /// </summary>
        public int GetIndex(int x)
        {
            long currentTicks = Convert.ToInt64(this.timeScaler.ViewStartTime.Ticks + (float)x / this.timeScaler.Scale);
            return GetTickIndex(currentTicks);
        }

        /// <summary>
        /// Index containing a tick, by integer division that truncates toward zero; tick 0 returns
        /// 0 directly, and any exception, such as a zero index tick or a result beyond int range,
        /// also gives 0. With an index tick of 400,000, tick 1,000,000 is index 2.
        /// </summary>
        public int GetTickIndex(long tick)
        {
            try
            {
                if (tick == 0)
                {
                    return 0;
                }

                return Convert.ToInt32(tick / GetIndexTick());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Pixel width of one index at the current Scale.
        /// </summary>
        public float GetIndexWidth()
        {
            return (float)(GetIndexTick() * this.timeScaler.Scale);
        }

        public long GetIndexTick()
        {
            return timeScaler.IndexDefaultTick;
        }

        /// <summary>
        /// Ten million ticks make one second, divided by the index tick and truncated; an index
        /// tick of 400,000 gives 25 indexes per second.
        /// </summary>
        public int GetIndexForOneSecond()
        {
            return (int)((1000 * 1000 * 10) / this.GetIndexTick());
        }

        public long GetCurrentStartTick()
        {
            // Start tick of the current index, index times index tick.
            return timeScaler.CurrentIndex * GetIndexTick();
        }

        public long GetIndexStartTick(int nIndex)
        {
            return nIndex * GetIndexTick();
        }
        #endregion

        public void SetCurrentIndexByMouse()
        {
            // Moves to the index under the mouse without scrolling the view.
            SetCurrentIndex(GetMouseIndex(), false, false);
        }

        /// <summary>
        /// Stops the play timer and pauses before moving, so a running playback cannot overwrite
        /// the new index; without an active animation the index stays unchanged. The index is set
        /// before SetPlaybackTimeByCurrentIndex, which reads it, then the view may scroll and both
        /// canvases repaint. The index is not range-checked here.
        /// </summary>
        public void SetCurrentIndex(int index, bool isAdjustViewStartEndTime = false, bool isCenterAlign = false)
        {
            TimelineControl.Active.StopAnimationPlayTimer();

            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            anim.Pause();
            timeScaler.CurrentIndex = index;

            this.SetPlaybackTimeByCurrentIndex();

            if (isAdjustViewStartEndTime)
            {
                AdjustViewStartEndTimeToVisibleIndexWell(isCenterAlign);
            }

            TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
        }

        /// <summary>
        /// Scrolls the view, keeping its length, only when the current index start lies outside it.
        /// With centering, the accepted zone shrinks by five default ruler widths at each side
        /// (unless that margin is not smaller than the view) and the index lands mid-view;
        /// otherwise the index becomes the left edge. The start never drops below 0: a 31 s view
        /// with the index at 40 s, centered, becomes 24.5 s to 55.5 s.
        /// </summary>
        public void AdjustViewStartEndTimeToVisibleIndexWell(bool isCenterAlign)
        {
            long offSet = GetTickFormXPos(timeScaler.GetDefaultWidth()) * 5;

            if (isCenterAlign)
            {
                if (timeScaler.ViewEndTime.Ticks - offSet > timeScaler.ViewStartTime.Ticks)
                {
                }
                else
                {
                    offSet = 0;
                }
            }
            else
            {
                offSet = 0;
            }

            if (timeScaler.ViewEndTime.Ticks - offSet >= GetCurrentStartTick() &&   //인덱스가 마지막 시간보다 작거나 같으며
                GetCurrentStartTick() >= timeScaler.ViewStartTime.Ticks + offSet)       //인덱스가 첫 시간보다 크거나 같은 경우는 변경할 필요없다
            {
            }
            else
            {
                long viewRange = timeScaler.ViewEndTime.Ticks - timeScaler.ViewStartTime.Ticks;
                long gap = isCenterAlign == true ? (viewRange / 2) : 0;
                timeScaler.ViewStartTime = new DateTime(Math.Max(0, GetCurrentStartTick() - gap));
                timeScaler.ViewEndTime = new DateTime(timeScaler.ViewStartTime.Ticks + viewRange);
            }
        }

        /// <summary>
        /// Moves the index to match the animation's playback time, then scrolls the view without
        /// centering and repaints; unlike SetCurrentIndex it neither pauses nor stops the timer.
        /// </summary>
        public void SetCurrentIndexByPlaybackTime()
        {
            var anim = TimelineControl.Active.Core.AnimationManager.ActiveAnimation;
            if (anim == null)
            {
                return;
            }

            int currentIndex = GetTickIndex(anim.PlaybackTime.Ticks);

            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            timeScaler.CurrentIndex = currentIndex;

            AdjustViewStartEndTimeToVisibleIndexWell(false);
            TimelineControl.Active.RefreshTimeScaleCanvasAndTimelineCanvas();
        }
        /// <summary>
        /// Splits an index into hours, minutes, seconds and frames using IndexesPerSecond truncated
        /// to whole numbers; at 30 indexes per second, index 3725 gives 0 hours, 2 minutes (3600),
        /// 4 seconds (120) and 5 frames, shown as "0:02:04:05".
        /// </summary>
        public string GetTimeCodeByIndex(int index)
        {
            int hourTick = (int)(timeScaler.IndexesPerSecond * 3600);
            int minTick = (int)(timeScaler.IndexesPerSecond * 60);
            int secTick = (int)(timeScaler.IndexesPerSecond);

            int hour = index / hourTick;
            index %= hourTick;
            int min = index / minTick;
            index %= minTick;
            int sec = index / secTick;
            index %= secTick;
            int frame = index;

            return string.Format("{0}:{1:D2}:{2:D2}:{3:D2}", hour, min, sec, frame);
        }

        /// <summary>
        /// Accepts ":", ";" and "." alike as separators. Fields are reversed, so the last one is
        /// frames and shorter inputs fill from frames upward: "12" is 12 frames and "2.05" is 2
        /// seconds and 5 frames. More than four fields or a non-numeric field returns -1; empty
        /// fields count as 0 and spaces around numbers are trimmed. At 30 per second, "1:05:10"
        /// gives 10 + 150 + 1800 = 1960.
        /// </summary>
        public int GetIndexByUserEnteredTimeCode(string timeCode)
        {
            // '시', '분', '초', '프레임' 구분자를 각각 설정
            string[] separators = new string[] { ":", ";", "." };
            string[] fields = timeCode.Split(separators, StringSplitOptions.None);

            if (fields == null || fields.Length == 0 || fields.Length > 4)
            {
                return -1;
            }

            Array.Reverse(fields);

            int[] splitedTimeCode = new int[4];

            // 각각의 시간을 정수로 파싱하고 배열에 저장
            for (int i = 0; i < fields.Length; i++)
            {
                if (string.IsNullOrEmpty(fields[i]))
                {
                    splitedTimeCode[i] = 0;
                    continue;
                }

                int temp;

                if (int.TryParse(fields[i].Trim(), out temp))
                {
                    splitedTimeCode[i] = temp;
                }
                else
                {
                    return -1;
                }
            }

            // 시간 코드를 계산하여 해당 인덱스 반환
            int index = 0;
            for (int i = 0; i < fields.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        // 프레임
                        index += splitedTimeCode[i];
                        break;
                    case 1:
                        // 초
                        index += splitedTimeCode[i] * (int)(timeScaler.IndexesPerSecond);
                        break;
                    case 2:
                        // 분
                        index += splitedTimeCode[i] * (int)(timeScaler.IndexesPerSecond * 60L);
                        break;
                    case 3:
                        // 시간
                        index += splitedTimeCode[i] * (int)(timeScaler.IndexesPerSecond * 3600L);
                        break;
                    default:
                        return -1;
                }
            }

            return index;
        }

    }
}

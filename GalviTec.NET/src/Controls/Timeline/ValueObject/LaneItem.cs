/*
 * Defines the common base for items drawn on timeline lanes. Each item wraps an animation action
 * and its group. Subclasses map start, end and duration onto the action, while this class keeps
 * drawing state, works out which lane row the item occupies and tests whether two items overlap.
 */
using System;
using System.Drawing;


namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    abstract class LaneItem
    {
        public AnimationActionBase ActionBase { get; set; }

        public AnimationGroupItem AnimationGroupItem { get; set; }

        public abstract int StartIndex { get; set; }

        public abstract int EndIndex { get; set; }

        public abstract System.TimeSpan StartTimepoint { get; set; }

        public abstract System.TimeSpan EndTimepoint { get; set; }


        public abstract long StartTick { get; set; }

        public abstract long EndTick { get; set; }

        public abstract System.TimeSpan Duration { get; set; }

        /// <summary>
        /// Lane-side selection flag kept on the item itself, separate from IsSelectedOnCore, which
        /// the shown subclasses either route to their action or fix at false.
        /// </summary>
        public bool IsSelectedOnLane { get; set; } = false;
        public abstract bool IsSelectedOnCore { get; set; }

        public System.Drawing.Color Color => AnimationGroupItem.Color;

        public System.Drawing.RectangleF Rect { get; set; }

        public int Track { get; set; }

        public bool IsVisible { get; set; }

        public int LaneIndex
        {
            get
            {
                var totalTrackCount = 0;
                var render = TimelineControl.Active.render;

                // Sums the lanes of every group with a lower GroupSeq, counting a group missing
                // from trackCountForGroupSeq as one; with counts {0: 3} and no entry for 1, an
                // item in group 2 on Track 1 gets 3 + 1 + 1 = 5.
                for (var i = 0; i < AnimationGroupItem.GroupSeq; i++)
                {
                    var trackCount = 0;
                    if ( render.trackCountForGroupSeq.TryGetValue(i, out trackCount) )
                    {
                        totalTrackCount += trackCount; 
                    }
                    else
                    {
                        totalTrackCount += 1; // 트랙에 아무것도 없는 경우 
                    }
                }

                return totalTrackCount + Track;
            }
        }

        public LaneItem(AnimationActionBase actionBase, AnimationGroupItem groupItem)
        {
            ActionBase = actionBase;
            AnimationGroupItem = groupItem;
        }

        public void SetRect(float x, float y, float width, float height)
        {
            Rect = new System.Drawing.RectangleF(x, y, width, height);
        }

        public bool IsIntersect(LaneItem other)
        {
            if (AnimationGroupItem.GroupSeq != other.AnimationGroupItem.GroupSeq)
            {
                return false;
            }

            if (Track != other.Track)
            {
                return false;
            }

            // Treats indices as half-open ranges, so [2,5) and [5,8) touch without intersecting.
            if (EndIndex <= other.StartIndex)
            {
                return false;
            }

            if (other.EndIndex <= StartIndex)
            {
                return false;
            }

            return true;
        }
    }
}

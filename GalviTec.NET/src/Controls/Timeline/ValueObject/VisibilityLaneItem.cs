/*
 * Presents an AnimationVisibilityAction as a fixed-length bar on a timeline lane. Only the start,
 * stored in the action's Timepoint, can move; the end is always the start plus one index length.
 * That length is read from the active TimelineControl's render when the item is created.
 */
using System;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class VisibilityLaneItem : LaneItem
    {
        private readonly TimelineRender _render;
        /// <summary>
        /// Set once in the constructor. Because the Duration setter ignores assignments, later
        /// changes to the render's index tick do not affect existing items.
        /// </summary>
        private TimeSpan _duration;

        /// <summary>
        /// Start Index->Timepoint->Duration 순으로 설정한다. 
        /// </summary>
        public override int StartIndex
        {
            get
            {
                return _render.GetTickIndex(StartTick);
            }
            set
            {
                var indexStartTick = _render.GetIndexStartTick(value);
                // Moving the start moves the end with it, since the end is derived from the fixed
                // duration.
                VisibilityAction.Timepoint = TimeSpan.FromTicks(indexStartTick);
            }
        }

        public override int EndIndex
        {
            get
            {
                return _render.GetTickIndex(EndTick);
            }
            // Assignments to EndIndex, EndTimepoint, EndTick and Duration are ignored, so an
            // attempted resize leaves the bar unchanged.
            set
            {
            }
        }

        public override TimeSpan StartTimepoint
        {
            get
            {
                return VisibilityAction.Timepoint;
            }
            set
            {
                VisibilityAction.Timepoint = value;
            }
        }

        public override TimeSpan EndTimepoint
        {
            get
            {
                return this.StartTimepoint + Duration;
            }
            set
            {
            }
        }

        public override long StartTick
        {
            get
            {
                return StartTimepoint.Ticks;
            }
            set
            {
                VisibilityAction.Timepoint = TimeSpan.FromTicks(value);
            }
        }

        public override long EndTick
        {

            get
            {
                return (StartTimepoint + Duration).Ticks;
            }
            set
            {
            }
        }

        public override TimeSpan Duration
        {
            get
            {
                return _duration;
            }
            set
            {
            }
        }

        public override bool IsSelectedOnCore
        {
            get
            {
                return VisibilityAction.IsSelected;
            }
            set
            {
                if (VisibilityAction.IsSelected != value)
                {
                    VisibilityAction.IsSelected = value;
                }
            }
        }

        public AnimationVisibilityAction VisibilityAction
        {
            get
            {
                // Returns null when ActionBase is not a visibility action, and the accessors above
                // then throw NullReferenceException.
                return this.ActionBase as AnimationVisibilityAction;
            }
        }

        public VisibilityLaneItem(AnimationVisibilityAction visibilityAction, AnimationGroupItem groupItem) : base(visibilityAction, groupItem)
        {
            _render = TimelineControl.Active.render;
            // Example: if GetIndexTick returns 200,000, every bar spans 200,000 ticks from its
            // start.
            _duration = TimeSpan.FromTicks(_render.GetIndexTick());
        }
    }
}

/*
 * Presents an AnimationWireAction as a bar on a timeline lane. It keeps the start in the action's
 * Timepoint and the length in its Duration, so every end value is start plus duration. Index
 * setters snap positions to index boundaries through the TimelineRender of the active
 * TimelineControl, captured when the item is created.
 */
using System;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class WireLaneItem : LaneItem
    {
        private readonly TimelineRender _render;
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
                // Only Timepoint is rewritten, so the bar keeps its length and its end follows the
                // start.
                WireAction.Timepoint = TimeSpan.FromTicks(indexStartTick);
            }
        }

        /// <summary>
        /// Start Index->Timepoint->Duration 순으로 설정한다. 
        /// </summary>
        public override int EndIndex
        {
            get
            {
                return _render.GetTickIndex(EndTick);
            }
            set
            {
                // The new Duration is the gap from the current StartTick to the start of the given
                // index, so the start must already be in place. An index before the start yields a
                // negative duration.
                long indexEndTick = _render.GetIndexStartTick(value) - StartTick;
                WireAction.Duration = TimeSpan.FromTicks(indexEndTick);
            }
        }

        public override TimeSpan StartTimepoint
        {
            get
            {
                return this.WireAction.Timepoint;
            }
            set
            {
                this.WireAction.Timepoint = value;
            }
        }

        public override TimeSpan EndTimepoint
        {
            get
            {
                return this.StartTimepoint + this.Duration;
            }
            set
            {
                // Example: a start of 1 s and a value of 3 s store a duration of 2 s.
                WireAction.Duration = value - StartTimepoint;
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
                WireAction.Timepoint = TimeSpan.FromTicks(value);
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
                WireAction.Duration = TimeSpan.FromTicks(value - StartTick);
            }
        }

        public override TimeSpan Duration
        {
            get
            {
                return WireAction.Duration;
            }
            set
            {
                WireAction.Duration = value;
            }
        }

        public override bool IsSelectedOnCore
        {
            get
            {
                return WireAction.IsSelected;
            }
            set
            {
                // Assigns only when the selection state actually changes.
                if (WireAction.IsSelected != value)
                {
                    WireAction.IsSelected = value;
                }
            }
        }

        public AnimationWireAction WireAction
        {
            get
            {
                // The as cast yields null for any other action type, after which the accessors
                // throw NullReferenceException.
                return ActionBase as AnimationWireAction;
            }
        }

        public WireLaneItem(AnimationWireAction wireAction, AnimationGroupItem groupItem) : base(wireAction, groupItem)
        {
            // Captured once from the control that is active at construction.
            _render = TimelineControl.Active.render;
        }
    }
}

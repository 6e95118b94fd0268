/*
 * Presents an AnimationTranslationAction as a bar on a timeline lane. It stores the bar's start in
 * the action's Timepoint and its length in Duration, and always derives the end as start plus
 * duration. Index setters snap to index boundaries through the TimelineRender taken from the
 * active TimelineControl when the item is created.
 */
using System;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class TranslationLaneItem : LaneItem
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
                // Only Timepoint changes, so the duration is kept and the end moves along with the
                // start.
                var indexStartTick = _render.GetIndexStartTick(value);
                TranslationAction.Timepoint = TimeSpan.FromTicks(indexStartTick);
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
                // Duration is measured from the current StartTick, so the start must be set first;
                // moving the start afterwards would shift the end again. An end index before the
                // start gives a negative Duration.
                long indexEndTick = _render.GetIndexStartTick(value) - StartTick;
                TranslationAction.Duration = TimeSpan.FromTicks(indexEndTick);
            }
        }

        public override TimeSpan StartTimepoint
        {
            get
            {
                return this.TranslationAction.Timepoint;
            }
            set
            {
                this.TranslationAction.Timepoint = value;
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
                this.TranslationAction.Duration = value - this.StartTimepoint;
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
                TranslationAction.Timepoint = TimeSpan.FromTicks(value);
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
                // Example: a StartTick of 2,000,000 and a value of 5,000,000 store a Duration of
                // 3,000,000 ticks.
                TranslationAction.Duration = TimeSpan.FromTicks(value - StartTick);
            }

        }

        public override TimeSpan Duration
        {
            get
            {
                return TranslationAction.Duration;
            }
            set
            {
                TranslationAction.Duration = value;
            }
        }

        public override bool IsSelectedOnCore
        {
            get
            {
                return this.TranslationAction.IsSelected;
            }
            set
            {
                // Writes only when the value differs, so assigning the current state leaves the
                // action untouched.
                if (this.TranslationAction.IsSelected != value)
                {
                    this.TranslationAction.IsSelected = value;
                }
            }
        }

        public AnimationTranslationAction TranslationAction
        {
            get
            {
                // The as cast gives null when ActionBase holds another action type, and every
                // accessor above then throws NullReferenceException.
                return ActionBase as AnimationTranslationAction;
            }
        }

        public TranslationLaneItem(AnimationTranslationAction translationAction, AnimationGroupItem groupItem) : base(translationAction, groupItem)
        {
            // The render comes from whichever control is active at construction and is kept for
            // the item's lifetime.
            _render = TimelineControl.Active.render;
        }
    }
}

/*
 * Adapts a link animation action to the lane item contract by reading and writing the action's
 * Timepoint and Duration directly, so every change shows on the action at once. Index values are
 * converted to and from ticks through the renderer cached at construction. End values are always
 * computed as start plus duration.
 */
using System;


namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class LinkLaneItem : LaneItem
    {
        readonly TimelineRender _render;

        public override int StartIndex
        {
            get => _render.GetTickIndex(StartTick);
            // Moves only the start; Duration is kept, so the end shifts by the same amount. When
            // changing both, set StartIndex before EndIndex, since the EndIndex setter measures
            // from the current StartTick.
            set
            {
                var startTick = _render.GetIndexStartTick(value);
                LinkAction.Timepoint = System.TimeSpan.FromTicks(startTick);
            }
        }

        public override int EndIndex
        {
            get => _render.GetTickIndex(EndTick);
            set
            {
                var deltaTime = _render.GetIndexStartTick(value) - StartTick;
                LinkAction.Duration = System.TimeSpan.FromTicks(deltaTime);
            }
        }



        public override System.TimeSpan StartTimepoint
        {
            get => LinkAction.Timepoint;
            set => LinkAction.Timepoint = value;
        }

        public override System.TimeSpan EndTimepoint
        {
            get => StartTimepoint + Duration;
            set => LinkAction.Duration = value - StartTimepoint;
        }

        public override long StartTick
        {
            get => StartTimepoint.Ticks;
            set => LinkAction.Timepoint = System.TimeSpan.FromTicks(value);
        }

        public override long EndTick
        {
            get => (StartTimepoint + Duration).Ticks;
            set => LinkAction.Duration = System.TimeSpan.FromTicks(value - StartTick);
        }

        public override System.TimeSpan Duration
        {
            get => LinkAction.Duration;
            set => LinkAction.Duration = value;
        }

        public override bool IsSelectedOnCore
        {
            get => LinkAction.IsSelected;
            set
            {
                // Writes to the action only when the flag actually changes.
                if(LinkAction.IsSelected != value )
                {
                    LinkAction.IsSelected = value;
                }
            }
        }

        public AnimationLinkAction LinkAction => ActionBase as AnimationLinkAction;

        public LinkLaneItem(AnimationLinkAction linkAction, AnimationGroupItem groupItem) : base(linkAction, groupItem)
        {
            _render = TimelineControl.Active.render;
        }
    }
}


/*
 * Adapts a rotation animation action to the lane item contract, storing start and length straight
 * on the action's Timepoint and Duration. Indices are converted through the renderer cached in the
 * constructor. Every end value is computed from start plus duration rather than stored.
 */
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class RotationLaneItem : LaneItem
    {
        readonly TimelineRender _render;

        public override int StartIndex
        {
            get => _render.GetTickIndex(StartTick);
            set
            {
                var startTick = _render.GetIndexStartTick(value);
                RotationAction.Timepoint = System.TimeSpan.FromTicks(startTick);
            }
        }

        public override int EndIndex
        {
            get => _render.GetTickIndex(EndTick);
            // Keeps the start and rewrites the duration as the tick gap to the new end index's
            // start tick: if StartTick is 100 and the index starts at tick 600, Duration becomes
            // 500 ticks. Set StartIndex first when both change, since this reads the current
            // StartTick.
            set
            {
                var deltaTime = _render.GetIndexStartTick(value) - StartTick;
                RotationAction.Duration = System.TimeSpan.FromTicks(deltaTime);
            }
        }

        public override System.TimeSpan StartTimepoint
        {
            get => RotationAction.Timepoint;
            set => RotationAction.Timepoint = value;
        }

        public override System.TimeSpan EndTimepoint
        {
            get => StartTimepoint + Duration;
            set => RotationAction.Duration = value - StartTimepoint;
        }

        public override long StartTick
        {
            get => StartTimepoint.Ticks;
            set => RotationAction.Timepoint = System.TimeSpan.FromTicks(value);
        }

        public override long EndTick
        {
            get => (StartTimepoint + Duration).Ticks;
            set => RotationAction.Duration = System.TimeSpan.FromTicks(value - StartTick);
        }

        public override System.TimeSpan Duration
        {
            get => RotationAction.Duration;
            set => RotationAction.Duration = value;
        }

        public override bool IsSelectedOnCore
        {
            get => RotationAction.IsSelected;
            set
            {
                // Only assigns when the value differs, so an unchanged selection does not touch
                // the action.
                if(RotationAction.IsSelected != value )
                {
                    RotationAction.IsSelected = value;
                }
            }
        }

        public AnimationRotationAction RotationAction => ActionBase as AnimationRotationAction;

        public RotationLaneItem(AnimationRotationAction rotationAction, AnimationGroupItem groupItem) : base(rotationAction, groupItem)
        {
            _render = TimelineControl.Active.render;
        }
    }
}

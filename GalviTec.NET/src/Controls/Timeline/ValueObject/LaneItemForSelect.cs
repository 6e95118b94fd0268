/*
 * Holds a detached working copy of a lane item while it is dragged or resized. Start index and
 * duration are kept on this object rather than on the action, and the end is derived from them.
 * The constructor records the pointer position and the initial indices that every drag update
 * measures from. When the edit ends, UpdateOriginStartIndex or UpdateOriginStartIndexAndDuration
 * writes the values back to Origin and reports whether anything changed.
 */
using System.Drawing;


namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class LaneItemForSelect : LaneItem
    {
        readonly Point _initialPos;

        readonly int _initialStartIndex;
        readonly int _initialEndIndex;

        readonly TimelineRender _render;

        public override int StartIndex { get; set; }

        public override int EndIndex
        {
            // Converts the duration to an index count and adds it to the start, so changing
            // StartIndex moves the end with it.
            get => StartIndex + _render.GetTickIndex(Duration.Ticks);
            set
            {
                var deltaIndex = value - StartIndex;
                // Ignores ends at or before the start, so a zero or negative span is never written
                // through this setter.
                if(deltaIndex <= 0)
                {
                    return;
                }
                var durationTick = _render.GetIndexStartTick(deltaIndex);
                Duration = System.TimeSpan.FromTicks(durationTick);
            }
        }

        public override System.TimeSpan StartTimepoint
        {
            get => System.TimeSpan.FromTicks(_render.GetIndexStartTick(StartIndex));
            set => StartIndex = _render.GetTickIndex(value.Ticks);
        }

        public override System.TimeSpan EndTimepoint
        {
            get => System.TimeSpan.FromTicks(_render.GetIndexStartTick(StartIndex) + Duration.Ticks);
            set
            {
                var deltaTime = value.Ticks - _render.GetIndexStartTick(StartIndex);
                if (deltaTime <= 0)
                {
                    return;
                }
                Duration = System.TimeSpan.FromTicks(deltaTime);
            }
        }

        public override long StartTick
        {
            get => _render.GetIndexStartTick(StartIndex);
            set => StartIndex = _render.GetTickIndex(value);
        }

        public override long EndTick
        {
            get => _render.GetIndexStartTick(StartIndex) + Duration.Ticks;
            set
            {
                var deltaTime = value - _render.GetIndexStartTick(StartIndex);
                if (deltaTime <= 0)
                {
                    return;
                }
                Duration = System.TimeSpan.FromTicks(deltaTime);
            }
        }

        public override System.TimeSpan Duration { get; set; }

        /// <summary>
        /// The working copy always reports itself as unselected on the core side.
        /// </summary>
        public override bool IsSelectedOnCore { get => false; set { } }

        public LaneItem Origin { get; set; }

        public void UpdateStartIndexWithPos(Point pos)
        {
            var deltaX = pos.X - _initialPos.X;
            var deltaTick = _render.GetTickFormXPos(deltaX);
            var deltaIndex = _render.GetTickIndex(deltaTick);

            // Floors the start at 0 so dragging left past the timeline start cannot give a
            // negative index; UpdateStartIndexWithDeltaIndex applies its delta without that floor.
            StartIndex = System.Math.Max(0, _initialStartIndex + deltaIndex);
        }

        public void UpdateStartIndexWithDeltaIndex(int deltaIndex)
        {
            StartIndex = _initialStartIndex + deltaIndex;
        }

        /// <summary>
        /// Returns false and leaves Origin untouched when nothing differs.
        /// </summary>
        public bool UpdateOriginStartIndex()
        {
            if(Origin.StartIndex == StartIndex)
            {
                return false;
            }

            Origin.StartIndex = StartIndex;

            return true;
        }

        public bool UpdateOriginStartIndexAndDuration()
        {
            if (Origin.StartIndex == StartIndex &&
               Origin.Duration == Duration)
            {
                return false;
            }

            Origin.StartIndex = StartIndex;
            Origin.Duration = Duration;

            return true;
        }

        public void AdjustDuration(Point pos, bool isLeftEdge)
        {
            // Only duration-based actions can be resized; any other action leaves the copy
            // unchanged.
            if(!(ActionBase is AnimationDurationActionBase))
            {
                return;
            }

            var deltaX = pos.X - _initialPos.X;
            var deltaTick = _render.GetTickFormXPos(deltaX);
            var deltaIndex = _render.GetTickIndex(deltaTick);

            if (isLeftEdge)
            {
                // Moving the left edge keeps the original end fixed: with start 4, end 10 and
                // deltaIndex 8, the start is limited to 9 and the duration shrinks to one index.
                StartIndex = MathUtil.Clamp(_initialStartIndex + deltaIndex, 0, _initialEndIndex - 1);

                var deltaIndexForDuration = _initialEndIndex - StartIndex;
                var durationTicks = _render.GetIndexStartTick(deltaIndexForDuration);
                Duration = System.TimeSpan.FromTicks(durationTicks);
            } 
            else
            {
                // Moving the right edge keeps at least one index: with start 4, end 10 and
                // deltaIndex -10, the end becomes max(0, 5) = 5.
                EndIndex = System.Math.Max(_initialEndIndex + deltaIndex, StartIndex+1);
            }
        }

        public LaneItemForSelect(LaneItem origin, Point initialPos ) : base(origin.ActionBase, origin.AnimationGroupItem)
        {
            // The renderer must be set before EndIndex is read below, because that getter converts
            // Duration through _render.
            _render = TimelineControl.Active.render;

            StartIndex = origin.StartIndex;
            Duration = origin.Duration;

            Origin = origin;

            _initialPos = initialPos;

            _initialStartIndex = StartIndex;
            _initialEndIndex = EndIndex;
        }
    }
}

/*
 * Tracks a dragged frame's start and end indices on the timeline. Setting InitialPos records the
 * pointer position together with the current indices. UpdateIndexAndTimeWithPos later shifts both
 * indices by the pointer's horizontal travel and refreshes the matching times through the active
 * renderer.
 */
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class Frame
    {
        System.Drawing.Point _initialPos;
        int _initialStartIndex;
        int _initialEndIndex;

        public System.Drawing.Point InitialPos
        {
            get => _initialPos;
            // Snapshots the indices too, so StartIndex and EndIndex must be set before InitialPos
            // or the drag starts from stale values.
            set
            {
                _initialPos = value;
                _initialStartIndex = StartIndex;
                _initialEndIndex = EndIndex;
            }
        }

        public int StartIndex { get; set; }  // timeline Tick Count

        public int EndIndex { get; set; }  // timeline Tick Count

        public System.DateTime StartTime { get; set; }

        public System.DateTime EndTime { get; set; }

        public System.Drawing.Point StartPoint { get; set; }

        public System.Drawing.Point EndPoint { get; set; }

        public System.Drawing.RectangleF Rect { get; set; }

        public Frame() { }

        /// <summary>
        /// Writes the two indices out in ascending order; when they are equal both outputs get the
        /// same value.
        /// </summary>
        public void GetIndex(ref int startIndex, ref int endIndex)
        {
            if (StartIndex < EndIndex)
            {
                startIndex = StartIndex;
                endIndex = EndIndex;
            }
            else
            {
                startIndex = EndIndex;
                endIndex = StartIndex;
            }
        }

        public int UpdateIndexAndTimeWithPos(System.Drawing.Point pos)
        {
            var render = TimelineControl.Active.render;

            var deltaX = pos.X - _initialPos.X;
            var deltaTick = render.GetTickFormXPos(deltaX);
            var deltaIndex = render.GetTickIndex(deltaTick);

            var minIndex = System.Math.Min(_initialStartIndex, _initialEndIndex) + deltaIndex;
            // Pads the shift so the lower index stops at 0: start 3, end 7 and deltaIndex -5 give
            // minIndex -2, padding 2 and fixedDeltaIndex -3, so the frame becomes 0 to 4.
            var paddingIndex = (minIndex < 0) ? System.Math.Abs(minIndex) : 0;

            var fixedDeltaIndex = deltaIndex + paddingIndex;

            StartIndex = _initialStartIndex + fixedDeltaIndex;
            EndIndex = _initialEndIndex + fixedDeltaIndex;

            var startTick = render.GetIndexStartTick(StartIndex);
            var endTick = render.GetIndexStartTick(EndIndex);
            StartTime = new System.DateTime(startTick);
            EndTime = new System.DateTime(endTick);

            return fixedDeltaIndex;
        }
    }
}

/*
 * Adapts a color/alpha animation action to the timeline's lane item contract. The start is stored
 * on the action's Timepoint, while the length is a span captured once from the active renderer
 * when the item is built. The end point, end tick and end index are always computed from the start
 * plus that span. Index and tick conversions go through the renderer cached in the constructor.
 */
using System;


namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    class ColorAlphaLaneItem : LaneItem
    {
        readonly TimelineRender _render;

        /// <summary>
        /// Set only in the constructor from the renderer's GetIndexTick, so moving the item shifts
        /// both ends by the same amount.
        /// </summary>
        System.TimeSpan _duration;

        public override int StartIndex
        {
            get => _render.GetTickIndex(StartTick);
            set 
            {  
                // Converts the index to its starting tick so the action's Timepoint lands on an
                // index boundary.
                var startTick = _render.GetIndexStartTick(value);
                ColorAlphaAction.Timepoint = System.TimeSpan.FromTicks(startTick);
            }
        }

        public override int EndIndex
        {
            get => _render.GetTickIndex(EndTick);
            set { }
        }

        public override System.TimeSpan StartTimepoint
        {
            get => ColorAlphaAction.Timepoint;
            set =>  ColorAlphaAction.Timepoint = value;
        }

        public override System.TimeSpan EndTimepoint
        {
            get =>  StartTimepoint + Duration;
            set {  }
        }

        public override long StartTick
        {
            get => StartTimepoint.Ticks;
            set => ColorAlphaAction.Timepoint = System.TimeSpan.FromTicks(value);
        }

        public override long EndTick
        {
            get => (StartTimepoint + Duration).Ticks;
            set { }
        }

        public override System.TimeSpan Duration
        {
            get => _duration;
            set {  }
        }

        public override bool IsSelectedOnCore
        {
            get => ColorAlphaAction.IsSelected;
            set
            {
                if(ColorAlphaAction.IsSelected != value )
                {
                    ColorAlphaAction.IsSelected = value;
                }
            }
        }

        public AnimationColorAlphaAction ColorAlphaAction => ActionBase as AnimationColorAlphaAction;

        public ColorAlphaLaneItem(AnimationColorAlphaAction colorAlphaAction, AnimationGroupItem groupItem) : base(colorAlphaAction, groupItem)
        {
            _render = TimelineControl.Active.render;

            _duration = System.TimeSpan.FromTicks( _render.GetIndexTick());
        }
    }
}

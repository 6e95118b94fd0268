/*
 * Maps timeline time to canvas pixels and back for the render, and drives zooming, panning and
 * ruler labels. SetScale turns the visible span from ViewStartTime to ViewEndTime and a pixel
 * width into Scale, measured in pixels per tick. Every other method reads Scale through the same
 * ladder of thresholds to choose a gridline step, zoom step or label format. SetViewTime only
 * stores the span, so SetScale must follow it before anything reads Scale. With ViewRatio set,
 * ruler positions are mapped onto calendar dates counted from RatioStartTime; otherwise labels are
 * plain seconds.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class TimeScaler
    {
        /// <summary>
        /// Supplies the index width that GetReviseIndexWidth starts from.
        /// </summary>
        public TimelineRender render;

        public int CurrentIndex;
        public int MarkerIndex;
        public int MarkerSelectIndex;

        public DateTime RatioStartTime { get; set; }
        public bool ViewRatio;
        /// <summary>
        /// Starts at 1, but GetRatioValue overwrites it with 8640 on every call. After the first
        /// ratio conversion it holds 8640.
        /// </summary>
        public int nViewRatio = 1;

        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime ViewStartTime { get; set; }
        public DateTime ViewEndTime { get; set; }

        /// <summary>
        /// Canvas width in pixels, stored by SetScale and reused by ZoomIn and ZoomOut to split the
        /// zoom step around the mouse.
        /// </summary>
        public int m_nViewWidth { get; set; }
        public TimeSpan Priod { get; set; }
        /// <summary>
        /// Pixels per tick. With 10,000,000 ticks per second, a Scale of 1e-05 draws one second as
        /// 100 pixels.
        /// </summary>
        public double Scale { get; set; }
        /// <summary>
        /// Divisor for the width helpers: dividing by 0.00001 multiplies by 100,000, so n * Scale /
        /// DefaultScale is the pixel width of n * 100,000 ticks.
        /// </summary>
        public double DefaultScale = 0.00001;

        /// <summary>
        /// 200,000 ticks is 20 ms per index, which matches the initial 50 IndexesPerSecond.
        /// </summary>
        private long _indexDefaultTick = 200_000;

        public long IndexesPerSecond { get; set; } = 50;

        /// <summary>
        /// Setting this recomputes IndexesPerSecond by integer division of one second's ticks; for
        /// example, 400,000 gives 25. Values above 10,000,000 give 0, and 0 throws
        /// DivideByZeroException. Setting IndexesPerSecond directly does not update this property.
        /// </summary>
        public long IndexDefaultTick
        {
            get
            {
                return _indexDefaultTick;
            }
            set
            {
                _indexDefaultTick = value;

                IndexesPerSecond = 10_000_000L / _indexDefaultTick;
            }
        }

        public int Gradation = 2;
        public int ScaleType { get; set; }

        public float MouseClientXPos { get; set; }

        public TimeScaler(TimelineRender render)
        {
            ScaleType = 0;

            this.render = render;
        }

        /// <summary>
        /// Only stores the bounds. Scale and ScaleType keep their old values until SetScale runs.
        /// </summary>
        public void SetViewTime(DateTime dtStart, DateTime dtEnd)
        {
            ViewStartTime = dtStart;
            ViewEndTime = dtEnd;
        }

        /// <summary>
        /// ScaleType numbers the zoom band from 0 (largest Scale) to 12 using the same thresholds
        /// the other methods test. Example: 1,000 px over a 10 s span (100,000,000 ticks) gives
        /// Scale 1e-05. That is not above 1e-05 but is above 5.3e-06, so ScaleType becomes 4.
        /// </summary>
        public void SetScale(int nWidth)
        {
            m_nViewWidth = nWidth;
            // An empty span gives a zero divisor. In double arithmetic that makes Scale infinite
            // (ScaleType 0), or NaN when nWidth is also 0; NaN fails every test and leaves
            // ScaleType unchanged.
            long ticks = ViewEndTime.Ticks - ViewStartTime.Ticks;
            Scale = ((double)nWidth / (double)ticks);

            if (Scale > 8.07e-05)
            {
                ScaleType = 0;
                return;
            }
            if (Scale > 5.04e-05)
            {
                ScaleType = 1;
                return;
            }
            if (Scale > 2.69e-05)
            {
                ScaleType = 2;
                return;
            }
            if (Scale > 1e-05)
            {
                ScaleType = 3;
                return;
            }
            if (Scale > 5.3e-06)
            {
                ScaleType = 4;
                return;
            }
            if (Scale > 2.5e-06)
            {
                ScaleType = 5;
                return;
            }
            if (Scale > 9.9e-07)
            {
                ScaleType = 6;
                return;
            }
            if (Scale > 3.7e-07)
            {
                ScaleType = 7;
                return;
            }
            if (Scale > 1.7e-07)
            {
                ScaleType = 8;
                return;
            }
            // Scales in the range (1.6669e-07, 1.7e-07] also map to 8, whereas the step and width
            // ladders give this range its own values.
            if (Scale > 1.6669e-07)
            {
                ScaleType = 8;
                return;
            }
            if (Scale > 5.3e-08)
            {
                ScaleType = 9;
                return;
            }
            if (Scale > 5e-08)
            {
                ScaleType = 10;
                return;
            }
            if (Scale > 1.28e-08)
            {
                ScaleType = 11;
                return;
            }
            // At or below 5.78e-09 no branch matches, and ScaleType keeps its previous value.
            if (Scale > 5.78e-09)
            {
                ScaleType = 12;
            }
        }

        /// <summary>
        /// Walks gridlines from StartTime in steps of GrationValue and returns the last one at or
        /// before ViewStartTime. Example: StartTime 0, a 1 s step and ViewStartTime 2.5 s visit 0,
        /// 1, 2 and 3 s, then step back to 2 s. If StartTime is already at or after ViewEndTime, or
        /// a single step jumps from before ViewStartTime to ViewEndTime or later, that point is
        /// returned without the step back.
        /// </summary>
        public DateTime GetReviseDateTime(DateTime dt)
        {
            // Truncating to whole seconds makes gridlines fall on whole-second offsets from
            // StartTime.
            DateTime temp = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, StartTime.Second);
            while (temp < ViewEndTime)
            {
                if (temp < ViewStartTime)
                {
                    temp = temp.AddTicks(GrationValue());
                }
                else
                {
                    if (temp == ViewStartTime)
                    {
                        break;
                    }
                    temp = temp.AddTicks(-GrationValue());
                    break;
                }
            }
            return temp;
        }
        /// <summary>
        /// Returns the pixel width of a per-band count of 100,000-tick units (1 to 10,000), never
        /// less than 1. Example: Scale 3e-05 falls in the third band, giving 2 * 3e-05 / 1e-05 = 6
        /// px. Below 5.78e-09 no branch matches, and the floor of 1 applies.
        /// </summary>
        public float GetDefaultWidth()
        {
            double temp = 0;

            if (Scale > 8.07e-05)
                temp = (1 * Scale / DefaultScale);
            else if (Scale > 5.04e-05)
                temp = (1 * Scale / DefaultScale);
            else if (Scale > 2.69e-05)
                temp = (2 * Scale / DefaultScale);
            else if (Scale > 1e-05)
                temp = (5 * Scale / DefaultScale);
            else if (Scale > 5.3e-06)
                temp = (10 * Scale / DefaultScale);
            else if (Scale > 2.5e-06)
                temp = (20 * Scale / DefaultScale);
            else if (Scale > 9.9e-07)
                temp = (50 * Scale / DefaultScale);
            else if (Scale > 3.7e-07)
                temp = (100 * Scale / DefaultScale);
            else if (Scale > 1.7e-07)
                temp = (200 * Scale / DefaultScale);
            else if (Scale > 1.6669e-07)
                temp = (500 * Scale / DefaultScale);
            else if (Scale > 5.3e-08)
                temp = (1000 * Scale / DefaultScale);
            else if (Scale > 5e-08)
                temp = (2000 * Scale / DefaultScale);
            else if (Scale > 1.28e-08)
                temp = (5000 * Scale / DefaultScale);
            else if (Scale > 5.78e-09)
                temp = (10000 * Scale / DefaultScale);

            temp = Math.Max(temp, 1);

            return (float)(temp);
        }

        /// <summary>
        /// Uses the render's index width when it is at least 5 px; narrower widths are replaced by
        /// a width derived from the current band. Example without ViewRatio at Scale 1e-05: 10 *
        /// 1e-05 * 10 / 1e-05 = 100 px.
        /// </summary>
        public float GetReviseIndexWidth()
        {
            double temp = render.GetIndexWidth();

            if (temp >= 5)
            {
                return (float)(temp);
            }

            if (ViewRatio)
            {
                if (Scale > 8.07e-05)
                    temp = 1 * Scale * 5 / DefaultScale;
                else if (Scale > 5.04e-05)
                    temp = 1 * Scale * 5 / DefaultScale;
                else if (Scale > 2.69e-05)
                    temp = 1 * Scale * 5 / DefaultScale;
                else if (Scale > 1e-05)
                    temp = 1 * Scale * 5 / DefaultScale;
                else if (Scale > 5.3e-06)
                    temp = 12 * Scale * 10 / DefaultScale;
                else if (Scale > 2.5e-06)
                    temp = (24 * Scale) * 10 / DefaultScale;
                else if (Scale > 9.9e-07)
                    temp = (48 * Scale) * 10 / DefaultScale;
                else if (Scale > 3.7e-07)
                    temp = (144 * Scale) * 10 / DefaultScale;
                else if (Scale > 1.7e-07)
                    temp = (288 * Scale) * 10 / DefaultScale;
                else
                    temp = (288 * Scale) * 10 / DefaultScale;
            }
            else
            {
                // Without ViewRatio, every Scale above 5.3e-06 uses the first multiplier. At or
                // below 5.78e-09 the render's narrow width is returned unchanged.
                if (Scale > 5.3e-06)
                    temp = 10 * Scale * 10 / DefaultScale;
                else if (Scale > 2.5e-06)
                    temp = (20 * Scale) * 10 / DefaultScale;
                else if (Scale > 9.9e-07)
                    temp = (50 * Scale) * 10 / DefaultScale;
                else if (Scale > 3.7e-07)
                    temp = (100 * Scale) * 10 / DefaultScale;
                else if (Scale > 1.7e-07)
                    temp = (200 * Scale) * 10 / DefaultScale;
                else if (Scale > 1.6669e-07)
                    temp = (500 * Scale) * 10 / DefaultScale;
                else if (Scale > 5.3e-08)
                    temp = (1000 * Scale) * 10 / DefaultScale;
                else if (Scale > 5e-08)
                    temp = (2000 * Scale) * 10 / DefaultScale;
                else if (Scale > 1.28e-08)
                    temp = (5000 * Scale) * 10 / DefaultScale;
                else if (Scale > 5.78e-09)
                    temp = (10000 * Scale) * 10 / DefaultScale;
            }

            return (float)(temp);
        }

        /// <summary>
        /// Gives the pixel offset of a tick from the view's left edge, that is (tick -
        /// ViewStartTime.Ticks) * Scale. Example: Scale 1e-05, a view starting at tick 0 and tick
        /// 10,000,000 give 100. Ticks before the view start give negative positions.
        /// </summary>
        public float GetXPosition(long tick)
        {
            double temp = (double)(tick * Scale) - (double)(ViewStartTime.Ticks * Scale);

            return float.Parse(temp.ToString());
        }

        /// <summary>
        /// Narrows the view by ZoomValue ticks, taking from each side in proportion to the mouse
        /// position. Example: width 1,000, mouse X 250 and a step of 10,000,000 move the start
        /// forward 2,500,000 ticks and the end back 7,500,000.
        /// </summary>
        public void ZoomIn()
        {
            try
            {
                long ticks = ViewEndTime.Ticks - ViewStartTime.Ticks;
                // Stops once the current span already gives more than 8.07e-05 pixels per tick,
                // the finest band.
                if ((double)m_nViewWidth / ticks > 8.07e-05)
                    return;

                // If there is no active control, the resulting exception is caught below.
                var pt = TimelineControl.Active.GetMouseClientPositionOnTimelineCanvas();

                // ZoomValue reads Scale from the last SetScale, so the step matches the band in
                // effect before this zoom.
                long mouseValue = (long)((float)pt.X / m_nViewWidth * ZoomValue());
                long restValue = (long)((float)(m_nViewWidth - pt.X) / m_nViewWidth * ZoomValue());

                ViewStartTime = ViewStartTime.AddTicks(mouseValue);
                ViewEndTime = ViewEndTime.AddTicks(-restValue);
                SetScale(m_nViewWidth);
            }
            catch (Exception e)
            {
                // A failure such as AddTicks leaving the DateTime range only triggers a debug
                // assertion. The bounds stay as they were at the point of failure.
                System.Diagnostics.Debug.Assert(false, e.ToString());
            }
        }

        /// <summary>
        /// Mirror of ZoomIn: widens the view by ZoomValue ticks around the mouse, and stops once
        /// the ratio of width to span falls below 1.7e-07.
        /// </summary>
        public void ZoomOut()
        {
            try
            {
                long ticks = ViewEndTime.Ticks - ViewStartTime.Ticks;
                if ((double)m_nViewWidth / ticks < 1.7e-07)
                    return;

                var pt = TimelineControl.Active.GetMouseClientPositionOnTimelineCanvas();

                long mouseValue = (long)((float)pt.X / m_nViewWidth * ZoomValue());
                long restValue = (long)((float)(m_nViewWidth - pt.X) / m_nViewWidth * ZoomValue());

                // If moving the start back would pass tick 0, the shortfall plusvalue is taken off
                // the start move and added to the end. The start then lands on tick 0 and the span
                // still grows by the full step. Example: a start at 1,000,000 ticks with a mouse
                // share of 3,000,000 gives plusvalue 2,000,000; the start moves to 0 and the end
                // gains its share plus 2,000,000.
                long viewvalue = ViewStartTime.Ticks - mouseValue;

                long plusvalue = viewvalue < 0 ? Math.Abs(viewvalue) : 0;

                ViewStartTime = ViewStartTime.AddTicks(-(mouseValue - plusvalue));
                ViewEndTime = ViewEndTime.AddTicks(restValue + plusvalue);

                SetScale(m_nViewWidth);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Assert(false, e.ToString());
            }
        }

        /// <summary>
        /// The number of ticks one zoom step adds or removes, growing as Scale shrinks; 10,000,000
        /// ticks is one second. With ViewRatio the step stays at 200,000,000 for any Scale at or
        /// below 1.7e-07. Without ViewRatio the ladder continues up to 20,000,000,000.
        /// </summary>
        public long ZoomValue()
        {
            if (ViewRatio)
            {
                if (Scale > 8.07e-05)
                    return 1_000_000;
                else if (Scale > 5.04e-05)
                    return 2_000_000;
                else if (Scale > 2.69e-05)
                    return 5_000_000;
                else if (Scale > 1e-05)
                    return 10_000_000;
                else if (Scale > 5.3e-06)
                    return 20_000_000;
                else if (Scale > 2.5e-06)
                    return 50_000_000;
                else if (Scale > 9.9e-07)
                    return 50_000_000;
                else if (Scale > 3.7e-07)
                    return 100_000_000;
                else if (Scale > 1.7e-07)
                    return 200_000_000;
                else
                    return 200_000_000;
            }
            else
            {
                if (Scale > 8.07e-05)
                    return 1_000_000;
                else if (Scale > 5.04e-05)
                    return 2_000_000;
                else if (Scale > 2.69e-05)
                    return 5_000_000;
                else if (Scale > 1e-05)
                    return 10_000_000;
                else if (Scale > 5.3e-06)
                    return 20_000_000;
                else if (Scale > 2.5e-06)
                    return 50_000_000;
                else if (Scale > 9.9e-07)
                    return 50_000_000;
                else if (Scale > 3.7e-07)
                    return 100_000_000;
                else if (Scale > 1.7e-07)
                    return 200_000_000;
                else if (Scale > 1.6669e-07)
                    return 500_000_000;
                else if (Scale > 5.3e-08)
                    return 1_000_000_000;
                else if (Scale > 5e-08)
                    return 2_000_000_000;
                else if (Scale > 1.28e-08)
                    return 5_000_000_000;
                else if (Scale > 5.78e-09)
                    return 10_000_000_000;
                else
                    return 20_000_000_000;
            }
        }

        /// <summary>
        /// Always returns 8640 and stores it in nViewRatio, so every ratio conversion uses the same
        /// factor.
        /// </summary>
        public long GetRatioValue()
        {
            nViewRatio = 8640;
            return nViewRatio;
        }

        /// <summary>
        /// Tick spacing between ruler gridlines for the current band, used by GetReviseDateTime and
        /// GetStringList. The two modes differ only above 1e-05, where ViewRatio uses a fixed
        /// 5,000,000 ticks and plain mode uses 1,000,000 to 5,000,000.
        /// </summary>
        public long GrationValue()
        {
            if (ViewRatio)
            {
                if (Scale > 8.07e-05)
                    return 5_000_000;
                else if (Scale > 5.04e-05)
                    return 5_000_000;
                else if (Scale > 2.69e-05)
                    return 5_000_000;
                else if (Scale > 1e-05)
                    return 5_000_000;
                else if (Scale > 5.3e-06)
                    return 10_000_000;
                else if (Scale > 2.5e-06)
                    return 20_000_000;
                else if (Scale > 9.9e-07)
                    return 50_000_000;
                else if (Scale > 3.7e-07)
                    return 100_000_000;
                else if (Scale > 1.7e-07)
                    return 200_000_000;
                else if (Scale > 1.6669e-07)
                    return 500_000_000;
                else if (Scale > 5.3e-08)
                    return 1_000_000_000;
                else if (Scale > 5e-08)
                    return 2_000_000_000;
                else if (Scale > 1.28e-08)
                    return 5_000_000_000;
                else if (Scale > 5.78e-09)
                    return 10_000_000_000;
                else
                    return 20_000_000_000;
            }
            else
            {
                if (Scale > 8.07e-05)
                    return 1_000_000;
                else if (Scale > 5.04e-05)
                    return 1_000_000;
                else if (Scale > 2.69e-05)
                    return 2_000_000;
                else if (Scale > 1e-05)
                    return 5_000_000;
                else if (Scale > 5.3e-06)
                    return 10_000_000;
                else if (Scale > 2.5e-06)
                    return 20_000_000;
                else if (Scale > 9.9e-07)
                    return 50_000_000;
                else if (Scale > 3.7e-07)
                    return 100_000_000;
                else if (Scale > 1.7e-07)
                    return 200_000_000;
                else if (Scale > 1.6669e-07)
                    return 500_000_000;
                else if (Scale > 5.3e-08)
                    return 1_000_000_000;
                else if (Scale > 5e-08)
                    return 2_000_000_000;
                else if (Scale > 1.28e-08)
                    return 5_000_000_000;
                else if (Scale > 5.78e-09)
                    return 10_000_000_000;
                else
                    return 20_000_000_000;
            }
        }

        /// <summary>
        /// Builds the ruler's gridline times: whole-second offsets from StartTime in GrationValue
        /// steps that fall inside the view, plus one step before ViewStartTime when the first line
        /// inside is past it. Example: StartTime 0, a 1 s step and a view from 2.5 s to 5 s give 2,
        /// 3 and 4 s.
        /// </summary>
        public List<DateTime> GetStringList()
        {
            DateTime temp = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, StartTime.Second);
            List<DateTime> list = new List<DateTime>();
            while (temp < ViewEndTime)
            {
                if (temp < ViewStartTime)
                {
                    temp = temp.AddTicks(GrationValue());
                }

                else if (temp == ViewStartTime)
                {
                    // A gridline exactly on ViewStartTime is kept, and no earlier line is added,
                    // because the list is no longer empty.
                    list.Add(temp);
                    temp = temp.AddTicks(GrationValue());
                }
                else
                {
                    if (list.Count == 0)
                    {
                        list.Add(temp.AddTicks(-GrationValue()));
                    }
                    list.Add(temp);
                    temp = temp.AddTicks(GrationValue());
                }
            }

            // In ratio mode at Scale 3.7e-07 or less, the evenly spaced lines are replaced by
            // calendar boundaries. Month starts are used above 1.7e-07 and quarter starts below
            // it. If the loop added nothing, list[0] throws ArgumentOutOfRangeException here.
            if (ViewRatio && !(Scale > 3.7e-07))
            {
                if (Scale > 1.7e-07)
                {
                    // Forward mapping shared with GetTimeString: whole millions of ticks, times
                    // 8640, become seconds after RatioStartTime. Example: 2,500,000 ticks
                    // truncates to 2, giving 17,280 seconds.
                    long ticks = (long)(list[0].Ticks * 1e-06);
                    ticks *= GetRatioValue();
                    var from = RatioStartTime.AddSeconds(ticks);
                    ticks = (long)(list[list.Count - 1].Ticks * 1e-06);
                    ticks *= GetRatioValue();
                    var to = RatioStartTime.AddSeconds(ticks);

                    List<DateTime> clist = new List<DateTime>();

                    // Walks day by day from the first gridline's date up to, but not including,
                    // the last one's, keeping each first of a month.
                    for (var s = from; s < to; s = s.AddDays(1))
                    {
                        if (s.Day == 1)
                        {
                            // Maps the date back to timeline ticks. A position t became t * 1e-06
                            // * 8640 seconds, which is t * 8640 * 10 ticks, so dividing the
                            // elapsed ticks by the ratio and by 10 inverts it, apart from the
                            // truncation to whole millions.
                            long elapsed = s.Ticks - RatioStartTime.Ticks;
                            DateTime time = new DateTime(elapsed);
                            long ratio = GetRatioValue();
                            long tp = elapsed / ratio / 10;
                            DateTime tt = new DateTime(tp);
                            clist.Add(tt);
                        }
                    }
                    list = clist;
                }
                else
                {
                    long ticks = (long)(list[0].Ticks * 1e-06);
                    ticks *= GetRatioValue();
                    var from = RatioStartTime.AddSeconds(ticks);
                    ticks = (long)(list[list.Count - 1].Ticks * 1e-06);
                    ticks *= GetRatioValue();
                    var to = RatioStartTime.AddSeconds(ticks);

                    List<DateTime> clist = new List<DateTime>();

                    for (var s = from; s < to; s = s.AddDays(1))
                    {
                        // Only the first days of January, April, July and October are kept,
                        // matching the quarter labels GetTimeString produces in these bands.
                        if (s.Month == 1 || s.Month == 4 || s.Month == 7 || s.Month == 10 )
                        {
                            if (s.Day == 1)
                            {

                                long elapsed = s.Ticks - RatioStartTime.Ticks;
                                DateTime time = new DateTime(elapsed);
                                long ratio = GetRatioValue();
                                long tp = elapsed / ratio / 10;
                                DateTime tt = new DateTime(tp);
                                clist.Add(tt);
                            }
                        }
                    }
                    list = clist;
                }
            }

            return list;
        }

        /// <summary>
        /// Formats one gridline time. In ratio mode the position is first turned into a calendar
        /// date, as in GetStringList. That date is then shown, by band, as a day with an AM/PM
        /// designator, a month and day, a year and month, or a quarter. In quarter bands, a month
        /// other than January, April, July or October gives an empty string. Otherwise the label is
        /// seconds with one decimal followed by a double-quote mark; for example, 25,000,000 ticks
        /// gives 2.5".
        /// </summary>
        public string GetTimeString(DateTime dt)
        {
            string str = string.Empty;
            if (ViewRatio)
            {
                long calc = (long)(dt.Ticks * 1e-06);
                calc *= GetRatioValue();
                var tempdt = RatioStartTime.AddSeconds(calc);
                if (Scale > 8.07e-05)
                    str = tempdt.ToString("dd일 tt"); //시 단위
                else if (Scale > 5.04e-05)
                    str = tempdt.ToString("dd일 tt"); //시
                else if (Scale > 2.69e-05)
                    str = tempdt.ToString("dd일 tt"); //시
                else if (Scale > 1e-05)
                    str = tempdt.ToString("dd일 tt"); //시
                else if (Scale > 5.3e-06)
                    str = tempdt.ToString("MM월dd일"); //일 단위
                else if (Scale > 2.5e-06)
                    str = tempdt.ToString("MM월dd일"); //일
                else if (Scale > 9.9e-07)
                    str = tempdt.ToString("MM월dd일"); //일
                else if (Scale > 3.7e-07)
                    str = tempdt.ToString("MM월dd일"); //일
                else if (Scale > 1.7e-07)
                    str = tempdt.ToString("yy년MM월"); //월 단위
                else if (Scale > 1.6669e-07)
                {
                    // The quarter number is literal text in the format string, picked by the month
                    // test, while yyyy supplies the year.
                    if (tempdt.Month == 1)
                        str = tempdt.ToString("yyyy년 1분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 4)
                        str = tempdt.ToString("yyyy년 2분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 7)
                        str = tempdt.ToString("yyyy년 3분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 10)
                        str = tempdt.ToString("yyyy년 4분기"); //분기 단위(3개월 주기로 출력)
                }
                else if (Scale > 5.3e-08)
                {
                    if (tempdt.Month == 1)
                        str = tempdt.ToString("yyyy년 1분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 4)
                        str = tempdt.ToString("yyyy년 2분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 7)
                        str = tempdt.ToString("yyyy년 3분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 10)
                        str = tempdt.ToString("yyyy년 4분기"); //분기 단위(3개월 주기로 출력)
                }
                else if (Scale > 5e-08)
                {
                    if (tempdt.Month == 1)
                        str = tempdt.ToString("yyyy년 1분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 4)
                        str = tempdt.ToString("yyyy년 2분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 7)
                        str = tempdt.ToString("yyyy년 3분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 10)
                        str = tempdt.ToString("yyyy년 4분기"); //분기 단위(3개월 주기로 출력)
                }
                else if (Scale > 1.28e-08)
                {
                    if (tempdt.Month == 1)
                        str = tempdt.ToString("yyyy년 1분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 4)
                        str = tempdt.ToString("yyyy년 2분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 7)
                        str = tempdt.ToString("yyyy년 3분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 10)
                        str = tempdt.ToString("yyyy년 4분기"); //분기 단위(3개월 주기로 출력)
                }
                else if (Scale > 5.78e-09)
                {
                    if (tempdt.Month == 1)
                        str = tempdt.ToString("yyyy년 1분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 4)
                        str = tempdt.ToString("yyyy년 2분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 7)
                        str = tempdt.ToString("yyyy년 3분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 10)
                        str = tempdt.ToString("yyyy년 4분기"); //분기 단위(3개월 주기로 출력)
                }
                else
                {
                    if (tempdt.Month == 1)
                        str = tempdt.ToString("yyyy년 1분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 4)
                        str = tempdt.ToString("yyyy년 2분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 7)
                        str = tempdt.ToString("yyyy년 3분기"); //분기 단위(3개월 주기로 출력)
                    if (tempdt.Month == 10)
                        str = tempdt.ToString("yyyy년 4분기"); //분기 단위(3개월 주기로 출력)
                }
            }
            else
            {
                str = string.Format("{0:F1}", dt.Ticks * 1e-07);
                str += "\"";
            }
            return str;
        }

        /// <summary>
        /// Shifts the whole view by the tick equivalent of x pixels: type 0 moves it earlier, and
        /// any other type moves it later. Both bounds move by the same amount, so the span and
        /// Scale stay consistent.
        /// </summary>
        public void MoveViewPosition(int nType, float x)
        {
            if (nType == 0)
            {
                try
                {                    
                    long tick = GetTickFormXPos(x);

                    // If the shift would take ViewStartTime below tick 0, only the start is reset
                    // to StartTime and the end is left where it was. The span changes while Scale
                    // is not recomputed here.
                    if (ViewStartTime.Ticks - tick < 0)
                    {
                        ViewStartTime = StartTime;
                    }
                    else
                    {
                        ViewStartTime = ViewStartTime.AddTicks(-tick);
                        ViewEndTime = ViewEndTime.AddTicks(-tick);
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.Assert(false, e.ToString());
                }
            }
            else
            {
                // This branch has no lower-bound check and no catch, so AddTicks beyond the
                // DateTime range throws to the caller.
                long tick = GetTickFormXPos(x);
                ViewStartTime = ViewStartTime.AddTicks(tick);
                ViewEndTime = ViewEndTime.AddTicks(tick);
            }
        }

        /// <summary>
        /// Same as MoveViewPosition but with the sign of type 0 reversed: a positive x moves the
        /// view later, and the clamp applies when the start would fall below tick 0. Any other type
        /// behaves exactly as in MoveViewPosition.
        /// </summary>
        public void MoveViewPanning(int nType, float x)
        {
            if (nType == 0)
            {
                try
                {
                    long tick = GetTickFormXPos(x);

                    if (ViewStartTime.Ticks + tick < 0)
                    {
                        ViewStartTime = StartTime;
                    }
                    else
                    {
                        ViewStartTime = ViewStartTime.AddTicks(tick);
                        ViewEndTime = ViewEndTime.AddTicks(tick);
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.Assert(false, e.ToString());
                }
            }
            else
            {
                long tick = GetTickFormXPos(x);
                ViewStartTime = ViewStartTime.AddTicks(tick);
                ViewEndTime = ViewEndTime.AddTicks(tick);
            }
        }

        /// <summary>
        /// Converts a pixel distance to ticks by dividing by Scale and rounding to the nearest
        /// whole tick. Example: 100 px at Scale 1e-05 gives 10,000,000. A zero or NaN Scale makes
        /// Convert.ToInt64 throw OverflowException.
        /// </summary>
        public long GetTickFormXPos(float x)
        {
            return Convert.ToInt64(x / Scale);
        }
    }
}

using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    /// <summary>
    /// Time ruler above the timeline canvas. RenderTimeScaler also sets the render's scale from
    /// the ruler width, so the ruler is painted before the lanes.
    /// </summary>
    internal class TimeScalerCanvasControl : Control
    {
        internal TimelineRender render;

        public TimeScalerCanvasControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            render?.RenderTimeScaler(e.Graphics, ClientSize.Width, ClientSize.Height);
        }
    }
}

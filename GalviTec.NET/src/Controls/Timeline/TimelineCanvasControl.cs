using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    /// <summary>
    /// Canvas of the timeline lanes. TimelineControl hands it the shared <see cref="TimelineRender"/>
    /// and handles its mouse events; the canvas only paints through the render.
    /// </summary>
    internal class TimelineCanvasControl : Control
    {
        internal TimelineRender render;

        public TimelineCanvasControl()
        {
            // Painted completely by the render, double-buffered so that dragging does not flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Without a render (designer, or before TimelineControl's constructor wires it) only
            // the background shows.
            render?.RenderTimeline(e.Graphics, ClientSize.Width, ClientSize.Height);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    /// <summary>
    /// Sketches are drawn in the active view on its active snapshot; without an active snapshot
    /// the interactive modes do not start. Points are window pixels. Esc cancels.
    /// </summary>
    public partial class SketchManager
    {
        private unsafe viz.View* ActiveNativeView() => viz.InteractiveInput.ActiveView(m_sketchManager->m_core);

        private static List<viz.Vector3> ScreenPoints(List<viz.InteractivePick> picks)
        {
            return picks.Select(p => new viz.Vector3 { X = p.ScreenX, Y = p.ScreenY, Z = 0f }).ToList();
        }

        /// <summary>
        /// Lets the user draw a sketch of the type in the active view: two clicks for a line,
        /// arrow, rectangle, circle (centre, then a point on it), ellipse or fixed cloud (opposite
        /// corners); clicks ended by Enter/double click/right click for a polyline or cloud; a
        /// drag with the left button held for a freehand curve or pen stroke; one click for a text
        /// sketch (empty text). Reported through Created.
        /// </summary>
        public unsafe void CreateSketchInteractively(SketchType type)
        {
            var op = new viz.InteractiveOperation();
            switch (type)
            {
                case SketchType.Text:
                    op.MaxPoints = op.MinPoints = 1;
                    break;
                case SketchType.Line:
                case SketchType.Arrow:
                case SketchType.Circle:
                case SketchType.Ellipse:
                case SketchType.Rectangle:
                case SketchType.FixedCloud:
                    op.MaxPoints = op.MinPoints = 2;
                    break;
                case SketchType.Polyline:
                    op.MaxPoints = int.MaxValue;
                    op.MinPoints = 2;
                    break;
                case SketchType.Cloud:
                    op.MaxPoints = int.MaxValue;
                    op.MinPoints = 3;
                    break;
                case SketchType.FreehandCurve:
                case SketchType.Pen:
                    op.Drag = true;
                    op.MaxPoints = int.MaxValue;
                    op.MinPoints = 2;
                    break;
                default:
                    return;
            }
            BeginOnActiveSnapshot(op, (snapshot, picks) => m_sketchManager->CreateSketch(snapshot, type, ScreenPoints(picks), type == SketchType.Text ? string.Empty : null));
        }

        /// <summary>
        /// Lets the user click where a text sketch with the text goes. Reported through Created.
        /// </summary>
        public unsafe void CreateTextSketchInteractively(string text)
        {
            BeginOnActiveSnapshot(new viz.InteractiveOperation(), (snapshot, picks) => m_sketchManager->CreateSketch(snapshot, SketchType.Text, ScreenPoints(picks), text ?? string.Empty));
        }

        /// <summary>
        /// Lets the user drag a rectangle with the left button held in the active view; the
        /// sketches of the active snapshot that lie wholly inside it are deleted (each raises
        /// Deleted).
        /// </summary>
        public unsafe void DeleteSketchInRegionInteractively()
        {
            var op = new viz.InteractiveOperation { Drag = true, MaxPoints = int.MaxValue, MinPoints = 2 };
            BeginOnActiveSnapshot(op, (snapshot, picks) =>
            {
                float x0 = picks.Min(p => p.ScreenX), x1 = picks.Max(p => p.ScreenX);
                float y0 = picks.Min(p => p.ScreenY), y1 = picks.Max(p => p.ScreenY);
                var inside = new List<IntPtr>();
                foreach (viz.Sketch* s in m_sketchManager->m_sketches)
                {
                    if (s->pSnapshot != snapshot)
                        continue;
                    if (viz.SketchManager.GetScreenBounds(s, out float minX, out float minY, out float maxX, out float maxY)
                        && minX >= x0 && maxX <= x1 && minY >= y0 && maxY <= y1)
                        inside.Add((IntPtr)s);
                }
                foreach (var s in inside)
                    m_sketchManager->DeleteSketch((viz.Sketch*)s);
            });
        }

        private unsafe void BeginOnActiveSnapshot(viz.InteractiveOperation op, SketchCreation create)
        {
            viz.View* view = ActiveNativeView();
            if (view == null || view->ActiveSnapshot == null)
                return;
            int viewId = view->m_viewId;
            IntPtr snapshot = (IntPtr)view->ActiveSnapshot;
            op.Complete = picks =>
            {
                // The snapshot must still be the view's active one.
                viz.View* v = viz.View.FromId(viewId);
                if (v != null && (IntPtr)v->ActiveSnapshot == snapshot)
                    create((viz.Snapshot*)snapshot, picks);
            };
            viz.InteractiveInput.Begin(view, op);
            GC.KeepAlive(this);
        }

        private unsafe delegate void SketchCreation(viz.Snapshot* snapshot, List<viz.InteractivePick> picks);
    }
}

/*
 * Finds the empty parts of a 2D layout on a grid. Find sizes a square-celled grid from the layout
 * box, then marks cells filled in two passes per element: FillOutline samples each outline edge
 * and Mark flags the cell under each sample, and FillInside tests the centres of the cells inside
 * the element's box with Inside. Collect then flood-fills every unfilled, unlabelled cell into one
 * 4-connected region, sharing the filled and label grids with Find. Each region gets a
 * cell-aligned box, an area and a list of outline segments. Regions are returned sorted by area,
 * largest first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Finds the empty areas of a 2D projection layout: the layout box is laid over with a grid,
    /// cells covered by an element outline or lying inside one are filled, and each connected
    /// group of empty cells becomes a region with its box, area and outline. Regions come
    /// largest first.
    /// </summary>
    internal static class ProjectionEmptyRegionFinder
    {
        /// <summary>Cells along the longer side of the layout box.</summary>
        internal const int GridResolution = 128;

        internal class ElementInput
        {
            /// <summary>Closed outline of one element, in layout coordinates.</summary>
            public List<PointF> WorldVertices;
            /// <summary>
            /// Only bounds which cells FillInside tests; cells outside this box are never marked as
            /// inside, even if the outline reaches them.
            /// </summary>
            public RectangleF WorldBBox;
        }

        internal class Region
        {
            /// <summary>
            /// Snapped to the grid: it spans whole cells from the lowest to the highest cell index
            /// of the region.
            /// </summary>
            public RectangleF WorldBounds;
            /// <summary>
            /// Cell count times cell area, so it is quantised to the grid, not the exact empty
            /// area.
            /// </summary>
            public float Area;
            /// <summary>Outline as segments: segment i runs from OutlineSegmentsP1[i] to OutlineSegmentsP2[i].</summary>
            public List<PointF> OutlineSegmentsP1 = new List<PointF>();
            public List<PointF> OutlineSegmentsP2 = new List<PointF>();
        }

        internal class Result
        {
            /// <summary>
            /// Sorted by Area, descending; regions of equal area have no fixed order.
            /// </summary>
            public List<Region> AllRegions = new List<Region>();
        }

        internal static Result Find(RectangleF layout, List<ElementInput> elements)
        {
            var result = new Result();
            // A null element list or a layout with no width or height yields no regions at all.
            if (elements == null || layout.Width <= 0 || layout.Height <= 0) return result;

            // Cells are square. For a 256 x 64 layout, cell = 256 / 128 = 2, nx = 128 and ny = 32;
            // Ceiling and the minimum of 1 keep the grid covering the whole box.
            float cell = Math.Max(layout.Width, layout.Height) / GridResolution;
            int nx = Math.Max(1, (int)Math.Ceiling(layout.Width / cell));
            int ny = Math.Max(1, (int)Math.Ceiling(layout.Height / cell));
            var filled = new bool[nx, ny];

            foreach (ElementInput element in elements)
            {
                // Elements with fewer than two vertices have no edge and are ignored.
                if (element == null || element.WorldVertices == null || element.WorldVertices.Count < 2) continue;
                FillOutline(element.WorldVertices, layout, cell, nx, ny, filled);
                FillInside(element, layout, cell, nx, ny, filled);
            }

            var label = new int[nx, ny];
            // Label 0 means unvisited, so region ids start at 1.
            int next = 0;
            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    // Every empty cell not yet reached by an earlier flood fill starts a new
                    // region.
                    if (filled[i, j] || label[i, j] != 0) continue;
                    next++;
                    result.AllRegions.Add(Collect(i, j, next, filled, label, layout, cell, nx, ny));
                }
            }

            result.AllRegions.Sort((a, b) => b.Area.CompareTo(a.Area));
            return result;
        }

        private static void FillOutline(List<PointF> verts, RectangleF layout, float cell, int nx, int ny, bool[,] filled)
        {
            // Walks each pair of consecutive vertices k and k+1.
            for (int k = 0; k + 1 < verts.Count; k++)
            {
                PointF a = verts[k], b = verts[k + 1];
                double len = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                // Samples lie at most half a cell apart. With len 5 and cell 2, steps = ceil(5 /
                // 1) = 5, giving six samples including both ends.
                int steps = Math.Max(1, (int)Math.Ceiling(len / (cell * 0.5)));
                for (int s = 0; s <= steps; s++)
                {
                    double t = (double)s / steps;
                    Mark(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, layout, cell, nx, ny, filled);
                }
            }
        }

        private static void Mark(double x, double y, RectangleF layout, float cell, int nx, int ny, bool[,] filled)
        {
            int i = (int)Math.Floor((x - layout.X) / cell);
            int j = (int)Math.Floor((y - layout.Y) / cell);
            // Samples outside the layout box are dropped.
            if (i < 0 || j < 0 || i >= nx || j >= ny) return;
            filled[i, j] = true;
        }

        private static void FillInside(ElementInput element, RectangleF layout, float cell, int nx, int ny, bool[,] filled)
        {
            RectangleF box = element.WorldBBox;
            int i0 = Math.Max(0, (int)Math.Floor((box.Left - layout.X) / cell));
            int i1 = Math.Min(nx - 1, (int)Math.Floor((box.Right - layout.X) / cell));
            int j0 = Math.Max(0, (int)Math.Floor((box.Top - layout.Y) / cell));
            int j1 = Math.Min(ny - 1, (int)Math.Floor((box.Bottom - layout.Y) / cell));
            for (int i = i0; i <= i1; i++)
            {
                for (int j = j0; j <= j1; j++)
                {
                    // Cells already marked by the outline are not tested again.
                    if (filled[i, j]) continue;
                    double cx = layout.X + (i + 0.5) * cell;
                    double cy = layout.Y + (j + 0.5) * cell;
                    if (Inside(element.WorldVertices, cx, cy)) filled[i, j] = true;
                }
            }
        }

        /// <summary>
        /// Even-odd test against the closed polygon (the last vertex joins the first).
        /// </summary>
        private static bool Inside(List<PointF> verts, double x, double y)
        {
            bool inside = false;
            for (int a = 0, b = verts.Count - 1; a < verts.Count; b = a++)
            {
                double ya = verts[a].Y, yb = verts[b].Y;
                // Skips edges that do not cross the horizontal line at y; a kept edge always has
                // ya != yb, so the division below is never by zero.
                if ((ya > y) == (yb > y)) continue;
                double xCross = verts[a].X + (y - ya) * (verts[b].X - verts[a].X) / (yb - ya);
                // Each crossing to the right of the point toggles the state; an odd count means
                // inside.
                if (x < xCross) inside = !inside;
            }
            return inside;
        }

        private static Region Collect(int si, int sj, int id, bool[,] filled, int[,] label, RectangleF layout, float cell, int nx, int ny)
        {
            var region = new Region();
            var stack = new Stack<Point>();
            stack.Push(new Point(si, sj));
            // A cell is labelled when it is pushed, not when it is popped, so no cell enters the
            // stack twice.
            label[si, sj] = id;
            int minI = si, maxI = si, minJ = sj, maxJ = sj, count = 0;
            var cells = new List<Point>();
            while (stack.Count > 0)
            {
                Point p = stack.Pop();
                cells.Add(p);
                count++;
                minI = Math.Min(minI, p.X); maxI = Math.Max(maxI, p.X);
                minJ = Math.Min(minJ, p.Y); maxJ = Math.Max(maxJ, p.Y);
                // Only the four side neighbours join a region, so empty cells that touch only at a
                // corner form separate regions.
                foreach (Point q in new[] { new Point(p.X + 1, p.Y), new Point(p.X - 1, p.Y), new Point(p.X, p.Y + 1), new Point(p.X, p.Y - 1) })
                {
                    if (q.X < 0 || q.Y < 0 || q.X >= nx || q.Y >= ny) continue;
                    if (filled[q.X, q.Y] || label[q.X, q.Y] != 0) continue;
                    label[q.X, q.Y] = id;
                    stack.Push(q);
                }
            }

            region.WorldBounds = new RectangleF(layout.X + minI * cell, layout.Y + minJ * cell, (maxI - minI + 1) * cell, (maxJ - minJ + 1) * cell);
            // Three cells with cell = 2 give an area of 3 * 2 * 2 = 12.
            region.Area = count * cell * cell;

            // A cell side is on the outline when the cell beyond it is not in this region.
            foreach (Point p in cells)
            {
                float x0 = layout.X + p.X * cell, y0 = layout.Y + p.Y * cell;
                float x1 = x0 + cell, y1 = y0 + cell;
                // A side at the grid edge counts as outline too, because Same is false outside the
                // grid. Segments come one per cell side and in no particular order, and filled
                // cells enclosed by the region also add outline segments.
                if (!Same(p.X - 1, p.Y, id, label, nx, ny)) AddSegment(region, x0, y0, x0, y1);
                if (!Same(p.X + 1, p.Y, id, label, nx, ny)) AddSegment(region, x1, y0, x1, y1);
                if (!Same(p.X, p.Y - 1, id, label, nx, ny)) AddSegment(region, x0, y0, x1, y0);
                if (!Same(p.X, p.Y + 1, id, label, nx, ny)) AddSegment(region, x0, y1, x1, y1);
            }
            return region;
        }

        private static bool Same(int i, int j, int id, int[,] label, int nx, int ny)
        {
            return i >= 0 && j >= 0 && i < nx && j < ny && label[i, j] == id;
        }

        private static void AddSegment(Region region, float xa, float ya, float xb, float yb)
        {
            region.OutlineSegmentsP1.Add(new PointF(xa, ya));
            region.OutlineSegmentsP2.Add(new PointF(xb, yb));
        }
    }
}

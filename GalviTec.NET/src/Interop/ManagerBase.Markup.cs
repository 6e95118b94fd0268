/*
 * Places note and measurement labels on screen around the points they annotate, so that labels
 * avoid each other, avoid the model and keep their leader lines from crossing. One strategy
 * spreads labels along the perimeter of a ring rectangle in the angular order of their vertices.
 * Another builds a grid of candidate slots ("ports") inside a rectangle and picks slots with a
 * Hungarian minimum-distance assignment. Both strategies then count crossings between leader lines
 * that end at each label's box edge. Results are written into the shared MarkupArrangeItem objects
 * through Position and HasPosition, which the overlap and crossing checks read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using GalviTec.NET.Data;
using GalviTec.Markup;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace GalviTec.NET.Interop
{
    public partial class ManagerBase : VIZCoreBase
    {
        /// <summary>
        /// Returns false without touching items when bounds is empty or, unless allowCompressedSpan
        /// is set, when the labels do not fit at full spacing. Otherwise it writes Position and
        /// HasPosition on every item and returns true. Labels are first spread along the perimeter
        /// in angular order, and then the resulting points are reassigned to items by minimum
        /// distance.
        /// </summary>
        private bool MARKUP_TryArrangeTextRadially(
            List<MarkupArrangeItem> items,
            RectangleF bounds,
            float virtualWidth,
            float virtualHeight,
            bool allowCompressedSpan)
        {
            // A zero or negative size has no perimeter to walk.
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return false;
            }

            // Keep the original rectangular arrangement as much as possible.
            // A compressed fallback is used only to avoid forcing the camera
            // too far when the geometry is much larger than the text rectangle.
            if (!allowCompressedSpan && (bounds.Width < virtualWidth || bounds.Height < virtualHeight))
            {
                return false;
            }

            // spacing is the perimeter distance between neighbouring label centers: one label
            // width plus the gap.
            var spacing = virtualWidth + MARKUP_ArrangeGap;
            float perimeter = 2 * (bounds.Width + bounds.Height);

            // Example: 10 items at spacing 60 need 600 units, but a 100x150 rectangle has a
            // perimeter of 500. Strict mode fails here, and compressed mode shrinks spacing to
            // 500/10 = 50.
            if (items.Count * spacing > perimeter)
            {
                if (!allowCompressedSpan)
                {
                    return false;
                }

                // The floor of 1 keeps spacing positive, so the forward pass below still moves
                // strictly forward.
                spacing = Math.Max(1.0f, perimeter / items.Count);
            }

            PointF center = new PointF(
                bounds.Left + bounds.Width / 2f,
                bounds.Top + bounds.Height / 2f);

            // Each item is paired with its perimeter parameter, which is the clockwise distance
            // from the top-left corner to where the ray from the center through its vertex leaves
            // bounds. Sorting by that value gives the angular order around the center.
            var sortedByAngle = items.Select(x => new KeyValuePair<MarkupArrangeItem, float>(
                x,
                MARKUP_GetPerimeterParameter(bounds, center, x.Vertex)))
                .OrderBy(x => x.Value).ToList();

            // The sequence starts right after the widest empty arc between neighbouring labels,
            // including the wrap-around arc from the last label back to the first. Pushing labels
            // apart then spreads them into free space instead of across the wrap. startIndex stays
            // 0 when the wrap arc is widest.
            int startIndex = 0;
            float maxGap = sortedByAngle[0].Value + perimeter - sortedByAngle[sortedByAngle.Count - 1].Value;
            for (int i = 1; i < sortedByAngle.Count; i++)
            {
                // Example: values 10, 20 and 300 with perimeter 400. The wrap arc is 10+400-300 =
                // 110 and the arc from 20 to 300 is 280, so startIndex becomes 2 and the order is
                // 300, 10, 20.
                float gap = sortedByAngle[i].Value - sortedByAngle[i - 1].Value;
                if (gap > maxGap)
                {
                    maxGap = gap;
                    startIndex = i;
                }
            }

            // The circular order is unrolled into an increasing sequence by adding one perimeter
            // to values that wrap past the end. In the example above the sequence becomes 300,
            // 410, 420.
            float[] parameters = new float[sortedByAngle.Count];
            for (int i = 0; i < sortedByAngle.Count; i++)
            {
                float parameter = sortedByAngle[(startIndex + i) % sortedByAngle.Count].Value;
                if (i > 0 && parameter < parameters[0])
                {
                    parameter += perimeter;
                }

                parameters[i] = parameter;
            }

            // Preserve the angular order while pushing apart labels that are too close.
            float[] forward = (float[])parameters.Clone();
            // Forward pass: each parameter is raised to at least spacing past its predecessor,
            // which keeps the order and never lets two labels sit closer than spacing.
            for (int i = 1; i < forward.Length; i++)
            {
                forward[i] = Math.Max(forward[i], forward[i - 1] + spacing);
            }

            // The last label must stay spacing short of the first label's position one lap later,
            // or it would wrap onto it. For example, with first 300, perimeter 400 and spacing 50,
            // the last may not pass 650. When clamped, the backward pass pulls earlier labels back
            // to keep the spacing.
            float lastAllowedParameter = forward[0] + perimeter - spacing;
            if (forward[forward.Length - 1] > lastAllowedParameter)
            {
                forward[forward.Length - 1] = lastAllowedParameter;
                for (int i = forward.Length - 2; i >= 0; i--)
                {
                    forward[i] = Math.Min(forward[i], forward[i + 1] - spacing);
                }
            }

            // Uses the same rotation as parameters, so forward[i] belongs to orderedItems[i].
            var orderedItems = new MarkupArrangeItem[sortedByAngle.Count];
            for (int i = 0; i < sortedByAngle.Count; i++)
            {
                orderedItems[i] = sortedByAngle[(startIndex + i) % sortedByAngle.Count].Key;
            }

            for (int i = 0; i < orderedItems.Length; i++)
            {
                // Parameters past one lap are wrapped back onto the rectangle by
                // MARKUP_GetPerimeterPoint.
                orderedItems[i].Position = MARKUP_GetPerimeterPoint(
                    bounds,
                    forward[i],
                    perimeter);
                orderedItems[i].HasPosition = true;
            }

            // The placed points become a pool of ports indexed like items. The minimum-distance
            // assignment may give an item a port placed for another item. If the assignment fails,
            // the identity mapping keeps each item on its own point.
            var ports = items.Select(x => x.Position).ToList();
            int[] bestAssignment = MARKUP_TryCreateMinimumDistanceBoundaryAssignment(
                items,
                ports,
                out MarkupBoundaryAssignmentResult assignmentSolution)
                    ? assignmentSolution.Assignment
                    : Enumerable.Range(0, items.Count).ToArray();

            // Runs on bestAssignment before it is applied, so any reordering it makes takes effect
            // in the loop below.
            MARKUP_ReduceActualLeaderLineCrossings(items, ports, bestAssignment);

            // Reads from the separate ports list of PointF copies, so overwriting
            // items[i].Position does not disturb later lookups.
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Position = ports[bestAssignment[i]];
            }

            return true;
        }

        /// <summary>
        /// Perimeter parameter ranges run clockwise from the top-left corner: the top edge covers
        /// 0..W, the right edge W..W+H, the bottom edge W+H..2W+H and the left edge 2W+H..2W+2H.
        /// The ray from center through vertex is scaled by t, the smaller factor that reaches a
        /// vertical or a horizontal edge.
        /// </summary>
        private static float MARKUP_GetPerimeterParameter(
            RectangleF bounds,
            PointF center,
            PointF vertex)
        {
            float dx = vertex.X - center.X;
            float dy = vertex.Y - center.Y;
            // A vertex at the center has no direction, so it is treated as pointing right and
            // lands on the middle of the right edge.
            if (Math.Abs(dx) < 0.0001f && Math.Abs(dy) < 0.0001f)
            {
                dx = 1;
            }

            float tx = dx > 0 ? (bounds.Right - center.X) / dx :
                dx < 0 ? (bounds.Left - center.X) / dx : float.PositiveInfinity;
            float ty = dy > 0 ? (bounds.Bottom - center.Y) / dy :
                dy < 0 ? (bounds.Top - center.Y) / dy : float.PositiveInfinity;
            // Example: bounds (0,0,100,50) give center (50,25). Vertex (80,25) has dx 30, so tx =
            // 50/30 and ty is infinite. The exit point is (100,25), which returns 100 + 25 = 125.
            float t = Math.Min(tx, ty);

            float x = center.X + dx * t;
            float y = center.Y + dy * t;
            // Clamping absorbs float rounding so the point lies on the rectangle.
            x = Math.Max(bounds.Left, Math.Min(bounds.Right, x));
            y = Math.Max(bounds.Top, Math.Min(bounds.Bottom, y));

            // Edges are matched within 0.5 in the order top, right, bottom, so a corner takes the
            // value of the earlier edge. Anything that matches none of them is treated as the left
            // edge.
            if (Math.Abs(y - bounds.Top) <= 0.5f)
            {
                return x - bounds.Left;
            }

            if (Math.Abs(x - bounds.Right) <= 0.5f)
            {
                return bounds.Width + (y - bounds.Top);
            }

            if (Math.Abs(y - bounds.Bottom) <= 0.5f)
            {
                return bounds.Width + bounds.Height + (bounds.Right - x);
            }

            return 2 * bounds.Width + bounds.Height + (bounds.Bottom - y);
        }

        /// <summary>
        /// Inverse of MARKUP_GetPerimeterParameter. Example: for 100x50 with perimeter 300, a
        /// parameter of 525 wraps to 225. Subtracting 100 for the top edge leaves 125, subtracting
        /// 50 for the right edge leaves 75, and the result is (25,50) on the bottom edge.
        /// </summary>
        private static PointF MARKUP_GetPerimeterPoint(
            RectangleF bounds,
            float parameter,
            float perimeter)
        {
            float p = parameter % perimeter;
            // C# % keeps the dividend's sign, so negative parameters need one lap added.
            if (p < 0)
            {
                p += perimeter;
            }

            if (p < bounds.Width)
            {
                return new PointF(bounds.Left + p, bounds.Top);
            }

            p -= bounds.Width;
            if (p < bounds.Height)
            {
                return new PointF(bounds.Right, bounds.Top + p);
            }

            p -= bounds.Height;
            if (p < bounds.Width)
            {
                return new PointF(bounds.Right - p, bounds.Bottom);
            }

            p -= bounds.Width;
            return new PointF(bounds.Left, bounds.Bottom - p);
        }

        /// <summary>
        /// Builds the rectangle that carries the ring of labels. It takes the box around all
        /// vertices, grows it to include the model's current screen box, pads it by 2% of the
        /// smaller view side plus half a label, and clips it to the view margins. For example, an
        /// 800x600 view gives a padding of 12.
        /// </summary>
        private RectangleF MARKUP_CreateRingBounds(
            Camera camera,
            List<MarkupArrangeItem> items,
            Size viewSize,
            float virtualWidth,
            float virtualHeight)
        {
            // items must be non-empty, since Min and Max throw on an empty sequence.
            float minX = items.Min(x => x.Vertex.X);
            float maxX = items.Max(x => x.Vertex.X);
            float minY = items.Min(x => x.Vertex.Y);
            float maxY = items.Max(x => x.Vertex.Y);

            var modelScreenBounds = MARKUP_GetModelScreenBounds(camera);
            if (modelScreenBounds.HasValue)
            {
                // Measurement labels must not cover the model itself.  The current
                // camera projection is the fixed obstacle; projecting the model
                // corners after moving the camera can expand the rectangle forever.
                minX = Math.Min(minX, modelScreenBounds.Value.Left);
                minY = Math.Min(minY, modelScreenBounds.Value.Top);
                maxX = Math.Max(maxX, modelScreenBounds.Value.Right);
                maxY = Math.Max(maxY, modelScreenBounds.Value.Bottom);
            }

            float padding = Math.Min(viewSize.Width, viewSize.Height) * 0.02f;
            RectangleF viewBounds = MARKUP_CreateViewBounds(viewSize);

            // The half label size means a label centered on this perimeter reaches inward only to
            // the padded box edge, unless clipping to the view pulls that side in.
            return RectangleF.FromLTRB(
                Math.Max(minX - padding - virtualWidth / 2, viewBounds.Left),
                Math.Max(minY - padding - virtualHeight / 2, viewBounds.Top),
                Math.Min(maxX + padding + virtualWidth / 2, viewBounds.Right),
                Math.Min(maxY + padding + virtualHeight / 2, viewBounds.Bottom));
        }

        /// <summary>
        /// Projects the eight corners of the scene bounding box through the given camera and
        /// returns their screen bounding rectangle. Corners that the screen-position check rejects
        /// are skipped. Returns null when no corner passes the check or when any call throws.
        /// </summary>
        private RectangleF? MARKUP_GetModelScreenBounds(Camera camera)
        {
            try
            {
                var boundingBox = VIZCore.Scene.GetBoundingBox();

                // The starting values are inverted so that the first accepted corner sets both the
                // minimum and the maximum.
                float minX = float.MaxValue;
                float minY = float.MaxValue;
                float maxX = float.MinValue;
                float maxY = float.MinValue;
                bool hasVisibleCorner = false;

                // Bits 0, 1 and 2 of i choose min or max for X, Y and Z, which enumerates all
                // eight corners.
                for (int i = 0; i < 8; i++)
                {
                    float x = (i & 1) == 0 ? boundingBox.Min.X : boundingBox.Max.X;
                    float y = (i & 2) == 0 ? boundingBox.Min.Y : boundingBox.Max.Y;
                    float z = (i & 4) == 0 ? boundingBox.Min.Z : boundingBox.Max.Z;

                    var projected = camera.ToScreenPosition(new Vector3(x, y, z));
                    var point = new PointF(projected.X, projected.Y);
                    if (!MARKUP_IsValidScreenPosition(point))
                    {
                        continue;
                    }

                    hasVisibleCorner = true;
                    minX = Math.Min(minX, point.X);
                    minY = Math.Min(minY, point.Y);
                    maxX = Math.Max(maxX, point.X);
                    maxY = Math.Max(maxY, point.Y);
                }

                if (!hasVisibleCorner)
                {
                    return null;
                }

                return RectangleF.FromLTRB(minX, minY, maxX, maxY);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Interpolates each edge linearly: t = 0 gives from, t = 1 gives to, and 0.5 gives the
        /// rectangle midway between them.
        /// </summary>
        private static RectangleF MARKUP_LerpBounds(
            RectangleF from,
            RectangleF to,
            float t)
        {
            return RectangleF.FromLTRB(
                from.Left + (to.Left - from.Left) * t,
                from.Top + (to.Top - from.Top) * t,
                from.Right + (to.Right - from.Right) * t,
                from.Bottom + (to.Bottom - from.Bottom) * t);
        }

        /// <summary>
        /// Insets the view by MARKUP_ArrangeMargin on every side.
        /// </summary>
        private RectangleF MARKUP_CreateViewBounds(Size viewSize)
        {
            return RectangleF.FromLTRB(
                MARKUP_ArrangeMargin,
                MARKUP_ArrangeMargin,
                viewSize.Width - MARKUP_ArrangeMargin,
                viewSize.Height - MARKUP_ArrangeMargin);
        }

        /// <summary>
        /// Tries boundary ports for each gap and corner-mode combination and drops ports that
        /// overlap occupied rectangles. It keeps the candidate with the fewest leader-line
        /// crossings, breaking ties by smaller total distance. Returns null when no combination has
        /// enough ports or a solvable assignment.
        /// </summary>
        private MarkupBoundaryAssignmentResult MARKUP_FindBestBoundaryAssignment(
            List<MarkupArrangeItem> items,
            RectangleF bounds,
            float virtualWidth,
            float virtualHeight,
            List<RectangleF> occupied)
        {
            MarkupBoundaryAssignmentResult best = null;

            // First use the normal gap, then fall back to no gap at all.
            float[] gaps = new float[] { MARKUP_ArrangeGap, 0 };
            MarkupBoundaryCornerMode[] modes = new MarkupBoundaryCornerMode[]
            {
                MarkupBoundaryCornerMode.Horizontal,
                MarkupBoundaryCornerMode.Vertical
            };

            foreach (float gap in gaps)
            {
                foreach (MarkupBoundaryCornerMode mode in modes)
                {
                    var ports = MARKUP_CreateBoundaryPorts(
                        bounds,
                        virtualWidth,
                        virtualHeight,
                        gap,
                        mode);

                    if (occupied != null)
                    {
                        ports = ports.Where(x =>
                            !MARKUP_IsBoundaryPortOccupied(
                                x,
                                virtualWidth,
                                virtualHeight,
                                occupied)).ToList();
                    }

                    // The assignment needs at least one distinct port per item.
                    if (ports.Count < items.Count)
                    {
                        continue;
                    }

                    if (!MARKUP_TryCreateMinimumDistanceBoundaryAssignment(
                        items,
                        ports,
                        out MarkupBoundaryAssignmentResult candidate))
                    {
                        continue;
                    }

                    // Crossing count and distance are recomputed after the reduction, because it
                    // works on candidate.Assignment in place.
                    MARKUP_ReduceActualLeaderLineCrossings(
                        items,
                        candidate.Ports,
                        candidate.Assignment);

                    candidate.LeaderLineCrossingCount =
                        MARKUP_CountActualLeaderLineCrossings(
                            items,
                            candidate.Ports,
                            candidate.Assignment);

                    candidate.TotalDistance = MARKUP_GetTotalAssignmentDistance(
                        items,
                        candidate.Ports,
                        candidate.Assignment);

                    if (best == null ||
                        candidate.LeaderLineCrossingCount < best.LeaderLineCrossingCount ||
                        (candidate.LeaderLineCrossingCount == best.LeaderLineCrossingCount &&
                         candidate.TotalDistance < best.TotalDistance))
                    {
                        best = candidate;
                    }
                }

                // The zero-gap layout is tried only when the normal gap gave no result or left
                // crossings. A crossing-free normal-gap result wins even if zero gap would be
                // shorter.
                if (best != null && best.LeaderLineCrossingCount == 0)
                {
                    break;
                }
            }

            return best;
        }

        /// <summary>
        /// Generates candidate label centers in a frame just inside bounds, made of rows along the
        /// top and bottom and columns at the left and right. Each slot is one label size, separated
        /// by gap. The corner mode decides whether the rows or the columns occupy the corner cells,
        /// so that slots from both never overlap there.
        /// </summary>
        private static List<PointF> MARKUP_CreateBoundaryPorts(
            RectangleF bounds,
            float virtualWidth,
            float virtualHeight,
            float gap,
            MarkupBoundaryCornerMode cornerMode)
        {
            var ports = new List<PointF>();

            float left = bounds.Left;
            float top = bounds.Top;
            float right = bounds.Right;
            float bottom = bounds.Bottom;

            // A rectangle smaller than one label yields no ports at all.
            if (right - left < virtualWidth || bottom - top < virtualHeight)
            {
                return ports;
            }

            float topY = top + virtualHeight / 2f;
            float bottomY = bottom - virtualHeight / 2f;
            float leftX = left + virtualWidth / 2f;
            float rightX = right - virtualWidth / 2f;

            float horizontalMinX;
            float horizontalMaxX;
            float verticalMinY;
            float verticalMaxY;

            if (cornerMode == MarkupBoundaryCornerMode.Horizontal)
            {
                // The upper/lower rows may extend to the rectangle corners.
                // The left/right columns leave the two corner areas alone.
                horizontalMinX = left + virtualWidth / 2f;
                horizontalMaxX = right - virtualWidth / 2f;
                // In Horizontal mode the first column slot sits one full label plus gap below the
                // top row, centered at top + h + gap + h/2. The last column slot mirrors this at
                // the bottom.
                verticalMinY = top + virtualHeight + gap + virtualHeight / 2f;
                verticalMaxY = bottom - virtualHeight - gap - virtualHeight / 2f;
            }
            else
            {
                // The left/right columns may extend to the rectangle corners.
                // The upper/lower rows leave the two corner areas alone.
                horizontalMinX = left + virtualWidth + gap + virtualWidth / 2f;
                horizontalMaxX = right - virtualWidth - gap - virtualWidth / 2f;
                verticalMinY = top + virtualHeight / 2f;
                verticalMaxY = bottom - virtualHeight / 2f;
            }

            // A bottom row or right column is added only when it lies at least one label plus gap
            // from its opposite. Example: height 100, label height 30 and gap 10 give topY 15 and
            // bottomY 85, and since 70 >= 40 both rows are kept.
            bool doubleLayerVertical =
                (bottomY - topY) >= (virtualHeight + gap);
            bool doubleLayerHorizontal =
                (rightX - leftX) >= (virtualWidth + gap);

            var horizontalCoords = MARKUP_CreateBoundaryCoordinates(
                horizontalMinX,
                horizontalMaxX,
                virtualWidth,
                gap);
            foreach (float x in horizontalCoords)
            {
                ports.Add(new PointF(x, topY));
                if (doubleLayerVertical)
                {
                    ports.Add(new PointF(x, bottomY));
                }
            }

            var verticalCoords = MARKUP_CreateBoundaryCoordinates(
                verticalMinY,
                verticalMaxY,
                virtualHeight,
                gap);
            foreach (float y in verticalCoords)
            {
                ports.Add(new PointF(leftX, y));
                if (doubleLayerHorizontal)
                {
                    ports.Add(new PointF(rightX, y));
                }
            }

            return ports;
        }

        /// <summary>
        /// Returns as many centers as fit between minCenter and maxCenter at step span+gap, with
        /// the group centered in the range. Example: min 0, max 100, span 30 and gap 10 give step
        /// 40 and count floor(100/40)+1 = 3. The used length is 80, the start is 10, and the
        /// centers are 10, 50 and 90.
        /// </summary>
        private static List<float> MARKUP_CreateBoundaryCoordinates(
            float minCenter,
            float maxCenter,
            float span,
            float gap)
        {
            var coords = new List<float>();
            if (span <= 0 || maxCenter < minCenter)
            {
                return coords;
            }

            float step = span + gap;
            // With span positive, step is non-positive only when gap <= -span, and then a single
            // center is produced.
            int count = step > 0 ?
                (int)Math.Floor((maxCenter - minCenter) / step) + 1 :
                1;

            if (count <= 0)
            {
                return coords;
            }

            float used = (count - 1) * step;
            float start = minCenter + (maxCenter - minCenter - used) / 2f;
            for (int i = 0; i < count; i++)
            {
                coords.Add(start + i * step);
            }

            return coords;
        }

        /// <summary>
        /// Treats the port as a label-sized rectangle centered on it and tests it against every
        /// occupied rectangle.
        /// </summary>
        private static bool MARKUP_IsBoundaryPortOccupied(
            PointF port,
            float virtualWidth,
            float virtualHeight,
            List<RectangleF> occupied)
        {
            if (occupied == null || occupied.Count == 0)
            {
                return false;
            }

            var virtualRect = new RectangleF(
                port.X - virtualWidth / 2f,
                port.Y - virtualHeight / 2f,
                virtualWidth,
                virtualHeight);

            return occupied.Any(x => virtualRect.IntersectsWith(x));
        }

        /// <summary>
        /// Fills a cost matrix with straight-line distances from each item's vertex to each port
        /// and solves it with the Hungarian method. Each item gets a distinct port, and the sum of
        /// distances is minimal. The result keeps the ports list itself and Assignment, which maps
        /// item index to port index.
        /// </summary>
        private static bool MARKUP_TryCreateMinimumDistanceBoundaryAssignment(
            List<MarkupArrangeItem> items,
            List<PointF> ports,
            out MarkupBoundaryAssignmentResult solution)
        {
            solution = null;
            if (items == null || ports == null || items.Count == 0 || ports.Count < items.Count)
            {
                return false;
            }

            int itemCount = items.Count;
            int portCount = ports.Count;
            var costs = new double[itemCount, portCount];

            for (int i = 0; i < itemCount; i++)
            {
                for (int j = 0; j < portCount; j++)
                {
                    double dx = items[i].Vertex.X - ports[j].X;
                    double dy = items[i].Vertex.Y - ports[j].Y;
                    costs[i, j] = Math.Sqrt(dx * dx + dy * dy);
                }
            }

            if (!MARKUP_TryHungarianAssignment(costs, out int[] assignment))
            {
                return false;
            }

            solution = new MarkupBoundaryAssignmentResult
            {
                Ports = ports,
                Assignment = assignment,
                TotalDistance = MARKUP_GetTotalAssignmentDistance(items, ports, assignment),
                LeaderLineCrossingCount = MARKUP_CountActualLeaderLineCrossings(items, ports, assignment)
            };
            return true;
        }

        /// <summary>
        /// Rectangular Hungarian algorithm with potentials, for rows &lt;= columns. The arrays are
        /// 1-based, and column 0 is a dummy that holds the row being inserted. u and v are row and
        /// column potentials, p[j] is the row matched to column j, and way[j] is the previous
        /// column on the shortest augmenting path.
        /// </summary>
        private static bool MARKUP_TryHungarianAssignment(
            double[,] costs,
            out int[] assignment)
        {
            assignment = null;
            if (costs == null)
            {
                return false;
            }

            int rowCount = costs.GetLength(0);
            int colCount = costs.GetLength(1);
            if (rowCount == 0 || colCount < rowCount)
            {
                return false;
            }

            // Sentinel for unreached reduced costs. If delta is still about this large, no column
            // can be reached.
            const double infinity = 1e100;

            var u = new double[rowCount + 1];
            var v = new double[colCount + 1];
            var p = new int[colCount + 1];
            var way = new int[colCount + 1];

            // Rows are inserted one at a time. Each insertion grows a Dijkstra-like tree of
            // columns from column 0 until it reaches a column with no row, where p[j0] == 0.
            for (int i = 1; i <= rowCount; i++)
            {
                p[0] = i;
                int j0 = 0;
                var minValues = Enumerable.Repeat(infinity, colCount + 1).ToArray();
                var used = new bool[colCount + 1];

                do
                {
                    used[j0] = true;
                    int i0 = p[j0];
                    double delta = infinity;
                    int j1 = 0;

                    for (int j = 1; j <= colCount; j++)
                    {
                        if (used[j])
                        {
                            continue;
                        }

                        // Reduced cost from the row just reached to column j. minValues[j] keeps
                        // the best value so far, and way[j] records which tree column led to it.
                        double value = costs[i0 - 1, j - 1] - u[i0] - v[j];
                        if (value < minValues[j])
                        {
                            minValues[j] = value;
                            way[j] = j0;
                        }

                        if (minValues[j] < delta)
                        {
                            delta = minValues[j];
                            j1 = j;
                        }
                    }

                    if (j1 == 0 || delta >= infinity / 2.0)
                    {
                        return false;
                    }

                    // Shifting potentials by delta keeps every reduced cost non-negative and makes
                    // the edge to j1 tight. Tree rows and columns absorb the shift, and the other
                    // columns have their pending minima lowered by delta.
                    for (int j = 0; j <= colCount; j++)
                    {
                        if (used[j])
                        {
                            u[p[j]] += delta;
                            v[j] -= delta;
                        }
                        else
                        {
                            minValues[j] -= delta;
                        }
                    }

                    j0 = j1;
                }
                while (p[j0] != 0);

                // Walks back along way and moves each row one column along the augmenting path,
                // which frees a column for the newly inserted row.
                do
                {
                    int j1 = way[j0];
                    p[j0] = p[j1];
                    j0 = j1;
                }
                while (j0 != 0);
            }

            // Converts the column-to-row mapping into row-to-column. Success requires every row to
            // be matched.
            assignment = Enumerable.Repeat(-1, rowCount).ToArray();
            for (int j = 1; j <= colCount; j++)
            {
                if (p[j] > 0 && p[j] <= rowCount)
                {
                    assignment[p[j] - 1] = j - 1;
                }
            }

            return assignment.All(x => x >= 0);
        }

        /// <summary>
        /// Counts item pairs whose leader lines cross, checking all n(n-1)/2 pairs. Each line runs
        /// from the vertex to the point where it meets the label's box edge, not to the label
        /// center.
        /// </summary>
        private static int MARKUP_CountActualLeaderLineCrossings(
            List<MarkupArrangeItem> items,
            List<PointF> ports,
            int[] assignment)
        {
            int crossingCount = 0;
            for (int i = 0; i < items.Count - 1; i++)
            {
                var textPosition1 = ports[assignment[i]];
                var lineEndPoint1 = MARKUP_GetLeaderLineTextBoundaryPoint(
                    items[i].Vertex,
                    textPosition1,
                    items[i].Size);

                for (int j = i + 1; j < items.Count; j++)
                {
                    var textPosition2 = ports[assignment[j]];
                    var lineEndPoint2 = MARKUP_GetLeaderLineTextBoundaryPoint(
                        items[j].Vertex,
                        textPosition2,
                        items[j].Size);

                    if (MARKUP_SegmentsIntersect(
                        items[i].Vertex,
                        lineEndPoint1,
                        items[j].Vertex,
                        lineEndPoint2))
                    {
                        crossingCount++;
                    }
                }
            }

            return crossingCount;
        }

        /// <summary>
        /// Sums the same Euclidean vertex-to-port distances that the assignment minimizes.
        /// </summary>
        private static double MARKUP_GetTotalAssignmentDistance(
            List<MarkupArrangeItem> items,
            List<PointF> ports,
            int[] assignment)
        {
            double total = 0;
            for (int i = 0; i < items.Count; i++)
            {
                double dx = items[i].Vertex.X - ports[assignment[i]].X;
                double dy = items[i].Vertex.Y - ports[assignment[i]].Y;
                total += Math.Sqrt(dx * dx + dy * dy);
            }
            return total;
        }

        /// <summary>
        /// Same test as MARKUP_CountActualLeaderLineCrossings, but on each item's current Position.
        /// Items without a position are skipped, and it stops at the first crossing.
        /// </summary>
        private static bool MARKUP_HasCurrentLeaderLineCrossing(List<MarkupArrangeItem> items)
        {
            if (items == null || items.Count < 2)
            {
                return false;
            }

            for (int i = 0; i < items.Count - 1; i++)
            {
                if (!items[i].HasPosition)
                {
                    continue;
                }

                var lineEndPoint1 = MARKUP_GetLeaderLineTextBoundaryPoint(
                    items[i].Vertex,
                    items[i].Position,
                    items[i].Size);

                for (int j = i + 1; j < items.Count; j++)
                {
                    if (!items[j].HasPosition)
                    {
                        continue;
                    }

                    var lineEndPoint2 = MARKUP_GetLeaderLineTextBoundaryPoint(
                        items[j].Vertex,
                        items[j].Position,
                        items[j].Size);

                    if (MARKUP_SegmentsIntersect(
                        items[i].Vertex,
                        lineEndPoint1,
                        items[j].Vertex,
                        lineEndPoint2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ratio is the fraction of the center-to-vertex vector that reaches the nearer edge of the
        /// label's half-size box. Example: center (0,0), size 40x20 and vertex (100,10) give xRatio
        /// 0.2 and yRatio 1, so the point is (20,2). When the vertex coincides with the center, the
        /// center itself is returned.
        /// </summary>
        private static PointF MARKUP_GetLeaderLineTextBoundaryPoint(
            PointF vertex,
            PointF textPosition,
            SizeF textSize)
        {
            float dx = vertex.X - textPosition.X;
            float dy = vertex.Y - textPosition.Y;

            float xRatio = Math.Abs(dx) > 0.0001f ?
                textSize.Width / 2f / Math.Abs(dx) : float.PositiveInfinity;
            float yRatio = Math.Abs(dy) > 0.0001f ?
                textSize.Height / 2f / Math.Abs(dy) : float.PositiveInfinity;

            float ratio = Math.Min(xRatio, yRatio);
            if (float.IsInfinity(ratio))
            {
                return textPosition;
            }

            return new PointF(textPosition.X + dx * ratio, textPosition.Y + dy * ratio);
        }

        /// <summary>
        /// Detects proper crossings from the signs of the orientations, using a 0.0001 tolerance,
        /// and then detects collinear touching. Segments that share their first points or their
        /// second points within tolerance are reported as not intersecting.
        /// </summary>
        private static bool MARKUP_SegmentsIntersect(
            PointF p1,
            PointF p2,
            PointF q1,
            PointF q2)
        {
            if (MARKUP_GetScreenDistance(p1, q1) <= 0.0001f)
            {
                return false;
            }

            if (MARKUP_GetScreenDistance(p2, q2) <= 0.0001f)
            {
                return false;
            }

            float d1 = MARKUP_GetCrossProduct(p1, p2, q1);
            float d2 = MARKUP_GetCrossProduct(p1, p2, q2);
            float d3 = MARKUP_GetCrossProduct(q1, q2, p1);
            float d4 = MARKUP_GetCrossProduct(q1, q2, p2);

            if (((d1 > 0.0001f && d2 < -0.0001f) || (d1 < -0.0001f && d2 > 0.0001f)) &&
                ((d3 > 0.0001f && d4 < -0.0001f) || (d3 < -0.0001f && d4 > 0.0001f)))
            {
                return true;
            }

            // An endpoint that lies on the other segment's line counts as touching only when it
            // falls inside that segment's bounding box.
            if (Math.Abs(d1) <= 0.0001f && MARKUP_IsPointOnSegment(p1, p2, q1))
            {
                return true;
            }

            if (Math.Abs(d2) <= 0.0001f && MARKUP_IsPointOnSegment(p1, p2, q2))
            {
                return true;
            }

            if (Math.Abs(d3) <= 0.0001f && MARKUP_IsPointOnSegment(q1, q2, p1))
            {
                return true;
            }

            if (Math.Abs(d4) <= 0.0001f && MARKUP_IsPointOnSegment(q1, q2, p2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Z component of (b−a)×(p−a). It is zero when p lies on line ab and has opposite signs on
        /// the two sides of the line.
        /// </summary>
        private static float MARKUP_GetCrossProduct(
            PointF a,
            PointF b,
            PointF p)
        {
            return (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
        }

        /// <summary>
        /// Checks only the bounding box, so it is meaningful only after a collinearity check, as in
        /// MARKUP_SegmentsIntersect.
        /// </summary>
        private static bool MARKUP_IsPointOnSegment(
            PointF a,
            PointF b,
            PointF p)
        {
            return p.X >= Math.Min(a.X, b.X) - 0.0001f &&
                   p.X <= Math.Max(a.X, b.X) + 0.0001f &&
                   p.Y >= Math.Min(a.Y, b.Y) - 0.0001f &&
                   p.Y <= Math.Max(a.Y, b.Y) + 0.0001f;
        }

        /// <summary>
        /// Grows the rectangle by padding on every side.
        /// </summary>
        private static RectangleF MARKUP_ExpandRectangle(RectangleF rectangle, float padding)
        {
            return new RectangleF(
                rectangle.Left - padding,
                rectangle.Top - padding,
                rectangle.Width + padding * 2f,
                rectangle.Height + padding * 2f);
        }

        /// <summary>
        /// Uses the screen size that NoteItem reports when both sides are positive. Otherwise it
        /// measures the text in the default font family at the style's text size in pixels, with a
        /// minimum of 10x10. Both cases then add 10 on each axis for the label background.
        /// </summary>
        private SizeF MARKUP_GetNoteArrangeTextSize(Note note)
        {
            var temp = new NoteItem(VIZCore, note);

            SizeF textSize;
            if (temp.ScreenDisplaySize.Width > 0 &&
                temp.ScreenDisplaySize.Height > 0)
            {
                textSize = temp.ScreenDisplaySize;
            }
            else
            {
                // The int cast truncates a fractional text size before the font is built.
                float fontSize = (int)temp.CustomStyle.TextSize;
                using (var font = new Font(
                    SystemFonts.DefaultFont.FontFamily,
                    fontSize,
                    FontStyle.Regular,
                    GraphicsUnit.Pixel))
                {
                    var size = TextRenderer.MeasureText(
                        note.Text ?? string.Empty,
                        font,
                        Size.Empty,
                        TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

                    textSize = new SizeF(
                        Math.Max(size.Width, 10),
                        Math.Max(size.Height, 10));
                }
            }

            // Include the label background padding.
            return new SizeF(textSize.Width + 10, textSize.Height + 10);
        }

        /// <summary>
        /// True when any placed label overlaps an occupied rectangle or another placed label. Both
        /// sides of each test are padded, so the effective clearance is twice the padding, and the
        /// padding is never below 2.
        /// </summary>
        private bool MARKUP_HasTextOverlap(
            List<MarkupArrangeItem> items,
            List<RectangleF> occupied)
        {
            float padding = Math.Max(2.0f, MARKUP_ArrangePadding + MARKUP_ArrangeGap / 2f);

            for (int i = 0; i < items.Count; i++)
            {
                if (!items[i].HasPosition)
                {
                    continue;
                }

                var rect1 = MARKUP_GetTextRectangle(
                    items[i].Position,
                    items[i].Size,
                    padding);

                foreach (var occupiedRect in occupied)
                {
                    if (rect1.IntersectsWith(MARKUP_ExpandRectangle(occupiedRect, padding)))
                    {
                        return true;
                    }
                }

                for (int j = i + 1; j < items.Count; j++)
                {
                    if (!items[j].HasPosition)
                    {
                        continue;
                    }

                    var rect2 = MARKUP_GetTextRectangle(
                        items[j].Position,
                        items[j].Size,
                        padding);

                    if (rect1.IntersectsWith(rect2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static float MARKUP_GetScreenDistance(
            PointF position1,
            PointF position2)
        {
            float dx = position2.X - position1.X;
            float dy = position2.Y - position1.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Returns a rectangle centered on position, sized to the label plus padding on every side.
        /// </summary>
        private static RectangleF MARKUP_GetTextRectangle(
            PointF position,
            SizeF size,
            float padding)
        {
            return new RectangleF(
                position.X - size.Width / 2f - padding,
                position.Y - size.Height / 2f - padding,
                size.Width + padding * 2f,
                size.Height + padding * 2f);
        }

        /// <summary>
        /// Does nothing unless a file is open. It gathers visible surface notes, followed by
        /// visible movable measurements, into one object list for the list-based overload.
        /// </summary>
        internal void MARKUP_FitAndArrangeText(Size viewSize)
        {
            if (VIZCore == null || !VIZCore.IsFileOpened)
            {
                return;
            }

            var markupItems = new List<object>();

            // Notes: visible Surface notes only.
            markupItems.AddRange(VIZCore.NoteManager.Notes
                .Where(x => x.IsVisible && x.Type == NoteType.Surface)
                .Cast<object>());

            // Measurements: visible movable measurements only.
            markupItems.AddRange(VIZCore.MeasureManager.Measures
                .Where(x => x.IsVisible && x.IsMovable)
                .Cast<object>());

            MARKUP_FitAndArrangeText(markupItems, viewSize);
        }
    }
}

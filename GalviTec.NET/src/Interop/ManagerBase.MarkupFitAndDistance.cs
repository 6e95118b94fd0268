/*
 * Repositions the leader-line text of surface notes and movable measures in the active view, so
 * labels stop overlapping, stop running past the view edge and stop crossing each other; it can
 * also set every label to a fixed world distance from its anchor. MARKUP_FitAndArrangeTextInView
 * picks the on-screen candidates and passes them to MARKUP_FitAndArrangeText. That method projects
 * everything to screen space, blocks out the labels it will not move, decides whether a
 * rearrangement is needed, and writes accepted screen positions back as world text positions
 * inside BeginUpdate/EndUpdate. The view size and per-key vertex positions saved by
 * MARKUP_SaveArrangeViewState carry state between runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GalviTec.Markup;
using GalviTec.NET.Data;

namespace GalviTec.NET.Interop
{
    /// <summary>Manager 계층에서 공유하는 내부 상태입니다.</summary>
    public partial class ManagerBase
    {
        /// <summary>
        /// Candidates are visible Surface notes and visible movable measures for which
        /// MARKUP_IsVertexInsideView accepts either the projected anchor vertex or the projected
        /// text point. A label with only its text on screen therefore still qualifies. Screen-type
        /// notes are never candidates here. Nothing happens if no file is open, there is no camera,
        /// a view side is zero or negative, or no candidate is found.
        /// </summary>
        internal void MARKUP_FitAndArrangeTextInView(Size viewSize)
        {
            if (VIZCore == null || !VIZCore.IsFileOpened)
                return;

            if (VIZCore.ViewManager.ActiveView == null || VIZCore.ViewManager.ActiveView.Camera == null)
                return;

            if (viewSize.Width <= 0 || viewSize.Height <= 0)
                return;

            Camera camera = VIZCore.ViewManager.ActiveView.Camera;
            List<object> markups = new List<object>();

            foreach (Note note in VIZCore.NoteManager.Notes)
            {
                if (!note.IsVisible || note.Type != NoteType.Surface)
                    continue;

                // Only X and Y of the projection are tested; the depth is dropped.
                Vector3 vertexScreen = camera.ToScreenPosition(MARKUP_GetNoteArrangeVertex(note));
                Vector3 textScreen = camera.ToScreenPosition(note.TextPosition);
                PointF vertex = new PointF(vertexScreen.X, vertexScreen.Y);
                PointF text = new PointF(textScreen.X, textScreen.Y);

                if (MARKUP_IsVertexInsideView(vertex, viewSize) ||
                    MARKUP_IsVertexInsideView(text, viewSize))
                {
                    markups.Add(note);
                }
            }

            foreach (Measure measure in VIZCore.MeasureManager.Measures)
            {
                if (!measure.IsVisible || !measure.IsMovable)
                    continue;

                Vector3 vertexScreen = camera.ToScreenPosition(MARKUP_GetMeasureArrangeVertex(measure));
                Vector3 textScreen = camera.ToScreenPosition(measure.TextPosition);
                PointF vertex = new PointF(vertexScreen.X, vertexScreen.Y);
                PointF text = new PointF(textScreen.X, textScreen.Y);

                if (MARKUP_IsVertexInsideView(vertex, viewSize) ||
                    MARKUP_IsVertexInsideView(text, viewSize))
                {
                    markups.Add(measure);
                }
            }

            if (markups.Count == 0)
                return;

            MARKUP_FitAndArrangeText(markups, viewSize);
        }

        /// <summary>
        /// Every other visible note and measure stays fixed and contributes two rectangles. One is
        /// a reserved rectangle grown by MARKUP_ArrangePadding plus half of MARKUP_ArrangeGap; the
        /// other is an exact, unpadded one. MARKUP_TryArrangeTextToBoundary receives these lists
        /// and the candidates only when a trigger below fires. Afterwards, entries still flagged
        /// HasPosition are written back.
        /// </summary>
        internal void MARKUP_FitAndArrangeText(List<object> markups, Size viewSize)
        {
            if (VIZCore == null || !VIZCore.IsFileOpened || markups == null || markups.Count == 0)
                return;

            if (VIZCore.ViewManager.ActiveView == null || VIZCore.ViewManager.ActiveView.Camera == null)
                return;

            if (viewSize.Width <= 0 || viewSize.Height <= 0)
                return;

            Camera camera = VIZCore.ViewManager.ActiveView.Camera;
            List<MarkupArrangeItem> items = new List<MarkupArrangeItem>();
            List<RectangleF> reservedRects = new List<RectangleF>();
            List<RectangleF> exactRects = new List<RectangleF>();

            List<Note> notes = VIZCore.NoteManager.Notes.ToList();
            List<Measure> measures = VIZCore.MeasureManager.Measures.ToList();
            // The cache is pruned against the full current measure list before any
            // MARKUP_GetMeasureArrangeVertex call in this run.
            MARKUP_PruneArrangeVertexCache(measures);
            // These are the keys of the markups being moved, with null keys dropped. The loops
            // below compare them with "N"+ID and "M"+ID strings so that only labels that stay put
            // become fixed rectangles.
            HashSet<string> keys = new HashSet<string>(markups
                .Select(MARKUP_GetArrangeKey)
                .Where(x => x != null));

            foreach (Note note in notes)
            {
                if (!note.IsVisible || keys.Contains("N" + note.ID))
                    continue;

                SizeF size = MARKUP_GetNoteArrangeTextSize(note);
                PointF position;
                if (note.Type == NoteType.Screen)
                {
                    // Screen notes store TextPosition as fractions of the view, so X 0.5 in an
                    // 800-pixel-wide view gives 400 px. Other notes are projected through the
                    // camera.
                    position = new PointF(
                        note.TextPosition.X * viewSize.Width,
                        note.TextPosition.Y * viewSize.Height);
                }
                else
                {
                    Vector3 textScreen = camera.ToScreenPosition(note.TextPosition);
                    position = new PointF(textScreen.X, textScreen.Y);
                }

                // Each of two neighbouring labels adds half a gap, so the space between them
                // totals one full gap.
                reservedRects.Add(MARKUP_GetTextRectangle(position, size,
                    MARKUP_ArrangePadding + MARKUP_ArrangeGap / 2f));
                exactRects.Add(MARKUP_GetTextRectangle(position, size, 0f));
            }

            foreach (Measure measure in measures)
            {
                if (!measure.IsVisible || keys.Contains("M" + measure.ID))
                    continue;

                Vector3 textScreen = camera.ToScreenPosition(measure.TextPosition);
                PointF position = new PointF(textScreen.X, textScreen.Y);
                SizeF size = MARKUP_GetMeasureArrangeTextSize(measure);
                reservedRects.Add(MARKUP_GetTextRectangle(position, size,
                    MARKUP_ArrangePadding + MARKUP_ArrangeGap / 2f));
                exactRects.Add(MARKUP_GetTextRectangle(position, size, 0f));
            }

            // Screen notes, hidden markups, non-movable measures and objects that are neither Note
            // nor Measure are skipped. So is any item whose anchor or text
            // MARKUP_IsValidScreenPosition rejects.
            foreach (object markup in markups)
            {
                Note note = markup as Note;
                Measure measure = markup as Measure;

                if (note != null)
                {
                    if (!note.IsVisible || note.Type != NoteType.Surface)
                        continue;

                    Vector3 vertexScreen = camera.ToScreenPosition(MARKUP_GetNoteArrangeVertex(note));
                    Vector3 textScreen = camera.ToScreenPosition(note.TextPosition);
                    PointF vertex = new PointF(vertexScreen.X, vertexScreen.Y);
                    PointF text = new PointF(textScreen.X, textScreen.Y);

                    if (!MARKUP_IsValidScreenPosition(vertex) || !MARKUP_IsValidScreenPosition(text))
                        continue;

                    items.Add(new MarkupArrangeItem
                    {
                        Markup = note,
                        Vertex = vertex,
                        Position = text,
                        HasPosition = true,
                        Size = MARKUP_GetNoteArrangeTextSize(note)
                    });
                    // Without this continue a note would fall into the measure branch, where
                    // measure is null.
                    continue;
                }

                if (measure == null || !measure.IsVisible || !measure.IsMovable)
                    continue;

                Vector3 measureVertexScreen = camera.ToScreenPosition(MARKUP_GetMeasureArrangeVertex(measure));
                Vector3 measureTextScreen = camera.ToScreenPosition(measure.TextPosition);
                PointF measureVertex = new PointF(measureVertexScreen.X, measureVertexScreen.Y);
                PointF measureText = new PointF(measureTextScreen.X, measureTextScreen.Y);

                if (!MARKUP_IsValidScreenPosition(measureVertex) || !MARKUP_IsValidScreenPosition(measureText))
                    continue;

                items.Add(new MarkupArrangeItem
                {
                    Markup = measure,
                    Vertex = measureVertex,
                    Position = measureText,
                    HasPosition = true,
                    Size = MARKUP_GetMeasureArrangeTextSize(measure)
                });
            }

            if (items.Count == 0)
                return;

            // Items are ordered left to right by anchor X, with ties broken by Y, so the
            // arrangement sees them in screen order whatever the input order was.
            items.Sort((a, b) =>
            {
                if (a.Vertex.X == b.Vertex.X)
                    return a.Vertex.Y.CompareTo(b.Vertex.Y);

                return a.Vertex.X.CompareTo(b.Vertex.X);
            });

            // A rearrangement has four triggers: text overlapping the fixed exact rectangles or
            // other text, text past a view edge, crossing leader lines, or a view state changed
            // since the last save. If none holds, only the state is recorded and nothing moves.
            bool hasOverlap = MARKUP_HasTextOverlap(items, exactRects);
            // For example, in an 800×600 view a text rectangle whose Right is 812 counts as
            // outside.
            bool hasOutside = items.Any(x =>
            {
                RectangleF textRect = MARKUP_GetTextRectangle(x.Position, x.Size, 0f);
                return textRect.Left < 0f ||
                       textRect.Top < 0f ||
                       textRect.Right > viewSize.Width ||
                       textRect.Bottom > viewSize.Height;
            });
            bool hasCrossing = MARKUP_HasCurrentLeaderLineCrossing(items);
            bool hasViewChanged = MARKUP_HasArrangeViewStateChanged(items, viewSize);

            if (!hasOverlap && !hasOutside && !hasCrossing && !hasViewChanged)
            {
                MARKUP_SaveArrangeViewState(items, viewSize);
                return;
            }

            // If the arrangement fails, positions stay as they are and the previously saved view
            // state is left untouched.
            if (!MARKUP_TryArrangeTextToBoundary(camera, items, viewSize, reservedRects, exactRects))
                return;

            MARKUP_SaveArrangeViewState(items, viewSize);

            // The finally block makes EndUpdate run even if a conversion throws partway through
            // the loop.
            BeginUpdate();
            try
            {
                foreach (MarkupArrangeItem item in items)
                {
                    if (!item.HasPosition)
                        continue;

                    Note note = item.Markup as Note;
                    Measure measure = item.Markup as Measure;
                    Vector3 originalText = note != null ? note.TextPosition : measure.TextPosition;
                    Vector3 originalTextScreen = camera.ToScreenPosition(originalText);

                    // Items that the arrangement left within 0.01 px of their current projected
                    // text are not rewritten.
                    if (Math.Abs(item.Position.X - originalTextScreen.X) < 0.01f &&
                        Math.Abs(item.Position.Y - originalTextScreen.Y) < 0.01f)
                    {
                        continue;
                    }

                    Vector3 point = note != null ?
                        MARKUP_GetNoteArrangeVertex(note) :
                        MARKUP_GetMeasureArrangeVertex(measure);
                    Vector3 pointScreen = camera.ToScreenPosition(point);
                    // The target screen point is unprojected at the anchor's screen depth, so the
                    // text lands at the same depth as the vertex.
                    Vector3 textWorld = camera.ToWorldPosition(new Vector3(
                        item.Position.X,
                        item.Position.Y,
                        pointScreen.Z));

                    // As a round-trip check, the world point is projected again and used only if
                    // it lands within 2 px of the target on each axis. Target (400, 300) with
                    // reprojection (401.5, 299) passes; (403, 300) is skipped, and a skipped item
                    // keeps its old position.
                    Vector3 textScreen = camera.ToScreenPosition(textWorld);
                    PointF textScreenPoint = new PointF(textScreen.X, textScreen.Y);

                    if (!MARKUP_IsValidScreenPosition(textScreenPoint))
                        continue;

                    if (Math.Abs(textScreenPoint.X - item.Position.X) > 2f ||
                        Math.Abs(textScreenPoint.Y - item.Position.Y) > 2f)
                    {
                        continue;
                    }

                    if (note != null)
                        note.TextPosition = textWorld;
                    else
                        measure.TextPosition = textWorld;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Replaces the recorded view size and the per-key vertex screen positions with those of
        /// this run, then marks the record as present. Items with a null key are left out.
        /// </summary>
        private void MARKUP_SaveArrangeViewState(List<MarkupArrangeItem> items, Size viewSize)
        {
            _markupArrangeLastViewSize = viewSize;
            _markupArrangeLastVertexScreenPositions.Clear();

            foreach (MarkupArrangeItem item in items)
            {
                string key = MARKUP_GetArrangeKey(item.Markup);
                if (key != null)
                    _markupArrangeLastVertexScreenPositions[key] = item.Vertex;
            }

            _hasMarkupArrangeViewState = true;
        }

        /// <summary>
        /// This is a local search over the port assignment, changed in place. assignment[i] indexes
        /// ports for item i, and the leader line runs from the item's vertex to
        /// MARKUP_GetLeaderLineTextBoundaryPoint for that port and the item's text size. A null
        /// argument or an assignment whose length differs from items leaves everything untouched.
        /// </summary>
        private static void MARKUP_ReduceActualLeaderLineCrossings(
            List<MarkupArrangeItem> items,
            List<PointF> ports,
            int[] assignment)
        {
            if (items == null || ports == null || assignment == null ||
                assignment.Length != items.Count)
            {
                return;
            }

            int currentCrossings = MARKUP_CountActualLeaderLineCrossings(items, ports, assignment);
            // The pass limit is max(16, n²): 3 items allow 16 passes and 6 allow 36. The loop ends
            // early at zero crossings or when a whole pass finds no improving swap.
            int maxImprovementPasses = Math.Max(16, items.Count * items.Count);
            for (int pass = 0; pass < maxImprovementPasses && currentCrossings > 0; pass++)
            {
                bool improved = false;
                // The !improved condition ends the scan after the first accepted swap, so the next
                // pass recomputes port points from the updated assignment.
                for (int first = 0; first < items.Count - 1 && !improved; first++)
                {
                    PointF firstPort = MARKUP_GetLeaderLineTextBoundaryPoint(
                        items[first].Vertex,
                        ports[assignment[first]],
                        items[first].Size);

                    for (int second = first + 1; second < items.Count; second++)
                    {
                        PointF secondPort = MARKUP_GetLeaderLineTextBoundaryPoint(
                            items[second].Vertex,
                            ports[assignment[second]],
                            items[second].Size);

                        if (!MARKUP_SegmentsIntersect(items[first].Vertex, firstPort, items[second].Vertex, secondPort))
                            continue;

                        // A swap only moves the two items' own lines, so the change in crossings
                        // that involve them is the exact change in the total. This keeps
                        // currentCrossings right without a full recount.
                        int oldCrossings = MARKUP_CountActualCrossingsInvolving(
                            items,
                            ports,
                            assignment,
                            first,
                            second);

                        int swappedPort = assignment[first];
                        assignment[first] = assignment[second];
                        assignment[second] = swappedPort;

                        int newCrossings = MARKUP_CountActualCrossingsInvolving(
                            items,
                            ports,
                            assignment,
                            first,
                            second);

                        // For example, 3 crossings before and 1 after lowers currentCrossings by
                        // 2. An equal or higher count is undone below.
                        if (newCrossings < oldCrossings)
                        {
                            currentCrossings += newCrossings - oldCrossings;
                            improved = true;
                            break;
                        }

                        // Restores the original pair; swappedPort still holds the first item's old
                        // port.
                        assignment[second] = assignment[first];
                        assignment[first] = swappedPort;
                    }
                }

                if (!improved)
                    break;
            }
        }

        /// <summary>
        /// Counts the pair's own crossing once, plus each crossing of either line with another
        /// item's line. A third line crossing both counts twice, so a crossing pair that both also
        /// cross item k gives 3. Indices and assignment entries must be valid for items and ports.
        /// </summary>
        private static int MARKUP_CountActualCrossingsInvolving(
            List<MarkupArrangeItem> items,
            List<PointF> ports,
            int[] assignment,
            int first,
            int second)
        {
            int crossings = 0;
            PointF firstPort = MARKUP_GetLeaderLineTextBoundaryPoint(
                items[first].Vertex,
                ports[assignment[first]],
                items[first].Size);
            PointF secondPort = MARKUP_GetLeaderLineTextBoundaryPoint(
                items[second].Vertex,
                ports[assignment[second]],
                items[second].Size);

            if (MARKUP_SegmentsIntersect(items[first].Vertex, firstPort, items[second].Vertex, secondPort))
                crossings++;

            for (int index = 0; index < items.Count; index++)
            {
                if (index == first || index == second)
                    continue;

                PointF otherPort = MARKUP_GetLeaderLineTextBoundaryPoint(
                    items[index].Vertex,
                    ports[assignment[index]],
                    items[index].Size);

                if (MARKUP_SegmentsIntersect(items[first].Vertex, firstPort, items[index].Vertex, otherPort))
                    crossings++;

                if (MARKUP_SegmentsIntersect(items[second].Vertex, secondPort, items[index].Vertex, otherPort))
                    crossings++;
            }

            return crossings;
        }

        /// <summary>
        /// Applies the distance to every visible Surface note and every visible movable measure.
        /// </summary>
        internal void MARKUP_SetTextDistance(float distance)
        {
            if (VIZCore == null || !VIZCore.IsFileOpened)
                return;

            List<object> markups = VIZCore.NoteManager.Notes
                .Where(x => x.IsVisible && x.Type == NoteType.Surface)
                .Cast<object>()
                .Concat(VIZCore.MeasureManager.Measures
                    .Where(x => x.IsVisible && x.IsMovable)
                    .Cast<object>())
                .ToList();

            MARKUP_SetTextDistance(markups, distance);
        }

        /// <summary>
        /// Moves each accepted text along the ray from its anchor vertex through its current
        /// position, to exactly distance world units from the anchor. A negative distance changes
        /// nothing, and zero puts the text on the anchor. For example, anchor (0,0,0), text (3,4,0)
        /// and distance 10 give (6,8,0).
        /// </summary>
        internal void MARKUP_SetTextDistance(List<object> markups, float distance)
        {
            if (VIZCore == null || !VIZCore.IsFileOpened || markups == null || distance < 0f)
                return;

            BeginUpdate();
            try
            {
                foreach (object markup in markups)
                {
                    Note note = markup as Note;
                    Measure measure = markup as Measure;
                    if (note != null)
                    {
                        if (!note.IsVisible || note.Type != NoteType.Surface)
                            continue;
                    }
                    else if (measure == null || !measure.IsVisible || !measure.IsMovable)
                    {
                        continue;
                    }

                    Vector3 point = note != null ?
                        MARKUP_GetNoteArrangeVertex(note) :
                        MARKUP_GetMeasureArrangeVertex(measure);
                    Vector3 textPosition = note != null ? note.TextPosition : measure.TextPosition;
                    Vector3 fromPoint = textPosition - point;

                    // Text lying on its anchor has no direction to keep, so it is left in place
                    // rather than normalizing a near-zero vector.
                    if (fromPoint.Length <= 0.0001f)
                        continue;

                    Vector3 newTextPosition = point + fromPoint.Normalized() * distance;
                    if (note != null)
                        note.TextPosition = newTextPosition;
                    else
                        measure.TextPosition = newTextPosition;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}

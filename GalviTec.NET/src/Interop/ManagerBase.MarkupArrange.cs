using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.Markup;
using GalviTec.NET.Data;

namespace GalviTec.NET.Interop
{
    public partial class ManagerBase
    {
        /// <summary>
        /// Distance in pixels kept between the arranged labels and the view border.
        /// </summary>
        internal float MARKUP_ArrangeMargin
        {
            get { return _markupArrangeMargin; }
            set { _markupArrangeMargin = Math.Max(0.0f, value); }
        }

        /// <summary>
        /// Padding in pixels added around each label when it is tested against obstacles.
        /// </summary>
        internal float MARKUP_ArrangePadding
        {
            get { return _markupArrangePadding; }
            set { _markupArrangePadding = Math.Max(0.0f, value); }
        }

        /// <summary>
        /// Gap in pixels between two neighbouring labels.
        /// </summary>
        internal float MARKUP_ArrangeGap
        {
            get { return _markupArrangeGap; }
            set { _markupArrangeGap = Math.Max(0.0f, value); }
        }

        /// <summary>
        /// A projected position is usable when both coordinates are finite numbers.
        /// </summary>
        private static bool MARKUP_IsValidScreenPosition(PointF position)
        {
            return !float.IsNaN(position.X) && !float.IsInfinity(position.X) &&
                   !float.IsNaN(position.Y) && !float.IsInfinity(position.Y);
        }

        /// <summary>
        /// True when the position is valid and lies inside the view, borders included.
        /// </summary>
        private static bool MARKUP_IsVertexInsideView(PointF position, Size viewSize)
        {
            if (!MARKUP_IsValidScreenPosition(position))
                return false;

            return position.X >= 0f && position.X <= viewSize.Width &&
                   position.Y >= 0f && position.Y <= viewSize.Height;
        }

        /// <summary>
        /// The leader of a note points at its target, so that is the point the label is arranged
        /// around.
        /// </summary>
        private static Vector3 MARKUP_GetNoteArrangeVertex(Note note)
        {
            return note.TargetPosition;
        }

        /// <summary>
        /// A measure has no separate anchor, so the text position it had when it was first arranged
        /// is kept per ID and used as the anchor from then on. Moving the label therefore does not
        /// move its anchor.
        /// </summary>
        private Vector3 MARKUP_GetMeasureArrangeVertex(Measure measure)
        {
            Vector3 vertex;
            if (_measureArrangeVertexById.TryGetValue(measure.ID, out vertex))
                return vertex;

            vertex = measure.TextPosition;
            _measureArrangeVertexById[measure.ID] = vertex;
            return vertex;
        }

        /// <summary>
        /// Records the anchor of a measure that was just created, before its label is moved.
        /// </summary>
        internal void MARKUP_CacheMeasureArrangeVertex(Measure measure)
        {
            if (measure == null)
                return;

            _measureArrangeVertexById[measure.ID] = measure.TextPosition;
        }

        /// <summary>
        /// Forgets the cached anchors and the saved view state, e.g. when the model is closed.
        /// </summary>
        internal void MARKUP_ClearArrangeCache()
        {
            _measureArrangeVertexById.Clear();
            _markupArrangeLastVertexScreenPositions.Clear();
            _markupArrangeLastViewSize = Size.Empty;
            _hasMarkupArrangeViewState = false;
        }

        /// <summary>
        /// Drops the cached anchors of measures that no longer exist.
        /// </summary>
        private void MARKUP_PruneArrangeVertexCache(List<Measure> measures)
        {
            if (_measureArrangeVertexById.Count == 0)
                return;

            HashSet<uint> alive = new HashSet<uint>(measures.Where(x => x != null).Select(x => x.ID));
            foreach (uint id in _measureArrangeVertexById.Keys.ToList())
            {
                if (!alive.Contains(id))
                    _measureArrangeVertexById.Remove(id);
            }
        }

        /// <summary>
        /// "N" + ID for a note, "M" + ID for a measure, null for anything else.
        /// </summary>
        private static string MARKUP_GetArrangeKey(object markup)
        {
            Note note = markup as Note;
            if (note != null)
                return "N" + note.ID;

            Measure measure = markup as Measure;
            if (measure != null)
                return "M" + measure.ID;

            return null;
        }

        /// <summary>
        /// The measure text itself is drawn by the engine, so its size is measured on a sample value
        /// with the measure's decimal places and unit, in the measure's text size.
        /// </summary>
        private SizeF MARKUP_GetMeasureArrangeTextSize(Measure measure)
        {
            var settings = VIZCore.SettingsManager.Measure;
            var style = measure.CustomStyle;

            int fontSize = style != null && style.TextSize.HasValue ? style.TextSize.Value : settings.TextSize;
            int decimals = style != null && style.DecimalPlace.HasValue ? style.DecimalPlace.Value : settings.DecimalPlace;
            bool unit = style != null && style.IsUnitEnabled.HasValue ? style.IsUnitEnabled.Value : settings.IsUnitEnabled;

            string sample = "000000";
            if (decimals > 0)
                sample += "." + new string('0', decimals);
            if (unit)
                sample += " mm";

            SizeF textSize;
            using (var font = new Font(
                SystemFonts.DefaultFont.FontFamily,
                Math.Max(fontSize, 1),
                FontStyle.Regular,
                GraphicsUnit.Pixel))
            {
                var size = TextRenderer.MeasureText(
                    sample,
                    font,
                    Size.Empty,
                    TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

                textSize = new SizeF(
                    Math.Max(size.Width, 10),
                    Math.Max(size.Height, 10));
            }

            // Include the label background padding, as for notes.
            return new SizeF(textSize.Width + 10, textSize.Height + 10);
        }

        /// <summary>
        /// True when there is no saved state, the view size changed, the set of arranged markups
        /// changed, or an anchor moved on screen by more than half a pixel.
        /// </summary>
        private bool MARKUP_HasArrangeViewStateChanged(List<MarkupArrangeItem> items, Size viewSize)
        {
            if (!_hasMarkupArrangeViewState)
                return true;

            if (viewSize != _markupArrangeLastViewSize)
                return true;

            int count = 0;
            foreach (MarkupArrangeItem item in items)
            {
                string key = MARKUP_GetArrangeKey(item.Markup);
                if (key == null)
                    continue;

                count++;
                PointF last;
                if (!_markupArrangeLastVertexScreenPositions.TryGetValue(key, out last))
                    return true;

                if (Math.Abs(last.X - item.Vertex.X) > 0.5f ||
                    Math.Abs(last.Y - item.Vertex.Y) > 0.5f)
                {
                    return true;
                }
            }

            return count != _markupArrangeLastVertexScreenPositions.Count;
        }

        /// <summary>
        /// Places the labels on a ring around the content, or on the view border when the ring has
        /// too few free slots; the ring pass without slots is the last resort. Every label gets the
        /// size of the largest one, so any label fits any slot. Returns false and restores every
        /// item when no placement is found.
        /// </summary>
        private bool MARKUP_TryArrangeTextToBoundary(
            Camera camera,
            List<MarkupArrangeItem> items,
            Size viewSize,
            List<RectangleF> reservedRects,
            List<RectangleF> exactRects)
        {
            if (items == null || items.Count == 0)
                return false;

            float virtualWidth = items.Max(x => x.Size.Width) + MARKUP_ArrangePadding * 2f;
            float virtualHeight = items.Max(x => x.Size.Height) + MARKUP_ArrangePadding * 2f;

            var saved = items.Select(x => new KeyValuePair<PointF, bool>(x.Position, x.HasPosition)).ToList();

            RectangleF ringBounds = MARKUP_CreateRingBounds(camera, items, viewSize, virtualWidth, virtualHeight);
            RectangleF viewBounds = MARKUP_CreateViewBounds(viewSize);

            MarkupBoundaryAssignmentResult best = null;
            if (ringBounds.Width > 0 && ringBounds.Height > 0)
                best = MARKUP_FindBestBoundaryAssignment(items, ringBounds, virtualWidth, virtualHeight, reservedRects);

            if (best == null && viewBounds.Width > 0 && viewBounds.Height > 0)
                best = MARKUP_FindBestBoundaryAssignment(items, viewBounds, virtualWidth, virtualHeight, reservedRects);

            if (best != null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].Position = best.Ports[best.Assignment[i]];
                    items[i].HasPosition = true;
                }
                return true;
            }

            // No slot layout fits: spread the labels along the ring, first without and then with
            // compression. A result that still overlaps the fixed labels is not kept.
            if (MARKUP_TryArrangeTextRadially(items, ringBounds, virtualWidth, virtualHeight, false) &&
                !MARKUP_HasTextOverlap(items, exactRects))
            {
                return true;
            }

            if (MARKUP_TryArrangeTextRadially(items, viewBounds, virtualWidth, virtualHeight, true))
                return true;

            for (int i = 0; i < items.Count; i++)
            {
                items[i].Position = saved[i].Key;
                items[i].HasPosition = saved[i].Value;
            }
            return false;
        }

        /// <summary>
        /// Subscribes to the decal manager's Closed event at most once per manager. On Closed the
        /// arrow-decal registry is emptied; the decals themselves are gone with the model.
        /// </summary>
        private void ARROWDECAL_HookCleanup()
        {
            if (_ArrowDecalCleanupHooked || VIZCore == null)
                return;

            _ArrowDecalCleanupHooked = true;
            VIZCore.DecalManager.Closed += (sender, e) =>
            {
                _DicArrowDecal.Clear();
            };
        }
    }
}

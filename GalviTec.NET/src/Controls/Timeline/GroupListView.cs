/*
 * Draws a tree of animation groups as a flat, scrollable list of rows that sits beside the
 * timeline tracks. Rebuild turns the animation's valid groups into a tree of Row nodes, and
 * RebuildFlatRows lists the expanded part of that tree in pre-order in _flatRows. Painting, hit
 * testing, row positions and the visible-row query all walk _flatRows from TopVisibleIndex, adding
 * each row's height until the control height is reached, so they agree on where each row sits.
 * Mouse input toggles expansion or changes the selection set and raises the matching events. The
 * inner scroll bar and TopVisibleIndex keep each other in step through SyncScrollBar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    /// <summary>
    /// 타임라인 좌측의 애니메이션 그룹 리스트 컨트롤.
    /// - 그룹(AnimationGroup)을 트리(Depth)로 표시하고 접힘/펼침을 지원한다.
    /// - 컨트롤 자신이 전체 영역을 그리면서 내부 스크롤바로 TopVisibleIndex 를 제어한다.
    /// - 행 높이는 타임라인 우측 트랙 높이를 반환하는 Delegate(RowHeightProvider)로 동적 결정.
    /// </summary>
    internal class GroupListView : Control
    {
        #region 이벤트

        /// <summary>
        /// 선택 상태가 변했을 때 발생
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// 위아래 스크롤에 의해 최상단에 보이는 행의 index가 변했을 때 발생
        /// </summary>
        public event EventHandler TopVisibleIndexChanged;
        /// <summary>
        /// 그룹 확장/축소 아이콘을 눌러 트리 구성이 변했을 때 발생
        /// </summary>
        public event EventHandler ExpandCollapseChanged;
        /// <summary>
        /// 행을 좌클릭으로 더블 클릭했을 때 발생. 해당 행의 Item 을 전달한다.
        /// </summary>
        public event EventHandler<AnimationGroupItem> RowDoubleClick;

        #endregion

        #region 속성

        /// <summary>
        /// 각 행의 높이를 AnimationGroupItem 단위로 제공하는 Provider.
        /// </summary>
        public Func<AnimationGroupItem, int> RowHeightProvider;

        /// <summary>
        /// 현재 화면 맨 위 행의 index
        /// </summary>
        public int TopVisibleIndex
        {
            get { return _topVisibleIndex; }
            set
            {
                // The value is held to the range of flat rows, e.g. with 5 rows, 9 becomes 4 and
                // -2 becomes 0; with no rows it is 0.
                int clamped = MathUtil.Clamp(value, 0, System.Math.Max(0, _flatRows.Count - 1));
                // This early return also stops the loop between the setter and the scroll bar's
                // ValueChanged handler, since SyncScrollBar writes the same value back.
                if (_topVisibleIndex == clamped) { return; }
                _topVisibleIndex = clamped;
                SyncScrollBar();
                Invalidate();
                TopVisibleIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region 상수

        /// <summary>
        /// 한 레벨 들여쓰기 폭 (픽셀)
        /// </summary>
        private const int IndentWidth = 16;
        /// <summary>
        /// 확장/축소 아이콘 크기
        /// </summary>
        private const int GlyphSize = 9;
        /// <summary>
        /// 확장/축소 아이콘 뒤 텍스트 간격
        /// </summary>
        private const int TextLeftPadding = 4;

        #endregion

        #region 보조 클래스

        /// <summary>
        /// 실제 트리 노드. Flat 표시 시에는 펼쳐진 노드만 _flatRows 에 포함된다.
        /// </summary>
        private class Row
        {
            public AnimationGroupItem Item;
            public Row Parent;
            public bool HasChildren
            {
                get { return Children.Count > 0; }
            }
            public List<Row> Children = new List<Row>();
            /// <summary>
            /// New rows start expanded, so a Rebuild shows every level and drops any earlier
            /// collapse state.
            /// </summary>
            public bool Expanded = true;
        }

        #endregion

        #region 필드

        private readonly List<Row> _roots = new List<Row>();
        /// <summary>
        /// Only the rows reachable through expanded parents, in pre-order; this is the index space
        /// of TopVisibleIndex and the scroll bar.
        /// </summary>
        private readonly List<Row> _flatRows = new List<Row>();
        /// <summary>
        /// Rows can stay in this set after their parent collapses, even though they are no longer
        /// in _flatRows.
        /// </summary>
        private readonly HashSet<Row> _selection = new HashSet<Row>();
        /// <summary>
        /// The pivot row for Shift-click range selection.
        /// </summary>
        private Row _selectionAnchor;
        private int _topVisibleIndex;

        /// <summary>
        /// 우측 트랙 영역(TimelineRender)과 완전히 분리된 전용 스크롤바
        /// </summary>
        private readonly VScrollBar _scrollBar;

        // 색상
        public Color RowLineColor = Color.FromArgb(235, 235, 235);
        public Color TrackLineColor = Color.FromArgb(242, 242, 242);
        public Color SelectionBackColor = Color.FromArgb(204, 224, 245);
        public Color SelectionBorderColor = Color.FromArgb(120, 170, 220);
        public Color GlyphColor = Color.FromArgb(90, 90, 90);

        #endregion

        #region 생성자
        public GroupListView()
        {
            // The control paints everything itself, double-buffered, and repaints on resize.
            SetStyle(ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw, true);

            _scrollBar = new VScrollBar();
            _scrollBar.Dock = DockStyle.Right;
            _scrollBar.SmallChange = 1;
            // With LargeChange 1, the scroll bar's Value can reach Maximum, which is the last flat
            // row index.
            _scrollBar.LargeChange = 1;
            _scrollBar.ValueChanged += (s, e) => { TopVisibleIndex = _scrollBar.Value; };
            Controls.Add(_scrollBar);
        }

        #endregion

        #region 트리 관리

        /// <summary>
        /// 리스트를 완전히 비운다. (새 Animation이 없는 초기 상태)
        /// </summary>
        public void ClearRows()
        {
            _roots.Clear();
            // _topVisibleIndex is set directly, so TopVisibleIndexChanged is not raised here.
            _selection.Clear();
            _selectionAnchor = null;
            _topVisibleIndex = 0;
            RebuildFlatRows();
            Invalidate();
        }

        /// <summary>
        /// Animation.Groups 를 기반으로 트리 + Flat 뷰를 재구성한다.
        /// </summary>
        public void Rebuild(Animation animation)
        {
            _roots.Clear();
            _selection.Clear();
            _selectionAnchor = null;

            if (animation != null && animation.IsActive)
            {
                // seq numbers rows in pre-order across all roots, e.g. root A gets 0, its child A1
                // gets 1 and root B gets 2.
                int seq = 0;
                foreach (AnimationGroup root in animation.Groups)
                {
                    // An invalid group is skipped together with its whole subtree.
                    if (!root.IsValid) { continue; }
                    Row row = BuildRow(null, ref seq, 0, root);
                    _roots.Add(row);
                }
            }

            RebuildFlatRows();
            // The old top index is kept but clamped to the new row count, without raising
            // TopVisibleIndexChanged.
            _topVisibleIndex = MathUtil.Clamp(_topVisibleIndex, 0, System.Math.Max(0, _flatRows.Count - 1));
            SyncScrollBar();
            Invalidate();
        }

        private Row BuildRow(Row parent, ref int seq, int depth, AnimationGroup group)
        {
            Row row = new Row();
            row.Parent = parent;
            // Post-increment gives the parent its number before any child is built.
            row.Item = new AnimationGroupItem(seq++, depth, group);

            foreach (AnimationGroup child in group.Groups)
            {
                if (!child.IsValid) { continue; }
                row.Children.Add(BuildRow(row, ref seq, depth + 1, child));
            }
            return row;
        }

        private void RebuildFlatRows()
        {
            _flatRows.Clear();
            foreach (Row root in _roots)
            {
                AppendFlatRow(root);
            }
            SyncScrollBar();
        }

        private void AppendFlatRow(Row row)
        {
            _flatRows.Add(row);
            // A collapsed row is still listed itself; only its descendants are left out.
            if (!row.Expanded) { return; }
            foreach (Row child in row.Children)
            {
                AppendFlatRow(child);
            }
        }

        private void SyncScrollBar()
        {
            // E.g. 5 flat rows give Maximum 4 with the bar enabled; 0 or 1 row gives Maximum 0 and
            // a disabled bar.
            int maxValue = System.Math.Max(0, _flatRows.Count - 1);
            _scrollBar.Maximum = maxValue;
            _scrollBar.Value = MathUtil.Clamp(_topVisibleIndex, 0, maxValue);
            _scrollBar.Enabled = _flatRows.Count > 1;
        }

        private int GetRowHeight(Row row)
        {
            int height = RowHeightProvider != null ? RowHeightProvider(row.Item) : 21;
            // 21 px is the minimum; smaller provider values are raised to it. The glyph centring
            // and track lines use the same 21 px unit.
            return System.Math.Max(21, height);
        }
        #endregion

        #region 외부 쿼리
        /// <summary>
        /// 현재 화면에 보이는 행들과 그 높이(픽셀)를 순서대로 반환한다.
        /// </summary>
        public List<Tuple<AnimationGroupItem, int>> GetVisibleRows()
        {
            // Returns null rather than an empty list when nothing is shown.
            if (_flatRows.Count <= 0) { return null; }

            List<Tuple<AnimationGroupItem, int>> ret = new List<Tuple<AnimationGroupItem, int>>();
            int top = 0;
            for (int i = _topVisibleIndex; i < _flatRows.Count; i++)
            {
                Row row = _flatRows[i];
                // The check comes before adding, so a row that only partly fits is still included,
                // e.g. Height 50 with 21 px rows gives rows at 0, 21 and 42.
                if (top >= Height) { break; }
                int h = GetRowHeight(row);
                ret.Add(Tuple.Create(row.Item, h));
                top += h;
            }
            if (ret.Count <= 0) { return null; }
            return ret;
        }

        /// <summary>
        /// 모든 행의 Item 을 트리 순서대로 반환한다.
        /// </summary>
        public List<AnimationGroupItem> GetAllItems()
        {
            // Unlike _flatRows, this walk includes children of collapsed rows.
            if (_roots.Count <= 0) { return null; }

            List<AnimationGroupItem> ret = new List<AnimationGroupItem>();
            foreach (Row root in _roots)
            {
                AppendAllItems(root, ret);
            }
            if (ret.Count <= 0) { return null; }
            return ret;
        }

        private void AppendAllItems(Row row, List<AnimationGroupItem> ret)
        {
            ret.Add(row.Item);
            foreach (Row child in row.Children)
            {
                AppendAllItems(child, ret);
            }
        }
        /// <summary>
        /// 주어진 AnimationGroup 에 해당하는 Item을 찾는다.
        /// </summary>
        public AnimationGroupItem FindItem(AnimationGroup group)
        {
            List<AnimationGroupItem> all = GetAllItems();
            if (all == null) { return null; }
            foreach (AnimationGroupItem item in all)
            {
                // Matches by reference to the group object, and the first match in tree order is
                // returned.
                if (item.AnimationGroup == group)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 제어 좌표(클라이언트 기준) 위치에 있는 AnimationGroupItem을 반환한다.
        /// </summary>
        public AnimationGroupItem HitTest(Point clientPos)
        {
            Row row = HitTestRow(clientPos);
            return row != null ? row.Item : null;
        }

        private Row HitTestRow(Point clientPos)
        {
            int top = 0;
            for (int i = _topVisibleIndex; i < _flatRows.Count; i++)
            {
                // Uses the same top-to-bottom walk as OnPaint; a point below the last drawn row
                // returns null.
                if (top >= Height) { break; }
                Row row = _flatRows[i];
                int h = GetRowHeight(row);
                if (clientPos.Y >= top && clientPos.Y < top + h)
                {
                    return row;
                }
                top += h;
            }
            return null;
        }

        private Rectangle GetGlyphRect(Row row, int rowTop)
        {
            // The left edge is depth times 16 plus 3, and the top is centred in the first 21 px,
            // e.g. depth 2 gives a 9 x 9 box at (35, rowTop + 6).
            int left = row.Item.Depth * IndentWidth + 3;
            int top = rowTop + (21 - GlyphSize) / 2;
            return new Rectangle(left, top, GlyphSize, GlyphSize);
        }
        #endregion

        #region 선택

        public List<AnimationGroupItem> SelectedItems
        {
            get
            {
                if (_selection.Count <= 0) { return null; }
                List<AnimationGroupItem> ret = new List<AnimationGroupItem>();
                // Walking _flatRows returns the items in display order and leaves out selected
                // rows hidden under a collapsed parent.
                foreach (Row row in _flatRows)
                {
                    if (_selection.Contains(row))
                    {
                        ret.Add(row.Item);
                    }
                }
                if (ret.Count <= 0) { return null; }
                return ret;
            }
        }

        public void SetSelection(List<AnimationGroupItem> items)
        {
            _selection.Clear();
            _selectionAnchor = null;

            if (items != null)
            {
                // Only rows in the current flat list can be matched. The anchor becomes the first
                // match in display order, and SelectionChanged is not raised.
                foreach (Row row in _flatRows)
                {
                    foreach (AnimationGroupItem item in items)
                    {
                        if (item == null) { continue; }
                        // 같은 Item 이거나 같은 AnimationGroup 을 가리키는 Item 이면 선택한다.
                        if (row.Item != item && row.Item.AnimationGroup != item.AnimationGroup) { continue; }
                        _selection.Add(row);
                        if (_selectionAnchor == null) { _selectionAnchor = row; }
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// AnimationGroup 객체 집합으로 선택을 복원한다.
        /// </summary>
        public void SetSelectionByGroups(List<AnimationGroup> groups)
        {
            _selection.Clear();
            _selectionAnchor = null;

            if (groups != null)
            {
                // A group that is hidden or not present adds nothing; SelectionChanged is not
                // raised.
                foreach (Row row in _flatRows)
                {
                    foreach (AnimationGroup group in groups)
                    {
                        if (row.Item.AnimationGroup != group) { continue; }
                        _selection.Add(row);
                        if (_selectionAnchor == null) { _selectionAnchor = row; }
                    }
                }
            }
            Invalidate();
        }

        public void ClearSelection()
        {
            _selection.Clear();
            // SelectionChanged is not raised here.
            _selectionAnchor = null;
            Invalidate();
        }

        public void SelectAll()
        {
            // The anchor is left as it was; the event is raised even if the selection did not
            // change.
            _selection.Clear();
            foreach (Row row in _flatRows)
            {
                _selection.Add(row);
            }
            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region 위/아래 스크롤

        /// <summary>
        /// 행 단위로 위아래 스크롤한다.
        /// </summary>
        public void EmulateVerticalScroll(int rowDelta)
        {
            if (rowDelta == 0) { return; }
            // The setter clamps the result, e.g. a top of 3 with delta -5 gives 0.
            TopVisibleIndex = _topVisibleIndex + rowDelta;
        }
        #endregion

        #region 마우스 이벤트
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int linesPerClick = SystemInformation.MouseWheelScrollLines;
            // Wheel up gives a positive Delta and moves toward earlier rows by the system's
            // scroll-line count.
            int dir = e.Delta > 0 ? -1 : 1;
            EmulateVerticalScroll(dir * linesPerClick);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus makes later keyboard and wheel input go to this control.
            Focus();

            Row row = HitTestRow(e.Location);
            if (row == null)
            {
                // 빈 영역 클릭 - 선택 해제
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    bool hadSelection = _selection.Count > 0;
                    _selection.Clear();
                    _selectionAnchor = null;
                    Invalidate();
                    // The event is raised only when something was actually deselected.
                    if (hadSelection) { SelectionChanged?.Invoke(this, EventArgs.Empty); }
                }
                return;
            }

            // 확장/축소 아이콘 클릭
            if (e.Button == MouseButtons.Left && row.HasChildren)
            {
                // GetRowTop returns int.MinValue when the row is not in the drawn range. A hit on
                // the glyph only toggles expansion and leaves the selection unchanged.
                int rowTop = GetRowTop(row);
                if (rowTop != int.MinValue && GetGlyphRect(row, rowTop).Contains(e.Location))
                {
                    row.Expanded = !row.Expanded;
                    RebuildFlatRows();
                    Invalidate();
                    ExpandCollapseChanged?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }

            // 선택 (Ctrl/Shift 다중선택)
            if (e.Button == MouseButtons.Left)
            {
                ApplySelectionByClick(row);
            }
            // 우클릭은 선택되지 않은 행일 때만 그 행 하나로 선택을 바꾼다.
            else if (e.Button == MouseButtons.Right && !_selection.Contains(row))
            {
                _selection.Clear();
                _selection.Add(row);
                _selectionAnchor = row;
                Invalidate();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ApplySelectionByClick(Row row)
        {
            // Ctrl takes precedence over Shift when both are held.
            bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
            bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;

            if (ctrl)
            {
                if (_selection.Contains(row))
                {
                    _selection.Remove(row);
                }
                else
                {
                    _selection.Add(row);
                }
                // The anchor moves to the clicked row even when that row was just deselected.
                _selectionAnchor = row;
            }
            else if (shift && _selectionAnchor != null)
            {
                // Indexes are taken in display order, e.g. anchor 2 and click 5 select rows 2 to
                // 5, replacing the previous selection. The anchor stays, so repeated Shift-clicks
                // pivot on the same row. Shift without an anchor falls through to single
                // selection.
                int a = _flatRows.IndexOf(_selectionAnchor);
                int b = _flatRows.IndexOf(row);
                if (a >= 0 && b >= 0)
                {
                    _selection.Clear();
                    int lo = System.Math.Min(a, b);
                    int hi = System.Math.Max(a, b);
                    for (int i = lo; i <= hi; i++)
                    {
                        _selection.Add(_flatRows[i]);
                    }
                }
            }
            else
            {
                _selection.Clear();
                _selection.Add(row);
                _selectionAnchor = row;
            }

            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Only left double-clicks on a row raise RowDoubleClick.
            if (e.Button != MouseButtons.Left) { return; }
            Row row = HitTestRow(e.Location);
            if (row == null) { return; }
            RowDoubleClick?.Invoke(this, row.Item);
        }

        private int GetRowTop(Row target)
        {
            int top = 0;
            for (int i = _topVisibleIndex; i < _flatRows.Count; i++)
            {
                if (top >= Height) { break; }
                Row row = _flatRows[i];
                if (row == target) { return top; }
                top += GetRowHeight(row);
            }
            // int.MinValue marks a row above the top index or below the visible height.
            return int.MinValue;
        }
        #endregion

        #region 그리기
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The scroll bar is docked right, so rows, lines and text stop at its left edge.
            int usableWidth = Width - (_scrollBar.Visible ? _scrollBar.Width : 0);

            ThemePalette pal = ThemeApplier.Current;
            // Any theme other than Light takes colours from the palette; Light uses the public
            // colour fields.
            bool isDarkTheme = pal.Theme != Ribbon.RibbonTheme.Light;
            using (Pen linePen = new Pen(isDarkTheme ? pal.GroupSep : RowLineColor))
            using (Pen trackPen = new Pen(isDarkTheme ? pal.BorderLine : TrackLineColor))
            using (SolidBrush selBrush = new SolidBrush(isDarkTheme ? pal.Checked : SelectionBackColor))
            using (Pen selBorderPen = new Pen(isDarkTheme ? pal.HoverBorder : SelectionBorderColor))
            using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
            using (SolidBrush glyphBrush = new SolidBrush(isDarkTheme ? pal.Icon : GlyphColor))
            {
                int top = 0;
                for (int i = _topVisibleIndex; i < _flatRows.Count; i++)
                {
                    if (top >= Height) { break; }

                    Row row = _flatRows[i];
                    int h = GetRowHeight(row);

                    // 선택 배경
                    if (_selection.Contains(row))
                    {
                        // Width and height are reduced by one so the border stays inside the row.
                        Rectangle selRect = new Rectangle(0, top, usableWidth - 1, h - 1);
                        g.FillRectangle(selBrush, selRect);
                        g.DrawRectangle(selBorderPen, selRect);
                    }

                    // Track 선 - 행 상단 기준으로 21 픽셀 간격
                    for (int yy = top + 21; yy < top + h; yy += 21)
                    {
                        g.DrawLine(trackPen, 0, yy, usableWidth, yy);
                    }

                    // Matches the left edge used by GetGlyphRect, so text and glyph line up with
                    // the hit area.
                    int indentLeft = row.Item.Depth * IndentWidth + 3;

                    // 확장/축소 아이콘 (삼각형으로 표시)
                    if (row.HasChildren)
                    {
                        Rectangle glyphRect = GetGlyphRect(row, top);
                        PointF[] arrow;
                        // Expanded rows show a downward triangle; collapsed rows show a
                        // right-pointing one.
                        if (row.Expanded)
                        {
                            arrow = new[]
                            {
                                new PointF(glyphRect.Left, glyphRect.Top + glyphRect.Height * 0.35f),
                                new PointF(glyphRect.Right, glyphRect.Top + glyphRect.Height * 0.35f),
                                new PointF(glyphRect.Left + glyphRect.Width / 2f, glyphRect.Bottom)
                            };
                        }
                        else
                        {
                            arrow = new[]
                            {
                                new PointF(glyphRect.Left + glyphRect.Width * 0.3f, glyphRect.Top),
                                new PointF(glyphRect.Left + glyphRect.Width * 0.3f, glyphRect.Bottom),
                                new PointF(glyphRect.Right, glyphRect.Top + glyphRect.Height / 2f)
                            };
                        }
                        g.FillPolygon(glyphBrush, arrow);
                    }

                    // 그룹 이름
                    int textLeft = indentLeft + GlyphSize + TextLeftPadding;
                    // For depth 0, textLeft is 3 + 9 + 4 = 16. The text box is the first 21 px of
                    // the row, at least 10 px wide, and cut with an ellipsis.
                    Rectangle textRect = new Rectangle(textLeft, top,
                        System.Math.Max(10, usableWidth - textLeft), 21);
                    TextRenderer.DrawText(g, row.Item.Name, this.Font, textRect, this.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

                    top += h;

                    // 행 하단 구분선
                    g.DrawLine(linePen, 0, top, usableWidth, top);
                }
            }
        }
        #endregion
    }
}

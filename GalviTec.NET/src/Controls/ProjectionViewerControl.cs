/*
 * A Windows Forms control that draws one or more projection results as colored 2D edge sets on a
 * pannable, zoomable canvas, with a ListView of box, pick and measure values beside it. SetResults
 * turns each usable ProjectionItem into a ResultEntry with its own color, computes spatial and
 * grid placement offsets, then refreshes world bounds and the info rows and fits the view. Edges,
 * boxes, fills and hit tests all place a local point at local plus EffectiveOffsetX/Y and map it
 * to pixels through WorldToScreen, so _scale, _offset and _layout are the state every draw and
 * click shares. Left-button handlers branch on the checked toolbar mode: view pans, pick and
 * measure snap to the nearest edge within PickPixelTolerance pixels, and move drags a whole entry.
 * Two UpdateGuard instances stop the button handlers from reacting to Checked changes the control
 * makes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
    using GalviTec.NET.Data;
    using GalviTec.NET.Manager;
    [ToolboxItem(false)]
    public class ProjectionViewerControl : UserControl
    {
        /// <summary>
        /// Chooses which extra offset EffectiveOffsetX/Y add to each entry: Overlap adds none,
        /// Spatial adds WorldOffsetX/Y and Grid adds GridOffsetX/Y. The user's own drag offset is
        /// added in every mode.
        /// </summary>
        private enum LayoutMode
        {
            Overlap = 0,
            Spatial = 1,
            Grid = 2
        }

        /// <summary>
        /// 그리드 모드에서 인접 계열 간 Grid 칸 간격을 이 비율만큼 추가. 예: 0.12 = 12% 추가 여백.
        /// </summary>
        private const float GridGapRatio = 0.12f;

        /// <summary>
        /// Per-entry drawing state. OffsetX/Y hold the drag offset from move mode in world units
        /// and are kept across layout changes. The other offset pairs are recomputed from the
        /// result's geometry.
        /// </summary>
        private class ResultEntry
        {
            public ProjectionResult Result;
            public float OffsetX;
            public float OffsetY;
            /// <summary>
            /// Set by RecomputeAllWorldOffsets, which runs on every SetResults, so Spatial mode
            /// reuses these without recomputing them on switch.
            /// </summary>
            public float WorldOffsetX;
            public float WorldOffsetY;
            /// <summary>
            /// Set by RecomputeAllGridOffsets, which runs when SetResults is called in Grid mode
            /// and on every switch into Grid mode.
            /// </summary>
            public float GridOffsetX;
            public float GridOffsetY;
            /// <summary>
            /// Taken from AssignEntryColor by the entry's position among accepted results. Used at
            /// full opacity for edges and with reduced alpha for boxes and fills.
            /// </summary>
            public Color Color;
        }

        /// <summary>
        /// 키 입력을 직접 받는 더블 버퍼 패널.
        /// </summary>
        public sealed class DoubleBufferedPanel : Panel
        {
            /// <summary>
            /// UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets Canvas_Paint
            /// redraw the whole surface off-screen, which avoids flicker during pan and zoom.
            /// Selectable and TabStop let the panel take focus, which Canvas_MouseDown asks for so
            /// Canvas_KeyDown receives F and Escape.
            /// </summary>
            public DoubleBufferedPanel()
            {
                SetStyle(ControlStyles.UserPaint
                    | ControlStyles.ResizeRedraw
                    | ControlStyles.Selectable
                    | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.OptimizedDoubleBuffer, true);
                DoubleBuffered = true;
                TabStop = true;
                UpdateStyles();
            }

            /// <summary>
            /// Treats every key as an input key, so keys such as Escape reach the panel's KeyDown
            /// instead of being handled as dialog or navigation keys.
            /// </summary>
            protected override bool IsInputKey(Keys keyData)
            {
                return true;
            }
        }

        /// <summary>
        /// Carries the source-space position interpolated along the picked edge, as computed in
        /// TryPick.
        /// </summary>
        public sealed class PickRequestedEventArgs : EventArgs
        {
            public float X { get; }
            public float Y { get; }
            public float Z { get; }

            internal PickRequestedEventArgs(float x, float y, float z)
            {
                X = x;
                Y = y;
                Z = z;
            }
        }

        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton tsbModeView;
        private ToolStripButton tsbModePick;
        private ToolStripButton tsbModeMeasure;
        private ToolStripButton tsbModeMove;
        private ToolStripSeparator tsSep1;
        private ToolStripButton tsbGrid;
        private ToolStripButton tsbBBoxOverall;
        private ToolStripButton tsbBBoxIndividual;
        private ToolStripButton tsbFill;
        private ToolStripButton tsbSpatial;
        private ToolStripButton tsbAutoLayout;
        private SplitContainer splitMain;
        private DoubleBufferedPanel canvas;
        private ListView lvInfo;
        private ColumnHeader colKey;
        private ColumnHeader colValue;

        /// <summary>
        /// Entries keep the order of the items passed to SetResults, and that index decides both
        /// color and grid cell.
        /// </summary>
        private readonly List<ResultEntry> _entries = new List<ResultEntry>();
        /// <summary>
        /// While active, OnLayoutButtonChanged ignores CheckedChanged events raised by
        /// SyncLayoutButtons, so updating the buttons cannot call SetLayoutMode again.
        /// </summary>
        private readonly UpdateGuard _layoutEventGuard = new UpdateGuard();

        private LayoutMode _layout = LayoutMode.Overlap;
        private bool _hasValidResult;

        /// <summary>
        /// World-to-pixel mapping is screen = world * _scale + _offset. For example, with _scale 2
        /// and _offset (100, 50), world (10, 5) lands at pixel (120, 60).
        /// </summary>
        private float _scale = 1.0f;
        private PointF _offset = PointF.Empty;

        /// <summary>
        /// Bounds of all entries after effective offsets, filled by ComputeWorldBounds. They drive
        /// FitToView, the overall box and the BBox info rows.
        /// </summary>
        private float _wMinX, _wMinY, _wMaxX, _wMaxY;

        /// <summary>
        /// Pan state: the press point and the view offset at that moment. Canvas_MouseMove rebuilds
        /// the offset from these, so moves do not accumulate rounding.
        /// </summary>
        private bool _dragging;
        private Point _dragStart;
        private PointF _offsetAtDragStart;

        /// <summary>
        /// Values returned by GetCurrentMode from the checked toolbar button.
        /// </summary>
        private const int ModeView = 0;
        private const int ModePick = 1;
        private const int ModeMeasure = 2;
        private const int ModeMove = 3;

        /// <summary>
        /// Keeps OnModeButtonClick from reacting while it sets the four mode buttons' Checked
        /// values itself.
        /// </summary>
        private readonly UpdateGuard _modeEventGuard = new UpdateGuard();

        private bool _hasPick;
        private ResultEntry _pickEntry;
        /// <summary>
        /// Stored in the entry's local coordinates without its offset. DrawPickMarker adds the
        /// current effective offset at draw time, so the marker follows the entry through moves and
        /// layout changes.
        /// </summary>
        private Vector2 _pickLocal;
        private Vector3 _pickSource;
        private Vector3 _pickProjected;
        /// <summary>
        /// In screen pixels, not world units. At _scale 4 a click must fall within 2 world units of
        /// an edge, and at _scale 0.5 within 16.
        /// </summary>
        private const float PickPixelTolerance = 8f;

        /// <summary>
        /// Measure points are stored in world coordinates with the entry offset already added at
        /// click time. They stay where they were clicked if the entry later moves or the layout
        /// changes.
        /// </summary>
        private Vector2? _measureStart;
        private Vector2? _measureEnd;

        /// <summary>
        /// Non-null only between a successful TryStartMove and the next left MouseUp.
        /// Canvas_MouseMove checks it before panning.
        /// </summary>
        private ResultEntry _movingEntry;
        private float _movingStartOffsetX;
        private float _movingStartOffsetY;
        private Point _movingStartScreen;

        /// <summary>
        /// Maps the keys used by SetInfo to the ListView rows created in InitInfoList.
        /// </summary>
        private readonly Dictionary<string, ListViewItem> _infoRows = new Dictionary<string, ListViewItem>();

        private readonly Color _backColor = Color.White;
        private readonly Color _gridColor = Color.FromArgb(40, 0, 0, 0);
        private readonly Color _gridStrongColor = Color.FromArgb(80, 0, 0, 0);
        private readonly Color _bboxColor = Color.FromArgb(80, 30, 144, 255);

        /// <summary>
        /// Spatial 배치 활성 여부
        /// </summary>
        public bool SpatialLayoutMode
        {
            get { return _layout == LayoutMode.Spatial; }
            // Setting false switches to Overlap whatever the current mode is. For example,
            // assigning false while Grid is active also leaves Grid.
            set { SetLayoutMode(value ? LayoutMode.Spatial : LayoutMode.Overlap); }
        }

        /// <summary>
        /// Grid 배치 활성 여부
        /// </summary>
        public bool GridLayoutMode
        {
            get { return _layout == LayoutMode.Grid; }
            // Same rule as SpatialLayoutMode: false always selects Overlap.
            set { SetLayoutMode(value ? LayoutMode.Grid : LayoutMode.Overlap); }
        }

        /// <summary>
        /// 위치 모드에서 projected edge 클릭 시 발생.
        /// Source 좌표를 전달하여 외부에서 시각화 연동.
        /// </summary>
        public event EventHandler<PickRequestedEventArgs> PickRequested;

        /// <summary>
        /// InitializeComponent must run first because every handler below attaches to controls it
        /// creates. The info rows must exist before SetLanguage or any label update writes to them.
        /// </summary>
        public ProjectionViewerControl()
        {
            InitializeComponent();
            InitInfoList();

            canvas.Paint += Canvas_Paint;
            canvas.MouseDown += Canvas_MouseDown;
            canvas.MouseMove += Canvas_MouseMove;
            canvas.MouseUp += Canvas_MouseUp;
            canvas.MouseWheel += Canvas_MouseWheel;
            // Double-clicking anywhere refits the view, including in pick, measure and move modes.
            canvas.MouseDoubleClick += (s, e) => FitToView();
            canvas.KeyDown += Canvas_KeyDown;
            // A resize refits when results are shown, so any manual zoom or pan is replaced by the
            // fitted view.
            canvas.Resize += (s, e) =>
            {
                if (_hasValidResult)
                    FitToView();
                canvas.Invalidate();
            };

            // Mode buttons use Click rather than CheckedChanged. With CheckOnClick the button has
            // already toggled when Click fires, and OnModeButtonClick then forces exactly one
            // button on, so clicking the active mode again leaves it checked.
            tsbModeView.Click += OnModeButtonClick;
            tsbModePick.Click += OnModeButtonClick;
            tsbModeMeasure.Click += OnModeButtonClick;
            tsbModeMove.Click += OnModeButtonClick;

            // These four toggles only change what Canvas_Paint draws, so a repaint is enough.
            tsbGrid.CheckedChanged += (s, e) => canvas.Invalidate();
            tsbBBoxOverall.CheckedChanged += (s, e) => canvas.Invalidate();
            tsbBBoxIndividual.CheckedChanged += (s, e) => canvas.Invalidate();
            tsbFill.CheckedChanged += (s, e) => canvas.Invalidate();

            // Layout buttons act through CheckedChanged so unchecking the active one falls back to
            // Overlap.
            tsbSpatial.CheckedChanged += OnLayoutButtonChanged;
            tsbAutoLayout.CheckedChanged += OnLayoutButtonChanged;

            // Mode buttons have no CheckedChanged handler, so this only sets the starting mode.
            // Checking tsbGrid just triggers a harmless repaint.
            tsbModeView.Checked = true;
            tsbGrid.Checked = true;
            SetLanguage();
        }

        /// <summary>
        /// Replaces the toolbar and column texts with LanguageManager strings. When the manager is
        /// not loaded it returns at once and the Korean texts from InitializeComponent stay.
        /// </summary>
        public void SetLanguage()
        {
            if (!LanguageManager.IsLoaded()) return;

            tsbModeView.Text = LanguageManager.GetString("CON0440", "보기");
            tsbModePick.Text = LanguageManager.GetString("CON0441", "위치");
            tsbModeMeasure.Text = LanguageManager.GetString("CON0442", "측정");
            tsbModeMove.Text = LanguageManager.GetString("CON0443", "이동");
            tsbGrid.Text = LanguageManager.GetString("CON0444", "그리드");
            tsbBBoxOverall.Text = LanguageManager.GetString("CON0445", "전체 BBox");
            tsbBBoxIndividual.Text = LanguageManager.GetString("CON0446", "개별 BBox");
            tsbFill.Text = LanguageManager.GetString("CON0447", "채우기");
            tsbSpatial.Text = LanguageManager.GetString("CON0448", "원래 위치");
            tsbAutoLayout.Text = LanguageManager.GetString("CON0449", "자동 배치");
            colKey.Text = LanguageManager.GetString("CON0450", "항목");
            colValue.Text = LanguageManager.GetString("CON0451", "값");
        }

        /// <summary>
        /// Creates the three ListView groups and the eleven fixed rows. The first argument of each
        /// AddInfoRow is the key that SetInfo uses later; the second is the row caption.
        /// </summary>
        private void InitInfoList()
        {
            var groupBBox = new ListViewGroup("BBox", HorizontalAlignment.Left);
            var groupPick = new ListViewGroup("위치", HorizontalAlignment.Left);
            var groupMeasure = new ListViewGroup("측정", HorizontalAlignment.Left);
            lvInfo.Groups.AddRange(new[] { groupBBox, groupPick, groupMeasure });

            AddInfoRow("BBoxMin", "Min", groupBBox);
            AddInfoRow("BBoxMax", "Max", groupBBox);
            AddInfoRow("Width", "Width", groupBBox);
            AddInfoRow("Height", "Height", groupBBox);
            AddInfoRow("PickSource", "Source", groupPick);
            AddInfoRow("PickProjected", "Projected", groupPick);
            AddInfoRow("PickLocal", "Local", groupPick);
            AddInfoRow("MeasureStart", "Start", groupMeasure);
            AddInfoRow("MeasureEnd", "End", groupMeasure);
            AddInfoRow("MeasureDistance", "Distance", groupMeasure);
            AddInfoRow("MeasureAngle", "Angle", groupMeasure);
        }

        /// <summary>
        /// Each row starts with "-" in its value column. Adding the same key twice would leave both
        /// rows in the list, but only the last one would be reachable through SetInfo.
        /// </summary>
        private void AddInfoRow(string key, string caption, ListViewGroup group)
        {
            var item = new ListViewItem(caption, group);
            item.SubItems.Add("-");
            lvInfo.Items.Add(item);
            _infoRows[key] = item;
        }

        /// <summary>
        /// Writes into sub-item 1, the value column. An unknown key is ignored without error.
        /// </summary>
        private void SetInfo(string key, string value)
        {
            ListViewItem item;
            if (_infoRows.TryGetValue(key, out item))
            {
                item.SubItems[1].Text = value;
            }
        }

        /// <summary>
        /// 기존 호환: 단일 결과 출력
        /// </summary>
        public void SetResult(ProjectionItem item)
        {
            // A null item becomes SetResults(null), which clears the view.
            SetResults(item != null ? new List<ProjectionItem> { item } : null);
        }

        /// <summary>
        /// 여러 FolderDefinition의 결과를 각각 독립된 색으로 출력한다.
        /// </summary>
        public void SetResults(IList<ProjectionItem> items)
        {
            _entries.Clear();

            if (items != null)
            {
                int colorIdx = 0;
                foreach (var item in items)
                {
                    if (item?._Projection == null)
                        continue;
                    if (!item._Projection.HasResult())
                        continue;

                    var res = item._Projection.GetResult();
                    if (res == null || res.IsEmpty)
                        continue;

                    _entries.Add(new ResultEntry
                    {
                        Result = res,
                        OffsetX = 0,
                        OffsetY = 0,
                        Color = AssignEntryColor(colorIdx++)
                    });
                }
            }

            // Spatial offsets are always computed here because SetLayoutMode does not recompute
            // them. Grid offsets are computed only in Grid mode because switching into Grid
            // recomputes them anyway.
            RecomputeAllWorldOffsets();
            if (_layout == LayoutMode.Grid)
                RecomputeAllGridOffsets();

            // Must be set before ComputeWorldBounds and FitToView, which both return early when it
            // is false.
            _hasValidResult = _entries.Count > 0;
            // Pick and measure state refer to the old geometry, so they are cleared before the
            // labels refresh.
            _hasPick = false;
            _measureStart = null;
            _measureEnd = null;

            ComputeWorldBounds();
            UpdateBBoxLabel();
            UpdatePickLabel();
            UpdateMeasureLabel();
            // FitToView needs the bounds computed above. It returns early when the canvas is too
            // small, so the Invalidate that follows is still needed.
            FitToView();
            canvas.Invalidate();
        }

        /// <summary>
        /// 현재 캔버스를 Bitmap으로 캡쳐한다.
        /// </summary>
        public Bitmap CaptureCanvasBitmap()
        {
            // Returns null for a zero-size canvas, since a Bitmap cannot have a zero dimension.
            // The caller owns and must dispose the returned bitmap.
            if (canvas.Width <= 0 || canvas.Height <= 0)
                return null;

            Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height);
            // DrawToBitmap renders the panel through its Paint handler, so the capture matches
            // what is on screen, including grid, boxes and markers.
            canvas.DrawToBitmap(bitmap, new Rectangle(0, 0, canvas.Width, canvas.Height));
            return bitmap;
        }

        /// <summary>
        /// 컨트롤 단독 사용 시 안내 문구 (표시는 별도 처리).
        /// </summary>
        public static string GetHintText()
        {
            // Describes the view-mode mouse and key bindings handled by Canvas_MouseWheel,
            // Canvas_MouseDown and Canvas_KeyDown.
            return "휠=줌, 좌클릭 드래그=이동, 더블클릭/F=Fit";
        }

        /// <summary>
        /// Empties the view without touching _scale, _offset or the world bounds. With
        /// _hasValidResult false, Canvas_Paint then draws only the background and grid.
        /// </summary>
        internal void IClear()
        {
            _entries.Clear();
            _hasValidResult = false;
            _hasPick = false;
            _pickEntry = null;
            _measureStart = null;
            _measureEnd = null;
            _movingEntry = null;
            UpdateBBoxLabel();
            UpdatePickLabel();
            UpdateMeasureLabel();
            canvas.Invalidate();
        }

        /// <summary>
        /// Index 0 is black. Later indices cycle through the seven palette colors, so index 1 and
        /// index 8 both get the first palette color ((8 - 1) % 7 = 0).
        /// </summary>
        private static Color AssignEntryColor(int idx)
        {
            if (idx == 0)
                return Color.Black;
            Color[] palette =
            {
                Color.FromArgb(220, 20, 60),
                Color.FromArgb(30, 144, 255),
                Color.FromArgb(34, 139, 34),
                Color.FromArgb(255, 140, 0),
                Color.FromArgb(138, 43, 226),
                Color.FromArgb(0, 139, 139),
                Color.FromArgb(199, 21, 133)
            };
            return palette[(idx - 1) % palette.Length];
        }

        /// <summary>
        /// Total X shift applied to an entry's local coordinates. For example, in Grid mode with
        /// OffsetX 5 and GridOffsetX 100, a local X of 3 is drawn at world X 108.
        /// </summary>
        private float EffectiveOffsetX(ResultEntry e)
        {
            switch (_layout)
            {
                case LayoutMode.Spatial: return e.OffsetX + e.WorldOffsetX;
                case LayoutMode.Grid: return e.OffsetX + e.GridOffsetX;
                default: return e.OffsetX;
            }
        }

        /// <summary>
        /// Y counterpart of EffectiveOffsetX, with the same per-mode choice.
        /// </summary>
        private float EffectiveOffsetY(ResultEntry e)
        {
            switch (_layout)
            {
                case LayoutMode.Spatial: return e.OffsetY + e.WorldOffsetY;
                case LayoutMode.Grid: return e.OffsetY + e.GridOffsetY;
                default: return e.OffsetY;
            }
        }

        /// <summary>
        /// Does nothing for the current mode, so reselecting it does not refit. Any real change
        /// recomputes bounds and refits, because each mode moves entries differently.
        /// </summary>
        private void SetLayoutMode(LayoutMode mode)
        {
            if (_layout == mode)
                return;

            _layout = mode;

            // Grid offsets are recomputed here because SetResults only computes them while Grid is
            // already active.
            if (mode == LayoutMode.Grid)
                RecomputeAllGridOffsets();

            ComputeWorldBounds();
            UpdateBBoxLabel();
            FitToView();
            canvas.Invalidate();
            // Runs last so the buttons also follow changes made through SpatialLayoutMode or
            // GridLayoutMode.
            SyncLayoutButtons();
        }

        /// <summary>
        /// Sets both layout buttons from _layout inside the guard. The CheckedChanged events they
        /// raise are ignored by OnLayoutButtonChanged.
        /// </summary>
        private void SyncLayoutButtons()
        {
            using (_layoutEventGuard.Begin())
            {
                tsbSpatial.Checked = _layout == LayoutMode.Spatial;
                tsbAutoLayout.Checked = _layout == LayoutMode.Grid;
            }
        }

        /// <summary>
        /// Checking one layout button selects its mode, and SyncLayoutButtons then unchecks the
        /// other. Unchecking the active button reaches the else branch and selects Overlap.
        /// Together the two buttons act as an exclusive pair that can also both be off.
        /// </summary>
        private void OnLayoutButtonChanged(object sender, EventArgs e)
        {
            if (_layoutEventGuard.IsActive)
                return;

            ToolStripButton button = sender as ToolStripButton;
            LayoutMode newMode = LayoutMode.Overlap;

            if (button == tsbSpatial && tsbSpatial.Checked)
                newMode = LayoutMode.Spatial;
            else if (button == tsbAutoLayout && tsbAutoLayout.Checked)
                newMode = LayoutMode.Grid;
            else
                newMode = LayoutMode.Overlap;

            SetLayoutMode(newMode);
        }

        /// <summary>
        /// Places entries row by row in a near-square grid of equal cells sized by the largest
        /// local extents, and centers each entry's local box in its cell. Example: 5 entries give
        /// cols 3; max extents 100 by 40 give gap 12 and cells 112 by 52; entry 4 sits in column 1,
        /// row 1, with cell center (168, 78).
        /// </summary>
        private void RecomputeAllGridOffsets()
        {
            int n = _entries.Count;
            if (n == 0) return;

            EntryStats[] stats = new EntryStats[n];
            // Starting at 1 keeps cells from collapsing to zero size when every entry is a point
            // or all entries lack data.
            float maxXExtent = 1f;
            float maxYExtent = 1f;

            for (int i = 0; i < n; i++)
            {
                stats[i] = ComputeEntryStats(_entries[i]);
                if (!stats[i].HasData) continue;
                if (stats[i].XExtent > maxXExtent) maxXExtent = stats[i].XExtent;
                if (stats[i].YExtent > maxYExtent) maxYExtent = stats[i].YExtent;
            }

            int cols = (int)Math.Ceiling(Math.Sqrt((double)n));
            float gap = GridGapRatio * Math.Max(maxXExtent, maxYExtent);
            float cellW = maxXExtent + gap;
            float cellH = maxYExtent + gap;

            for (int i = 0; i < n; i++)
            {
                int col = i % cols;
                int row = i / cols;
                float cellCx = col * cellW + cellW * 0.5f;
                float cellCy = row * cellH + cellH * 0.5f;

                EntryStats s = stats[i];
                // An entry without edges has zero local center, so the cell center alone is its
                // offset.
                if (s.HasData)
                {
                    _entries[i].GridOffsetX = cellCx - s.LCx;
                    _entries[i].GridOffsetY = cellCy - s.LCy;
                }
                else
                {
                    _entries[i].GridOffsetX = cellCx;
                    _entries[i].GridOffsetY = cellCy;
                }
            }
        }

        /// <summary>
        /// 한 entry의 projected 중심(PC), local 중심(LC), local-vs-projected 단면 공분산,
        /// BBox 길이 등을 일괄 계산한다.
        /// </summary>
        private static EntryStats ComputeEntryStats(ResultEntry entry)
        {
            EntryStats s = new EntryStats();
            if (entry == null || entry.Result == null || entry.Result.IsEmpty)
                return s;

            float localMinX = float.MaxValue, localMaxX = float.MinValue;
            float localMinY = float.MaxValue, localMaxY = float.MinValue;
            float projMinX = float.MaxValue, projMaxX = float.MinValue;
            float projMinY = float.MaxValue, projMaxY = float.MinValue;
            float projMinZ = float.MaxValue, projMaxZ = float.MinValue;
            int edgeCount = 0;

            foreach (ProjectedElement element in entry.Result.Elements)
            {
                if (element == null || element.Edges == null)
                    continue;

                foreach (ProjectedEdge edge in element.Edges)
                {
                    Vector3 p = edge.Point1.ProjectedPosition;
                    Vector2 l = edge.Point1.LocalPosition;

                    if (p.X < projMinX) projMinX = p.X;
                    if (p.X > projMaxX) projMaxX = p.X;
                    if (p.Y < projMinY) projMinY = p.Y;
                    if (p.Y > projMaxY) projMaxY = p.Y;
                    if (p.Z < projMinZ) projMinZ = p.Z;
                    if (p.Z > projMaxZ) projMaxZ = p.Z;

                    if (l.X < localMinX) localMinX = l.X;
                    if (l.X > localMaxX) localMaxX = l.X;
                    if (l.Y < localMinY) localMinY = l.Y;
                    if (l.Y > localMaxY) localMaxY = l.Y;

                    edgeCount++;
                }
            }

            // Without any sampled edge the float.MaxValue/MinValue starting values would become
            // centers, so the empty struct is returned instead.
            if (edgeCount == 0)
                return s;

            s.PCx = (projMinX + projMaxX) * 0.5f;
            s.PCy = (projMinY + projMaxY) * 0.5f;
            s.PCz = (projMinZ + projMaxZ) * 0.5f;
            s.LCx = (localMinX + localMaxX) * 0.5f;
            s.LCy = (localMinY + localMaxY) * 0.5f;
            s.XExtent = localMaxX - localMinX;
            s.YExtent = localMaxY - localMinY;

            // The second pass needs the centers from the first, which is why the edges are walked
            // twice.
            foreach (ProjectedElement element in entry.Result.Elements)
            {
                if (element == null || element.Edges == null)
                    continue;

                foreach (ProjectedEdge edge in element.Edges)
                {
                    Vector3 p = edge.Point1.ProjectedPosition;
                    Vector2 l = edge.Point1.LocalPosition;

                    double lx = l.X - s.LCx;
                    double ly = l.Y - s.LCy;
                    double px = p.X - s.PCx;
                    double py = p.Y - s.PCy;
                    double pz = p.Z - s.PCz;

                    s.CovLxPx += lx * px;
                    s.CovLxPy += lx * py;
                    s.CovLxPz += lx * pz;
                    s.CovLyPx += ly * px;
                    s.CovLyPy += ly * py;
                    s.CovLyPz += ly * pz;
                }
            }

            s.HasData = true;
            return s;
        }

        /// <summary>
        /// min(XExtent,YExtent)이 가장 큰 계열을 기준으로
        /// 결과 평면의 X/Y 축에 어느 projected 축이 대응되는지 결정한다.
        /// </summary>
        private static void DetermineGlobalPlaneMapping(
            List<EntryStats> all,
            out int lxAxis, out int lxSign,
            out int lyAxis, out int lySign)
        {
            lxAxis = 0; lxSign = 1; lyAxis = 1; lySign = 1;

            EntryStats best = default(EntryStats);
            // Starting below zero lets an entry whose smaller extent is 0 still be chosen when it
            // is the only one with data.
            float bestMin = -1f;
            foreach (EntryStats s in all)
            {
                if (!s.HasData) continue;
                float m = Math.Min(s.XExtent, s.YExtent);
                // Strict comparison keeps the first entry on ties. Taking the largest smaller
                // extent prefers entries that spread in both local directions, whose covariances
                // say the most about both axes.
                if (m > bestMin)
                {
                    bestMin = m;
                    best = s;
                }
            }

            if (!best.HasData)
                return;

            double axLx = Math.Abs(best.CovLxPx);
            double ayLx = Math.Abs(best.CovLxPy);
            double azLx = Math.Abs(best.CovLxPz);

            // Takes the projected axis with the largest absolute covariance, and the covariance
            // sign gives the direction. Example: if local X rises as projected Z falls and
            // |CovLxPz| is largest, the result is lxAxis 2 and lxSign -1. Ties favor X over Y over
            // Z.
            if (axLx >= ayLx && axLx >= azLx)
            {
                lxAxis = 0;
                lxSign = best.CovLxPx >= 0 ? 1 : -1;
            }
            else if (ayLx >= axLx && ayLx >= azLx)
            {
                lxAxis = 1;
                lxSign = best.CovLxPy >= 0 ? 1 : -1;
            }
            else
            {
                lxAxis = 2;
                lxSign = best.CovLxPz >= 0 ? 1 : -1;
            }

            // Same selection for local Y, made without regard to the axis chosen for local X.
            double axLy = Math.Abs(best.CovLyPx);
            double ayLy = Math.Abs(best.CovLyPy);
            double azLy = Math.Abs(best.CovLyPz);

            if (axLy >= ayLy && axLy >= azLy)
            {
                lyAxis = 0;
                lySign = best.CovLyPx >= 0 ? 1 : -1;
            }
            else if (ayLy >= axLy && ayLy >= azLy)
            {
                lyAxis = 1;
                lySign = best.CovLyPy >= 0 ? 1 : -1;
            }
            else
            {
                lyAxis = 2;
                lySign = best.CovLyPz >= 0 ? 1 : -1;
            }
        }

        /// <summary>
        /// Gives each entry an offset that moves its local center onto its signed projected center
        /// along the mapped axes, so separate results appear in their relative spatial positions.
        /// Example: LCx 10, PCz 250, lxAxis 2, lxSign -1 gives WorldOffsetX = -250 - 10 = -260,
        /// placing the local center at world X -250.
        /// </summary>
        private void RecomputeAllWorldOffsets()
        {
            if (_entries.Count == 0)
                return;

            // valid feeds the axis choice. all stays index-aligned with _entries so stats[i]
            // belongs to _entries[i].
            List<EntryStats> valid = new List<EntryStats>(_entries.Count);
            List<EntryStats> all = new List<EntryStats>(_entries.Count);
            foreach (ResultEntry e in _entries)
            {
                EntryStats s = ComputeEntryStats(e);
                all.Add(s);
                if (s.HasData)
                    valid.Add(s);
            }

            int lxAxis, lxSign, lyAxis, lySign;
            DetermineGlobalPlaneMapping(valid, out lxAxis, out lxSign, out lyAxis, out lySign);

            for (int i = 0; i < _entries.Count; i++)
            {
                EntryStats s = all[i];
                // Entries without edges keep their current WorldOffset, which is zero for the
                // fresh entries SetResults creates.
                if (!s.HasData)
                    continue;

                float pcX = lxAxis == 0 ? s.PCx : (lxAxis == 1 ? s.PCy : s.PCz);
                float pcY = lyAxis == 0 ? s.PCx : (lyAxis == 1 ? s.PCy : s.PCz);

                _entries[i].WorldOffsetX = lxSign * pcX - s.LCx;
                _entries[i].WorldOffsetY = lySign * pcY - s.LCy;
            }
        }

        /// <summary>
        /// Per-entry summary from ComputeEntryStats: LC is the local box center, PC is the
        /// projected box center, XExtent and YExtent are local box sizes, and the Cov fields are
        /// sums of local-by-projected deviation products.
        /// </summary>
        private struct EntryStats
        {
            public float LCx, LCy;
            public float PCx, PCy, PCz;
            public double CovLxPx, CovLxPy, CovLxPz, CovLyPx, CovLyPy, CovLyPz;
            public float XExtent, YExtent;
            public bool HasData;
        }

        /// <summary>
        /// Unlike ComputeEntryStats, this uses both endpoints of every edge plus the current
        /// effective offsets. It must run again after any change to offsets, layout or entries.
        /// </summary>
        private void ComputeWorldBounds()
        {
            _wMinX = _wMinY = float.MaxValue;
            _wMaxX = _wMaxY = float.MinValue;

            // With no valid result the bounds stay at the inverted starting values, and
            // UpdateBBoxLabel and FitToView both return before reading them.
            if (!_hasValidResult)
                return;

            foreach (var entry in _entries)
            {
                var result = entry.Result;
                foreach (var element in result.Elements)
                {
                    if (element == null || element.Edges == null)
                        continue;

                    foreach (var edge in element.Edges)
                    {
                        Accumulate(edge.Point1.LocalPosition, EffectiveOffsetX(entry), EffectiveOffsetY(entry));
                        Accumulate(edge.Point2.LocalPosition, EffectiveOffsetX(entry), EffectiveOffsetY(entry));
                    }
                }
            }

            // No point was accumulated, for example when every element has null edges, so a 0..1
            // box is used to keep width, height and fitting finite.
            if (_wMinX > _wMaxX || _wMinY > _wMaxY)
            {
                _wMinX = _wMinY = 0;
                _wMaxX = _wMaxY = 1;
            }
        }

        /// <summary>
        /// Expands the shared world bounds by one local point shifted by the entry offset.
        /// </summary>
        private void Accumulate(Vector2 p, float ox, float oy)
        {
            float x = p.X + ox;
            float y = p.Y + oy;
            if (x < _wMinX) _wMinX = x;
            if (y < _wMinY) _wMinY = y;
            if (x > _wMaxX) _wMaxX = x;
            if (y > _wMaxY) _wMaxY = y;
        }

        /// <summary>
        /// Shows "-" in all four BBox rows without results. Otherwise it shows the world bounds
        /// with two decimals.
        /// </summary>
        private void UpdateBBoxLabel()
        {
            if (!_hasValidResult)
            {
                SetInfo("BBoxMin", "-");
                SetInfo("BBoxMax", "-");
                SetInfo("Width", "-");
                SetInfo("Height", "-");
                return;
            }

            float w = _wMaxX - _wMinX;
            float h = _wMaxY - _wMinY;
            SetInfo("BBoxMin", string.Format("({0:F2}, {1:F2})", _wMinX, _wMinY));
            SetInfo("BBoxMax", string.Format("({0:F2}, {1:F2})", _wMaxX, _wMaxY));
            SetInfo("Width", w.ToString("F2"));
            SetInfo("Height", h.ToString("F2"));
        }

        /// <summary>
        /// Picks the largest scale at which the world box fits in 92% of the canvas on both axes,
        /// then centers it. Example: a 580 by 475 canvas and a 200 by 100 world give sX 2.668 and
        /// sY 4.37, so _scale is 2.668. It does nothing on a canvas of 2 pixels or less, such as
        /// while the control is collapsed.
        /// </summary>
        public void FitToView()
        {
            if (!_hasValidResult || canvas.Width <= 2 || canvas.Height <= 2)
                return;

            // The 1e-6 floor avoids dividing by zero when all geometry lies on one line or point.
            float wWorld = Math.Max(1e-6f, _wMaxX - _wMinX);
            float hWorld = Math.Max(1e-6f, _wMaxY - _wMinY);
            float margin = 0.92f;

            float sX = (canvas.Width * margin) / wWorld;
            float sY = (canvas.Height * margin) / hWorld;
            _scale = Math.Min(sX, sY);

            // The world center is mapped to the canvas center using the new scale.
            float cx = (_wMinX + _wMaxX) * 0.5f;
            float cy = (_wMinY + _wMaxY) * 0.5f;
            _offset = new PointF(
                canvas.Width * 0.5f - cx * _scale,
                canvas.Height * 0.5f - cy * _scale);
            canvas.Invalidate();
        }

        /// <summary>
        /// Uniform scale plus translation with no Y flip, so world Y grows downward like screen Y.
        /// </summary>
        private PointF WorldToScreen(float x, float y)
        {
            return new PointF(x * _scale + _offset.X, y * _scale + _offset.Y);
        }

        /// <summary>
        /// Checks pick, measure and move in that order and falls back to view. OnModeButtonClick
        /// keeps only one of them checked.
        /// </summary>
        private int GetCurrentMode()
        {
            if (tsbModePick.Checked)
                return ModePick;
            if (tsbModeMeasure.Checked)
                return ModeMeasure;
            if (tsbModeMove.Checked)
                return ModeMove;
            return ModeView;
        }

        /// <summary>
        /// Makes the four mode buttons exclusive. Any mode change drops the pick marker, the
        /// measurement and any entry being moved.
        /// </summary>
        private void OnModeButtonClick(object sender, EventArgs e)
        {
            if (_modeEventGuard.IsActive)
                return;

            ToolStripButton clicked = sender as ToolStripButton;
            using (_modeEventGuard.Begin())
            {
                tsbModeView.Checked = clicked == tsbModeView;
                tsbModePick.Checked = clicked == tsbModePick;
                tsbModeMeasure.Checked = clicked == tsbModeMeasure;
                tsbModeMove.Checked = clicked == tsbModeMove;
            }

            _hasPick = false;
            _pickEntry = null;
            _measureStart = null;
            _measureEnd = null;
            _movingEntry = null;
            UpdatePickLabel();
            UpdateMeasureLabel();
            canvas.Invalidate();
        }

        /// <summary>
        /// Takes focus so F and Escape reach Canvas_KeyDown. In pick, measure and move modes with
        /// results, the click is fully handled by the mode action and does not start a pan. In view
        /// mode, or with no results, the left button starts panning.
        /// </summary>
        private void Canvas_MouseDown(object sender, MouseEventArgs e)
        {
            canvas.Focus();

            if (e.Button == MouseButtons.Left)
            {
                int mode = GetCurrentMode();
                if (_hasValidResult)
                {
                    if (mode == ModePick)
                    {
                        TryPick(e.Location);
                        return;
                    }
                    if (mode == ModeMeasure)
                    {
                        TryMeasureClick(e.Location);
                        return;
                    }
                    if (mode == ModeMove)
                    {
                        TryStartMove(e.Location);
                        return;
                    }
                }

                _dragging = true;
                _dragStart = e.Location;
                _offsetAtDragStart = _offset;
                canvas.Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// A move in progress takes priority over panning. Pixel delta divided by _scale gives
        /// world units, for example a 30 pixel drag at _scale 2 moves the entry 15 units. The
        /// offset is rebuilt from the value saved at press time, so repeated events do not
        /// accumulate.
        /// </summary>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (_movingEntry != null)
            {
                float dxWorld = (e.X - _movingStartScreen.X) / _scale;
                float dyWorld = (e.Y - _movingStartScreen.Y) / _scale;
                _movingEntry.OffsetX = _movingStartOffsetX + dxWorld;
                _movingEntry.OffsetY = _movingStartOffsetY + dyWorld;

                // Bounds are refreshed so the overall box and BBox rows follow the drag. The view
                // is not refit during the drag.
                ComputeWorldBounds();
                UpdateBBoxLabel();
                canvas.Invalidate();
                return;
            }

            if (!_dragging)
                return;

            // The pan offset is rebuilt from the press-time offset plus the total pixel delta.
            _offset = new PointF(
                _offsetAtDragStart.X + (e.X - _dragStart.X),
                _offsetAtDragStart.Y + (e.Y - _dragStart.Y));
            canvas.Invalidate();
        }

        /// <summary>
        /// Releasing the left button ends a move or a pan, whichever is active, and restores the
        /// default cursor.
        /// </summary>
        private void Canvas_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_movingEntry != null)
                {
                    _movingEntry = null;
                    canvas.Cursor = Cursors.Default;
                }
                else if (_dragging)
                {
                    _dragging = false;
                    canvas.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Zooms by 1.2 per wheel step around the cursor. The world point under the mouse is
        /// computed with the old scale and placed back under the mouse with the new one. A step
        /// that would leave the 1e-6 to 1e8 range is ignored.
        /// </summary>
        private void Canvas_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!_hasValidResult)
                return;

            float factor = e.Delta > 0 ? 1.20f : (1f / 1.20f);
            float newScale = _scale * factor;
            if (newScale < 1e-6f || newScale > 1e8f)
                return;

            float wx = (e.X - _offset.X) / _scale;
            float wy = (e.Y - _offset.Y) / _scale;

            _scale = newScale;
            _offset = new PointF(e.X - wx * _scale, e.Y - wy * _scale);
            canvas.Invalidate();
        }

        /// <summary>
        /// F refits. Escape clears the pick and the measurement but leaves the mode, view and any
        /// active move as they are.
        /// </summary>
        private void Canvas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F)
            {
                FitToView();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                _hasPick = false;
                _pickEntry = null;
                _measureStart = null;
                _measureEnd = null;
                UpdatePickLabel();
                UpdateMeasureLabel();
                canvas.Invalidate();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts a move only when the press is within PickPixelTolerance of an edge. The entry
        /// that owns the nearest edge is moved as a whole, and its current drag offset and the
        /// press point are saved for Canvas_MouseMove.
        /// </summary>
        private void TryStartMove(Point screen)
        {
            ProjectedEdge edge;
            ResultEntry entry;
            float bestT, bestDist;
            if (!FindNearestEdge(screen, out entry, out edge, out bestT, out bestDist))
                return;

            if (bestDist > PickPixelTolerance)
                return;

            if (entry == null)
                return;

            _movingEntry = entry;
            _movingStartOffsetX = entry.OffsetX;
            _movingStartOffsetY = entry.OffsetY;
            _movingStartScreen = screen;
            canvas.Cursor = Cursors.SizeAll;
        }

        /// <summary>
        /// A click away from any edge changes nothing. Otherwise the first click sets the start,
        /// the second sets the end, and a third click starts a new measurement with this point as
        /// its start.
        /// </summary>
        private void TryMeasureClick(Point screen)
        {
            Vector2? snapped = SnapToNearestEdge(screen);
            if (!snapped.HasValue)
                return;

            if (!_measureStart.HasValue || (_measureStart.HasValue && _measureEnd.HasValue))
            {
                _measureStart = snapped;
                _measureEnd = null;
            }
            else
            {
                _measureEnd = snapped;
            }

            UpdateMeasureLabel();
            canvas.Invalidate();
        }

        /// <summary>
        /// Returns the nearest edge point in world coordinates, or null when no edge is within
        /// PickPixelTolerance. The t found in screen space applies to the local segment unchanged,
        /// because WorldToScreen is a uniform scale plus translation.
        /// </summary>
        private Vector2? SnapToNearestEdge(Point screen)
        {
            ProjectedEdge edge;
            ResultEntry entry;
            float bestT, bestDist;
            if (!FindNearestEdge(screen, out entry, out edge, out bestT, out bestDist))
                return null;

            if (bestDist > PickPixelTolerance)
                return null;

            Vector2 localSnap = new Vector2(
                edge.Point1.LocalPosition.X + (edge.Point2.LocalPosition.X - edge.Point1.LocalPosition.X) * bestT,
                edge.Point1.LocalPosition.Y + (edge.Point2.LocalPosition.Y - edge.Point1.LocalPosition.Y) * bestT);

            return new Vector2(localSnap.X + EffectiveOffsetX(entry), localSnap.Y + EffectiveOffsetY(entry));
        }

        /// <summary>
        /// Shows distance and angle in world units. The angle comes from Atan2 in degrees, from
        /// -180 to 180, and is positive when the end lies below the start on screen because world Y
        /// points down. Example: start (0, 0), end (3, 4) gives 5.00 and 53.13°.
        /// </summary>
        private void UpdateMeasureLabel()
        {
            if (!_measureStart.HasValue)
            {
                SetInfo("MeasureStart", "-");
                SetInfo("MeasureEnd", "-");
                SetInfo("MeasureDistance", "-");
                SetInfo("MeasureAngle", "-");
                return;
            }

            if (!_measureEnd.HasValue)
            {
                SetInfo("MeasureStart", string.Format("({0:F2}, {1:F2})", _measureStart.Value.X, _measureStart.Value.Y));
                SetInfo("MeasureEnd", "-");
                SetInfo("MeasureDistance", "-");
                SetInfo("MeasureAngle", "-");
                return;
            }

            Vector2 start = _measureStart.Value;
            Vector2 end = _measureEnd.Value;
            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            float dist = (float)Math.Sqrt(dx * dx + dy * dy);
            float angle = (float)(Math.Atan2(dy, dx) * 180.0 / Math.PI);

            SetInfo("MeasureStart", string.Format("({0:F2}, {1:F2})", start.X, start.Y));
            SetInfo("MeasureEnd", string.Format("({0:F2}, {1:F2})", end.X, end.Y));
            SetInfo("MeasureDistance", dist.ToString("F2"));
            SetInfo("MeasureAngle", angle.ToString("F2") + "°");
        }

        /// <summary>
        /// Searches every edge of every entry and measures distance in screen pixels against the
        /// edge's current drawn position. The strict comparison keeps the first edge on ties, so
        /// earlier entries win. It returns false only when there are no edges at all; callers check
        /// the tolerance themselves.
        /// </summary>
        private bool FindNearestEdge(Point screen, out ResultEntry entry, out ProjectedEdge edge, out float t, out float dist)
        {
            entry = null;
            edge = default(ProjectedEdge);
            t = 0f;
            dist = float.MaxValue;
            bool hasResult = false;

            foreach (var entryIter in _entries)
            {
                foreach (var element in entryIter.Result.Elements)
                {
                    if (element == null || element.Edges == null)
                        continue;

                    foreach (var e in element.Edges)
                    {
                        Vector2 a = e.Point1.LocalPosition;
                        Vector2 b = e.Point2.LocalPosition;
                        PointF pA = WorldToScreen(a.X + EffectiveOffsetX(entryIter), a.Y + EffectiveOffsetY(entryIter));
                        PointF pB = WorldToScreen(b.X + EffectiveOffsetX(entryIter), b.Y + EffectiveOffsetY(entryIter));

                        float localT;
                        float d = DistancePointToSegment(screen.X, screen.Y, pA.X, pA.Y, pB.X, pB.Y, out localT);
                        if (d < dist)
                        {
                            dist = d;
                            entry = entryIter;
                            edge = e;
                            t = localT;
                            hasResult = true;
                        }
                    }
                }
            }

            return hasResult;
        }

        /// <summary>
        /// A miss clears the current pick. A hit interpolates local, source and projected positions
        /// with the same t along the nearest edge, updates the labels, and then raises
        /// PickRequested with the source position.
        /// </summary>
        private void TryPick(Point screen)
        {
            ResultEntry entry;
            ProjectedEdge edge;
            float bestT, bestDist;
            if (!FindNearestEdge(screen, out entry, out edge, out bestT, out bestDist) || bestDist > PickPixelTolerance)
            {
                _hasPick = false;
                _pickEntry = null;
                UpdatePickLabel();
                canvas.Invalidate();
                return;
            }

            ProjectedPoint p1 = edge.Point1;
            ProjectedPoint p2 = edge.Point2;

            _pickEntry = entry;
            _pickLocal = new Vector2(
                p1.LocalPosition.X + (p2.LocalPosition.X - p1.LocalPosition.X) * bestT,
                p1.LocalPosition.Y + (p2.LocalPosition.Y - p1.LocalPosition.Y) * bestT);
            _pickSource = new Vector3(
                p1.SourcePosition.X + (p2.SourcePosition.X - p1.SourcePosition.X) * bestT,
                p1.SourcePosition.Y + (p2.SourcePosition.Y - p1.SourcePosition.Y) * bestT,
                p1.SourcePosition.Z + (p2.SourcePosition.Z - p1.SourcePosition.Z) * bestT);
            _pickProjected = new Vector3(
                p1.ProjectedPosition.X + (p2.ProjectedPosition.X - p1.ProjectedPosition.X) * bestT,
                p1.ProjectedPosition.Y + (p2.ProjectedPosition.Y - p1.ProjectedPosition.Y) * bestT,
                p1.ProjectedPosition.Z + (p2.ProjectedPosition.Z - p1.ProjectedPosition.Z) * bestT);
            _hasPick = true;
            UpdatePickLabel();
            canvas.Invalidate();

            EventHandler<PickRequestedEventArgs> handler = PickRequested;
            if (handler != null)
            {
                handler(this, new PickRequestedEventArgs(_pickSource.X, _pickSource.Y, _pickSource.Z));
            }
        }

        /// <summary>
        /// Returns the pixel distance from a point to a segment and the clamped parameter t of the
        /// closest point, 0 at a and 1 at b. Example: point (5, 5) and segment (0, 0)-(10, 0) give
        /// t 0.5 and distance 5. A segment shorter than about 3e-5 is treated as its start point.
        /// </summary>
        private static float DistancePointToSegment(float px, float py, float ax, float ay, float bx, float by, out float t)
        {
            float dx = bx - ax;
            float dy = by - ay;
            float lenSq = dx * dx + dy * dy;
            if (lenSq < 1e-9f)
            {
                t = 0f;
                return (float)Math.Sqrt((px - ax) * (px - ax) + (py - ay) * (py - ay));
            }

            // Projects the point onto the infinite line, then clamps t so the closest point stays
            // on the segment.
            t = ((px - ax) * dx + (py - ay) * dy) / lenSq;
            if (t < 0f) t = 0f;
            else if (t > 1f) t = 1f;

            float fx = ax + t * dx;
            float fy = ay + t * dy;
            float ddx = px - fx;
            float ddy = py - fy;
            return (float)Math.Sqrt(ddx * ddx + ddy * ddy);
        }

        /// <summary>
        /// Shows "-" in all three pick rows when nothing is picked. Otherwise it shows source and
        /// projected as 3D values and local as 2D.
        /// </summary>
        private void UpdatePickLabel()
        {
            if (!_hasPick)
            {
                SetInfo("PickSource", "-");
                SetInfo("PickProjected", "-");
                SetInfo("PickLocal", "-");
                return;
            }

            SetInfo("PickSource", string.Format("({0:F2}, {1:F2}, {2:F2})", _pickSource.X, _pickSource.Y, _pickSource.Z));
            SetInfo("PickProjected", string.Format("({0:F2}, {1:F2}, {2:F2})", _pickProjected.X, _pickProjected.Y, _pickProjected.Z));
            SetInfo("PickLocal", string.Format("({0:F2}, {1:F2})", _pickLocal.X, _pickLocal.Y));
        }

        /// <summary>
        /// Layers are drawn in order: background and grid, then boxes, fills, edges, origin axes,
        /// pick marker and measurement. Later layers cover earlier ones. The grid is drawn even
        /// without results.
        /// </summary>
        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(_backColor);

            if (tsbGrid.Checked)
                DrawGrid(g);

            if (!_hasValidResult)
                return;

            if (tsbBBoxOverall.Checked)
                DrawBoundingBoxOverall(g);
            if (tsbBBoxIndividual.Checked)
                DrawBoundingBoxesIndividual(g);
            if (tsbFill.Checked)
                DrawFilledRegions(g);
            DrawEdges(g);
            DrawAxisOrigin(g);

            if (_hasPick)
                DrawPickMarker(g);

            DrawMeasure(g);
        }

        /// <summary>
        /// Chooses a world step near 50 screen pixels, rounded to 1, 2, 5 or 10 times a power of
        /// ten. Example: at _scale 2 the raw step is 25, pow is 10, normalized is 2.5, so lines
        /// fall every 20 units, 40 pixels apart. Every fifth multiple is drawn stronger and
        /// labeled.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            int w = canvas.Width;
            int h = canvas.Height;
            float minStep = 50f;
            float step = minStep / Math.Max(1e-6f, _scale);
            float pow = (float)Math.Pow(10, Math.Floor(Math.Log10(step)));
            float normalized = step / pow;
            float niceStep;
            if (normalized < 1.5f) niceStep = 1f * pow;
            else if (normalized < 3f) niceStep = 2f * pow;
            else if (normalized < 7f) niceStep = 5f * pow;
            else niceStep = 10f * pow;
            step = niceStep;

            // The visible world range on each axis, so only lines inside the canvas are drawn.
            float worldLeft = (0 - _offset.X) / _scale;
            float worldRight = (w - _offset.X) / _scale;
            float worldTop = (0 - _offset.Y) / _scale;
            float worldBottom = (h - _offset.Y) / _scale;

            using (Pen pen = new Pen(_gridColor) { DashStyle = DashStyle.Dot })
            using (Pen strongPen = new Pen(_gridStrongColor))
            using (Font font = new Font("Tahoma", 7f))
            using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(140, 60, 60, 60)))
            {
                float x = (float)(Math.Floor(worldLeft / step) * step);
                while (x <= worldRight)
                {
                    PointF p = WorldToScreen(x, 0);
                    // A line is major when x lies within 1% of a step of a multiple of 5 steps,
                    // which tolerates float drift from the repeated additions.
                    bool majorX = Math.Abs(Math.Round(x / step / 5) * step * 5 - x) < step * 0.01f;
                    g.DrawLine(majorX ? strongPen : pen, p.X, 0, p.X, h);
                    if (majorX)
                        g.DrawString(FormatGridLabel(x), font, textBrush, p.X + 2, h - 14);
                    float nextX = x + step;
                    // At very large coordinates adding step may not change a float, so this stops
                    // a loop that would never end.
                    if (nextX <= x)
                        break;
                    x = nextX;
                }

                float y = (float)(Math.Floor(worldTop / step) * step);
                while (y <= worldBottom)
                {
                    PointF p = WorldToScreen(0, y);
                    bool majorY = Math.Abs(Math.Round(y / step / 5) * step * 5 - y) < step * 0.01f;
                    g.DrawLine(majorY ? strongPen : pen, 0, p.Y, w, p.Y);
                    if (majorY)
                        g.DrawString(FormatGridLabel(y), font, textBrush, 2, p.Y + 1);
                    float nextY = y + step;
                    if (nextY <= y)
                        break;
                    y = nextY;
                }
            }
        }

        /// <summary>
        /// Examples: 0.0004 gives "0", 25000 gives "25K", 12.3 gives "12", and 12.7 gives "12.7"
        /// because its fractional part is 0.5 or more.
        /// </summary>
        private static string FormatGridLabel(float v)
        {
            if (Math.Abs(v) < 0.001f) return "0";
            if (Math.Abs(v) >= 10000) return (v / 1000f).ToString("0.#") + "K";
            if (Math.Abs(v - (int)v) < 0.5f) return ((int)v).ToString();
            return v.ToString("F1");
        }

        /// <summary>
        /// Draws the overall world box dashed and labels its world width and height. The box uses
        /// the bounds from ComputeWorldBounds, so it is current only after that has run.
        /// </summary>
        private void DrawBoundingBoxOverall(Graphics g)
        {
            PointF tl = WorldToScreen(_wMinX, _wMinY);
            PointF br = WorldToScreen(_wMaxX, _wMaxY);
            float w = br.X - tl.X;
            float h = br.Y - tl.Y;

            using (Pen pen = new Pen(_bboxColor, 1f) { DashStyle = DashStyle.Dash })
            {
                g.DrawRectangle(pen, tl.X, tl.Y, w, h);
            }

            DrawDimensionLines(g, tl, br, _wMaxX - _wMinX, _wMaxY - _wMinY, Color.FromArgb(30, 144, 255));
        }

        /// <summary>
        /// Builds each entry's local box from both edge endpoints, shifts it by the entry's
        /// effective offset, and draws it dotted in the entry's color with its dimensions.
        /// </summary>
        private void DrawBoundingBoxesIndividual(Graphics g)
        {
            foreach (var entry in _entries)
            {
                float minX = float.MaxValue, minY = float.MaxValue;
                float maxX = float.MinValue, maxY = float.MinValue;

                foreach (var element in entry.Result.Elements)
                {
                    if (element == null || element.Edges == null)
                        continue;

                    foreach (var edge in element.Edges)
                    {
                        AccumulatePoint(edge.Point1.LocalPosition, ref minX, ref minY, ref maxX, ref maxY);
                        AccumulatePoint(edge.Point2.LocalPosition, ref minX, ref minY, ref maxX, ref maxY);
                    }
                }

                // minX is still float.MaxValue when the entry has no edges, so there is no box to
                // draw.
                if (minX > maxX)
                    continue;

                PointF tl = WorldToScreen(minX + EffectiveOffsetX(entry), minY + EffectiveOffsetY(entry));
                PointF br = WorldToScreen(maxX + EffectiveOffsetX(entry), maxY + EffectiveOffsetY(entry));

                Color bboxColor = Color.FromArgb(120, entry.Color);
                using (Pen pen = new Pen(bboxColor, 1f) { DashStyle = DashStyle.Dot })
                {
                    g.DrawRectangle(pen, tl.X, tl.Y, br.X - tl.X, br.Y - tl.Y);
                }

                DrawDimensionLines(g, tl, br, maxX - minX, maxY - minY, entry.Color);
            }
        }

        private static void AccumulatePoint(Vector2 p, ref float minX, ref float minY, ref float maxX, ref float maxY)
        {
            if (p.X < minX) minX = p.X;
            if (p.Y < minY) minY = p.Y;
            if (p.X > maxX) maxX = p.X;
            if (p.Y > maxY) maxY = p.Y;
        }

        /// <summary>
        /// Treats each element as one closed polygon through Point1 of every edge plus the last
        /// edge's Point2. All elements of an entry go into one path filled once with the Alternate
        /// (even-odd) rule, so an element inside another of the same entry shows as a hole.
        /// </summary>
        private void DrawFilledRegions(Graphics g)
        {
            foreach (var entry in _entries)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, entry.Color)))
                using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
                {
                    foreach (var element in entry.Result.Elements)
                    {
                        if (element == null || element.Edges == null || element.Edges.Count == 0)
                            continue;

                        List<PointF> pts = new List<PointF>(element.Edges.Count + 1);
                        foreach (var edge in element.Edges)
                        {
                            Vector2 p1 = edge.Point1.LocalPosition;
                            pts.Add(WorldToScreen(p1.X + EffectiveOffsetX(entry), p1.Y + EffectiveOffsetY(entry)));
                        }

                        Vector2 last = element.Edges[element.Edges.Count - 1].Point2.LocalPosition;
                        pts.Add(WorldToScreen(last.X + EffectiveOffsetX(entry), last.Y + EffectiveOffsetY(entry)));

                        // Fewer than three points cannot enclose an area, so such elements are
                        // left out of the fill.
                        if (pts.Count >= 3)
                            path.AddPolygon(pts.ToArray());
                    }

                    g.FillPath(brush, path);
                }
            }
        }

        private void DrawDimensionLines(Graphics g, PointF tl, PointF br, float worldW, float worldH, Color color)
        {
            if (worldW <= 0 || worldH <= 0)
                return;

            using (Pen pen = new Pen(Color.FromArgb(150, color), 1f))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(180, color)))
            using (Font font = new Font("Tahoma", 8f, FontStyle.Bold))
            using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(220, color)))
            using (SolidBrush textBg = new SolidBrush(Color.FromArgb(220, 255, 255, 255)))
            {
                float arrow = 5f;

                float hy = tl.Y - 14f;
                g.DrawLine(pen, tl.X, hy, br.X, hy);
                FillArrow(g, brush, tl.X, hy, 1, 0, arrow);
                FillArrow(g, brush, br.X, hy, -1, 0, arrow);
                string wText = "W = " + worldW.ToString("F2");
                SizeF wSize = g.MeasureString(wText, font);
                float wx = (tl.X + br.X) * 0.5f - wSize.Width * 0.5f;
                float wy = hy - wSize.Height - 1f;
                g.FillRectangle(textBg, wx - 2, wy, wSize.Width + 4, wSize.Height);
                g.DrawString(wText, font, textBrush, wx, wy);

                float vx = br.X + 14f;
                g.DrawLine(pen, vx, tl.Y, vx, br.Y);
                FillArrow(g, brush, vx, tl.Y, 0, 1, arrow);
                FillArrow(g, brush, vx, br.Y, 0, -1, arrow);
                string hText = "H = " + worldH.ToString("F2");
                SizeF hSize = g.MeasureString(hText, font);
                float hx2 = vx + 3f;
                float hTextY = (tl.Y + br.Y) * 0.5f - hSize.Height * 0.5f;
                g.FillRectangle(textBg, hx2, hTextY - 1, hSize.Width + 4, hSize.Height);
                g.DrawString(hText, font, textBrush, hx2 + 2, hTextY);
            }
        }

        /// <summary>
        /// Fills a triangle with its tip at (x, y), its base size pixels along (dx, dy), and
        /// half-width 0.6 * size across. Example: size 5 and direction (1, 0) give a base at x + 5
        /// from y - 3 to y + 3, a head pointing left. The calls above use inward directions so both
        /// heads point outward.
        /// </summary>
        private static void FillArrow(Graphics g, SolidBrush brush, float x, float y, float dx, float dy, float size)
        {
            float nx = -dy;
            float ny = dx;
            float half = size * 0.6f;
            PointF[] arrow = new PointF[]
            {
                new PointF(x, y),
                new PointF(x + dx * size + nx * half, y + dy * size + ny * half),
                new PointF(x + dx * size - nx * half, y + dy * size - ny * half)
            };
            g.FillPolygon(brush, arrow);
        }

        /// <summary>
        /// Draws every edge of an entry with a 1 pixel pen in the entry's color. Entries later in
        /// the list draw over earlier ones.
        /// </summary>
        private void DrawEdges(Graphics g)
        {
            foreach (var entry in _entries)
            {
                using (Pen pen = new Pen(entry.Color, 1f))
                {
                    foreach (var element in entry.Result.Elements)
                    {
                        if (element == null || element.Edges == null)
                            continue;

                        foreach (var edge in element.Edges)
                        {
                            Vector2 a = edge.Point1.LocalPosition;
                            Vector2 b = edge.Point2.LocalPosition;
                            PointF pA = WorldToScreen(a.X + EffectiveOffsetX(entry), a.Y + EffectiveOffsetY(entry));
                            PointF pB = WorldToScreen(b.X + EffectiveOffsetX(entry), b.Y + EffectiveOffsetY(entry));
                            g.DrawLine(pen, pA, pB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks world origin (0, 0) with a red +X and a green +Y line that point right and down,
        /// each 24 pixels long at any zoom.
        /// </summary>
        private void DrawAxisOrigin(Graphics g)
        {
            PointF a = WorldToScreen(0, 0);
            using (Pen pen = new Pen(Color.Red, 1.5f))
            using (Pen pen2 = new Pen(Color.Green, 1.5f))
            {
                g.DrawLine(pen, a.X, a.Y, a.X + 24, a.Y);
                g.DrawLine(pen2, a.X, a.Y, a.X, a.Y + 24);
            }
        }

        /// <summary>
        /// Adds the picked entry's current effective offset to the stored local point, so the
        /// marker stays on the same spot of the entry.
        /// </summary>
        private void DrawPickMarker(Graphics g)
        {
            float ox = _pickEntry != null ? EffectiveOffsetX(_pickEntry) : 0f;
            float oy = _pickEntry != null ? EffectiveOffsetY(_pickEntry) : 0f;
            PointF p = WorldToScreen(_pickLocal.X + ox, _pickLocal.Y + oy);
            using (Pen pen = new Pen(Color.White, 3f))
            using (SolidBrush brush = new SolidBrush(Color.Red))
            {
                g.DrawEllipse(pen, p.X - 6, p.Y - 6, 12, 12);
                g.FillEllipse(brush, p.X - 6 + 1, p.Y - 6 + 1, 10, 10);
            }
        }

        /// <summary>
        /// Measure points already hold world coordinates, so no entry offset is added. The drawn
        /// distance uses the same formula as UpdateMeasureLabel.
        /// </summary>
        private void DrawMeasure(Graphics g)
        {
            if (!_measureStart.HasValue)
                return;

            PointF startScreen = WorldToScreen(_measureStart.Value.X, _measureStart.Value.Y);
            Color lineColor = Color.FromArgb(220, 200, 120, 0);
            using (SolidBrush pointBrush = new SolidBrush(lineColor))
            using (Pen dashPen = new Pen(lineColor, 1.5f) { DashStyle = DashStyle.Dash })
            using (Pen ringPen = new Pen(Color.White, 3f))
            {
                g.DrawEllipse(ringPen, startScreen.X - 5, startScreen.Y - 5, 10, 10);
                g.FillEllipse(pointBrush, startScreen.X - 5 + 1, startScreen.Y - 5 + 1, 8, 8);

                if (_measureEnd.HasValue)
                {
                    PointF endScreen = WorldToScreen(_measureEnd.Value.X, _measureEnd.Value.Y);
                    g.DrawLine(dashPen, startScreen, endScreen);
                    g.DrawEllipse(ringPen, endScreen.X - 5, endScreen.Y - 5, 10, 10);
                    g.FillEllipse(pointBrush, endScreen.X - 5 + 1, endScreen.Y - 5 + 1, 8, 8);

                    Vector2 a = _measureStart.Value;
                    Vector2 b = _measureEnd.Value;
                    float dist = (float)Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                    string distText = "D = " + dist.ToString("F2");
                    using (Font font = new Font("Tahoma", 8f, FontStyle.Bold))
                    using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(230, 160, 90, 0)))
                    using (SolidBrush textBg = new SolidBrush(Color.FromArgb(230, 255, 255, 255)))
                    {
                        SizeF size = g.MeasureString(distText, font);
                        float cx = (startScreen.X + endScreen.X) * 0.5f - size.Width * 0.5f;
                        float cy = (startScreen.Y + endScreen.Y) * 0.5f - size.Height - 2;
                        g.FillRectangle(textBg, cx - 2, cy, size.Width + 4, size.Height);
                        g.DrawString(distText, font, textBrush, cx, cy);
                    }
                }
            }
        }

        /// <summary>
        /// The child controls are disposed by the base class through the Controls collection. Only
        /// the components container is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a toolbar at the top and a split container whose left panel holds the
        /// canvas and right panel the info list. The Fill-docked split container is added before
        /// the top-docked toolbar, so it takes the space left below the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolStrip = new ToolStrip();
            tsbModeView = new ToolStripButton();
            tsbModePick = new ToolStripButton();
            tsbModeMeasure = new ToolStripButton();
            tsbModeMove = new ToolStripButton();
            tsSep1 = new ToolStripSeparator();
            tsbGrid = new ToolStripButton();
            tsbBBoxOverall = new ToolStripButton();
            tsbBBoxIndividual = new ToolStripButton();
            tsbFill = new ToolStripButton();
            tsbSpatial = new ToolStripButton();
            tsbAutoLayout = new ToolStripButton();
            splitMain = new SplitContainer();
            canvas = new DoubleBufferedPanel();
            lvInfo = new ListView();
            colKey = new ColumnHeader();
            colValue = new ColumnHeader();
            toolStrip.SuspendLayout();
            ((ISupportInitialize)splitMain).BeginInit();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            SuspendLayout();

            // toolStrip
            toolStrip.Items.AddRange(new ToolStripItem[]
            {
                tsbModeView, tsbModePick, tsbModeMeasure, tsbModeMove, tsSep1,
                tsbGrid, tsbBBoxOverall, tsbBBoxIndividual, tsbFill, tsbSpatial, tsbAutoLayout
            });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(800, 25);
            toolStrip.TabIndex = 0;

            SetupTextButton(tsbModeView, "tsbModeView", 36, "보기");
            SetupTextButton(tsbModePick, "tsbModePick", 36, "위치");
            SetupTextButton(tsbModeMeasure, "tsbModeMeasure", 36, "측정");
            SetupTextButton(tsbModeMove, "tsbModeMove", 36, "이동");

            tsSep1.Name = "tsSep1";
            tsSep1.Size = new Size(6, 25);

            SetupTextButton(tsbGrid, "tsbGrid", 48, "그리드");
            SetupTextButton(tsbBBoxOverall, "tsbBBoxOverall", 60, "전체 BBox");
            SetupTextButton(tsbBBoxIndividual, "tsbBBoxIndividual", 60, "개별 BBox");
            SetupTextButton(tsbFill, "tsbFill", 48, "채우기");
            SetupTextButton(tsbSpatial, "tsbSpatial", 60, "원래 위치");
            SetupTextButton(tsbAutoLayout, "tsbAutoLayout", 60, "자동 배치");

            // splitMain
            splitMain.Dock = DockStyle.Fill;
            splitMain.Location = new Point(0, 25);
            splitMain.Name = "splitMain";
            splitMain.Panel1.Controls.Add(canvas);
            splitMain.Panel2.Controls.Add(lvInfo);
            splitMain.Size = new Size(800, 475);
            splitMain.SplitterDistance = 580;
            splitMain.TabIndex = 1;

            // canvas
            canvas.Dock = DockStyle.Fill;
            canvas.Location = new Point(0, 0);
            canvas.Name = "canvas";
            canvas.Size = new Size(580, 475);
            canvas.TabIndex = 0;

            // lvInfo
            lvInfo.Columns.AddRange(new[] { colKey, colValue });
            lvInfo.Dock = DockStyle.Fill;
            lvInfo.FullRowSelect = true;
            lvInfo.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvInfo.Location = new Point(0, 0);
            lvInfo.MultiSelect = false;
            lvInfo.Name = "lvInfo";
            lvInfo.Size = new Size(216, 475);
            lvInfo.TabIndex = 0;
            lvInfo.UseCompatibleStateImageBehavior = false;
            lvInfo.View = System.Windows.Forms.View.Details;

            colKey.Text = "항목";
            colKey.Width = 90;
            colValue.Text = "값";
            colValue.Width = 120;

            // ProjectionViewerControl
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitMain);
            Controls.Add(toolStrip);
            Name = "ProjectionViewerControl";
            Size = new Size(800, 500);

            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            splitMain.Panel1.ResumeLayout(false);
            splitMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitMain).EndInit();
            splitMain.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// CheckOnClick makes every toolbar button toggle on click. The mode exclusivity in
        /// OnModeButtonClick and the layout handling in OnLayoutButtonChanged both rely on that
        /// toggle.
        /// </summary>
        private static void SetupTextButton(ToolStripButton button, string name, int width, string text)
        {
            button.CheckOnClick = true;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Name = name;
            button.Size = new Size(width, 22);
            button.Text = text;
        }
    }
}

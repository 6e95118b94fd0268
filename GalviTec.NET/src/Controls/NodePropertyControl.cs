/*
 * Shows properties of the nodes selected in the scene as grouped name/value rows in a ListView,
 * and computes surface area, volume and volume centroid on request. Scene SelectionChanged events
 * update a keyed list of selected nodes, either incrementally or by rebuilding from a scene query,
 * then restart a 150 ms timer. When the timer fires, the list is redrawn from that selection.
 * UpdateNodeProperty also snapshots the displayed nodes and keeps references to the geometry rows,
 * and the calculate button writes its results into those rows. Initialize must run before
 * selection events reach the control.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    [ToolboxItem(false)]
    public partial class NodePropertyControl : UserControl
    {
        /// <summary>
        /// References to the three geometry value rows of the current display; null until a Display
        /// method creates them, and reset on every refresh so results never land in removed rows.
        /// </summary>
        private ListViewItem _itemVolume;
        private ListViewItem _itemCenterOfVolume;
        private ListViewItem _itemSurfaceArea;
        /// <summary>
        /// Display mode at the last refresh, copied by the calculate button so it matches the rows
        /// actually shown.
        /// </summary>
        private bool _isMultiSelect;
        /// <summary>
        /// Snapshot of the nodes last displayed; the calculate button reads this rather than the
        /// live selection, which may change before the timer fires.
        /// </summary>
        private List<Node> _currentNodes = new List<Node>();

        public bool IsVisible { get; set; }

        // 직접 선택된 노드 목록. (EntityID << 32 | Node.Index) 로 얻은 Node 식별자 long 으로 보유·비교·prune 한다.
        private readonly List<Node> _selectedNodes = new List<Node>();
        // 위 리스트의 NodeKey 미러.
        private readonly HashSet<long> _selectedKeys = new HashSet<long>();
        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and may touch the
        /// ListView directly.
        /// </summary>
        private readonly Timer _refreshTimer = new Timer();
        private const int RefreshDebounceMs = 150;

        private GalviTecControl MainCtrl { get; set; }

        /// <summary>Node 식별 long</summary>
        private static long NodeKey(Node node)
        {
            // EntityID goes in the upper 32 bits and Index in the lower, so EntityID 3 with Index
            // 5 gives 0x0000000300000005, and nodes of different entities with the same index stay
            // distinct.
            return ((long)node.EntityID << 32) | (long)node.Index;
        }

        public NodePropertyControl(GalviTecControl mainCtrl)
        {
            InitializeComponent();
            this.MainCtrl = mainCtrl;

            // Applies localized texts over the designer defaults; this must run after
            // InitializeComponent, because it writes to the columns, button and menu item that
            // method creates.
            SetNodePropertyControl();

            // 컨텍스트 메뉴 적용
            ListViewContextMenuBehavior.Attach(listViewProperties, contextMenuStrip, null);

            // Together with the stop/start pairs elsewhere, this makes a burst of selection
            // changes arriving less than 150 ms apart produce a single redraw.
            _refreshTimer.Interval = RefreshDebounceMs;
            _refreshTimer.Tick += OnRefreshTimerTick;
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // Stopping first makes each debounce fire once rather than repeating every interval.
            _refreshTimer.Stop();
            // The argument is not read; the display is rebuilt from _selectedNodes.
            UpdateNodeProperty(null);
        }

        /// <summary>
        /// VIZCore 이벤트 등록.
        /// </summary>
        public void Initialize()
        {
            // Subscribes the handlers that keep this control in step with the viewer;
            // MainCtrl.CoreCtrl must already exist when this is called.
            MainCtrl.CoreCtrl.VIZCore.FileClosed += (sender, e) =>
            {
                // Stops a pending debounce so a refresh cannot run after the model is gone, then
                // drops all rows, cached nodes and keys.
                _refreshTimer.Stop();
                listViewProperties.Items.Clear();
                listViewProperties.Groups.Clear();
                _currentNodes.Clear();
                _selectedNodes.Clear();
                _selectedKeys.Clear();
                btnCalculateGeometry.Enabled = false;
            };

            MainCtrl.CoreCtrl.VIZCore.Scene.SelectionChanged += (sender, e) =>
            {
                // The tracking step runs right away on every event so no change is lost; only the
                // redraw is debounced.
                TrackSelection(e.Nodes);

                _refreshTimer.Stop();
                _refreshTimer.Start();
            };
        }

        /// <summary>
        /// SelectionChanged 핸들러에서 호출. _selectedNodes 는 Node 식별 long(EntityID<<32|Index)
        /// 집합이며 리스트와 미러 HashSet(_selectedKeys) 동기를 유지한다.
        /// </summary>
        private void TrackSelection(ICollection<Node> nodes)
        {
            // 노드 정보창 숨김: 선택 추적 중지 & 기존 캐시 클리어
            if (!MainCtrl.IsNodePropertyPanelVisible)
            {
                // While the panel is hidden, nothing is tracked. An empty key set means there is
                // nothing to clear.
                if (_selectedKeys.Count == 0) return;
                _selectedNodes.Clear();
                _selectedKeys.Clear();
                return;
            }

            // An event with no nodes carries nothing to add or remove.
            if (nodes == null || nodes.Count == 0) return;

            // 헤더 판정: 첫 Node 만으로 판단.
            bool isSelection = false;
            // The whole event is treated as select or deselect based only on its first node's
            // current IsSelected.
            foreach (var n in nodes)
            {
                isSelection = n.IsSelected;
                break;
            }

            if (isSelection)
            {
                // 경로 A: 선택 추가. 이미 Key 미러에 있으면 skip, 없으면 리스트+Key 추가.
                foreach (var n in nodes)
                {
                    // HashSet.Add returns false for a key already held, so a reselected node is
                    // not appended twice to the list.
                    if (_selectedKeys.Add(NodeKey(n)))
                        _selectedNodes.Add(n);
                }
            }
            else
            {
                // Example: 3 nodes held and an event deselecting 3 or more; the whole selection is
                // taken as cleared without checking each node.
                if (nodes.Count >= _selectedKeys.Count)
                {
                    // 경로 B: 해제 개수가 보유 개수 이상이면 전체 리셋.
                    _selectedNodes.Clear();
                    _selectedKeys.Clear();
                    return;
                }

                // 경로 C: 부분 해제. list 와 Key 미러를 함께 compaction.
                int w = 0;
                // In-place compaction: nodes still selected are shifted down to index w, and keys
                // of the others are removed. It checks each held node's own IsSelected, not
                // whether it appears in the event. Example: held [a,b,c] with b deselected gives
                // [a,c,c] and w = 2.
                for (int i = 0; i < _selectedNodes.Count; i++)
                {
                    var n = _selectedNodes[i];
                    if (!n.IsSelected)
                        _selectedKeys.Remove(NodeKey(n));
                    else
                        _selectedNodes[w++] = n;
                }
                // Trims the stale tail left by compaction; with the example above this removes one
                // entry, leaving [a,c].
                _selectedNodes.RemoveRange(w, _selectedNodes.Count - w);
            }
        }

        /// <summary>
        /// Scene 의 직접 선택된 entity 를 순회하여 _selectedNodes/_selectedKeys 를 재구축.
        /// </summary>
        private void FillSelectionFromScene()
        {
            // A full rebuild, so keys and list start empty and stay in step.
            _selectedNodes.Clear();
            _selectedKeys.Clear();
            // Every node of each directly selected entity is added; the key set drops duplicates
            // across entities.
            foreach (var entity in MainCtrl.CoreCtrl.VIZCore.Scene.Query(NodeFilter.DirectSelected).Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    // Keeps the list and the key mirror in step as in TrackSelection.
                    if (_selectedKeys.Add(NodeKey(node)))
                        _selectedNodes.Add(node);
                }
            }
        }

        /// <summary>
        /// 선택 교체 시 _selectedNodes 에 반영 후 1회 debounce 로 갱신.
        /// </summary>
        internal void OnSelectionReplaced(bool selectionCleared)
        {
            // While hidden, the cache is cleared rather than kept, so RefreshOnPanelShown rebuilds
            // it from the scene later.
            if (!MainCtrl.IsNodePropertyPanelVisible)
            {
                _selectedNodes.Clear();
                _selectedKeys.Clear();
                return;
            }
            if (selectionCleared)
            {
                _selectedNodes.Clear();
                _selectedKeys.Clear();
            }
            else
            {
                // Non-empty replacement: the scene query is used, not event contents.
                FillSelectionFromScene();
            }
            // The redraw is debounced the same way as incremental selection events.
            _refreshTimer.Stop();
            _refreshTimer.Start();
        }

        /// <summary>
        /// 패널이 보이는 상태일 때 _selectedNodes 재구축 + 1회 갱신.
        /// </summary>
        internal void RefreshOnPanelShown()
        {
            // Redraws immediately, without the debounce, since it is a single call.
            if (!MainCtrl.IsNodePropertyPanelVisible) return;
            FillSelectionFromScene();
            UpdateNodeProperty(null);
        }


        internal void SetNodePropertyControl()
        {
            // Without loaded language data, the designer's Korean defaults stay in place.
            if (!LanguageManager.IsLoaded())
                return;

            listViewProperties.Columns[0].Text = LanguageManager.GetString("CM0043", "이름");
            listViewProperties.Columns[1].Text = LanguageManager.GetString("CM0044", "값");
            btnCalculateGeometry.Text = LanguageManager.GetString("CM0113", "지오메트리 계산");
            menuItemCopy.Text = LanguageManager.GetString("CM0124", "복사");
        }

        public void UpdateNodeProperty(ICollection<Node> nodes)
        {
            // BeginUpdate/EndUpdate in try/finally keeps the ListView from redrawing per row and
            // restores drawing even on early return or exception.
            listViewProperties.BeginUpdate();
            try
            {
                listViewProperties.Items.Clear();
                listViewProperties.Groups.Clear();
                _currentNodes.Clear();
                _itemVolume = null;
                _itemCenterOfVolume = null;
                _itemSurfaceArea = null;
                // The button stays disabled for a hidden panel or an empty selection, and is
                // enabled only after rows are built.
                btnCalculateGeometry.Enabled = false;

                if (!MainCtrl.IsNodePropertyPanelVisible)
                    return;

                if (_selectedNodes.Count == 0)
                    return;

                // Copies the selection so later changes to _selectedNodes do not alter what the
                // calculate button works on.
                _currentNodes.AddRange(_selectedNodes);
                _isMultiSelect = _selectedNodes.Count > 1;

                if (_selectedNodes.Count == 1)
                {
                    // Exactly one node shows the detailed view; two or more show merged totals.
                    DisplaySingleNode(_selectedNodes[0]);
                }
                else
                {
                    DisplayMultiNodes(_selectedNodes);
                }

                btnCalculateGeometry.Enabled = true;
            }
            finally
            {
                listViewProperties.EndUpdate();
            }
        }

        #region Display

        private void DisplaySingleNode(Node node)
        {
            // 일반 정보
            var grpInfo = new ListViewGroup(LanguageManager.GetString("CM0098", "일반 정보"));
            listViewProperties.Groups.Add(grpInfo);
            // A null name is shown as an empty cell.
            AddItem(LanguageManager.GetString("CM0099", "이름"), node.Name ?? string.Empty, grpInfo);
            AddItem(LanguageManager.GetString("CM0100", "노드 타입"), node.NodeType.ToString(), grpInfo);
            AddItem(LanguageManager.GetString("CM0101", "경로"), GetNodePath(node), grpInfo);

            // 구역
            var grpBbox = new ListViewGroup(LanguageManager.GetString("CM0045", "구역"));
            listViewProperties.Groups.Add(grpBbox);
            BoundingBox3 bbox = node.BoundingBox;
            // All box values use FormatVec's default "0.00", e.g. a length of 1234.567 shows as
            // 1234.57.
            AddItem(LanguageManager.GetString("CM0046", "크기 (mm)"), FormatVec(bbox.LengthX, bbox.LengthY, bbox.LengthZ), grpBbox);
            AddItem(LanguageManager.GetString("CM0047", "중심 (mm)"), FormatVec(bbox.Center.X, bbox.Center.Y, bbox.Center.Z), grpBbox);
            AddItem(LanguageManager.GetString("CM0048", "최대 (mm)"), FormatVec(bbox.Max.X, bbox.Max.Y, bbox.Max.Z), grpBbox);
            AddItem(LanguageManager.GetString("CM0049", "최소 (mm)"), FormatVec(bbox.Min.X, bbox.Min.Y, bbox.Min.Z), grpBbox);

            // 지오메트리 — 계산 버튼 클릭 시 갱신됨
            var grpGeo = new ListViewGroup(LanguageManager.GetString("CM0050", "지오메트리"));
            listViewProperties.Groups.Add(grpGeo);
            // Geometry rows start as "-" and are filled only by the calculate button, since
            // computing them is deferred.
            _itemSurfaceArea = AddItem(LanguageManager.GetString("CM0053", "면적 (m²)"), "-", grpGeo);
            _itemVolume = AddItem(LanguageManager.GetString("CM0051", "부피 (m³)"), "-", grpGeo);
            _itemCenterOfVolume = AddItem(LanguageManager.GetString("CM0052", "부피중심 (mm)"), "-", grpGeo);
        }

        private void DisplayMultiNodes(List<Node> nodes)
        {
            var grpOverview = new ListViewGroup(LanguageManager.GetString("CM0102", "선택 객체"));
            listViewProperties.Groups.Add(grpOverview);
            AddItem(LanguageManager.GetString("CM0103", "객체 개수"), nodes.Count.ToString(), grpOverview);

            var grpBbox = new ListViewGroup(LanguageManager.GetString("CM0104", "구역 (합산)"));
            listViewProperties.Groups.Add(grpBbox);
            // Starts from BoundingBox3.Empty and merges each node's box, giving one box spanning
            // the whole selection.
            var summedBbox = BoundingBox3.Empty;
            for (int i = 0; i < nodes.Count; i++)
            {
                summedBbox.Merge(nodes[i].BoundingBox);
            }
            AddItem(LanguageManager.GetString("CM0105", "전체 크기 (mm)"), FormatVec(summedBbox.LengthX, summedBbox.LengthY, summedBbox.LengthZ), grpBbox);
            AddItem(LanguageManager.GetString("CM0106", "전체 중심 (mm)"), FormatVec(summedBbox.Center.X, summedBbox.Center.Y, summedBbox.Center.Z), grpBbox);
            AddItem(LanguageManager.GetString("CM0107", "전체 최대 (mm)"), FormatVec(summedBbox.Max.X, summedBbox.Max.Y, summedBbox.Max.Z), grpBbox);
            AddItem(LanguageManager.GetString("CM0108", "전체 최소 (mm)"), FormatVec(summedBbox.Min.X, summedBbox.Min.Y, summedBbox.Min.Z), grpBbox);

            // 지오메트리 — 계산 버튼 클릭 시 갱신됨, 노드별 raw 합산
            var grpGeo = new ListViewGroup(LanguageManager.GetString("CM0109", "지오메트리 (합산)"));
            listViewProperties.Groups.Add(grpGeo);
            // The same three fields as the single view, so the calculate methods can write totals
            // through the same row references.
            _itemSurfaceArea = AddItem(LanguageManager.GetString("CM0112", "면적 합계 (m²)"), "-", grpGeo);
            _itemVolume = AddItem(LanguageManager.GetString("CM0110", "부피 합계 (m³)"), "-", grpGeo);
            _itemCenterOfVolume = AddItem(LanguageManager.GetString("CM0111", "부피중심 합산 (mm)"), "-", grpGeo);
        }

        #endregion

        private void BtnCalculateGeometry_Click(object sender, EventArgs e)
        {
            // Nothing is displayed, so there is nothing to compute.
            if (_currentNodes.Count == 0) return;

            btnCalculateGeometry.Enabled = false;
            btnCalculateGeometry.Text = LanguageManager.GetString("CM0114", "계산 중...");

            // The nodes and mode are copied so a refresh during DoEvents cannot change them.
            var nodes = new List<Node>(_currentNodes);
            bool isMultiSelect = _isMultiSelect;
            // Remembers whether a debounced refresh was waiting; it is paused so it cannot clear
            // the rows during the calculation and is restarted afterwards.
            bool refreshPending = _refreshTimer.Enabled;
            _refreshTimer.Stop();

            // 버튼 비활성화가 화면에 반영되도록 UI 처리
            Application.DoEvents();

            try
            {
                // Uses the copied mode, not the field, so the branch matches the copied node list.
                if (!isMultiSelect)
                {
                    // 단일 선택
                    CalculateSingleGeometry(nodes[0]);
                }
                else
                {
                    // 다중 선택
                    CalculateMultiGeometry(nodes);
                }
            }
            finally
            {
                btnCalculateGeometry.Text = LanguageManager.GetString("CM0113", "지오메트리 계산");
                // Re-enabled only if nodes are still displayed; the file-closed handler may have
                // cleared them during DoEvents.
                btnCalculateGeometry.Enabled = _currentNodes.Count > 0;
                if (refreshPending)
                    _refreshTimer.Start();
            }
        }

        private void CalculateSingleGeometry(Node node)
        {
            try
            {
                // raw mm²/mm³ 값 조회.
                var prop = node.AllChildrenGeometryProperty;
                // Raw values are in mm² and mm³; dividing by 10^6 and 10^9 gives m² and m³.
                float areaM2 = prop.SurfaceArea / 1_000_000.0f;
                float volumeM3 = prop.Volume / 1_000_000_000.0f;
                var centerOfVolume = prop.CenterOfVolume;

                // UI 갱신
                if (_itemVolume != null)
                {
                    // Values below 0.00001 m³, including zero and negatives, switch to exponential
                    // notation, e.g. 5,000 mm³ = 0.000005 m³ shows as 5.000000E-006, while
                    // 2,500,000 mm³ shows as 0.00250.
                    _itemVolume.SubItems[1].Text = volumeM3 < 0.00001f ? volumeM3.ToString("E") : volumeM3.ToString("F5");
                }

                if (_itemCenterOfVolume != null)
                {
                    // Centroid is shown in mm with three decimals.
                    _itemCenterOfVolume.SubItems[1].Text = FormatVec(centerOfVolume.X, centerOfVolume.Y, centerOfVolume.Z, "F3");
                }

                if (_itemSurfaceArea != null)
                {
                    _itemSurfaceArea.SubItems[1].Text = areaM2 < 0.00001f ? areaM2.ToString("E") : areaM2.ToString("F5");
                }
            }
            catch
            {
                // 에러 발생 시 기본값 설정
                if (_itemVolume != null) _itemVolume.SubItems[1].Text = "N/A";
                // Any exception while reading or formatting marks all three geometry rows as N/A.
                if (_itemCenterOfVolume != null) _itemCenterOfVolume.SubItems[1].Text = "N/A";
                if (_itemSurfaceArea != null) _itemSurfaceArea.SubItems[1].Text = "N/A";
            }
        }

        private void CalculateMultiGeometry(List<Node> nodes)
        {
            try
            {
                var totalArea = 0.0f;
                var totalVolume = 0.0f;
                var weightedCentroid = Vector3.Zero;
                var volumeForCentroid = 0.0f;

                // 노드별 raw 합산
                for (int i = 0; i < nodes.Count; i++)
                {
                    var prop = nodes[i].AllChildrenGeometryProperty;
                    totalArea += prop.SurfaceArea / 1_000_000.0f;
                    totalVolume += prop.Volume / 1_000_000_000.0f;
                    // Weighting uses the raw mm³ volume, not the m³ total. Example: A with 1000
                    // mm³ at (0,0,0) and B with 3000 mm³ at (100,0,0) give (75,0,0).
                    float nodeVolume = prop.Volume;
                    // Nodes without positive volume still count toward totals but are left out of
                    // the centroid weighting.
                    if (nodeVolume > 0.0f)
                    {
                        weightedCentroid += prop.CenterOfVolume * nodeVolume;
                        volumeForCentroid += nodeVolume;
                    }
                }

                // If no node has positive volume, the centroid stays at Vector3.Zero.
                if (volumeForCentroid > 0.0f)
                    weightedCentroid /= volumeForCentroid;

                // UI 갱신
                if (_itemVolume != null)
                {
                    // Totals always use F5, with no exponential form, so very small sums show as
                    // 0.00000.
                    _itemVolume.SubItems[1].Text = totalVolume.ToString("F5");
                }

                if (_itemCenterOfVolume != null)
                {
                    _itemCenterOfVolume.SubItems[1].Text = FormatVec(weightedCentroid.X, weightedCentroid.Y, weightedCentroid.Z, "F3");
                }

                if (_itemSurfaceArea != null)
                {
                    _itemSurfaceArea.SubItems[1].Text = totalArea.ToString("F5");
                }
            }
            catch
            {
                // 에러 발생 시 기본값 설정
                if (_itemVolume != null) _itemVolume.SubItems[1].Text = "N/A";
                // As in the single case, any failure replaces all three values with N/A.
                if (_itemCenterOfVolume != null) _itemCenterOfVolume.SubItems[1].Text = "N/A";
                if (_itemSurfaceArea != null) _itemSurfaceArea.SubItems[1].Text = "N/A";
            }
        }

        #region ListView 키보드 및 복사

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            // The context menu and Ctrl+C share one copy path.
            CopySelectedItems();
        }

        private void listViewProperties_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C 복사
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopySelectedItems();
                // Suppressing the key press stops the ListView's own handling of the combination.
                e.SuppressKeyPress = true;
            }

            // Ctrl+A 전체 선택
            if (e.Control && e.KeyCode == Keys.A)
            {
                // Ctrl+A selects every row so that Ctrl+C can copy the whole table.
                foreach (ListViewItem item in listViewProperties.Items)
                {
                    item.Selected = true;
                }
                e.SuppressKeyPress = true;
            }
        }

        private void CopySelectedItems()
        {
            // With no selected rows the clipboard is left untouched.
            if (listViewProperties.SelectedItems.Count == 0) return;

            var sb = new StringBuilder();
            foreach (ListViewItem item in listViewProperties.SelectedItems)
            {
                // Each row becomes name and value joined by a tab, one row per line, which pastes
                // into a spreadsheet as two columns.
                var values = item.SubItems.Cast<ListViewItem.ListViewSubItem>()
                                          .Select(s => s.Text);
                sb.AppendLine(string.Join("\t", values));
            }

            // TrimEnd drops the newline after the last row; only non-empty text is placed on the
            // clipboard.
            var text = sb.ToString().TrimEnd();
            if (!string.IsNullOrEmpty(text))
                Clipboard.SetText(text);
        }

        #endregion

        /// <summary>Name / Value 두 칸만 채우는 ListView row 생성.</summary>
        private ListViewItem AddItem(string name, string value, ListViewGroup group)
        {
            // The group is set before adding so the row appears under its heading in the grouped
            // view.
            var item = new ListViewItem(name) { Group = group };
            item.SubItems.Add(value);
            listViewProperties.Items.Add(item);
            return item;
        }

        /// <summary>Vec3 → "x, y, z" 문자열 (기본 소수점 둘째 자리).</summary>
        private static string FormatVec(float x, float y, float z, string fmt = "0.00")
        {
            // Each component uses the given format, e.g. (1.5, 2, 3.456) with the default gives
            // "1.50, 2.00, 3.46".
            return $"{x.ToString(fmt)}, {y.ToString(fmt)}, {z.ToString(fmt)}";
        }

        /// <summary>부모 체인을 따라 "A ▶ B ▶ C" 형식으로 경로 문자열 생성</summary>
        private static string GetNodePath(Node node)
        {
            var parts = new List<string>();
            Node current = node;
            // Walks up to the root, skipping nodes with empty names, then reverses so the root
            // comes first. Example: Pipe under Block1 under Ship gives "Ship ▶ Block1 ▶ Pipe".
            while (current != null)
            {
                if (!string.IsNullOrEmpty(current.Name))
                    parts.Add(current.Name);
                current = current.Parent;
            }
            parts.Reverse();
            return string.Join(" ▶ ", parts);
        }
    }
}

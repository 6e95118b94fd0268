/*
 * Builds and lays out a dialog for searching scene nodes: the constructor runs the setup steps,
 * subscribes to the scene's query progress and completion events and to the model-closed event,
 * and on close detaches them and, unless the keep-status box is checked, clears the selection,
 * hides the section plane and deletes the section it holds. OnLoad keeps the window inside the
 * current screen's working area and swaps the default colors for theme colors. Separator painters
 * read those color fields at paint time, so they pick up the theme. The layout helpers trim table
 * rows, align labels and resize the upper conditions area to fit the selected tab. Radio buttons
 * mirror two combo boxes, which hold the real state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalviTec;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal partial class SearchNodeDialog : Form
    {
        /// <summary>
        /// List-view message base 0x1000 plus 43; with LVIS_SELECTED as the state bit, it sets an
        /// item's selected state through the SendMessage import below.
        /// </summary>
        private const int LVM_SETITEMSTATE = 0x1000 + 43;
        private const uint LVIS_SELECTED = 0x0002;
        /// <summary>
        /// The LVITEM is passed by ref so the native call receives a pointer to the caller's
        /// struct.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam);

        private readonly UpdateGuard _autoActivateAttributeGuard = new UpdateGuard();
        private readonly List<SearchResultRow> _results = new List<SearchResultRow>();
        private readonly BindingList<AttributeConditionRow> _attributeConditions = new BindingList<AttributeConditionRow>();
        /// <summary>
        /// These are defaults only: OnLoad replaces them with palette colors, and the separator
        /// paint handlers read SeparatorColor on every paint, not once when attached.
        /// </summary>
        private Color SeparatorColor = Color.FromArgb(210, 218, 228);
        private Color SectionFillColor = Color.FromArgb(245, 247, 250);
        private Color LabelCellBackColor = Color.FromArgb(234, 238, 244);
        private readonly UpdateGuard _spaceBoxComboGuard = new UpdateGuard();

        // Cached Core3D
        private Core _core;
        private GalviTecControl VIZCtrl;

        //섹션박스와 연동하기 위해 생성
        private Data.SectionItem Section;
        private QueryResult _resultData;
        //SpaceBox Setting 시 사용하기 위한 Bounding Box
        private BoundingBox3 _boundingBox;
        //질의 진행 중이면, true
        private bool _isQueryRunning;
        //3D Model에 화면 표시 객체로 검색하기 위한 변수
        private bool _renderedOnlyFilter;

        private ToolTip _toolTip;
        private ContextMenuStrip _resultContextMenu;
        private ToolStripMenuItem _miSelectAll;
        private ToolStripMenuItem _miShow;
        private ToolStripMenuItem _miHide;
        private ToolStripMenuItem _miHideOthers;
        private ToolStripMenuItem _miShowAll;
        private ToolStripMenuItem _miHideAll;
        private ToolStripMenuItem _miCopyName;
        private ToolStripMenuItem _miDelete;

        internal SearchNodeDialog(Core core, GalviTecControl vizctrl)
        {
            InitializeComponent();

            _core = core;
            VIZCtrl = vizctrl;

            // ConfigureHeaderLayout already applies section fills with the default colors; OnLoad
            // applies them again once the theme colors are known.
            ConfigureHeaderLayout();
            ConfigureAttributeGrid();
            ConfigureResultGrid();
            ConfigureResultContextMenu();
            LoadAttributeMetadata();
            WireEvents();
            AddDefaultAttributeCondition();
            SetSearchNodeDialog();
            ConfigureDefaultSelections();
            WireConditionSummaryEvents();
            UpdateConditionSummary();

            ConfigureToolTips();

            // The initial topmost state follows the checkbox as set up by the steps above.
            TopMost = _ckTopMost.Checked;

            // These subscriptions are released through UnsubscribeCoreEvents in the FormClosed
            // handler, so a closed dialog stops receiving scene query callbacks.
            _core.Scene.QueryProgressChanged += QueryProgressChanged;
            _core.Scene.QueryCompleted += QueryCompleted;

            //모델이 닫혔을 경우 초기화
            VIZCtrl.Model.OnIModelClosedEvent += Model_OnModelClosed;

            FormClosed += (s, e) =>
            {
                UnsubscribeCoreEvents();

                _resultContextMenu?.Dispose();

                // If the control or its core is already gone, the restore steps below are skipped,
                // because they all call into VIZCtrl.
                if (VIZCtrl == null || VIZCtrl.IsCoreDisposed)
                    return;

                //활성화 유지 설정이 off면 창 닫을 때 화면 상태 복원
                if (!_ckKeepStatus.Checked)
                {
                    ClearCoreSelection();
                    VIZCtrl.SetToolbarSectionShowPlane(false);

                    // Section stays null until a section box has been created, so there may be
                    // nothing to delete.
                    if (Section != null)
                        VIZCtrl.Section.Delete(Section);
                }
            };

            _txtNodeName.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // 현재 모니터 작업 영역 안으로 크기/위치를 보정한다.
            var area = Screen.FromControl(this).WorkingArea;
            // Shrinks the form only when it is larger than the work area; for example, 1200x900 on
            // a 1024x728 area becomes 1024x728.
            int w = Math.Min(Width, area.Width);
            int h = Math.Min(Height, area.Height);
            if (w != Width || h != Height)
            {
                Size = new Size(w, h);
            }

            // Min keeps the right edge inside and Max keeps the left edge inside; for example,
            // area 0..1920, Left 1800, Width 400 gives Min(1800, 1520) = 1520. Width has already
            // been shrunk above, so both edges fit.
            int left = Math.Max(area.Left, Math.Min(Left, area.Right - Width));
            int top = Math.Max(area.Top, Math.Min(Top, area.Bottom - Height));
            if (left != Left || top != Top)
            {
                Location = new Point(left, top);
            }

            // 전역 테마를 적용한다.
            ThemeApplier.Apply(this, ThemeApplier.Current);

            ThemePalette palette = ThemeApplier.Current;
            SeparatorColor = palette.GroupSep;
            SectionFillColor = palette.HeaderBand;
            // Label cells reuse the group separator color, the same palette entry as
            // SeparatorColor.
            LabelCellBackColor = palette.GroupSep;
            ApplySectionFills();

            // 자식 컨트롤 전체를 무효화해 변경된 색이 즉시 반영되도록 한다.
            Invalidate(true);
        }

        private void ConfigureHeaderLayout()
        {
            // Header controls are laid out again on every resize of the header panel, and once
            // immediately for the initial size.
            _pnlHeader.Resize += (s, e) => LayoutHeaderControls();
            LayoutHeaderControls();
            ConfigureSectionSeparators();
        }

        private void ApplySectionFills()
        {
            _pnlHeader.BackColor = SectionFillColor;
            //상단 Active 명령줄과 동일한 배경색으로 통일
            _conditionChipPanel.BackColor = SectionFillColor;
            _tabNode.BackColor = SectionFillColor;
            _tabAttributes.BackColor = SectionFillColor;
            _tabSpace.BackColor = SectionFillColor;
            _pnlResultOptions.BackColor = SectionFillColor;
            _lblResultSection.BackColor = SectionFillColor;
            resultHeaderPanel.BackColor = SectionFillColor;
            resultCommandPanel.BackColor = SectionFillColor;
            _labelStatus.BackColor = SectionFillColor;
            nodeLayout.BackColor = SectionFillColor;
            spaceLayout.BackColor = SectionFillColor;
            resultOptionLayout.BackColor = SectionFillColor;
        }

        private void ConfigureSectionSeparators()
        {
            AttachBottomSeparator(_pnlHeader);
            AttachTopSeparator(_pnlResultOptions);
            AttachBottomSeparator(_pnlResultOptions);
            AttachBottomSeparator(resultHeaderPanel);
            AttachTopSeparator(resultCommandPanel);
            nodeLayout.CellPaint += TableLayoutCellPaint;
            spaceLayout.CellPaint += TableLayoutCellPaint;
            resultOptionLayout.CellPaint += TableLayoutCellPaint;
            ApplySectionFills();
            //각 테이블의 라벨과 행 패널을 투명 처리하여 행 배경이 보이게 한다.
            MakeTransparent(resultLabelOptions, resultLabelHighlightColor, resultLabelSelectionObjectType, _lblSection,
                nodeLabelType, nodeLabelSelection, nodeLabelState,
                spaceLabelArea, spaceLabelRelation, spaceLabelBox, spaceLabelMin, spaceLabelMax, spaceLabelCommand);
            // The row panels are made transparent as well, so the background drawn by
            // TableLayoutCellPaint shows through both labels and rows.
            MakeTransparent(resultRow1, resultRow2, resultRow3, sectionRow,
                nodeRow1, nodeRow2, nodeRow3,
                spaceRow1, spaceRow2, spaceBoxRow, spaceMinRow, spaceMaxRow, spaceCommandRow);
            TightenLayouts();
        }

        private static void MakeTransparent(params Control[] controls)
        {
            foreach (Control c in controls)
            {
                if (c != null)
                    c.BackColor = Color.Transparent;
            }
        }

        private void TightenLayouts()
        {
            // Localized text, falling back to the given string when the key has no translation.
            _ckTopMost.Text = LanguageManager.GetString("T0681", "최상위");

            // 상단 Options 바의 첫 행 높이를 고정한다.
            if (resultOptionLayout.RowStyles.Count > 0)
            {
                // The first style is replaced, not edited, to pin the options row at 34 pixels.
                resultOptionLayout.RowStyles[0] = new RowStyle(SizeType.Absolute, 34);
            }

            // 컨텐츠 행 수만큼의 RowStyle 만 유지해 여백 행을 제거한다.
            TightenTableLayout(nodeLayout, 3);
            TightenTableLayout(spaceLayout, 6);
            TightenTableLayout(resultOptionLayout, 4);

            //상단 조건 영역은 고정, 결과 영역이 나머지를 차지한다.
            _splitRoot.FixedPanel = FixedPanel.Panel1;

            _tabNode.AutoScroll = true;
            _tabSpace.AutoScroll = true;
            _tabAttributes.AutoScroll = true;

            //라벨은 셀을 채우고 왼쪽 수직 중앙에 정렬한다.
            AlignLabelCellsMiddle(nodeLabelType, nodeLabelSelection, nodeLabelState,
                spaceLabelArea, spaceLabelRelation, spaceLabelBox, spaceLabelMin, spaceLabelMax, spaceLabelCommand,
                resultLabelOptions, resultLabelHighlightColor, resultLabelSelectionObjectType, _lblSection);

            //입력 행은 부모 행 높이만큼 채우고 여백으로 간격 유지.
            AlignFlowRowMiddle(spaceRow1, spaceRow2, spaceMinRow, spaceMaxRow);
            spaceBoxRow.Dock = DockStyle.Fill;
            spaceCommandRow.Dock = DockStyle.Fill;
            spaceCommandRow.Padding = new Padding(2, 2, 2, 2);

            //결과 옵션 패널은 컨텐츠 높이에 맞춰 자동으로 크기를 맞춘다.
            _pnlResultOptions.AutoSize = true;
            _pnlResultOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            //Highlight Color / Selection Object Type: combo와 RadioButton을 서로 동기화한다.
            WireRadioButtonSync();

            WireTabAutoResize();
        }

        //탭 변경 및 창 표시 시 상단 조건 영역 높이를 조정한다.
        private void WireTabAutoResize()
        {
            _tabSearchOptions.SelectedIndexChanged += (s, e) => ApplyTabAutoHeight();
            // Runs on every tab switch and once when the form is first shown, when the split
            // container has its real height.
            Shown += (s, e) => ApplyTabAutoHeight();
        }

        //선택한 탭에 맞춰 상단 조건 영역 높이를 증감한다(결과 영역은 나머지 차지).
        private void ApplyTabAutoHeight()
        {
            if (_splitRoot == null || _tabSearchOptions == null)
                return;

            // Tab strip height plus 8 pixels of margin.
            int tabHeader = _tabSearchOptions.ItemSize.Height + 8;
            //Node는 3행, Attributes는 조건 행+명령 줄, Space는 6행.
            int contentHeight;
            switch (_tabSearchOptions.SelectedIndex)
            {
                // Fixed content heights per tab index (0 Node, 1 Attributes, 2 Space); any other
                // index uses the Space height.
                case 0: contentHeight = 102; break;  //35+35+32
                case 1: contentHeight = 220; break;
                case 2: contentHeight = 204; break;  //24+150(6행)+tm+30명령
                default: contentHeight = 204; break;
            }
            // For example, an ItemSize height of 24 gives tabHeader 32, so the Node tab wants 32 +
            // 102 = 134.
            int desired = tabHeader + contentHeight;

            //상단 조건 영역은 하단 결과 영역의 Min 을 침범하지 않도록 클램프한다.
            int minLeft = _splitRoot.Panel1MinSize;
            // For example, a split height of 500 with Panel2MinSize 300 and SplitterWidth 4 gives
            // maxLeft 196, so the Attributes tab's 252 is clamped to 196. If maxLeft drops below
            // minLeft, Max makes Panel1MinSize win.
            int maxLeft = _splitRoot.Height - _splitRoot.Panel2MinSize - _splitRoot.SplitterWidth;
            desired = Math.Max(minLeft, Math.Min(maxLeft, desired));

            // Assigning only on change avoids a redundant splitter move and relayout.
            if (_splitRoot.SplitterDistance != desired)
                _splitRoot.SplitterDistance = desired;
        }

        //combo는 상태 소스, radio는 시각적 미러.
        //combo 변경 → radio 동기화, radio 클릭 → combo 변경,
        //Highlight combo 비활성 시 radio도 비활성화.
        private void WireRadioButtonSync()
        {
            // Syncs once before the handlers are attached, so the radios reflect the combo's
            // starting index.
            SyncHighlightRadioFromCombo();
            _rbHighlightSelection.CheckedChanged += (s, e) =>
            {
                // The index check breaks the loop: a combo change checks a radio, that radio's
                // handler finds the index already matching, and nothing is set again.
                if (_rbHighlightSelection.Checked && _cmbHighlightColorMode.SelectedIndex != 0)
                    _cmbHighlightColorMode.SelectedIndex = 0;
            };
            _rbHighlightOriginal.CheckedChanged += (s, e) =>
            {
                if (_rbHighlightOriginal.Checked && _cmbHighlightColorMode.SelectedIndex != 1)
                    _cmbHighlightColorMode.SelectedIndex = 1;
            };
            _cmbHighlightColorMode.SelectedIndexChanged += (s, e) => SyncHighlightRadioFromCombo();
            // Keeps the radios' enabled state matching the combo whenever the combo is enabled or
            // disabled elsewhere.
            _cmbHighlightColorMode.EnabledChanged += (s, e) => SyncHighlightRadioFromCombo();

            SyncSelectionObjectRadioFromCombo();
            _rbSelectionAll.CheckedChanged += (s, e) =>
            {
                if (_rbSelectionAll.Checked && _cmbSelectionObjectType.SelectedIndex != 0)
                    _cmbSelectionObjectType.SelectedIndex = 0;
            };
            _rbSelectionOpaque.CheckedChanged += (s, e) =>
            {
                if (_rbSelectionOpaque.Checked && _cmbSelectionObjectType.SelectedIndex != 1)
                    _cmbSelectionObjectType.SelectedIndex = 1;
            };
            // Unlike the highlight pair, these radios do not follow the combo's Enabled state.
            _cmbSelectionObjectType.SelectedIndexChanged += (s, e) => SyncSelectionObjectRadioFromCombo();
        }

        private void SyncHighlightRadioFromCombo()
        {
            // Any index other than 1, including -1 for no selection, checks the Selection radio.
            if (_cmbHighlightColorMode.SelectedIndex == 1)
                _rbHighlightOriginal.Checked = true;
            else
                _rbHighlightSelection.Checked = true;

            _rbHighlightSelection.Enabled = _cmbHighlightColorMode.Enabled;
            _rbHighlightOriginal.Enabled = _cmbHighlightColorMode.Enabled;
        }

        private void SyncSelectionObjectRadioFromCombo()
        {
            // As with highlight: only index 1 checks Opaque, and every other index, including -1,
            // checks All.
            if (_cmbSelectionObjectType.SelectedIndex == 1)
                _rbSelectionOpaque.Checked = true;
            else
                _rbSelectionAll.Checked = true;
        }

        //라벨이 셀 전체를 채우고 왼쪽 수직 중앙에 표시되도록 한다.
        private static void AlignLabelCellsMiddle(params Label[] labels)
        {
            foreach (Label label in labels)
            {
                if (label == null)
                    continue;

                // AutoSize must be off, or the label sizes itself to its text and Dock Fill with
                // MiddleLeft alignment has no effect.
                label.AutoSize = false;
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Padding = new Padding(8, 0, 0, 0);
            }
        }

        private static void AlignFlowRowMiddle(params FlowLayoutPanel[] rows)
        {
            foreach (FlowLayoutPanel row in rows)
            {
                if (row == null)
                    continue;

                //FlowLayout 의 상단 패딩으로 입력 요소의 수직 위치를 맞춘다.
                row.Dock = DockStyle.Fill;
                // Filling the row and adding 4 pixels of top padding drops the inputs to roughly
                // the middle of each table row.
                row.Padding = new Padding(0, 4, 0, 0);
            }
        }

        //컨텐츠 행 수를 넘는 RowStyle 을 제거하고 테이블을 컨텐츠 크기에 맞춘다.
        private static void TightenTableLayout(TableLayoutPanel layout, int contentRowCount)
        {
            if (layout == null)
                return;

            // Only trailing styles beyond the count are removed; if there are fewer styles than
            // the count, none are added, but RowCount is still set.
            while (layout.RowStyles.Count > contentRowCount)
            {
                layout.RowStyles.RemoveAt(layout.RowStyles.Count - 1);
            }

            layout.RowCount = contentRowCount;
            // Docking to the top with GrowAndShrink makes the table take its content height,
            // leaving the free space below it in the scrolling tab page.
            layout.Dock = DockStyle.Top;
            layout.AutoSize = true;
            layout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        private void AttachBottomSeparator(Control control)
        {
            if (control == null) return;
            control.Paint += (s, e) =>
            {
                var c = (Control)s;
                // A pen is made and disposed on each paint, using the color current at that
                // moment.
                using (var pen = new Pen(SeparatorColor))
                {
                    // Draws at ClientSize.Height - 1, the last visible pixel row, as a bottom
                    // border.
                    e.Graphics.DrawLine(pen, 0, c.ClientSize.Height - 1, c.ClientSize.Width, c.ClientSize.Height - 1);
                }
            };
        }

        private void AttachTopSeparator(Control control)
        {
            if (control == null) return;
            control.Paint += (s, e) =>
            {
                var c = (Control)s;
                using (var pen = new Pen(SeparatorColor))
                {
                    // Row 0 of the client area acts as a top border for the control.
                    e.Graphics.DrawLine(pen, 0, 0, c.ClientSize.Width, 0);
                }
            };
        }
    }
}

/*
 * Sets up the search dialog's controls: balloon tooltips, localized texts for labels, buttons,
 * menu items and combo entries, the default state of every filter, the attribute condition grid
 * and the virtual result list. It also paints table layout cells by hand and positions the header
 * row from the panel width. Every visible string comes from LanguageManager.GetString with a key
 * and a fallback text. SetTip relies on _toolTip, so ConfigureToolTips must run before any tip is
 * set. ConfigureDefaultSelections sets SelectedIndex values that only work once the combos hold
 * items, and SetSearchNodeDialog fills those items through RebindComboItems.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    internal partial class SearchNodeDialog
    {
        /// <summary>
        /// Creates the single ToolTip that SetTip uses and attaches a localized tip to each filter,
        /// button and option on the node, attribute, space and result tabs.
        /// </summary>
        private void ConfigureToolTips()
        {
            // Delays are in milliseconds: a tip appears after 0.5 s, stays up to 12 s, and takes
            // 0.2 s to move between controls. ShowAlways lets tips show even when the dialog is
            // not the active form.
            _toolTip = new ToolTip
            {
                AutoPopDelay = 12000,
                InitialDelay = 500,
                ReshowDelay = 200,
                ShowAlways = true,
                IsBalloon = true,
                ToolTipIcon = ToolTipIcon.Info,
                ToolTipTitle = LanguageManager.GetString("T0186", "검색")
            };

            // 노드 탭
            SetTip(_txtNodeName, LanguageManager.GetString("T0699", "검색어 입력 — | 로 여러 조건 구분"));
            // Tip texts use \n for line breaks, so one balloon can list every choice of the combo
            // it describes.
            SetTip(_cmbNodeNameMode, LanguageManager.GetString("T0700", "이름 비교 방식\n• 포함: 부분 일치\n• 정확: 전체 일치\n• 정규식: 입력값을 정규식으로 사용\n• 와일드카드: *(임의 문자열), ?(한 글자)"));
            // The tip says this combo does not apply in regex mode, and
            // UpdateNodeNameLogicalAvailability, called from ConfigureDefaultSelections, keeps its
            // enabled state in step with the mode.
            SetTip(_cmbNodeNameLogical, LanguageManager.GetString("T0701", "여러 이름 검색어 결합 방식 (정규식 모드에서 비활성)\n• OR: 하나라도 만족\n• AND: 모두 만족"));
            SetTip(_ckNodeNameCase, LanguageManager.GetString("T0702", "선택하면 이름 비교 시 대소문자를 구분합니다."));

            SetTip(_btnSearch, LanguageManager.GetString("T0703", "현재 조건으로 검색을 실행합니다."));
            SetTip(_btnClear, LanguageManager.GetString("T0704", "모든 검색 조건과 결과를 초기화합니다."));

            SetTip(_ckTypeAssembly, LanguageManager.GetString("T0705", "Assembly 노드를 검색 대상에 포함"));
            SetTip(_ckTypePart, LanguageManager.GetString("T0706", "Part 노드를 검색 대상에 포함"));
            // The tip says checking Body also turns on EnableBody, but that link is made by other
            // handlers, not here.
            SetTip(_ckTypeBody, LanguageManager.GetString("T0707", "Body 노드를 검색 대상에 포함 (체크 시 EnableBody 자동 활성)"));
            SetTip(_ckTypeBodySet, LanguageManager.GetString("T0708", "BodySet 노드를 검색 대상에 포함"));
            SetTip(_ckTypeFace, LanguageManager.GetString("T0709", "Face 노드를 검색 대상에 포함"));

            SetTip(_ckSelDeselected, LanguageManager.GetString("T0710", "현재 선택되지 않은 노드"));
            SetTip(_ckSelDirect, LanguageManager.GetString("T0711", "사용자가 직접 선택한 노드"));
            SetTip(_ckSelIndirect, LanguageManager.GetString("T0712", "상위 선택 등으로 간접 선택된 노드"));
            SetTip(_ckSelLocked, LanguageManager.GetString("T0713", "선택 잠금 상태의 노드"));

            // The last visibility choice depends on what is drawn on screen when the search runs,
            // so its tip spells out that off-screen and hidden-behind nodes are excluded.
            SetTip(_cmbVisible, LanguageManager.GetString("T0714", "노드 가시성 필터\n• 전체: 제한 없음\n• 표시: 숨기지 않은 노드\n• 숨김: 숨긴 노드\n• 화면에 그려짐: 검색 시점 화면에 실제로 그려진 노드(화면 밖·가려진 노드 제외)"));
            SetTip(_cmbLeaf, LanguageManager.GetString("T0715", "Leaf(자식 없음) 노드 필터"));
            SetTip(_cmbHasAttributes, LanguageManager.GetString("T0716", "속성 보유 여부 필터"));
            SetTip(_cmbOverrideIgnored, LanguageManager.GetString("T0717", "색상 Override 무시 상태 필터"));

            SetTip(_ckNodeLevel, LanguageManager.GetString("T0718", "특정 트리 레벨로 제한"));
            // Level 0 is the root; the spin box only takes effect while _ckNodeLevel is checked
            // (see UpdateNodeLevelAvailability).
            SetTip(_spinNodeLevel, LanguageManager.GetString("T0719", "검색 대상 트리 레벨 (0=루트)"));

            // 속성 탭
            SetTip(_cmbAttributeLogical, LanguageManager.GetString("T0720", "여러 속성 조건의 결합 방식\n• AND: 모두 만족\n• OR: 하나라도 만족"));
            SetTip(_btnAddAttr, LanguageManager.GetString("T0721", "속성 조건 행 추가"));
            SetTip(_btnRemoveAttr, LanguageManager.GetString("T0722", "선택한 속성 조건 행 삭제 (Delete 키 가능)"));
            SetTip(_ckShowAdvanced, LanguageManager.GetString("T0723", "Value Regex, 대소문자 옵션 열 표시"));
            SetTip(_dgvAttributes, LanguageManager.GetString("T0724", "Category / Name / Operator / Value 입력\n입력 시 IsActive 자동 활성화"));

            // 공간 탭
            SetTip(_ckUseBoundingBox, LanguageManager.GetString("T0725", "BoundingBox 공간 조건을 검색에 사용"));
            // The tip explains that this option changes how each node's box is built, by merging
            // either only visible children or all children.
            SetTip(_ckRawBoundingBox, LanguageManager.GetString("T0726", "각 노드의 영역(BoundingBox) 계산 시 숨겨진 자식 노드까지 포함합니다.\n• 미체크: 보이는 자식만 합쳐 영역을 계산\n• 체크: 숨김/보임 모든 자식을 합쳐 영역을 계산"));
            SetTip(_ckBoundingDisjoint, LanguageManager.GetString("T0727", "검색 영역과 분리된 노드"));
            SetTip(_ckBoundingTouch, LanguageManager.GetString("T0728", "검색 영역과 접촉하는 노드"));
            SetTip(_ckBoundingEqual, LanguageManager.GetString("T0729", "검색 영역과 동일한 노드"));
            SetTip(_ckBoundingContain, LanguageManager.GetString("T0730", "검색 영역을 포함하는 노드"));
            SetTip(_ckBoundingWithin, LanguageManager.GetString("T0731", "검색 영역 안에 소속되는 노드"));
            SetTip(_ckBoundingOverlap, LanguageManager.GetString("T0732", "검색 영역과 겹치는 노드"));

            SetTip(_spinMinX, LanguageManager.GetString("T0733", "공간 영역 최소 X"));
            SetTip(_spinMinY, LanguageManager.GetString("T0734", "공간 영역 최소 Y"));
            SetTip(_spinMinZ, LanguageManager.GetString("T0735", "공간 영역 최소 Z"));
            SetTip(_spinMaxX, LanguageManager.GetString("T0736", "공간 영역 최대 X"));
            SetTip(_spinMaxY, LanguageManager.GetString("T0737", "공간 영역 최대 Y"));
            SetTip(_spinMaxZ, LanguageManager.GetString("T0738", "공간 영역 최대 Z"));

            SetTip(_btnSetSceneBoundingBox, LanguageManager.GetString("T0739", "현재 모델 전체 영역을 공간 검색 범위로 입력"));
            SetTip(_btnSelectBoundingBox, LanguageManager.GetString("T0740", "3D 화면에서 직접 영역을 선택"));
            // Rotated boxes are approximated by an axis-aligned range, as the tip tells the user.
            SetTip(_cmbSpaceBox, LanguageManager.GetString("T01588", "기존 단면상자 / 선택상자의 영역을 검색 범위로 입력\n(회전된 상자는 축 정렬 영역으로 근사)"));

            // 결과 탭
            SetTip(_ckXray, LanguageManager.GetString("T0741", "결과 선택 시 X-Ray 표시 함께 적용"));
            SetTip(_ckFlyToObject, LanguageManager.GetString("T0742", "결과 선택 시 카메라가 해당 객체로 이동"));
            SetTip(_ckSelectObject, LanguageManager.GetString("T0743", "결과 선택 시 3D 개체도 함께 선택"));
            SetTip(_ckKeepStatus, LanguageManager.GetString("T0744", "다이얼로그 닫힌 후에도 표시 상태 유지"));
            SetTip(_ckTopMost, LanguageManager.GetString("T0745", "결과 창을 항상 최상위에 표시"));

            SetTip(_cmbHighlightColorMode, LanguageManager.GetString("T0746", "X-Ray 모드 결과 강조 색상\n• 선택색상: 3D 선택색으로 표시\n• 원본색상: 모델의 원래 색상 유지"));
            SetTip(_cmbSelectionObjectType, LanguageManager.GetString("T0747", "결과 선택 시 선택 가능 범위\n• 전체: Scene 전체 선택 가능\n• 불투명한 개체: 결과 중심으로 선택"));

            SetTip(_rbSectionNone, LanguageManager.GetString("T0748", "단면을 생성하지 않음"));
            SetTip(_rbSectionBox, LanguageManager.GetString("T0749", "결과 노드 BoundingBox 기준으로 단면 상자 생성"));
            SetTip(_rbSectionInBox, LanguageManager.GetString("T0750", "결과 노드 InBox 단면 생성"));
            // The offset is given in millimetres.
            SetTip(textBoxMargine, LanguageManager.GetString("T0751", "단면 박스 오프셋 (mm)"));

            SetTip(_btnSelectAll, LanguageManager.GetString("T0752", "검색 결과 전체 선택"));
            SetTip(_btnUnselect, LanguageManager.GetString("T0753", "검색 결과 선택 초기화"));

            SetTip(_btnSaveSet, LanguageManager.GetString("T0834", "현재 검색 조건을 이름으로 저장"));
            SetTip(_btnSearchSets, LanguageManager.GetString("T0835", "저장된 검색 조건 목록 열기"));
        }
        /// <summary>
        /// Adds one tip to a control. A null control or a blank text is skipped, so a key that
        /// resolves to an empty string leaves that control without a tip instead of showing an
        /// empty balloon.
        /// </summary>
        private void SetTip(Control control, string text)
        {
            if (control == null || string.IsNullOrWhiteSpace(text))
                return;
            // ToolTip.SetToolTip replaces any earlier tip on the same control, so calling this
            // again with new text just updates it.
            _toolTip.SetToolTip(control, text);
        }
        /// <summary>
        /// Paint handler for table layout cells: fills the label column (column 0) with
        /// LabelCellBackColor and draws a separator line under every cell, plus a vertical line on
        /// the right edge of the label column.
        /// </summary>
        private void TableLayoutCellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Negative row or column values are skipped so painting only ever uses real cell
            // bounds.
            if (e.Row < 0 || e.Column < 0)
                return;

            if (e.Column == 0)
            {
                // Brush and pen are created on each paint call and disposed by using, so no GDI
                // objects are left behind.
                using (var brush = new SolidBrush(LabelCellBackColor))
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                }
            }

            using (var pen = new Pen(SeparatorColor))
            {
                // Bottom is the first pixel below the cell, so Bottom - 1 keeps the line inside
                // the cell's own area. For a cell with Top 20 and Height 30, the line is drawn at
                // y = 49.
                int y = e.CellBounds.Bottom - 1;
                e.Graphics.DrawLine(pen, e.CellBounds.Left, y, e.CellBounds.Right, y);

                // Only the label column gets the vertical line, which marks the label/value
                // boundary and leaves value cells without a right border.
                if (e.Column == 0)
                {
                    int x = e.CellBounds.Right - 1;
                    e.Graphics.DrawLine(pen, x, e.CellBounds.Top, x, e.CellBounds.Bottom);
                }
            }
        }
        /// <summary>
        /// Lays out the header row by hand: the name text box gets whatever width is left after the
        /// fixed-order controls on its right, and then each control is placed left to right at a
        /// running x position.
        /// </summary>
        private void LayoutHeaderControls()
        {
            int availWidth = _pnlHeader.ClientSize.Width;
            int right = availWidth;
            // All controls share y = 16; the label and check box are moved 2 px lower so their
            // text lines up with the taller text box and combos.
            int controlY = 16;

            // 좌측에서 우측 순서로 배치: txtName → cmbMode → cmbLogical → chkCase → btnSearch → btnClear
            int btnClearWidth = 55;
            // Both buttons are positioned from these fixed widths rather than their actual Width,
            // so a button wider than this value overlaps the next control or the right margin.
            int btnSearchWidth = 60;
            // A width of 0, which can appear before the check box has been sized, falls back to 80
            // so the layout still leaves room for it.
            int ckCaseWidth = _ckNodeNameCase.Width > 0 ? _ckNodeNameCase.Width : 80;
            int cmbLogicalWidth = _cmbNodeNameLogical.Width;
            // The combos keep their own widths; only the text box is stretched.
            int cmbModeWidth = _cmbNodeNameMode.Width;

            // 우측 컨트롤들의 총 너비 계산 (간격 포함)
            int rightControlsWidth = cmbModeWidth + 6 + cmbLogicalWidth + 6 + ckCaseWidth + 8 + btnSearchWidth + 6 + btnClearWidth + 6;

            // 이름 라벨 + txtName 영역 계산
            int labelWidth = _labelName.Width;
            int leftStart = 6;
            int txtNameX = leftStart + labelWidth + 4;
            // Example: panel width 800, label 40, mode combo 100, logical combo 60, check box 80.
            // The right-hand block is 100+6+60+6+80+8+60+6+55+6 = 387, txtNameX = 6+40+4 = 50, so
            // the text box is 800-50-387-4 = 359 wide. It never gets narrower than 80, so on a
            // very narrow panel the controls to its right run past the panel's right edge.
            int txtNameWidth = Math.Max(80, right - txtNameX - rightControlsWidth - 4);

            _labelName.Location = new Point(leftStart, controlY + 2);
            _txtNodeName.Location = new Point(txtNameX, controlY);
            _txtNodeName.Width = txtNameWidth;

            // Continuing the example: mode at 413, logical at 519, check box at 585, search at
            // 673, clear at 739. Clear ends at 794, which leaves the trailing 6 px from
            // rightControlsWidth as a right margin.
            int posX = txtNameX + txtNameWidth + 4;
            _cmbNodeNameMode.Location = new Point(posX, controlY);
            posX += cmbModeWidth + 6;
            _cmbNodeNameLogical.Location = new Point(posX, controlY);
            posX += cmbLogicalWidth + 6;
            _ckNodeNameCase.Location = new Point(posX, controlY + 2);
            posX += ckCaseWidth + 8;
            _btnSearch.Location = new Point(posX, controlY);
            posX += btnSearchWidth + 6;
            _btnClear.Location = new Point(posX, controlY);
        }
        /// <summary>
        /// Applies the current language to the dialog title, tabs, labels, check boxes, radio
        /// buttons, buttons, result columns, context menu and combo entries, then refreshes the
        /// condition summary so it uses the same language.
        /// </summary>
        internal void SetSearchNodeDialog()
        {
            // 상단 다이얼로그 타이틀
            this.Text = LanguageManager.GetString("T0186", "검색");

            // 탭 헤더
            _tabNode.Text = LanguageManager.GetString("T0618", "노드");
            // The tab texts follow the same key-plus-fallback pattern, so a missing key shows the
            // built-in text instead of nothing.
            _tabAttributes.Text = LanguageManager.GetString("T0619", "속성");
            _tabSpace.Text = LanguageManager.GetString("T0620", "공간");

            // 결과 섹션 라벨
            _lblResultSection.Text = LanguageManager.GetString("T0621", "결과");

            _labelName.Text = LanguageManager.GetString("T0203", "이름");
            nodeLabelType.Text = LanguageManager.GetString("T0622", "타입");
            nodeLabelSelection.Text = LanguageManager.GetString("T0623", "선택");
            nodeLabelState.Text = LanguageManager.GetString("T0624", "상태");
            _ckNodeNameCase.Text = LanguageManager.GetString("T0626", "대소문자");
            _ckSelDeselected.Text = LanguageManager.GetString("T0627", "미선택");
            _ckSelDirect.Text = LanguageManager.GetString("T0628", "직접");
            _ckSelIndirect.Text = LanguageManager.GetString("T0629", "간접");
            _ckSelLocked.Text = LanguageManager.GetString("T0630", "잠금");
            _ckNodeLevel.Text = LanguageManager.GetString("T0682", "노드레벨 사용");

            attrLabelCondition.Text = LanguageManager.GetString("T0632", "조건");
            _ckShowAdvanced.Text = LanguageManager.GetString("T0633", "고급열");

            // 공통 버튼
            _btnAddAttr.Text = LanguageManager.GetString("T00317", "추가");
            _btnRemoveAttr.Text = LanguageManager.GetString("T00977", "삭제");

            spaceLabelArea.Text = LanguageManager.GetString("T0634", "영역");
            spaceLabelRelation.Text = LanguageManager.GetString("T0635", "관계");
            spaceLabelBox.Text = LanguageManager.GetString("T01587", "박스");

            _ckUseBoundingBox.Text = LanguageManager.GetString("T0636", "영역 조건");
            _ckRawBoundingBox.Text = LanguageManager.GetString("T0677", "(옵션) 숨긴 노드 포함 영역");
            _ckBoundingDisjoint.Text = LanguageManager.GetString("T0637", "분리");
            _ckBoundingTouch.Text = LanguageManager.GetString("T0638", "접촉");
            _ckBoundingEqual.Text = LanguageManager.GetString("T0639", "일치");
            _ckBoundingContain.Text = LanguageManager.GetString("T0640", "포함");
            _ckBoundingWithin.Text = LanguageManager.GetString("T0641", "소속");
            _ckBoundingOverlap.Text = LanguageManager.GetString("T0642", "겹침");

            _btnSetSceneBoundingBox.Text = LanguageManager.GetString("T0643", "Model BBox");
            _btnSelectBoundingBox.Text = LanguageManager.GetString("T0644", "3D 영역 선택");

            resultLabelOptions.Text = LanguageManager.GetString("T0645", "옵션");
            resultLabelHighlightColor.Text = LanguageManager.GetString("T0646", "강조 색상");
            resultLabelSelectionObjectType.Text = LanguageManager.GetString("T0647", "선택 가능");
            _ckXray.Text = LanguageManager.GetString("T0209", "Xray 모드");
            _ckFlyToObject.Text = LanguageManager.GetString("T0208", "개체로 비행");
            _ckSelectObject.Text = LanguageManager.GetString("T0649", "개체 선택");
            _ckKeepStatus.Text = LanguageManager.GetString("T0648", "상태 유지");
            _ckTopMost.Text = LanguageManager.GetString("T0681", "최상위");
            _lblMargine.Text = LanguageManager.GetString("T0679", "오프셋");
            _lblSection.Text = LanguageManager.GetString("T0678", "단면");
            _rbHighlightSelection.Text = LanguageManager.GetString("T0650", "선택색상");
            _rbHighlightOriginal.Text = LanguageManager.GetString("T0651", "원본색상");
            _rbSelectionAll.Text = LanguageManager.GetString("T0652", "전체");
            _rbSelectionOpaque.Text = LanguageManager.GetString("T0653", "불투명한 개체");
            _rbSectionNone.Text = LanguageManager.GetString("T0698", "없음");
            _rbSectionBox.Text = LanguageManager.GetString("T0238", "단면 상자");
            _rbSectionInBox.Text = LanguageManager.GetString("T0239", "인박스 단면");

            // 결과 리스트 컬럼 헤더
            if (_colResultName != null)
                _colResultName.Text = LanguageManager.GetString("T0203", "이름");
            // The result columns and menu items are checked for null, so this method can run even
            // when those objects have not been created; the other controls are used without a
            // check and must already exist.
            if (_colResultType != null)
                _colResultType.Text = LanguageManager.GetString("T0204", "유형");

            // 하단 버튼
            _btnSearch.Text = LanguageManager.GetString("T00061", "검색");
            _btnClear.Text = LanguageManager.GetString("T0673", "초기화");
            _btnSaveSet.Text = LanguageManager.GetString("T0832", "조건 저장");
            _btnSearchSets.Text = LanguageManager.GetString("T0833", "저장된 검색");
            _btnSelectAll.Text = LanguageManager.GetString("T0206", "결과 전체 선택");
            _btnUnselect.Text = LanguageManager.GetString("T0205", "선택 초기화");
            // The status label is reset to its ready text, so any earlier status message is
            // replaced.
            _labelStatus.Text = LanguageManager.GetString("T0670", "준비");

            // 결과 리스트 컨텍스트 메뉴
            if (_miSelectAll != null) _miSelectAll.Text = LanguageManager.GetString("T0381", "모두 선택");
            if (_miShow != null) _miShow.Text = LanguageManager.GetString("CM0056", "선택 개체 보이기");
            if (_miHide != null) _miHide.Text = LanguageManager.GetString("CM0057", "선택 개체 숨기기");
            if (_miHideOthers != null) _miHideOthers.Text = LanguageManager.GetString("CM0058", "비선택 숨기기");
            if (_miShowAll != null) _miShowAll.Text = LanguageManager.GetString("CM0001", "모두 보이기");
            if (_miHideAll != null) _miHideAll.Text = LanguageManager.GetString("CM0002", "모두 숨기기");
            if (_miCopyName != null) _miCopyName.Text = LanguageManager.GetString("CM0067", "개체 이름 복사");
            if (_miDelete != null) _miDelete.Text = LanguageManager.GetString("T00977", "삭제");

            // 콤보 항목도 언어를 반영하고, 선택 인덱스는 유지한다.
            RebindComboItems(_cmbNodeNameMode, new[] { LanguageManager.GetString("T0654", "포함"), LanguageManager.GetString("T0655", "정확"), LanguageManager.GetString("T0656", "정규식"), LanguageManager.GetString("T0657", "와일드카드") });
            // Entry order matters because the rest of the dialog reads these combos by index. Here
            // index 0 is OR and index 1 is AND.
            RebindComboItems(_cmbNodeNameLogical, new[] { LanguageManager.GetString("T0676", "OR"), LanguageManager.GetString("T0675", "AND") });
            RebindComboItems(_cmbVisible, new[] { LanguageManager.GetString("T0658", "가시성: 전체"), LanguageManager.GetString("T0659", "가시성: 표시"), LanguageManager.GetString("T0660", "가시성: 숨김"), LanguageManager.GetString("T0831", "가시성: 화면에 그려짐") });
            RebindComboItems(_cmbLeaf, new[] { LanguageManager.GetString("T0661", "Leaf: 전체"), LanguageManager.GetString("T0662", "Leaf: 예"), LanguageManager.GetString("T0663", "Leaf: 아니오") });
            RebindComboItems(_cmbHasAttributes, new[] { LanguageManager.GetString("T0664", "속성: 전체"), LanguageManager.GetString("T0665", "속성: 예"), LanguageManager.GetString("T0666", "속성: 아니오") });
            RebindComboItems(_cmbOverrideIgnored, new[] { LanguageManager.GetString("T0667", "색상무시: 전체"), LanguageManager.GetString("T0668", "색상무시: 예"), LanguageManager.GetString("T0669", "색상무시: 아니오") });
            // Index 1 is the original-color entry and index 1 of the next combo is the
            // opaque-objects entry; ConfigureDefaultSelections uses these indices.
            RebindComboItems(_cmbHighlightColorMode, new[] { LanguageManager.GetString("T0650", "선택색상"), LanguageManager.GetString("T0651", "원본색상") });
            RebindComboItems(_cmbSelectionObjectType, new[] { LanguageManager.GetString("T0652", "전체"), LanguageManager.GetString("T0653", "불투명한 개체") });
            // This list runs in the opposite order to the name logic combo: index 0 is AND and
            // index 1 is OR, so the same index means a different operator in the two combos.
            RebindComboItems(_cmbAttributeLogical, new[] { LanguageManager.GetString("T0675", "AND"), LanguageManager.GetString("T0676", "OR") });

            // Runs last so the summary is built from the texts and selections set above.
            UpdateConditionSummary();
        }
        /// <summary>
        /// Replaces a combo's entries with new texts while keeping the user's choice by position. A
        /// null combo is ignored.
        /// </summary>
        private static void RebindComboItems(ComboBox combo, string[] items)
        {
            if (combo == null) return;
            // The index is read before Clear, because clearing the items resets SelectedIndex to
            // -1.
            int idx = combo.SelectedIndex;
            combo.Items.Clear();
            combo.Items.AddRange(items);
            // The old index is restored only if it still fits the new list. If the new list is
            // shorter, or nothing was selected, the combo is left with no selection.
            if (idx >= 0 && idx < items.Length) combo.SelectedIndex = idx;
        }
        /// <summary>
        /// Resets every filter and result option to its starting value. Setting SelectedIndex needs
        /// the combos to hold enough items already, otherwise ComboBox throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void ConfigureDefaultSelections()
        {
            _cmbNodeNameMode.SelectedIndex = 0;
            // Index 0 selects OR for name terms, matching the order given in SetSearchNodeDialog.
            _cmbNodeNameLogical.SelectedIndex = 0;
            _cmbVisible.SelectedIndex = 0;
            _cmbLeaf.SelectedIndex = 0;
            _cmbHasAttributes.SelectedIndex = 0;
            _cmbOverrideIgnored.SelectedIndex = 0;
            // Index 0 selects AND for attribute conditions, because this combo lists AND first.
            _cmbAttributeLogical.SelectedIndex = 0;
            _cmbHighlightColorMode.SelectedIndex = 1; // 원본색상
            _cmbSelectionObjectType.SelectedIndex = 1; // 불투명한 개체

            // Type: Assembly/Part만 체크 — 일반 모델링 결과
            _ckTypeAssembly.Checked = true;
            _ckTypePart.Checked = true;
            // Body, BodySet and Face are unchecked on purpose; they are cleared explicitly rather
            // than left unset, so a reset also clears them.
            _ckTypeBody.Checked = false;
            _ckTypeBodySet.Checked = false;
            _ckTypeFace.Checked = false;

            // BoundingBox: contain + within + overlap 기본
            _ckBoundingContain.Checked = true;
            _ckBoundingWithin.Checked = true;
            _ckBoundingOverlap.Checked = true;

            _ckXray.Checked = true;
            _ckFlyToObject.Checked = true;
            _ckSelectObject.Checked = true;
            // Keep-status starts off, while X-ray, fly-to, select and top-most start on.
            _ckKeepStatus.Checked = false;
            _ckTopMost.Checked = true;

            // Checking and selecting values above does not by itself update the dependent
            // controls, so these calls bring the enabled states in line with the new defaults.
            UpdateNodeNameLogicalAvailability();
            UpdateHighlightColorModeAvailability();
            UpdateNodeLevelAvailability();
        }
        /// <summary>
        /// Enables the level spin box only while the node-level check box is checked. If either
        /// control is null, nothing changes.
        /// </summary>
        private void UpdateNodeLevelAvailability()
        {
            if (_ckNodeLevel == null || _spinNodeLevel == null)
                return;

            _spinNodeLevel.Enabled = _ckNodeLevel.Checked;
        }
        /// <summary>
        /// Builds the attribute condition grid by hand and binds it to _attributeConditions. Each
        /// column's DataPropertyName must match a property name of the bound condition items.
        /// </summary>
        private void ConfigureAttributeGrid()
        {
            // Turned off before DataSource is set; otherwise the grid would add its own columns
            // for the bound properties next to the ones defined here.
            _dgvAttributes.AutoGenerateColumns = false;

            _colAttrIsActive = new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "IsActive",
                HeaderText = LanguageManager.GetString("T0631", "사용"),
                Width = 50,
                Name = "IsActive"
            };

            // The Category and Name combos get no items here and are set to sort the items they
            // are given.
            _colAttrCategory = new DataGridViewComboBoxColumn
            {
                DataPropertyName = "Category",
                HeaderText = "Category",
                Width = 120,
                Name = "Category",
                Sorted = true
            };

            _colAttrName = new DataGridViewComboBoxColumn
            {
                DataPropertyName = "Name",
                HeaderText = "Name",
                Width = 120,
                Name = "Name",
                Sorted = true
            };

            _colAttrOperator = new DataGridViewComboBoxColumn
            {
                DataPropertyName = "Operator",
                HeaderText = "Operator",
                Width = 100,
                Name = "Operator"
            };

            // The operator list is filled with every value of the enum, in its declared order, so
            // adding a value to the enum adds it to the list too.
            foreach (NodeAttributeQueryConditionOperator op in Enum.GetValues(typeof(NodeAttributeQueryConditionOperator)))
            {
                _colAttrOperator.Items.Add(op);
            }

            // The value column fills the width left by the fixed-width columns but never gets
            // narrower than 120.
            _colAttrValue = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Value",
                HeaderText = "Value",
                MinimumWidth = 120,
                Name = "Value",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            // The regex and case-sensitivity columns start hidden; the tip on _ckShowAdvanced
            // describes them as advanced columns.
            _colAttrIsValueRegex = new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "IsValueRegex",
                HeaderText = LanguageManager.GetString("T0683", "값 정규식"),
                Width = 90,
                Name = "IsValueRegex",
                Visible = false
            };

            _colAttrIsCatCase = new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "IsCategoryCaseSensitive",
                HeaderText = LanguageManager.GetString("T0684", "카테고리 대소문자"),
                Width = 130,
                Name = "IsCategoryCaseSensitive",
                Visible = false
            };

            _colAttrIsNameCase = new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "IsNameCaseSensitive",
                HeaderText = LanguageManager.GetString("T0685", "이름 대소문자"),
                Width = 110,
                Name = "IsNameCaseSensitive",
                Visible = false
            };

            _colAttrIsValCase = new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "IsValueCaseSensitive",
                HeaderText = LanguageManager.GetString("T0686", "값 대소문자"),
                Width = 100,
                Name = "IsValueCaseSensitive",
                Visible = false
            };

            // The order in this array is the column order shown in the grid.
            _dgvAttributes.Columns.AddRange(new DataGridViewColumn[]
            {
                _colAttrIsActive,
                _colAttrCategory,
                _colAttrName,
                _colAttrOperator,
                _colAttrValue,
                _colAttrIsValueRegex,
                _colAttrIsCatCase,
                _colAttrIsNameCase,
                _colAttrIsValCase
            });

            // Binding comes after the columns are added, so each condition row fills the defined
            // columns by name.
            _dgvAttributes.DataSource = _attributeConditions;
        }
        /// <summary>
        /// Hooks up the result list's RetrieveVirtualItem handler, which builds each row on demand
        /// from the index the ListView asks for instead of storing items in the list.
        /// </summary>
        private void ConfigureResultGrid()
        {
            _lvResult.RetrieveVirtualItem += LvResult_RetrieveVirtualItem;
        }
    }
}

/*
 * Relabels the controls on several settings pages of the SettingsDialog form with text from
 * LanguageManager: shortcuts, section, input, view, window, decal, pre-selection and manipulators,
 * and miscellaneous display. Each page method first checks LanguageManager.IsLoaded() and returns
 * without touching any control if it is false, so the designer text stays as it is. Each caption
 * is fetched by a string key, with a Korean default text passed alongside it. Combo box entries
 * are overwritten by index rather than cleared and re-added, so each combo must already hold at
 * least as many items as the method writes. The methods share no state beyond the form's own
 * controls, so they can run in any order and more than once.
 */
using GalviTec.NET.Manager;
using System.Data;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Relabels the shortcut page: its group boxes, the notice text, the five ch-prefixed
        /// captions, the modifier check boxes and the apply, disable, import, export and restore
        /// buttons.
        /// </summary>
        internal void SetPageShortCutLanguage()
        {
            // When no language data is loaded, the method returns before any assignment, so no
            // control on this page is half-relabelled.
            if (!LanguageManager.IsLoaded())
                return;

            // Key T0339 is used again for chShortcutKey below, so the group title and that caption
            // always show the same translated text.
            this.groupBox20.Text = LanguageManager.GetString("T0339", "단축키");
            // The notice is one long sentence under a single key, so any line wrapping depends on
            // the label's size and not on the translation.
            this.lbShortcutNotice.Text = LanguageManager.GetString("T01944", "보행/비행 이동 키는 [마우스] 탭에서 설정합니다. 조작 모드가 사용 중인 키는 단축키보다 우선합니다.");
            this.chShortcutGroup.Text = LanguageManager.GetString("T0340", "구분");
            this.chShortcutFunc.Text = LanguageManager.GetString("T0341", "기능");
            this.chShortcutKey.Text = LanguageManager.GetString("T0339", "단축키");
            this.chShortcutReadOnly.Text = LanguageManager.GetString("T0342", "예약어");
            this.chShortcutDesc.Text = LanguageManager.GetString("T0343", "설명");
            // Keys T0344-1 to T0344-12 are sub-numbered under one base. T0344-1 and T0344-7 have
            // the same default text but separate keys, so the group title and the apply button can
            // be translated differently.
            this.groupBox28.Text = LanguageManager.GetString("T0344-1", "설정");
            this.lbShortcutGroup.Text = LanguageManager.GetString("T0344-2", "구분");
            this.lbShortcutFunc.Text = LanguageManager.GetString("T0344-3", "기능");
            // The Ctrl, Shift and Alt defaults are Latin key names rather than Korean words, so a
            // language file without these keys still shows the usual modifier names.
            this.ckShortcutCtrl.Text = LanguageManager.GetString("T0344-4", "Ctrl");
            this.ckShortcutShift.Text = LanguageManager.GetString("T0344-5", "Shift");
            this.ckShortcutAlt.Text = LanguageManager.GetString("T0344-6", "Alt");
            this.btnShortcutApply.Text = LanguageManager.GetString("T0344-7", "설정");
            this.btnShortcutDisable.Text = LanguageManager.GetString("T0344-8", "해제");
            this.groupBox12.Text = LanguageManager.GetString("T0344-9", "설정 가져오기 및 내보내기");
            this.btnShortcutImport.Text = LanguageManager.GetString("T0344-10", "가져오기");
            this.btnShortcutExport.Text = LanguageManager.GetString("T0344-11", "내보내기");
            this.btnShortcutRestore.Text = LanguageManager.GetString("T0344-12", "원래대로");
        }

        /// <summary>
        /// Relabels the section page: style labels, colour picker buttons, the stroke pattern and
        /// manipulator display combos, and the cap settings group.
        /// </summary>
        internal void SetPageSectionLanguage()
        {
            // Returns before any combo item is replaced, so without language data the combos keep
            // the entries the designer gave them.
            if (!LanguageManager.IsLoaded())
                return;

            groupBox21.Text = LanguageManager.GetString("T0305", "스타일");
            label66.Text = LanguageManager.GetString("T0419", "면 색상");
            label70.Text = LanguageManager.GetString("T0420", "비활성 면 색상");
            label74.Text = LanguageManager.GetString("T0421", "비활성 경계선 색상");
            label71.Text = LanguageManager.GetString("T0422", "선택 경계선 색상");
            label73.Text = LanguageManager.GetString("T0423", "강조 경계선 색상");
            label67.Text = LanguageManager.GetString("T0424", "경계선 색상");
            label68.Text = LanguageManager.GetString("T0425", "경계선 두께");
            label69.Text = LanguageManager.GetString("T0426", "경계선 패턴");
            label72.Text = LanguageManager.GetString("T0427", "조작자 표시 방식");
            // Items[0] to Items[2] are overwritten in place, so the combo needs at least three
            // entries. Setting an index past the end of a WinForms ComboBox item collection throws
            // ArgumentOutOfRangeException. Keys T0321 to T0323 are reused for the zoom box pattern
            // combo on the misc page.
            cbSectionBoundaryStrokePattern.Items[0] = LanguageManager.GetString("T0321", "실선");
            cbSectionBoundaryStrokePattern.Items[1] = LanguageManager.GetString("T0322", "점선(Dashed)");
            cbSectionBoundaryStrokePattern.Items[2] = LanguageManager.GetString("T0323", "점선(Dotted)");
            // Same in-place pattern: three display-mode entries, written at indices 0, 1 and 2.
            cbSectionManipulatorDisplayMode.Items[0] = LanguageManager.GetString("T0428", "선택 단면");
            cbSectionManipulatorDisplayMode.Items[1] = LanguageManager.GetString("T0429", "활성 단면");
            cbSectionManipulatorDisplayMode.Items[2] = LanguageManager.GetString("T0430", "모든 단면");
            // All six colour buttons on this page share key T0317, whereas the view, decal and
            // misc pages use T0295 for buttons with the same default text. Changing one key does
            // not relabel the other pages.
            btnSectionFaceFillColor.Text = LanguageManager.GetString("T0317", "선택");
            btnSectionBoundaryStrokeColor.Text = LanguageManager.GetString("T0317", "선택");
            btnSectionDisabledFaceFillColor.Text = LanguageManager.GetString("T0317", "선택");
            btnSectionDisabledBoundaryStrokeColor.Text = LanguageManager.GetString("T0317", "선택");
            btnSectionSelectedBoundaryStrokeColor.Text = LanguageManager.GetString("T0317", "선택");
            btnSectionHighlightedBoundaryStrokeColor.Text = LanguageManager.GetString("T0317", "선택");

            // 단면 캡 설정 글자 번역
            groupBox4.Text = LanguageManager.GetString("T0590", "단면 캡 설정");
            // Sets the Text of the cap fill and cap stroke controls; the combo boxes below, by
            // contrast, have their individual entries replaced.
            cbCapFill.Text = LanguageManager.GetString("T0588", "단면(캡) 면 표시");
            cbCapStroke.Text = LanguageManager.GetString("T0589", "단면(캡) 외곽선 표시");
            lblCapFillColor.Text = LanguageManager.GetString("T0591", "캡 면 색상");
            lblCapFillColorMode.Text = LanguageManager.GetString("T0592", "캡 면 색상 모드");
            lblCapStrokeColor.Text = LanguageManager.GetString("T0593", "캡 외곽선 색상");
            lblCapStrokeColorMode.Text = LanguageManager.GetString("T0594", "캡 외곽선 색상 모드");
            lblCapStrokeThickness.Text = LanguageManager.GetString("T0595", "캡 외곽선 두께");

            // 콤보박스 목록 번역 (설정값 보존 상태로 변경하여 인덱스 밀림 방지)

            cbCapFillColorMode.Items[0] = LanguageManager.GetString("T0596", "사용자 지정 색상");
            // Only indices 0 and 1 are written, so each cap colour mode combo needs at least two
            // entries. Both combos use the same two keys, so their entries read the same.
            cbCapFillColorMode.Items[1] = LanguageManager.GetString("T0597", "모델 색상");
            cbCapStrokeColorMode.Items[0] = LanguageManager.GetString("T0596", "사용자 지정 색상");
            cbCapStrokeColorMode.Items[1] = LanguageManager.GetString("T0597", "모델 색상");

            // Both cap colour buttons share T0317 with the style buttons above, so all eight
            // picker buttons on this page change together.
            btnCapFillColor.Text = LanguageManager.GetString("T0317", "선택");
            btnCapStrokeColor.Text = LanguageManager.GetString("T0317", "선택");
        }

        /// <summary>
        /// '조작' 설정 탭의 UI 텍스트를 언어에 맞게 설정합니다.
        /// </summary>
        internal void SetPageInputLanguage()
        {
            // Returns early like the other page methods. This is the only method here that also
            // renames its tab page, tpInput.
            if (!LanguageManager.IsLoaded())
                return;

            // 조작 탭
            tpInput.Text = LanguageManager.GetString("T01768", "조작");

            // 모델링 컨트롤
            gbModelingControl.Text = LanguageManager.GetString("T01324", "모델링 컨트롤");
            // T01325 is also used for ckViewCubeEnable on the view page, so the two enable check
            // boxes share one translation.
            ckModelingControl.Text = LanguageManager.GetString("T01325", "활성화");
            gbMcSize.Text = LanguageManager.GetString("T01326", "크기");
            rbMcSizeSmall.Text = LanguageManager.GetString("T01327", "작게");
            rbMcSizeMedium.Text = LanguageManager.GetString("T01328", "보통");
            rbMcSizeLarge.Text = LanguageManager.GetString("T01329", "크게");
            gbMcPosition.Text = LanguageManager.GetString("T01330", "위치");
            // The eight position radio buttons each get their own key. T01996 and T01997 cover the
            // left and right side positions that sit outside the top and bottom rows.
            rbMcPosTL.Text = LanguageManager.GetString("T01331", "좌측 상단");
            rbMcPosTC.Text = LanguageManager.GetString("T01332", "중앙 상단");
            rbMcPosTR.Text = LanguageManager.GetString("T01333", "우측 상단");
            rbMcPosBL.Text = LanguageManager.GetString("T01334", "좌측 하단");
            rbMcPosBC.Text = LanguageManager.GetString("T01335", "중앙 하단");
            rbMcPosBR.Text = LanguageManager.GetString("T01336", "우측 하단");
            rbMcPosLS.Text = LanguageManager.GetString("T01996", "좌측");
            rbMcPosRS.Text = LanguageManager.GetString("T01997", "우측");
            gbMcOrientation.Text = LanguageManager.GetString("T01290", "방향");
            rbMcOrientH.Text = LanguageManager.GetString("T02001", "수평");
            rbMcOrientV.Text = LanguageManager.GetString("T02002", "수직");
            // T01337 serves as the colour group title here, the coloured-background option below,
            // and the pre-select outline colour label.
            gbMcColor.Text = LanguageManager.GetString("T01337", "색상");
            rbMcColorBlack.Text = LanguageManager.GetString("T01338", "검정");
            rbMcColorGray.Text = LanguageManager.GetString("T01339", "회색");
            rbMcColorWhite.Text = LanguageManager.GetString("T01340", "흰색");
            gbMcBackground.Text = LanguageManager.GetString("T0031", "배경");
            rbMcBgTransparent.Text = LanguageManager.GetString("T01998", "투명");
            rbMcBgSemi.Text = LanguageManager.GetString("T01999", "반투명");
            rbMcBgColored.Text = LanguageManager.GetString("T01337", "색상");
            gbMcBgColor.Text = LanguageManager.GetString("T02000", "배경 색상");
            // The background colour options reuse the same three keys as the foreground colour
            // options above, so black, gray and white read the same in both groups.
            rbMcBgColorBlack.Text = LanguageManager.GetString("T01338", "검정");
            rbMcBgColorGray.Text = LanguageManager.GetString("T01339", "회색");
            rbMcBgColorWhite.Text = LanguageManager.GetString("T01340", "흰색");

            // 감도
            gbInputSensitivity.Text = LanguageManager.GetString("T01770", "감도");
            // The five sensitivity labels each have their own key, T01771 to T01775, in the order
            // orbit, pan, zoom, roll, look.
            lblInputOrbitSens.Text = LanguageManager.GetString("T01771", "회전(궤도)");
            lblInputPanSens.Text = LanguageManager.GetString("T01772", "화면 이동(팬)");
            lblInputZoomSens.Text = LanguageManager.GetString("T01773", "확대/축소(드래그)");
            lblInputRollSens.Text = LanguageManager.GetString("T01774", "기울임(롤)");
            lblInputLookSens.Text = LanguageManager.GetString("T01775", "둘러보기(시선)");

            // 이동 속도
            gbInputSpeed.Text = LanguageManager.GetString("T01776", "이동 속도");
            // Walk and fly each have a speed label and a boost label, with keys T01777 to T01780
            // in that order.
            lblInputWalkSpeed.Text = LanguageManager.GetString("T01777", "보행 속도 배율");
            lblInputWalkBoost.Text = LanguageManager.GetString("T01778", "보행 가속 배율");
            lblInputFlySpeed.Text = LanguageManager.GetString("T01779", "비행 속도 배율");
            lblInputFlyBoost.Text = LanguageManager.GetString("T01780", "비행 가속 배율");

            // 클릭 판정·휠
            gbInputEtc.Text = LanguageManager.GetString("T01781", "클릭 판정·휠");
            ckInputWheelInvert.Text = LanguageManager.GetString("T01782", "휠 방향 반전");
            // The ms and pixel units appear only inside the caption text, so a translation that
            // drops them leaves the input without any visible unit.
            lblInputClickDuration.Text = LanguageManager.GetString("T01783", "클릭 최대 누름 시간(ms)");
            lblInputLongPress.Text = LanguageManager.GetString("T01784", "길게 누름 최소 시간(ms)");
            lblInputClickTolerance.Text = LanguageManager.GetString("T01785", "클릭 허용 이동(픽셀)");
        }

        /// <summary>
        /// "보기" 설정 페이지 언어 설정 (기존 보기 탭 + 환경 조명 + 뷰큐브 통합)
        /// </summary>
        internal void SetPageViewLanguage()
        {
            // Relabels the view page in three parts: general view options and zoom, the
            // environment light section, and the view cube section.
            if (!LanguageManager.IsLoaded())
                return;

            groupBox3.Text = LanguageManager.GetString("T0012", "보기");
            ckEnableAnimation.Text = LanguageManager.GetString("T0432-1", "자동 애니메이션");
            // T0432-1 comes before T0432 here; the suffix marks a separate key, not an ordering.
            ckEnableAutoFit.Text = LanguageManager.GetString("T0432", "자동 화면 맞춤");
            ckViewToolbarEnable.Text = LanguageManager.GetString("T01819", "뷰툴바 활성화");
            groupBox24.Text = LanguageManager.GetString("T0502", "확대/축소");
            label85.Text = LanguageManager.GetString("T0503", "확대/축소 비율");

            // 환경 조명 섹션
            groupBox5.Text = LanguageManager.GetString("T0580", "환경조명");
            ckEnvironmentLight.Text = LanguageManager.GetString("T0581", "환경조명 활성화");
            lblLightDir.Text = LanguageManager.GetString("T0582", "빛의 방향");
            lblAmbientColor.Text = LanguageManager.GetString("T0583", "주변광 색상");
            // Both light colour buttons use T0295, the same key as the decal, pre-select and misc
            // picker buttons.
            btnAmbientColor.Text = LanguageManager.GetString("T0295", "선택");
            lblLightColor.Text = LanguageManager.GetString("T0584", "광원 색상");
            btnLightColor.Text = LanguageManager.GetString("T0295", "선택");
            lblShininess.Text = LanguageManager.GetString("T0585", "광택");
            lblSpecularIntensity.Text = LanguageManager.GetString("T0586", "정반사 강도");
            lblRenderScale.Text = LanguageManager.GetString("T0587", "렌더스케일");
            lblFallbackFontFamilies.Text = LanguageManager.GetString("T01818", "대체 폰트");
            // SetToolTip attaches the text to the cbFallbackFontFamilies control and replaces any
            // text set earlier, so calling this method again updates the tip instead of stacking
            // another one. The \r\n in the default text splits the tip into two lines.
            toolTipFallbackFont.SetToolTip(cbFallbackFontFamilies,
                LanguageManager.GetString("T01821", "글자가 요청한 폰트에 없을 때 사용할 폰트를 기본 목록에 추가합니다.\r\n다음에 여는 모델부터 적용됩니다."));

            // 뷰큐브 섹션
            groupBox26.Text = LanguageManager.GetString("T0527", "뷰큐브");
            label92.Text = LanguageManager.GetString("T0528", "뷰큐브 배경색");
            // Unlike the other picker buttons, each of the five view cube buttons has its own key,
            // T0529 to T0537 in odd steps, so each one can be translated separately.
            btnViewCubeFillColor.Text = LanguageManager.GetString("T0529", "선택");
            label91.Text = LanguageManager.GetString("T0530", "뷰큐브 라인색");
            btnViewCubeStrokeColor.Text = LanguageManager.GetString("T0531", "선택");
            label89.Text = LanguageManager.GetString("T0532", "강조 뷰큐브 배경색");
            btnViewCubeHighlightedFillColor.Text = LanguageManager.GetString("T0533", "선택");
            label90.Text = LanguageManager.GetString("T0534", "강조 뷰큐브 라인색");
            btnViewCubeHighlightedStrokeColor.Text = LanguageManager.GetString("T0535", "선택");
            label93.Text = LanguageManager.GetString("T0536", "뷰큐브 글자색");
            btnViewCubeFontColor.Text = LanguageManager.GetString("T0537", "선택");
            label94.Text = LanguageManager.GetString("T0538", "뷰큐브 글자 크기");
            // The enable check box is set last, but it shares key T01325 with ckModelingControl on
            // the input page.
            ckViewCubeEnable.Text = LanguageManager.GetString("T01325", "활성화");
        }

        /// <summary>
        /// "창" 설정 페이지 언어 설정
        /// </summary>
        internal void SetPageWindowLanguage()
        {
            // Relabels the window page, which covers the model tree and attribute panels, their
            // positions and widths, and the split side used when both panels sit on the same side.
            if (!LanguageManager.IsLoaded())
                return;

            groupBox30.Text = LanguageManager.GetString("T01247", "모델 트리 탭");
            groupBox31.Text = LanguageManager.GetString("T01248", "특성 및 속성 탭");
            // Paired labels for the two panels share keys T01249 to T01251, so each panel group
            // reads the same.
            ckModelTreePanelVisible.Text = LanguageManager.GetString("T01249", "패널 표시");
            ckAttributePanelVisible.Text = LanguageManager.GetString("T01249", "패널 표시");
            lblModelTreePanelPosition.Text = LanguageManager.GetString("T01250", "위치");
            lblAttributePanelPosition.Text = LanguageManager.GetString("T01250", "위치");
            lblModelTreePanelWidth.Text = LanguageManager.GetString("T01251", "너비");
            lblAttributePanelWidth.Text = LanguageManager.GetString("T01251", "너비");
            // The notice says that when both panels are on the same side, the model tree width is
            // used.
            lblSameSideWidthNotice.Text = LanguageManager.GetString("T01257", "※ 같은 위치일 때는 모델 트리 너비를 따릅니다");

            // The four direction words are fetched once into locals and reused, so the combos and
            // radio buttons always show identical wording.
            string strLeft = LanguageManager.GetString("T01253", "왼쪽");
            string strRight = LanguageManager.GetString("T01254", "오른쪽");
            string strTop = LanguageManager.GetString("T01255", "위");
            string strBottom = LanguageManager.GetString("T01256", "아래");

            // Only indices 0 and 1 are written, with left and right. The position combos therefore
            // need at least two entries, and the top and bottom words go only to the split radio
            // buttons below.
            cbModelTreePanelPosition.Items[0] = strLeft;
            cbModelTreePanelPosition.Items[1] = strRight;
            cbAttributePanelPosition.Items[0] = strLeft;
            cbAttributePanelPosition.Items[1] = strRight;
            groupBox32.Text = LanguageManager.GetString("T01252", "두 패널이 같은 위치일 때 모델 트리 패널 위치");
            // The split radio buttons take all four directions, unlike the position combos, which
            // offer only left and right.
            rbSplitTop.Text = strTop;
            rbSplitBottom.Text = strBottom;
            rbSplitLeft.Text = strLeft;
            rbSplitRight.Text = strRight;
        }

        /// <summary>
        /// "데칼" 설정 페이지 언어 설정
        /// </summary>
        internal void SetPageDecalLanguage()
        {
            // Relabels the decal page: three box colour labels with their picker buttons, and the
            // rotation step label.
            if (!LanguageManager.IsLoaded())
                return;

            gbDecal.Text = LanguageManager.GetString("T01341", "데칼");
            lblDecalHighlightedBoxFillColor.Text = LanguageManager.GetString("T01342", "강조 박스 채우기 색상");
            lblDecalHighlightedBoxStrokeColor.Text = LanguageManager.GetString("T01343", "강조 박스 선 색상");
            lblDecalSelectedBoxStrokeColor.Text = LanguageManager.GetString("T01344", "선택 박스 선 색상");
            lblDecalRotationAngleStep.Text = LanguageManager.GetString("T01345", "회전 각도 단계");
            // All three decal picker buttons share key T0295.
            btnDecalHighlightedBoxFillColor.Text = LanguageManager.GetString("T0295", "선택");
            btnDecalHighlightedBoxStrokeColor.Text = LanguageManager.GetString("T0295", "선택");
            btnDecalSelectedBoxStrokeColor.Text = LanguageManager.GetString("T0295", "선택");
        }

        /// <summary>
        /// "사전 선택 조작자" 설정 페이지 언어 설정
        /// </summary>
        internal void SetPagePreSelectManipLanguage()
        {
            // Relabels the pre-select highlight group and the transform manipulator group.
            if (!LanguageManager.IsLoaded())
                return;

            // 사전선택
            gbPreSelect.Text = LanguageManager.GetString("T01348", "사전 선택 강조");
            ckPreSelectEnable.Text = LanguageManager.GetString("T01349", "사전 선택 활성화");
            // This label reuses T01337 from the input page's colour group title.
            lblPreSelectOutlineColor.Text = LanguageManager.GetString("T01337", "색상");
            lblPreSelectDelay.Text = LanguageManager.GetString("T01350", "지연 시간(초)");
            lblPreSelectLimit.Text = LanguageManager.GetString("T01351", "최대 블록 수");
            ckPreSelectAutoScroll.Text = LanguageManager.GetString("T01352", "모델 트리 자동 스크롤");
            // The two model tree options on selection use keys T02174 and T02175, which sit far
            // from the T0134x–T0135x range of the rest of this group.
            ckModelTreeAutoExpand.Text = LanguageManager.GetString("T02174", "선택 시 트리 자동 펼침");
            ckModelTreeAutoScroll.Text = LanguageManager.GetString("T02175", "선택 시 트리 자동 스크롤");
            ckPreSelectNodeNameVisible.Text = LanguageManager.GetString("T01353", "노드 이름 표시");
            lblPreSelectNodeNameTarget.Text = LanguageManager.GetString("T01354", "노드 이름 대상");
            btnPreSelectOutlineColor.Text = LanguageManager.GetString("T0295", "선택");
            // Indices 0 to 2 are overwritten, so the node name target combo needs at least three
            // entries, in the order node, part parent, assembly parent.
            cbPreSelectNodeNameTarget.Items[0] = LanguageManager.GetString("T01355", "사전선택 노드");
            cbPreSelectNodeNameTarget.Items[1] = LanguageManager.GetString("T01356", "파트 상위");
            cbPreSelectNodeNameTarget.Items[2] = LanguageManager.GetString("T01357", "어셈블리 상위");

            // 변환 조작자
            gbTransformManipulator.Text = LanguageManager.GetString("T01358", "변환 조작자");
            // The fine translation and rotation labels sit beside the normal ones, with keys
            // T01359 to T01362. Only the rotation captions name their unit, degrees.
            lblTMNormalTranslation.Text = LanguageManager.GetString("T01359", "일반 이동 단계");
            lblTMFineTranslation.Text = LanguageManager.GetString("T01360", "미세 이동 단계");
            lblTMNormalRotation.Text = LanguageManager.GetString("T01361", "일반 회전 단계(도)");
            lblTMFineRotation.Text = LanguageManager.GetString("T01362", "미세 회전 단계(도)");
        }

        /// <summary>
        /// "라이브러리 기타" 설정 페이지 언어 설정
        /// </summary>
        internal void SetPageDisplayMiscLanguage()
        {
            // Relabels three groups: interference check colours and thicknesses, the text labels
            // for the six view cube faces, and the zoom box style.
            if (!LanguageManager.IsLoaded())
                return;

            // 간섭검사
            gbInterference.Text = LanguageManager.GetString("T01363", "간섭검사");
            lblInterferenceInfoFillColor.Text = LanguageManager.GetString("T01364", "정보 채우기 색상");
            lblInterferenceInfoStrokeColor.Text = LanguageManager.GetString("T01365", "정보 선 색상");
            lblInterferenceInfoStrokeThickness.Text = LanguageManager.GetString("T01366", "정보 선 두께");
            lblInterferenceSymbolStrokeColor.Text = LanguageManager.GetString("T01367", "심볼 선 색상");
            lblInterferenceSymbolStrokeThickness.Text = LanguageManager.GetString("T01368", "심볼 선 두께");
            // The three interference colour buttons share T0295 like the other picker buttons.
            btnInterferenceInfoFillColor.Text = LanguageManager.GetString("T0295", "선택");
            btnInterferenceInfoStrokeColor.Text = LanguageManager.GetString("T0295", "선택");
            btnInterferenceSymbolStrokeColor.Text = LanguageManager.GetString("T0295", "선택");

            // 뷰큐브 면 문자열
            gbViewCubeText.Text = LanguageManager.GetString("T01369", "뷰큐브 면 문자열");
            // Each of the six face labels has its own key, T01370 to T01375, in the order top,
            // bottom, left, right, front, back.
            lblViewCubeTop.Text = LanguageManager.GetString("T01370", "윗면");
            lblViewCubeBottom.Text = LanguageManager.GetString("T01371", "아랫면");
            lblViewCubeLeft.Text = LanguageManager.GetString("T01372", "왼쪽면");
            lblViewCubeRight.Text = LanguageManager.GetString("T01373", "오른쪽면");
            lblViewCubeFront.Text = LanguageManager.GetString("T01374", "앞면");
            lblViewCubeBack.Text = LanguageManager.GetString("T01375", "뒷면");

            // 확대 상자
            gbZoomBox.Text = LanguageManager.GetString("T01376", "확대 상자");
            lblZoomBoxFillColor.Text = LanguageManager.GetString("T01377", "채우기 색상");
            lblZoomBoxStrokeColor.Text = LanguageManager.GetString("T01378", "선 색상");
            lblZoomBoxStrokePattern.Text = LanguageManager.GetString("T01379", "선 패턴");
            lblZoomBoxStrokeThickness.Text = LanguageManager.GetString("T01380", "선 두께");
            // Both zoom box picker buttons use T0295, the same key as the other picker buttons on
            // this page.
            btnZoomBoxFillColor.Text = LanguageManager.GetString("T0295", "선택");
            btnZoomBoxStrokeColor.Text = LanguageManager.GetString("T0295", "선택");
            // These three entries use the same keys, T0321 to T0323, as the section stroke pattern
            // combo, so both pattern lists read alike. This combo also needs at least three items.
            cbZoomBoxStrokePattern.Items[0] = LanguageManager.GetString("T0321", "실선");
            cbZoomBoxStrokePattern.Items[1] = LanguageManager.GetString("T0322", "점선(Dashed)");
            cbZoomBoxStrokePattern.Items[2] = LanguageManager.GetString("T0323", "점선(Dotted)");
        }
    }
}

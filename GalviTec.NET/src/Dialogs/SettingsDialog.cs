/*
 * Swaps the captions of the settings dialog's controls for localized text, with one method per
 * settings page: toolbar layout, development tools, frames, notes and measurements. Every method
 * first checks LanguageManager.IsLoaded() and does nothing when it returns false, so the captions
 * already on the controls stay as they are. Otherwise each caption is set from
 * LanguageManager.GetString, which gets a key and the Korean text for it. The methods share no
 * state beyond the dialog's controls and can run in any order. They do need the controls to exist
 * already, so they must run after the other part of this partial class has built them.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;

using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    partial class SettingsDialog : Form
    {
        /// <summary>
        /// Localizes the toolbar page. It covers the ribbon group, the theme combo box and one
        /// group per toolbar (home, note, measure, section, snapshot, animation, simulation,
        /// primitive, decal, selection box, zone, effect, observer). Each toolbar group has a
        /// visibility check box, three position radio buttons (top, left, right) and row and order
        /// labels.
        /// </summary>
        internal void SetPageToolbarLanguage()
        {
            // The early return leaves every control on this page with the text it already had,
            // including the theme combo's items and selection.
            if (LanguageManager.IsLoaded() == false)
                return;
            
            // The ribbon group uses T015xx keys and the theme label uses T01415. These are
            // separate from the per-toolbar keys further down, so changing one set does not touch
            // the other.
            this.gbRibbon.Text                            = LanguageManager.GetString("T01500", "리본");
            this.ckRibbonMode.Text                        = LanguageManager.GetString("T01501", "리본 UI 사용");
            this.lblRibbonTheme.Text                      = LanguageManager.GetString("T01415", "테마");

            // Reads the selection before the items are rebuilt, because clearing the item list
            // drops the current selection. Without this the chosen theme would be lost each time
            // the language is reapplied.
            int sel_theme_idx = this.cbRibbonTheme.SelectedIndex;
            // The combo is emptied and refilled instead of having its entries edited in place. The
            // three themes are therefore always added in the same order: light at index 0, gray at
            // 1 and dark at 2.
            this.cbRibbonTheme.Items.Clear();
            // The order of these three Add calls fixes which index means which theme. Anything
            // that stores or reads cbRibbonTheme.SelectedIndex relies on this order being kept.
            this.cbRibbonTheme.Items.Add(LanguageManager.GetString("T01416", "밝게"));
            this.cbRibbonTheme.Items.Add(LanguageManager.GetString("T01417", "회색"));
            this.cbRibbonTheme.Items.Add(LanguageManager.GetString("T01418", "어둡게"));
                         
            // Restores the saved index, or falls back to the first theme when there was none. If
            // dark (2) was selected, 2 is put back and dark stays selected. If nothing was
            // selected, the saved value is -1, so the result is 0 and the light theme becomes
            // selected.
            this.cbRibbonTheme.SelectedIndex              = (sel_theme_idx< 0 ? 0 : sel_theme_idx);
            // From here on, every toolbar group follows the same five-line pattern: the group
            // title, the "show" check box, then the top, left and right radio buttons. The first
            // nine groups each have their own run of five consecutive keys, for example home uses
            // T0044 to T0048.
            this.groupBox19.Text                          = LanguageManager.GetString("T0044", "홈");
            this.ckToolbarHome.Text                       = LanguageManager.GetString("T0045", "보이기");
            this.rbToolbarHomeTop.Text                    = LanguageManager.GetString("T0046", "상단");
            this.rbToolbarHomeLeft.Text                   = LanguageManager.GetString("T0047", "왼쪽");
            this.rbToolbarHomeRight.Text                  = LanguageManager.GetString("T0048", "오른쪽");
            this.groupBox37.Text                          = LanguageManager.GetString("T0049", "노트");
            this.ckToolbarNote.Text                       = LanguageManager.GetString("T0050", "보이기");
            this.rbToolbarNoteTop.Text                    = LanguageManager.GetString("T0051", "상단");
            this.rbToolbarNoteLeft.Text                   = LanguageManager.GetString("T0052", "왼쪽");
            this.rbToolbarNoteRight.Text                  = LanguageManager.GetString("T0053", "오른쪽");
            this.groupBox38.Text                          = LanguageManager.GetString("T0054", "측정");
            this.ckToolbarMeasure.Text                    = LanguageManager.GetString("T0055", "보이기");
            this.rbToolbarMeasureTop.Text                 = LanguageManager.GetString("T0056", "상단");
            this.rbToolbarMeasureLeft.Text                = LanguageManager.GetString("T0057", "왼쪽");
            this.rbToolbarMeasureRight.Text               = LanguageManager.GetString("T0058", "오른쪽");
            this.groupBox39.Text                          = LanguageManager.GetString("T0059", "단면");
            this.ckToolbarSection.Text                    = LanguageManager.GetString("T0060", "보이기");
            this.rbToolbarSectionTop.Text                 = LanguageManager.GetString("T0061", "상단");
            this.rbToolbarSectionLeft.Text                = LanguageManager.GetString("T0062", "왼쪽");
            this.rbToolbarSectionRight.Text               = LanguageManager.GetString("T0063", "오른쪽");
            this.groupBox40.Text                          = LanguageManager.GetString("T0064", "스냅샷");
            this.ckToolbarSnapshot.Text                   = LanguageManager.GetString("T0065", "보이기");
            this.rbToolbarSnapshotTop.Text                = LanguageManager.GetString("T0066", "상단");
            this.rbToolbarSnapshotLeft.Text               = LanguageManager.GetString("T0067", "왼쪽");
            this.rbToolbarSnapshotRight.Text              = LanguageManager.GetString("T0068", "오른쪽");
            this.groupBox41.Text                          = LanguageManager.GetString("T0069", "애니메이션");
            this.ckToolbarAnimation.Text                  = LanguageManager.GetString("T0070", "보이기");
            this.rbToolbarAnimationTop.Text               = LanguageManager.GetString("T0071", "상단");
            this.rbToolbarAnimationLeft.Text              = LanguageManager.GetString("T0072", "왼쪽");
            this.rbToolbarAnimationRight.Text             = LanguageManager.GetString("T0073", "오른쪽");
            this.groupBox42.Text                          = LanguageManager.GetString("T0074", "시뮬레이션");
            this.ckToolbarSimulation.Text                 = LanguageManager.GetString("T0075", "보이기");
            this.rbToolbarSimulationTop.Text              = LanguageManager.GetString("T0076", "상단");
            this.rbToolbarSimulationLeft.Text             = LanguageManager.GetString("T0077", "왼쪽");
            this.rbToolbarSimulationRight.Text            = LanguageManager.GetString("T0078", "오른쪽");
            this.groupBox43.Text                          = LanguageManager.GetString("T0079", "형상 생성");
            this.ckToolbarPrimitive.Text                  = LanguageManager.GetString("T0080", "보이기");
            this.rbToolbarPrimitiveTop.Text               = LanguageManager.GetString("T0081", "상단");
            this.rbToolbarPrimitiveLeft.Text              = LanguageManager.GetString("T0082", "왼쪽");
            this.rbToolbarPrimitiveRight.Text             = LanguageManager.GetString("T0083", "오른쪽");
            this.groupBox29.Text                          = LanguageManager.GetString("T0569", "데칼");
            this.ckToolbarDecal.Text                      = LanguageManager.GetString("T0570", "보이기");
            this.rbToolbarDecalTop.Text                   = LanguageManager.GetString("T0571", "상단");
            this.rbToolbarDecalLeft.Text                  = LanguageManager.GetString("T0572", "왼쪽");
            this.rbToolbarDecalRight.Text                 = LanguageManager.GetString("T0573", "오른쪽");
            // The selection box, zone, effect and observer groups take their titles from their own
            // keys (CON0076, CON0453, CON0474, T02184). Their check box and radio captions,
            // however, reuse the primitive group's keys T0080 to T0083.
            this.gbToolbarSelectionBox.Text               = LanguageManager.GetString("CON0076", "선택상자");
            // Because T0080 to T0083 are shared, changing the translation of any of these keys
            // changes the primitive, selection box, zone, effect and observer groups together.
            this.ckToolbarSelectionBox.Text               = LanguageManager.GetString("T0080", "보이기");
            this.rbToolbarSelectionBoxTop.Text            = LanguageManager.GetString("T0081", "상단");
            this.rbToolbarSelectionBoxLeft.Text           = LanguageManager.GetString("T0082", "왼쪽");
            this.rbToolbarSelectionBoxRight.Text          = LanguageManager.GetString("T0083", "오른쪽");
            this.gbToolbarZone.Text                       = LanguageManager.GetString("CON0453", "다면체 공간");
            this.ckToolbarZone.Text                       = LanguageManager.GetString("T0080", "보이기");
            this.rbToolbarZoneTop.Text                    = LanguageManager.GetString("T0081", "상단");
            this.rbToolbarZoneLeft.Text                   = LanguageManager.GetString("T0082", "왼쪽");
            this.rbToolbarZoneRight.Text                  = LanguageManager.GetString("T0083", "오른쪽");
            this.gbToolbarEffect.Text                     = LanguageManager.GetString("CON0474", "특수 효과");
            this.ckToolbarEffect.Text                     = LanguageManager.GetString("T0080", "보이기");
            this.rbToolbarEffectTop.Text                  = LanguageManager.GetString("T0081", "상단");
            this.rbToolbarEffectLeft.Text                 = LanguageManager.GetString("T0082", "왼쪽");
            this.rbToolbarEffectRight.Text                = LanguageManager.GetString("T0083", "오른쪽");
            // The observer group is the last one built on the shared keys. A new toolbar group
            // added here would follow the same pattern: its own title key plus the shared show,
            // top, left and right keys.
            this.gbToolbarObserver.Text                   = LanguageManager.GetString("T02184", "옵저버");
            this.ckToolbarObserver.Text                   = LanguageManager.GetString("T0080", "보이기");
            this.rbToolbarObserverTop.Text                = LanguageManager.GetString("T0081", "상단");
            this.rbToolbarObserverLeft.Text               = LanguageManager.GetString("T0082", "왼쪽");
            this.rbToolbarObserverRight.Text              = LanguageManager.GetString("T0083", "오른쪽");
                                                         
            // Every toolbar's row label takes T01268 and every order label takes T01269. These
            // twenty-four labels all change together when either key's text changes.
            this.lblToolbarHomeRow.Text                   = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarHomeOrder.Text                 = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarSnapshotRow.Text               = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarSnapshotOrder.Text             = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarNoteRow.Text                   = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarNoteOrder.Text                 = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarMeasureRow.Text                = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarMeasureOrder.Text              = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarSectionRow.Text                = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarSectionOrder.Text              = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarDecalRow.Text                  = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarDecalOrder.Text                = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarPrimitiveRow.Text              = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarPrimitiveOrder.Text            = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarSelectionBoxRow.Text           = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarSelectionBoxOrder.Text         = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarZoneRow.Text                   = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarZoneOrder.Text                 = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarEffectRow.Text                 = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarEffectOrder.Text               = LanguageManager.GetString("T01269", "순서");
            this.lblToolbarObserverRow.Text               = LanguageManager.GetString("T01268", "줄");
            this.lblToolbarObserverOrder.Text             = LanguageManager.GetString("T01269", "순서");
        }
        /// <summary>
        /// Localizes the development tools page: the debug info group, the cache size labels, the
        /// progressive rendering labels and the command message color picker.
        /// </summary>
        internal void SetDevelopmentToolLanguage()
        {
            if (LanguageManager.IsLoaded() == false)
                return;

            // Only captions change here. The values of the debug check box, the cache sizes and
            // the rendering counts are not read or written by this method.
            this.groupBox25.Text                          = LanguageManager.GetString("T0089", "정보");
            this.checkDebugInfo.Text                      = LanguageManager.GetString("T0090", "디버그 정보 보기");
            // The cache group's caption tells the user that model files must be reopened for cache
            // changes to apply. This method only sets that text and does not enforce the rule.
            this.groupBox7.Text                           = LanguageManager.GetString("T0091", "캐시 (설정 후 모델 파일 다시 열기 필요)");
            this.label13.Text                             = LanguageManager.GetString("T0092", "고정 캐시 크기 (MB)");
            this.label12.Text                             = LanguageManager.GetString("T0093", "임시 캐시 크기 (MB)");
            this.groupBox6.Text                           = LanguageManager.GetString("T0094", "점진적 렌더링");
            this.label11.Text                             = LanguageManager.GetString("T0095", "컨트롤 시 렌더링 블록 수");
            this.label10.Text                             = LanguageManager.GetString("T0096", "점진적 렌더링 블록 수");
            // The automatic rendering limit check box gets its caption from T0097, the last of a
            // run of keys T0089 to T0097 used in order down this page.
            this.checkAutomaticRenderingLimit.Text        = LanguageManager.GetString("T0097", "자동 렌더링 블록 수 조절 (테스트 기능)");
            this.groupBox2.Text                           = LanguageManager.GetString("T0098", "명령");
            this.label105.Text                            = LanguageManager.GetString("T0099", "명령어 색상");
            this.btnCommandMessageTextColor.Text          = LanguageManager.GetString("T0100", "선택");
        }
        /// <summary>
        /// Localizes the frame page: which frame planes and lines are shown, the X, Y and Z label
        /// prefix combos, the plane and line colors and widths, and the stroke pattern combos.
        /// </summary>
        internal void SetPageFrameLanguage()
        {
            if (LanguageManager.IsLoaded() == false)
                return;
            
            // The six check boxes for XY, YZ and ZX planes and X, Y and Z lines use keys T0102 to
            // T0107 in that order.
            this.groupBox11.Text                          = LanguageManager.GetString("T0101", "조회");
            this.ckFrameXYPlane.Text                      = LanguageManager.GetString("T0102", "XY 평면");
            this.ckFrameYZPlane.Text                      = LanguageManager.GetString("T0103", "YZ 평면");
            this.ckFrameZXPlane.Text                      = LanguageManager.GetString("T0104", "ZX 평면");
            this.ckFrameXLine.Text                        = LanguageManager.GetString("T0105", "X 프레임 라인");
            this.ckFrameYLine.Text                        = LanguageManager.GetString("T0106", "Y 프레임 라인");
            this.ckFrameZLine.Text                        = LanguageManager.GetString("T0107", "Z 프레임 라인");
            // Each axis has a prefix label followed by a four-entry combo: none, frame
            // coordinates, global coordinates and user-defined.
            this.label21.Text                             = LanguageManager.GetString("T0216", "X축 접두사");

            // Combo entries are replaced in place by index instead of being cleared and re-added.
            // So each combo must already hold at least four items here, otherwise indexing past
            // the end throws. Each position keeps its meaning, so an index stored for that combo
            // still points to the same option after relabeling.
            this.comboBoxFrameXLabel.Items[0]             = LanguageManager.GetString("T0219", "표시안함");
            this.comboBoxFrameXLabel.Items[1]             = LanguageManager.GetString("T0220", "프레임 좌표");
            this.comboBoxFrameXLabel.Items[2]             = LanguageManager.GetString("T0221", "전역 좌표");
            this.comboBoxFrameXLabel.Items[3]             = LanguageManager.GetString("T01323", "사용자 정의");

            // The Y axis combo uses its own keys T0222 to T0224 for the first three entries. Only
            // the user-defined entry, T01323, is shared by all three axis combos.
            this.label22.Text                             = LanguageManager.GetString("T0217", "Y축 접두사");
            this.comboBoxFrameYLabel.Items[0]             = LanguageManager.GetString("T0222", "표시안함");
            this.comboBoxFrameYLabel.Items[1]             = LanguageManager.GetString("T0223", "프레임 좌표");
            this.comboBoxFrameYLabel.Items[2]             = LanguageManager.GetString("T0224", "전역 좌표");
            this.comboBoxFrameYLabel.Items[3]             = LanguageManager.GetString("T01323", "사용자 정의");

            this.label27.Text                             = LanguageManager.GetString("T0218", "Z축 접두사");
            this.comboBoxFrameZLabel.Items[0]             = LanguageManager.GetString("T0225", "표시안함");
            this.comboBoxFrameZLabel.Items[1]             = LanguageManager.GetString("T0226", "프레임 좌표");
            this.comboBoxFrameZLabel.Items[2]             = LanguageManager.GetString("T0227", "전역 좌표");
            this.comboBoxFrameZLabel.Items[3]             = LanguageManager.GetString("T01323", "사용자 정의");

            this.groupBox9.Text                           = LanguageManager.GetString("T0108", "색상");
            this.label19.Text                             = LanguageManager.GetString("T0109", "평면 색상");
            this.btnFramePlaneColor.Text                  = LanguageManager.GetString("T0110", "선택");
            this.label18.Text                             = LanguageManager.GetString("T0111", "라인 색상");
            this.btnFrameLineColor.Text                   = LanguageManager.GetString("T0112", "선택");
            this.label17.Text                             = LanguageManager.GetString("T0113", "평면 선 두께");
            this.label16.Text                             = LanguageManager.GetString("T0114", "라인 선 두께");

            // The plane stroke pattern label uses T0320-1, while the grid line pattern label below
            // uses T0320. The pattern entries themselves, solid, dashed and dotted at indices 0 to
            // 2, share keys T0321 to T0323 with the note and measure pages.
            this.label20.Text                             = LanguageManager.GetString("T0320-1", "평면 선 패턴");
            this.cbFramePlaneStrokePattern.Items[0]       = LanguageManager.GetString("T0321", "실선");
            this.cbFramePlaneStrokePattern.Items[1]       = LanguageManager.GetString("T0322", "점선(Dashed)");
            this.cbFramePlaneStrokePattern.Items[2]       = LanguageManager.GetString("T0323", "점선(Dotted)");

            this.label15.Text                             = LanguageManager.GetString("T0115", "문자 색상");
            this.btnFrameLabelColor.Text                  = LanguageManager.GetString("T0116", "선택");

            // cbGridLineStrokePattern is relabeled on this frame page, and like the other pattern
            // combos it must already hold three items before these indexed assignments run.
            this.label50.Text                             = LanguageManager.GetString("T0320", "라인 선 패턴");
            this.cbGridLineStrokePattern.Items[0]         = LanguageManager.GetString("T0321", "실선");
            this.cbGridLineStrokePattern.Items[1]         = LanguageManager.GetString("T0322", "점선(Dashed)");
            this.cbGridLineStrokePattern.Items[2]         = LanguageManager.GetString("T0323", "점선(Dotted)");
        }
        /// <summary>
        /// Localizes the note page: the style group with box, text, line and arrow colors and
        /// sizes, the line pattern and text alignment combos, and the symbol options group.
        /// </summary>
        internal void SetPageNoteLanguage()
        {
            if (LanguageManager.IsLoaded() == false)
                return;

            // Label keys run T0277 to T0288 in order, but the label controls are assigned in
            // descending number order (label42 down to label32). The pairing between a key and a
            // control comes from these lines, not from the control numbering.
            this.groupBox1.Text                           = LanguageManager.GetString("T0277", "스타일");
            this.label42.Text                             = LanguageManager.GetString("T0278", "박스 배경색");
            this.label41.Text                             = LanguageManager.GetString("T0279", "박스 라인색");
            this.label40.Text                             = LanguageManager.GetString("T0280", "강조 박스 배경색");
            this.label38.Text                             = LanguageManager.GetString("T0281", "강조 박스 라인색");
            this.label39.Text                             = LanguageManager.GetString("T0282", "선택 박스 라인색");
            this.label37.Text                             = LanguageManager.GetString("T0283", "글자색");
            this.label36.Text                             = LanguageManager.GetString("T0284", "글자 크기");
            this.label35.Text                             = LanguageManager.GetString("T0285", "선 색상");
            this.label34.Text                             = LanguageManager.GetString("T0286", "선 두께");
            this.label33.Text                             = LanguageManager.GetString("T0287", "화살표 색상");
            this.label32.Text                             = LanguageManager.GetString("T0288", "화살표 크기");
            // The note line pattern label uses T0324, a key it shares with the measure page's
            // pattern label.
            this.label51.Text                             = LanguageManager.GetString("T0324", "선 패턴");
            this.cbNoteLineStrokePattern.Items[0]         = LanguageManager.GetString("T0321", "실선");
            this.cbNoteLineStrokePattern.Items[1]         = LanguageManager.GetString("T0322", "점선(Dashed)");
            this.cbNoteLineStrokePattern.Items[2]         = LanguageManager.GetString("T0323", "점선(Dotted)");
            // The alignment combo's left and right entries reuse T0047 and T0048, the keys of the
            // home toolbar's left and right radio buttons. Center uses T0436. Renaming either
            // toolbar key therefore also changes these alignment entries.
            this.label75.Text                             = LanguageManager.GetString("T0435", "글자 정렬");
            this.cbNoteTextHorizontalAlignment.Items[0]   = LanguageManager.GetString("T0047", "왼쪽");
            this.cbNoteTextHorizontalAlignment.Items[1]   = LanguageManager.GetString("T0436", "가운데");
            this.cbNoteTextHorizontalAlignment.Items[2]   = LanguageManager.GetString("T0048", "오른쪽");
            // All eleven color picker buttons on this page share the single key T0295, so they
            // always show the same caption.
            this.btnNoteBoxFillColor.Text                 = LanguageManager.GetString("T0295", "선택");
            this.btnNoteBoxStrokeColor.Text               = LanguageManager.GetString("T0295", "선택");
            this.btnNoteHighlightedBoxFillColor.Text      = LanguageManager.GetString("T0295", "선택");
            this.btnNoteHighlightedBoxStrokeColor.Text    = LanguageManager.GetString("T0295", "선택");
            this.btnNoteSelectedBoxStrokeColor.Text       = LanguageManager.GetString("T0295", "선택");
            this.btnNoteTextColor.Text                    = LanguageManager.GetString("T0295", "선택");
            this.btnNoteLineColor.Text                    = LanguageManager.GetString("T0295", "선택");
            this.btnNoteArrowColor.Text                   = LanguageManager.GetString("T0295", "선택");

            // The symbol options group has its own color and size labels, T0290 to T0294. Its
            // three color buttons reuse T0295 like the style group's buttons.
            this.groupBox18.Text                          = LanguageManager.GetString("T0289", "심벌 옵션");
            this.label48.Text                             = LanguageManager.GetString("T0290", "심벌 배경색");
            this.label46.Text                             = LanguageManager.GetString("T0291", "심벌 라인색");
            this.label45.Text                             = LanguageManager.GetString("T0292", "심벌 크기");
            this.label43.Text                             = LanguageManager.GetString("T0293", "심벌 글자색");
            this.label44.Text                             = LanguageManager.GetString("T0294", "심벌 글자 크기");
            this.btnNoteSymbolFillColor.Text              = LanguageManager.GetString("T0295", "선택");
            this.btnNoteSymbolStrokeColor.Text            = LanguageManager.GetString("T0295", "선택");
            this.btnNoteSymbolTextColor.Text              = LanguageManager.GetString("T0295", "선택");
        }
        /// <summary>
        /// Localizes the measure page: the display option check boxes and unit labels, a style
        /// group laid out like the note page's, and the snap size labels.
        /// </summary>
        internal void SetPageMeasureLanguage()
        {
            if (LanguageManager.IsLoaded() == false)
                return;

            // The option keys run T0297 to T0304. The guide line label takes T0318, and the
            // decomposed axis distance check box takes T0318-1.
            this.groupBox16.Text                          = LanguageManager.GetString("T0297", "옵션");
            this.ckMeasureDxDyDz.Text                     = LanguageManager.GetString("T0298", "DX, DY, DZ");
            this.ckMeasureFrame.Text                      = LanguageManager.GetString("T0299", "좌표계로 표시");
            this.ckMeasureType.Text                       = LanguageManager.GetString("T0300", "측정 타입 표시");
            this.ckMeasureUnit.Text                       = LanguageManager.GetString("T0301", "측정 단위 표시");
            this.label47.Text                             = LanguageManager.GetString("T0302", "거리 표시 단위");
            this.label53.Text                             = LanguageManager.GetString("T0303", "면적 표시 단위");
            this.label52.Text                             = LanguageManager.GetString("T0304", "소수점 이하 자리수");
            this.label49.Text                             = LanguageManager.GetString("T0318", "보조선 표현 방식");
            // Like the other check boxes here, only the caption of
            // ckMeasureXYZAxisDistanceDecomposed is set. Its checked state is not changed by this
            // method.
            this.ckMeasureXYZAxisDistanceDecomposed.Text  = LanguageManager.GetString("T0318-1", "축 거리 분할 표시");

            // The measure style group mirrors the note style group control for control, but it has
            // its own keys T0305 to T0316. The two pages can therefore be translated differently
            // even where the Korean text is the same.
            this.groupBox17.Text                          = LanguageManager.GetString("T0305", "스타일");
            this.label64.Text                             = LanguageManager.GetString("T0306", "박스 배경색");
            this.label63.Text                             = LanguageManager.GetString("T0307", "박스 라인색");
            this.label62.Text                             = LanguageManager.GetString("T0308", "강조 박스 배경색");
            this.label60.Text                             = LanguageManager.GetString("T0309", "강조 박스 라인색");
            this.label61.Text                             = LanguageManager.GetString("T0310", "선택 박스 라인색");
            this.label59.Text                             = LanguageManager.GetString("T0311", "글자색");
            this.label58.Text                             = LanguageManager.GetString("T0312", "글자 크기");
            this.label57.Text                             = LanguageManager.GetString("T0313", "선 색상");
            this.label56.Text                             = LanguageManager.GetString("T0314", "선 두께");
            this.label55.Text                             = LanguageManager.GetString("T0315", "화살표 색상");
            this.label54.Text                             = LanguageManager.GetString("T0316", "화살표 크기");
            // The line pattern label and its three entries use the same keys as the note page
            // (T0324 and T0321 to T0323). The combo must already contain three items, because the
            // entries are set by index.
            this.label65.Text                             = LanguageManager.GetString("T0324", "선 패턴");
            this.cbMeasureLineStrokePattern.Items[0]      = LanguageManager.GetString("T0321", "실선");
            this.cbMeasureLineStrokePattern.Items[1]      = LanguageManager.GetString("T0322", "점선(Dashed)");
            this.cbMeasureLineStrokePattern.Items[2]      = LanguageManager.GetString("T0323", "점선(Dotted)");
            // The alignment combo reuses the toolbar keys T0047 and T0048 for left and right, and
            // T0436 for center, matching the note page's alignment combo.
            this.label76.Text                             = LanguageManager.GetString("T0435", "글자 정렬");
            this.cbMeasureTextHorizontalAlignment.Items[0] = LanguageManager.GetString("T0047", "왼쪽");
            this.cbMeasureTextHorizontalAlignment.Items[1] = LanguageManager.GetString("T0436", "가운데");
            this.cbMeasureTextHorizontalAlignment.Items[2] = LanguageManager.GetString("T0048", "오른쪽");
            // The measure page's eight color buttons share the key T0317 rather than the note
            // page's T0295, so each page's button caption can be changed on its own.
            this.btnMeasureBoxFillColor.Text              = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureBoxStrokeColor.Text            = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureHighlightedBoxFillColor.Text   = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureHighlightedBoxStrokeColor.Text = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureSelectedBoxStrokeColor.Text    = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureTextColor.Text                 = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureLineColor.Text                 = LanguageManager.GetString("T0317", "선택");
            this.btnMeasureArrowColor.Text                = LanguageManager.GetString("T0317", "선택");
            // The snap group's plane, point and cylinder axis size labels use keys T0505 to T0508.
            // They are the last captions set on the measure page.
            this.groupBox23.Text                          = LanguageManager.GetString("T0505", "스냅");
            this.label87.Text                             = LanguageManager.GetString("T0506", "스냅 평면 크기");
            this.label86.Text                             = LanguageManager.GetString("T0507", "스냅 점 크기");
            this.label88.Text                             = LanguageManager.GetString("T0508", "스냅 원통 축 크기");
        }
    }
}

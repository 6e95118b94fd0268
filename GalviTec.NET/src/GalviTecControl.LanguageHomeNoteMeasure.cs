/*
 * Sets the display captions and tooltips of the Home, Note and Measure toolbar items of
 * GalviTecControl, with one internal method per toolbar group. Every method first calls
 * LanguageManager.IsLoaded and returns without touching any control when it reports false, so the
 * items keep whatever text they already had. Otherwise each item's Text, and for group-level items
 * also its ToolTipText, is assigned from LanguageManager.GetString, which is called with a
 * resource key and a Korean string of the same label. The methods share no state beyond the
 * toolbar items and LanguageManager, and none depends on another having run first. Calling any of
 * them again simply reassigns the same properties.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Manager;
using System.Drawing.Imaging;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Labels the Home toolbar's groups and the items whose names extend a group's name.
        /// Group-level items get a Text key and a separate ToolTipText key, for example CON0030 and
        /// CON0031 for undo, so the two can be worded differently. Most child items get Text only.
        /// </summary>
        internal void SetToolbarHomeSeparator4()
        {
            // When no language data is loaded, returning here leaves every item with its current
            // text rather than overwriting it. The same guard opens every method below, so each
            // method can be called on its own without any set-up order.
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            // Undo and redo each use two consecutive keys: the even one for Text and the next odd
            // one for ToolTipText (CON0030/CON0031, CON0032/CON0033).
            this.toolbarHomeUndo.Text = LanguageManager.GetString("CON0030", "실행 취소");
            this.toolbarHomeUndo.ToolTipText = LanguageManager.GetString("CON0031", "실행 취소");
            this.toolbarHomeRedo.Text = LanguageManager.GetString("CON0032", "다시 실행");
            this.toolbarHomeRedo.ToolTipText = LanguageManager.GetString("CON0033", "다시 실행");
            // The projection group item uses CON0034 and CON0035, and its two child choices use
            // CON0036 and CON0037 for Text only.
            this.toolbarHomeProjection.Text = LanguageManager.GetString("CON0034", "원근/평행");
            this.toolbarHomeProjection.ToolTipText = LanguageManager.GetString("CON0035", "원근/평행");
            this.toolbarHomeProjectionPerspective.Text = LanguageManager.GetString("CON0036", "원근");
            this.toolbarHomeProjectionOrthographic.Text = LanguageManager.GetString("CON0037", "평행");
            // Rendering keys are not contiguous: CON0047 to CON0050, then CON0057, CON0060 to
            // CON0063, CON0067, CON0401 and CON0402. A new rendering entry therefore needs its own
            // unused key, because no position in this sequence is implied.
            this.toolbarHomeRendering.Text = LanguageManager.GetString("CON0047", "렌더링 모드");
            this.toolbarHomeRendering.ToolTipText = LanguageManager.GetString("CON0048", "렌더링 모드");
            this.toolbarHomeRenderingWire.Text = LanguageManager.GetString("CON0049", "와이어 다각형");
            this.toolbarHomeRenderingSmooth.Text = LanguageManager.GetString("CON0050", "부드러운 음영");
            this.toolbarHomeRenderingItems.Text = LanguageManager.GetString("CON0057", "렌더링 효과 개별 설정");
            this.toolbarHomeRenderingSilhouetteEdge.Text = LanguageManager.GetString("CON0060", "외곽선");
            this.toolbarHomeRenderingRealtimeShadow.Text = LanguageManager.GetString("CON0061", "그림자");
            this.toolbarHomeRenderingShadingEffect.Text = LanguageManager.GetString("CON0062", "SSAO(음영)");
            this.toolbarHomeRenderingEnvironmentLight.Text = LanguageManager.GetString("CON0063", "환경조명");
            this.toolbarHomeRenderingXRay.Text = LanguageManager.GetString("CON0067", "X-Ray");
            this.toolbarHomeRenderingPlasticMode.Text = LanguageManager.GetString("CON0401", "플라스틱 모드");
            this.toolbarHomeRenderingTransparentMode.Text = LanguageManager.GetString("CON0402", "반투명 모드");
            // The split-view children follow the key in step with their digit: toolbarHomeViewN
            // uses CON(0069+N), so toolbarHomeView3 reads CON0072.
            this.toolbarHomeViews.Text = LanguageManager.GetString("CON0068", "분할 뷰");
            this.toolbarHomeViews.ToolTipText = LanguageManager.GetString("CON0069", "분할 뷰");
            this.toolbarHomeView1.Text = LanguageManager.GetString("CON0070", "단일 뷰");
            this.toolbarHomeView2.Text = LanguageManager.GetString("CON0071", "2 분할");
            this.toolbarHomeView3.Text = LanguageManager.GetString("CON0072", "3 분할");
            this.toolbarHomeView4.Text = LanguageManager.GetString("CON0073", "4 분할");
            this.toolbarHomeSelection.Text = LanguageManager.GetString("CON0074", "개체 선택");
            this.toolbarHomeSelection.ToolTipText = LanguageManager.GetString("CON0075", "개체 선택");
            this.toolbarHomeSelectionBox.Text = LanguageManager.GetString("CON0076", "선택상자");
            this.toolbarHomeMultiSelectionBox.Text = LanguageManager.GetString("CON0077", "선택상자 (복수)");
            this.toolbarHomeSelectionAll.Text = LanguageManager.GetString("CON0078", "모두 선택");
            this.toolbarHomeSelectionCancel.Text = LanguageManager.GetString("CON0079", "선택 취소");
            this.toolbarHomeSelectionReverse.Text = LanguageManager.GetString("CON0080", "선택 반전");
            this.toolbarHomeVisible.Text = LanguageManager.GetString("CON0081", "개체 보이기");
            this.toolbarHomeVisible.ToolTipText = LanguageManager.GetString("CON0082", "개체 보이기");
            this.toolbarHomeVisibleHide.Text = LanguageManager.GetString("CON0083", "선택 개체 숨기기");
            this.toolbarHomeVisibleHideNonselection.Text = LanguageManager.GetString("CON0084", "비선택 숨기기");
            this.toolbarHomeVisibleAll.Text = LanguageManager.GetString("CON0085", "모두 보이기");
            this.toolbarHomeVisibleAllHide.Text = LanguageManager.GetString("CON0086", "모두 숨기기");
            this.toolbarHomeVisibleMiniView.Text = LanguageManager.GetString("CON0087", "미니뷰");
            this.toolbarHomeView.Text = LanguageManager.GetString("CON0088", "뷰 조작");
            this.toolbarHomeView.ToolTipText = LanguageManager.GetString("CON0089", "뷰 조작");
            this.toolbarHomeViewResetView.Text = LanguageManager.GetString("CON0090", "초기 위치로");
            this.toolbarHomeViewFit.Text = LanguageManager.GetString("CON0091", "화면에 맞춤");
            this.toolbarHomeViewCenter.Text = LanguageManager.GetString("CON0092", "개체로 중심이동");
            this.toolbarHomeViewFly.Text = LanguageManager.GetString("CON0093", "개체로 비행");
            this.toolbarHomeViewBoxZoom.Text = LanguageManager.GetString("CON0094", "박스줌");
            this.toolbarHomeViewCamera.Text = LanguageManager.GetString("CON0095", "카메라");
            // Camera direction items ending in 1 carry the "+" label and those ending in 2 carry
            // the "-" label, with keys running CON0096 through CON0103 in that order.
            this.toolbarHomeViewCameraISO1.Text = LanguageManager.GetString("CON0096", "ISO+");
            this.toolbarHomeViewCameraISO2.Text = LanguageManager.GetString("CON0097", "ISO-");
            this.toolbarHomeViewCameraX1.Text = LanguageManager.GetString("CON0098", "X+");
            this.toolbarHomeViewCameraX2.Text = LanguageManager.GetString("CON0099", "X-");
            this.toolbarHomeViewCameraY1.Text = LanguageManager.GetString("CON0100", "Y+");
            this.toolbarHomeViewCameraY2.Text = LanguageManager.GetString("CON0101", "Y-");
            this.toolbarHomeViewCameraZ1.Text = LanguageManager.GetString("CON0102", "Z+");
            this.toolbarHomeViewCameraZ2.Text = LanguageManager.GetString("CON0103", "Z-");
            // The screen-rotation children use CON0105 to CON0110, from X1 (CON0105) to Z2
            // (CON0110).
            this.toolbarHomeViewRotateScreen.Text = LanguageManager.GetString("CON0104", "화면 기준 회전");
            this.toolbarHomeViewRotateScreenX1.Text = LanguageManager.GetString("CON0105", "X+");
            this.toolbarHomeViewRotateScreenX2.Text = LanguageManager.GetString("CON0106", "X-");
            this.toolbarHomeViewRotateScreenY1.Text = LanguageManager.GetString("CON0107", "Y+");
            this.toolbarHomeViewRotateScreenY2.Text = LanguageManager.GetString("CON0108", "Y-");
            this.toolbarHomeViewRotateScreenZ1.Text = LanguageManager.GetString("CON0109", "Z+");
            this.toolbarHomeViewRotateScreenZ2.Text = LanguageManager.GetString("CON0110", "Z-");
            this.toolbarHomeViewRotateAxis.Text = LanguageManager.GetString("CON0111", "축 기준 회전");
            // The axis-rotation children reuse the same six keys, CON0105 to CON0110, as the
            // screen-rotation children above. Editing the language text for one of those keys
            // changes both sub-menus at once; only the parent captions (CON0104 and CON0111)
            // differ.
            this.toolbarHomeViewRotateAxisX1.Text = LanguageManager.GetString("CON0105", "X+");
            this.toolbarHomeViewRotateAxisX2.Text = LanguageManager.GetString("CON0106", "X-");
            this.toolbarHomeViewRotateAxisY1.Text = LanguageManager.GetString("CON0107", "Y+");
            this.toolbarHomeViewRotateAxisY2.Text = LanguageManager.GetString("CON0108", "Y-");
            this.toolbarHomeViewRotateAxisZ1.Text = LanguageManager.GetString("CON0109", "Z+");
            this.toolbarHomeViewRotateAxisZ2.Text = LanguageManager.GetString("CON0110", "Z-");
            // The color group uses CON0114 and CON0115 for its own Text and tooltip. Its eight
            // children take CON0116 through CON0123 in the order assigned here.
            this.toolbarHomeColor.Text = LanguageManager.GetString("CON0114", "색상 및 투명도");
            this.toolbarHomeColor.ToolTipText = LanguageManager.GetString("CON0115", "색상 및 투명도");
            this.toolbarHomeColorSetColor.Text = LanguageManager.GetString("CON0116", "선택 개체 색상...");
            this.toolbarHomeColorResetColorSelected.Text = LanguageManager.GetString("CON0117", "선택 개체 색상 초기화");
            this.toolbarHomeColorResetColorAll.Text = LanguageManager.GetString("CON0118", "전체 색상 초기화");
            this.toolbarHomeColorSetAlpha.Text = LanguageManager.GetString("CON0119", "선택 개체 투명도...");
            this.toolbarHomeColorResetAlphaSelected.Text = LanguageManager.GetString("CON0120", "선택 개체 투명도 초기화");
            this.toolbarHomeColorResetAlphaAll.Text = LanguageManager.GetString("CON0121", "전체 투명도 초기화");
            this.toolbarHomeColorResetAll.Text = LanguageManager.GetString("CON0122", "색상 및 투명도 초기화");
            this.toolbarHomeClearColorAlphaSelected.Text = LanguageManager.GetString("CON0123", "선택 개체 색상 및 투명도 초기화");
            this.toolbarHomeScreenItem.Text = LanguageManager.GetString("CON0124", "뷰 표시");
            this.toolbarHomeScreenItem.ToolTipText = LanguageManager.GetString("CON0125", "뷰 표시");
            this.toolbarHomeScreenItemAxis.Text = LanguageManager.GetString("CON0126", "좌표축");
            this.toolbarHomeScreenItemViewToolbar.Text = LanguageManager.GetString("CON0127", "뷰툴바");
            // The key "CON0127-1" carries a suffix. It is passed to GetString as a plain string
            // exactly like the purely numeric keys.
            this.toolbarHomeScreenItemViewCube.Text = LanguageManager.GetString("CON0127-1", "뷰큐브");
            this.toolbarHomeScreenItemFrame.Text = LanguageManager.GetString("CON0128", "프레임");
            // From here the keys switch to the T prefix (T01786 to T01795, then T0588 and T0589),
            // interleaved with the CON keys. Both families go through the same GetString call.
            this.toolbarHomeFrameClear.Text = LanguageManager.GetString("T01789", "프레임 초기화");
            this.toolbarHomeBackground.Text = LanguageManager.GetString("T01786", "배경색");
            // The tooltip is copied from the Text just set instead of coming from its own key.
            // Whatever string the lookup returned is therefore shown in both places, and only one
            // lookup is made.
            this.toolbarHomeBackground.ToolTipText = this.toolbarHomeBackground.Text;
            this.toolbarHomeBackgroundDefault.Text = LanguageManager.GetString("T01769", "기본");
            this.toolbarHomeBackgroundBlue.Text = LanguageManager.GetString("T01787", "파란색 계열");
            this.toolbarHomeBackgroundBlack.Text = LanguageManager.GetString("T01788", "검은색 계열");
            this.toolbarHomeSelectionFace.Text = LanguageManager.GetString("T01790", "면 선택");
            this.toolbarHomePointPickingFilter.Text = LanguageManager.GetString("T01791", "지점 선택 필터");
            this.toolbarHomeRegionPickingFilter.Text = LanguageManager.GetString("T01792", "영역 선택 필터");
            this.toolbarHomeRenderingSelectionColor.Text = LanguageManager.GetString("T01793", "선택 강조 색");
            this.toolbarHomeRenderingSelectionOutline.Text = LanguageManager.GetString("T01794", "선택 윤곽선");
            this.toolbarHomeTransformExplode.Text = LanguageManager.GetString("T01795", "분해...");
            // These two items are named for the section toolbar but are labeled inside this Home
            // method. Their text is refreshed only when this method runs.
            this.toolbarSectionCapFill.Text = LanguageManager.GetString("T0588", "단면(캡) 면 표시");
            this.toolbarSectionCapStroke.Text = LanguageManager.GetString("T0589", "단면(캡) 외곽선 표시");
            // The transform group pairs CON0129 and CON0130 for Text and tooltip. Its children
            // jump to CON0131, CON0140, CON0141, CON0147 and CON0148.
            this.toolbarHomeTransform.Text = LanguageManager.GetString("CON0129", "이동 및 회전");
            this.toolbarHomeTransform.ToolTipText = LanguageManager.GetString("CON0130", "이동 및 회전");
            this.toolbarHomeTransformHandle.Text = LanguageManager.GetString("CON0131", "핸들");
            this.toolbarHomeTransformRotate.Text = LanguageManager.GetString("CON0140", "회전...");
            this.toolbarHomeTransformMove.Text = LanguageManager.GetString("CON0141", "이동...");
            this.toolbarHomeTransformMoveResetSelected.Text = LanguageManager.GetString("CON0147", "선택 개체 초기화");
            this.toolbarHomeTransformResetAll.Text = LanguageManager.GetString("CON0148", "전체 초기화");
            this.toolbarHomeFind.Text = LanguageManager.GetString("CON0150", "검색");
            this.toolbarHomeFind.ToolTipText = LanguageManager.GetString("CON0151", "검색");
            this.toolbarHomeCompare.Text = LanguageManager.GetString("CON0419", "모델 비교");
            this.toolbarHomeCompare.ToolTipText = LanguageManager.GetString("CON0420", "모델 비교");
            this.toolbarHomeImage.Text = LanguageManager.GetString("CON0155", "이미지 클립보드");
            this.toolbarHomeImage.ToolTipText = LanguageManager.GetString("CON0156", "이미지 클립보드");
            // The print entries pass an English second argument, unlike the Korean strings used
            // everywhere else in this file.
            this.toolbarHomePrint.Text = LanguageManager.GetString("CON0157", "Print");
            this.toolbarHomePrint.ToolTipText = LanguageManager.GetString("CON0158", "Print");
        }

        /// <summary>
        /// Labels the window group and its child items. Only the group item has separate Text and
        /// tooltip keys (CON0159 and CON0160); each child's tooltip is copied from its own freshly
        /// looked-up Text.
        /// </summary>
        internal void SetToolbarHomeSeparator5()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarHomeWindow.Text = LanguageManager.GetString("CON0159", "창");
            this.toolbarHomeWindow.ToolTipText = LanguageManager.GetString("CON0160", "창");
            this.toolbarHomeWindowGeometry.Text = LanguageManager.GetString("CON0399", "노드 특성");
            // Tooltip copied from Text, so this item's caption and tooltip always match; the same
            // holds for the following child items.
            this.toolbarHomeWindowGeometry.ToolTipText = this.toolbarHomeWindowGeometry.Text;
            this.toolbarHomeWindowUDA.Text = LanguageManager.GetString("T01766", "노드 속성 다이얼로그");
            this.toolbarHomeWindowUDA.ToolTipText = this.toolbarHomeWindowUDA.Text;
            this.toolbarHomeWindowUDATree.Text = LanguageManager.GetString("CON0375", "속성 트리");
            this.toolbarHomeWindowUDATree.ToolTipText = this.toolbarHomeWindowUDATree.Text;
            this.toolbarHomeWindowNodeGroup.Text = LanguageManager.GetString("CON0438", "노드 그룹");
            this.toolbarHomeWindowNodeGroup.ToolTipText = this.toolbarHomeWindowNodeGroup.Text;
        }

        /// <summary>
        /// Labels the tools and info buttons. Each gets its own consecutive Text and tooltip key
        /// pair (CON0165/CON0166, CON0167/CON0168).
        /// </summary>
        internal void SetToolbarHomeSeparator6()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarHomeTools.Text = LanguageManager.GetString("CON0165", "설정");
            this.toolbarHomeTools.ToolTipText = LanguageManager.GetString("CON0166", "설정");
            this.toolbarHomeInfo.Text = LanguageManager.GetString("CON0167", "정보");
            this.toolbarHomeInfo.ToolTipText = LanguageManager.GetString("CON0168", "정보");
        }

        /// <summary>
        /// Labels the first Note toolbar group. Each of its four items takes an odd key for Text
        /// and the next even key for ToolTipText, from CON0169/CON0170 up to CON0175/CON0176.
        /// </summary>
        internal void SetToolbarNoteSeparator1()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarNoteList.Text = LanguageManager.GetString("CON0169", "노트 목록");
            this.toolbarNoteList.ToolTipText = LanguageManager.GetString("CON0170", "노트 목록");
            this.toolbarNoteSurface.Text = LanguageManager.GetString("CON0171", "표면 노트");
            this.toolbarNoteSurface.ToolTipText = LanguageManager.GetString("CON0172", "표면 노트");
            this.toolbarNote3D.Text = LanguageManager.GetString("CON0173", "3D 노트");
            this.toolbarNote3D.ToolTipText = LanguageManager.GetString("CON0174", "3D 노트");
            this.toolbarNote2D.Text = LanguageManager.GetString("CON0175", "2D 노트");
            this.toolbarNote2D.ToolTipText = LanguageManager.GetString("CON0176", "2D 노트");
        }

        /// <summary>
        /// The show-by-kind and hide-by-kind children repeat the same three note kinds, yet each
        /// uses its own key (CON0182 to CON0184 against CON0186 to CON0188). The two menus can
        /// therefore be translated independently even though their second arguments are identical.
        /// </summary>
        internal void SetToolbarNoteSeparator2()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarNoteVisibleGroup.Text = LanguageManager.GetString("CON0177", "보이기 / 숨기기");
            this.toolbarNoteVisibleGroup.ToolTipText = LanguageManager.GetString("CON0178", "보이기 / 숨기기");
            this.toolbarNoteShowAll.Text = LanguageManager.GetString("CON0179", "모두 보이기");
            this.toolbarNoteHideAll.Text = LanguageManager.GetString("CON0180", "모두 숨기기");
            this.toolbarNoteShowKind.Text = LanguageManager.GetString("CON0181", "유형별 보이기");
            this.toolbarNoteShowKindSurface.Text = LanguageManager.GetString("CON0182", "표면 노트");
            this.toolbarNoteShowKind3D.Text = LanguageManager.GetString("CON0183", "3D 노트");
            this.toolbarNoteShowKind2D.Text = LanguageManager.GetString("CON0184", "2D 노트");
            this.toolbarNoteHideKind.Text = LanguageManager.GetString("CON0185", "유형별 숨기기");
            this.toolbarNoteHideKindSurface.Text = LanguageManager.GetString("CON0186", "표면 노트");
            this.toolbarNoteHideKind3D.Text = LanguageManager.GetString("CON0187", "3D 노트");
            this.toolbarNoteHideKind2D.Text = LanguageManager.GetString("CON0188", "2D 노트");
        }

        /// <summary>
        /// Labels the note delete and clear buttons, each with a Text key followed by its tooltip
        /// key.
        /// </summary>
        internal void SetToolbarNoteSeparator3()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarNoteDelete.Text = LanguageManager.GetString("CON0189", "선택 삭제");
            this.toolbarNoteDelete.ToolTipText = LanguageManager.GetString("CON0190", "선택 삭제");
            this.toolbarNoteClear.Text = LanguageManager.GetString("CON0191", "전체 삭제");
            this.toolbarNoteClear.ToolTipText = LanguageManager.GetString("CON0192", "전체 삭제");
        }

        /// <summary>
        /// Labels the measure list and dynamic measure buttons with consecutive key pairs
        /// CON0221/CON0222 and CON0223/CON0224.
        /// </summary>
        internal void SetToolbarMeasureSeparator1()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarMeasureList.Text = LanguageManager.GetString("CON0221", "측정 목록");
            this.toolbarMeasureList.ToolTipText = LanguageManager.GetString("CON0222", "측정 목록");
            this.toolbarMeasureDynamic.Text = LanguageManager.GetString("CON0223", "동적 측정");
            this.toolbarMeasureDynamic.ToolTipText = LanguageManager.GetString("CON0224", "동적 측정");
        }

        /// <summary>
        /// Text and ToolTipText both read CON0227, so the position button's tooltip always equals
        /// its caption. Giving the tooltip different wording would need a separate key.
        /// </summary>
        internal void SetToolbarMeasureSeparator2()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarMeasurePosition.Text = LanguageManager.GetString("CON0227", "좌표");
            this.toolbarMeasurePosition.ToolTipText = LanguageManager.GetString("CON0227", "좌표");
        }

        /// <summary>
        /// Labels the distance, axis-distance and continuous-distance groups. The numbered distance
        /// children use key CON(0231+N): toolbarMeasureDistance1 reads CON0232 and
        /// toolbarMeasureDistance7 reads CON0238.
        /// </summary>
        internal void SetToolbarMeasureSeparator3()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarMeasureDistance.Text = LanguageManager.GetString("CON0230", "거리 측정");
            this.toolbarMeasureDistance.ToolTipText = LanguageManager.GetString("CON0231", "거리 측정");
            this.toolbarMeasureDistance1.Text = LanguageManager.GetString("CON0232", "거리");
            this.toolbarMeasureDistance3.Text = LanguageManager.GetString("CON0234", "지정 방향 거리");
            this.toolbarMeasureDistance4.Text = LanguageManager.GetString("CON0235", "면과 면의 거리");
            this.toolbarMeasureDistance5.Text = LanguageManager.GetString("CON0236", "객체 간 최단 거리");
            this.toolbarMeasureDistance6.Text = LanguageManager.GetString("CON0237", "BOP (Bottom of Pipe)");
            this.toolbarMeasureDistance7.Text = LanguageManager.GetString("CON0238", "COP (Center of Pipe)");
            // The axis-distance group item has its own Text and tooltip keys (CON0240 and
            // CON0241). Its XYZ, X, Y and Z children follow in order as CON0242 to CON0245.
            this.toolbarMeasureDistanceAxis.Text = LanguageManager.GetString("CON0240", "축 방향 거리 측정");
            this.toolbarMeasureDistanceAxis.ToolTipText = LanguageManager.GetString("CON0241", "축 방향 거리 측정");
            this.toolbarMeasureDistanceAxisXYZ.Text = LanguageManager.GetString("CON0242", "축 방향 거리 (XYZ)");
            this.toolbarMeasureDistanceAxisX.Text = LanguageManager.GetString("CON0243", "X축 방향 거리");
            this.toolbarMeasureDistanceAxisY.Text = LanguageManager.GetString("CON0244", "Y축 방향 거리");
            this.toolbarMeasureDistanceAxisZ.Text = LanguageManager.GetString("CON0245", "Z축 방향 거리");
            // The continuous-distance group follows the same pattern: CON0246 and CON0247 for the
            // group item, then CON0248 to CON0251 for its four children.
            this.toolbarMeasureDistanceMulti.Text = LanguageManager.GetString("CON0246", "연속 거리 측정");
            this.toolbarMeasureDistanceMulti.ToolTipText = LanguageManager.GetString("CON0247", "연속 거리 측정");
            this.toolbarMeasureDistanceMulti1.Text = LanguageManager.GetString("CON0248", "연속 거리");
            this.toolbarMeasureDistanceMultiX.Text = LanguageManager.GetString("CON0249", "X축 방향 연속 거리");
            this.toolbarMeasureDistanceMultiY.Text = LanguageManager.GetString("CON0250", "Y축 방향 연속 거리");
            this.toolbarMeasureDistanceMultiZ.Text = LanguageManager.GetString("CON0251", "Z축 방향 연속 거리");
        }

        /// <summary>
        /// Labels area and the angle group. The angle keys are not contiguous: the group and two
        /// children use CON0489 to CON0492, while the three-point child uses CON0229 and the
        /// plane-to-plane child uses CON0254.
        /// </summary>
        internal void SetToolbarMeasureSeparator4()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarMeasureArea.Text = LanguageManager.GetString("CON0252", "면적");
            this.toolbarMeasureArea.ToolTipText = LanguageManager.GetString("CON0253", "면적");
            this.toolbarMeasureAngle.Text = LanguageManager.GetString("CON0489", "각도");
            this.toolbarMeasureAngle.ToolTipText = LanguageManager.GetString("CON0490", "각도");
            this.toolbarMeasureAnglePoints.Text = LanguageManager.GetString("CON0229", "세 점의 각도");
            this.toolbarMeasureAngleLines.Text = LanguageManager.GetString("CON0491", "선과 선의 각도");
            this.toolbarMeasureAnglePointLines.Text = LanguageManager.GetString("CON0492", "점과 두 선의 각도");
            this.toolbarMeasureAnglePlanes.Text = LanguageManager.GetString("CON0254", "면과 면의 각도");
        }

        internal void SetToolbarMeasureSeparator5()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }
        }

        internal void SetToolbarMeasureSeparator6()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }
        }

        /// <summary>
        /// Labels the measure show, hide and text-arrangement buttons. It also labels
        /// toolbarNoteArrangeText, a Note toolbar item, so that item's text is refreshed only when
        /// this Measure method runs.
        /// </summary>
        internal void SetToolbarMeasureSeparator7()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarMeasureShow.Text = LanguageManager.GetString("CON0266", "모두 보이기");
            this.toolbarMeasureShow.ToolTipText = LanguageManager.GetString("CON0267", "모두 보이기");
            this.toolbarMeasureHide.Text = LanguageManager.GetString("CON0268", "숨기기");
            // Hide uses separate keys for Text and tooltip (CON0268 and CON0269), and the
            // tooltip's second argument is longer than the caption's.
            this.toolbarMeasureHide.ToolTipText = LanguageManager.GetString("CON0269", "숨기기 (선택한 측정만, 선택이 없으면 전체)");
            this.toolbarMeasureArrangeText.Text = LanguageManager.GetString("CON0493", "텍스트 자동 배치");
            this.toolbarMeasureArrangeText.ToolTipText = LanguageManager.GetString("CON0494", "표시 중인 노트·측정 텍스트 자동 배치");
            // The note arrangement button reads the same keys, CON0493 and CON0494, as the measure
            // arrangement button above, so the two buttons always show identical text and tooltip.
            this.toolbarNoteArrangeText.Text = LanguageManager.GetString("CON0493", "텍스트 자동 배치");
            this.toolbarNoteArrangeText.ToolTipText = LanguageManager.GetString("CON0494", "표시 중인 노트·측정 텍스트 자동 배치");
        }

        /// <summary>
        /// Labels the measure delete and clear buttons. They use their own keys, CON0270 to
        /// CON0273, separate from the note delete and clear keys CON0189 to CON0192, even though
        /// the second arguments match.
        /// </summary>
        internal void SetToolbarMeasureSeparator8()
        {
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            this.toolbarMeasureDelete.Text = LanguageManager.GetString("CON0270", "선택 삭제");
            this.toolbarMeasureDelete.ToolTipText = LanguageManager.GetString("CON0271", "선택 삭제");
            this.toolbarMeasureClear.Text = LanguageManager.GetString("CON0272", "전체 삭제");
            this.toolbarMeasureClear.ToolTipText = LanguageManager.GetString("CON0273", "전체 삭제");
        }
    }
}

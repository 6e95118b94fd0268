/*
 * Applies the current language's captions to the control's toolbar buttons, status bar and tab
 * pages, with one method per toolbar group or tab area. Each method first asks
 * LanguageManager.IsLoaded and returns without touching any control when it reports false, so
 * existing captions stay as they are until a later call. Otherwise every caption comes from
 * LanguageManager.GetString, which is passed a string key together with a Korean text. The methods
 * share no state beyond the controls they write, so they can be called in any order and repeated;
 * each call simply overwrites the same Text and ToolTipText properties.
 */
using System;
using System.Windows.Forms;

using GalviTec.NET.Manager;

namespace GalviTec.NET
{
    using Manager;
	public partial class GalviTecControl : System.Windows.Forms.UserControl
	{
		#region SET_LANGUAGE
		#region Function-BODY

		// 단면/단면상자 툴바 언어 설정
		// List, AddSection, AddBox, AddInBox
		internal void SetToolbarSectionSeparator1()
		{
			// The load check is the only precondition: before language data is loaded the call is
			// a no-op, so a caller that loads a language later has to call the method again to see
			// the new captions.
			if (LanguageManager.IsLoaded() == false)
				return;

			// Text and ToolTipText use separate keys (CON0274 and CON0275) even where the Korean
			// text is identical, so a language file can give the tooltip a different wording from
			// the button label without touching the label.
			toolbarSectionList.Text = LanguageManager.GetString("CON0274", "단면 목록");
			toolbarSectionList.ToolTipText = LanguageManager.GetString("CON0275", "단면 목록");
			toolbarSectionAddSection.Text = LanguageManager.GetString("CON0276", "단면 생성");
			toolbarSectionAddSection.ToolTipText = LanguageManager.GetString("CON0277", "단면 생성");
			toolbarSectionAddBox.Text = LanguageManager.GetString("CON0278", "단면상자 생성");
			toolbarSectionAddBox.ToolTipText = LanguageManager.GetString("CON0279", "단면상자 생성");
			toolbarSectionAddInBox.Text = LanguageManager.GetString("CON0280", "인박스 단면 생성");
			toolbarSectionAddInBox.ToolTipText = LanguageManager.GetString("CON0281", "인박스 단면 생성");
		}

		// AddPartSection, AddPartBox
		internal void SetToolbarSectionSeparator2()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Same Text/ToolTipText pairing as the first group, here for the two buttons working
			// on selected parts.
			toolbarSectionAddPartSection.Text = LanguageManager.GetString("CON0284", "선택 단면");
			toolbarSectionAddPartSection.ToolTipText = LanguageManager.GetString("CON0285", "선택 단면");
			toolbarSectionAddPartBox.Text = LanguageManager.GetString("CON0286", "선택 단면상자");
			toolbarSectionAddPartBox.ToolTipText = LanguageManager.GetString("CON0287", "선택 단면상자");
		}

		// SectionDialog, Align
		internal void SetToolbarSectionSeparator3()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// The dialog and basic-align buttons get both Text and ToolTipText, each from its own
			// key.
			toolbarSectionDialog.Text = LanguageManager.GetString("CON0288", "단면 다이얼로그");
			toolbarSectionDialog.ToolTipText = LanguageManager.GetString("CON0289", "단면 다이얼로그");

			toolbarSectionAlignBasic.Text = LanguageManager.GetString("CON0290", "기본 정렬");
			toolbarSectionAlignBasic.ToolTipText = LanguageManager.GetString("CON0291", "기본 정렬");

			// The three axis items receive only Text; their ToolTipText is never assigned here, so
			// whatever tooltip they already have is kept.
			toolbarSectionAlign_X.Text = LanguageManager.GetString("CON0292", "X축");
			toolbarSectionAlign_Y.Text = LanguageManager.GetString("CON0293", "Y축");
			toolbarSectionAlign_Z.Text = LanguageManager.GetString("CON0294", "Z축");
		}

		// ChangeDirection
		internal void SetToolbarSectionSeparator4()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// A single button, again with distinct keys for label and tooltip.
			toolbarSectionChangeDirection.Text = LanguageManager.GetString("CON0310", "방향 전환");
			toolbarSectionChangeDirection.ToolTipText = LanguageManager.GetString("CON0311", "방향 전환");
		}

		// 생략
		internal void SetToolbarSectionSeparator5()
		{
			// Apart from the load check the method has no statements, so in either load state it
			// returns without changing any control.
			if (LanguageManager.IsLoaded() == false)
				return;
		}

		// ShowPlane, Enable, Disable
		internal void SetToolbarSectionSeparator6()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Both properties read the same key T01470, so label and tooltip of this button always
			// show the identical string, unlike the paired keys used elsewhere in this group.
			toolbarSectionShowPlane.Text = LanguageManager.GetString("T01470", "전체 단면 보이기/숨기기");
			toolbarSectionShowPlane.ToolTipText = LanguageManager.GetString("T01470", "전체 단면 보이기/숨기기");

			// Enable and Disable follow the paired-key pattern, CON0320 through CON0323.
			toolbarSectionEnable.Text = LanguageManager.GetString("CON0320", "단면 활성화");
			toolbarSectionEnable.ToolTipText = LanguageManager.GetString("CON0321", "단면 활성화");
			toolbarSectionDisable.Text = LanguageManager.GetString("CON0322", "단면 비활성화");
			toolbarSectionDisable.ToolTipText = LanguageManager.GetString("CON0323", "단면 비활성화");
		}

		// DeleteSelection, DeleteAll
		internal void SetToolbarSectionSeparator7()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Keys CON0324 through CON0327 belong to the section toolbar; the snapshot toolbars
			// use their own delete keys below.
			toolbarSectionDeleteSelection.Text = LanguageManager.GetString("CON0324", "선택 삭제");
			toolbarSectionDeleteSelection.ToolTipText = LanguageManager.GetString("CON0325", "선택 삭제");
			toolbarSectionDeleteAll.Text = LanguageManager.GetString("CON0326", "전체 삭제");
			toolbarSectionDeleteAll.ToolTipText = LanguageManager.GetString("CON0327", "전체 삭제");
		}

		// 애니메이션 툴바 언어 설정
		// Add, Delete, Clear
		internal void SetToolbarAnimationSeparator1()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Each animation button takes its label from an even-numbered key and its tooltip from
			// the next odd one, CON0328 through CON0333 in this group.
			toolbarAnimationAdd.Text = LanguageManager.GetString("CON0328", "애니메이션 추가");
			toolbarAnimationAdd.ToolTipText = LanguageManager.GetString("CON0329", "애니메이션 추가");
			toolbarAnimationDelete.Text = LanguageManager.GetString("CON0330", "애니메이션 삭제");
			toolbarAnimationDelete.ToolTipText = LanguageManager.GetString("CON0331", "애니메이션 삭제");
			toolbarAnimationClear.Text = LanguageManager.GetString("CON0332", "애니메이션 전체 삭제");
			toolbarAnimationClear.ToolTipText = LanguageManager.GetString("CON0333", "애니메이션 전체 삭제");
		}

		// Play, Pause, Stop, Rewind
		internal void SetToolbarAnimationSeparator2()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// The four playback buttons continue the same pairing with keys CON0334 through
			// CON0341.
			toolbarAnimationPlay.Text = LanguageManager.GetString("CON0334", "애니메이션 재생");
			toolbarAnimationPlay.ToolTipText = LanguageManager.GetString("CON0335", "애니메이션 재생");
			toolbarAnimationPause.Text = LanguageManager.GetString("CON0336", "애니메이션 일시정지");
			toolbarAnimationPause.ToolTipText = LanguageManager.GetString("CON0337", "애니메이션 일시정지");
			toolbarAnimationStop.Text = LanguageManager.GetString("CON0338", "애니메이션 정지");
			toolbarAnimationStop.ToolTipText = LanguageManager.GetString("CON0339", "애니메이션 정지");
			toolbarAnimationRewind.Text = LanguageManager.GetString("CON0340", "애니메이션 처음으로");
			toolbarAnimationRewind.ToolTipText = LanguageManager.GetString("CON0341", "애니메이션 처음으로");
		}

		// 솔루션 툴바의 Primitive 언어 설정
		internal void SetToolbarPrimitive()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Nine primitive shape buttons are captioned here, using the consecutive key range
			// CON0342 through CON0359 in Text/ToolTipText pairs.
			toolbarPrimitiveBox.Text = LanguageManager.GetString("CON0342", "육면체/사각형");
			toolbarPrimitiveBox.ToolTipText = LanguageManager.GetString("CON0343", "육면체/사각형");
			toolbarPrimitivePyramid.Text = LanguageManager.GetString("CON0344", "사각뿔/기울어진 육면체");
			toolbarPrimitivePyramid.ToolTipText = LanguageManager.GetString("CON0345", "사각뿔/기울어진 육면체");
			toolbarPrimitiveCylinder.Text = LanguageManager.GetString("CON0346", "원기둥");
			toolbarPrimitiveCylinder.ToolTipText = LanguageManager.GetString("CON0347", "원기둥");
			toolbarPrimitiveObliqueCylinder.Text = LanguageManager.GetString("CON0348", "기울어진 원기둥");
			toolbarPrimitiveObliqueCylinder.ToolTipText = LanguageManager.GetString("CON0349", "기울어진 원기둥");
			toolbarPrimitiveCone.Text = LanguageManager.GetString("CON0350", "원뿔/원뿔형 원기둥");
			toolbarPrimitiveCone.ToolTipText = LanguageManager.GetString("CON0351", "원뿔/원뿔형 원기둥");
			toolbarPrimitiveCircularTorus.Text = LanguageManager.GetString("CON0352", "원형 곡간");
			toolbarPrimitiveCircularTorus.ToolTipText = LanguageManager.GetString("CON0353", "원형 곡간");
			toolbarPrimitiveRectangularTorus.Text = LanguageManager.GetString("CON0354", "사각 곡간");
			toolbarPrimitiveRectangularTorus.ToolTipText = LanguageManager.GetString("CON0355", "사각 곡간");
			toolbarPrimitiveSphere.Text = LanguageManager.GetString("CON0356", "구형 입체");
			toolbarPrimitiveSphere.ToolTipText = LanguageManager.GetString("CON0357", "구형 입체");
			toolbarPrimitiveSpheroid.Text = LanguageManager.GetString("CON0358", "타원형 입체");
			toolbarPrimitiveSpheroid.ToolTipText = LanguageManager.GetString("CON0359", "타원형 입체");
		}

		// 스냅샷 툴바 언어 설정
		// List, Create, DeleteSelected, DeleteAll
		internal void SetSnapshot()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Snapshot list and create buttons use CON0360 through CON0363.
			toolbarSnapshotList.Text = LanguageManager.GetString("CON0360", "스냅샷 목록");
			toolbarSnapshotList.ToolTipText = LanguageManager.GetString("CON0361", "스냅샷 목록");
			toolbarSnapshotCreate.Text = LanguageManager.GetString("CON0362", "스냅샷 추가");
			toolbarSnapshotCreate.ToolTipText = LanguageManager.GetString("CON0363", "스냅샷 추가");
			// CON0364 through CON0367 are used again by SetSketch for its delete buttons, so
			// editing these entries in a language file changes the captions on both toolbars.
			toolbarSnapshotDeleteSelected.Text = LanguageManager.GetString("CON0364", "선택 삭제");
			toolbarSnapshotDeleteSelected.ToolTipText = LanguageManager.GetString("CON0365", "선택 삭제");
			toolbarSnapshotDeleteAll.Text = LanguageManager.GetString("CON0366", "전체 삭제");
			toolbarSnapshotDeleteAll.ToolTipText = LanguageManager.GetString("CON0367", "전체 삭제");
		}

		// 스냅샷 스케치 툴바 언어 설정
		// Pen, Text, Line, Polyline, Freehand, Arrow, Circle, Ellipse, Rect, Cloud, FixedCloud, StyleSetting, LineColor, TextColor, DeleteInRegion, DeleteSelected, DeleteAll
		internal void SetSketch()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Key numbers here do not follow the button order, and several buttons (arrow, circle,
			// rectangle, cloud, style) take keys from the CON0205 to CON0216 range rather than a
			// fresh block.
			toolbarSnapshotSketchPen.Text = LanguageManager.GetString("CON0417", "펜");
			toolbarSnapshotSketchPen.ToolTipText = LanguageManager.GetString("CON0418", "펜");
			toolbarSnapshotSketchText.Text = LanguageManager.GetString("CON0415", "글자");
			toolbarSnapshotSketchText.ToolTipText = LanguageManager.GetString("CON0416", "글자");
			toolbarSnapshotSketchLine.Text = LanguageManager.GetString("CON0403", "선");
			toolbarSnapshotSketchLine.ToolTipText = LanguageManager.GetString("CON0404", "선");
			toolbarSnapshotSketchPolyline.Text = LanguageManager.GetString("CON0405", "연속선");
			toolbarSnapshotSketchPolyline.ToolTipText = LanguageManager.GetString("CON0406", "연속선");
			toolbarSnapshotSketchFreehandCurve.Text = LanguageManager.GetString("CON0407", "자유곡선");
			toolbarSnapshotSketchFreehandCurve.ToolTipText = LanguageManager.GetString("CON0408", "자유곡선");
			toolbarSnapshotSketchArrow.Text = LanguageManager.GetString("CON0205", "화살표");
			toolbarSnapshotSketchArrow.ToolTipText = LanguageManager.GetString("CON0206", "화살표");
			toolbarSnapshotSketchCircle.Text = LanguageManager.GetString("CON0211", "원");
			toolbarSnapshotSketchCircle.ToolTipText = LanguageManager.GetString("CON0212", "원");
			toolbarSnapshotSketchEllipse.Text = LanguageManager.GetString("CON0409", "타원");
			toolbarSnapshotSketchEllipse.ToolTipText = LanguageManager.GetString("CON0410", "타원");
			toolbarSnapshotSketchRectangle.Text = LanguageManager.GetString("CON0209", "사각형");
			toolbarSnapshotSketchRectangle.ToolTipText = LanguageManager.GetString("CON0210", "사각형");
			toolbarSnapshotSketchCloud.Text = LanguageManager.GetString("CON0213", "구름");
			toolbarSnapshotSketchCloud.ToolTipText = LanguageManager.GetString("CON0214", "구름");
			toolbarSnapshotSketchFixedCloud.Text = LanguageManager.GetString("CON0411", "고정구름");
			toolbarSnapshotSketchFixedCloud.ToolTipText = LanguageManager.GetString("CON0412", "고정구름");
			toolbarSnapshotSketchStyleSetting.Text = LanguageManager.GetString("CON0215", "스타일 설정");
			toolbarSnapshotSketchStyleSetting.ToolTipText = LanguageManager.GetString("CON0216", "스타일 설정");
			// The two color buttons have no separate tooltip key; ToolTipText copies Text right
			// after it is set, so these two lines must stay in this order or the tooltip would
			// copy the previous caption.
			toolbarSnapshotSketchLineColor.Text = LanguageManager.GetString("T01378", "선 색상");
			toolbarSnapshotSketchLineColor.ToolTipText = toolbarSnapshotSketchLineColor.Text;
			// Same copy pattern as the line-color button, with key T0115.
			toolbarSnapshotSketchTextColor.Text = LanguageManager.GetString("T0115", "문자 색상");
			toolbarSnapshotSketchTextColor.ToolTipText = toolbarSnapshotSketchTextColor.Text;
			toolbarSnapshotSketchDeleteInRegion.Text = LanguageManager.GetString("CON0413", "영역 삭제");
			toolbarSnapshotSketchDeleteInRegion.ToolTipText = LanguageManager.GetString("CON0414", "영역 삭제");
			// Delete-selected and delete-all reuse the snapshot toolbar's keys CON0364 to CON0367,
			// so both toolbars always show the same delete captions.
			toolbarSnapshotSketchDeleteSelected.Text = LanguageManager.GetString("CON0364", "선택 삭제");
			toolbarSnapshotSketchDeleteSelected.ToolTipText = LanguageManager.GetString("CON0365", "선택 삭제");
			toolbarSnapshotSketchDeleteAll.Text = LanguageManager.GetString("CON0366", "전체 삭제");
			toolbarSnapshotSketchDeleteAll.ToolTipText = LanguageManager.GetString("CON0367", "전체 삭제");
		}

		// 상태바 언어 설정
		internal void SetStatusbarInfo()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// Any status text shown before this call is replaced by the string for CON0368, whose
			// Korean-side text is "NONE".
			statusbarInfo.Text = LanguageManager.GetString("CON0368", "NONE");
		}

		// 탭 메인 언어 설정
		// SceneTree, Snapshot, Note, Measure, Section, Decal, SelectionBox, Zone, Effect, Observer
		internal void SetTabControlMain()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// tabPageSceneTree is written without a null check, while the tab fields below are
			// checked first; a tab field that is still null when this runs is skipped and gets its
			// caption only on a later call.
			tabPageSceneTree.Text = LanguageManager.GetString("CON0369", "모델 트리");

			// Tabs that are null at call time are left without a caption and raise no error.
			if (tabSnapshot != null)
				tabSnapshot.Text = LanguageManager.GetString("CON0370", "스냅샷");

			if (tabNote != null)
				tabNote.Text = LanguageManager.GetString("CON0371", "노트");

			if (tabMeasure != null)
				tabMeasure.Text = LanguageManager.GetString("CON0372", "측정");

			if (tabSection != null)
				tabSection.Text = LanguageManager.GetString("CON0373", "단면");

            // Like the scene tree page, the decal page is assigned directly with no null check.
            tabPageDecal.Text = LanguageManager.GetString("CON0437", "데칼");

			if (tabSelectionBox != null)
				tabSelectionBox.Text = LanguageManager.GetString("CON0076", "선택상자");

			if (tabZone != null)
				tabZone.Text = LanguageManager.GetString("CON0453", "다면체 공간");

			if (tabEffect != null)
				tabEffect.Text = LanguageManager.GetString("CON0474", "특수 효과");

			// Observer uses a T-prefixed key rather than the CON series used by most other tabs.
			if (tabObserver != null)
				tabObserver.Text = LanguageManager.GetString("T02184", "옵저버");
		}

		// 탭 속성 언어 설정
		// NodeProperty, NodeAttribute, AttributeTree, NodeGroup, Projection, Pmi, Environment, GenericData, Clash, Animation
		internal void SetTabControlAttribute()
		{
			if (LanguageManager.IsLoaded() == false)
				return;

			// These attribute pages are assigned directly; only the environment and generic-data
			// tabs further down are checked for null.
			tabPageNodeProperty.Text = LanguageManager.GetString("CON0399", "노드 특성");
			tabPageNodeAttribute.Text = LanguageManager.GetString("CON0374", "노드 속성");
			tabPageAttributeTree.Text = LanguageManager.GetString("CON0375", "속성 트리");

            tabPageNodeGroup.Text = LanguageManager.GetString("CON0438", "노드 그룹");
            tabPageProjection.Text = LanguageManager.GetString("CON0439", "2D 투영");

            tabPagePmi.Text = LanguageManager.GetString("CON0452", "PMI");

			// Environment and generic-data tabs may be null here, in which case they are skipped
			// just as in SetTabControlMain.
			if (tabEnvironment != null)
				tabEnvironment.Text = LanguageManager.GetString("T01604", "환경");

			if (tabGenericData != null)
				tabGenericData.Text = LanguageManager.GetString("T02078", "Generic");

			// Besides the tab pages, this method also captions the Clash and Animation home
			// toolbar buttons, each using one key for both Text and ToolTipText so label and
			// tooltip always match.
			toolbarHomeClash.Text = LanguageManager.GetString("T0084", "간섭검사");
			toolbarHomeClash.ToolTipText = LanguageManager.GetString("T0084", "간섭검사");

			toolbarHomeAnimation.Text = LanguageManager.GetString("T0069", "애니메이션");
			toolbarHomeAnimation.ToolTipText = LanguageManager.GetString("T0069", "애니메이션");
		}
		#endregion
		#endregion
	}
}

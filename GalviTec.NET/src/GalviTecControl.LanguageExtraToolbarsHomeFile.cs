/*
 * Applies localized text to this control's toolbar items. Each method first asks the language
 * manager whether a language is loaded and returns without touching any item if it is not.
 * Otherwise it looks up a key for each item, paired with a Korean string, and writes the result to
 * the item's Text and often its ToolTipText. SetToolbarExtraText covers the home toolbar's extra
 * items and the decal, selection box, zone, effect and observer toolbars, passes the modeling
 * control its own language update, and repaints those five strips. The three separator methods
 * each relabel one small group of home toolbar buttons and carry their own loaded check, so each
 * can be called by itself.
 */
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET;
using Manager;

public partial class GalviTecControl : UserControl
{
#region Language

    /// <summary>
    /// Relabels the home toolbar's extra items and five feature toolbars in one pass. Every line is
    /// a plain assignment that overwrites the earlier value, so calling it again after the language
    /// changes replaces all the labels it sets without leftovers.
    /// </summary>
    internal void SetToolbarExtraText()
    {
        // Without a loaded language the method stops before the first assignment, so every item
        // keeps whatever text it already had, whether designer text or a previous language.
        if (!LanguageManager.IsLoaded())
        {
            return;
        }

        // Each GetString call passes a lookup key and a Korean string as its second argument.
        // Items that share a key always get the same text, so editing one translation entry can
        // change several buttons at once.
        toolbarHomeOpenAMFrame.Text = LanguageManager.GetString("T01436", "AM 프레임 열기...");
        toolbarHomeImportMarkup.Text = LanguageManager.GetString("T01437", "마크업 가져오기");
        toolbarHomeExportMarkup.Text = LanguageManager.GetString("T01438", "마크업 내보내기");
        toolbarHomeNodeGroup.Text = LanguageManager.GetString("T0796", "노드 그룹");
        toolbarHomeAddNode.Text = LanguageManager.GetString("T0786", "노드 추가");
        toolbarHomePreSelectionMode.Text = LanguageManager.GetString("T01439", "사전 선택 모드");
        // The tooltip uses its own key rather than a copy of Text, so a translation can give the
        // button a short label and a longer tooltip.
        toolbarHomePreSelectionMode.ToolTipText = LanguageManager.GetString("T01440", "사전 선택 모드 활성화");
        toolbarHomeCameraMode.Text = LanguageManager.GetString("T01441", "카메라 모드");
        // This tooltip also has its own key, separate from the label's, even though both Korean
        // strings are the same.
        toolbarHomeCameraMode.ToolTipText = LanguageManager.GetString("T01442", "카메라 모드");
        toolbarHomeCameraModeFreeOrbit.Text = LanguageManager.GetString("T01443", "자유 궤도");
        toolbarHomeCameraModeFixedUpOrbit.Text = LanguageManager.GetString("T01444", "위 고정 궤도");
        toolbarHomeCameraModeTrackballOrbit.Text = LanguageManager.GetString("T01445", "구 궤도");
        toolbarHomeCameraModeArcballOrbit.Text = LanguageManager.GetString("T01446", "구형 궤도");
        toolbarHomeCameraModeFlight.Text = LanguageManager.GetString("T01447", "비행 모드");
        toolbarHomeCameraModeWalk.Text = LanguageManager.GetString("T01765", "보행 모드");
        toolbarHomeInputPreset.Text = LanguageManager.GetString("T01767", "조작 프리셋");
        // The tooltip is copied from Text, so this line must stay after the Text assignment above
        // it. If the order were swapped, the tooltip would show the previous language's label
        // until the next call.
        toolbarHomeInputPreset.ToolTipText = toolbarHomeInputPreset.Text;
        toolbarHomeInputPresetCustom.Text = LanguageManager.GetString("T01931", "사용자 정의");
        toolbarHomeRenderingVisibleWire.Text = LanguageManager.GetString("T01448", "와이어 다각형 (투영 제외)");
        toolbarHomeViewMode.Text = LanguageManager.GetString("T01449", "뷰 분할 모드");
        toolbarHomeViewModeDefault.Text = LanguageManager.GetString("T01450", "기본값");
        toolbarHomeViewModeGlobal.Text = LanguageManager.GetString("T01451", "전역 설정");
        toolbarHomeViewModeActive.Text = LanguageManager.GetString("T01452", "활성화 뷰");
        toolbarHomeColorAlphaSetColor.Text = LanguageManager.GetString("T01453", "선택 개체 색상 및 투명도");

        // 모델링 컨트롤
        toolbarHomeScreenItemModelingControl.Text = LanguageManager.GetString("T01324", "모델링 컨트롤");

        // Both ViewCtrl and its ModelingCtrl are checked because either may be null. In that case
        // the modeling control is not relabeled, but the rest of this method still runs.
        if (ViewCtrl is not null && ViewCtrl.ModelingCtrl is not null)
        {
            ViewCtrl.ModelingCtrl.ApplyLanguage();
        }

        // 창
        toolbarHomeWindowUDAList.Text = LanguageManager.GetString("CON0374", "노드 속성");
        // Same copy pattern as the input preset: every later line of the form X.ToolTipText =
        // X.Text depends on X.Text having just been assigned.
        toolbarHomeWindowUDAList.ToolTipText = toolbarHomeWindowUDAList.Text;
        toolbarHomeWindow2DProjection.Text = LanguageManager.GetString("T01455", "2D 투영");
        toolbarHomeWindowEnvironment.Text = LanguageManager.GetString("T01604", "환경");
        toolbarHomeWindowGenericData.Text = LanguageManager.GetString("T02078", "Generic");

        // 녹화
        toolbarHomeRecording.Text = LanguageManager.GetString("T01456", "화면 녹화");
        // The recording item's tooltip repeats its label. Its three dropdown entries below get
        // only Text, so their tooltips are left as they were.
        toolbarHomeRecording.ToolTipText = toolbarHomeRecording.Text;
        toolbarHomeRecordingWmf.Text = LanguageManager.GetString("T01457", "WMF 방식 녹화");
        toolbarHomeRecordingFfmpeg.Text = LanguageManager.GetString("T01458", "FFmpeg 방식 녹화");
        toolbarHomeRecordingCancel.Text = LanguageManager.GetString("T01459", "녹화 취소");

        // 스냅샷
        toolbarSnapshotContinueSketch.Text = LanguageManager.GetString("T01460", "연속 그리기 모드");

        // 단면
        toolbarSectionShow.Text = LanguageManager.GetString("CON0318", "단면 보이기");
        toolbarSectionHide.Text = LanguageManager.GetString("T01461", "단면 숨기기");
        toolbarSectionManipulator.Text = LanguageManager.GetString("T01462", "단면 조작자");
        toolbarSectionManipulator.ToolTipText = toolbarSectionManipulator.Text;

        // 데칼
        toolbarDecalList.Text = LanguageManager.GetString("T01463", "데칼 목록");
        toolbarDecalList.ToolTipText = toolbarDecalList.Text;
        toolbarDecalText.Text = LanguageManager.GetString("T01464", "문자열 데칼");
        toolbarDecalText.ToolTipText = toolbarDecalText.Text;
        toolbarDecalImage.Text = LanguageManager.GetString("T01465", "이미지 데칼");
        toolbarDecalImage.ToolTipText = toolbarDecalImage.Text;
        toolbarDecalArrow.Text = LanguageManager.GetString("T02307", "화살표 데칼");
        toolbarDecalArrow.ToolTipText = toolbarDecalArrow.Text;
        toolbarDecalShowAll.Text = LanguageManager.GetString("T01466", "모두 보이기");
        toolbarDecalShowAll.ToolTipText = toolbarDecalShowAll.Text;
        toolbarDecalHideAll.Text = LanguageManager.GetString("T01467", "모두 숨기기");
        toolbarDecalHideAll.ToolTipText = toolbarDecalHideAll.Text;
        toolbarDecalDeleteSelected.Text = LanguageManager.GetString("T01468", "선택 삭제");
        toolbarDecalDeleteSelected.ToolTipText = toolbarDecalDeleteSelected.Text;
        toolbarDecalDeleteAll.Text = LanguageManager.GetString("T01469", "전체 삭제");
        toolbarDecalDeleteAll.ToolTipText = toolbarDecalDeleteAll.Text;
        // Refresh invalidates the strip and repaints it at once, so the new labels appear without
        // waiting for the next ordinary paint. It comes after every decal item is set, so the
        // strip is drawn once with the complete set.
        toolbarDecal.Refresh();

        // 선택상자
        toolbarSelectionBoxList.Text = LanguageManager.GetString("T01596", "선택상자 목록");
        toolbarSelectionBoxList.ToolTipText = toolbarSelectionBoxList.Text;
        toolbarSelectionBoxAdd.Text = LanguageManager.GetString("T01597", "선택상자 생성");
        toolbarSelectionBoxAdd.ToolTipText = toolbarSelectionBoxAdd.Text;
        toolbarSelectionBoxColor.Text = LanguageManager.GetString("T01590", "색상 변경");
        toolbarSelectionBoxColor.ToolTipText = toolbarSelectionBoxColor.Text;
        toolbarSelectionBoxNameVisible.Text = LanguageManager.GetString("T01600", "이름 표시");
        toolbarSelectionBoxNameVisible.ToolTipText = toolbarSelectionBoxNameVisible.Text;
        toolbarSelectionBoxManipulator.Text = LanguageManager.GetString("T01601", "조작자 표시");
        toolbarSelectionBoxManipulator.ToolTipText = toolbarSelectionBoxManipulator.Text;
        toolbarSelectionBoxFocusMode.Text = LanguageManager.GetString("T01602", "집중 모드");
        toolbarSelectionBoxFocusMode.ToolTipText = toolbarSelectionBoxFocusMode.Text;
        // Keys T01466 through T01469 are the same ones the decal items use, so the decal and
        // selection box strips always show identical show, hide and delete labels. T01469 is also
        // used later by the effect toolbar's delete-all item.
        toolbarSelectionBoxShowAll.Text = LanguageManager.GetString("T01466", "모두 보이기");
        toolbarSelectionBoxShowAll.ToolTipText = toolbarSelectionBoxShowAll.Text;
        toolbarSelectionBoxHideAll.Text = LanguageManager.GetString("T01467", "모두 숨기기");
        toolbarSelectionBoxHideAll.ToolTipText = toolbarSelectionBoxHideAll.Text;
        toolbarSelectionBoxDeleteSelected.Text = LanguageManager.GetString("T01468", "선택 삭제");
        toolbarSelectionBoxDeleteSelected.ToolTipText = toolbarSelectionBoxDeleteSelected.Text;
        toolbarSelectionBoxDeleteAll.Text = LanguageManager.GetString("T01469", "전체 삭제");
        toolbarSelectionBoxDeleteAll.ToolTipText = toolbarSelectionBoxDeleteAll.Text;
        // As with the decal strip, this repaint follows the last selection box assignment, so the
        // strip is redrawn once with all its new labels.
        toolbarSelectionBox.Refresh();

        // 다면체 공간
        toolbarZoneList.Text = LanguageManager.GetString("CON0470", "다면체 공간 목록");
        toolbarZoneList.ToolTipText = toolbarZoneList.Text;
        toolbarZoneSeed.Text = LanguageManager.GetString("CON0454", "시드 지정");
        toolbarZoneSeed.ToolTipText = toolbarZoneSeed.Text;
        toolbarZonePickFaces.Text = LanguageManager.GetString("CON0455", "면 선택");
        toolbarZonePickFaces.ToolTipText = toolbarZonePickFaces.Text;
        toolbarZoneCreate.Text = LanguageManager.GetString("CON0456", "공간 생성");
        toolbarZoneCreate.ToolTipText = toolbarZoneCreate.Text;
        toolbarZoneFlip.Text = LanguageManager.GetString("CON0457", "방향 반전");
        toolbarZoneFlip.ToolTipText = toolbarZoneFlip.Text;
        toolbarZoneDeletePlane.Text = LanguageManager.GetString("CON0458", "평면 삭제");
        toolbarZoneDeletePlane.ToolTipText = toolbarZoneDeletePlane.Text;
        toolbarZoneUnion.Text = LanguageManager.GetString("CON0459", "합집합");
        toolbarZoneUnion.ToolTipText = toolbarZoneUnion.Text;
        toolbarZoneSubtract.Text = LanguageManager.GetString("CON0460", "차집합 (A-B)");
        toolbarZoneSubtract.ToolTipText = toolbarZoneSubtract.Text;
        toolbarZoneIntersect.Text = LanguageManager.GetString("CON0461", "교집합");
        toolbarZoneIntersect.ToolTipText = toolbarZoneIntersect.Text;
        toolbarZoneDeleteZone.Text = LanguageManager.GetString("CON0462", "공간 삭제");
        toolbarZoneDeleteZone.ToolTipText = toolbarZoneDeleteZone.Text;
        toolbarZoneDeleteSelected.Text = LanguageManager.GetString("CON0471", "선택 공간 삭제");
        toolbarZoneDeleteSelected.ToolTipText = toolbarZoneDeleteSelected.Text;
        toolbarZoneDeleteHidden.Text = LanguageManager.GetString("CON0472", "숨긴 공간 삭제");
        toolbarZoneDeleteHidden.ToolTipText = toolbarZoneDeleteHidden.Text;
        toolbarZoneDeleteAll.Text = LanguageManager.GetString("CON0473", "전체 삭제");
        toolbarZoneDeleteAll.ToolTipText = toolbarZoneDeleteAll.Text;
        toolbarZoneShowFaces.Text = LanguageManager.GetString("CON0463", "경계면 표시");
        toolbarZoneShowFaces.ToolTipText = toolbarZoneShowFaces.Text;
        toolbarZoneFaceDrag.Text = LanguageManager.GetString("CON0464", "면 이동");
        toolbarZoneFaceDrag.ToolTipText = toolbarZoneFaceDrag.Text;
        toolbarZoneExport.Text = LanguageManager.GetString("CON0465", "내보내기");
        toolbarZoneExport.ToolTipText = toolbarZoneExport.Text;
        toolbarZoneImport.Text = LanguageManager.GetString("CON0466", "가져오기");
        toolbarZoneImport.ToolTipText = toolbarZoneImport.Text;
        toolbarZoneAnalyze.Text = LanguageManager.GetString("CON0467", "인접성 분석");
        toolbarZoneAnalyze.ToolTipText = toolbarZoneAnalyze.Text;
        toolbarZoneUndo.Text = LanguageManager.GetString("CON0468", "되돌리기");
        // Undo and redo are the only zone items whose tooltips use keys of their own. All the
        // other zone items copy their Text.
        toolbarZoneUndo.ToolTipText = LanguageManager.GetString("T01869", "다면체 공간 되돌리기");
        toolbarZoneRedo.Text = LanguageManager.GetString("CON0469", "다시 실행");
        toolbarZoneRedo.ToolTipText = LanguageManager.GetString("T01870", "다면체 공간 다시 실행");
        // The zone strip is repainted only after all its items are set, as with the strips above.
        toolbarZone.Refresh();

        // 특수 효과
        toolbarEffectMarker.Text = LanguageManager.GetString("CON0475", "마커");
        toolbarEffectMarker.ToolTipText = toolbarEffectMarker.Text;
        toolbarEffectTextLabel.Text = LanguageManager.GetString("CON0476", "텍스트 라벨");
        toolbarEffectTextLabel.ToolTipText = toolbarEffectTextLabel.Text;
        toolbarEffectAtmosphere.Text = LanguageManager.GetString("CON0477", "대기 효과");
        toolbarEffectAtmosphere.ToolTipText = toolbarEffectAtmosphere.Text;
        toolbarEffectGasCloud.Text = LanguageManager.GetString("CON0478", "가스 구름");
        toolbarEffectGasCloud.ToolTipText = toolbarEffectGasCloud.Text;
        toolbarEffectVapor.Text = LanguageManager.GetString("CON0479", "증기");
        toolbarEffectVapor.ToolTipText = toolbarEffectVapor.Text;
        toolbarEffectParticle.Text = LanguageManager.GetString("CON0480", "파티클");
        toolbarEffectParticle.ToolTipText = toolbarEffectParticle.Text;
        toolbarEffectHighlight.Text = LanguageManager.GetString("CON0481", "강조");
        toolbarEffectHighlight.ToolTipText = toolbarEffectHighlight.Text;
        toolbarEffectPulseSphere.Text = LanguageManager.GetString("CON0482", "펄스 구");
        toolbarEffectPulseSphere.ToolTipText = toolbarEffectPulseSphere.Text;
        toolbarEffectPulseOutline.Text = LanguageManager.GetString("CON0483", "펄스 외곽선");
        toolbarEffectPulseOutline.ToolTipText = toolbarEffectPulseOutline.Text;
        toolbarEffectGroundRing.Text = LanguageManager.GetString("CON0484", "그라운드 링");
        toolbarEffectGroundRing.ToolTipText = toolbarEffectGroundRing.Text;
        toolbarEffectSpinner.Text = LanguageManager.GetString("CON0485", "스피너");
        toolbarEffectSpinner.ToolTipText = toolbarEffectSpinner.Text;
        toolbarEffectLine.Text = LanguageManager.GetString("T01610", "선");
        toolbarEffectLine.ToolTipText = toolbarEffectLine.Text;
        toolbarEffectDimensionLine.Text = LanguageManager.GetString("CON0486", "치수선");
        toolbarEffectDimensionLine.ToolTipText = toolbarEffectDimensionLine.Text;
        toolbarEffectPathLine.Text = LanguageManager.GetString("CON0487", "경로선");
        toolbarEffectPathLine.ToolTipText = toolbarEffectPathLine.Text;
        // The single-delete label uses T01838, while the delete-all label reuses T01469 from the
        // decal and selection box strips.
        toolbarEffectDelete.Text = LanguageManager.GetString("T01838", "삭제");
        toolbarEffectDelete.ToolTipText = toolbarEffectDelete.Text;
        toolbarEffectDeleteAll.Text = LanguageManager.GetString("T01469", "전체 삭제");
        toolbarEffectDeleteAll.ToolTipText = toolbarEffectDeleteAll.Text;
        toolbarEffectList.Text = LanguageManager.GetString("CON0488", "특수 효과 목록");
        toolbarEffectList.ToolTipText = toolbarEffectList.Text;
        // The effect strip gets the same final repaint as the other feature strips.
        toolbarEffect.Refresh();

        // 옵저버
        toolbarObserverList.Text = LanguageManager.GetString("T02187", "옵저버 목록");
        toolbarObserverList.ToolTipText = toolbarObserverList.Text;
        // CON0465 and CON0466 are the same keys used for the zone export and import items, so the
        // observer save and load buttons always match those labels.
        toolbarObserverSave.Text = LanguageManager.GetString("CON0465", "내보내기");
        toolbarObserverSave.ToolTipText = toolbarObserverSave.Text;
        toolbarObserverLoad.Text = LanguageManager.GetString("CON0466", "가져오기");
        toolbarObserverLoad.ToolTipText = toolbarObserverLoad.Text;
        toolbarObserverPlace.Text = LanguageManager.GetString("T02188", "옵저버 배치");
        toolbarObserverPlace.ToolTipText = toolbarObserverPlace.Text;
        toolbarObserverCameraDirection.Text = LanguageManager.GetString("T02189", "카메라 방향 사용");
        toolbarObserverCameraDirection.ToolTipText = toolbarObserverCameraDirection.Text;
        toolbarObserverCone.Text = LanguageManager.GetString("T02190", "원뿔 시야");
        toolbarObserverCone.ToolTipText = toolbarObserverCone.Text;
        toolbarObserverAnalyze.Text = LanguageManager.GetString("T02191", "시야 분석");
        toolbarObserverAnalyze.ToolTipText = toolbarObserverAnalyze.Text;
        toolbarObserverCancelAnalyze.Text = LanguageManager.GetString("T02192", "분석 취소");
        toolbarObserverCancelAnalyze.ToolTipText = toolbarObserverCancelAnalyze.Text;
        toolbarObserverShow.Text = LanguageManager.GetString("T02196", "결과 표시");
        toolbarObserverShow.ToolTipText = toolbarObserverShow.Text;
        toolbarObserverViewFrom.Text = LanguageManager.GetString("T02197", "옵저버 시점");
        toolbarObserverViewFrom.ToolTipText = toolbarObserverViewFrom.Text;
        toolbarObserverShowRange.Text = LanguageManager.GetString("T02285", "판정 범위");
        toolbarObserverShowRange.ToolTipText = toolbarObserverShowRange.Text;
        // This is the last strip repainted. The home toolbar items set at the top of this method
        // get no Refresh call here.
        toolbarObserver.Refresh();
    }

    /// <summary>
    /// Relabels only the new-model and empty-model buttons. Label and tooltip come from separate
    /// consecutive keys, so a translation may word them differently even though the Korean strings
    /// match.
    /// </summary>
    internal void SetToolbarHomeSeparator1()
    {
        if (!LanguageManager.IsLoaded())
        {
            return;
        }

        toolbarHomeNew.Text = LanguageManager.GetString("CON0001", "새 모델");
        toolbarHomeNew.ToolTipText = LanguageManager.GetString("CON0002", "새 모델");
        toolbarHomeEmpty.Text = LanguageManager.GetString("CON0003", "빈 모델");
        toolbarHomeEmpty.ToolTipText = LanguageManager.GetString("CON0004", "빈 모델");
    }

    /// <summary>
    /// Relabels the open, add-model and save buttons together with their dropdown entries. This
    /// method sets no items that SetToolbarExtraText or the other separator methods also set.
    /// </summary>
    internal void SetToolbarHomeSeparator2()
    {
        if (!LanguageManager.IsLoaded())
        {
            return;
        }

        toolbarHomeOpen.Text = LanguageManager.GetString("CON0005", "모델 열기");
        toolbarHomeOpen.ToolTipText = LanguageManager.GetString("CON0006", "모델 열기");
        toolbarHomeFile.Text = LanguageManager.GetString("CON0007", "모델 추가");
        toolbarHomeFile.ToolTipText = LanguageManager.GetString("CON0008", "모델 추가");
        // The dropdown entries from here to the end of the method get Text only, so their tooltips
        // are not updated by this method.
        toolbarHomeAdd.Text = LanguageManager.GetString("CON0009", "파일 추가...");
        toolbarHomeAppend.Text = LanguageManager.GetString("CON0010", "파일 병합...");
        toolbarHomeOpenFrame.Text = LanguageManager.GetString("CON0011", "프레임 열기...");
        toolbarHomeSave.Text = LanguageManager.GetString("CON0016", "모델 저장");
        toolbarHomeSave.ToolTipText = LanguageManager.GetString("CON0017", "모델 저장");
        toolbarHomeSaveVIZ.Text = LanguageManager.GetString("CON0018", "저장...");
        toolbarHomeSaveAsVIZ.Text = LanguageManager.GetString("CON0019", "다른 이름으로 저장...");
        toolbarHomeExport.Text = LanguageManager.GetString("CON0020", "내보내기...");
        toolbarHomeExportStructure.Text = LanguageManager.GetString("CON0021", "구조 내보내기...");
    }

    /// <summary>
    /// Relabels only the model tree button, with the same early return when no language is loaded.
    /// </summary>
    internal void SetToolbarHomeSeparator3()
    {
        if (!LanguageManager.IsLoaded())
        {
            return;
        }

        // 모델 트리
        toolbarHomeModelTree.Text = LanguageManager.GetString("CON0028", "모델 트리");
        toolbarHomeModelTree.ToolTipText = LanguageManager.GetString("CON0029", "모델 트리");
    }

#endregion
}

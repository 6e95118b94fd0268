/*
 * Hosts the panel that builds 2D projections (outline, cross-section, orthographic and a four-view
 * set) through VIZCtrl.Projection and lists them in a checkable ListView for deleting, showing,
 * hiding and opening results. Each toolbar handler reads the option controls, picks target nodes
 * and a plane, shifts the plane by the offset, calls the projection API and then refreshes the
 * list. The list is rebuilt from VIZCtrl.Projection.Projections, while _groupNames adds a group
 * label for projections made in group mode. _updateGuard is shared by creation, list rebuilding
 * and check handling, so none of them triggers a nested rebuild. Construct first, call Initialize
 * once a model is attached, and call ReleaseEvent to detach.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalviTec.NET.Controls {
    using GalviTec.NET.Data;
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
   /// <summary>
   /// 2D 투영 도면(외곽선 / 단면 / 정사영) 생성 및 관리 컨트롤.
   /// VIZCtrl.Projection API 를 사용한다.
   /// </summary>
   [ToolboxItem(false)]
   public partial class ProjectionControl : UserControl {
      /// <summary>
      /// Every public entry point returns early when this is null, so the panel can exist without a
      /// viewer and simply does nothing.
      /// </summary>
      internal GalviTecControl VIZCtrl {get; private set;}
      /// <summary>
      /// While a scope from Begin() is open, IsActive makes the projection event handler and the
      /// ItemChecked handler return at once; this is how batch creation and list rebuilding avoid
      /// re-entrant refreshes.
      /// </summary>
      private readonly UpdateGuard _updateGuard = new UpdateGuard();
      /// <summary>
      /// Starts as black to match the designer's black btnColor background; only OnPickColor
      /// changes it, and every create path reads it as the line color.
      /// </summary>
      private Color _edgeColor = Color.Black;
      // 그룹 단위 투영으로 만든 투영의 노드 그룹 이름 (Projection → 그룹 이름)
      private readonly Dictionary<Projection, string> _groupNames = new Dictionary<Projection, string>();

      #region Constructor
      /// <summary>
      /// InitializeComponent must run before the handlers are attached, because the toolbar buttons
      /// and list exist only after it.
      /// </summary>
      public ProjectionControl(GalviTecControl ctrl) {
         InitializeComponent();
         this.VIZCtrl = ctrl;

         tsbOutline.Click += (s, e) => OnCreateOutline();
         tsbCross.Click += (s, e) => OnCreateProjection(false);
         tsbOrtho.Click += (s, e) => OnCreateProjection(true);
         tsbStandardViews.Click += (s, e) => OnCreateStandardViews();
         tsbDelete.Click += (s, e) => OnDeleteSelected();
         tsbDeleteAll.Click += (s, e) => OnDeleteAll();
         tsbShowAll.Click += (s, e) => OnSetAllVisible(true);
         tsbHideAll.Click += (s, e) => OnSetAllVisible(false);
         tsbView.Click += (s, e) => OnViewSelected();
         btnColor.Click += this.OnPickColor;
         lvProjections.ItemChecked += this.OnItemChecked;
         lvProjections.KeyDown += this.OnListKeyDown;

         // On this first call both combos have SelectedIndex -1, so the fallbacks choose target 0
         // (whole model) and direction 4 (current screen) as the starting options.
         SetLanguage();
      }
      #endregion

      #region Language
      /// <summary>
      /// Safe to call again after a language change: it relabels every control and rebuilds both
      /// combo lists while keeping the user's current choices.
      /// </summary>
      public void SetLanguage() {
         tsbOutline.Text = LanguageManager.GetString("T01271", "외곽선");  // 외곽선
         tsbCross.Text = LanguageManager.GetString("T01272", "단면");      // 단면
         tsbOrtho.Text = LanguageManager.GetString("T01273", "정사영");     // 정사영
         tsbStandardViews.Text = LanguageManager.GetString("T01274", "3면도");   // 3면도
         tsbDelete.Text = LanguageManager.GetString("T01275", "삭제");      // 삭제
         tsbDeleteAll.Text = LanguageManager.GetString("T01276", "모두 삭제");  // 모두 삭제
         tsbShowAll.Text = LanguageManager.GetString("T01277", "모두 보이기"); // 모두 보이기
         tsbHideAll.Text = LanguageManager.GetString("T01278", "모두 숨기기"); // 모두 숨기기
         tsbView.Text = LanguageManager.GetString("T01279", "조회");       // 조회

         // AutoToolTip is turned off so the button shows this shared hint instead of repeating its
         // own caption as the tooltip.
         string switchHint = LanguageManager.GetString("T01280", "투영 생성 시 뷰가 평행 모드로 전환됩니다.");
         tsbOutline.AutoToolTip = false; tsbOutline.ToolTipText = switchHint;
         tsbCross.AutoToolTip = false; tsbCross.ToolTipText = switchHint;
         tsbOrtho.AutoToolTip = false; tsbOrtho.ToolTipText = switchHint;
         tsbStandardViews.AutoToolTip = false; tsbStandardViews.ToolTipText = switchHint;

         grpOptions.Text = LanguageManager.GetString("T01297", "옵션");            // 옵션
         lblTarget.Text = LanguageManager.GetString("T01289", "대상");            // 대상
         lblDirection.Text = LanguageManager.GetString("T01290", "방향");          // 방향
         lblColor.Text = LanguageManager.GetString("T01291", "색상");             // 색상
         lblThickness.Text = LanguageManager.GetString("T01292", "두께");          // 두께
         lblOffset.Text = LanguageManager.GetString("T01293", "오프셋 (법선)");     // 오프셋 (법선)
         chkPlaneVisible.Text = LanguageManager.GetString("T01294", "평면 표시");   // 평면 표시
         chkLargestOnly.Text = LanguageManager.GetString("T01295", "큰 외곽선만 (외곽선)"); // 큰 외곽선만 (외곽선)
         chkHiddenLine.Text = LanguageManager.GetString("T01296", "은선 제거 (정사영)"); // 은선 제거 (정사영)

         colKind.Text = LanguageManager.GetString("T01298", "종류");   // 종류
         colHandle.Text = LanguageManager.GetString("T01299", "핸들");   // 핸들
         colElements.Text = LanguageManager.GetString("T01300", "요소 수"); // 요소 수
         colGroup.Text = LanguageManager.GetString("T01301", "그룹");   // 그룹

         // Saved before Items.Clear, because clearing the items resets the selection to -1.
         int selTarget = cmbTarget.SelectedIndex;
         cmbTarget.Items.Clear();
         cmbTarget.Items.AddRange(new object[] {
            LanguageManager.GetString("T01281", "전체 모델"),   // 전체 모델
            LanguageManager.GetString("T01282", "선택 모델"),   // 선택 모델
            LanguageManager.GetString("T01283", "그룹 단위"),   // 그룹 단위
         });
         // Restores the saved index only if it is still in range; for example, a saved 2 stays 2,
         // while -1 becomes 0 (whole model).
         cmbTarget.SelectedIndex = (selTarget >= 0 && selTarget < cmbTarget.Items.Count) ? selTarget : 0;
         int selDirection = cmbDirection.SelectedIndex;
         cmbDirection.Items.Clear();
         cmbDirection.Items.AddRange(new object[] {
            LanguageManager.GetString("T01284", "활성 단면"),   // 활성 단면
            LanguageManager.GetString("T01285", "X 축"),     // X 축
            LanguageManager.GetString("T01286", "Y 축"),     // Y 축
            LanguageManager.GetString("T01287", "Z 축"),     // Z 축
            LanguageManager.GetString("T01288", "현재 화면"),  // 현재 화면
         });
         // Unlike the target combo, an unset direction falls back to the last entry, index 4
         // (current screen), not to 0.
         cmbDirection.SelectedIndex = (selDirection >= 0 && selDirection < cmbDirection.Items.Count) ? selDirection : cmbDirection.Items.Count - 1;
      }
      #endregion

      #region Initialize / Release
      /// <summary> 모델 첨부 후 1회 호출. </summary>
      public void Initialize() {
         if (VIZCtrl == null) return;
         // ReleaseEvent removes exactly these two subscriptions, so the two methods must stay
         // paired.
         VIZCtrl.Projection.OnProjectionEvent += this.Projection_OnProjectionEvent;
         VIZCtrl.Model.OnIModelClosedEvent += this.OnModelClosed;
         // Fills the list with any projections that already exist on the model.
         UpdateProjectionList();
      }
      public void ReleaseEvent() {
         if (VIZCtrl == null) return;
         VIZCtrl.Projection.OnProjectionEvent -= this.Projection_OnProjectionEvent;
         VIZCtrl.Model.OnIModelClosedEvent -= this.OnModelClosed;
      }
      /// <summary>
      /// Clears only this panel's group labels and list rows; the projections held by
      /// VIZCtrl.Projection stay untouched.
      /// </summary>
      internal void IClear() { _groupNames.Clear(); ClearList(); }

      private void Projection_OnProjectionEvent(object sender, EventManager.ProjectionEventArgs e) {
         // 현재 컨트롤 조작(생성 계열)에 의한 추가/삭제는 해당 조작이 끝난 뒤 단일 갱신하므로, 이벤트 단계에서는 갱신하지 않는다.
         if (_updateGuard.IsActive) return;
         // 그 외(타 API에 의한 일괄 변화)만 목록을 갱신한다.
         UpdateProjectionList();
      }
      /// <summary>
      /// When the model closes, every cached Projection key is dropped so the dictionary holds no
      /// references to objects from the closed model.
      /// </summary>
      private void OnModelClosed(object sender, EventArgs e) { IClear(); }
      #endregion

      #region Create Outline
      private void OnCreateOutline() {
         if (VIZCtrl == null) return;
         if (!VIZCtrl.Model.IsOpen()) return;
         // Index 2 is the group mode, which runs one outline per node group and returns without
         // using the target node list.
         if (cmbTarget.SelectedIndex == 2) { // 그룹 단위
            RunBatchByNodeGroup(true, false);
            return;
         }
         List<Node> nodes = GetTargetNodes();
         if (nodes.Count == 0) {
            MessageBox.Show(LanguageManager.GetString("T01303", "투영할 모델을 선택해주세요."), LanguageManager.GetString("T01302", "안내"),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }
         Vector3D normal, position;
         // Returns false only when the direction is "current screen" and no camera direction is
         // available; in that case nothing is created and no message is shown.
         if (!ResolveOutlinePlane(nodes, out normal, out position)) return;
         position = ApplyOffset(position, normal);

         // The wait-form setting is saved and forced on just for this call, then restored in
         // finally even if the API throws.
         bool prev = VIZCtrl.EnableWaitForm;
         VIZCtrl.EnableWaitForm = true;
         VIZCtrl.InnerShowWaitForm(LanguageManager.GetString("T01310", "투영"), "");
         try {
            // Nothing here refreshes the list. Because the guard is not active, rows appear only
            // through Projection_OnProjectionEvent, if the API raises it.
            VIZCtrl.Projection.CreateOutline(
               nodes,
               normal, position,
               _edgeColor,
               (float)numThickness.Value,
               chkLargestOnly.Checked,
               chkPlaneVisible.Checked);
         } finally {
            VIZCtrl.InnerCloseWaitForm();
            VIZCtrl.EnableWaitForm = prev;
         }
      }
      #endregion

      #region Create Cross-Section / Ortho
      /// <summary>
      /// Shared by the cross-section and orthographic buttons; isOrthographic picks which API is
      /// called and whether the hidden-line option is passed.
      /// </summary>
      private void OnCreateProjection(bool isOrthographic) {
         if (VIZCtrl == null) return;
         if (!VIZCtrl.Model.IsOpen()) return;
         if (cmbTarget.SelectedIndex == 2) { // 그룹 단위
            RunBatchByNodeGroup(false, isOrthographic);
            return;
         }
         List<Node> nodes = GetTargetNodes();
         if (nodes.Count == 0) {
            MessageBox.Show(LanguageManager.GetString("T01303", "투영할 모델을 선택해주세요."), LanguageManager.GetString("T01302", "안내"),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }
         Vector3D normal, position;
         // Only direction 4 uses the camera. Every other index, including the X, Y and Z axis
         // entries, uses the active section plane, so the axis choices affect outlines alone.
         if (cmbDirection.SelectedIndex == 4) {
            if (!TryGetScreenPlane(nodes, out normal, out position)) return; // from current screen
         } else {
            // 활성 단면이 없으면 안내 후 즉시 종료한다.
            if (!GetActiveSectionPlane(out normal, out position)) {
               MessageBox.Show(LanguageManager.GetString("T01304", "활성화된 단면이 없습니다. 먼저 단면을 활성화한 후 다시 시도하세요."),
                  LanguageManager.GetString("T01302", "안내"), MessageBoxButtons.OK, MessageBoxIcon.Information);
               return;
            }
         }
         // The offset moves the plane along its own normal, so the same value has a different
         // world direction for each plane.
         position = ApplyOffset(position, normal);

         bool prev = VIZCtrl.EnableWaitForm;
         VIZCtrl.EnableWaitForm = true;
         VIZCtrl.InnerShowWaitForm(LanguageManager.GetString("T01310", "투영"), "");
         try {
            if (isOrthographic) {
               VIZCtrl.Projection.CreateOrthographic(
                  nodes,
                  normal, position,
                  _edgeColor,
                  (float)numThickness.Value,
                  chkHiddenLine.Checked,
                  chkPlaneVisible.Checked);
            } else {
               VIZCtrl.Projection.CreateCrossSection(
                  nodes,
                  normal, position,
                  _edgeColor,
                  (float)numThickness.Value,
                  chkPlaneVisible.Checked);
            }
         } finally {
            VIZCtrl.InnerCloseWaitForm();
            VIZCtrl.EnableWaitForm = prev;
         }
      }
      #endregion

      #region Create by node group
      /// <summary>
      /// One projection is created per non-empty node group. Outlines use each group's own plane,
      /// while cross-sections and orthographic views share the active section plane.
      /// </summary>
      private void RunBatchByNodeGroup(bool isOutline, bool isOrthographic) {
         List<GroupItem> groups = VIZCtrl.Object3D.Group.Groups;
         if (groups == null || groups.Count == 0) {
            MessageBox.Show(LanguageManager.GetString("T01305", "노드 그룹이 없습니다. 먼저 노드 그룹을 만든 후 다시 시도하세요."), LanguageManager.GetString("T01302", "안내"),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }
         // 단면/정사영 투영에 쓸 공통 평면. 외곽선의 평면은 아래 루프에서 그룹별로 계산한다.
         Vector3D sectNormal = null, sectPosition = null;
         if (!isOutline) {
            // 정사영/단면는 활성 단면이 필수다. 없으면 투영을 만들지 않고 안내 후 종료한다.
            if (!GetActiveSectionPlane(out sectNormal, out sectPosition)) {
               MessageBox.Show(LanguageManager.GetString("T01304", "활성화된 단면이 없습니다. 먼저 단면을 활성화한 후 다시 시도하세요."), LanguageManager.GetString("T01302", "안내"),
                  MessageBoxButtons.OK, MessageBoxIcon.Information);
               return;
            }
         }
         // The options are read once before the loop, so every group uses the same settings even
         // if the controls change while the progress form is showing.
         Color edgeColor = _edgeColor;
         float thickness = (float)numThickness.Value;
         bool planeVisible = chkPlaneVisible.Checked;
         bool largestOnly = chkLargestOnly.Checked;
         bool hiddenLine = chkHiddenLine.Checked;

         bool prevProgress = VIZCtrl.EnableProgressForm;
         VIZCtrl.EnableProgressForm = true;
         VIZCtrl.InnerShowProgressForm(LanguageManager.GetString("T01310", "투영"), LanguageManager.GetString("T01311", "그룹 단위 투영 생성 중…"));
         // The guard stays active for the whole loop, so projection events do not rebuild the list
         // for each group; the single rebuild happens in finally.
         using (_updateGuard.Begin()) {
            try {
               int total = groups.Count;
               for (int i = 0; i < total; i++) {
                  GroupItem g = groups[i];
                  List<Node> nodes = g.Nodes;
                  if (nodes == null || nodes.Count == 0) continue;
                  // Progress shows how much was finished before this group; for example, with 4
                  // groups, i = 1 gives 25, and the last group starts at 75, not 100.
                  int val = (int)((double)i / total * 100.0);
                  VIZCtrl.InnerUpdateProgressFormValue(val, string.Format(LanguageManager.GetString("T01312", "{0}/{1} 그룹 투영 중…"), i + 1, total));

                  // 외곽선은 방향 설정에 따라 그룹별 평면을, 단면/정사영은 활성 단면 평면을 사용한다.
                  Vector3D normal, position;
                  if (isOutline) { // outline
                     // A group whose outline plane cannot be resolved (screen direction with no
                     // camera) is skipped, and the loop moves on to the next group.
                     if (!ResolveOutlinePlane(nodes, out normal, out position)) continue;
                  }
                  else {
                     // The plane is copied from the section values on every pass, so ApplyOffset
                     // always starts from the original section position and the offset does not
                     // build up across groups.
                     normal = sectNormal;
                     position = sectPosition;
                  }
                  position = ApplyOffset(position, normal);

                  ProjectionItem item;
                  if (isOutline) {
                     item = VIZCtrl.Projection.CreateOutline(nodes, normal, position, edgeColor, thickness, largestOnly, planeVisible);
                  } else if (isOrthographic) {
                     item = VIZCtrl.Projection.CreateOrthographic(nodes, normal, position, edgeColor, thickness, hiddenLine, planeVisible);
                  } else {
                     item = VIZCtrl.Projection.CreateCrossSection(nodes, normal, position, edgeColor, thickness, planeVisible);
                  }
                  // The group name is keyed by the underlying Projection object so
                  // UpdateProjectionList can show it in the group column; a null name is stored as
                  // an empty string.
                  if (item != null && item._Projection != null)
                     _groupNames[item._Projection] = g.Name ?? string.Empty;
               }
            } catch (Exception) {
            } finally {
               VIZCtrl.InnerCloseProgressForm();
               VIZCtrl.EnableProgressForm = prevProgress;
               UpdateProjectionList();
            }
         }
      }
      #endregion

      #region Create Standard Views (3-views +Isometric)

      /// <summary>
      /// Creates four orthographic views of the target nodes, with all planes passing through the
      /// nodes' bounding-box center. The direction combo is not used, and target index 2 falls
      /// through to all nodes inside GetTargetNodes.
      /// </summary>
      private void OnCreateStandardViews() {
         if (VIZCtrl == null) return;
         if (!VIZCtrl.Model.IsOpen()) return;

         List<Node> nodes = GetTargetNodes();
         if (nodes.Count == 0) {
            MessageBox.Show(LanguageManager.GetString("T01303", "투영할 모델을 선택해주세요."), LanguageManager.GetString("T01302", "안내"),
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }

         // 위치는 노드 중심 (각 도면 평면이 중심을 통과)
         Vector3D center = NodesCenter(nodes);
         // The normals are -Y, +Z, +X and (1,1,1) normalized, about (0.577, 0.577, 0.577); the
         // first string in each pair only labels the progress text.
         Tuple<string, Vector3D>[] faces = {
            Tuple.Create(LanguageManager.GetString("T01315", "정면"), new Vector3D(0, -1, 0)), // 정면
            Tuple.Create(LanguageManager.GetString("T01316", "평면"), new Vector3D(0, 0, 1)), // 평면
            Tuple.Create(LanguageManager.GetString("T01317", "측면"), new Vector3D(1, 0, 0)), // 측면
            Tuple.Create(LanguageManager.GetString("T01318", "등각"), new Vector3D(1, 1, 1).GetNormalized()), // 등각
         };
         float thickness = (float)numThickness.Value;
         bool planeVisible = chkPlaneVisible.Checked;
         bool hiddenLine = chkHiddenLine.Checked;
         Color edgeColor = _edgeColor;

         var created = new List<ProjectionItem>();

         bool prevProgress = VIZCtrl.EnableProgressForm;
         VIZCtrl.EnableProgressForm = true;
         VIZCtrl.InnerShowProgressForm(LanguageManager.GetString("T01310", "투영"), LanguageManager.GetString("T01313", "표준 도면 생성 중…"));
         using (_updateGuard.Begin()) {
            try {
               for (int i = 0; i < faces.Length; i++) {
                  int val = (int)((double)i / faces.Length * 100.0);
                  VIZCtrl.InnerUpdateProgressFormValue(val, string.Format(LanguageManager.GetString("T01314", "{0}/{1} {2} 생성 중…"), i + 1, faces.Length, faces[i].Item1));
                  Vector3D normal = faces[i].Item2;
                  // Each plane is the shared center moved by the offset along that face's own
                  // normal, so a nonzero offset shifts the four planes in four different
                  // directions.
                  Vector3D position = ApplyOffset(center, normal);
                  ProjectionItem item = VIZCtrl.Projection.CreateOrthographic(
                     nodes,
                     normal, position,
                     edgeColor,
                     thickness,
                     hiddenLine,
                     planeVisible);
                  // Only non-null items are collected, and they are filtered again below for an
                  // actual result before the result dialog opens.
                  if (item != null) created.Add(item);
               }
            } catch (Exception) {
               // 부분 생성 실패 — 생성된 분만 표시
            } finally {
               VIZCtrl.InnerCloseProgressForm();
               VIZCtrl.EnableProgressForm = prevProgress;
               UpdateProjectionList();
            }
         }

         // This runs after the guarded block, so the list is already rebuilt when the result
         // dialog appears.
         List<ProjectionItem> valid = created.Where((p) => p.HasResult()).ToList();
         if (valid.Count > 0)
            CheckEdgeCount(valid);
      }
      #endregion

      #region Delete / View / ShowAll / HideAll
      /// <summary>
      /// Uses the list's selected rows, not the checked ones; all selected projections are passed
      /// to one Delete call, and then the list is rebuilt.
      /// </summary>
      private void OnDeleteSelected() {
         if (VIZCtrl == null) return;
         List<ProjectionItem> items = GetSelectedItems();
         if (items.Count == 0) return;
         // 다중 선택 배치 삭제
         VIZCtrl.Projection.Delete(items);
         UpdateProjectionList();
      }
      /// <summary>
      /// Removes every projection through the API. Group labels for the removed projections are
      /// pruned on the rebuild that follows.
      /// </summary>
      private void OnDeleteAll() {
         if (VIZCtrl == null) return;
         VIZCtrl.Projection.Clear();
         UpdateProjectionList();
      }
      /// <summary>
      /// Sets visibility through the API and then rebuilds the list so each checkbox matches the
      /// new IsVisible value.
      /// </summary>
      private void OnSetAllVisible(bool visible) {
         if (VIZCtrl == null) return;
         // 다중 항목 일관 표시/숨김
         VIZCtrl.Projection.ShowAll(visible);
         UpdateProjectionList();
      }
      /// <summary>
      /// Two separate messages tell apart "nothing selected" and "selected but no result"; the
      /// dialog is reached only with at least one projection that has a result.
      /// </summary>
      private void OnViewSelected() {
         if (VIZCtrl == null) return;
         List<ProjectionItem> items = GetSelectedItems();
         if (items.Count == 0) {
            MessageBox.Show(LanguageManager.GetString("T01306", "조회할 투영을 선택해주세요."), LanguageManager.GetString("T01302", "안내"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
         }
         List<ProjectionItem> valid = items.Where((p) => p.HasResult()).ToList();
         if (valid.Count == 0) {
            MessageBox.Show(LanguageManager.GetString("T01307", "조회 가능한 투영 결과가 없습니다."), LanguageManager.GetString("T01302", "안내"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
         }
         CheckEdgeCount(valid);
      }
      #endregion

      #region EdgeCount warning + result dialog

      /// <summary>
      /// 투영 결과 객체를 순회하여 요소 수와 전체 에지(선분 수)를 합산한 뒤,
      /// 에지가 임계치(300,000) 초과면 사전 경고를 띄워 도면 표시 진행 여부를 확인한다.
      /// 결과 창은 ProjectionResultDialog 를 Show()(모달 아님)로 띄운다.
      /// </summary>
      private void CheckEdgeCount(List<ProjectionItem> items) {
         if (items == null || items.Count == 0) return;
         int edgeCount = 0;
         int objCount = 0;
         foreach (ProjectionItem item in items) {
            // Items with no projection, no result or an empty result add nothing to either count.
            if (item == null || item._Projection == null) continue;
            if (!item._Projection.HasResult()) continue;
            ProjectionResult result = item._Projection.GetResult();
            if (result == null || result.IsEmpty) continue;
            IReadOnlyList<ProjectedElement> elements = result.Elements;
            foreach (ProjectedElement e in elements) {
               if (e == null || e.Edges == null) continue;
               edgeCount += e.Edges.Count;
               // objCount counts only elements whose edge list is not null, so the element number
               // in the warning can be lower than the result's element total.
               objCount++;
            }
         }
         // The test is strictly greater than the threshold; for example, exactly 300,000 edges
         // opens the dialog without a warning, and 300,001 asks first.
         const int HeavyEdgeThreshold = 300000;
         if (edgeCount > HeavyEdgeThreshold) {
            if (MessageBox.Show(
                  string.Format(LanguageManager.GetString("T01308", "[안내]\n\n선택하신 2D 투영 도면이 매우 복잡합니다.\n(요소 수: {0:#,##0}개 / 총 선분 수: {1:#,##0}개)\n\n화면 이동(Pan) 또는 확대/축소(Zoom) 시\n일시적인 끊김 현상이 발생할 수 있으며,\n매우 긴 로딩 시간이 소요될 수 있습니다.\n\n결과 화면을 확인하시겠습니까?"), objCount, edgeCount),
                  LanguageManager.GetString("T01309", "대용량 2D 도면 가시화 안내"),
                  MessageBoxButtons.YesNo, MessageBoxIcon.Warning
               ) == DialogResult.No)
               return;
         }
         // A new modeless dialog is made on every call, so repeated views can leave several result
         // windows open at once.
         Dialogs.ProjectionResultDialog dlg = new Dialogs.ProjectionResultDialog(items, VIZCtrl, false);
         dlg.Show();
      }
      #endregion

      #region ListView keyboard
      /// <summary>
      /// Ctrl+A selects every row inside BeginUpdate so the list repaints once. SuppressKeyPress
      /// stops the key from being processed any further by the control.
      /// </summary>
      private void OnListKeyDown(object sender, KeyEventArgs e) {
         if (e.Control && e.KeyCode == Keys.A) {
            lvProjections.BeginUpdate();
            try {
               foreach (ListViewItem li in lvProjections.Items) li.Selected = true;
            } finally { lvProjections.EndUpdate(); }
            e.Handled = true; e.SuppressKeyPress = true;
            return;
         }
         // Delete acts like the toolbar delete button and uses the current selection.
         if (e.KeyCode == Keys.Delete) {
            OnDeleteSelected();
            e.Handled = true; e.SuppressKeyPress = true;
         }
      }
      #endregion

      #region ListView checked
      private void OnItemChecked(object sender, ItemCheckedEventArgs e) {
         // Setting li.Checked during UpdateProjectionList also raises this event; the active guard
         // makes those calls return so they are not written back to the projections.
         if (_updateGuard.IsActive) return;
         ProjectionItem item = e.Item.Tag as ProjectionItem;
         if (item == null) return;
         // The guard is held while IsVisible is set, so any projection event raised by the change
         // does not rebuild the list while this check event is still running.
         using (_updateGuard.Begin()) item.IsVisible = e.Item.Checked;
      }
      #endregion

      #region List
      /// <summary>
      /// Rebuilds every row from VIZCtrl.Projection.Projections under the guard, and prunes group
      /// labels for projections that no longer exist.
      /// </summary>
      private void UpdateProjectionList() {
         if (VIZCtrl == null) return;
         // A closed model clears the panel instead of reading projections.
         if (!VIZCtrl.Model.IsOpen()) { IClear(); return; }
         using (_updateGuard.Begin()) {
            try {
               lvProjections.BeginUpdate();
               lvProjections.Items.Clear();
               List<ProjectionItem> items = VIZCtrl.Projection.Projections;
               // 사라진 투영의 그룹 이름 캐시는 정리한다.
               var current = new HashSet<Projection>();
               foreach (ProjectionItem item in items) {
                  if (item._Projection != null) current.Add(item._Projection);
               }
               // ToList copies the keys first, because entries cannot be removed from the
               // dictionary while its key view is being enumerated.
               foreach (Projection k in _groupNames.Keys.Where((k) => !current.Contains(k)).ToList())
                  _groupNames.Remove(k);

               // The handle column shows i + 1, the position in the full Projections list. Invalid
               // items are skipped but still counted, so numbers can have gaps, for example 1, 3,
               // 4.
               for (int i = 0; i < items.Count; i++) {
                  ProjectionItem item = items[i];
                  if (!item.IsValid) continue;  // 유효하지 않은 항목은 건너뜀
                  int elements = 0;
                  // The element count stays 0 when there is no result, when the result is empty,
                  // or when its element list is null.
                  if (item.HasResult()) {
                     ProjectionResult result = item._Projection.GetResult();
                     if (result != null && !result.IsEmpty) {
                        IReadOnlyList<ProjectedElement> elementList = result.Elements;
                        if (elementList != null) elements = elementList.Count;
                     }
                  }
                  string group;
                  if (item._Projection == null || !_groupNames.TryGetValue(item._Projection, out group))
                     group = string.Empty;
                  ListViewItem li = new ListViewItem(GetKindName(item.Kind));
                  li.SubItems.Add((i + 1).ToString());
                  li.SubItems.Add(elements.ToString());
                  li.SubItems.Add(group);
                  // The Tag holds the ProjectionItem, which GetSelectedItems and OnItemChecked
                  // read back; rows without a ProjectionItem tag are ignored there.
                  li.Tag = item;
                  li.Checked = item.IsVisible;
                  lvProjections.Items.Add(li);
               }
            } finally {
               lvProjections.EndUpdate();
            }
         }
      }
      private void ClearList() {
         // Guarded so that removing rows cannot start a nested rebuild from a projection event.
         using (_updateGuard.Begin()) lvProjections.Items.Clear();
      }
      #endregion

      #region Helpers
      /// <summary>
      /// Returns the items in selection order. Rows whose Tag is not a ProjectionItem are dropped,
      /// so the result can be empty even if rows are selected.
      /// </summary>
      private List<ProjectionItem> GetSelectedItems() {
         List<ProjectionItem> result = new List<ProjectionItem>();
         foreach (ListViewItem li in lvProjections.SelectedItems) {
            ProjectionItem p = li.Tag as ProjectionItem;
            if (p != null) result.Add(p);
         }
         return result;
      }
      /// <summary>
      /// Reuses the toolbar button strings so list labels match the buttons; any other kind shows
      /// "?".
      /// </summary>
      private static string GetKindName(ProjectionManager.ProjectionKind kind) {
         switch (kind) {
            case ProjectionManager.ProjectionKind.Outline: return LanguageManager.GetString("T01271", "외곽선");
            case ProjectionManager.ProjectionKind.CrossSection: return LanguageManager.GetString("T01272", "단면");
            case ProjectionManager.ProjectionKind.Orthographic: return LanguageManager.GetString("T01273", "정사영");
            default: return "?";
         }
      }
      private List<Node> GetTargetNodes() {
         // Only index 1 uses the top-level selection. Indexes 0 and 2, and -1 when nothing is
         // selected, all use every node.
         if (cmbTarget.SelectedIndex == 1) {
            return VIZCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
         } else {
            return VIZCtrl.Object3D.FromFilter(Object3dFilter.ALL);
         }
      }

      // ── 평면 해석 ──

      private bool ResolveOutlinePlane(List<Node> nodes, out Vector3D normal, out Vector3D position) {
         // Index 4 follows the camera, and 0 or -1 try the active section first. Every other case
         // uses a fixed axis through the nodes' bounding-box center, so it can fail only in the
         // camera case.
         switch (cmbDirection.SelectedIndex) {
            case 4: // 현재 화면
               return TryGetScreenPlane(nodes, out normal, out position);
            case -1:
            case 0: // 활성 단면 (없으면 Z 축)
               // With no active section the outline falls back to the Z axis instead of failing,
               // which differs from the cross-section and orthographic paths.
               if (GetActiveSectionPlane(out normal, out position)) return true;
               normal = new Vector3D(0, 0, 1);
               position = NodesCenter(nodes);
               return true;
            case 1: normal = new Vector3D(1, 0, 0); position = NodesCenter(nodes); return true; // X
            case 2: normal = new Vector3D(0, 1, 0); position = NodesCenter(nodes); return true; // Y
            default: normal = new Vector3D(0, 0, 1); position = NodesCenter(nodes); return true; // Z
         }
      }

      /// <summary> 마지막 활성 단면의 첫 평면. 없으면 false. </summary>
      private bool GetActiveSectionPlane(out Vector3D normal, out Vector3D position) {
         normal = null; position = null;
         // 활성 단면이 여러 개여도 마지막 단면 사용.
         SectionItem sec = VIZCtrl.Section.Sections.LastOrDefault((s) => s != null && s.IsEnabled);
         if (sec == null || sec.Planes == null || sec.Planes.Count == 0) return false;
         SectionPlane p = sec.Planes[0];
         normal = p.Normal; position = p.Position;
         return true;
      }

      private Vector3D NodesCenter(List<Node> nodes) {
         BoundBox3D bb = VIZCtrl.Object3D.GetBoundBox(nodes);
         // The plane position is the center of the combined bounding box of all given nodes, not
         // the center of any single node.
         return new Vector3D(bb.GetCenter());
      }

      private bool TryGetScreenPlane(List<Node> nodes, out Vector3D normal, out Vector3D position) {
         normal = null; position = null;
         CameraData camera = VIZCtrl.View.GetCameraData();
         // Failure leaves both outputs null, and callers treat false as a silent cancel.
         if (camera == null || camera.CameraDirection == null) return false;
         // The camera direction is normalized before use; ApplyOffset normalizes again, so an
         // unnormalized normal still gives the requested distance.
         normal = new Vector3D(camera.CameraDirection).GetNormalized();
         position = NodesCenter(nodes);
         return true;
      }

      // 오프셋: 위치(position)를 법선(normal) 방향으로 numOffset.Value 만큼 이동한 점을 반환한다.
      private Vector3D ApplyOffset(Vector3D position, Vector3D normal) {
         float offset = (float)numOffset.Value;
         // A zero offset or a null normal returns the position unchanged. The designer limits the
         // value to between -1,000,000 and 1,000,000.
         if (offset == 0f || normal == null) return position;
         Vector3D n = normal.GetNormalized();
         // Worked example: an offset of 2.5, a normal of (0, 0, 4) and a position of (10, 0, 0)
         // give n = (0, 0, 1) and a result of (10, 0, 2.5).
         return position + n * offset;
      }

      // 선 색상
      private void OnPickColor(object sender, EventArgs e) {
         // Cancelling the dialog keeps the old color. On OK, the button background is updated to
         // show the new line color, which is used only by projections created afterwards.
         using (ColorDialog dlg = new ColorDialog()) {
            dlg.Color = _edgeColor;
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            _edgeColor = dlg.Color;
            btnColor.BackColor = _edgeColor;
         }
      }
      #endregion
   }
}

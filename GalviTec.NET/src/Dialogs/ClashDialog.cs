/*
 * Builds, runs and reviews clash tests held by VIZCtrl.Clash. The left list mirrors Clash.Items.
 * The settings pane turns the current 3D selection into groups A and B and creates tests, and the
 * right pane lists result items filtered by result kind. Static tests run through RunStaticAsync,
 * which waits for the manager's finished event for that test ID. Moving tests are awaited through
 * PerformInterferenceCheck and reviewed one step at a time through cmbStep. _isRunning blocks
 * overlapping runs and silences the manager's finished handlers, while three guards stop
 * programmatic list and combo changes from re-entering their own handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    using Node = GalviTec.NET.Data.Node;
    /// <summary>
    /// Modeless window that keeps its state between uses, because a user close only hides it.
    /// </summary>
    internal class ClashDialog : Form
    {
        /// <summary>
        /// Host control that owns the Clash, Model and Object3D managers; every action returns
        /// early when it is null.
        /// </summary>
        internal GalviTecControl VIZCtrl { get; private set; }

        // 현재 수행 중인 검사(콜백에서의 UI 재조회/리엔트런시 방지 게이트)
        // 이동 검사는 스텝 밀어넣기 콜백이며 MoveStart→MoveIndex→MoveEnd 후 리포트를 마쳐야 유효하므로
        // _isRunning이 true인 동안 FinishedEvent/ReportFinishedEvent를 무시한다.
        private bool _isRunning;

        /// <summary>
        /// Nodes captured by the group A button; CreateTest refuses to build any test while this
        /// list is empty.
        /// </summary>
        private List<Node> _groupA = new List<Node>();
        /// <summary>
        /// Nodes captured by the group B button; a group-vs-group test needs at least one, and a
        /// moving test needs exactly one.
        /// </summary>
        private List<Node> _groupB = new List<Node>();

        // 현재 결과 세트 (필터 재조회용)
        private List<ClashTestResultItem> _currentResults = new List<ClashTestResultItem>();
        /// <summary>
        /// ID of the test whose results are in _currentResults, passed to ShowResultSymbol and
        /// FocusResult; -1 means none.
        /// </summary>
        private int _currentTestId = -1;

        // ItemCheck를 프로그램적으로 발생시키지 않도록 감싸는 가드
        private readonly UpdateGuard _itemCheckGuard = new UpdateGuard();
        /// <summary>
        /// Set while RebindResults rebuilds lvResults so the selection handler does not focus a
        /// result in 3D.
        /// </summary>
        private readonly UpdateGuard _resultSelectGuard = new UpdateGuard();
        /// <summary>
        /// Set while cmbStep is cleared or refilled so the step handler does not apply a path
        /// mid-rebuild.
        /// </summary>
        private readonly UpdateGuard _stepSelectGuard = new UpdateGuard();

        /// <summary>
        /// InitializeComponent must run first because every line after it touches designer
        /// controls.
        /// </summary>
        internal ClashDialog(GalviTecControl ctrl)
        {
            InitializeComponent();
            VIZCtrl = ctrl;

            // 콤보 아이템 구성 (내부값은 SDK 상수 그대로 유지)
            cmbKind.Items.Add(new KindItem(ClashTest.ClashTestKind.GROUP_VS_GROUP));
            cmbKind.Items.Add(new KindItem(ClashTest.ClashTestKind.SELECTED_MODEL));
            cmbKind.Items.Add(new KindItem(ClashTest.ClashTestKind.SELECTED_MODEL_VS_OTHER));
            cmbKind.Items.Add(new KindItem(ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP));
            // The first index is set before SelectedIndexChanged is hooked, so UpdateKindState is
            // called explicitly further down.
            cmbKind.SelectedIndex = 0;

            cmbKind.SelectedIndexChanged += (s, e) => UpdateKindState();

            tsbRun.Click += (s, e) => RunSelected();
            tsbRunAll.Click += (s, e) => RunChecked();
            tsbDelete.Click += (s, e) => DeleteSelected();
            tsbDeleteAll.Click += (s, e) => DeleteAll();

            // Vetoes checks on moving tests; see lvTests_ItemCheck.
            lvTests.ItemCheck += lvTests_ItemCheck;

            btnGroupA.Click += (s, e) => CaptureGroup(true);
            btnGroupB.Click += (s, e) => CaptureGroup(false);
            btnCreate.Click += (s, e) => CreateTest();
            btnAddStep.Click += (s, e) => AddPathStep();
            btnClearPath.Click += (s, e) => ClearPath();

            // A selection change in the test list drives both the path panel state and the result
            // pane.
            lvTests.SelectedIndexChanged += (s, e) => ShowSelectedTestResult();
            lvResults.SelectedIndexChanged += lvResults_SelectedIndexChanged;
            cmbStep.SelectedIndexChanged += cmbStep_SelectedIndexChanged;

            // Each filter box only re-filters the cached _currentResults; none of them asks the
            // manager for the results again.
            chkFilterClearance.CheckedChanged += (s, e) => RebindResults();
            chkFilterProximity.CheckedChanged += (s, e) => RebindResults();
            chkFilterContact.CheckedChanged += (s, e) => RebindResults();
            chkFilterPenetration.CheckedChanged += (s, e) => RebindResults();
            chkFilterIdentity.CheckedChanged += (s, e) => RebindResults();

            // A user close is cancelled and turned into Hide, so the instance, its groups and its
            // manager subscriptions survive. Any other close reason lets the form close normally.
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            };

            // These calls set the Group B controls, the path panel, the localized texts and the
            // initial test list in order. Initialize comes last because it subscribes to manager
            // events and reads Clash.Items.
            UpdateKindState();
            UpdatePathPanelState();
            SetDialogLanguage();
            Initialize();
        }

        /// <summary>
        /// Applies the current theme once the handle exists and the controls are laid out.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        /// <summary>
        /// Subscribes once to the manager's finished, move-report and model-closed events, then
        /// loads the test list. With no control nothing is subscribed and the dialog stays empty.
        /// </summary>
        private void Initialize()
        {
            if (VIZCtrl is null) return;
            VIZCtrl.Clash.OnClashTestFinishedEvent += Clash_OnClashTestFinishedEvent;
            VIZCtrl.Clash.OnClashMoveTestReportFinished += Clash_OnClashMoveTestReportFinished; // 이동검사 완료
            VIZCtrl.Model.OnIModelClosedEvent += Model_OnIModelClosedEvent;
            RefreshTests();
        }

        /// <summary>
        /// Resets every piece of dialog state, including groups, cached results, the current test
        /// ID, both lists and the step combo. It runs when the model closes or after every test is
        /// deleted. It does not touch the manager itself.
        /// </summary>
        private void Clear()
        {
            _groupA = new List<Node>();
            _groupB = new List<Node>();
            _currentResults = new List<ClashTestResultItem>();
            _currentTestId = -1;

            lvTests.Items.Clear();
            lvResults.Items.Clear();
            using (_stepSelectGuard.Begin())
            {
                cmbStep.Items.Clear();
                cmbStep.Visible = false;
            }
            UpdateGroupLabels();
            UpdatePathPanelState();
            lblCount.Text = string.Format(LanguageManager.GetString("T01555", "간섭 수 : {0}"), 0);
        }

        /// <summary>
        /// Model-closed can arrive off the UI thread. The handler re-posts itself through
        /// BeginInvoke and does the work on the UI thread, and it skips a disposed form.
        /// </summary>
        private void Model_OnIModelClosedEvent(object sender, EventArgs e)
        {
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => Model_OnIModelClosedEvent(sender, e)));
                return;
            }
            Clear();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // 테스트 목록
        private void RefreshTests()
        {
            // Rebuilds lvTests from Clash.Items while keeping the selection and the checks by test
            // ID. For example, if test 4 was selected and tests 2 and 5 were checked, the same IDs
            // come back selected and checked after the rebuild.
            if (VIZCtrl is null) return;

            int selectedId = SelectedTestId();
            HashSet<int> checkedIds = CheckedTestIds();

            // The guard suppresses lvTests_ItemCheck while checks are restored in code.
            using (_itemCheckGuard.Begin())
            {
                lvTests.BeginUpdate();
                try
                {
                    lvTests.Items.Clear();
                    foreach (ClashTest test in VIZCtrl.Clash.Items)
                    {
                        ListViewItem li = new ListViewItem(GetTestName(test));
                        li.SubItems.Add(GetKindString(test.TestKind));
                        li.SubItems.Add(test.ResultItemsCount.ToString());
                        li.SubItems.Add(test.ElapsedTimeString);
                        li.Tag = test;

                        // Restoring selection raises SelectedIndexChanged, which refreshes the
                        // result pane for the re-selected test.
                        if (test.ID == selectedId)
                            li.Selected = true;

                        // Moving tests are never re-checked, keeping them out of the batch run
                        // even if a stale ID is in the set.
                        if (test.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP && checkedIds.Contains(test.ID))
                            li.Checked = true;

                        lvTests.Items.Add(li);
                    }
                }
                finally
                {
                    // EndUpdate sits in finally so painting resumes even if building an item
                    // throws.
                    lvTests.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Collects the IDs of checked rows whose Tag is a ClashTest; rows with any other Tag are
        /// ignored.
        /// </summary>
        private HashSet<int> CheckedTestIds()
        {
            HashSet<int> result = new HashSet<int>();
            foreach (ListViewItem li in lvTests.CheckedItems)
            {
                if (li.Tag is ClashTest t)
                    result.Add(t.ID);
            }
            return result;
        }

        // 체크 동기화
        private void lvTests_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Programmatic checks during RefreshTests are not vetoed here; RefreshTests filters
            // moving tests itself.
            if (_itemCheckGuard.IsActive) return;

            // Unchecking is always allowed; only a new check can be vetoed.
            if (e.NewValue != CheckState.Checked) return;
            ClashTest test = lvTests.Items[e.Index].Tag as ClashTest;
            if (test != null && test.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
            {
                // 이동검사는 다중 체크 대상이 아님
                e.NewValue = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected. RefreshTests then matches no test, because the
        /// selection test only succeeds for a real test ID.
        /// </summary>
        private int SelectedTestId()
        {
            ClashTest test = SelectedTest();
            return test != null ? test.ID : -1;
        }

        /// <summary>
        /// lvTests has MultiSelect off, so the first selected item is the only one.
        /// </summary>
        private ClashTest SelectedTest()
        {
            if (lvTests.SelectedItems.Count == 0) return null;
            return lvTests.SelectedItems[0].Tag as ClashTest;
        }

        /// <summary>
        /// Falls back to "Test" plus the ID when the name is null or empty; a nameless test with ID
        /// 7 shows as "Test 7".
        /// </summary>
        private static string GetTestName(ClashTest test)
        {
            if (!string.IsNullOrEmpty(test.Name))
                return test.Name;
            return string.Format("Test {0}", test.ID);
        }

        // 그룹 지정
        private void CaptureGroup(bool isGroupA)
        {
            // Replaces the chosen group with the top-level selected nodes. A null result becomes
            // an empty list, so an empty selection clears the group without any message.
            if (VIZCtrl is null) return;

            List<Node> nodes = VIZCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP) ?? new List<Node>();
            if (isGroupA)
                _groupA = nodes;
            else
                _groupB = nodes;

            UpdateGroupLabels();

            if (nodes.Count > 0)
            {
                // After a non-empty capture the 3D selection is cleared, so the next capture for
                // the other group starts from a fresh selection.
                VIZCtrl.Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
                MessageBox.Show(string.Format(LanguageManager.GetString("T01585", "선택한 노드가 그룹 {0}에 포함 되었습니다."), isGroupA ? "A" : "B"), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the node count of each group in its label, for example "그룹 A : 3".
        /// </summary>
        private void UpdateGroupLabels()
        {
            lblGroupA.Text = string.Format(LanguageManager.GetString("T01537", "그룹 A : {0}"), _groupA.Count);
            lblGroupB.Text = string.Format(LanguageManager.GetString("T01538", "그룹 B : {0}"), _groupB.Count);
        }

        /// <summary>
        /// Group B is used only by group-vs-group and moving tests, so its button and label are
        /// disabled for the two selection-based kinds.
        /// </summary>
        private void UpdateKindState()
        {
            ClashTest.ClashTestKind kind = SelectedKind();
            bool isGroup = (kind == ClashTest.ClashTestKind.GROUP_VS_GROUP || kind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP);

            btnGroupB.Enabled = isGroup;
            lblGroupB.Enabled = isGroup;
        }

        /// <summary>
        /// Falls back to GROUP_VS_GROUP if the combo has no KindItem selected.
        /// </summary>
        private ClashTest.ClashTestKind SelectedKind()
        {
            KindItem item = cmbKind.SelectedItem as KindItem;
            return item != null ? item.Kind : ClashTest.ClashTestKind.GROUP_VS_GROUP;
        }

        // 검사 생성
        private void CreateTest()
        {
            // Creates one test from the current kind, groups and tolerances, then reloads the test
            // list. It does nothing while no model is open.
            if (VIZCtrl is null)
                return;
            if (VIZCtrl.Model.IsOpen() == false)
            {
                return;
            }

            ClashTest.ClashTestKind kind = SelectedKind();

            if (_groupA.Count == 0)
            {
                MessageBox.Show(LanguageManager.GetString("T01568", "그룹 A를 지정하세요. (3D에서 노드를 선택한 뒤 [그룹 A ← 현재 선택])"), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An unchecked clearance or proximity box sends 0 to the manager; penetration is
            // always sent from its box.
            float clearance = chkClearance.Checked ? (float)numClearance.Value : 0;
            float proximity = chkProximity.Checked ? (float)numProximity.Value : 0;
            float penetration = (float)numPenetration.Value;
            bool isAssemblyNode = chkAssembly.Checked;
            // When both are on, clearance must exceed proximity. The designer defaults of 3 and 2
            // pass, while 2 and 2 or 1 and 2 are rejected.
            if(chkClearance.Checked && chkProximity.Checked && clearance <= proximity)
            {
                MessageBox.Show(LanguageManager.GetString("T01571", "여유 허용범위는 근접 허용범위보다 커야 합니다."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClashTest t = null;
            if (kind == ClashTest.ClashTestKind.GROUP_VS_GROUP)
            {
                if (_groupB.Count == 0)
                {
                    MessageBox.Show(LanguageManager.GetString("T01569", "그룹 B를 지정하세요."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                t = VIZCtrl.Clash.CreateGroupTest(_groupA, _groupB, isAssemblyNode, clearance, proximity, penetration);
            }
            else if (kind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
            {
                // Exactly one node is required as the moving part; both zero and two nodes are
                // rejected.
                if (_groupB.Count != 1)
                {
                    MessageBox.Show(LanguageManager.GetString("T01570", "이동그룹(그룹 B)은 노드 1개만 지정하세요."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The moving test is created with false in the position where the other create
                // calls pass the assembly checkbox.
                t = VIZCtrl.Clash.CreateMovingTest(_groupA, _groupB, false, clearance, proximity, penetration);
            }
            else
            {
                // SELECTED_MODEL and SELECTED_MODEL_VS_OTHER pass the kind through and use only
                // group A.
                t = VIZCtrl.Clash.CreateSelectionTest(kind, _groupA, isAssemblyNode, clearance, proximity, penetration);
            }

            // A null test from the manager means creation failed; the list is then left unchanged.
            if (t is null)
            {
                MessageBox.Show(LanguageManager.GetString("T01572", "간섭검사 생성에 실패했습니다."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The new test shows up only through this reload of Clash.Items.
            RefreshTests();
        }

        // 이동 경로
        private void UpdatePathPanelState()
        {
            // Path editing controls are enabled only when the selected test is a moving test, and
            // the step counter follows that test.
            ClashTest test = SelectedTest();
            bool isMoving = (test != null && test.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP);

            lblPathHeader.Enabled = isMoving;
            pnlPathDist.Enabled = isMoving;
            pnlPathAngle.Enabled = isMoving;
            pnlPathButtons.Enabled = isMoving;

            UpdateStepCountLabel(test);
        }

        /// <summary>
        /// Shows the number of path steps in MoveTest, or 0 when no test is selected or it has no
        /// MoveTest.
        /// </summary>
        private void UpdateStepCountLabel(ClashTest test)
        {
            int count = 0;
            if (test != null && test.MoveTest != null)
                count = test.MoveTest.Count;
            lblStepCount.Text = string.Format(LanguageManager.GetString("T01549", "스텝 : {0}"), count);
        }

        /// <summary>
        /// Appends one path step to the selected moving test from the translation boxes dx, dy, dz
        /// and the rotation boxes rx, ry, rz. For example, 100, 0, 0 with 0, 0, 90 adds one step
        /// with that offset and rotation. Ignored during a run so MoveTest does not change
        /// mid-check.
        /// </summary>
        private void AddPathStep()
        {
            if (VIZCtrl is null)
                return;
            if (_isRunning)
                return;

            ClashTest test = SelectedTest();
            if (test == null || test.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                return;

            Vector3D dist = new Vector3D((float)numPathDx.Value, (float)numPathDy.Value, (float)numPathDz.Value);
            // On failure the step count label is left as it was.
            if (!VIZCtrl.Clash.AddTestPath(test, dist, (float)numPathRx.Value, (float)numPathRy.Value, (float)numPathRz.Value))
            {
                MessageBox.Show(LanguageManager.GetString("T01576", "경로 스텝 추가에 실패했습니다."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            UpdateStepCountLabel(test);
        }

        /// <summary>
        /// Removes all path steps from the selected moving test, drops its shown result symbols and
        /// empties the result pane and step combo. Ignored while a run is in progress.
        /// </summary>
        private void ClearPath()
        {
            if (VIZCtrl is null)
                return;
            if (_isRunning)
                return;

            ClashTest test = SelectedTest();
            if (test == null || test.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                return;

            // 적용돼 있던 이동객체/그룹의 변환을 초기화
            VIZCtrl.Clash.RestoreTestPathPosition(test);
            // This runs only after the test's transforms have been reset by the call above.
            VIZCtrl.Clash.ClearTestPath(test);
            VIZCtrl.Clash.ClearResultSymbol();
            HideStepCombo();
            _currentResults = new List<ClashTestResultItem>();
            RebindResults();
            UpdateStepCountLabel(test);
        }

        // 수행
        private async void RunSelected()
        {
            if (VIZCtrl is null) return;

            ClashTest test = SelectedTest();
            if (test is null) return;

            if (_isRunning)
            {
                MessageBox.Show(LanguageManager.GetString("T01593", "간섭검사 진행 중에는 실행할 수 없습니다."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (test.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
            {
                // A moving test with no path steps has nothing to simulate, so the user is told to
                // add steps first.
                if (test.MoveTest == null || test.MoveTest.Count == 0)
                {
                    MessageBox.Show(LanguageManager.GetString("T01575", "이동 경로 스텝을 먼저 추가하세요."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _isRunning = true;
                // Elapsed time for moving tests is measured here and written into the test in
                // finally, so a failed run still records its duration.
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                try
                {
                    VIZCtrl.Clash.ClearResultSymbol();
                    // The result grouping follows the assembly checkbox at run time: ASSEMBLY when
                    // checked, PART otherwise.
                    await VIZCtrl.Clash.PerformInterferenceCheck(test.ID, chkAssembly.Checked ? ClashManager.ResultGroupingOptions.ASSEMBLY : ClashManager.ResultGroupingOptions.PART);
                }
                finally
                {
                    _isRunning = false;
                    sw.Stop();
                    test._ElapsedTime = sw.Elapsed;  // 수행시간
                }
            }
            else
            {
                _isRunning = true;
                try
                {
                    // RunStaticAsync waits for the manager's finished event for this test ID; the
                    // success flag it returns is not used here.
                    VIZCtrl.Clash.ClearResultSymbol(); // 정적 재수행 시 이전 작업건 일괄 숨김
                    await RunStaticAsync(test);
                }
                finally
                {
                    _isRunning = false;
                }
            }

            // The finished handlers returned early while _isRunning was true, so the list and
            // results are refreshed here instead.
            RefreshTests();
            // 수행 중 사용자가 다른 테스트를 선택했을 수 있으므로 현재 선택 기준으로 표시
            ClashTest selected = SelectedTest();
            if (selected != null && selected.ID == test.ID)
                ShowResults(selected);
        }

        /// <summary>
        /// Runs every checked static test one after another, awaiting each before starting the
        /// next. Moving tests are skipped even if checked.
        /// </summary>
        private async void RunChecked()
        {
            if (VIZCtrl is null) return;

            if (_isRunning)
            {
                MessageBox.Show(LanguageManager.GetString("T01593", "간섭검사 진행 중에는 실행할 수 없습니다."), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<ClashTest> targets = new List<ClashTest>();
            foreach (ListViewItem li in lvTests.CheckedItems)
            {
                ClashTest t = li.Tag as ClashTest;
                if (t != null && t.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                    targets.Add(t);
            }

            // With no runnable checked tests, including the case where only moving tests are
            // checked, the user gets a warning and nothing runs.
            if (targets.Count == 0)
            {
                MessageBox.Show(LanguageManager.GetString("T01595", "수행할 검사를 체크하세요. (이동검사는 개별 수행)"), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _isRunning = true;
            try
            {
                // Old result symbols are cleared once before the batch, not before each test.
                VIZCtrl.Clash.ClearResultSymbol();
                foreach (ClashTest test in targets)
                    await RunStaticAsync(test);
            }
            finally
            {
                _isRunning = false;
            }

            // The selected test's results are reloaded afterward whether or not it was part of the
            // batch.
            RefreshTests();
            // 일괄 수행은 화면 전환하지 않음 — 현재 선택 유지
            ShowSelectedTestResult();
        }

        // 정적 검사 수행 → 완료 이벤트까지 대기
        private System.Threading.Tasks.Task RunStaticAsync(ClashTest test)
        {
            // Turns the manager's event-based run into an awaitable task. The task completes with
            // true when a finished event with this test's ID arrives, or with false when Update
            // refuses to start.
            System.Threading.Tasks.TaskCompletionSource<bool> tcs =
                new System.Threading.Tasks.TaskCompletionSource<bool>();

            EventManager.ClashFinishedEventHandler handler = null;
            // Events for other test IDs are ignored. The handler removes itself on the first
            // match, so later runs of the same test do not resolve an old task.
            handler = (s, e) =>
            {
                if (e.ID != test.ID) return;
                VIZCtrl.Clash.OnClashTestFinishedEvent -= handler;
                tcs.TrySetResult(true);
            };
            // The handler is attached before Update, so a finished event raised during the Update
            // call itself is still caught.
            VIZCtrl.Clash.OnClashTestFinishedEvent += handler;

            // When Update returns false, no finished event is awaited; the handler is removed and
            // the task resolves at once.
            if (!VIZCtrl.Clash.Update(test))
            {
                VIZCtrl.Clash.OnClashTestFinishedEvent -= handler;
                tcs.TrySetResult(false);
            }

            return tcs.Task;
        }

        /// <summary>
        /// After confirmation, deletes the selected test, clears its symbols and resets the result
        /// pane before reloading the list. Refused during a run.
        /// </summary>
        private void DeleteSelected()
        {
            if (VIZCtrl is null) return;
            if (_isRunning) return;

            ClashTest test = SelectedTest();
            if (test is null) return;

            DialogResult result = MessageBox.Show(LanguageManager.GetString("T01573", "선택한 간섭검사를 삭제하시겠습니까?"), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) return;

            VIZCtrl.Clash.ClearResultSymbol();
            VIZCtrl.Clash.Delete(test);
            _currentTestId = -1;
            _currentResults = new List<ClashTestResultItem>();
            lvResults.Items.Clear();
            HideStepCombo();
            lblCount.Text = string.Format(LanguageManager.GetString("T01555", "간섭 수 : {0}"), 0);
            RefreshTests();
            // With the selection gone, this disables the path panel and resets the step count to
            // 0.
            UpdatePathPanelState();
        }

        /// <summary>
        /// Deletes every test in the manager and then resets the dialog through Clear. Does nothing
        /// when there are no tests or a run is in progress.
        /// </summary>
        private void DeleteAll()
        {
            if (VIZCtrl is null) return;
            if (_isRunning) return;

            if (VIZCtrl.Clash.Items.Count == 0) return;

            DialogResult result = MessageBox.Show(LanguageManager.GetString("T01574", "모든 간섭검사를 삭제하시겠습니까?"), LanguageManager.GetString("T0084", "간섭검사"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) return;

            VIZCtrl.Clash.ClearResultSymbol();
            VIZCtrl.Clash.Clear();
            Clear();
        }

        // 이벤트
        private void Clash_OnClashTestFinishedEvent(object sender, EventManager.ClashEventArgs e)
        {
            if (this.IsDisposed) return;
            if (_isRunning) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => Clash_OnClashTestFinishedEvent(sender, e)));
                return;
            }

            RefreshTests();

            ClashTest test = SelectedTest();
            if (test == null || test.ID != e.ID)
                return;

            // Moving tests are shown through the move-report handler and the step combo, not here.
            if (test.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                return;

            ShowResults(test);
        }

        // 이동검사 완료 — 수행 스레드에서 들어오므로 UI 스레드로 마샬링
        private void Clash_OnClashMoveTestReportFinished(object sender, EventManager.ClashEventArgs e)
        {
            if (this.IsDisposed) return;
            if (_isRunning) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => Clash_OnClashMoveTestReportFinished(sender, e)));
                return;
            }

            RefreshTests();

            ClashTest test = SelectedTest();
            if (test != null && test.ID == e.ID)
                ShowResults(test);
        }

        // 결과
        private void ShowSelectedTestResult()
        {
            UpdatePathPanelState();

            ClashTest test = SelectedTest();
            if (test is null)
            {
                _currentTestId = -1;
                _currentResults = new List<ClashTestResultItem>();
                lvResults.Items.Clear();
                HideStepCombo();
                lblCount.Text = string.Format(LanguageManager.GetString("T01555", "간섭 수 : {0}"), 0);
                return;
            }

            ShowResults(test);
        }

        /// <summary>
        /// Records the test as current, then routes by kind. Moving tests go to the step combo,
        /// where each step holds its own results. Static tests load their result items grouped by
        /// PART, regardless of the assembly checkbox, and a null result becomes an empty list.
        /// </summary>
        private void ShowResults(ClashTest test)
        {
            if (VIZCtrl is null || test is null) return;

            _currentTestId = test.ID;

            if (test.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
            {
                PopulateSteps(test);
                return;
            }

            HideStepCombo();
            _currentResults = VIZCtrl.Clash.GetResultItem(test, ClashManager.ResultGroupingOptions.PART) ?? new List<ClashTestResultItem>();
            RebindResults();
        }

        /// <summary>
        /// Clears and hides the step combo under its guard, so emptying it does not trigger the
        /// step handler.
        /// </summary>
        private void HideStepCombo()
        {
            using (_stepSelectGuard.Begin())
            {
                cmbStep.Items.Clear();
                cmbStep.Visible = false;
            }
        }

        /// <summary>
        /// Fills the step combo with one entry per non-null step in MoveTest and shows it only when
        /// at least one was added.
        /// </summary>
        private void PopulateSteps(ClashTest test)
        {
            using (_stepSelectGuard.Begin())
            {
                cmbStep.Items.Clear();
                if (test.MoveTest != null)
                {
                    foreach (ClashMoveTestItem step in test.MoveTest)
                    {
                        if (step != null)
                            cmbStep.Items.Add(new StepItem(step));
                    }
                }
                cmbStep.Visible = (cmbStep.Items.Count > 0);
            }

            if (cmbStep.Items.Count > 0)
            {
                // Set outside the guard on purpose: the items were just cleared, so index 0 is a
                // real change and the step handler applies the first step.
                cmbStep.SelectedIndex = 0; // 첫 스텝 선택 → 핸들러가 경로 적용 + 결과표시
            }
            else
            {
                // With no steps there is nothing to select, so the result pane is emptied
                // directly.
                _currentResults = new List<ClashTestResultItem>();
                RebindResults();
            }
        }

        /// <summary>
        /// Moves the model to the chosen step's position and shows that step's results both in the
        /// list and as 3D symbols for every non-null item.
        /// </summary>
        private void cmbStep_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_stepSelectGuard.IsActive) return; // 재구성 중 이벤트 무시
            if (_isRunning) return; // 수행 중 재생성된 이동검사의 MoveTest 변경을 차단
            if (VIZCtrl is null) return;

            StepItem item = cmbStep.SelectedItem as StepItem;
            ClashTest test = SelectedTest();
            if (item == null || test == null) return;

            // 경로를 해당 스텝 시점으로 맞추고 그 스텝 결과 표시
            VIZCtrl.Clash.ClearResultSymbol();
            // The path is applied by step ID, so the combo order and step IDs must stay in line
            // with MoveTest.
            VIZCtrl.Clash.ApplyTestPath(test, item.Step.ID);
            _currentResults = item.Step.MoveTestResult ?? new List<ClashTestResultItem>();
            RebindResults();
            foreach (ClashTestResultItem r in _currentResults)
            {
                if (r == null) continue;
                VIZCtrl.Clash.ShowResultSymbol(_currentTestId, r, true, true); // 전부다 보이는 것 처리
            }
        }

        // 필터 적용 + 그리드 재바인딩
        private void RebindResults()
        {
            // Rebuilds lvResults from _currentResults, keeping only kinds whose filter box is
            // checked, and shows the count of visible rows. For example, 10 results with 4
            // PROXIMITY items and the proximity box unchecked give 6 rows and a count of 6.
            using (_resultSelectGuard.Begin())
            {
                lvResults.BeginUpdate();
                try
                {
                    lvResults.Items.Clear();
                    int count = 0;
                    foreach (ClashTestResultItem r in _currentResults)
                    {
                        if (!IsStatusVisible(r.ResultKind)) continue;

                        ListViewItem li = new ListViewItem(r.NodeNameA);
                        li.SubItems.Add(r.NodeNameB);
                        li.SubItems.Add(GetStatusString(r.ResultKind));
                        // Up to three decimals with trailing zeros dropped: 1.23456 shows as 1.235
                        // and 2.0 as 2.
                        li.SubItems.Add(r.Distance.ToString("0.###"));
                        // The row's Tag is the result item itself, which the selection handler
                        // reads back to focus it.
                        li.Tag = r;
                        lvResults.Items.Add(li);
                        count++;
                    }
                    lblCount.Text = string.Format(LanguageManager.GetString("T01555", "간섭 수 : {0}"), count);
                }
                finally
                {
                    lvResults.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Focuses the clicked result in 3D under the current test ID. Selections made while the
        /// list is being rebuilt are ignored.
        /// </summary>
        private void lvResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_resultSelectGuard.IsActive) return;
            if (VIZCtrl is null) return;
            if (lvResults.SelectedItems.Count == 0) return;

            ClashTestResultItem item = lvResults.SelectedItems[0].Tag as ClashTestResultItem;
            if (item is null) return;

            VIZCtrl.Clash.FocusResult(_currentTestId, item, true, true);
        }

        /// <summary>
        /// Maps a result kind to its filter box; any kind not listed is always shown.
        /// </summary>
        private bool IsStatusVisible(ClashTestResultItem.ClashResultKind kind)
        {
            switch (kind)
            {
                case ClashTestResultItem.ClashResultKind.CLEARANCE:
                    return chkFilterClearance.Checked;
                case ClashTestResultItem.ClashResultKind.PROXIMITY:
                    return chkFilterProximity.Checked;
                case ClashTestResultItem.ClashResultKind.CONTACT:
                    return chkFilterContact.Checked;
                case ClashTestResultItem.ClashResultKind.PENETRATION:
                    return chkFilterPenetration.Checked;
                case ClashTestResultItem.ClashResultKind.IDENTITY:
                    return chkFilterIdentity.Checked;
            }
            return true;
        }

        // 언어
        internal void SetDialogLanguage()
        {
            this.Text = LanguageManager.GetString("T0084", "간섭검사");

            buttonClose.Text = LanguageManager.GetString("T0493", "닫기");
            tsbRun.Text = LanguageManager.GetString("T01584", "수행");
            tsbRunAll.Text = LanguageManager.GetString("T01594", "체크된 항목 수행");
            tsbDelete.Text = LanguageManager.GetString("T01533", "삭제");
            tsbDeleteAll.Text = LanguageManager.GetString("T01534", "전체 삭제");

            btnGroupA.Text = LanguageManager.GetString("T01535", "그룹 A ← 현재 선택");
            btnGroupB.Text = LanguageManager.GetString("T01536", "그룹 B ← 현재 선택");
            chkClearance.Text = LanguageManager.GetString("T01539", "여유 허용범위");
            chkProximity.Text = LanguageManager.GetString("T01540", "근접 허용범위");
            lblPenetration.Text = LanguageManager.GetString("T01541", "접촉 허용오차");
            chkAssembly.Text = LanguageManager.GetString("T01542", "어셈블리 단위 결과");

            btnCreate.Text = LanguageManager.GetString("T01543", "검사 생성");
            lblPathHeader.Text = LanguageManager.GetString("T01544", "이동 경로");
            lblPathDist.Text = LanguageManager.GetString("T01545", "거리");
            lblPathAngle.Text = LanguageManager.GetString("T01546", "회전");
            btnAddStep.Text = LanguageManager.GetString("T01547", "스텝 추가");
            btnClearPath.Text = LanguageManager.GetString("T01548", "경로 초기화");

            chkFilterClearance.Text = LanguageManager.GetString("T01550", "여유");
            chkFilterProximity.Text = LanguageManager.GetString("T01551", "근접");
            chkFilterContact.Text = LanguageManager.GetString("T01552", "접촉");
            chkFilterPenetration.Text = LanguageManager.GetString("T01553", "침투");
            chkFilterIdentity.Text = LanguageManager.GetString("T01554", "동일");

            chTestName.Text = LanguageManager.GetString("T01556", "이름");
            chTestKind.Text = LanguageManager.GetString("T01557", "유형");
            chTestCount.Text = LanguageManager.GetString("T01558", "결과");
            chTestTime.Text = LanguageManager.GetString("T01559", "시간");
            chNodeA.Text = LanguageManager.GetString("T01560", "부재 A");
            chNodeB.Text = LanguageManager.GetString("T01561", "부재 B");
            chStatus.Text = LanguageManager.GetString("T01562", "상태");
            chDistance.Text = LanguageManager.GetString("T01545", "거리");

            // 콤보 아이템 재생성(선택 유지)
            int idx = cmbKind.SelectedIndex;
            // Writing each item back into its own slot makes the combo re-read KindItem.ToString,
            // so the kind names pick up the new language. The saved index is restored afterwards.
            for (int i = 0; i < cmbKind.Items.Count; i++)
            {
                cmbKind.Items[i] = cmbKind.Items[i];
            }
            cmbKind.SelectedIndex = idx;

            UpdateGroupLabels();
            // The group and step labels hold counts inside their formatted text, so they are
            // rebuilt with the current values.
            UpdateStepCountLabel(SelectedTest());
        }

        /// <summary>
        /// Short localized name of a test kind, used for the list's type column and by KindItem;
        /// unknown kinds give an empty string.
        /// </summary>
        private static string GetKindString(ClashTest.ClashTestKind kind)
        {
            switch (kind)
            {
                case ClashTest.ClashTestKind.SELECTED_MODEL:
                    return LanguageManager.GetString("T01563", "모델");
                case ClashTest.ClashTestKind.SELECTED_MODEL_VS_OTHER:
                    return LanguageManager.GetString("T01564", "장비");
                case ClashTest.ClashTestKind.GROUP_VS_GROUP:
                    return LanguageManager.GetString("T01565", "그룹");
                case ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP:
                    return LanguageManager.GetString("T01566", "이동");
            }
            return string.Empty;
        }

        /// <summary>
        /// Localized name of a result kind for the status column; unknown kinds give an empty
        /// string.
        /// </summary>
        private static string GetStatusString(ClashTestResultItem.ClashResultKind kind)
        {
            switch (kind)
            {
                case ClashTestResultItem.ClashResultKind.CLEARANCE:
                    return LanguageManager.GetString("T01550", "여유");
                case ClashTestResultItem.ClashResultKind.PROXIMITY:
                    return LanguageManager.GetString("T01551", "근접");
                case ClashTestResultItem.ClashResultKind.CONTACT:
                    return LanguageManager.GetString("T01552", "접촉");
                case ClashTestResultItem.ClashResultKind.PENETRATION:
                    return LanguageManager.GetString("T01553", "침투");
                case ClashTestResultItem.ClashResultKind.IDENTITY:
                    return LanguageManager.GetString("T01554", "동일");
            }
            return string.Empty;
        }

        /// <summary>
        /// Disposes the designer's component container, then the form. The manager event
        /// subscriptions made in Initialize are not removed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region DESIGNER
        /// <summary>
        /// Designer-created controls; their captions are overwritten by SetDialogLanguage at
        /// construction.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbRun;
        private System.Windows.Forms.ToolStripButton tsbRunAll;
        private System.Windows.Forms.ToolStripSeparator tsSep1;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbDeleteAll;
        private System.Windows.Forms.SplitContainer splitMain;
        /// <summary>
        /// Test list with checkboxes and single full-row selection; each row's Tag holds its
        /// ClashTest.
        /// </summary>
        private System.Windows.Forms.ListView lvTests;
        private System.Windows.Forms.ColumnHeader chTestName;
        private System.Windows.Forms.ColumnHeader chTestKind;
        private System.Windows.Forms.ColumnHeader chTestCount;
        private System.Windows.Forms.ColumnHeader chTestTime;
        private System.Windows.Forms.SplitContainer splitDetail;
        private System.Windows.Forms.FlowLayoutPanel flowSettings;
        /// <summary>
        /// Drop-down-only list of KindItem entries, one per supported test kind.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbKind;
        private System.Windows.Forms.Button btnGroupA;
        private System.Windows.Forms.Label lblGroupA;
        private System.Windows.Forms.Button btnGroupB;
        private System.Windows.Forms.Label lblGroupB;
        private System.Windows.Forms.CheckBox chkClearance;
        /// <summary>
        /// Two decimals, range 0 to 100000, default 3; sent only when chkClearance is checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numClearance;
        private System.Windows.Forms.CheckBox chkProximity;
        /// <summary>
        /// Two decimals, range 0 to 100000, default 2; sent only when chkProximity is checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numProximity;
        private System.Windows.Forms.Label lblPenetration;
        /// <summary>
        /// Two decimals, range 0 to 100000, default 1; always sent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numPenetration;
        /// <summary>
        /// Checked by default. It picks ASSEMBLY or PART grouping for moving runs, and it is passed
        /// as the assembly flag when creating group and selection tests.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAssembly;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblPathHeader;
        private System.Windows.Forms.FlowLayoutPanel pnlPathDist;
        private System.Windows.Forms.Label lblPathDist;
        /// <summary>
        /// Path translation boxes hold one decimal from -1000000 to 1000000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numPathDx;
        private System.Windows.Forms.NumericUpDown numPathDy;
        private System.Windows.Forms.NumericUpDown numPathDz;
        private System.Windows.Forms.FlowLayoutPanel pnlPathAngle;
        private System.Windows.Forms.Label lblPathAngle;
        /// <summary>
        /// Path rotation boxes hold one decimal from -360 to 360.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numPathRx;
        private System.Windows.Forms.NumericUpDown numPathRy;
        private System.Windows.Forms.NumericUpDown numPathRz;
        private System.Windows.Forms.FlowLayoutPanel pnlPathButtons;
        private System.Windows.Forms.Button btnAddStep;
        private System.Windows.Forms.Button btnClearPath;
        private System.Windows.Forms.Label lblStepCount;
        /// <summary>
        /// Hidden until PopulateSteps adds at least one step; docked above the result list.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbStep;
        private System.Windows.Forms.Panel pnlResult;
        /// <summary>
        /// Result list with single full-row selection; each row's Tag holds its
        /// ClashTestResultItem.
        /// </summary>
        private System.Windows.Forms.ListView lvResults;
        private System.Windows.Forms.ColumnHeader chNodeA;
        private System.Windows.Forms.ColumnHeader chNodeB;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.ColumnHeader chDistance;
        private System.Windows.Forms.FlowLayoutPanel pnlFilter;
        /// <summary>
        /// All five filter boxes start checked, so every result kind is shown at first.
        /// </summary>
        private System.Windows.Forms.CheckBox chkFilterClearance;
        private System.Windows.Forms.CheckBox chkFilterProximity;
        private System.Windows.Forms.CheckBox chkFilterContact;
        private System.Windows.Forms.CheckBox chkFilterPenetration;
        private System.Windows.Forms.CheckBox chkFilterIdentity;
        private System.Windows.Forms.Label lblCount;

        /// <summary>
        /// Lays out a toolbar, a split with the test list on the left and settings plus results on
        /// the right, and a bottom panel with the close button. Only buttonClose is wired here;
        /// every other handler is attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClashDialog));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbRun = new System.Windows.Forms.ToolStripButton();
            this.tsbRunAll = new System.Windows.Forms.ToolStripButton();
            this.tsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lvTests = new System.Windows.Forms.ListView();
            this.chTestName = new System.Windows.Forms.ColumnHeader();
            this.chTestKind = new System.Windows.Forms.ColumnHeader();
            this.chTestCount = new System.Windows.Forms.ColumnHeader();
            this.chTestTime = new System.Windows.Forms.ColumnHeader();
            this.splitDetail = new System.Windows.Forms.SplitContainer();
            this.flowSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbKind = new System.Windows.Forms.ComboBox();
            this.btnGroupA = new System.Windows.Forms.Button();
            this.lblGroupA = new System.Windows.Forms.Label();
            this.btnGroupB = new System.Windows.Forms.Button();
            this.lblGroupB = new System.Windows.Forms.Label();
            this.chkClearance = new System.Windows.Forms.CheckBox();
            this.numClearance = new System.Windows.Forms.NumericUpDown();
            this.chkProximity = new System.Windows.Forms.CheckBox();
            this.numProximity = new System.Windows.Forms.NumericUpDown();
            this.lblPenetration = new System.Windows.Forms.Label();
            this.numPenetration = new System.Windows.Forms.NumericUpDown();
            this.chkAssembly = new System.Windows.Forms.CheckBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblPathHeader = new System.Windows.Forms.Label();
            this.pnlPathDist = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPathDist = new System.Windows.Forms.Label();
            this.numPathDx = new System.Windows.Forms.NumericUpDown();
            this.numPathDy = new System.Windows.Forms.NumericUpDown();
            this.numPathDz = new System.Windows.Forms.NumericUpDown();
            this.pnlPathAngle = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPathAngle = new System.Windows.Forms.Label();
            this.numPathRx = new System.Windows.Forms.NumericUpDown();
            this.numPathRy = new System.Windows.Forms.NumericUpDown();
            this.numPathRz = new System.Windows.Forms.NumericUpDown();
            this.pnlPathButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddStep = new System.Windows.Forms.Button();
            this.btnClearPath = new System.Windows.Forms.Button();
            this.lblStepCount = new System.Windows.Forms.Label();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.lvResults = new System.Windows.Forms.ListView();
            this.chNodeA = new System.Windows.Forms.ColumnHeader();
            this.chNodeB = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chDistance = new System.Windows.Forms.ColumnHeader();
            this.cmbStep = new System.Windows.Forms.ComboBox();
            this.pnlFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.chkFilterClearance = new System.Windows.Forms.CheckBox();
            this.chkFilterProximity = new System.Windows.Forms.CheckBox();
            this.chkFilterContact = new System.Windows.Forms.CheckBox();
            this.chkFilterPenetration = new System.Windows.Forms.CheckBox();
            this.chkFilterIdentity = new System.Windows.Forms.CheckBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDetail)).BeginInit();
            this.splitDetail.Panel1.SuspendLayout();
            this.splitDetail.Panel2.SuspendLayout();
            this.splitDetail.SuspendLayout();
            this.flowSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numClearance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProximity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPenetration)).BeginInit();
            this.pnlPathDist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPathDx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathDy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathDz)).BeginInit();
            this.pnlPathAngle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPathRx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathRy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathRz)).BeginInit();
            this.pnlPathButtons.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRun,
            this.tsbRunAll,
            this.tsSep1,
            this.tsbDelete,
            this.tsbDeleteAll});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(1150, 25);
            this.tsMain.TabIndex = 1;
            // 
            // tsbRun
            // 
            this.tsbRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRun.Name = "tsbRun";
            this.tsbRun.Size = new System.Drawing.Size(35, 22);
            this.tsbRun.Text = "수행";
            // 
            // tsbRunAll
            // 
            this.tsbRunAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRunAll.Name = "tsbRunAll";
            this.tsbRunAll.Size = new System.Drawing.Size(63, 22);
            this.tsbRunAll.Text = "전체 수행";
            // 
            // tsSep1
            // 
            this.tsSep1.Name = "tsSep1";
            this.tsSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(35, 22);
            this.tsbDelete.Text = "삭제";
            // 
            // tsbDeleteAll
            // 
            this.tsbDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDeleteAll.Name = "tsbDeleteAll";
            this.tsbDeleteAll.Size = new System.Drawing.Size(63, 22);
            this.tsbDeleteAll.Text = "전체 삭제";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 25);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.lvTests);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitDetail);
            this.splitMain.Size = new System.Drawing.Size(1150, 455);
            this.splitMain.SplitterDistance = 395;
            this.splitMain.TabIndex = 0;
            // 
            // lvTests
            // 
            this.lvTests.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTestName,
            this.chTestKind,
            this.chTestCount,
            this.chTestTime});
            this.lvTests.CheckBoxes = true;
            this.lvTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTests.FullRowSelect = true;
            this.lvTests.HideSelection = false;
            this.lvTests.Location = new System.Drawing.Point(0, 0);
            this.lvTests.MultiSelect = false;
            this.lvTests.Name = "lvTests";
            this.lvTests.Size = new System.Drawing.Size(395, 455);
            this.lvTests.TabIndex = 0;
            this.lvTests.UseCompatibleStateImageBehavior = false;
            this.lvTests.View = System.Windows.Forms.View.Details;
            // 
            // chTestName
            // 
            this.chTestName.Text = "이름";
            this.chTestName.Width = 106;
            // 
            // chTestKind
            // 
            this.chTestKind.Text = "유형";
            this.chTestKind.Width = 70;
            // 
            // chTestCount
            // 
            this.chTestCount.Text = "결과";
            this.chTestCount.Width = 79;
            // 
            // chTestTime
            // 
            this.chTestTime.Text = "시간";
            this.chTestTime.Width = 133;
            // 
            // splitDetail
            // 
            this.splitDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDetail.Location = new System.Drawing.Point(0, 0);
            this.splitDetail.Name = "splitDetail";
            // 
            // splitDetail.Panel1
            // 
            this.splitDetail.Panel1.Controls.Add(this.flowSettings);
            // 
            // splitDetail.Panel2
            // 
            this.splitDetail.Panel2.Controls.Add(this.pnlResult);
            this.splitDetail.Size = new System.Drawing.Size(751, 455);
            this.splitDetail.SplitterDistance = 327;
            this.splitDetail.TabIndex = 0;
            // 
            // flowSettings
            // 
            this.flowSettings.AutoScroll = true;
            this.flowSettings.Controls.Add(this.cmbKind);
            this.flowSettings.Controls.Add(this.btnGroupA);
            this.flowSettings.Controls.Add(this.lblGroupA);
            this.flowSettings.Controls.Add(this.btnGroupB);
            this.flowSettings.Controls.Add(this.lblGroupB);
            this.flowSettings.Controls.Add(this.chkClearance);
            this.flowSettings.Controls.Add(this.numClearance);
            this.flowSettings.Controls.Add(this.chkProximity);
            this.flowSettings.Controls.Add(this.numProximity);
            this.flowSettings.Controls.Add(this.lblPenetration);
            this.flowSettings.Controls.Add(this.numPenetration);
            this.flowSettings.Controls.Add(this.chkAssembly);
            this.flowSettings.Controls.Add(this.btnCreate);
            this.flowSettings.Controls.Add(this.lblPathHeader);
            this.flowSettings.Controls.Add(this.pnlPathDist);
            this.flowSettings.Controls.Add(this.pnlPathAngle);
            this.flowSettings.Controls.Add(this.pnlPathButtons);
            this.flowSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowSettings.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowSettings.Location = new System.Drawing.Point(0, 0);
            this.flowSettings.Name = "flowSettings";
            this.flowSettings.Padding = new System.Windows.Forms.Padding(6);
            this.flowSettings.Size = new System.Drawing.Size(327, 455);
            this.flowSettings.TabIndex = 0;
            this.flowSettings.WrapContents = false;
            // 
            // cmbKind
            // 
            this.cmbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKind.Location = new System.Drawing.Point(9, 9);
            this.cmbKind.Name = "cmbKind";
            this.cmbKind.Size = new System.Drawing.Size(170, 20);
            this.cmbKind.TabIndex = 0;
            // 
            // btnGroupA
            // 
            this.btnGroupA.AutoSize = true;
            this.btnGroupA.Location = new System.Drawing.Point(9, 35);
            this.btnGroupA.Name = "btnGroupA";
            this.btnGroupA.Size = new System.Drawing.Size(123, 23);
            this.btnGroupA.TabIndex = 1;
            this.btnGroupA.Text = "그룹 A ← 현재 선택";
            // 
            // lblGroupA
            // 
            this.lblGroupA.AutoSize = true;
            this.lblGroupA.Location = new System.Drawing.Point(9, 61);
            this.lblGroupA.Name = "lblGroupA";
            this.lblGroupA.Size = new System.Drawing.Size(59, 12);
            this.lblGroupA.TabIndex = 2;
            this.lblGroupA.Text = "그룹 A : 0";
            // 
            // btnGroupB
            // 
            this.btnGroupB.AutoSize = true;
            this.btnGroupB.Location = new System.Drawing.Point(9, 76);
            this.btnGroupB.Name = "btnGroupB";
            this.btnGroupB.Size = new System.Drawing.Size(123, 23);
            this.btnGroupB.TabIndex = 3;
            this.btnGroupB.Text = "그룹 B ← 현재 선택";
            // 
            // lblGroupB
            // 
            this.lblGroupB.AutoSize = true;
            this.lblGroupB.Location = new System.Drawing.Point(9, 102);
            this.lblGroupB.Name = "lblGroupB";
            this.lblGroupB.Size = new System.Drawing.Size(59, 12);
            this.lblGroupB.TabIndex = 4;
            this.lblGroupB.Text = "그룹 B : 0";
            // 
            // chkClearance
            // 
            this.chkClearance.AutoSize = true;
            this.chkClearance.Location = new System.Drawing.Point(9, 117);
            this.chkClearance.Name = "chkClearance";
            this.chkClearance.Size = new System.Drawing.Size(100, 16);
            this.chkClearance.TabIndex = 5;
            this.chkClearance.Text = "여유 허용범위";
            // 
            // numClearance
            // 
            this.numClearance.DecimalPlaces = 2;
            this.numClearance.Location = new System.Drawing.Point(9, 139);
            this.numClearance.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numClearance.Name = "numClearance";
            this.numClearance.Size = new System.Drawing.Size(120, 21);
            this.numClearance.TabIndex = 6;
            this.numClearance.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // chkProximity
            // 
            this.chkProximity.AutoSize = true;
            this.chkProximity.Location = new System.Drawing.Point(9, 166);
            this.chkProximity.Name = "chkProximity";
            this.chkProximity.Size = new System.Drawing.Size(100, 16);
            this.chkProximity.TabIndex = 7;
            this.chkProximity.Text = "근접 허용범위";
            // 
            // numProximity
            // 
            this.numProximity.DecimalPlaces = 2;
            this.numProximity.Location = new System.Drawing.Point(9, 188);
            this.numProximity.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numProximity.Name = "numProximity";
            this.numProximity.Size = new System.Drawing.Size(120, 21);
            this.numProximity.TabIndex = 8;
            this.numProximity.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblPenetration
            // 
            this.lblPenetration.AutoSize = true;
            this.lblPenetration.Location = new System.Drawing.Point(9, 212);
            this.lblPenetration.Name = "lblPenetration";
            this.lblPenetration.Size = new System.Drawing.Size(81, 12);
            this.lblPenetration.TabIndex = 9;
            this.lblPenetration.Text = "접촉 허용오차";
            // 
            // numPenetration
            // 
            this.numPenetration.DecimalPlaces = 2;
            this.numPenetration.Location = new System.Drawing.Point(9, 227);
            this.numPenetration.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numPenetration.Name = "numPenetration";
            this.numPenetration.Size = new System.Drawing.Size(120, 21);
            this.numPenetration.TabIndex = 10;
            this.numPenetration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkAssembly
            // 
            this.chkAssembly.AutoSize = true;
            this.chkAssembly.Checked = true;
            this.chkAssembly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAssembly.Location = new System.Drawing.Point(9, 254);
            this.chkAssembly.Name = "chkAssembly";
            this.chkAssembly.Size = new System.Drawing.Size(128, 16);
            this.chkAssembly.TabIndex = 11;
            this.chkAssembly.Text = "어셈블리 단위 결과";
            // 
            // btnCreate
            // 
            this.btnCreate.AutoSize = true;
            this.btnCreate.Location = new System.Drawing.Point(9, 276);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 12;
            this.btnCreate.Text = "검사 생성";
            // 
            // lblPathHeader
            // 
            this.lblPathHeader.AutoSize = true;
            this.lblPathHeader.Location = new System.Drawing.Point(9, 302);
            this.lblPathHeader.Name = "lblPathHeader";
            this.lblPathHeader.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblPathHeader.Size = new System.Drawing.Size(57, 22);
            this.lblPathHeader.TabIndex = 13;
            this.lblPathHeader.Text = "이동 경로";
            // 
            // pnlPathDist
            // 
            this.pnlPathDist.AutoSize = true;
            this.pnlPathDist.Controls.Add(this.lblPathDist);
            this.pnlPathDist.Controls.Add(this.numPathDx);
            this.pnlPathDist.Controls.Add(this.numPathDy);
            this.pnlPathDist.Controls.Add(this.numPathDz);
            this.pnlPathDist.Location = new System.Drawing.Point(6, 324);
            this.pnlPathDist.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPathDist.Name = "pnlPathDist";
            this.pnlPathDist.Size = new System.Drawing.Size(263, 27);
            this.pnlPathDist.TabIndex = 14;
            this.pnlPathDist.WrapContents = false;
            // 
            // lblPathDist
            // 
            this.lblPathDist.AutoSize = true;
            this.lblPathDist.Location = new System.Drawing.Point(3, 0);
            this.lblPathDist.Name = "lblPathDist";
            this.lblPathDist.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblPathDist.Size = new System.Drawing.Size(29, 18);
            this.lblPathDist.TabIndex = 0;
            this.lblPathDist.Text = "거리";
            // 
            // numPathDx
            // 
            this.numPathDx.DecimalPlaces = 1;
            this.numPathDx.Location = new System.Drawing.Point(38, 3);
            this.numPathDx.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numPathDx.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numPathDx.Name = "numPathDx";
            this.numPathDx.Size = new System.Drawing.Size(70, 21);
            this.numPathDx.TabIndex = 1;
            // 
            // numPathDy
            // 
            this.numPathDy.DecimalPlaces = 1;
            this.numPathDy.Location = new System.Drawing.Point(114, 3);
            this.numPathDy.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numPathDy.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numPathDy.Name = "numPathDy";
            this.numPathDy.Size = new System.Drawing.Size(70, 21);
            this.numPathDy.TabIndex = 2;
            // 
            // numPathDz
            // 
            this.numPathDz.DecimalPlaces = 1;
            this.numPathDz.Location = new System.Drawing.Point(190, 3);
            this.numPathDz.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numPathDz.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numPathDz.Name = "numPathDz";
            this.numPathDz.Size = new System.Drawing.Size(70, 21);
            this.numPathDz.TabIndex = 3;
            // 
            // pnlPathAngle
            // 
            this.pnlPathAngle.AutoSize = true;
            this.pnlPathAngle.Controls.Add(this.lblPathAngle);
            this.pnlPathAngle.Controls.Add(this.numPathRx);
            this.pnlPathAngle.Controls.Add(this.numPathRy);
            this.pnlPathAngle.Controls.Add(this.numPathRz);
            this.pnlPathAngle.Location = new System.Drawing.Point(6, 351);
            this.pnlPathAngle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPathAngle.Name = "pnlPathAngle";
            this.pnlPathAngle.Size = new System.Drawing.Size(263, 27);
            this.pnlPathAngle.TabIndex = 15;
            this.pnlPathAngle.WrapContents = false;
            // 
            // lblPathAngle
            // 
            this.lblPathAngle.AutoSize = true;
            this.lblPathAngle.Location = new System.Drawing.Point(3, 0);
            this.lblPathAngle.Name = "lblPathAngle";
            this.lblPathAngle.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblPathAngle.Size = new System.Drawing.Size(29, 18);
            this.lblPathAngle.TabIndex = 0;
            this.lblPathAngle.Text = "회전";
            // 
            // numPathRx
            // 
            this.numPathRx.DecimalPlaces = 1;
            this.numPathRx.Location = new System.Drawing.Point(38, 3);
            this.numPathRx.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numPathRx.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numPathRx.Name = "numPathRx";
            this.numPathRx.Size = new System.Drawing.Size(70, 21);
            this.numPathRx.TabIndex = 1;
            // 
            // numPathRy
            // 
            this.numPathRy.DecimalPlaces = 1;
            this.numPathRy.Location = new System.Drawing.Point(114, 3);
            this.numPathRy.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numPathRy.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numPathRy.Name = "numPathRy";
            this.numPathRy.Size = new System.Drawing.Size(70, 21);
            this.numPathRy.TabIndex = 2;
            // 
            // numPathRz
            // 
            this.numPathRz.DecimalPlaces = 1;
            this.numPathRz.Location = new System.Drawing.Point(190, 3);
            this.numPathRz.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numPathRz.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numPathRz.Name = "numPathRz";
            this.numPathRz.Size = new System.Drawing.Size(70, 21);
            this.numPathRz.TabIndex = 3;
            // 
            // pnlPathButtons
            // 
            this.pnlPathButtons.AutoSize = true;
            this.pnlPathButtons.Controls.Add(this.btnAddStep);
            this.pnlPathButtons.Controls.Add(this.btnClearPath);
            this.pnlPathButtons.Controls.Add(this.lblStepCount);
            this.pnlPathButtons.Location = new System.Drawing.Point(6, 378);
            this.pnlPathButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPathButtons.Name = "pnlPathButtons";
            this.pnlPathButtons.Size = new System.Drawing.Size(223, 29);
            this.pnlPathButtons.TabIndex = 16;
            this.pnlPathButtons.WrapContents = false;
            // 
            // btnAddStep
            // 
            this.btnAddStep.AutoSize = true;
            this.btnAddStep.Location = new System.Drawing.Point(3, 3);
            this.btnAddStep.Name = "btnAddStep";
            this.btnAddStep.Size = new System.Drawing.Size(75, 23);
            this.btnAddStep.TabIndex = 0;
            this.btnAddStep.Text = "스텝 추가";
            // 
            // btnClearPath
            // 
            this.btnClearPath.AutoSize = true;
            this.btnClearPath.Location = new System.Drawing.Point(84, 3);
            this.btnClearPath.Name = "btnClearPath";
            this.btnClearPath.Size = new System.Drawing.Size(79, 23);
            this.btnClearPath.TabIndex = 1;
            this.btnClearPath.Text = "경로 초기화";
            // 
            // lblStepCount
            // 
            this.lblStepCount.AutoSize = true;
            this.lblStepCount.Location = new System.Drawing.Point(169, 0);
            this.lblStepCount.Name = "lblStepCount";
            this.lblStepCount.Padding = new System.Windows.Forms.Padding(4, 8, 0, 0);
            this.lblStepCount.Size = new System.Drawing.Size(51, 20);
            this.lblStepCount.TabIndex = 2;
            this.lblStepCount.Text = "스텝 : 0";
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.lvResults);
            this.pnlResult.Controls.Add(this.cmbStep);
            this.pnlResult.Controls.Add(this.pnlFilter);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(0, 0);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(420, 455);
            this.pnlResult.TabIndex = 0;
            // 
            // lvResults
            // 
            this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNodeA,
            this.chNodeB,
            this.chStatus,
            this.chDistance});
            this.lvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvResults.FullRowSelect = true;
            this.lvResults.HideSelection = false;
            this.lvResults.Location = new System.Drawing.Point(0, 42);
            this.lvResults.MultiSelect = false;
            this.lvResults.Name = "lvResults";
            this.lvResults.Size = new System.Drawing.Size(420, 413);
            this.lvResults.TabIndex = 0;
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Details;
            // 
            // chNodeA
            // 
            this.chNodeA.Text = "부재 A";
            this.chNodeA.Width = 140;
            // 
            // chNodeB
            // 
            this.chNodeB.Text = "부재 B";
            this.chNodeB.Width = 140;
            // 
            // chStatus
            // 
            this.chStatus.Text = "상태";
            this.chStatus.Width = 50;
            // 
            // chDistance
            // 
            this.chDistance.Text = "거리";
            this.chDistance.Width = 80;
            // 
            // cmbStep
            // 
            this.cmbStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStep.Location = new System.Drawing.Point(0, 22);
            this.cmbStep.Name = "cmbStep";
            this.cmbStep.Size = new System.Drawing.Size(420, 20);
            this.cmbStep.TabIndex = 1;
            this.cmbStep.Visible = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.AutoSize = true;
            this.pnlFilter.Controls.Add(this.chkFilterClearance);
            this.pnlFilter.Controls.Add(this.chkFilterProximity);
            this.pnlFilter.Controls.Add(this.chkFilterContact);
            this.pnlFilter.Controls.Add(this.chkFilterPenetration);
            this.pnlFilter.Controls.Add(this.chkFilterIdentity);
            this.pnlFilter.Controls.Add(this.lblCount);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(420, 22);
            this.pnlFilter.TabIndex = 2;
            // 
            // chkFilterClearance
            // 
            this.chkFilterClearance.AutoSize = true;
            this.chkFilterClearance.Checked = true;
            this.chkFilterClearance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterClearance.Location = new System.Drawing.Point(3, 3);
            this.chkFilterClearance.Name = "chkFilterClearance";
            this.chkFilterClearance.Size = new System.Drawing.Size(48, 16);
            this.chkFilterClearance.TabIndex = 0;
            this.chkFilterClearance.Text = "여유";
            // 
            // chkFilterProximity
            // 
            this.chkFilterProximity.AutoSize = true;
            this.chkFilterProximity.Checked = true;
            this.chkFilterProximity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterProximity.Location = new System.Drawing.Point(57, 3);
            this.chkFilterProximity.Name = "chkFilterProximity";
            this.chkFilterProximity.Size = new System.Drawing.Size(48, 16);
            this.chkFilterProximity.TabIndex = 1;
            this.chkFilterProximity.Text = "근접";
            // 
            // chkFilterContact
            // 
            this.chkFilterContact.AutoSize = true;
            this.chkFilterContact.Checked = true;
            this.chkFilterContact.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterContact.Location = new System.Drawing.Point(111, 3);
            this.chkFilterContact.Name = "chkFilterContact";
            this.chkFilterContact.Size = new System.Drawing.Size(48, 16);
            this.chkFilterContact.TabIndex = 2;
            this.chkFilterContact.Text = "접촉";
            // 
            // chkFilterPenetration
            // 
            this.chkFilterPenetration.AutoSize = true;
            this.chkFilterPenetration.Checked = true;
            this.chkFilterPenetration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterPenetration.Location = new System.Drawing.Point(165, 3);
            this.chkFilterPenetration.Name = "chkFilterPenetration";
            this.chkFilterPenetration.Size = new System.Drawing.Size(48, 16);
            this.chkFilterPenetration.TabIndex = 3;
            this.chkFilterPenetration.Text = "침투";
            // 
            // chkFilterIdentity
            // 
            this.chkFilterIdentity.AutoSize = true;
            this.chkFilterIdentity.Checked = true;
            this.chkFilterIdentity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterIdentity.Location = new System.Drawing.Point(219, 3);
            this.chkFilterIdentity.Name = "chkFilterIdentity";
            this.chkFilterIdentity.Size = new System.Drawing.Size(48, 16);
            this.chkFilterIdentity.TabIndex = 4;
            this.chkFilterIdentity.Text = "동일";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(273, 0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Padding = new System.Windows.Forms.Padding(8, 4, 0, 0);
            this.lblCount.Size = new System.Drawing.Size(71, 16);
            this.lblCount.TabIndex = 5;
            this.lblCount.Text = "간섭 수 : 0";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.buttonClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 480);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1150, 36);
            this.pnlBottom.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(1063, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "닫기";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ClashDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 516);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "ClashDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "간섭검사";
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.splitDetail.Panel1.ResumeLayout(false);
            this.splitDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDetail)).EndInit();
            this.splitDetail.ResumeLayout(false);
            this.flowSettings.ResumeLayout(false);
            this.flowSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numClearance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProximity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPenetration)).EndInit();
            this.pnlPathDist.ResumeLayout(false);
            this.pnlPathDist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPathDx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathDy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathDz)).EndInit();
            this.pnlPathAngle.ResumeLayout(false);
            this.pnlPathAngle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPathRx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathRy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPathRz)).EndInit();
            this.pnlPathButtons.ResumeLayout(false);
            this.pnlPathButtons.PerformLayout();
            this.pnlResult.ResumeLayout(false);
            this.pnlResult.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region COMBO ITEMS

        /// <summary>
        /// Combo entry that holds a test kind and displays it as "&lt;kind&gt; 검사" in the current
        /// language.
        /// </summary>
        private class KindItem
        {
            /// <summary>
            /// Read back by SelectedKind to choose which create call CreateTest makes.
            /// </summary>
            public ClashTest.ClashTestKind Kind { get; private set; }

            public KindItem(ClashTest.ClashTestKind kind)
            {
                Kind = kind;
            }

            /// <summary>
            /// Formatted on every call, so re-assigning the item in SetDialogLanguage shows the
            /// newly chosen language.
            /// </summary>
            public override string ToString()
            {
                return string.Format(LanguageManager.GetString("T01567", "{0} 검사"), ClashDialog.GetKindString(Kind));
            }
        }

        /// <summary>
        /// Combo entry for one moving-test step; the step handler reads Step for its ID and
        /// results.
        /// </summary>
        private class StepItem
        {
            /// <summary>
            /// The step as it appears in the test's MoveTest at the time the combo was filled.
            /// </summary>
            public ClashMoveTestItem Step { get; private set; }

            public StepItem(ClashMoveTestItem step)
            {
                Step = step;
            }

            /// <summary>
            /// Formats the step number, its translation and rotation to one decimal, and its result
            /// count. For example, ID 0 with a move of 100, 0, 0, a rotation of 0, 0, 90 and 3
            /// results shows as step 1 with those values and 3 items.
            /// </summary>
            public override string ToString()
            {
                // A null result list counts as 0 results.
                int count = (Step.MoveTestResult == null) ? 0 : Step.MoveTestResult.Count;
                // Casting to object makes these reference null checks that ignore any == operator
                // Vector3D defines. If either vector is missing, only the number and the count are
                // shown.
                if ((object)Step.Distance == null || (object)Step.Angle == null)
                    return string.Format(LanguageManager.GetString("T01577", "스텝 {0} | {1}건"), Step.ID + 1, count);
                Vector3D d = Step.Distance;
                Vector3D a = Step.Angle;
                // The step number shown is ID + 1, so the first step displays as 1.
                return string.Format(LanguageManager.GetString("T01578", "스텝 {0} | 거리({1:0.#}, {2:0.#}, {3:0.#}) 회전({4:0.#}, {5:0.#}, {6:0.#}) | {7}건"), Step.ID + 1, d.X, d.Y, d.Z, a.X, a.Y, a.Z, count);
            }
        }

        #endregion
    }
}

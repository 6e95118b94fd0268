/*
 * Wraps the engine's interference checker so an application can register numbered clash tests, run
 * them, and read, export and display their results. A test is registered with an engine task built
 * from its node groups and thresholds; a run marks it as running, and the engine's asynchronous
 * finish comes back through FireFinishedEvent. That method stores the raw result and symbol items
 * under the test id and rebuilds the test's deduplicated result list. Which id a finish belongs to
 * depends on shared state: Update sets IsUpdate and updateID, while _PerformInterferenceCheck sets
 * runningID, so each finish is credited to the most recently started check. Moving-group tests
 * also carry a path of transform steps that can be recorded, imported or exported as JSON, played
 * back, or checked step by step by awaiting the finished event. Results are read per part or
 * grouped per assembly, and can be written to CSV or to an HTML report with captured view images,
 * or drawn as symbols in the render views.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;
using static GalviTec.NET.Event.EventManager;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// VIZ-Core 의 ClashManager 를 래핑하여 간섭검사 기능 접근을 쉽게 정리한 클래스
    /// </summary>
    public class ClashManager : GalviTec.NET.Interop.ManagerBase
    {
        /// <summary>
        /// The hosting control: it supplies the progress form shown during path playback, the clash
        /// timer created by _PerformInterferenceCheck, and the view used to fly to and capture
        /// results.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Id that Add gives the next registered test; it rises by one per registration, and Delete
        /// lowers it by one while shifting every higher id down. For example, with tests 0, 1 and 2
        /// it is 3; deleting test 1 renumbers test 2 to 1 and leaves the counter at 2, so the next
        /// Add again gets the id after the last one.
        /// </summary>
        private int clashID;

        /// <summary>
        /// Id of the test that _PerformInterferenceCheck last started; the non-update branch of
        /// FireFinishedEvent credits the finished result to it. It starts at -1, which is not a key
        /// of ClashTests.
        /// </summary>
        private int runningID = -1;

        /// <summary>
        /// True from the moment Update hands a task to the engine until FireFinishedEvent handles a
        /// finish; while it is set, the finish is stored under updateID instead of runningID.
        /// </summary>
        private bool IsUpdate;

        /// <summary>
        /// Guards PlayTestPathsAsync against a second overlapping playback; its finally block
        /// resets the flag on every exit, including cancel and failure.
        /// </summary>
        private bool IsTestPathPlaying;

        /// <summary>
        /// Set by StopTestPathPlayback, which is also the cancel callback of the playback progress
        /// form; the playback loop reads it before applying each step, and a new playback resets
        /// it.
        /// </summary>
        private bool StopTestPathPlaybackRequested;

        /// <summary>
        /// Guards ExportReportHtmlAsync against a second export while one is still capturing
        /// images; cleared in its finally block.
        /// </summary>
        private bool IsReportExporting;

        /// <summary>
        /// Set by StopReportExport and checked before each report section, so a stop takes effect
        /// once the current image capture has finished.
        /// </summary>
        private bool StopReportExportRequested;

        /// <summary>
        /// 간섭검사 진행을 출력할 진행 폼 사용 하여부
        /// </summary>
        internal event ProgressFormEventHandler OnClashProgressFormEvent;

        /// <summary>
        /// 간섭검사가 종료되었을때 발생하는 이벤트
        /// </summary>
        public event ClashFinishedEventHandler OnClashTestFinishedEvent;

        /// <summary>
        /// 간섭검사 진행상태를 출력할 이벤트
        /// </summary>
        public event ClashProgressEventHandler OnClashProgressEvent;

        /// <summary>
        /// 기능이 완료되면 이벤트 발생 하도록 수정 함
        /// </summary>
        internal void FireFinishedEvent(InterferenceResult result)
        {
            // Handles one finished engine run: it stores the result under the owning test id,
            // stamps the elapsed time and FINISH status, appends the result's interference items
            // to the symbol list, and rebuilds ResultItems[-1] through GetResultItemFromCore. The
            // completed event is raised only for updates and single-item runs.
            Trace.WriteLine(string.Format("[CLASH] Finished Event - Count : {0}", result.Items.Count));
            // The update branch uses updateID because Update never touches runningID; it returns
            // early so the runningID branch below is skipped.
            if (IsUpdate == true)
            {
                //재 계산할 경우 
                DicClashID[updateID] = result;

                // Elapsed time is now minus the test's TestDate; Update sets no start time of its
                // own.
                TimeSpan testTime = DateTime.Now - ClashTests[updateID].TestDate;
                ClashTests[updateID]._ElapsedTime = testTime;
                ClashTests[updateID]._Status = ClashTest.TestStatus.FINISH;

                // A new list holding the same InterferenceItem objects as the result, so appending
                // to the symbol list never alters result.Items.
                var symbolList = result.Items.AsParallel().Select(rItem => rItem).ToList();

                // Symbol items accumulate: an existing list is extended, never replaced, while
                // DicClashID keeps only the latest result. After a run with 3 items and a rerun
                // with 2, the symbol list holds 5 and the stored result holds 2, until
                // DeleteResultItem or Delete removes the entry.
                if (DicClashSymbol.ContainsKey(updateID) == false)
                {
                    DicClashSymbol.Add(updateID, symbolList);
                }
                else
                {
                    DicClashSymbol[updateID].AddRange(symbolList);
                }

                // Must come after the DicClashID assignment, since it rebuilds the test's result
                // items from that stored result.
                GetResultItemFromCore(ClashTests[updateID]);

                // Raised on every update finish regardless of _PerformanceKind; the step-by-step
                // moving check in PerformInterferenceCheck(int, ResultGroupingOptions) waits on
                // exactly this event.
                FireCompletedEvent(updateID);

                // Reset after the handlers have run, so a finish that arrives later without a new
                // Update goes to the runningID branch.
                IsUpdate = false;
                return;
            }

            // Outside an update, the finished result is credited to the test that
            // _PerformInterferenceCheck last started.
            int id = this.runningID;

            // runningID must name a registered test; the dictionary indexer throws
            // KeyNotFoundException for an id that is missing, such as the initial -1.
            ClashTest tmp = ClashTests[id];
            TimeSpan time = DateTime.Now - tmp.TestDate;
            tmp._ElapsedTime = time;
            tmp._Status = ClashTest.TestStatus.FINISH;

            // A rerun of a test overwrites the result already stored for its id, as the update
            // branch above does.
            DicClashID[id] = result;

            // Same accumulate-or-create rule as the update branch: a rerun appends its items to
            // the symbol list for this id.
            var tmpSymbolList = result.Items.AsParallel().Select(rItem => rItem).ToList();
            if (DicClashSymbol.ContainsKey(id))
            {
                DicClashSymbol[id].AddRange(tmpSymbolList);
            }
            else
            {
                DicClashSymbol.Add(id, tmpSymbolList);

            }
            // Rebuilds ResultItems[-1] from the result just stored, so readers such as
            // GetResultItem see the new run.
            GetResultItemFromCore(ClashTests[id]);


            // Batch runs (AllItems and SelectedItems) get no OnClashTestFinishedEvent from here;
            // only a SingleItem run raises it. The run's data is stored either way.
            if (_PerformanceKind == PerformanceKind.AllItems
                || _PerformanceKind == PerformanceKind.SelectedItems)
            {
                return;
            }
            else
            {
                FireCompletedEvent(id);
            }
        }

        /// <summary>
        /// Raises OnClashTestFinishedEvent with the test id; handlers run synchronously on the
        /// calling thread, which means inside FireFinishedEvent when it is called from there.
        /// </summary>
        internal void FireCompletedEvent(int id)
        {

            OnClashTestFinishedEvent?.Invoke(this, new ClashEventArgs(id));
        }

        internal void FireProgressEvent(int progress)
        {
            // Forwards an engine progress value to OnClashProgressEvent subscribers unchanged; no
            // range is enforced here.
            OnClashProgressEvent?.Invoke(this, new ClashProgressEventArgs(progress));
        }

        internal void FireClashProgressFormEvent(bool visible)
        {
            // Shows or hides the progress form through OnClashProgressFormEvent; nothing happens
            // when there is no subscriber.
            OnClashProgressFormEvent?.Invoke(this, new ProgressFormEventArgs(visible));
        }

        /// <summary>
        /// 간섭검사 항목 목록
        /// </summary>
        internal Dictionary<int, ClashTest> ClashTests { get; set; }

        /// <summary>
        /// ClashCore ID 와 결과를 연결하는 변수
        /// </summary>
        internal Dictionary<int, InterferenceResult> DicClashID { get; set; }

        /// <summary>
        /// Per test id, the engine's interference items gathered over all runs of that test. The
        /// ShowResultSymbol overloads draw from it, and Delete re-keys it together with ClashTests
        /// and DicClashID.
        /// </summary>
        internal Dictionary<int, List<InterferenceItem>> DicClashSymbol { get; set; } = null;
        /// <summary>
        /// 간섭검사 항목 목록
        /// </summary>
        public List<ClashTest> Items => ClashTests.Values.ToList();

        /// <summary>
        /// 간섭검사 항목 수
        /// </summary>
        public int ClashTestCount => ClashTests.Count;

        /// <summary>
        /// Set to true when _PerformInterferenceCheck is entered, and back to false only when the
        /// engine call throws there.
        /// </summary>
        internal bool IsBusy { get; set; }

        /// <summary>
        /// One flag shared by all tests: Add and Update read it to choose Assembly or Part node
        /// types for both groups, and every Create method overwrites it. An Update therefore uses
        /// the value from the most recent Create call or assignment, not the one the test was
        /// created with.
        /// </summary>
        public bool IsAssembly { get; set; }

        /// <summary>
        /// 실행하는 간섭검사의 종류
        /// </summary>
        internal PerformanceKind _PerformanceKind { get; set; }

        /// <summary>
        /// 간섭 심벌의 간섭 정보가 표시되는 사각형의 채우기 색상
        /// </summary>
        public System.Drawing.Color InfoFillColor
        {
            get
            {
                // Without a core, the getter returns default(Color), which is Color.Empty, and the
                // setter does nothing.
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Interference.InfoFillColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                // The value is converted to the engine's Color4, and SettingsApplyScope.Apply is
                // then called on the core. The other four display properties follow the same
                // write-then-apply pattern.
                VIZCore.SettingsManager.Interference.InfoFillColor = new Color4(value);
                Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }


        /// <summary>
        /// 간섭 심벌의 간섭 정보가 표시되는 사각형의 경계선 색상
        /// </summary>
        public System.Drawing.Color InfoStrokeColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Interference.InfoStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Interference.InfoStrokeColor = new Color4(value);
                Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 간섭 심벌의 간섭 정보가 표시되는 사각형의 두께
        /// </summary>
        public float InfoStrokeThickness
        {
            get
            {
                // Without a core, the thickness reads as 2 instead of a stored value.
                if (VIZCore == null) return 2F;
                return VIZCore.SettingsManager.Interference.InfoStrokeThickness;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Interference.InfoStrokeThickness = value;
                Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 간섭을 표시하는 심벌의 경계선 색상
        /// </summary>
        public System.Drawing.Color SymbolStrokeColor
        {
            get
            {
                if (VIZCore == null) return default;
                return VIZCore.SettingsManager.Interference.SymbolStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Interference.SymbolStrokeColor = new Color4(value);
                Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 간섭을 표시하는 심벌의 두께
        /// </summary>
        public float SymbolStrokeThickness
        {
            get
            {
                // Same fallback of 2 as InfoStrokeThickness when no core is attached.
                if (VIZCore == null) return 2F;
                return VIZCore.SettingsManager.Interference.SymbolStrokeThickness;
            }
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.Interference.SymbolStrokeThickness = value;
                Interop.SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>결과 상태 조회 — 마지막 작업 결과 코드</summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>결과 상태 조회 — 도메인 상태 + 한국어 메시지</summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Clash", LastOperationResult);

        /// <summary>
        /// 현재 없데이트 할 항목의 ID 값
        /// 없데이트 작업은 비동기로 수행되며, 작업이 종료되면 값은 -1 로 reset 된다.
        /// </summary>
        private int updateID = -1;

        /// <summary>
        /// GalviTec.NET.Manager.ClashManager 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="ctrl"></param>
        public ClashManager(GalviTecControl ctrl):base(ctrl.CoreCtrl.VIZCore)
        {
            // Starts with no tests and empty result and symbol maps; the base class receives the
            // core from ctrl.CoreCtrl.VIZCore, so ctrl must be non-null.
            VIZCtrl = ctrl;
            ClashTests = new Dictionary<int, ClashTest>();
            DicClashID = new Dictionary<int, InterferenceResult>();
            DicClashSymbol = new Dictionary<int, List<InterferenceItem>>();
        }

        internal int GetNextId()
        {
            // Returns the key of the first test in WAIT status in the dictionary's enumeration
            // order, or -1 when no test is waiting; moving-group tests in WAIT are not skipped.
            int retId = -1;
            foreach (var item in ClashTests)
            {
                if (item.Value._Status == ClashTest.TestStatus.WAIT)
                {
                    retId = item.Key;
                    break;
                }
            }
            return retId;
        }

        /// <summary>
        /// 간섭검사 항목을 인덱스 번호를 통해 검색하여 반환한다.
        /// </summary>
        /// <param name="id">검색할 간섭검사 항목의 인덱스 번호</param>
        /// <returns>해당 항목의 간섭검사 객체</returns>
        public ClashTest GetItem(int id)
        {
            // An unknown id yields null rather than throwing.
            return ClashTests.ContainsKey(id) ? ClashTests[id] : null;
        }

        /// <summary>
        /// 새로운 간섭검사 항목을 추가
        /// </summary>
        /// <param name="item">추가할 간섭검사 항목 객체</param>
        /// <returns>
        /// 추가할 항목의 인덱스 번호가 중복되는지의 여부에 따라 참 또는 거짓이 반환된다.
        /// </returns>
        public bool Add(ClashTest item)
        {
            // Builds a fresh engine task for the test from its groups and thresholds, and
            // registers the test under the next id; the Create methods call this after filling in
            // the test.
            InterferenceCheckTask task = new InterferenceCheckTask();
            
            // The id is stored before the task is built, because SetGroup and SetTestType both
            // return early for an item whose ID is -1.
            item._ID = clashID;
            this.SetGroup(task, item);
            this.SetTestType(task, item);

            // Node types for both groups come from the shared IsAssembly flag at the time of the
            // call.
            if (IsAssembly)
            {
                task.Group1Type = InterferenceCheckNodeType.Assembly;
                task.Group2Type = InterferenceCheckNodeType.Assembly;
            }
            else
            {
                task.Group1Type = InterferenceCheckNodeType.Part;
                task.Group2Type = InterferenceCheckNodeType.Part;

            }
            // The task stays on the test and is what _PerformInterferenceCheck later hands to the
            // engine, until Update replaces it.
            item.Task = task;

            // Registers the test under clashID and advances it: with tests 0 and 1 present,
            // clashID is 2, the item becomes test 2 and clashID moves to 3. If the key were
            // already used, the item would not be stored and clashID would stay the same.
            if (!ClashTests.ContainsKey(clashID))
            {
                ClashTests.Add(clashID, item);
                ++clashID;
            }
            return true;
        }

        /// <summary>
        /// 그룹 단위 간섭검사 항목을 생성한다. (Group A 와 Group B 모델들 간의 간섭 검사)
        /// </summary>
        public ClashTest CreateGroupTest(List<Node> groupA, List<Node> groupB, bool isAssembly, float clearance, float range, float penetration)
        {
            // Validates the core and both groups, with a null or empty group giving
            // InvalidArgument, then builds a GROUP_VS_GROUP test and registers it through Add.
            // LastOperationResult records the outcome.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            if (groupA == null || groupA.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            if (groupB == null || groupB.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            ClashTest test = new ClashTest();

            test.TestKind = ClashTest.ClashTestKind.GROUP_VS_GROUP;
            test.GroupA = groupA;
            test.GroupB = groupB;

            // A threshold is switched on only when it is positive, but the raw value is stored
            // either way. Clearance 0 gives UseClearanceValue false with ClearanceValue 0, while
            // range 50 gives UseRangeValue true with RangeValue 50.
            test.UseClearanceValue = (clearance > 0);
            test.ClearanceValue = clearance;
            test.UseRangeValue = (range > 0);
            test.RangeValue = range;
            test.PenetrationTolerance = penetration;

            // Set before Add because Add reads IsAssembly to choose node types for the task.
            IsAssembly = isAssembly;
            if (Add(test) == false)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return null;
            }

            LastOperationResult = OperationResult.Success;
            return test;
        }


        /// <summary>
        /// 선택 모델 vs 나머지 모델의 간섭검사 항목을 생성하여 추가한다.
        /// </summary>
        public ClashTest CreateSelectionTest(ClashTest.ClashTestKind kind, List<Node> group, bool isAssembly, float clearance, float range, float penetration)
        {
            // Only ALL_MODEL_SELF and SELECTED_MODEL_VS_OTHER are accepted. The given group
            // becomes GroupA and no GroupB is set, since SetGroup derives the second group from
            // the kind.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            if (kind != ClashTest.ClashTestKind.ALL_MODEL_SELF &&
                kind != ClashTest.ClashTestKind.SELECTED_MODEL_VS_OTHER)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            if (group == null || group.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            ClashTest test = new ClashTest();
            test.TestKind = kind;
            test.GroupA = group;


            test.UseClearanceValue = (clearance > 0);
            test.ClearanceValue = clearance;
            test.UseRangeValue = (range > 0);
            test.RangeValue = range;
            test.PenetrationTolerance = penetration;
            IsAssembly = isAssembly;

            if (Add(test) == false)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return null;
            }

            LastOperationResult = OperationResult.Success;
            return test;
        }


        /// <summary>
        /// 이동 검사하는 항목을 생성하여 추가한다.
        /// </summary>
        public ClashTest CreateMovingTest(List<Node> fixedGroup, List<Node> movingGroup, bool isAssembly, float clearance, float range, float penetration)
        {
            // Builds a GROUP_VS_MOVING_GROUP test: fixedGroup becomes GroupA, and movingGroup
            // becomes GroupB, whose first node is the one the path methods move.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            if (fixedGroup == null || fixedGroup.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            if (movingGroup == null || movingGroup.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            ClashTest test = new ClashTest();
            test.TestKind = ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP;
            test.GroupA = fixedGroup;
            test.GroupB = movingGroup;
            test.UseClearanceValue = (clearance > 0);
            test.ClearanceValue = clearance;
            test.UseRangeValue = (range > 0);
            test.RangeValue = range;
            test.PenetrationTolerance = penetration;
            IsAssembly = isAssembly;

            if (Add(test) == false)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return null;
            }

            LastOperationResult = OperationResult.Success;
            return test;
        }

        /// <summary>
        /// 이동 동선 적용
        /// </summary>
        public bool ApplyTestPath(ClashTest item, int id)
        {
            // Looks up path step id and passes its recorded Matrix, the node's matrix captured
            // right after that step was added, to the first node of the moving group. Other nodes
            // of GroupB are not transformed.
            if (VIZCore == null) return false;
            if (item == null) return false;
            if (item.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                return false;
            if (item.GroupB == null || item.GroupB.Count == 0) return false;
            if (item.MoveTest == null) return false;

            ClashMoveTestItem moveTestItem = item.MoveTest.Find(x => x.ID == id);

            if (moveTestItem == null) return false;

            item.GroupB[0].Transform(moveTestItem.Matrix, true);

            return true;
        }

        /// <summary>
        /// 이동 동선을 진행한 대상을 원 위치로 돌림.
        /// </summary>
        public bool RestoreTestPathPosition(ClashTest item)
        {
            // Calls ResetTransform on the moving group's first node; it does not require the test
            // to have path steps or to be a moving-group test.
            if (VIZCore == null) return false;
            if (item == null) return false;
            if (item.GroupB == null || item.GroupB.Count == 0) return false;

            item.GroupB[0].ResetTransform();

            return true;
        }

        /// <summary>
        /// 이동 동선 추가
        /// </summary>
        public bool AddTestPath(ClashTest item, Vector3D distance, float degreeX, float degreeY, float degreeZ)
        {
            // Records one path step by actually moving the first node of the moving group. The
            // node is moved by distance and rotated by the three angles in degrees, and its
            // resulting Matrix is stored along with the inputs. Steps build on each other, because
            // each one starts from wherever the node currently is.
            if (item == null)
                return false;
            if (item.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                return false;
            if (item.GroupB == null || item.GroupB.Count == 0) return false;
            Node node = item.GroupB[0];
            if (item.MoveTest == null || item.MoveTest.Count == 0)
            {
                if (item.MoveTest == null)
                    item.MoveTest = new List<ClashMoveTestItem>();
                // The first step gets ID 0 and records the node's matrix before any movement as
                // FirstPosition, the starting placement that the moving check later restores.
                item.MoveTest.Add(new ClashMoveTestItem() { ID = 0, FirstPosition = node.Matrix });
                node.Move(distance, false);
                node.Rotate(degreeX, degreeY, degreeZ, false);
                item.MoveTest[0].Distance = distance;
                item.MoveTest[0].Angle = new Vector3D(degreeX, degreeY, degreeZ);
                item.MoveTest[0].Matrix = node.Matrix;
            }
            else
            {
                // A later step takes the last step's ID plus one and copies its FirstPosition, so
                // all steps share the first step's starting placement; with steps 0, 1 and 2
                // present, the new step gets ID 3.
                ClashMoveTestItem endItem = item.MoveTest.Last<ClashMoveTestItem>();
                item.MoveTest.Add(new ClashMoveTestItem() { ID = endItem.ID + 1, FirstPosition = endItem.FirstPosition });
                node.Move(distance, false);
                node.Rotate(degreeX, degreeY, degreeZ, false);
                // The lookup by ID returns the step just appended, since IDs grow by one from the
                // last entry.
                ClashMoveTestItem newItem = item.MoveTest.FirstOrDefault(x => x.ID == endItem.ID + 1);

                newItem.Distance = distance;
                newItem.Angle = new Vector3D(degreeX, degreeY, degreeZ);
                newItem.Matrix = node.Matrix;
            }
            return true;
        }

        internal bool AddTestPath(ClashTest item, Matrix3D matrix)
        {
            // Matrix variant used inside the library; it requires a non-null item with a non-empty
            // GroupB. The node is placed with TrasformByRawMatrix instead of Move and Rotate, and
            // only Matrix is recorded on these steps, so Distance and Angle keep their defaults.
            if (item.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                return false;
            Node node = item.GroupB[0];
            if (item.MoveTest == null || item.MoveTest.Count == 0)
            {
                if (item.MoveTest == null)
                    item.MoveTest = new List<ClashMoveTestItem>();
                item.MoveTest.Add(new ClashMoveTestItem() { ID = 0, FirstPosition = node.Matrix });
                node.TrasformByRawMatrix(matrix);
                item.MoveTest[0].Matrix = node.Matrix;
            }
            else
            {
                ClashMoveTestItem endItem = item.MoveTest.Last<ClashMoveTestItem>();
                item.MoveTest.Add(new ClashMoveTestItem() { ID = endItem.ID + 1, FirstPosition = endItem.FirstPosition });
                ClashMoveTestItem newItem = item.MoveTest.FirstOrDefault(x => x.ID == endItem.ID + 1);
                node.TrasformByRawMatrix(matrix);
                newItem.Matrix = node.Matrix;
            }
            return true;
        }
        /// <summary>
        /// 이동 동선을 options 으로 검색
        /// </summary>
        public ClashMoveTestItem GetTestPath(ClashTest item, int id)
        {
            // Returns null when the test has no path list or no step with that ID.
            if (item.MoveTest == null)
                return null;
            return item.MoveTest.Find(x => x.ID == id);
        }

        /// <summary>
        /// 이동 동선의 목록응 비운다.
        /// </summary>
        public void ClearTestPath(ClashTest item)
        {
            // Removes the steps only; the moving node keeps its current placement.
            if (item.MoveTest == null)
                return;
            item.MoveTest.Clear();
        }

        /// <summary>
        /// 현재 간섭검사에 저장된 이동 동선 목록(러프) 반환
        /// </summary>
        public List<ClashMoveTestItem> GetTestPaths(ClashTest item)
        {
            // Returns a new list, so callers can loop over it while steps are added or cleared;
            // the step objects themselves are shared with the test. A test without a path list
            // gives an empty list, not null.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return new List<ClashMoveTestItem>();
            }
            if (item == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return new List<ClashMoveTestItem>();
            }
            LastOperationResult = OperationResult.Success;
            return item.MoveTest == null
                ? new List<ClashMoveTestItem>()
                : new List<ClashMoveTestItem>(item.MoveTest);
        }

        /// <summary>
        /// 이동 동선 목록을 JSON 파일로 내보낸다.
        /// </summary>
        public bool ExportTestPaths(ClashTest item, string path)
        {
            // Fails with ItemNotFound when there are no steps, and with FileWriteError when
            // ClashPathJsonStore.Export reports failure; the steps are written as they are,
            // without touching the node.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (item == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (item.MoveTest == null || item.MoveTest.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }
            if (ClashPathJsonStore.Export(item.MoveTest, path) == false)
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// JSON 파일에서 이동 동선 목록을 가져온다.
        /// </summary>
        public bool ImportTestPaths(ClashTest item, string path, bool replaceExisting)
        {
            // Checks that the test is a moving-group test with a moving node and that the file
            // exists, then reads the steps with ClashPathJsonStore.Import; a null return from
            // Import is reported as InvalidFileFormat.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (item == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (item.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (item.GroupB == null || item.GroupB.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (File.Exists(path) == false)
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }
            var importedItems = ClashPathJsonStore.Import(path);
            if (importedItems == null)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }
            // EndUpdate sits in a finally block, so it runs even when adding a step throws.
            BeginUpdate();
            try
            {
                // Clearing the old steps does not move the node back, so replacement steps are
                // recorded from the node's current placement.
                if (replaceExisting)
                {
                    ClearTestPath(item);
                }
                // Each imported step is replayed through AddTestPath using only its distance and
                // angle: the node really moves, and IDs, FirstPosition and Matrix are regenerated
                // rather than read from the file. Without replaceExisting, new steps follow the
                // existing ones; for example, after steps 0 to 2 the first imported step gets ID
                // 3. Null entries are skipped.
                foreach (var importedItem in importedItems)
                {
                    if (importedItem == null) continue;
                    var distance = ClashPathJsonStore.ToVector(importedItem.VDistance);
                    var angle = ClashPathJsonStore.ToVector(importedItem.VAngle);
                    AddTestPath(item, distance, angle.X, angle.Y, angle.Z);
                }
            }
            finally
            {
                EndUpdate();
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// 이동 동선을 순차 재생한다. 이동 검사 이후에도 현재 결과는 재생 후 마지막 상태로 남는다.
        /// </summary>
        public async Task<bool> PlayTestPathsAsync(ClashTest item, int intervalMs = 100)
        {
            // Applies each recorded step in order with a pause between steps while a cancelable
            // progress form is shown, and leaves the node at the last applied step.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (item == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            // Intervals under 10 ms are rejected, and a second playback while one is running is
            // refused with EngineRejected.
            if (intervalMs < 10)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (IsTestPathPlaying)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return false;
            }

            // Works on a copy of the steps. GetTestPaths also writes LastOperationResult, which
            // the outcome below overwrites.
            var paths = GetTestPaths(item);
            if (paths.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            IsTestPathPlaying = true;
            StopTestPathPlaybackRequested = false;
            // StopTestPathPlayback is handed to the form as its cancel action, so pressing cancel
            // sets the flag that is read before each step.
            VIZCtrl.InnerShowCancelableProgressForm(null, null, StopTestPathPlayback);
            try
            {
                int index = 0;
                foreach (var path in paths)
                {
                    // A stop request ends playback before the next step, leaves the node at the
                    // last applied step, and reports OperationCancelled.
                    if (StopTestPathPlaybackRequested)
                    {
                        LastOperationResult = OperationResult.OperationCancelled;
                        return false;
                    }
                    if (ApplyTestPath(item, path.ID) == false)
                    {
                        LastOperationResult = OperationResult.EngineRejected;
                        return false;
                    }
                    index++;
                    // Integer percentage of steps applied: with 3 steps, the form shows 33, then
                    // 66, then 100.
                    VIZCtrl.InnerUpdateProgressFormValue(index * 100 / paths.Count);
                    // The await returns control to the caller between steps, which lets the view
                    // update and a stop request arrive.
                    await Task.Delay(intervalMs);
                }
            }
            finally
            {
                // Runs on every exit, including cancel and a failed step, so the guard is cleared
                // and the form is closed.
                IsTestPathPlaying = false;
                VIZCtrl.InnerCloseProgressForm();
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// 이동 동선 재생을 중단한다.
        /// </summary>
        public void StopTestPathPlayback()
        {
            // Only sets the flag; playback notices it before its next step, and a new playback
            // clears it at the start.
            if (VIZCore == null) return;
            StopTestPathPlaybackRequested = true;
        }

        /// <summary>
        /// 간섭검사 결과 목록을 CSV 파일로 내보냅니다.
        /// </summary>
        public bool ExportResultCsv(ClashTest item, string path, ResultGroupingOptions option = ResultGroupingOptions.PART)
        {
            // Writes the test's result list to a CSV file; the path must end in .csv, in any
            // letter case.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (item == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (string.Equals(Path.GetExtension(path), ".csv", StringComparison.OrdinalIgnoreCase) == false)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            // Reads the results already built for sub id -1; a test that was never run, or whose
            // results were cleared, gives ItemNotFound.
            var results = GetResultItem(item, option);
            if (results == null || results.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            try
            {
                // The file is overwritten, not appended to, and UTF8Encoding(true) writes a byte
                // order mark before the text.
                using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(true)))
                {
                    writer.WriteLine("Index,ResultKind,NodeNameA,NodeNameB,Distance,Position1X,Position1Y,Position1Z,Position2X,Position2Y,Position2Z");

                    for (int i = 0; i < results.Count; i++)
                    {
                        var result = results[i];
                        // Rows are numbered from 1. The invariant culture keeps '.' as the decimal
                        // point so numbers never clash with the comma separator, text fields go
                        // through Util.EscapeCsv, and a missing position is written as 0.000.
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
                            "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}",
                            i + 1,
                            Util.EscapeCsv(result.GetResultKindString()),
                            Util.EscapeCsv(result.NodeNameA),
                            Util.EscapeCsv(result.NodeNameB),
                            FormatNumber(result.Distance),
                            FormatNumber(result.Position1 == null ? 0 : result.Position1.X),
                            FormatNumber(result.Position1 == null ? 0 : result.Position1.Y),
                            FormatNumber(result.Position1 == null ? 0 : result.Position1.Z),
                            FormatNumber(result.Position2 == null ? 0 : result.Position2.X),
                            FormatNumber(result.Position2 == null ? 0 : result.Position2.Y),
                            FormatNumber(result.Position2 == null ? 0 : result.Position2.Z)));
                    }
                }
            }
            catch
            {
                // Any exception while opening or writing the file is reported as FileWriteError.
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// 간섭검사 결과 목록을 HTML 리포트 파일로 내보냅니다.
        /// 결과 항목별 3D 뷰 이미지를 캡처하여 함께 저장합니다.
        /// </summary>
        public async Task<bool> ExportReportHtmlAsync(ClashTest item, string path, ResultGroupingOptions option = ResultGroupingOptions.PART, bool captureImages = true)
        {
            // Builds the whole HTML report in a StringBuilder and writes it only after every
            // section is done, optionally embedding one captured view image per result.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (item == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            string extension = Path.GetExtension(path);
            if (string.Equals(extension, ".html", StringComparison.OrdinalIgnoreCase) == false
                && string.Equals(extension, ".htm", StringComparison.OrdinalIgnoreCase) == false)
            {
                LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }
            // Only one report export may run at a time; a second call is refused with
            // EngineRejected.
            if (IsReportExporting)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return false;
            }

            var results = GetResultItem(item, option);
            if (results == null || results.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            // The flags are set only after all checks pass, so an early return never leaves
            // IsReportExporting set.
            IsReportExporting = true;
            StopReportExportRequested = false;
            bool cancelled = false;
            try
            {
                StringBuilder sb = new StringBuilder();
                WriteReportHeader(sb, item, results.Count);

                for (int i = 0; i < results.Count; i++)
                {
                    // A stop request ends the loop before the next section, and nothing is written
                    // to path in that case.
                    if (StopReportExportRequested)
                    {
                        cancelled = true;
                        break;
                    }

                    var result = results[i];
                    string imageBase64 = string.Empty;
                    if (captureImages)
                    {
                        // Each capture flies the view to the result and waits half a second, so 20
                        // results take at least 10 seconds, and the view ends on the last captured
                        // result.
                        imageBase64 = await CaptureResultImageAsync(result);
                    }
                    WriteReportSection(sb, i + 1, result, imageBase64);
                }

                if (cancelled == false)
                {
                    // The closing tags are added only when the report completes, after all
                    // sections.
                    sb.AppendLine("</body>");
                    sb.AppendLine("</html>");

                    try
                    {
                        File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
                    }
                    catch
                    {
                        // A write failure returns FileWriteError; the finally block still clears
                        // the export flag.
                        LastOperationResult = OperationResult.FileWriteError;
                        return false;
                    }
                }
            }
            finally
            {
                IsReportExporting = false;
            }

            if (cancelled)
            {
                // 중단 시 잘못된 리포트 파일이 남지 않도록 생성물 정리
                try
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
                catch
                {
                }
                // Cancellation is reported as OperationCancelled, separately from a write failure.
                LastOperationResult = OperationResult.OperationCancelled;
                return false;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// 진행 중인 리포트 생성을 중단한다.
        /// </summary>
        public void StopReportExport()
        {
            if (VIZCore == null) return;
            // Only sets the flag; the running export notices it before its next section.
            StopReportExportRequested = true;
        }

        private static string FormatNumber(float value)
        {
            // Three decimals in the invariant culture: 1.23456 becomes 1.235, and -0.5 becomes
            // -0.500.
            return value.ToString("F3", CultureInfo.InvariantCulture);
        }

        private static string HtmlEncode(string value)
        {
            // Null or empty text becomes an empty string; other text goes through
            // WebUtility.HtmlEncode, so characters such as < and & cannot break the report markup.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            return WebUtility.HtmlEncode(value);
        }

        private void WriteReportHeader(StringBuilder sb, ClashTest item, int count)
        {
            // Opens the document and the body, and writes a summary table with the test name, the
            // result count and the local creation time. The caller appends the sections and closes
            // body and html.
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            sb.AppendLine("<meta charset=\"utf-8\" />");
            sb.AppendLine(string.Format("<title>{0}</title>", HtmlEncode(item.Name)));
            sb.AppendLine("<style>");
            sb.AppendLine("body { font-family: 'Malgun Gothic', sans-serif; font-size: 13px; }");
            sb.AppendLine("table { border-collapse: collapse; margin-bottom: 8px; }");
            sb.AppendLine("th, td { border: 1px solid #999999; padding: 4px 8px; text-align: left; }");
            sb.AppendLine("th { background-color: #eeeeee; }");
            sb.AppendLine("h2 { border-bottom: 1px solid #999999; padding-bottom: 4px; }");
            sb.AppendLine("img { border: 1px solid #cccccc; max-width: 800px; }");
            sb.AppendLine("</style>");
            sb.AppendLine("</head>");
            sb.AppendLine("<body>");
            sb.AppendLine("<h1>간섭검사 리포트</h1>");
            sb.AppendLine("<table>");
            sb.AppendLine(string.Format("<tr><th>검사 이름</th><td>{0}</td></tr>", HtmlEncode(item.Name)));
            sb.AppendLine(string.Format("<tr><th>검사 항목 수</th><td>{0}</td></tr>", count));
            sb.AppendLine(string.Format("<tr><th>생성 시각</th><td>{0}</td></tr>", HtmlEncode(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))));
            sb.AppendLine("</table>");
        }

        private void WriteReportSection(StringBuilder sb, int index, ClashTestResultItem result, string image)
        {
            // Each section is a heading numbered with the 1-based index and the result kind,
            // followed by a table of both node names and the distance.
            sb.AppendLine(string.Format("<h2>{0}. {1}</h2>", index, HtmlEncode(result.GetResultKindString())));
            sb.AppendLine("<table>");
            sb.AppendLine(string.Format("<tr><th>부재 A</th><td>{0}</td></tr>", HtmlEncode(result.NodeNameA)));
            sb.AppendLine(string.Format("<tr><th>부재 B</th><td>{0}</td></tr>", HtmlEncode(result.NodeNameB)));
            sb.AppendLine(string.Format("<tr><th>간섭 거리</th><td>{0}</td></tr>", FormatNumber(result.Distance)));
            sb.AppendLine("</table>");
            if (string.IsNullOrEmpty(image) == false)
            {
                // The PNG is embedded as a base64 data URI, so the report is a single file; no img
                // tag is written when the image string is empty.
                sb.AppendLine(string.Format("<p><img src=\"data:image/png;base64,{0}\" /></p>", image));
            }
        }

        private async Task<string> CaptureResultImageAsync(ClashTestResultItem result)
        {
            // 결과 항목의 부재를 중심으로 뷰를 이동한 뒤 캡처
            List<Node> targets = new List<Node>();
            // Flies to whichever of the two nodes exist; when neither exists, the current view is
            // captured as it is.
            if (result.NodeA != null) targets.Add(result.NodeA);
            if (result.NodeB != null) targets.Add(result.NodeB);
            if (targets.Count > 0)
            {
                // The fly uses a 1 ms duration, and the 500 ms await follows before the capture.
                VIZCtrl.View.FlyToObject3d(targets, 1F, TimeSpan.FromMilliseconds(1));
                await Task.Delay(500);
            }

            using (System.Drawing.Image img = VIZCtrl.View.CaptureImage())
            {
                // A null capture yields an empty string, which WriteReportSection treats as no
                // image.
                if (img == null) return string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    // The image is saved as PNG into memory, and the bytes are returned as a
                    // Base64 string.
                    img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// 간섭검사 항목의 이름을 수정
        /// </summary>
        /// <param name="item">이름을 수정할 간섭검사 항목 객체</param>
        internal void SetName(ClashTest item)
        {
            // Copies the name onto the registered test; ID -1 is ignored, and an unregistered id
            // makes the indexer throw KeyNotFoundException.
            if (item.ID == -1) return;

            ClashTests[item.ID].Name = item.Name;
        }

        
        internal void SetTestType(InterferenceCheckTask task, ClashTest item)
        {
            // Copies the test's thresholds into the engine task: clearance and proximity each get
            // an on flag and a distance, and the penetration tolerance becomes ClashDistance.
            if (item.ID == -1) return;

            task.IsClearanceCheckEnabled = item.UseClearanceValue;
            task.ClearanceDistance = item.ClearanceValue;
            task.IsProximityCheckEnabled = item.UseRangeValue;
            task.ProximityDistance = item.RangeValue;
            task.ClashDistance = item.PenetrationTolerance;
            // The cast maps by underlying integer value, so the two result-mode enums must share
            // numbering.
            task.ResultMode = (InterferenceResultMode)item.ResultMode;
        }

        internal bool SetGroup(InterferenceCheckTask task, ClashTest item)
        {
            // Resolves each wrapper node to one engine node and loads the task's groups according
            // to the test kind. It returns false before any group is set when a node cannot be
            // resolved or GroupA is empty.
            if (item.ID == -1) return false;
            List<GalviTec.Node> group1 = new List<GalviTec.Node>();
            List<GalviTec.Node> group2 = new List<GalviTec.Node>();

            foreach(var src in item.GroupA)
            {
                // Only the first node of the first entity of each query is used, and a node with
                // no match aborts the whole call.
                var queryResult = OBJECT3D_Query(src);
                if(queryResult.NodeCount == 0)
                {
                    return false;
                }
                GalviTec.Node node = queryResult.Entities[0].Nodes[0];
                group1.Add(node);

            }
            foreach (var src in item.GroupB)
            {
                var queryResult = OBJECT3D_Query(src);
                if (queryResult.NodeCount == 0)
                {
                    return false;
                }
                GalviTec.Node node = queryResult.Entities[0].Nodes[0];
                group2.Add(node);
            }
            if(group1.Count == 0)
            {
                return false;
            }
            task.SetGroup1(group1);

            // Group-versus-group and moving tests check GroupA against their own resolved GroupB,
            // which must not be empty.
            if (item.TestKind == ClashTest.ClashTestKind.GROUP_VS_GROUP
                || item.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)   // 현재 선택 검사 단위간 검사
            {
                if (group2.Count == 0) return false;
                task.SetGroup2(group2);
            }
            else if (item.TestKind == ClashTest.ClashTestKind.SELECTED_MODEL_VS_OTHER)  // 선택 검사
            {
                // Selects group1 so that a query for deselected nodes returns everything else in
                // the scene, then deselects group1 again; every node of every deselected entity
                // becomes group 2.
                VIZCore.Scene.SelectNodes(group1, true, false);
                QueryResult queryResult = VIZCore.Scene.Query(NodeFilter.Deselected);
                if(queryResult.Entities.Count == 0)
                {
                    return false;
                }

                var otherNodeList = queryResult.Entities.SelectMany(ent => (ent.Nodes)).ToList();

                task.SetGroup2(otherNodeList);
                VIZCore.Scene.SelectNodes(group1, false, false);

            }
            else if (item.TestKind  == ClashTest.ClashTestKind.ALL_MODEL_SELF)  // 전체
            {
                task.SetGroup2(group1);  // 결과에서 중복되는 검사가 있을 수 있으나 SDK 의 성능을 믿고 검사를 돌리기로 한다. 
            }
            return true;
        }

        /// <summary>
        /// 기존 간섭검사 항목을 수정
        /// </summary>
        /// <param name="item">수정할 간섭검사 항목 객체</param>
        /// <returns>검사 그룹을 구성할 수 없으면 거짓, 아니면 참이 반환된다.</returns>
        public bool Update(ClashTest item)
        {
            // Re-runs one test in place: the stored test object is replaced, a fresh task is built
            // from it, and the engine is started asynchronously. The method returns as soon as the
            // request is made, and the result arrives later through FireFinishedEvent, which
            // stores it under updateID.
            if (ClashTests.ContainsKey(item.ID))
            {
                ClashTests[item.ID] = item;
            }
            updateID = item.ID;

            InterferenceCheckTask task = new InterferenceCheckTask();
            this.SetTestType(task, item);
            // When the groups cannot be built, the engine is not started and false is returned.
            if (SetGroup(task, item) == false)
            {
                return false;
            }

            if (IsAssembly)
            {
                task.Group1Type = InterferenceCheckNodeType.Assembly;
                task.Group2Type = InterferenceCheckNodeType.Assembly;
            }
            else
            {
                task.Group1Type = InterferenceCheckNodeType.Part;
                task.Group2Type = InterferenceCheckNodeType.Part;

            }
            // item.ID must be registered, or this indexer throws. The new task replaces the one
            // Add built, so later runs through _PerformInterferenceCheck use it too.
            ClashTests[item.ID].Task = task;
            // This is set just before the engine starts, so that the engine's finish is routed to
            // the update branch of FireFinishedEvent for updateID.
            IsUpdate = true;
            VIZCore.InterferenceChecker.CheckInterferenceAsync(task);

            return true;
        }

        /// <summary>
        /// 기존 간섭검사 항목을 삭제
        /// </summary>
        /// <param name="id">삭제할 간섭검사 항목의 인덱스 번호</param>
        /// <returns>삭제할 항목이 존재하지 않으면 거짓, 아니면 참이 반환된다.</returns>
        internal bool Delete(int id)
        {
            // Removes the test together with its stored result and symbols, then shifts every
            // higher id down by one in all three maps so ids stay contiguous. With tests 0, 1, 2
            // and 3, deleting 1 turns test 2 into 1 and test 3 into 2, and clashID goes from 4 to
            // 3.
            if (ClashTests.ContainsKey(id) == false) return false;

            //넘버링을 위한 작업
            ClashTests.Remove(id);
            clashID--;
            DicClashID.Remove(id);
            DicClashSymbol.Remove(id);
            List<ClashTest> tmpClashTests = new List<ClashTest>();
            foreach (var item in ClashTests)
            {
                if (item.Key > id)
                {
                    ClashTest tmp = item.Value;
                    // _ID is changed on the same ClashTest objects, so a caller holding a test
                    // sees its new id.
                    tmp._ID -= 1;
                    tmpClashTests.Add(tmp);
                }
                else
                {
                    tmpClashTests.Add(item.Value);
                }
            }

            var tmpInerface = new Dictionary<int, InterferenceResult>();
            foreach (var item in DicClashID)
            {
                if (item.Key > id)
                {
                    // Results and symbol lists are moved to their new keys as the same objects;
                    // they are not copied.
                    InterferenceResult tmp = item.Value;
                    int key = item.Key;
                    key -= 1;
                    tmpInerface.Add(key, tmp);
                }
                else
                {
                    tmpInerface.Add(item.Key, item.Value);
                }
            }

            var tmpSymbol = new Dictionary<int, List<InterferenceItem>>();
            foreach (var item in DicClashSymbol)
            {
                if (item.Key > id)
                {
                    List<InterferenceItem> tmp = item.Value;
                    int key = item.Key;
                    key -= 1;
                    tmpSymbol.Add(key, tmp);
                }
                else
                {
                    tmpSymbol.Add(item.Key, item.Value);
                }
            }
            //dictionary 의 아이템의 위치를 조정
            ClashTests.Clear();
            DicClashID.Clear();
            DicClashSymbol.Clear();
            foreach (var item in tmpClashTests)
            {
                if (!ClashTests.ContainsKey(item.ID))
                {
                    ClashTests.Add(item.ID, item);
                }
            }
            foreach (var item in tmpInerface)
            {
                if (!DicClashID.ContainsKey(item.Key))
                {
                    DicClashID.Add(item.Key, item.Value);
                }
            }
            foreach (var item in tmpSymbol)
            {
                if (!DicClashSymbol.ContainsKey(item.Key))
                {
                    DicClashSymbol.Add(item.Key, item.Value);
                }
            }
            return true;
        }

        /// <summary>
        /// 기존 간섭검사 항목을 삭제
        /// </summary>
        /// <param name="item">삭제할 간섭검사 항목 객체</param>
        public void Delete(ClashTest item)
        {
            if (item == null)
                return;
            // A null test is ignored, and the result of the id-based Delete is discarded.
            Delete(item.ID);
        }

        /// <summary>
        /// 결과 목록 비우기!
        /// Clear All Result List!!
        /// </summary>
        public void DeleteResultItem(ClashTest item)
        {
            //clear all items..
            if (item == null)
                return;

            // Clears every result list of the test, including the combined list under -1, and
            // drops its stored engine result and symbol items; the test itself stays registered
            // under the same id.
            if (item.ID == -1) return;

            item.ResultItems.Clear();
            DicClashID.Remove(item.ID);
            DicClashSymbol.Remove(item.ID);
        }

        /// <summary>
        /// 등록된 모든 간섭검사 항목을 삭제
        /// </summary>
        public void Clear()
        {
            // Public entry point; IClear does the work.
            IClear();
        }
        /// <summary>
        /// 등록된 모든 간섭검사 항목을 삭제(_)
        /// </summary>
        internal void IClear()
        {
            // Empties the tests, results and symbols together, so no result outlives its test.
            ClashTests.Clear();
            DicClashID.Clear();
            DicClashSymbol.Clear();
        }

        /// <param name="id">간섭검사 항목의 인덱스 번호</param>
        internal int GetResultItemCount(int id)
        {
            // Requires a stored result for the id; the indexer throws KeyNotFoundException before
            // the test's first finish or after its results are deleted.
            return DicClashID[id].Items.Count;
        }

        /// <param name="id">간섭검사 항목의 인덱스 번호</param>
        /// <param name="progressForm">진행 폼 보이기 여부</param>
        internal bool _PerformInterferenceCheck(int id, bool progressForm)
        {
            // Creates the control's 500 ms clash timer once and subscribes its Elapsed handler
            // once; the timer is not started here.
            if(VIZCtrl.clashTimer == null){
                VIZCtrl.clashTimer = new System.Timers.Timer();
                VIZCtrl.clashTimer.Interval = 500;
                VIZCtrl.clashTimer.Elapsed += VIZCtrl.ClashTimer_Elapsed;
            }

            IsBusy = true;
            // 선택 검사 작업 중 검사 수행할 이이템이 없을 경우
            if (ClashTests.Count == 0) return false;
            // Callers check ContainsKey first, because this indexer throws for an unknown id
            // rather than returning null.
            if (ClashTests[id] == null) return false;

            // The progress form is raised with localized title and message text only when
            // progressForm is true and there is a listener.
            if (progressForm && OnClashProgressFormEvent != null)
            {
                OnClashProgressFormEvent?.Invoke(this, new ProgressFormEventArgs(LanguageManager.GetString("T00224-1", "간섭검사..."), LanguageManager.GetString("T00224-2", "검사 수행 준비중..."), true));
            }
            try
            {
                // Start time, PROCESSING status and runningID are all set before the engine call,
                // so the finish FireFinishedEvent receives is credited to this test and timed from
                // this point.
                ClashTests[id]._TestDate = DateTime.Now;
                ClashTests[id]._Status = ClashTest.TestStatus.PROCESSING;
                runningID = id;

                // Not awaited: the method returns true once the request is issued, and the outcome
                // arrives through FireFinishedEvent.
                VIZCore.InterferenceChecker.CheckInterferenceAsync(ClashTests[id].Task);

                return true;
            }
            catch (Exception)
            {
                OnClashProgressFormEvent?.Invoke(this, new ProgressFormEventArgs(false));
                IsBusy = false;
                return false;
            }
            finally
            {
                // Runs on every exit from the try, so the form is hidden right after the request
                // is issued, not when the check ends.
                OnClashProgressFormEvent?.Invoke(this, new ProgressFormEventArgs(false));
            }
        }

        /// <summary>
        /// 선택한 간섭검사 항목의 검사 수행
        /// </summary>
        /// <param name="id">간섭검사 항목의 인덱스 번호</param>
        /// <returns>간섭검사 항목을 정상적으로 찾을 수 있으면 참, 아니면 거짓이 반환된다.</returns>
        public bool PerformInterferenceCheck(int id)
        {
            // Runs one test as SingleItem, so its finish raises OnClashTestFinishedEvent. Unlike
            // the overload that takes progressForm, it always shows the progress form and does not
            // refuse moving-group tests.
            _PerformanceKind = PerformanceKind.SingleItem;

            if (!ClashTests.ContainsKey(id))
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            bool ok = _PerformInterferenceCheck(id, true);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.EngineRejected;
            return ok;
        }

        /// <summary>
        /// Raised once after every path step of a moving test has been checked and the node has
        /// been put back, carrying the test id.
        /// </summary>
        public event EventHandler<ClashEventArgs> OnClashMoveTestReportFinished;

        public async Task<bool> PerformInterferenceCheck(int id, ResultGroupingOptions option)
        {
            // Checks a moving test step by step. The node is put at its starting placement and
            // checked; each step is then moved into and checked in turn, with its results saved on
            // the step; finally the node is put back and OnClashMoveTestReportFinished is raised.
            if (!ClashTests.ContainsKey(id))
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            _PerformanceKind = PerformanceKind.SingleItem;

            // The test's own step list, not a copy.
            List<ClashMoveTestItem> tasks = ClashTests[id].MoveTest;
            if (tasks == null || tasks.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            var firstItem = tasks.FirstOrDefault();
            if (firstItem != null)
            {
                // The starting placement is the first step's FirstPosition, which every step
                // shares.
                ClashTests[id].GroupB[0].TrasformByRawMatrix(firstItem.FirstPosition);
                // The start check must finish first: the engine ignores a request while a check
                // runs, and its finish would otherwise be taken as the first step's result.
                // Continuations run later, once FireFinishedEvent has cleared IsUpdate.
                var startDone = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                ClashFinishedEventHandler startHandler = null;
                // The handler removes itself on its first call, so it reacts to only one finish.
                startHandler = (sender, e) => { OnClashTestFinishedEvent -= startHandler; startDone.TrySetResult(true); };
                OnClashTestFinishedEvent += startHandler;
                Update(ClashTests[id]);
                await startDone.Task;
            }

            // Steps run strictly one after another. Each one moves the node by that step's
            // Distance and Angle, starting from the node's placement after the previous step, so
            // the steps build on each other.
            foreach (var item in tasks)
            {
                if (item == null) continue;
                // 개별 이동 테스트 수행
                await RunSingleTestAsync(id, item, option);

                // 필요하다면 약간의 딜레이(로딩 기다림 등) 추가 가능
                await Task.Delay(200);
            }

            if (firstItem != null)
            {
                // The node is put back at the starting placement after the last step.
                ClashTests[id].GroupB[0].TrasformByRawMatrix(firstItem.FirstPosition);
            }

            // 4. 모든 이동 작업이 완료되면 최종 완료 이벤트 발생
            OnClashMoveTestReportFinished?.Invoke(this, new GalviTec.NET.Event.EventManager.ClashEventArgs(id));
            LastOperationResult = OperationResult.Success;
            return true;
        }

        private async Task<bool> RunSingleTestAsync(int testId, ClashMoveTestItem item, ResultGroupingOptions option)
        {
            // Completed by the handler below on the next finished event; the await further down
            // resumes when it is set.
            var tcs = new TaskCompletionSource<bool>();
            GalviTec.NET.Event.EventManager.ClashFinishedEventHandler handler = null;
            try
            {
                // The step is tagged with the test id, and its earlier results are discarded
                // before the new run.
                item.TestID = testId;
                item.MoveTestResult = new List<ClashTestResultItem>();

                // Moves and rotates the moving group's first node by the step's recorded Distance
                // and Angle; steps added with only a matrix carry default values here.
                Node node = ClashTests[testId].GroupB[0];
                node.Move(item.Distance, false);
                node.Rotate(item.Angle.X, item.Angle.Y, item.Angle.Z, false);
                ClashTests[testId].GroupB[0] = node;
                // Update rebuilds the task for the moved node and starts a check whose finish goes
                // through the update branch of FireFinishedEvent.
                Update(ClashTests[testId]);

                handler = (sender, e) =>
                {

                    // 2. 한 번 실행 후 이벤트 구독 해제 (가장 중요!)
                    //    그렇지 않으면 다음 테스트(i=1)나 다른 곳에서 발생할 때 또 실행됨
                    OnClashTestFinishedEvent -= handler;
                    // Reads the combined results that GetResultItemFromCore rebuilt just before
                    // the event was raised; copying them keeps the step's results separate from
                    // later rebuilds of that list. Any exception is swallowed, and the finally
                    // block always completes tcs, so the await never waits on a failed handler.
                    try
                    {
                        // 3. 결과 수집
                        List<ClashTestResultItem> summaryResult = ClashTests[testId].ResultItems[-1];

                        //결과를 item 에 저장한다
                        if (item.MoveTestResult == null) item.MoveTestResult = new List<ClashTestResultItem>();
                        if (summaryResult != null && summaryResult.Count > 0)
                        {
                            item.MoveTestResult.AddRange(summaryResult.ToList());
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // 4. [핵심] TCS 완료 신호 보내기
                        //    이제 이 대기문이 풀리면서 다음 i 루프로 넘어감
                        tcs.TrySetResult(true);
                    }
                };

                // 5. 이벤트 구독
                OnClashTestFinishedEvent += handler;

                // 6. 검사 시작 (비동기 요청)
                _PerformInterferenceCheck(testId, true);

                // 7. 완료 신호가 올 때까지 대기
                await tcs.Task;
                return true;
            }
            catch (Exception)
            {
                // If setup throws, the handler is unsubscribed so that a later finish does not
                // touch this step.
                if (handler != null) OnClashTestFinishedEvent -= handler;
                return false;
            }
        }

        /// <summary>
        /// 선택한 간섭검사 항목의 검사 수행
        /// </summary>
        /// <param name="id">간섭검사 항목의 인덱스 번호</param>
        /// <param name="progressForm">진행 폼 보이기 여부</param>
        /// <returns>간섭검사 항목을 정상적으로 찾을 수 있으면 참, 아니면 거짓이 반환된다.</returns>
        public bool PerformInterferenceCheck(int id, bool progressForm)
        {
            // Like the single-id overload, but the progress form is optional and moving-group
            // tests are refused with NotSupported; those are run through the overload that takes
            // ResultGroupingOptions.
            _PerformanceKind = PerformanceKind.SingleItem;

            if (!ClashTests.ContainsKey(id))
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            if (ClashTests[id].TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
            {
                //이동 테스트는 이 메서드로는 지원하지 안음
                LastOperationResult = OperationResult.NotSupported;
                return false;
            }


            bool ok = _PerformInterferenceCheck(id, progressForm);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.EngineRejected;
            return ok;
        }

        /// <summary>
        /// 간섭검사를 수행
        /// </summary>
        /// <returns>검사 항목을 정상적으로 찾을 수 있으면 참, 아니면 거짓이 반환된다.</returns>
        public bool PerformInterferenceCheck()
        {
            // Puts every test in WAIT, then starts the first test in enumeration order that is not
            // a moving-group test. With test 0 moving and test 1 group-versus-group, test 1 is
            // started. As an AllItems run, its finish raises no completed event.
            if (ClashTests.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            _PerformanceKind = PerformanceKind.AllItems;
            foreach (var item in ClashTests)
            {
                item.Value._Status = ClashTest.TestStatus.WAIT;
            }

            int firstNo = -1;
            foreach (var item in ClashTests.Values)
            {
                if (item._Status == ClashTest.TestStatus.WAIT &&
                    item.TestKind != ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP)
                {
                    firstNo = item.ID;
                    break;
                }
            }

            // 이동 검사 항목만 남아있을 경우 검사 수행하지 않음
            if (firstNo == -1)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            bool ok = _PerformInterferenceCheck(firstNo, true);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.EngineRejected;
            return ok;
        }

        /// <summary>
        /// 선택한 인덱스에 해당하는 항목에 대한 간섭검사를 수행합니다.
        /// </summary>
        /// <param name="items">간섭검사를 진행할 항목이 들어 있는 List</param>
        /// <returns>간섭검사 항목을 정상적으로 찾을 수 있으면 참, 아니면 거짓이 반환된다.</returns>
        public bool PerformInterferenceCheck(List<int> items)
        {
            // Marks the listed, registered tests as WAIT, skipping moving-group tests and repeated
            // ids, then starts the first WAIT test in enumeration order; ids that are not
            // registered are ignored.
            if (ClashTests.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            _PerformanceKind = PerformanceKind.SelectedItems;

            Dictionary<int, int> dic = new Dictionary<int, int>();
            foreach (int i in items)
            {
                if (ClashTests.ContainsKey(i) && ClashTests[i].TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP) continue;
                if (!dic.ContainsKey(i))
                {
                    dic.Add(i, i);
                    if (ClashTests.ContainsKey(i))
                    {
                        ClashTests[i]._Status = ClashTest.TestStatus.WAIT;
                    }
                }
            }

            int firstNo = -1;
            foreach (ClashTest clashTest in ClashTests.Values)
            {
                if (clashTest._Status == ClashTest.TestStatus.WAIT)
                {
                    firstNo = clashTest.ID;
                    break;
                }
            }

            if (firstNo == -1)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            bool ok = _PerformInterferenceCheck(firstNo, true);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.EngineRejected;
            return ok;
        }

        /// <summary>
        /// 선택한 항목의 인덱스 리스트에 해당하는 항목에 대한 간섭검사를 수행
        /// </summary>
        /// <param name="items">간섭검사를 진행할 항목(VIZCore.Manager.Interference)이 들어 있는 List</param>
        /// <returns>간섭검사 항목을 정상적으로 찾을 수 있으면 참, 아니면 거짓이 반환된다.</returns>
        public bool PerformInterferenceCheck(List<ClashTest> items)
        {
            // Same as the id-list overload, except that the statuses are set on the given
            // ClashTest objects, and only when their id is registered.
            if (ClashTests.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            _PerformanceKind = PerformanceKind.SelectedItems;

            Dictionary<int, int> dic = new Dictionary<int, int>();
            foreach (ClashTest i in items)
            {
                if (i.TestKind == ClashTest.ClashTestKind.GROUP_VS_MOVING_GROUP) continue;
                if (!dic.ContainsKey(i.ID))
                {
                    dic.Add(i.ID, i.ID);
                    if (ClashTests.ContainsKey(i.ID))
                    {
                        i._Status = ClashTest.TestStatus.WAIT;
                    }
                }
            }

            int firstNo = -1;
            foreach (ClashTest clashTest in ClashTests.Values)
            {
                if (clashTest._Status == ClashTest.TestStatus.WAIT)
                {
                    firstNo = clashTest.ID;
                    break;
                }
            }

            if (firstNo == -1)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            bool ok = _PerformInterferenceCheck(firstNo, true);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.EngineRejected;
            return ok;
        }

        /// <summary>
        /// 간섭검사 항목을 인덱스 번호를 통해 검색하여 반환한다.
        /// </summary>
        /// <param name="id">검색할 간섭검사 항목의 인덱스 번호</param>
        /// <returns>해당 항목의 간섭검사 객체</returns>
        public ClashTest GetClashTest(int id)
        {
            // Same lookup as GetItem: null for an unknown id.
            return ClashTests.ContainsKey(id) ? ClashTests[id] : null;
        }

        /// <summary>
        /// 등록된 모든 간섭검사 항목 목록을 반환한다.
        /// </summary>
        /// <returns>등록된 모든 간섭검사 항목 목록</returns>
        public List<ClashTest> GetClashTest()
        {
            // A new list of the registered tests; changing the list does not change the
            // registrations.
            return ClashTests.Values.ToList();
        }

        internal void GetProgressItemFromCore(ClashTest item)
        {
            // Turns the stored engine result into result items keyed by the node index pair A#B,
            // keeping the first item for each pair, and stores them as the combined list under sub
            // id -1. Pairs are ordered: items for (3,7), (3,7) and (7,3) give two entries, 3#7 and
            // 7#3.
            Dictionary<string, ClashTestResultItem> resultDictionary = new Dictionary<string, ClashTestResultItem>();

            for (int i = 0; i < DicClashID[item.ID].Items.Count; i++)
            {
                ClashTestResultItem tmp = new ClashTestResultItem(DicClashID[item.ID].Items[i]);
                string key = string.Format("{0}#{1}", tmp.NodeIndexA, tmp.NodeIndexB);
                if (!resultDictionary.ContainsKey(key))
                {
                    resultDictionary.Add(key, tmp);
                }
            }

            if (item.ResultItems.ContainsKey(-1) == false)
            {
                item.ResultItems.Add(-1, resultDictionary.Values.ToList<ClashTestResultItem>());
            }
            else
            {
                item.ResultItems[-1] = resultDictionary.Values.ToList<ClashTestResultItem>();
            }
        }
        internal void GetResultItemFromCore(ClashTest item)
        {
            // Called by FireFinishedEvent after each finish; the stored result for item.ID must
            // exist or the indexer throws. The combined list under -1 is replaced by a new list
            // each time.
            Dictionary<string, ClashTestResultItem> resultDictionary = new Dictionary<string, ClashTestResultItem>();

            for (int i = 0; i < DicClashID[item.ID].Items.Count; i++)
            {
                ClashTestResultItem tmp = new ClashTestResultItem(DicClashID[item.ID].Items[i]);
                string key = string.Format("{0}#{1}", tmp.NodeIndexA, tmp.NodeIndexB);
                if (!resultDictionary.ContainsKey(key))
                {
                    resultDictionary.Add(key, tmp);
                }
            }

            if (item.ResultItems.ContainsKey(-1) == false)
            {
                item.ResultItems.Add(-1, resultDictionary.Values.ToList<ClashTestResultItem>());
            }
            else
            {
                item.ResultItems[-1] = resultDictionary.Values.ToList<ClashTestResultItem>();
            }
        }

        public List<ClashTestResultItem> GetProgressResultItem(ClashTest item, ResultGroupingOptions option)
        {
            // Rebuilds the combined list from the stored result in the same way, then returns it
            // through GetResultItem with the chosen grouping.
            List<ClashTestResultItem> results = new List<ClashTestResultItem>();

            Dictionary<string, ClashTestResultItem> resultDictionary = new Dictionary<string, ClashTestResultItem>();

            for (int i = 0; i < DicClashID[item.ID].Items.Count; i++)
            {
                ClashTestResultItem tmp = new ClashTestResultItem(DicClashID[item.ID].Items[i]);
                string key = string.Format("{0}#{1}", tmp.NodeIndexA, tmp.NodeIndexB);
                if (!resultDictionary.ContainsKey(key))
                {
                    resultDictionary.Add(key, tmp);
                }
            }

            if (item.ResultItems.ContainsKey(-1) == false)
            {
                item.ResultItems.Add(-1, resultDictionary.Values.ToList<ClashTestResultItem>());
            }
            else
            {
                item.ResultItems[-1] = resultDictionary.Values.ToList<ClashTestResultItem>();
            }

            return GetResultItem(item, option);
        }

        /// <summary>
        /// 검사 결과 항목을 반환
        /// </summary>
        /// <param name="clashTest">간섭검사 항목 객체</param>
        /// <param name="option">검사 방식 선택 옵션(부재단위 또는 조립품단위)</param>
        public List<ClashTestResultItem> GetResultItem(ClashTest clashTest, ResultGroupingOptions option)
        {
            // Sub id -1 is the combined list built after each finish.
            return GetResultItem(clashTest, -1, option);
        }

        /// <summary>
        /// 검사 결과 항목을 반환
        /// </summary>
        /// <param name="clashTest">간섭검사 항목 객체</param>
        /// <param name="subId">간섭검사의 하위 항목의 인덱스 번호</param>
        /// <param name="option">검사 방식 선택 옵션(부재단위 또는 조립품단위)</param>
        public List<ClashTestResultItem> GetResultItem(ClashTest clashTest, int subId, ResultGroupingOptions option)
        {
            // A missing sub id gives an empty list. PART returns the stored list itself, not a
            // copy, so changes made by the caller alter the test's results.
            if (clashTest.ResultItems.ContainsKey(subId) == false) return new List<ClashTestResultItem>();

            if (option == ResultGroupingOptions.PART)
            {
                //  clashTest.ResultItems[-1] => 모든 하위 결과 항목들
                return clashTest.ResultItems[subId];
            }
            else if (option == ResultGroupingOptions.ASSEMBLY)
            {
                // ASSEMBLY collapses the list to one item per pair of parent nodes.
                return GetAssemblyGroupingList(clashTest.ResultItems[subId]);
            }
            // Any other option value gives an empty list.
            return new List<ClashTestResultItem>();
        }

        internal List<ClashTestResultItem> GetAssemblyGroupingList(List<ClashTestResultItem> source)
        {
            // Groups results by the ParentIndex pair of node A and node B and returns one
            // representative per group; both nodes must be non-null. Three clashes between parts
            // under parents 5 and 9 become a single item.
            Dictionary<string, List<ClashTestResultItem>> tmpDic = new Dictionary<string, List<ClashTestResultItem>>();

            foreach (ClashTestResultItem item in source)
            {
                string key = String.Format("{0}#{1}", item.NodeA.ParentIndex, item.NodeB.ParentIndex);
                if (!tmpDic.ContainsKey(key))
                {
                    tmpDic.Add(key, new List<ClashTestResultItem>() { item });
                }
                else
                {
                    List<ClashTestResultItem> items = tmpDic[key];
                    items.Add(item);
                    tmpDic[key] = items;
                }
            }
            List<ClashTestResultItem> retList = new List<ClashTestResultItem>();
            foreach (KeyValuePair<string, List<ClashTestResultItem>> item in tmpDic)
            {
                retList.Add(GetAssemblyResultItem(item.Value));
            }
            return retList;
        }

        internal ClashTestResultItem GetAssemblyResultItem(List<ClashTestResultItem> source)
        {
            //source 중 가장 간섭 거리가 큰 항목을 검출한뒤, 그 항목의 부모 객체 정보를 반환한다.
            ClashTestResultItem clashItem = null;
            // Picks the item with the largest absolute distance, keeping the earlier one on a tie.
            // For distances -2.5, 1.0 and 3.0, -2.5 is taken first, 1.0 does not beat it, and 3.0
            // replaces it.
            foreach (ClashTestResultItem item in source)
            {
                if (clashItem == null)
                {
                    clashItem = item;
                }
                else if (Math.Abs(clashItem.Distance) < Math.Abs(item.Distance))
                {
                    clashItem = item;
                }
            }

            // Each side is lifted to its parent node, or stays on the node itself when it has no
            // parent.
            Node parentA = OBJECT3D_GetParentNode(clashItem.NodeA);
            Node parentB = OBJECT3D_GetParentNode(clashItem.NodeB);

            int entityA, indexA, entityB, indexB;
            if (parentA == null)
            {
                entityA = clashItem.NodeA.EntityID; indexA = clashItem.NodeA.Index;
            }
            else
            {
                entityA = parentA.EntityID; indexA = parentA.Index;
            }

            if (parentB == null)
            {

                entityB = clashItem.NodeB.EntityID; indexB = clashItem.NodeB.Index;
            }
            else
            {
                entityB = parentB.EntityID; indexB = parentB.Index;
            }

            // Both nodes are fetched again by entity id and index, and the new item is built from
            // the chosen item, the two nodes and the whole group.
            var nodeA = OBJECT3D_GetObjectByEntry(entityA, indexA);
            var nodeB = OBJECT3D_GetObjectByEntry(entityB, indexB);
            return new ClashTestResultItem(clashItem, nodeA, nodeB, source);

        }

        internal List<ClashTestResultItem> GetResultAllSubItem(ClashTest clashTest, ResultGroupingOptions option)
        {
            // Concatenates the results of every sub id except the combined -1 list. With ASSEMBLY,
            // each sub list is grouped on its own, so the same parent pair can appear once per sub
            // id.
            List<ClashTestResultItem> retVal = new List<ClashTestResultItem>();
            foreach (KeyValuePair<int, List<ClashTestResultItem>> item in clashTest.ResultItems)
            {
                if (item.Key == -1) continue;

                if (option == ResultGroupingOptions.PART)
                {
                    // item.Value => 하위 결과 항목들
                    retVal.AddRange(item.Value);
                }
                else if (option == ResultGroupingOptions.ASSEMBLY)
                {
                    retVal.AddRange(GetAssemblyGroupingList(item.Value));
                }
            }

            return retVal;
        }
        public void ClearResultSymbol()
        {
            // Hides every interference item the checker shows; the views are locked during the
            // change and rendered once after unlocking.
            VIZCore.ViewManager.LockRenderViews();
            VIZCore.InterferenceChecker.HideAllInterferenceItems();
            VIZCore.ViewManager.UnlockRenderViews();

            VIZCore.ViewManager.RenderViews();
        }
        public void ShowResultSymbol(int id, bool shouldDrawSymbol = false, bool shouldDrawInfo = false)
        {
            List<InterferenceItem> items = null;
            try
            {
                // Works on a copy of the symbol list; an unknown id throws inside the try, and the
                // method simply returns.
                items = DicClashSymbol[id].ToList();
                if (items.Count < 0) return;
            }
            catch
            {
                //해를 찾을 수 없습니다.
                return;
            }

            // Draws all of the test's symbols with Color4.Empty for both nodes and color change
            // off.
            VIZCore.ViewManager.LockRenderViews();
            foreach (InterferenceItem item in items)
            {
                try
                {
                    VIZCore.InterferenceChecker.ShowInterferenceItem(item, Color4.Empty, Color4.Empty, false, shouldDrawSymbol, shouldDrawInfo);
                }
                catch (Exception ex)
                {
                    // The first failing item is traced and ends the loop; the views are still
                    // unlocked and rendered.
                    Trace.WriteLine($"{this.GetType()} has {ex.Message}");
                    break;
                }
            }
            VIZCore.ViewManager.UnlockRenderViews();

            VIZCore.ViewManager.RenderViews();
        }
        public void ShowResultSymbol(int id, ClashTestResultItem resultItem, bool shouldDrawSymbol = false, bool shouldDrawInfo = false)
        {
            // Draws only the symbol that matches the result: the same node names for A and B, and
            // Position1 within 0.001 on each axis. A symbol at (10.0004, 2, 3) matches a result at
            // (10, 2, 3); the first match is drawn and the search stops.
            if (resultItem == null) return;

            if (DicClashSymbol.ContainsKey(id) == false) return;
            VIZCore.ViewManager.LockRenderViews();
            foreach (InterferenceItem item in DicClashSymbol[id])
            {
                if (item.Node1.Name != resultItem.NodeNameA)
                    continue;
                if (item.Node2.Name != resultItem.NodeNameB)
                    continue;
                if (Math.Abs(item.Position1.X - resultItem.Position1.X) > 0.001
                    || Math.Abs(item.Position1.Y - resultItem.Position1.Y) > 0.001
                    || Math.Abs(item.Position1.Z - resultItem.Position1.Z) > 0.001)
                    continue;

                VIZCore.InterferenceChecker.ShowInterferenceItem(item, Color4.Empty, Color4.Empty, false, shouldDrawSymbol, shouldDrawInfo);
                break;
            }
            VIZCore.ViewManager.UnlockRenderViews();

            VIZCore.ViewManager.RenderViews();
        }
        public void ShowResultSymbol(int id, System.Drawing.Color node1Color, System.Drawing.Color node2Color, bool shouldChangeColor = false, bool shouldDrawSymbol = false, bool shouldDrawInfo = false)
        {
            // Draws every symbol of the test with the given node colors, passing shouldChangeColor
            // to the checker along with them.
            if (DicClashSymbol.ContainsKey(id) == false) return;
            VIZCore.ViewManager.LockRenderViews();
            var color1 = new Color4(node1Color);
            var color2 = new Color4(node2Color);
            foreach (InterferenceItem item in DicClashSymbol[id])
            {
                VIZCore.InterferenceChecker.ShowInterferenceItem(item, color1, color2, shouldChangeColor, shouldDrawSymbol, shouldDrawInfo);
            }
            VIZCore.ViewManager.UnlockRenderViews();

            VIZCore.ViewManager.RenderViews();
        }
        public void ShowResultSymbol(int id, ClashTestResultItem resultItem, System.Drawing.Color node1Color, System.Drawing.Color node2Color, bool shouldChangeColor = false, bool shouldDrawSymbol = false, bool shouldDrawInfo = false)
        {
            // Colored form of the single-result overload: the same name and 0.001 position match,
            // first match only.
            if (resultItem == null) return;
            if (DicClashSymbol.ContainsKey(id) == false) return;
            VIZCore.ViewManager.LockRenderViews();
            var color1 = new Color4(node1Color);
            var color2 = new Color4(node2Color);
            foreach (InterferenceItem item in DicClashSymbol[id])
            {
                if (item.Node1.Name != resultItem.NodeNameA)
                    continue;
                if (item.Node2.Name != resultItem.NodeNameB)
                    continue;
                if (Math.Abs(item.Position1.X - resultItem.Position1.X) > 0.001
                    || Math.Abs(item.Position1.Y - resultItem.Position1.Y) > 0.001
                    || Math.Abs(item.Position1.Z - resultItem.Position1.Z) > 0.001)
                    continue;


                VIZCore.InterferenceChecker.ShowInterferenceItem(item, color1, color2, shouldChangeColor, shouldDrawSymbol, shouldDrawInfo);
                break;
            }
            VIZCore.ViewManager.UnlockRenderViews();

            VIZCore.ViewManager.RenderViews();
        }
        public void FocusResult(int id, ClashTestResultItem resultItem, bool shouldDrawSymbol = true, bool shouldDrawInfo = true)
        {
            // Flies the view to the box spanned by the result's two positions with a default
            // TimeSpan, clears all symbols, then shows only this result's symbol.
            if (VIZCore == null) return;
            if (resultItem == null) return;
            VIZCtrl.View.FlyToBoundingBox(resultItem.Position1, resultItem.Position2, 1F, default(TimeSpan));

            ClearResultSymbol();
            ShowResultSymbol(id, resultItem, shouldDrawSymbol, shouldDrawInfo);
        }

        /// <summary>
        /// 간섭검사를 몇번 수행할 것 인지 확인을 위해 사용
        /// _PerformanceKind == PerformanceKind.AllItems, PerformanceKind.SelectedItems 중 하나일 때
        /// 간섭검사를 몇번 수행되었는지 FireFinishedEvent 에서 확인하여 이벤트를 발생 하도록 처리 하기위함
        /// 일단은 위의 경우 FireCompletedEvent 를 작동 하지 않도록 되어 있기 때문에 해당 구문은 딱히 필요는 없을듯하다.
        /// </summary>
        internal enum PerformanceKind
        {
            /// <summary>
            /// Set by each PerformInterferenceCheck overload and read by FireFinishedEvent when a
            /// finish arrives, so the value in force is the one from the latest call, not from the
            /// call that started that check.
            /// </summary>
            SingleItem = 0,
            AllItems = 1,
            SelectedItems = 2
        }

        /// <summary>
        /// The grouping choice read by GetResultItem and the export methods; ASSEMBLY items are
        /// built on each call by GetAssemblyGroupingList and are not stored on the test.
        /// </summary>
        public enum ResultGroupingOptions
        {
            /// <summary>
            /// 부재(part) 단위 항목들을 반환할 때 선택
            /// </summary>
            PART = 0,
            /// <summary>
            /// 조립품(assembly) 단위 항목들을 반환할 때 선택
            /// </summary>
            ASSEMBLY = 1
        }

    }
}

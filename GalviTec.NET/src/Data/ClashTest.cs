using System;
using System.Collections.Generic;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// One clash (interference) test: which nodes are tested against which, the distances that
    /// decide clearance/proximity/penetration, its state, and its results. The ID is -1 until the
    /// clash manager adds the test.
    /// </summary>
    public class ClashTest
    {
        /// <summary>
        /// What is tested against what.
        /// </summary>
        public enum ClashTestKind
        {
            /// <summary>Group A against group B.</summary>
            GROUP_VS_GROUP,
            /// <summary>Every part of the model against every other.</summary>
            ALL_MODEL_SELF,
            /// <summary>The selected nodes among themselves.</summary>
            SELECTED_MODEL,
            /// <summary>The selected nodes against the rest of the model.</summary>
            SELECTED_MODEL_VS_OTHER,
            /// <summary>A fixed group A against group B moved step by step (see MoveTest).</summary>
            GROUP_VS_MOVING_GROUP,
        }

        /// <summary>
        /// Where the test stands.
        /// </summary>
        public enum TestStatus
        {
            WAIT,
            PROCESSING,
            FINISH,
        }

        /// <summary>
        /// Which distance a result reports; matches the core's InterferenceResultMode member for
        /// member (the clash manager casts by value).
        /// </summary>
        public enum ClashResultMode
        {
            MIN_DISTANCE,
            MAX_DISTANCE,
            GROUP_A_BASE,
            GROUP_B_BASE,
        }

        internal int _ID = -1;
        internal TestStatus _Status = TestStatus.WAIT;
        internal DateTime _TestDate;
        internal TimeSpan _ElapsedTime;

        /// <summary>ID given by the clash manager; -1 before the test is added.</summary>
        public int ID { get { return _ID; } }

        public string Name { get; set; }
        public ClashTestKind TestKind { get; set; }

        /// <summary>First group (or the tested selection).</summary>
        public List<Node> GroupA { get; set; } = new List<Node>();
        /// <summary>Second group (the moving group of a moving test).</summary>
        public List<Node> GroupB { get; set; } = new List<Node>();

        public bool UseClearanceValue { get; set; }
        /// <summary>Gap below which two nodes count as too close (clearance).</summary>
        public float ClearanceValue { get; set; }
        public bool UseRangeValue { get; set; }
        /// <summary>Gap below which two nodes count as near each other (proximity).</summary>
        public float RangeValue { get; set; }
        /// <summary>Overlap depth up to which touching nodes count as contact, not penetration.</summary>
        public float PenetrationTolerance { get; set; }
        public ClashResultMode ResultMode { get; set; }

        /// <summary>Steps of a moving-group test; null until the first step is recorded.</summary>
        public List<ClashMoveTestItem> MoveTest { get; set; }

        /// <summary>The core task built for this test.</summary>
        internal InterferenceCheckTask Task { get; set; }

        /// <summary>
        /// Results by step: -1 holds the results of the whole test, 0.. those of the moving
        /// test's steps.
        /// </summary>
        public Dictionary<int, List<ClashTestResultItem>> ResultItems { get; } = new Dictionary<int, List<ClashTestResultItem>>();

        public TestStatus Status { get { return _Status; } }

        /// <summary>When the test was last started.</summary>
        public DateTime TestDate { get { return _TestDate; } }

        /// <summary>How long the last run took.</summary>
        public TimeSpan ElapsedTime { get { return _ElapsedTime; } }

        /// <summary>
        /// <see cref="ElapsedTime"/> as hours:minutes:seconds.milliseconds, e.g. "00:01:05.250".
        /// </summary>
        public string ElapsedTimeString
        {
            get { return _ElapsedTime.ToString(@"hh\:mm\:ss\.fff"); }
        }

        /// <summary>
        /// Number of results of the whole test (entry -1 of <see cref="ResultItems"/>).
        /// </summary>
        public int ResultItemsCount
        {
            get
            {
                List<ClashTestResultItem> list;
                return ResultItems.TryGetValue(-1, out list) && list != null ? list.Count : 0;
            }
        }

        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }
}

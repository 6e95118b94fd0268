/*
 * Tests the analysis managers of one shared GalviTec control: clash, compare, projection, zone,
 * observer and animation. Every call on the control goes through host.Invoke, so scenes, manager
 * calls and most assertions run on the control's thread. Blocking waits on events and tasks happen
 * outside Invoke, so that thread is not held while the work runs. Most tests build two 10 mm boxes
 * with TwoBoxes, run a manager call, and check its results, its LastOperationResult or the files
 * it exports to a per-test temporary directory. Dispose empties the managers and closes the model
 * so the next test on the shared control starts from an empty scene.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Controls.Timeline;
using GalviTec.NET.Controls.Timeline.ActionPanels;
using GalviTec.NET.Controls.Timeline.ValueObject;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Manager;
using GalviTec.NET.Event;
using Xunit;

namespace GalviTec.Tests
{
    using OperationResult = GalviTec.NET.Data.OperationResult;
    using Node = GalviTec.NET.Data.Node;
    /// <summary>Analysis jobs (clash, compare, projection, zone, observer) on a scene of primitive boxes.</summary>
    [Collection("control")]
    public class AnalysisJobTests : IDisposable
    {
        /// <summary>
        /// Shared through the xUnit "control" collection, so tests in this class run one after
        /// another on the same control instead of in parallel.
        /// </summary>
        private readonly ControlHost host;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own directory for
        /// exported files, and Dispose removes it.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-an-");

        public AnalysisJobTests(ControlHost host) { this.host = host; }

        /// <summary>
        /// Resets the shared control after each test: clash, projection, zone and observer data are
        /// cleared and the model closed, all in one Invoke. Animations are not reset here, so the
        /// animation tests delete what they create themselves. The directory is deleted last,
        /// outside the control's thread.
        /// </summary>
        public void Dispose()
        {
            host.Invoke(c =>
            {
                c.Clash.Clear();
                c.Projection.Clear();
                c.Zone.Clear();
                c.Observer.Clear();
                c.Model.Close();
            });
            Directory.Delete(dir, true);
        }

        /// <summary>Two 10 mm boxes from the origin, the second moved by dx along X.</summary>
        private Node[] TwoBoxes(GalviTecControl c, float dx)
        {
            // With AxisAnchor.Min the position is the box's minimum corner, so BoxA spans X 0..10
            // and BoxB spans dx..dx+10. For example, dx = 5 overlaps them by 5 mm, dx = 10 makes
            // them touch, and dx = 50 leaves a 40 mm gap.
            Node root = c.Object3D.Primitive.AddRootNode("T6Root");
            Node a = c.Object3D.Primitive.AddPrimitiveBox(root, "BoxA", false, GalviTec.NET.Data.AxisAnchor.Min, Color.Red, new Vector3D(10f, 10f, 10f), new Vector3D(0f, 0f, 0f));
            Node b = c.Object3D.Primitive.AddPrimitiveBox(root, "BoxB", false, GalviTec.NET.Data.AxisAnchor.Min, Color.Blue, new Vector3D(10f, 10f, 10f), new Vector3D(dx, 0f, 0f));
            return new[] { a, b };
        }

        /// <summary>
        /// Bounds the wait at 30 seconds, so a hung task fails the test instead of blocking the
        /// run. Once Wait has returned true, reading Result does not block.
        /// </summary>
        private T Wait<T>(Task<T> task)
        {
            Assert.True(task.Wait(TimeSpan.FromSeconds(30)), "task did not finish");
            return task.Result;
        }

        /// <summary>A group test of two boxes, the second moved by dx along X.</summary>
        private ClashTest GroupTest(GalviTecControl c, float dx)
        {
            Node[] boxes = TwoBoxes(c, dx);
            // Builds a group test with BoxA alone in the first group and BoxB alone in the second,
            // so at most one pair can clash.
            return c.Clash.CreateGroupTest(new List<Node> { boxes[0] }, new List<Node> { boxes[1] }, false, 0f, 0f, 0f);
        }

        /// <summary>Runs a test and waits for the finished event.</summary>
        private void Run(ClashTest test)
        {
            // Signalled by the finished event. It is waited on outside Invoke, so the control's
            // thread stays free while the check runs.
            var done = new ManualResetEventSlim();
            EventManager.ClashFinishedEventHandler handler = (s, e) => done.Set();
            // The handler is subscribed in the same Invoke that starts the check, so it is already
            // attached when the check begins.
            host.Invoke(c =>
            {
                c.Clash.OnClashTestFinishedEvent += handler;
                Assert.True(c.Clash.PerformInterferenceCheck(test.ID));
            });
            // The finally block unsubscribes even after a timeout, so a late event cannot reach a
            // handler left over from an earlier test.
            try { Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "clash check did not finish"); }
            finally { host.Invoke(c => c.Clash.OnClashTestFinishedEvent -= handler); }
        }

        /// <summary>Runs a group test on two boxes and waits for the finished event.</summary>
        private ClashTest RunClash(float dx)
        {
            // The test is created on the control's thread and returned, then run from the test
            // thread through Run.
            ClashTest test = host.Invoke(c => GroupTest(c, dx));
            Run(test);
            return test;
        }

        [Fact]
        public void ClashTestFindsOverlappingBoxesOnly()
        {
            // dx = 5 gives a 5 mm overlap along X, expected as one PENETRATION item with distance
            // -5, the overlap depth written as a negative number.
            ClashTest overlap = RunClash(5f);
            var found = host.Invoke(c => c.Clash.GetResultItem(overlap, ClashManager.ResultGroupingOptions.PART));
            var hit = Assert.Single(found);
            Assert.Equal(ClashTestResultItem.ClashResultKind.PENETRATION, hit.ResultKind);
            // The names are sorted because the test does not depend on which box is reported as A
            // and which as B.
            Assert.Equal(new[] { "BoxA", "BoxB" }, new[] { hit.NodeNameA, hit.NodeNameB }.OrderBy(n => n));
            Assert.Equal(-5f, hit.Distance, 3);
            // Clears between the two runs, because the second RunClash adds another root with two
            // more boxes to the same control.
            host.Invoke(c => { c.Clash.Clear(); c.Model.Close(); });

            // dx = 50 leaves 40 mm between the boxes, so the same check must report nothing.
            ClashTest apart = RunClash(50f);
            Assert.Empty(host.Invoke(c => c.Clash.GetResultItem(apart, ClashManager.ResultGroupingOptions.PART)));
        }

        [Fact]
        public void ClashResultGoesToTheTestThatRanAndARerunReplacesIt()
        {
            // Both tests are built in one Invoke, giving two roots and four boxes: the first pair
            // overlaps by 5 mm and the second is 40 mm apart.
            ClashTest[] tests = host.Invoke(c => new[] { GroupTest(c, 5f), GroupTest(c, 50f) });
            Run(tests[0]);
            Assert.Single(host.Invoke(c => c.Clash.GetResultItem(tests[0], ClashManager.ResultGroupingOptions.PART)));
            // The second test never ran, so the first run's result must not be filed under it.
            Assert.Empty(host.Invoke(c => c.Clash.GetResultItem(tests[1], ClashManager.ResultGroupingOptions.PART)));
            Assert.Equal(ClashTest.TestStatus.FINISH, tests[0].Status);

            Run(tests[0]);   // the rerun finishes and its result replaces the first
            // Still exactly one item after the second run, not two, so the rerun replaced the
            // stored result instead of appending to it.
            Assert.Single(host.Invoke(c => c.Clash.GetResultItem(tests[0], ClashManager.ResultGroupingOptions.PART)));
        }

        [Fact]
        public void ClashReportWritesCsvAndHtml()
        {
            ClashTest test = RunClash(5f);
            string csv = Path.Combine(dir, "clash.csv"), html = Path.Combine(dir, "clash.html");
            Assert.True(host.Invoke(c => c.Clash.ExportResultCsv(test, csv)));
            string[] lines = File.ReadAllLines(csv);
            // A header line plus one line for the single penetration found with dx = 5.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Index,ResultKind,NodeNameA", lines[0]);
            Assert.Contains("BoxA", lines[1]);
            // The HTML export is asynchronous: Invoke only starts it and returns the task, which
            // Wait then blocks on outside the control's thread.
            Assert.True(Wait(host.Invoke(c => c.Clash.ExportReportHtmlAsync(test, html, ClashManager.ResultGroupingOptions.PART, false))));
            string text = File.ReadAllText(html);
            Assert.Contains("BoxA", text);
            Assert.Contains("BoxB", text);
        }

        /// <summary>
        /// A path with a non-csv extension is refused as InvalidFileFormat, and an empty path as
        /// InvalidArgument.
        /// </summary>
        [Theory]
        [InlineData("clash.txt", OperationResult.InvalidFileFormat)]
        [InlineData("", OperationResult.InvalidArgument)]
        public void ClashCsvRefusesBadPath(string name, OperationResult expected)
        {
            ClashTest test = RunClash(5f);
            // The empty case is passed through unchanged, because Path.Combine would turn it into
            // the directory path itself.
            string path = name.Length == 0 ? name : Path.Combine(dir, name);
            Assert.False(host.Invoke(c => c.Clash.ExportResultCsv(test, path)));
            Assert.Equal(expected, host.Invoke(c => c.Clash.LastOperationResult));
            // Nothing may be written for a refused path.
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ClashCsvWithoutResultsIsItemNotFound()
        {
            // A 40 mm gap gives no results, and exporting an empty result set is reported as
            // ItemNotFound instead of writing a header-only file.
            ClashTest apart = RunClash(50f);
            string csv = Path.Combine(dir, "none.csv");
            Assert.False(host.Invoke(c => c.Clash.ExportResultCsv(apart, csv)));
            Assert.Equal(OperationResult.ItemNotFound, host.Invoke(c => c.Clash.LastOperationResult));
        }

        [Fact]
        public void ClashMovingPathExportsImportsAndPlays()
        {
            // BoxB starts at X 50..60. Each step moves it by -45, so step one puts it at 5..15,
            // overlapping BoxA, and step two at -40..-30, clear past it.
            string json = Path.Combine(dir, "path.json");
            ClashTest test = host.Invoke(c =>
            {
                Node[] boxes = TwoBoxes(c, 50f);
                ClashTest t = c.Clash.CreateMovingTest(new List<Node> { boxes[0] }, new List<Node> { boxes[1] }, false, 0f, 0f, 0f);
                Assert.True(c.Clash.AddTestPath(t, new Vector3D(-45f, 0f, 0f), 0f, 0f, 0f));
                Assert.True(c.Clash.AddTestPath(t, new Vector3D(-45f, 0f, 0f), 0f, 0f, 0f));
                // The two steps are exported, then cleared and the box put back at its start pose,
                // so the import that follows must bring back both steps from the file alone.
                Assert.True(c.Clash.ExportTestPaths(t, json));
                c.Clash.ClearTestPath(t);
                Assert.True(c.Clash.RestoreTestPathPosition(t));
                Assert.True(c.Clash.ImportTestPaths(t, json, true));
                return t;
            });
            var steps = host.Invoke(c => c.Clash.GetTestPaths(test));
            // Both steps come back, and the second still holds its -45 mm shift.
            Assert.Equal(2, steps.Count);
            Assert.Equal(-45f, steps[1].Distance.X, 3);

            // Playing both steps leaves BoxB's minimum X at 50 - 45 - 45 = -40.
            Assert.True(Wait(host.Invoke(c => c.Clash.PlayTestPathsAsync(test, 10))));
            // Playback leaves the moving box at the pose of the last step.
            Assert.Equal(-40f, host.Invoke(c => test.GroupB[0].GetBoundBox().MinX), 3);
        }

        [Fact]
        public void ClashMovingTestChecksEveryStep()
        {
            // Uses the same path as the export test: BoxB goes from 50..60 to 5..15 and then to
            // -40..-30.
            ClashTest test = host.Invoke(c =>
            {
                Node[] boxes = TwoBoxes(c, 50f);
                ClashTest t = c.Clash.CreateMovingTest(new List<Node> { boxes[0] }, new List<Node> { boxes[1] }, false, 0f, 0f, 0f);
                c.Clash.AddTestPath(t, new Vector3D(-45f, 0f, 0f), 0f, 0f, 0f);   // onto box A
                c.Clash.AddTestPath(t, new Vector3D(-45f, 0f, 0f), 0f, 0f, 0f);   // past it
                return t;
            });
            // This overload returns a task, and the moving test's results are stored on each path
            // step, not read back through GetResultItem.
            Assert.True(Wait(host.Invoke(c => c.Clash.PerformInterferenceCheck(test.ID, ClashManager.ResultGroupingOptions.PART))));
            var steps = host.Invoke(c => c.Clash.GetTestPaths(test));
            // At 5..15 BoxB overlaps BoxA (0..10), which gives one hit. At -40..-30 it clears
            // BoxA, which gives none.
            Assert.Single(steps[0].MoveTestResult);
            Assert.Empty(steps[1].MoveTestResult);
        }

        [Fact]
        public void ClashMovingPathRefusesGroupTestAndEmptyExport()
        {
            host.Invoke(c =>
            {
                Node[] boxes = TwoBoxes(c, 50f);
                ClashTest t = c.Clash.CreateGroupTest(new List<Node> { boxes[0] }, new List<Node> { boxes[1] }, false, 0f, 0f, 0f);
                // A group test takes no path steps, so adding one fails, and exporting its empty
                // path list is ItemNotFound.
                Assert.False(c.Clash.AddTestPath(t, new Vector3D(1f, 0f, 0f), 0f, 0f, 0f));
                Assert.False(c.Clash.ExportTestPaths(t, Path.Combine(dir, "empty.json")));
                Assert.Equal(OperationResult.ItemNotFound, c.Clash.LastOperationResult);
            });
        }

        /// <summary>
        /// Shift 0 puts PartB exactly on PartA's bounding box, while a 3 mm shift makes them
        /// differ.
        /// </summary>
        [Theory]
        [InlineData(0f, true)]
        [InlineData(3f, false)]
        public void CompareNodesAndExportCsv(float shift, bool identical)
        {
            string csv = Path.Combine(dir, "compare.csv");
            var result = host.Invoke(c =>
            {
                Node root = c.Object3D.Primitive.AddRootNode("T6Cmp");
                Node a = c.Object3D.Primitive.AddPrimitiveBox(root, "PartA", false, GalviTec.NET.Data.AxisAnchor.Min, Color.Red, new Vector3D(10f, 10f, 10f), new Vector3D(0f, 0f, 0f));
                Node b = c.Object3D.Primitive.AddPrimitiveBox(root, "PartB", false, GalviTec.NET.Data.AxisAnchor.Min, Color.Red, new Vector3D(10f, 10f, 10f), new Vector3D(shift, 0f, 0f));
                // Compares the two nodes by bounding box. The CSV is exported inside the same
                // Invoke, before the scene is touched again.
                var r = c.Compare.Compare(NodeCompareType.BodyNodeBoundingBox, a, b);
                Assert.True(c.Compare.ExportResult(r, csv));
                return r;
            });
            Assert.Equal(identical, result.IsIdentical);
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Category,EntityID,Index,Name,ParentIndex,ParentName,NodePath", lines[0]);
            // Identical nodes give a header-only file. Differing ones give exactly one row for
            // each side, marked Node1Only and Node2Only.
            if (identical)
                Assert.Single(lines);
            else
            {
                Assert.Single(lines, l => l.StartsWith("Node1Only,"));
                Assert.Single(lines, l => l.StartsWith("Node2Only,"));
            }
        }

        [Fact]
        public void CompareRefusesMissingNode()
        {
            host.Invoke(c =>
            {
                // Null nodes give a null result with InvalidArgument, and exporting a null result
                // fails.
                Assert.Null(c.Compare.Compare(NodeCompareType.BodyNodeGeometry, null, null));
                Assert.Equal(OperationResult.InvalidArgument, c.Compare.LastOperationResult);
                Assert.False(c.Compare.ExportResult(null, Path.Combine(dir, "x.csv")));
            });
        }

        private ProjectionItem Outline(GalviTecControl c)
        {
            // With dx = 20 the boxes span X 0..10 and 20..30. Both are projected along +Z through
            // the origin.
            Node[] boxes = TwoBoxes(c, 20f);
            return c.Projection.CreateOutline(boxes.ToList(), new Vector3D(0f, 0f, 1f), new Vector3D(0f, 0f, 0f), Color.Black, 1f);
        }

        [Fact]
        public void ProjectionOutlineGivesLinesAndExportsDxfAndSvg()
        {
            string dxf = Path.Combine(dir, "p.dxf"), svg = Path.Combine(dir, "p.svg");
            // The view's projection setting is saved and put back in finally, so later tests on
            // the shared control see it unchanged.
            var before = host.Invoke(c => c.View.Projection);
            try
            {
                host.Invoke(c =>
                {
                    ProjectionItem item = Outline(c);
                    Assert.NotNull(item);
                    Assert.True(item.HasResult());
                    Assert.True(c.Projection.ExportDxf(item, dxf));
                    Assert.True(c.Projection.ExportSvg(item, svg));
                });
            }
            finally { host.Invoke(c => c.View.Projection = before); }
            // In DXF text, a line entity is written as LINE and the file ends with an EOF marker.
            string d = File.ReadAllText(dxf);
            Assert.Contains("LINE", d);
            Assert.Contains("EOF", d);
            string s = File.ReadAllText(svg);
            Assert.Contains("<svg", s);
            // Any of the three SVG shapes is accepted, since the test does not fix how the outline
            // is drawn.
            Assert.True(s.Contains("<line") || s.Contains("<path") || s.Contains("<polyline"));
        }

        [Fact]
        public void ProjectionFindsTheHoleInsideAFrame()
        {
            var before = host.Invoke(c => c.View.Projection);
            try
            {
                var regions = host.Invoke(c =>
                {
                    Node root = c.Object3D.Primitive.AddRootNode("T6Frame");
                    // Two 30 x 10 bars lie at Y 0 and Y 20, and two 10 x 10 blocks at X 0 and X 20
                    // on Y 10. Together they enclose a 10 x 10 hole at X 10..20, Y 10..20.
                    var size = new[] { new Vector3D(30f, 10f, 5f), new Vector3D(30f, 10f, 5f), new Vector3D(10f, 10f, 5f), new Vector3D(10f, 10f, 5f) };
                    var at = new[] { new Vector3D(0f, 0f, 0f), new Vector3D(0f, 20f, 0f), new Vector3D(0f, 10f, 0f), new Vector3D(20f, 10f, 0f) };
                    var parts = new List<Node>();
                    for (int i = 0; i < 4; i++)
                        parts.Add(c.Object3D.Primitive.AddPrimitiveBox(root, "F" + i, false, GalviTec.NET.Data.AxisAnchor.Min, Color.Gray, size[i], at[i]));
                    ProjectionItem item = c.Projection.CreateOutline(parts, new Vector3D(0f, 0f, 1f), new Vector3D(0f, 0f, 0f), Color.Black, 1f);
                    return c.Projection.FindEmptyRegions(item);
                });
                // Exactly one region is expected, the enclosed hole.
                var hole = Assert.Single(regions);
                Assert.InRange(hole.Area, 90f, 100f);   // the 10 x 10 gap, found on a grid
                Assert.InRange(hole.Bounds.Width, 9f, 11f);
                Assert.Equal(OperationResult.Success, host.Invoke(c => c.Projection.LastOperationResult));
            }
            finally { host.Invoke(c => c.View.Projection = before); }
        }

        [Fact]
        public void ProjectionRefusesEmptyInputs()
        {
            host.Invoke(c =>
            {
                // An empty node list gives no outline. A null item makes the DXF export fail, and
                // FindEmptyRegions returns an empty list, not null, while setting InvalidArgument.
                Assert.Null(c.Projection.CreateOutline(new List<Node>(), new Vector3D(0f, 0f, 1f), new Vector3D(0f, 0f, 0f), Color.Black, 1f));
                Assert.Equal(OperationResult.InvalidArgument, c.Projection.LastOperationResult);
                Assert.False(c.Projection.ExportDxf(null, Path.Combine(dir, "x.dxf")));
                Assert.Empty(c.Projection.FindEmptyRegions(null));
                Assert.Equal(OperationResult.InvalidArgument, c.Projection.LastOperationResult);
            });
        }

        [Fact]
        public void ZoneFromNodesHasTheirVolumeAndRoundTripsThroughFile()
        {
            string json = Path.Combine(dir, "zones.json");
            host.Invoke(c =>
            {
                // dx = 10 makes the boxes touch, so the zone's volume is two 1000 mm³ cubes, 2000
                // in total.
                Node[] boxes = TwoBoxes(c, 10f);
                int id = c.Zone.CreateZoneFromNodes(boxes.ToList(), "Z1");
                Assert.True(id >= 0);
                Assert.Equal(2000.0, c.Zone.GetVolume(id), 1);
                Assert.True(c.Zone.Export(json, new List<int> { id }));
                // Clearing before the import means the name and volume checked next can only come
                // from the file.
                c.Zone.Clear();
                List<int> ids = c.Zone.Import(json);
                Assert.Single(ids);
                Assert.Equal("Z1", c.Zone.GetItem(ids[0]).Name);
                Assert.Equal(2000.0, c.Zone.GetVolume(ids[0]), 1);
                // Re-reading the zone from its own JSON text in Replace mode leaves one zone in
                // total, not a copy beside the original.
                List<int> again = c.Zone.FromJson(c.Zone.ToJson(ids), ZoneImportMode.Replace);
                Assert.Single(again);
                Assert.Equal(1, c.Zone.GetIDs().Count);
            });
        }

        [Fact]
        public void ZonePanelStatusLineSitsBelowTheListsWhenShown()
        {
            host.Invoke(c =>
            {
                // The form must be shown so that docking and layout have run before the bounds are
                // compared.
                using (var form = new Form { Width = 400, Height = 500 })
                {
                    var zone = new GalviTec.NET.Controls.ZoneControl { Dock = DockStyle.Fill };
                    form.Controls.Add(zone);
                    form.Show();
                    // Both controls are looked up by name among the zone control's direct
                    // children.
                    Control split = zone.Controls["splitZone"], status = zone.Controls["labelStatus"];
                    // The status line takes the bottom strip and the lists fill the rest above it.
                    Assert.Equal(zone.ClientSize.Height, status.Bottom);
                    Assert.Equal(status.Top, split.Bottom);
                }
            });
        }

        [Fact]
        public void ZoneBooleansOfTwoBoxes()
        {
            host.Invoke(c =>
            {
                // A spans X 0..10 and B spans 5..15, each 1000 mm³. Their union is 10 x 10 x 15 =
                // 1500, A minus B leaves X 0..5 = 500, and their intersection is X 5..10 = 500.
                int a = c.Zone.CreateZoneFromBoundBox(new BoundBox3D(0, 0, 0, 10, 10, 10), "A");
                int b = c.Zone.CreateZoneFromBoundBox(new BoundBox3D(5, 0, 0, 15, 10, 10), "B");
                Assert.Equal(1500.0, c.Zone.GetVolume(c.Zone.Union(a, b, "U")), 1);
                Assert.Equal(500.0, c.Zone.GetVolume(c.Zone.Subtract(a, b, "S")), 1);
                Assert.Equal(500.0, c.Zone.GetVolume(c.Zone.Intersect(a, b, "I")), 1);
            });
        }

        [Fact]
        public void ZoneFlippedPlaneOffsetsFromItsNewPlaceAndUndoLimitZeroKeepsNoHistory()
        {
            host.Invoke(c =>
            {
                // Cube 0..10 on each axis. The added plane is x + y + z - 25 = 0, referred to
                // below by index 6.
                int id = c.Zone.CreateZoneFromBoundBox(new BoundBox3D(0, 0, 0, 10, 10, 10), "F");
                Assert.True(c.Zone.AddPlane(id, new Plane3D(1f, 1f, 1f, -25f)));
                Assert.True(c.Zone.SetPlaneOffset(id, 6, 1f));
                Assert.True(c.Zone.FlipPlane(id, 6));
                Assert.True(c.Zone.SetPlaneOffset(id, 6, 0f));   // back onto x + y + z = 25, flipped
                // Flipped, the plane keeps the corner around (10, 10, 10), a tetrahedron with 5 mm
                // legs: 5³ / 6 = 125/6 ≈ 20.83.
                Assert.Equal(125.0 / 6, c.Zone.GetVolume(id), 2);

                // The limit is restored before the assertion, so the shared control keeps its
                // setting even if the assertion fails.
                int limit = c.Zone.UndoLimit;
                c.Zone.UndoLimit = 0;
                // With the limit at 0, this flip must leave no undo step behind.
                c.Zone.FlipPlane(id, 6);
                bool canUndo = c.Zone.CanUndo;
                c.Zone.UndoLimit = limit;
                Assert.False(canUndo);
            });
        }

        [Fact]
        public void ZoneRefusesEmptyInputs()
        {
            host.Invoke(c =>
            {
                // Empty node lists give -1, a missing file or malformed JSON gives an empty list,
                // and an unknown ID gives volume 0.
                Assert.Equal(-1, c.Zone.CreateZoneFromNodes(new List<Node>(), "none"));
                Assert.Empty(c.Zone.Import(Path.Combine(dir, "missing.json")));
                Assert.Empty(c.Zone.FromJson("not json"));
                Assert.Equal(0.0, c.Zone.GetVolume(12345));
            });
        }

        [Fact]
        public void ObserverRoundTripsThroughFileButAnalysisNeedsAModel()
        {
            string json = Path.Combine(dir, "obs.json");
            int id = host.Invoke(c =>
            {
                // The boxes sit 1000 mm along X. The observer stands at X -500 looking along +X.
                TwoBoxes(c, 1000f);
                return c.Observer.Add(new Vector3D(-500f, 5f, 5f), new Vector3D(1f, 0f, 0f), "Eye");
            });
            Assert.True(id >= 0);
            // Primitives alone are no opened model file, and opening one needs the licence.
            SightMapResult result = Wait(host.Invoke(c => c.Observer.AnalyzeAsync(id)));
            // The analysis task still completes, but it reports failure and sets ModelNotLoaded.
            Assert.False(result.IsSucceeded);
            Assert.Equal(OperationResult.ModelNotLoaded, host.Invoke(c => c.Observer.LastOperationResult));

            host.Invoke(c =>
            {
                // Export works without a successful analysis. Clearing before the import makes the
                // name, position and direction checked below come from the file.
                Assert.True(c.Observer.Export(json));
                c.Observer.Clear();
                Assert.Empty(c.Observer.GetIDs());
                List<int> ids = c.Observer.Import(json);
                Assert.Single(ids);
                Assert.Equal("Eye", c.Observer.GetItem(ids[0]).Name);
                Assert.Equal(-500f, c.Observer.GetItem(ids[0]).Position.X, 3);
                Assert.Equal(1f, c.Observer.GetItem(ids[0]).Direction.X, 3);
            });
        }

        [Fact]
        public void ObserverRefusesZeroDirection()
        {
            // A zero-length direction is refused with -1.
            Assert.Equal(-1, host.Invoke(c => c.Observer.Add(new Vector3D(0f, 0f, 0f), new Vector3D(0f, 0f, 0f))));
        }

        [Fact]
        public void AnimationAuthoredPlaysAndRoundTripsThroughFile()
        {
            string json = Path.Combine(dir, "anim.json");
            // Incremented by the event handler on the control's thread and read after Invoke has
            // returned.
            int played = 0;
            host.Invoke(c =>
            {
                var anim = c.Animation.CreateAnimation("T6Anim");
                var group = anim.CreateGroup("G1");
                Assert.Single(anim.Groups);
                // Subscribed before Play, so the single Play is counted exactly once.
                anim.OnAnimationPlayedEvent += (s, e) => played++;
                anim.Activate();
                anim.Play();
                anim.Stop();
                anim.Deactivate();
                // The animation is exported before it is deleted, so the later import has to
                // restore it, with its group, from the file alone.
                Assert.True(c.Animation.ExportAnimations(json));
                c.Animation.DeleteAnimation(anim);
                Assert.DoesNotContain(c.Animation.Animations, a => a.Name == "T6Anim");
            });
            Assert.True(File.Exists(json));
            Assert.Equal(1, played);
            host.Invoke(c =>
            {
                Assert.Equal(1, c.Animation.ImportAnimations(json));
                var back = Assert.Single(c.Animation.Animations, a => a.Name == "T6Anim");
                Assert.Single(back.Groups);
                c.Animation.DeleteAnimation(back);
            });
        }

        // Toolbar Animation opens the animation dialog, which restores its window bounds from an ini file.
        [Fact]
        public void ToolbarAnimationOpensTheAnimationDialog()
        {
            host.Invoke(c =>
            {
                TestKit.OpenPlant(c, dir);   // the dialog needs an opened model
                c.MainItem("toolbarHomeAnimation").PerformClick();
                // Single requires exactly one animation dialog to be open. The dialog is disposed
                // in finally so it does not stay open on the shared control.
                AnimationDialog dlg = Application.OpenForms.OfType<AnimationDialog>().Single();
                try { Assert.True(dlg.Visible); }
                finally { dlg.Dispose(); }
            });
        }

        // Animation job: a centre or wire position pick that ends after the keyframe's panel was cancelled leaves the keyframe as it was.
        [Fact]
        public void AnimationPositionPickEndingAfterCancelIsIgnored()
        {
            host.Invoke(c =>
            {
                // Works on the core animation and selection managers directly, so that the panels
                // can be driven without the dialog.
                var core = c.CoreCtrl.VIZCore;
                var anim = core.AnimationManager.CreateAnimation("T6Pick");
                var timeline = new TimelineControl();
                var form = new Form();
                try
                {
                    timeline.Initialize(c);
                    var group = anim.CreateGroup("G1");
                    var center = new GalviTec.Vector3(1f, 2f, 3f);
                    var action = group.CreateRotationAction(TimeSpan.Zero, TimeSpan.FromSeconds(1), center, GalviTec.Vector3.UnitZ, 1f);
                    // Calls the selection manager's non-public completion method by reflection to
                    // make a pending position pick end at (7, 8, 9).
                    void PickEnds() => typeof(GalviTec.SelectionManager).GetMethod("CompleteSpatialPositionSelection", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(core.SelectionManager, new object[] { new GalviTec.Vector3(7f, 8f, 9f) });
                    var panel = new AnimationRotationActionPanel(core);
                    form.Controls.Add(panel);
                    form.Show();
                    panel.SetLaneItem(false, anim, LaneItemFactory.CreateLaneItem(action, new AnimationGroupItem(0, 0, group)));
                    ((Button)panel.Controls.Find("btnCenterSelect", true).Single()).PerformClick();   // start picking the centre
                    // The pick is completed only after the cancel, so a completion that still
                    // reached the panel would overwrite the centre.
                    panel.Cancel();                                                                  // cancel before the pick ends
                    PickEnds();
                    Assert.False(panel.IsInUse(out _));
                    // The centre must still be (1, 2, 3), not the picked (7, 8, 9).
                    Assert.Equal(center, action.Center);
                    // The wire panel's start position pick, the same way.
                    var wireAction = group.CreateWireAction(TimeSpan.Zero, TimeSpan.FromSeconds(1), null);
                    // The form is already shown, and the wire panel is added to it beside the
                    // rotation panel.
                    var wire = new AnimationWireActionPanel(core);
                    form.Controls.Add(wire);
                    wire.SetLaneItem(false, anim, LaneItemFactory.CreateLaneItem(wireAction, new AnimationGroupItem(0, 0, group)));
                    ((Button)wire.Controls.Find("btnStartPositionSelect", true).Single()).PerformClick();
                    wire.Cancel();
                    PickEnds();
                    // The wire panel must also be out of use after the late pick ends.
                    Assert.False(wire.IsInUse(out _));
                }
                finally
                {
                    // Cleanup runs even after a failed assertion: the form and its panels first,
                    // then the timeline, then the test animation.
                    form.Dispose();
                    timeline.Dispose();
                    core.AnimationManager.DeleteAnimation(anim);
                }
            });
        }

        [Fact]
        public void AnimationRefusesEmptyNameAndMissingFile()
        {
            host.Invoke(c =>
            {
                // An empty name creates nothing and sets InvalidArgument.
                Assert.Null(c.Animation.CreateAnimation(""));
                Assert.Equal(OperationResult.InvalidArgument, c.Animation.LastOperationResult);
                // A missing file imports nothing; a malformed one is a read error.
                Assert.Equal(0, c.Animation.ImportAnimations(Path.Combine(dir, "none.json")));
                string bad = Path.Combine(dir, "bad.json");
                File.WriteAllText(bad, "{ not json");
                // The malformed file imports 0 animations, the same count as a missing file, but
                // only this case sets FileReadError.
                Assert.Equal(0, c.Animation.ImportAnimations(bad));
                Assert.Equal(OperationResult.FileReadError, c.Animation.LastOperationResult);
            });
        }
    }
}

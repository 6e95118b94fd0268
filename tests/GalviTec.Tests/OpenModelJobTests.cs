/*
 * Checks what the control does once a model is open: effects and their events, the environment
 * setting, image capture, centring and flying the camera, selection and hiding, attribute (UDA)
 * export, helper shapes and generic plate data, osnap picking and node-status snapshots. Each test
 * runs its steps inside host.Invoke on the shared control and returns plain values, which are
 * asserted outside the call. Open loads the plant and finds the pump and valve nodes the tests act
 * on. Dispose puts back the state that outlives Model.Close, so the next test in the collection
 * starts from the same control state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using Event = GalviTec.NET.Event;
    using Node = GalviTec.NET.Data.Node;
    using OperationResult = GalviTec.NET.Data.OperationResult;

    /// <summary>
    /// Jobs that do nothing until a model file is open. Model.Open stops at the licence check, which stays
    /// in force, so each test begins behind it: the .vizx goes to the core as Open hands it over.
    /// The model is Plant with the parts Pump-101 and Valve-7 (each 0..100 on every axis); the valve
    /// gets a 10 x 20 x 30 box body at X 200, so its bounds run 0..210 in X.
    /// </summary>
    [Collection("control")]
    public class OpenModelJobTests : IDisposable
    {
        /// <summary>
        /// Injected by xUnit for the "control" collection, so the tests in that collection share
        /// one control; every call on it goes through host.Invoke.
        /// </summary>
        private readonly ControlHost host;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temp folder.
        /// Dispose deletes it recursively, together with any files the test exported.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-open-");

        public OpenModelJobTests(ControlHost host) { this.host = host; }

        public void Dispose()
        {
            // The osnap pick is cancelled because the osnap test can leave a second pick running.
            // The environment is switched off because it survives Model.Close, as the environment
            // test shows. Generic data is cleared because it is loaded separately from the model.
            host.Invoke(c => { c.GeometryUtility.CancelOsnap(); c.View.Environment.Enabled = false; c.Model.Close(); c.GenericData.Clear(); });
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Holds the two part nodes that Open finds by name.
        /// </summary>
        private sealed class Plant { public Node Pump, Valve; }

        /// <summary>
        /// Single makes a test fail at once if either part name is missing or appears twice among
        /// the PART nodes. With valveBody left true, the valve also gets the box body that widens
        /// its bounds.
        /// </summary>
        private Plant Open(GalviTecControl c, bool valveBody = true)
        {
            TestKit.OpenPlant(c, dir);
            var parts = c.Object3D.FromFilter(Object3dFilter.PART);
            var plant = new Plant { Pump = parts.Single(n => n.NodeName == "Pump-101"), Valve = parts.Single(n => n.NodeName == "Valve-7") };
            if (valveBody) c.Object3D.Primitive.AddPrimitiveBox(plant.Valve, "V-BODY", false, AxisAnchor.Min, Color.Gray, new Vector3D(10, 20, 30), new Vector3D(200, 0, 0));
            return plant;
        }

        /// <summary>
        /// Gives node names comma-joined in the order FromFilter returns them, for example
        /// "Pump-101,Valve-7". The assertions compare these exact strings, so that order matters as
        /// much as membership.
        /// </summary>
        private static string Names(GalviTecControl c, Object3dFilter filter) =>
            string.Join(",", c.Object3D.FromFilter(filter).Select(n => n.NodeName));

        // ---- Special effects ----

        [Fact]
        public void EffectsOnAnOpenModelAreListedAndEveryRemovalIsReported()
        {
            // Both lists are filled from inside the event handlers. added gets every effect ID;
            // removed gets one "Reason:Type,Type" string for each removal event.
            var added = new List<uint>();
            var removed = new List<string>();
            var seen = host.Invoke(c =>
            {
                EffectManager fx = c.View.Effect;
                Event.EventManager.EffectAddedEventHandler onAdded = (s, e) => added.AddRange(e.Items.Select(i => i.ID));
                // One removal event can carry several items. Closing the model removes the label
                // and the dimension line in a single event, which is why they appear together in
                // one string.
                Event.EventManager.EffectRemovedEventHandler onRemoved = (s, e) => removed.Add(e.Reason + ":" + string.Join(",", e.Items.Select(i => i.Type)));
                fx.OnEffectAddedEvent += onAdded;
                fx.OnEffectRemovedEvent += onRemoved;
                // The handlers are detached in finally because the effect manager belongs to the
                // shared control and would otherwise keep this test's lists alive into later
                // tests.
                try
                {
                    Open(c);
                    uint m1 = fx.AddMarker(new Vector3D(1, 2, 3), MarkerIcon.Fire, new MarkerOptions { Group = "g1" });
                    uint m2 = fx.AddMarker(new Vector3D(4, 5, 6), MarkerIcon.Gas, new MarkerOptions { Group = "g2", Label = "leak" });
                    fx.AddTextLabel(new Vector3D(0, 0, 0), "pump");
                    fx.AddDimensionLine(new Vector3D(0, 0, 0), new Vector3D(3, 4, 0));
                    // Trace of the list: 4 effects; the marker summaries are "Fire" for the
                    // unlabelled m1 and "leak" for the labelled m2; group "g1" finds only m1; the
                    // first RemoveMarker(m1) returns true and the second returns false because m1
                    // is already gone.
                    var result = new List<object>
                    {
                        fx.EffectCount,
                        string.Join(",", fx.GetEffects(EffectType.Marker).Select(e => e.Summary)),
                        fx.GetEffects("g1").Single().ID == m1,
                        fx.RemoveMarker(m1),
                        fx.RemoveMarker(m1),
                    };
                    // Group "none" matches no marker, so it causes no removal event; only the "g2"
                    // call produces the single "Cleared:Marker" entry, and MarkerCount then reads
                    // 0.
                    fx.ClearMarkers("none");
                    fx.ClearMarkers("g2");
                    result.Add(fx.MarkerCount);
                    // Closing the model drops the two remaining non-marker effects, so EffectCount
                    // falls from 2 to 0.
                    c.Model.Close();
                    result.Add(fx.EffectCount);
                    return result;
                }
                finally
                {
                    fx.OnEffectAddedEvent -= onAdded;
                    fx.OnEffectRemovedEvent -= onRemoved;
                }
            });

            Assert.Equal(new object[] { 4, "Fire,leak", true, true, false, 0, 0 }, seen);
            Assert.Equal(4, added.Count);
            // Zero is the value an Add call returns when it refuses its input, as the next test
            // checks, so every added ID must be non-zero.
            Assert.All(added, id => Assert.NotEqual(0u, id));
            Assert.Equal(new[] { "Api:Marker", "Cleared:Marker", "ModelClosed:TextLabel,DimensionLine" }, removed);
        }

        /// <summary>
        /// Each case gives geometry with nothing to draw: a label of spaces only, a dimension line
        /// whose two ends coincide, a path whose second point is null so only one point remains,
        /// and a cloud with six coordinates (two points) but only three colour values.
        /// </summary>
        [Theory]
        [InlineData("blank label")]
        [InlineData("zero-length dimension")]
        [InlineData("one-point path")]
        [InlineData("point cloud without colours")]
        public void EffectsRefuseInputThatGivesNothingToDraw(string input)
        {
            var (id, count) = host.Invoke(c =>
            {
                Open(c);
                EffectManager fx = c.View.Effect;
                var p = new Vector3D(1, 1, 1);
                uint r;
                switch (input)
                {
                    case "blank label": r = fx.AddTextLabel(p, "   "); break;
                    case "zero-length dimension": r = fx.AddDimensionLine(p, new Vector3D(1, 1, 1)); break;
                    case "one-point path": r = fx.AddPathLine(new List<Vector3D> { p, null }); break;
                    default: r = fx.AddPointCloud(new[] { 0f, 0f, 0f, 1f, 1f, 1f }, new[] { 1f, 0f, 0f }); break;
                }
                return (r, fx.EffectCount);
            });

            // A refusal is expected to return ID 0 and to leave the effect count at 0.
            Assert.Equal(0u, id);
            Assert.Equal(0, count);
        }

        // ---- Environment ----

        // The environment is applied to an open model; closing keeps the setting, so the next model
        // gets it again, and switching it off drops it.
        [Fact]
        public void EnvironmentTurnedOnStaysOnForTheNextModelUntilSwitchedOff()
        {
            var states = host.Invoke(c =>
            {
                EnvironmentManager env = c.View.Environment;
                Open(c);
                env.Enabled = true;
                var s = new List<bool> { env.Enabled };
                c.Model.Close();
                s.Add(env.Enabled);
                Open(c);
                s.Add(env.Enabled);
                // Switched off at the end so the setting does not carry over. Dispose switches it
                // off as well, in case an assertion fails before this line.
                env.Enabled = false;
                s.Add(env.Enabled);
                return s;
            });

            Assert.Equal(new[] { true, true, true, false }, states);
        }

        // ---- Capture ----

        // The stand-in draws nothing, so the image is blank, but it has the size of the view's window;
        // the snapshot taken for it is removed again.
        [Fact]
        public void CaptureGivesAnImageOfTheViewsSizeAndLeavesNoSnapshot()
        {
            var (image, view, before, after) = host.Invoke(c =>
            {
                Open(c);
                // The snapshot count is taken before capturing, so the test can show that the
                // capture removes the snapshot it takes for itself.
                int n = c.CoreCtrl.VIZCore.SnapshotManager.Snapshots.Count;
                using (Image img = c.View.CaptureImage())
                    return (img?.Size, c.ViewCtrl.ModelView.ClientSize, n, c.CoreCtrl.VIZCore.SnapshotManager.Snapshots.Count);
            });

            Assert.Equal(view, image);
            Assert.Equal(before, after);
        }

        // ---- Centre / fly to the selection ----

        [Fact]
        public void CentreMovesTheCameraOntoTheSelectionAndFlyFramesIt()
        {
            var seen = host.Invoke(c =>
            {
                // The camera is saved first and restored in finally, so later tests on the shared
                // control start from the same view even if this one throws.
                CameraData saved = c.View.GetCameraData();
                try
                {
                    var plant = Open(c);
                    c.Object3D.Select(new List<Node> { plant.Valve }, true, true);
                    GalviTec.Camera camera = c.CoreCtrl.VIZCore.ViewManager.View.Camera;
                    // start is the state before any move; it gives the eye-to-pivot offset and the
                    // view direction that the assertions compare against.
                    CameraState start = camera.State;
                    c.View.MoveCenterToObject3d();
                    CameraState centred = camera.State;
                    c.View.FlyToObject3d();
                    return (start, centred, flown: camera.State);
                }
                finally { c.View.SetCameraData(saved); }
            });

            float[] V(Vector3 v) => new[] { v.X, v.Y, v.Z };
            float[] Sub(Vector3 a, Vector3 b) => new[] { a.X - b.X, a.Y - b.Y, a.Z - b.Z };
            // The valve's bounds: 0..210, 0..100, 0..100.
            Assert.Equal(new[] { 105f, 50f, 50f }, V(seen.centred.PivotPosition));
            // Centring only shifts the camera: the eye-to-pivot offset stays as it was at the
            // start.
            Assert.Equal(Sub(seen.start.EyePosition, seen.start.PivotPosition), Sub(seen.centred.EyePosition, seen.centred.PivotPosition));
            Assert.Equal(new[] { 105f, 50f, 50f }, V(seen.flown.PivotPosition));
            // Flying keeps the view direction but moves the eye, so the result differs from the
            // merely centred eye.
            Assert.Equal(V(seen.start.CameraDirection), V(seen.flown.CameraDirection));
            Assert.NotEqual(V(seen.centred.EyePosition), V(seen.flown.EyePosition));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CentreAndFlyWithoutASelectionLeaveTheCamera(bool centre)
        {
            // The theory runs once with centre and once with fly. In both runs the eye position
            // must stay where it was when nothing is selected.
            var (before, after) = host.Invoke(c =>
            {
                CameraData saved = c.View.GetCameraData();
                try
                {
                    Open(c);
                    // DESELECT_ALL makes sure nothing stays selected from the model opening, so
                    // both calls really run with an empty selection.
                    c.Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
                    GalviTec.Camera camera = c.CoreCtrl.VIZCore.ViewManager.View.Camera;
                    Vector3 eye = camera.State.EyePosition;
                    if (centre) c.View.MoveCenterToObject3d(); else c.View.FlyToObject3d();
                    Vector3 now = camera.State.EyePosition;
                    return (new[] { eye.X, eye.Y, eye.Z }, new[] { now.X, now.Y, now.Z });
                }
                finally { c.View.SetCameraData(saved); }
            });

            Assert.Equal(before, after);
        }

        // ---- Select / show / hide on the open model ----

        [Theory]
        [InlineData(Object3dSelectionModes.SELECT_ALL, "Plant", "Pump-101,Valve-7")]
        [InlineData(Object3dSelectionModes.DESELECT_ALL, "", "")]
        [InlineData(Object3dSelectionModes.INVERT_SELECTION, "Pump-101", "Pump-101")]
        [InlineData(Object3dSelectionModes.SELECT_ROOT, "Plant", "Pump-101,Valve-7")]
        public void SelectionModesActOnTheModelFromTheSelectedValve(Object3dSelectionModes mode, string top, string parts)
        {
            // The valve is selected first, then the mode acts on it. SELECT_ALL and SELECT_ROOT
            // both end with Plant as top and both parts selected; INVERT_SELECTION leaves only the
            // pump, which is then also the top; DESELECT_ALL empties both lists.
            var (selectedTop, selectedParts) = host.Invoke(c =>
            {
                var plant = Open(c);
                c.Object3D.Select(new List<Node> { plant.Valve }, true, true);
                c.Object3D.Select(mode);
                return (Names(c, Object3dFilter.SELECTED_TOP), Names(c, Object3dFilter.SELECTED_PART));
            });

            Assert.Equal(top, selectedTop);
            Assert.Equal(parts, selectedParts);
        }

        // Hide selected / hide unselected (toolbar Visible items) with the valve selected.
        [Theory]
        [InlineData(Object3DKind.SELECTED, "Pump-101")]
        [InlineData(Object3DKind.UNSELECTED, "Valve-7")]
        [InlineData(Object3DKind.ALL, "")]
        public void HidingByKindLeavesTheOtherPartsVisible(Object3DKind kind, string visible)
        {
            // The kind is hidden against the valve selection; then everything is shown again to
            // check that Show(ALL, true) restores both parts. SELECTED leaves the pump visible,
            // UNSELECTED leaves the valve, ALL leaves nothing.
            var (hidden, shownAgain) = host.Invoke(c =>
            {
                var plant = Open(c);
                c.Object3D.Select(new List<Node> { plant.Valve }, true, true);
                c.Object3D.Show(kind, false);
                string left = Names(c, Object3dFilter.VISIBLE_PART);
                c.Object3D.Show(Object3DKind.ALL, true);
                return (left, Names(c, Object3dFilter.VISIBLE_PART));
            });

            Assert.Equal(visible, hidden);
            Assert.Equal("Pump-101,Valve-7", shownAgain);
        }

        // ---- Attributes (UDA) of the open model and their export ----

        private static void AddAttributes(GalviTecControl c, Plant plant)
        {
            // Zone=Z1 is given to both parts, so the tree counts 2 nodes for it. The valve's Line
            // value "A,B" contains a comma, which exercises quoting in the CSV output.
            c.Object3D.UDA.Add(plant.Pump, "General", "Zone", "Z1");
            c.Object3D.UDA.Add(plant.Valve, "General", "Zone", "Z1");
            c.Object3D.UDA.Add(plant.Valve, "Process", "Line", "A,B");
        }

        [Theory]
        [InlineData(".csv")]
        [InlineData(".json")]
        [InlineData(".xml")]
        public void UdaTreeCountsEachValueAndIsWrittenInTheFormatOfTheExtension(string ext)
        {
            string path = Path.Combine(dir, "tree" + ext);
            var (tree, ok) = host.Invoke(c =>
            {
                AddAttributes(c, Open(c));
                // Flattens the tree into "Category/Key/Value/NodeCount" strings, for example
                // "General/Zone/Z1/2".
                var t = c.Object3D.UDA.GetTree().SelectMany(cat => cat.Keys.SelectMany(k => k.Values.Select(v => cat.Category + "/" + k.Key + "/" + v.Value + "/" + v.NodeCount)));
                return (string.Join(";", t), c.Object3D.UDA.ExportTree(path));
            });

            Assert.Equal("General/Zone/Z1/2;Process/Line/A,B/1", tree);
            Assert.True(ok);
            string text = File.ReadAllText(path).TrimEnd();
            switch (ext)
            {
                case ".csv":
                    // The header row comes first and "A,B" is quoted. The text is split on '\n'
                    // and '\r' is trimmed from each line, so either line ending passes.
                    Assert.Equal(new[] { "Category,Key,Value,NodeCount", "General,Zone,Z1,2", "Process,Line,\"A,B\",1" }, text.Split('\n').Select(l => l.TrimEnd('\r')));
                    break;
                case ".json":
                    // Compact JSON with NodeCount written as a number, not as a string.
                    Assert.Equal("[{\"Category\":\"General\",\"Key\":\"Zone\",\"Value\":\"Z1\",\"NodeCount\":2},{\"Category\":\"Process\",\"Key\":\"Line\",\"Value\":\"A,B\",\"NodeCount\":1}]", text);
                    break;
                default:
                    // The text of each Row's child elements is joined with "/", so the XML must
                    // list its children as Category, Key, Value, NodeCount to match the tree
                    // string.
                    var rows = XDocument.Parse(text).Root.Elements("Row").Select(r => string.Join("/", r.Elements().Select(e => e.Value)));
                    Assert.Equal(tree, string.Join(";", rows));
                    break;
            }
        }

        /// <summary>
        /// With no node list (null), every node that has attributes gets a row, and the pump's
        /// missing Line value leaves a trailing empty cell. With only the pump listed, the
        /// Process:Line column is left out because no listed node has that key.
        /// </summary>
        [Theory]
        [InlineData(false, "NodeName,General:Zone,Process:Line|Pump-101,Z1,|Valve-7,Z1,\"A,B\"")]
        [InlineData(true, "NodeName,General:Zone|Pump-101,Z1")]
        public void UdaMatrixHasARowPerNodeWithAttributesAndAColumnPerCategoryKey(bool pumpOnly, string expected)
        {
            string path = Path.Combine(dir, "matrix.csv");
            bool ok = host.Invoke(c =>
            {
                var plant = Open(c);
                AddAttributes(c, plant);
                return c.Object3D.UDA.ExportMatrix(path, pumpOnly ? new List<Node> { plant.Pump } : null);
            });

            Assert.True(ok);
            Assert.Equal(expected, string.Join("|", File.ReadAllLines(path)));
        }

        [Theory]
        [InlineData("tree", "tree.txt", OperationResult.InvalidFileFormat)]
        [InlineData("matrix", "matrix.json", OperationResult.InvalidFileFormat)]
        [InlineData("tree", "missing/tree.csv", OperationResult.FileWriteError)]
        [InlineData("matrix", "missing/matrix.csv", OperationResult.FileWriteError)]
        public void UdaExportOfAnOpenModelReportsWhyItWroteNothing(string export, string name, OperationResult expected)
        {
            // ".txt" for a tree and ".json" for a matrix are rejected by format; a subfolder that
            // does not exist gives a write error. In every case the file must not be created.
            string path = Path.Combine(dir, name);
            var (ok, result) = host.Invoke(c =>
            {
                AddAttributes(c, Open(c));
                bool r = export == "tree" ? c.Object3D.UDA.ExportTree(path) : c.Object3D.UDA.ExportMatrix(path);
                // LastOperationResult is read right after the failed export, which is the call it
                // reports on.
                return (r, c.Object3D.UDA.LastOperationResult);
            });

            Assert.False(ok);
            Assert.Equal(expected, result);
            Assert.False(File.Exists(path));
        }

        // ---- Helper shapes: delete by category, clear ----

        [Fact]
        public void ShapesAreDeletedByCategoryAndClearKeepsShapesOfOtherManagers()
        {
            string gen = Path.Combine(dir, "plate.gen");
            // The plate file is written before Invoke so that GenericData.OpenFile can read it on
            // the control's side.
            File.WriteAllText(gen, GenericPlate);
            var counts = host.Invoke(c =>
            {
                Open(c);
                // Counted straight from the core's shape list, which also holds the shape the
                // generic plate data draws.
                var shapes = c.Shape.VIZCore.ShapeManager.Shapes;
                Assert.True(c.GenericData.OpenFile(gen));
                c.GenericData.Show();
                var cube = c.Shape.CreateCubeShape(new Vector3D(1, 1, 1), Color.Red, AxisAnchor.Center, new Vector3D(0, 0, 0));
                c.Shape.CreateSphereShape(1f, Color.Green, AxisAnchor.Center, new Vector3D(5, 0, 0));
                // Only the cube goes into the "marks" category; the sphere stays without a
                // category.
                c.Shape.AddCategory(new List<ShapeItem> { cube }, "marks");
                var n = new List<int> { shapes.Count };
                c.Shape.Delete("marks");
                n.Add(shapes.Count);
                n.Add(c.Shape.FromCategory("marks").Count);
                c.Shape.Clear();
                n.Add(shapes.Count);
                n.Add(c.GenericData.IsShown ? 1 : 0);
                return n;
            });

            // Trace: plate shape + cube + sphere = 3; deleting "marks" removes the cube, giving 2
            // and an empty category; Clear removes the sphere but keeps the plate shape, giving 1,
            // and the generic data still reports being shown.
            Assert.Equal(new[] { 3, 2, 0, 1, 1 }, counts);
        }

        // ---- Generic plate data drawn as shapes ----

        private const string GenericPlate =
            "GENERAL_DATA\nQUALITY=AH36\nRAW_THICKNESS=10\nEND_OF_GENERAL_DATA\n" +
            "PART_DATA\nNAME=PL-A\nPART_AREA=2000000\nEND_OF_PART_DATA\n" +
            "BURNING_DATA\nSHAPE=OUTER_CONTOUR\nSTART_OF_CONTOUR\n" +
            "U=0\nV=0\nU=2000\nV=0\nU=2000\nV=1000\nU=0\nV=1000\nU=0\nV=0\n" +
            "END_OF_CONTOUR\nEND_OF_BURNING_DATA\n";

        [Fact]
        public void GenericContoursAreDrawnAsShapesOnceHoweverOftenShown()
        {
            string gen = Path.Combine(dir, "plate.gen");
            File.WriteAllText(gen, GenericPlate);
            var seen = host.Invoke(c =>
            {
                Open(c);
                var shapes = c.Shape.VIZCore.ShapeManager.Shapes;
                c.GenericData.OpenFile(gen);
                c.GenericData.Show();
                // The second Show must not add another shape; the count stays at 1.
                c.GenericData.Show();
                // The report is read after both Show calls, so it has to describe one file and one
                // contour, not a doubled set.
                var r = c.GenericData.LastViewReport;
                var s = new List<long> { shapes.Count, r.FileCount, r.ContourCount, r.SegmentCount, c.GenericData.IsShown ? 1 : 0 };
                c.GenericData.ClearView();
                s.Add(shapes.Count);
                s.Add(c.GenericData.IsShown ? 1 : 0);
                return s;
            });

            // One outer contour of four edges, one shape; cleared again.
            Assert.Equal(new long[] { 1, 1, 1, 4, 1, 0, 0 }, seen);
        }

        // ---- Osnap ----
        // A snap point is picked with the mouse in a rendered view, which the stand-in does not have;
        // what runs without one: the picking starts only on an open model, and a new Osnap (or
        // CancelOsnap) ends the running one as cancelled, so its result is null.

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OsnapStartedAgainOrCancelledEndsTheRunningPickWithoutAResult(bool again)
        {
            var (closed, running) = host.Invoke(c =>
            {
                // Called before the model is open, so this call is expected to return null.
                OsnapController none = c.GeometryUtility.Osnap();
                Open(c);
                OsnapController first = c.GeometryUtility.Osnap();
                // The result task is taken before the pick is ended, so it sees the pick end as
                // cancelled. With again true, the second pick keeps running until Dispose calls
                // CancelOsnap.
                var task = first.GetResultAsync();
                if (again) c.GeometryUtility.Osnap(); else c.GeometryUtility.CancelOsnap();
                return (none, task);
            });

            Assert.Null(closed);
            // The wait happens outside Invoke and is limited to ten seconds, so a pick that never
            // ends fails the test instead of hanging it.
            Assert.True(running.Wait(TimeSpan.FromSeconds(10)));
            Assert.Null(running.Result);
        }

        // ---- Node-status snapshot through the public entry ----

        [Fact]
        public void NodeStatusOfTheOpenModelIsExportedAndComparedWithItsMarkup()
        {
            string xns = Path.Combine(dir, "state.xns");
            var (diff, notes) = host.Invoke(c =>
            {
                var plant = Open(c);
                c.Note.AddNote3D("check valve", 1, 2, 3);
                // The snapshot is exported with the valve visible and one note present; the valve
                // is hidden and the notes are cleared only after that.
                c.Model.ExportNodeStatus(xns);
                c.Object3D.Show(new List<Node> { plant.Valve }, false);
                c.Note.Clear();
                // The second argument true is what brings the note back; the diff reports the
                // valve's snapshot values against its current, hidden state.
                NodeStatusDiff d = c.Model.CompareNodeStatus(xns, true);
                return (d, c.Note.GetCount());
            });

            NodeStatusItem valve = Assert.Single(diff.Changed);
            Assert.Equal("Valve-7", valve.Name);
            Assert.True(valve.Visible);   // as it was in the snapshot
            Assert.Empty(diff.Added);
            Assert.Empty(diff.Missing);
            Assert.Equal(1, notes);       // the note came back with the markup
        }

        [Theory]
        [InlineData("")]
        [InlineData("missing.xns")]
        public void NodeStatusCompareWithoutASnapshotFileGivesNoDiff(string name)
        {
            // An empty name is passed through as is, because Path.Combine(dir, "") would give the
            // folder itself rather than an empty path.
            string path = name.Length == 0 ? name : Path.Combine(dir, name);
            Assert.Null(host.Invoke(c => { Open(c); return c.Model.CompareNodeStatus(path); }));
        }
    }
}

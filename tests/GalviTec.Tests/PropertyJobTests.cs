/*
 * Tests for attributes, their export, geometry measures and utilities, groups, heatmaps and
 * catenary shapes, all run against one control shared across the "control" collection. Most tests
 * go through host.WithScene, which passes the control and a scene of named nodes (Pump, Valve,
 * Pipe); host.Invoke passes only the control for calls that need no scene. Each test that creates
 * groups or shapes removes them again in a finally block, through DeleteShapes or DeleteGroup, so
 * later tests find the shared control as it was. The Node Property tab tests control when the
 * tab's refresh timer may run, by pumping messages or by sleeping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using Xunit;

namespace GalviTec.Tests
{
    using Node = GalviTec.NET.Data.Node;
    using OperationResult = GalviTec.NET.Data.OperationResult;

    /// <summary>Jobs of section 5: attributes (UDA), their export, geometry properties and utilities, groups, shapes.</summary>
    [Collection("control")]
    public class PropertyJobTests
    {
        /// <summary>
        /// The collection fixture that xUnit injects through the constructor; every test in the
        /// "control" collection works on this same instance.
        /// </summary>
        private readonly ControlHost host;

        public PropertyJobTests(ControlHost host) { this.host = host; }

        // Shape.Delete/Clear answer only while a model file is open (behind the licence), so the
        // test removes the shapes it made through the engine's shape manager.
        /// <summary>Handles the UI thread's messages for the given time, so timers such as the Node Property tab's refresh run.</summary>
        private static void PumpMessages(int milliseconds)
        {
            // A busy wait on wall-clock time that calls DoEvents on each pass; DoEvents handles
            // only the calling thread's queue, so the tests call this inside WithScene.
            for (var t = DateTime.Now; DateTime.Now - t < TimeSpan.FromMilliseconds(milliseconds);) System.Windows.Forms.Application.DoEvents();
        }

        private static void DeleteShapes(GalviTecControl c, IEnumerable<ShapeItem> shapes)
        {
            // Null entries are dropped first, so cleanup still works when a create call returned
            // null; each ShapeItem is turned into its engine Shape for a single DeleteShapes call.
            c.CoreCtrl.VIZCore.ShapeManager.DeleteShapes(shapes.Where(x => x != null).Select(x => x.Shape).ToList());
        }

        [Fact]
        public void UdaAddUpdateDeleteAndValueDistribution()
        {
            host.WithScene((c, s) =>
            {
                var uda = c.Object3D.UDA;
                // The scene starts with the single category General, in which PUMP-A and PIPE-C
                // have Zone set to Z1.
                Assert.Equal(new[] { "General" }, uda.Categories);
                Assert.Equal("PUMP-A,PIPE-C", JobScene.Names(uda.GetCategoryNameValueNodes("General", "Zone", "Z1")));

                var d = uda.GetValueDistribution("General", "Zone");
                Assert.Equal(3, d.NodeCount);
                // Three nodes carry Zone: Z1 on two gives 2/3 = 66.7 percent and Z2 on one gives
                // 33.3; the invariant culture keeps the decimal point fixed whatever the machine's
                // locale.
                Assert.Equal("Z1=2 66.7,Z2=1 33.3", string.Join(",", d.Items.Select(i => i.Value + "=" + i.Count + " " + i.Percent.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture))));

                // This overload names the node by entity ID and index rather than by Node; moving
                // the valve to Z1 adds it to the Z1 query.
                uda.Update(s.Valve.EntityID, s.Valve.Index, "General", "Zone", "Z1");
                Assert.Equal("PUMP-A,VALVE-B,PIPE-C", JobScene.Names(uda.GetCategoryNameValueNodes("General", "Zone", "Z1")));

                // Only the valve's Zone is deleted: its Service attribute and the pump's Zone
                // stay.
                uda.Delete(s.Valve, "General", "Zone");
                Assert.False(uda.HasKey(s.Valve, "Zone"));
                Assert.True(uda.HasKey(s.Valve, "Service"));
                Assert.True(uda.HasKey(s.Pump, "Zone"));
            });
        }

        // The same attribute name under two categories: HasKey and a key rename (by node and on the selection) keep to the given category.
        [Fact]
        public void UdaKeysAreMatchedWithinTheirCategory()
        {
            host.WithScene((c, s) =>
            {
                var uda = c.Object3D.UDA;
                // Other starts with no Zone on the pump, so the adds below create a second Zone
                // that has the same name but sits under another category.
                Assert.False(uda.HasKey(s.Pump, "Zone", "Other"));
                uda.Add(s.Pump, "Other", "Zone", "Q");
                uda.Add(s.Valve, "Other", "Zone", "Q");
                // Renames on the pump alone, addressed by entity ID and index.
                uda.UpdateKey(s.Pump.EntityID, s.Pump.Index, "General", "Zone", "Area");
                // deselectOthers leaves the valve as the only selected node, so the
                // selection-based rename on the next line acts on it alone.
                c.Object3D.Select(new List<Node> { s.Valve }, true, deselectOthers: true);
                uda.UpdateKey("General", "Zone", "Area");
                foreach (var node in new[] { s.Pump, s.Valve })
                {
                    // The two-argument checks must not count the Zone still held under Other; the
                    // three-argument check confirms both renames left that Zone in place.
                    Assert.True(uda.HasKey(node, "Area"));
                    Assert.False(uda.HasKey(node, "Zone"));
                    Assert.True(uda.HasKey(node, "Zone", "Other"));
                }
            });
        }

        [Fact]
        public void UdaAddRejectsAnEmptyKey()
        {
            host.WithScene((c, s) =>
            {
                // The test expects the empty key to make Add throw, and the next line checks that
                // no attribute was left behind.
                Assert.Throws<NullReferenceException>(() => c.Object3D.UDA.Add(s.Pump, "General", "", "x"));
                Assert.Equal(2, c.Object3D.UDA.FromNode(s.Pump).Count);   // Zone and Service only
            });
        }

        // The attribute tree and its export read the opened model file; a primitive scene has no file
        // (opening one is behind the licence), so they report ModelNotLoaded and write nothing.
        [Theory]
        [InlineData("tree", "x.csv", OperationResult.ModelNotLoaded)]
        [InlineData("matrix", "x.csv", OperationResult.ModelNotLoaded)]
        [InlineData("tree", "", OperationResult.InvalidArgument)]
        [InlineData("matrix", "", OperationResult.InvalidArgument)]
        public void UdaExportNeedsAPathAndAnOpenedModel(string export, string name, OperationResult expected)
        {
            // A fresh temporary directory lets the test check afterwards that no export file was
            // written.
            string dir = TestKit.NewTempDir("gvt-");
            try
            {
                // An empty name yields an empty path, which the theory expects to be reported as
                // InvalidArgument rather than ModelNotLoaded.
                string path = name.Length == 0 ? "" : Path.Combine(dir, name);
                host.WithScene((c, s) =>
                {
                    var uda = c.Object3D.UDA;
                    bool ok = export == "tree" ? uda.ExportTree(path) : uda.ExportMatrix(path);
                    Assert.False(ok);
                    // Failure comes back as false, and the reason is read from
                    // LastOperationResult.
                    Assert.Equal(expected, uda.LastOperationResult);
                    Assert.Empty(uda.GetTree());
                });
                // Checked outside WithScene, after the exports have returned; the finally block
                // removes the directory and its contents even when an assertion fails.
                Assert.Empty(Directory.GetFiles(dir));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void GeometryPropertiesOfABoxAreItsVolumeAreaAndCentre()
        {
            host.WithScene((c, s) =>
            {
                // The manager is built on the control; each of its measures takes a list of nodes.
                var geometry = new GeometryPropertyManager(c);
                var pump = new List<Node> { s.Pump };
                // 2 x 3 x 4 mm box: 24 mm3 and 52 mm2, reported in m3 and m2
                Assert.Equal(24e-9, geometry.GetVolume(pump), 15);
                Assert.Equal(52e-6, geometry.GetSurfaceArea(pump), 12);
                var centre = geometry.GetCenterOfVolume(pump);
                // The centre of a 2 x 3 x 4 box placed at the origin is half of each side: (1,
                // 1.5, 2).
                Assert.Equal(new[] { 1f, 1.5f, 2f }, new[] { centre.X, centre.Y, centre.Z });
            });
        }

        // Node Property tab (TB Geometry): a selection replaced in one call shows the node that replaced it.
        [Fact]
        public void NodePropertyTabShowsTheNodeThatReplacedTheSelection()
        {
            host.WithScene((c, s) =>
            {
                // The panel is opened through its toolbar item only when it is not already
                // visible, so the test does not depend on what an earlier test on the shared
                // control left open.
                if (!c.IsNodePropertyPanelVisible)
                    c.MainItem("toolbarHomeWindowGeometry").PerformClick();
                c.Object3D.Select(new List<Node> { s.Pump }, true);
                // The second call adds the valve and drops the pump in one step, so only one
                // refresh has to show the new node.
                c.Object3D.Select(new List<Node> { s.Valve }, true, deselectOthers: true);
                PumpMessages(400);   // the tab's refresh timer
                // Find searches nested controls, and Single asserts there is exactly one such
                // list.
                var list = (System.Windows.Forms.ListView)c.Controls.Find("listViewProperties", true).Single();
                // The first row's second column is expected to hold the selected node's name.
                Assert.Equal("VALVE-B", list.Items[0].SubItems[1].Text);
            });
        }

        // Node Property tab: Calculate geometry clicked while the tab's refresh is still due after the selection was cleared.
        [Fact]
        public void CalculateGeometryWithARefreshDueLeavesTheTabToTheRefresh()
        {
            host.WithScene((c, s) =>
            {
                if (!c.IsNodePropertyPanelVisible)
                    c.MainItem("toolbarHomeWindowGeometry").PerformClick();
                c.Object3D.Select(new List<Node> { s.Pump }, true);
                // Lets the refresh run once so that Calculate is enabled for the selected pump.
                PumpMessages(400);   // the tab's refresh timer
                var calculate = (System.Windows.Forms.Button)c.Controls.Find("btnCalculateGeometry", true).Single();
                Assert.True(calculate.Enabled);
                // Deselects the pump; from this point the tab's refresh is pending.
                c.Object3D.Select(new List<Node> { s.Pump }, false);
                // Sleep blocks the thread without handling messages, so the timer interval passes
                // but its tick is not processed before the click.
                System.Threading.Thread.Sleep(400);   // the refresh is due but has not run
                calculate.PerformClick();
                PumpMessages(400);
                Assert.False(calculate.Enabled);     // the refresh ran after the calculation: nothing selected
            });
        }

        [Fact]
        public void GeometryPropertiesOfSeveralNodesSumAndWeightTheCentreByVolume()
        {
            host.WithScene((c, s) =>
            {
                var geometry = new GeometryPropertyManager(c);
                var both = new List<Node> { s.Pump, s.Valve };
                // The valve is a 1 mm unit cube: 24 + 1 = 25 mm3, and 52 + 6 = 58 mm2.
                Assert.Equal(25e-9, geometry.GetVolume(both), 15);
                Assert.Equal(58e-6, geometry.GetSurfaceArea(both), 12);
                var centre = geometry.GetCenterOfVolume(both);   // (24*(1,1.5,2) + 1*(10.5,0.5,0.5)) / 25
                // X = (24 + 10.5) / 25 = 1.38, Y = (36 + 0.5) / 25 = 1.46, Z = (48 + 0.5) / 25 =
                // 1.94.
                Assert.Equal(1.38, centre.X, 4);
                Assert.Equal(1.46, centre.Y, 4);
                Assert.Equal(1.94, centre.Z, 4);
            });
        }

        [Theory]
        [InlineData(40f, 12)]    // the 12 box edges meet at 90 degrees
        [InlineData(120f, 0)]    // none is sharper than 120 degrees
        public void FeatureEdgesOfABoxAreItsTwelveEdges(float angle, int segments)
        {
            host.WithScene((c, s) =>
            {
                // The result is a flat list of points in which each consecutive pair is one edge
                // segment, hence twice the segment count.
                var points = c.GeometryUtility.GetFeatureEdges(new List<Node> { s.Pump }, 1000, angle);
                Assert.Equal(segments * 2, points.Count);
                var lengths = new List<double>();
                for (int i = 0; i < points.Count; i += 2)
                {
                    var a = points[i]; var b = points[i + 1];
                    // Lengths are rounded to 4 places so that float noise does not split equal
                    // edges into separate groups.
                    lengths.Add(Math.Round(Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2) + Math.Pow(a.Z - b.Z, 2)), 4));
                }
                if (segments > 0)
                    Assert.Equal("2=4,3=4,4=4", string.Join(",", lengths.GroupBy(l => l).OrderBy(g => g.Key).Select(g => g.Key + "=" + g.Count())));
            });
        }

        [Fact]
        public void PipeCenterlineRunsAlongTheCylinderAxisAndABoxIsNoPipe()
        {
            host.WithScene((c, s) =>
            {
                // One centreline is expected per node recognised as a pipe, so the pump adds none.
                var lines = c.GeometryUtility.GetPipeCenterlines(new List<Node> { s.Pipe, s.Pump });
                var line = Assert.Single(lines);   // the 2 x 3 box is not round enough
                var first = line.First(); var last = line.Last();
                // The ends may come in either order, so the minimum and maximum Z are compared:
                // the cylinder runs along Z from 0 to 20.
                Assert.Equal(0.0, Math.Min(first.Z, last.Z), 3);
                Assert.Equal(20.0, Math.Max(first.Z, last.Z), 3);
                foreach (var p in line)
                {
                    // the axis is X 1, Y 21; the centre is a mean of the slice vertices
                    Assert.InRange(p.X, 0.95, 1.05);
                    Assert.InRange(p.Y, 20.95, 21.05);
                }
            });
        }

        [Theory]
        [InlineData(0f, 5f)]
        [InlineData(2f, 3f)]     // the offset moves the result along Z x (second edge), here -X
        public void MatrixMovesOneEdgeOntoAnother(float offset, float expectedX)
        {
            // Source edge (0,0,0)-(1,0,0) is moved onto target (5,5,0)-(5,6,0); with offset 2 both
            // points shift by 2 along -X, so X = 5 - 2 = 3.
            var m = host.Invoke(c => c.GeometryUtility.GetMatrixToMoveTo2PointParallelTo2Point(
                new Vertex3D(0, 0, 0), new Vertex3D(1, 0, 0), new Vertex3D(5, 5, 0), new Vertex3D(5, 6, 0), offset));
            // Both ends of the source edge are transformed by the matrix to check where they land.
            var start = m * new Vector3D(0f, 0f, 0f);
            var end = m * new Vector3D(1f, 0f, 0f);
            // Rounding to 4 places absorbs float error from the rotation.
            Assert.Equal(new[] { expectedX, 5f, 0f }, new[] { start.X, start.Y, start.Z }.Select(v => (float)Math.Round(v, 4)));
            Assert.Equal(new[] { expectedX, 6f, 0f }, new[] { end.X, end.Y, end.Z }.Select(v => (float)Math.Round(v, 4)));
        }

        [Fact]
        public void GroupsHoldNodesAndChildGroups()
        {
            host.WithScene((c, s) =>
            {
                var groups = c.Object3D.Group;
                // Groups lists only top-level groups, so the count taken here is the baseline for
                // the checks below.
                int before = groups.Groups.Count;
                var pumps = groups.CreateGroup("PUMPS");
                try
                {
                    var child = groups.CreateChildGroup(pumps, "SPARES");
                    // A null among the nodes is expected not to stop the pump being added.
                    groups.AddNodes(pumps, new[] { s.Pump, null });
                    groups.AddNode(child, s.Valve);
                    Assert.True(groups.ContainsNode(pumps, s.Pump));
                    Assert.False(groups.ContainsNode(pumps, s.Pipe));
                    Assert.True(groups.ContainsGroup(pumps, child));
                    Assert.Equal("PUMPS", groups.FindContainingGroup(s.Pump).Name);
                    // The valve is reported in the child group it was added to, not in its parent
                    // PUMPS.
                    Assert.Equal("SPARES", groups.FindContainingGroup(s.Valve).Name);
                    Assert.Null(groups.FindContainingGroup(s.Pipe));
                    Assert.Equal(before + 1, groups.Groups.Count);
                    // The child counts only in AllGroups: one new group at the top level, two in
                    // total.
                    Assert.Equal(before + 2, groups.AllGroups.Count);

                    groups.RemoveNode(pumps, s.Pump);
                    Assert.False(groups.ContainsNode(pumps, s.Pump));
                }
                finally { groups.DeleteGroup(pumps); }
                // Deleting the parent in finally restores the top-level count even if an assertion
                // above failed.
                Assert.Equal(before, groups.Groups.Count);
            });
        }

        [Fact]
        public void HeatmapColoursTheMeshByTheScalarRange()
        {
            host.WithScene((c, s) =>
            {
                // The scalar is ten times each vertex's Z; over the box's Z range of 0 to 4 it
                // gives a minimum of 0 and a maximum of 40.
                var heat = c.Shape.CreateHeatmap(new List<Node> { s.Pump }, v => v.Z * 10, "HEAT");
                try
                {
                    Assert.Equal(OperationResult.Success, c.Shape.LastOperationResult);
                    var shape = Assert.Single(heat.Shapes);
                    Assert.Equal("HEAT", shape.Category);
                    Assert.Equal(0.0, heat.Minimum);
                    Assert.Equal(40.0, heat.Maximum);
                    Assert.Equal(24, heat.VertexCount);
                }
                finally { DeleteShapes(c, heat.Shapes); }
            });
        }

        [Fact]
        public void HeatmapRejectsMissingInputAndNodesWithoutMesh()
        {
            host.WithScene((c, s) =>
            {
                var shapes = c.Shape;
                // Bad input returns a heatmap with no shapes, and LastOperationResult tells the
                // two cases apart: an empty category gives InvalidArgument, an empty node list
                // gives ItemNotFound.
                Assert.Empty(shapes.CreateHeatmap(new List<Node> { s.Pump }, v => 1, "").Shapes);
                Assert.Equal(OperationResult.InvalidArgument, shapes.LastOperationResult);
                Assert.Empty(shapes.CreateHeatmap(new List<Node>(), v => 1, "HEAT").Shapes);
                Assert.Equal(OperationResult.ItemNotFound, shapes.LastOperationResult);
            });
        }

        [Theory]
        [InlineData(1.2, 12.0)]   // a rope 1.2 times the span hangs 12 long
        [InlineData(0.5, 10.0)]   // a factor below 1 is taken as 1: the rope is (nearly) straight
        public void CatenaryHangsBetweenTheEndsWithTheGivenLength(double factor, double length)
        {
            // Called with only the control; both ends lie on the X axis, 10 apart.
            var points = host.Invoke(c => c.Shape.ComputeCatenaryPoints(new Vector3D(0f, 0f, 0f), new Vector3D(10f, 0f, 0f), factor));
            // 65 points, from index 0 to 64, with the ends fixed exactly at the given points.
            Assert.Equal(65, points.Count);
            Assert.Equal(new[] { 0f, 0f, 0f }, new[] { points[0].X, points[0].Y, points[0].Z });
            Assert.Equal(new[] { 10f, 0f, 0f }, new[] { points[64].X, points[64].Y, points[64].Z });
            double total = 0;
            for (int i = 1; i < points.Count; i++)
                total += Math.Sqrt(Math.Pow(points[i].X - points[i - 1].X, 2) + Math.Pow(points[i].Z - points[i - 1].Z, 2));
            // A tolerance of plus or minus 0.5 percent allows for the polyline's chords being
            // shorter than the curve.
            Assert.InRange(total, length * 0.995, length * 1.005);
            Assert.True(points.All(p => p.Z <= 1e-4));                   // it hangs below the ends
            // Points 16 and 48 lie at the same distance from the middle point, 32.
            Assert.Equal(points[16].Z, points[48].Z, 3);                // symmetric about the middle
        }

        [Fact]
        public void CatenaryShapeAndTubeAreCreated()
        {
            host.Invoke(c =>
            {
                var line = c.Shape.CreateCatenaryShape(new Vector3D(0f, 0f, 0f), new Vector3D(10f, 0f, 0f), 1.2, 2f, Color.Red);
                var tube = c.Shape.CreateCatenaryTubeShape(new Vector3D(0f, 0f, 0f), new Vector3D(10f, 0f, 0f), 1.2, 0f, Color.Red);
                try
                {
                    Assert.NotNull(line);
                    // Here the result reflects the tube call, the last one made, so this also
                    // checks that the tube succeeded.
                    Assert.Equal(OperationResult.Success, c.Shape.LastOperationResult);
                    Assert.NotNull(tube);
                    // A null start point returns null and sets InvalidArgument.
                    Assert.Null(c.Shape.CreateCatenaryShape(null, new Vector3D(1f, 0f, 0f), 1.2, 2f, Color.Red));
                    Assert.Equal(OperationResult.InvalidArgument, c.Shape.LastOperationResult);
                }
                finally { DeleteShapes(c, new ShapeItem[] { line, tube }); }
            });
        }
    }
}

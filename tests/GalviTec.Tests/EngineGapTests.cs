/*
 * Tests run on the shared control host's UI thread and check two engine behaviours through the
 * control's public objects: explode moving parts, and orthographic zoom changing which parts are
 * rendered. Each test adds 2×2×2 primitive boxes under a new MODEL root and drives the engine
 * inside one host.Invoke call. That call returns what was observed, so the assertions run back on
 * the test thread. Dispose closes the model before deleting the temp folder, because every class
 * in the control collection shares one control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace GalviTec.Tests
{
    using GalviTec.NET;
    using GalviTec.NET.Data;
    using GalviTec.NET.Utility;
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using Node = GalviTec.NET.Data.Node;

    /// <summary>Jobs that rest on engine behaviour the stand-in lacked at first: explode moves parts, orthographic zoom.</summary>
    [Collection("control")]
    public class EngineGapTests : IDisposable
    {
        private readonly ControlHost host;
        /// <summary>
        /// Each test runs on a new instance of the class under xUnit, so each test gets its own
        /// folder.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-gap-");

        public EngineGapTests(ControlHost host) { this.host = host; }

        public void Dispose()
        {
            // Runs through host.Invoke because the control lives on the host's STA thread; an
            // exception comes back wrapped in an AggregateException.
            host.Invoke(c => c.Model.Close());
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The box is anchored at its centre on `move`, so before any explode its bound-box centre
        /// equals `move`: a move of (-5,0,-3) gives a centre of (-5,0,-3), as the last assertion
        /// expects.
        /// </summary>
        private static Node AddBox(GalviTecControl c, Node parent, string name, Vector3D move) =>
            c.Object3D.Primitive.AddPrimitiveBox(parent, name, false, AxisAnchor.Center, Color.Red, new Vector3D(2, 2, 2), move);

        private static float[] Centre(GalviTecControl c, Node n)
        {
            // The bound box is looked up anew from the node's entity ID and index on every call,
            // so it shows the box where it currently is.
            var b = c.Object3D.FromEntry(n.EntityID, n.Index).GetBoundBox();
            return new[] { (b.MinX + b.MaxX) / 2, (b.MinY + b.MaxY) / 2, (b.MinZ + b.MaxZ) / 2 };
        }

        /// <summary>
        /// Six floats: the centre of a, then the centre of b, in the order the expected arrays list
        /// them.
        /// </summary>
        private static float[] Centres(GalviTecControl c, Node a, Node b) => Centre(c, a).Concat(Centre(c, b)).ToArray();

        // Explode: the two boxes move apart from their common centre; the dialog's preview cycle
        // (deactivate without restore, new setting, activate) explodes from the original places again,
        // and restore brings them back.
        [Fact]
        public void ExplodeMovesPartsApartAndRestoreBringsThemBack()
        {
            var seen = host.Invoke(c =>
            {
                var explode = c.Object3D.Explode;
                // Kept so the finally block can put the setting back for later tests on the same
                // control.
                ExplodeSetting old = explode.GetExplodeSetting();
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                var l = AddBox(c, root, "L", new Vector3D(-5, 0, -3));
                var r = AddBox(c, root, "R", new Vector3D(5, 0, 3));
                try
                {
                    // Radial, ratio 1 and decay 1: at full progress each box moves away from the
                    // common centre (0,0,0) by its own offset, so (-5,0,-3) becomes (-10,0,-6).
                    explode.SetExplodeSetting(new ExplodeSetting { Mode = ExplodeMode.Radial, DistanceRatio = 1f, LevelDistanceDecay = 1f });
                    Assert.True(explode.Activate());
                    explode.ExplodeProgress = 1f;
                    explode.Update();
                    var radial = Centres(c, l, r);

                    explode.Deactivate(false);
                    // Directional along +Z: only Z grows, so (-5,0,-3) goes to (-5,0,-6). X stays
                    // -5, not the radial -10, which shows this run starts from the original
                    // places.
                    explode.SetExplodeSetting(new ExplodeSetting { Mode = ExplodeMode.Directional, Direction = new Vector3D(0, 0, 1), DistanceRatio = 1f, LevelDistanceDecay = 1f });
                    explode.Activate();
                    explode.ExplodeProgress = 1f;
                    explode.Update();
                    var directional = Centres(c, l, r);

                    // Restore is called while the explode is still active, before the finally
                    // block deactivates it.
                    explode.Restore();
                    return new[] { radial, directional, Centres(c, l, r) };
                }
                finally
                {
                    // Deactivating with restore, then zero progress and the saved setting, leaves
                    // no exploded state for other tests.
                    explode.Deactivate(true);
                    explode.ExplodeProgress = 0f;
                    explode.SetExplodeSetting(old);
                }
            });

            Assert.Equal(new[] { -10f, 0f, -6f, 10f, 0f, 6f }, seen[0]);
            Assert.Equal(new[] { -5f, 0f, -6f, 5f, 0f, 6f }, seen[1]);
            Assert.Equal(new[] { -5f, 0f, -3f, 5f, 0f, 3f }, seen[2]);
        }

        // Orthographic zoom: zooming in narrows the view, so a part near the edge leaves it; zooming
        // out as far brings it back.
        [Fact]
        public void OrthographicZoomInNarrowsTheViewAndZoomOutWidensIt()
        {
            string vizx = Path.Combine(dir, "m.vizx");
            // The plant file has one part, Pump-101; the name filter below keeps it out of the
            // result.
            TestKit.PlantVizx(vizx, "Pump-101");

            var seen = host.Invoke(c =>
            {
                // Saved before any change, so the finally block can restore the shared control's
                // camera.
                CameraData before = c.View.GetCameraData();
                try
                {
                    c.CoreCtrl.VIZCore.OpenFile(vizx);
                    var root = c.Object3D.Primitive.AddRootNode("MODEL");
                    AddBox(c, root, "NEAR", new Vector3D(0, 0, 0));
                    // At Zoom 10 this box is 8 units above the view centre: inside the view at the
                    // start, outside it once zoomed in.
                    AddBox(c, root, "EDGE", new Vector3D(0, 8, 0));
                    c.View.SetCameraData(new CameraData
                    {
                        EyePosition = new Vertex3D(0, 0, 50), CameraDirection = new Vertex3D(0, 0, -1), UpDirection = new Vertex3D(0, 1, 0),
                        PivotPosition = new Vertex3D(0, 0, 0), ProjectionType = ProjectionType.Orthographic, Zoom = 10f, Fov = 45f
                    });
                    // Only the two box names are kept, and they are sorted, so each result is
                    // "EDGE,NEAR", "NEAR" or empty whatever the render order.
                    Func<string> shown = () => string.Join(",", c.Object3D.GetRenderedNodes(NodeType.Part)
                        .Select(n => n.NodeName).Where(n => n == "NEAR" || n == "EDGE").OrderBy(n => n));
                    string start = shown();
                    // Equal and opposite steps; the third check expects the view wide enough again
                    // to show EDGE.
                    c.View.Zoom(1200);
                    string zoomedIn = shown();
                    c.View.Zoom(-1200);
                    return new[] { start, zoomedIn, shown() };
                }
                finally { c.View.SetCameraData(before); }
            });

            Assert.Equal(new[] { "EDGE,NEAR", "NEAR", "EDGE,NEAR" }, seen);
        }
    }
}

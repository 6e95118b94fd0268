/*
 * Drives the editing side of the shared control through host.Invoke. Each test builds a small
 * scene of primitive boxes, cylinders and spheres under a new root node, or creates free helper
 * shapes. It then edits them with the transform, colour and explode helpers and checks the bounds,
 * matrices and colours read back from freshly fetched nodes. Dispose deletes the helper shapes and
 * closes the scene after every test. Tests that change shared settings put them back in finally
 * blocks. One test checks rotation maths on Matrix3D alone, without the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace GalviTec.Tests
{
    using GalviTec.NET;
    using GalviTec.NET.Data;

    /// <summary>Editing jobs on a scene built from primitives: add primitives, move/rotate/transform, colour and transparency, explode, helper shapes.</summary>
    [Collection("control")]
    public class EditingJobTests : IDisposable
    {
        /// <summary>
        /// Shared through xUnit's collection fixture, so the tests of this class and of any other
        /// class in the "control" collection run one after another on the same control.
        /// </summary>
        private readonly ControlHost host;

        public EditingJobTests(ControlHost host) { this.host = host; }

        /// <summary>Closes the primitive scene and drops the helper shapes (the managers' Clear needs an opened file).</summary>
        public void Dispose()
        {
            host.Invoke(c =>
            {
                var core = c.Shape.VIZCore;
                // ToList takes a copy of the shape collection, so the list handed to DeleteShapes
                // is not the one being emptied.
                core.ShapeManager.DeleteShapes(core.ShapeManager.Shapes.ToList());
                c.Model.Close();
                // A model still open here fails the test that just ran, since Dispose belongs to
                // it.
                Assert.Empty(c.Model.GetOpenedModels());
            });
        }

        /// <summary>
        /// Flattens the bounds as min corner then max corner, so one array assertion compares all
        /// six values.
        /// </summary>
        private static float[] Box(BoundBox3D b) => new[] { b.MinX, b.MinY, b.MinZ, b.MaxX, b.MaxY, b.MaxZ };

        /// <summary>
        /// Looks the node up again by entity ID and index. After an edit, the tests read children,
        /// bounds and matrices through this instead of through the Node they already hold.
        /// </summary>
        private static Node Fresh(GalviTecControl c, Node n) => c.Object3D.FromEntry(n.EntityID, n.Index);

        /// <summary>
        /// A 2 × 4 × 6 red box centred on its anchor and moved by move, so its bounds are move ±
        /// (1, 2, 3). False as the third argument gives a Part holding one Body, as the first test
        /// shows.
        /// </summary>
        private static Node AddBox(GalviTecControl c, Node parent, string name, Vector3D move) =>
            c.Object3D.Primitive.AddPrimitiveBox(parent, name, false, AxisAnchor.Center, Color.Red, new Vector3D(2, 4, 6), move);

        [Fact]
        public void PrimitivesBuildPartBodyNodesWithTheirBounds()
        {
            host.Invoke(c =>
            {
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                Assert.Equal(NodeType.Assembly, root.Kind);
                var box = AddBox(c, root, "BOX", new Vector3D(10, 0, 0));
                Assert.Equal(NodeType.Part, box.Kind);
                Assert.Equal("BOX", Assert.Single(box.GetChildren(), n => n.Kind == NodeType.Body).NodeName);
                // The box at (10, 0, 0) spans X 10 ± 1, Y 0 ± 2 and Z 0 ± 3, which gives 9, -2, -3
                // to 11, 2, 3.
                Assert.Equal(new[] { 9f, -2f, -3f, 11f, 2f, 3f }, Box(box.GetBoundBox()));

                // With true as the third argument the cylinder comes back as an Assembly rather
                // than a Part. Radius 1 and height 4: the Z span of 4 is checked to three places,
                // and the X span of 2 only to two, as the round side is built from 32 segments.
                var cyl = c.Object3D.Primitive.AddPrimitiveCylinder(root, "CYL", true, AxisAnchor.Center, Color.Blue, 1f, 4f, new Vector3D(0, 0, 0), 32);
                Assert.Equal(NodeType.Assembly, cyl.Kind);
                var cb = cyl.GetBoundBox();
                Assert.Equal(4f, cb.MaxZ - cb.MinZ, 3);
                Assert.Equal(2f, cb.MaxX - cb.MinX, 2);

                // Radius 3 at (0, 20, 0): the Y centre is 20 and the height is 6.
                var sph = c.Object3D.Primitive.AddPrimitiveSphere(root, "SPH", false, AxisAnchor.Center, Color.Green, 3f, new Vector3D(0, 20, 0), 32);
                var sb = sph.GetBoundBox();
                Assert.Equal(20f, (sb.MinY + sb.MaxY) / 2, 2);
                Assert.Equal(6f, sb.MaxZ - sb.MinZ, 2);

                // A body added to a Part joins it directly; the Part gains a second body.
                var inner = AddBox(c, box, "BOX2", new Vector3D(0, 0, 10));
                Assert.Equal(NodeType.Body, inner.Kind);
                Assert.Equal(2, Fresh(c, box).GetChildren().Count(n => n.Kind == NodeType.Body));
                // The second body sits 10 up with a half depth of 3, which lifts the Part's top to
                // 13.
                Assert.Equal(13f, Fresh(c, box).GetBoundBox().MaxZ, 3);

                // Only direct children are listed, in the order they were added; BOX2 sits under
                // BOX, not under the root.
                Assert.Equal(new[] { "BOX", "CYL", "SPH" }, Fresh(c, root).GetChildren().Select(n => n.NodeName));
            });
        }

        [Fact]
        public void PrimitivesRefuseBodiesAndStaleNodes()
        {
            host.Invoke(c =>
            {
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                var body = AddBox(c, root, "BOX", new Vector3D(0, 0, 0)).GetChildren().Single(n => n.Kind == NodeType.Body);
                // A Body cannot take children: the add returns null rather than throwing, and an
                // empty root name likewise gives null.
                Assert.Null(AddBox(c, body, "NO", new Vector3D(0, 0, 0)));
                Assert.Null(c.Object3D.Primitive.AddRootNode(""));
                // A Node built with no entry behind it reads as Unknown, and using it as a parent
                // throws instead of returning null.
                var stale = new Node(c.Object3D.VIZCore);
                Assert.Equal(NodeType.Unknown, stale.Kind);
                Assert.Throws<ArgumentException>(() => AddBox(c, stale, "NO", new Vector3D(0, 0, 0)));
            });
        }

        [Fact]
        public void MoveRotateAndTransformChangeTheNodeMatrixAndRestoreUndoesThem()
        {
            host.Invoke(c =>
            {
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                var box = AddBox(c, root, "BOX", new Vector3D(0, 0, 0));
                var nodes = new List<Node> { box };

                // Moves add up. Two moves of (1, 2, 3) leave a translation of (2, 4, 6) in
                // elements 12 to 14 of the matrix, and the box centred at the origin now spans 1,
                // 2, 3 to 3, 6, 9.
                c.Object3D.Transform.Move(nodes, 1, 2, 3, false);
                c.Object3D.Transform.Move(nodes, 1, 2, 3, false);
                var m = Fresh(c, box).Matrix.Matrix;
                Assert.Equal(new[] { 2f, 4f, 6f }, new[] { m[12], m[13], m[14] });
                Assert.Equal(new[] { 1f, 2f, 3f, 3f, 6f, 9f }, Box(Fresh(c, box).GetBoundBox()));

                // zeroBase starts again from the original place.
                c.Object3D.Transform.Move(nodes, 1, 0, 0, true);
                // A move of (1, 0, 0) from the original place gives X 0..2, with Y and Z back to
                // ±2 and ±3.
                Assert.Equal(new[] { 0f, -2f, -3f, 2f, 2f, 3f }, Box(Fresh(c, box).GetBoundBox()));

                c.Object3D.Transform.MoveTo(nodes, 10, 10, 10, true);
                var center = Fresh(c, box).GetBoundBox();
                // Only the X and Y of the centre are asserted after MoveTo.
                Assert.Equal(10f, center.CenterX, 3);
                Assert.Equal(10f, center.CenterY, 3);

                // Identity first, then a quarter turn about Z. This turns the 2 × 4 footprint into
                // one 4 wide in X and 2 in Y.
                var matrix = new Matrix3D();
                matrix.Identity();
                matrix.SetRotateZ(90, AngleFormat.DEGREE);
                c.Object3D.Transform.Transform(nodes, matrix, true);
                var rotated = Fresh(c, box).GetBoundBox();
                Assert.Equal(4f, rotated.MaxX - rotated.MinX, 3);
                Assert.Equal(2f, rotated.MaxY - rotated.MinY, 3);

                // RestoreTransform drops every earlier move and turn: the matrix is identity again
                // and the bounds are back to ±1, ±2, ±3.
                c.Object3D.Transform.RestoreTransform(nodes);
                Assert.Equal(new Matrix3D(Matrix4.Identity).Matrix, Fresh(c, box).Matrix.Matrix);
                Assert.Equal(new[] { -1f, -2f, -3f, 1f, 2f, 3f }, Box(Fresh(c, box).GetBoundBox()));

                // MoveTo puts the origin on the coordinates from a moved place too.
                c.Object3D.Transform.Move(nodes, 5, 0, 0, false);
                c.Object3D.Transform.MoveTo(nodes, 1, 2, 3, false);
                m = Fresh(c, box).Matrix.Matrix;
                Assert.Equal(new[] { 1f, 2f, 3f }, new[] { m[12], m[13], m[14] });

                // Its assembly moved away: the reset box starts at (0, 10, 0) and still ends on the position.
                c.Object3D.Transform.Move(new List<Node> { root }, 0, 10, 0, false);
                c.Object3D.Transform.MoveTo(nodes, new Vertex3D(1, 2, 3));
                m = Fresh(c, box).Matrix.Matrix;
                // The box's own matrix holds (1, 2, 3); the root's (0, 10, 0) stays in the root's
                // matrix.
                Assert.Equal(new[] { 1f, 2f, 3f }, new[] { m[12], m[13], m[14] });
            });
        }

        [Fact]
        public void TransformsOfAnEmptyNodeListLeaveRenderingOn()
        {
            // Temp folder for the plant opened below. It is deleted in finally even when an
            // assertion fails.
            string dir = TestKit.NewTempDir("gvt-ed-");
            try
            {
                host.Invoke(c =>
                {
                    TestKit.OpenPlant(c, dir);   // Render draws only with a model open
                    var none = new List<Node>();
                    var transform = c.Object3D.Transform;
                    var views = transform.VIZCore.ViewManager;
                    int rendered = 0;
                    // Counts ViewRendered raised by the view manager that the transform helper
                    // uses.
                    EventHandler<GalviTec.ViewEventArgs> count = (s, e) => rendered++;
                    views.ViewRendered += count;
                    try
                    {
                        // Each call gets an empty list. The count is reset after it so that only
                        // the explicit Render is counted; a Render that raised nothing would mean
                        // the empty call left rendering off.
                        foreach (Action empty in new Action[]
                        {
                            () => transform.Move(none, 1, 2, 3),
                            () => transform.Rotate(none, 0, 0, 90),
                            () => transform.Rotate(none, new Vertex3D(0, 0, 0), new Vertex3D(0, 0, 1), 90, true),
                            () => transform.Transform(none, new Matrix3D()),
                            () => transform.OBJECT3D_TRANSFORM_RestoreObject3DTransform(none),
                        })
                        {
                            empty();
                            rendered = 0;
                            transform.Render();
                            Assert.True(rendered > 0);
                        }
                    }
                    finally { views.ViewRendered -= count; }
                });
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void RotatingAVertexTurnsItTheWayTheRotationMatrixDoes()
        {
            var m = new Matrix3D();
            // Each SetRotate overload that takes a vertex returns that vertex turned by the angle
            // given in degrees. The results are rounded to four places because cos 90° is not
            // exactly zero in floating point.
            Vertex3D x = m.SetRotateX(new Vertex3D(0, 1, 0), 90, AngleFormat.DEGREE, true);   // y goes to z
            Vertex3D y = m.SetRotateY(new Vertex3D(0, 0, 1), 90, AngleFormat.DEGREE, true);   // z goes to x
            Vertex3D z = m.SetRotateZ(new Vertex3D(1, 0, 0), 90, AngleFormat.DEGREE, true);   // x goes to y
            Assert.Equal(new[] { 0f, 0f, 1f, 1f, 0f, 0f, 0f, 1f, 0f }, new[] { x.X, x.Y, x.Z, y.X, y.Y, y.Z, z.X, z.Y, z.Z }.Select(v => (float)Math.Round(v, 4)));
            Assert.Equal(180f, Matrix3D.RadiansToDegrees(Math.PI), 3);

            var axis = new Matrix3D();
            axis.Identity();
            // SetMatrixRotateAxis takes radians, so π/2 is the same quarter turn about Z as 90
            // degrees above.
            axis.SetMatrixRotateAxis(new Vertex3D(0, 0, 1), Math.PI / 2);
            Vector3D turned = axis * new Vector3D(1, 0, 0);   // x goes to y, as SetRotateZ and SetRotationFromAxis turn it
            Assert.Equal(new[] { 0f, 1f, 0f }, new[] { turned.X, turned.Y, turned.Z }.Select(v => (float)Math.Round(v, 4)));
        }

        [Fact]
        public void ColourAndAlphaAreOverriddenAndRestored()
        {
            host.Invoke(c =>
            {
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                var box = AddBox(c, root, "BOX", new Vector3D(0, 0, 0));
                var nodes = new List<Node> { box };
                // A new box reports the colour it was created with.
                Assert.Equal(Color.Red.ToArgb(), c.Object3D.Color.GetColor(box).ToArgb());

                c.Object3D.Color.SetColor(nodes, Color.Blue);
                Assert.Equal(Color.Blue.ToArgb(), c.Object3D.Color.GetColor(Fresh(c, box)).ToArgb());
                // The override keeps the creation colour as the original.
                Assert.Equal(Color.Red.ToArgb(), c.Object3D.Color.GetOriginalColor(Fresh(c, box)).ToArgb());

                c.Object3D.Color.SetAlpha(nodes, 40);
                // Alpha is on a 0–100 scale: 40 becomes 255 × 0.40 = 102 in the colour's A byte.
                Assert.Equal(102, c.Object3D.Color.GetColor(Fresh(c, box)).A);

                c.Object3D.Color.RestoreColor(nodes);
                c.Object3D.Color.RestoreAlpha(nodes);
                var back = c.Object3D.Color.GetColor(Fresh(c, box));
                // ToArgb includes alpha, so this checks both restores: the RGB is red again and A
                // is back to 255.
                Assert.Equal(Color.Red.ToArgb(), back.ToArgb());
            });
        }

        [Fact]
        public void CustomColoursAddedLaterKeepTheSavedOnes()
        {
            // XDG_CONFIG_HOME is pointed at an empty temp folder so the palette starts empty and
            // no saved palette of the user is read or changed. The old value goes back in finally.
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), dir = TestKit.NewTempDir("gvt-ed-");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);   // the palette file lives under the user's settings
            try
            {
                host.Invoke(c =>
                {
                    var colour = c.Object3D.Color;
                    colour.AddCustomColors(new List<Color> { Color.Red });
                    colour.AddCustomColors(new List<Color> { Color.Blue });
                    // The second add keeps the first colour: both come back in the order added, as
                    // the BGR values ToBgr gives.
                    Assert.Equal(new[] { colour.ToBgr(Color.Red), colour.ToBgr(Color.Blue) }, colour.CustomColors);
                });
            }
            finally { Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved); Directory.Delete(dir, true); }
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(101)]
        public void AlphaOutsideZeroToHundredIsRefused(int alpha)
        {
            // host.Invoke hands the failure on wrapped in an AggregateException, so the range
            // error is its inner exception. -1 and 101 are the first values outside 0 to 100.
            var error = Assert.Throws<AggregateException>(() => host.Invoke(c =>
            {
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                c.Object3D.Color.SetAlpha(new List<Node> { AddBox(c, root, "BOX", new Vector3D(0, 0, 0)) }, alpha);
            }));
            Assert.IsType<ArgumentOutOfRangeException>(error.InnerException);
        }

        [Fact]
        public void ExplodeRunsOnlyWhileActiveAndReplacesOutOfRangeSettings()
        {
            host.Invoke(c =>
            {
                var explode = c.Object3D.Explode;
                var root = c.Object3D.Primitive.AddRootNode("MODEL");
                AddBox(c, root, "L", new Vector3D(-5, 0, 0));
                AddBox(c, root, "R", new Vector3D(5, 0, 0));

                // Values in range are stored as given.
                explode.SetExplodeSetting(new ExplodeSetting { Mode = ExplodeMode.Directional, Direction = new Vector3D(1, 0, 0), DistanceRatio = 2f, LevelDistanceDecay = 0.25f });
                var set = explode.GetExplodeSetting();
                Assert.Equal((ExplodeMode.Directional, 1f, 2f, 0.25f), (set.Mode, set.Direction.X, set.DistanceRatio, set.LevelDistanceDecay));
                // Out-of-range ratios become 0.5 and an out-of-range progress 0, not the nearest bound.
                explode.SetExplodeSetting(new ExplodeSetting { DistanceRatio = 9f, LevelDistanceDecay = -1f });
                set = explode.GetExplodeSetting();
                // Mode left unset reads back as Radial.
                Assert.Equal((ExplodeMode.Radial, 0.5f, 0.5f), (set.Mode, set.DistanceRatio, set.LevelDistanceDecay));

                // Update does nothing and returns false until Activate. A second Activate while
                // already active returns false.
                Assert.False(explode.Update());
                Assert.True(explode.Activate());
                try
                {
                    Assert.True(explode.IsActive);
                    Assert.False(explode.Activate());
                    explode.ExplodeProgress = 0.7f;
                    // With the mode active, Update applies the progress and returns true.
                    Assert.True(explode.Update());
                    Assert.Equal(0.7f, explode.ExplodeProgress);
                    explode.ExplodeProgress = 1.5f;
                    Assert.Equal(0f, explode.ExplodeProgress);
                }
                finally { explode.Deactivate(true); }
                // Deactivate sits in finally so a failed assertion cannot leave explode mode on
                // for later tests. After it, IsActive is false.
                Assert.False(explode.IsActive);
            });
        }

        [Fact]
        public void HelperShapesAreMeshesOfTheAskedSize()
        {
            host.Invoke(c =>
            {
                var cube = c.Shape.CreateCubeShape(new Vector3D(2, 4, 6), Color.Red, AxisAnchor.Center, new Vector3D(10, 0, 0));
                // Same size, anchor and move as the AddBox primitive, so the helper mesh has the
                // same bounds of 9, -2, -3 to 11, 2, 3.
                Assert.Equal(new[] { 9f, -2f, -3f, 11f, 2f, 3f }, Box(cube.Mesh.GetBoundBox()));

                var sphere = c.Shape.CreateSphereShape(3f, Color.Green, AxisAnchor.Center, new Vector3D(0, 0, 0));
                // Every sphere vertex lies 3 from the origin, to two places.
                Assert.All(sphere.Mesh.Vertices, v => Assert.Equal(3.0, Math.Sqrt(v.Position.X * v.Position.X + v.Position.Y * v.Position.Y + v.Position.Z * v.Position.Z), 2));

                var bbox = c.Shape.CreateBoundingBoxShape(new Vertex3D(0, 0, 0), new Vertex3D(1, 2, 3), 1f, StrokePattern.Solid, Color.Black);
                Assert.NotNull(bbox);
                // Only these three shapes exist, because Dispose deleted the shapes of earlier
                // tests.
                Assert.Equal(3, c.Shape.VIZCore.ShapeManager.Shapes.Count);

                // A null size gives no shape and records InvalidArgument in LastOperationResult
                // instead of throwing.
                Assert.Null(c.Shape.CreateCubeShape(null, Color.Red, AxisAnchor.Center, new Vector3D(0, 0, 0)));
                Assert.Equal(OperationResult.InvalidArgument, c.Shape.LastOperationResult);
            });
        }
    }
}

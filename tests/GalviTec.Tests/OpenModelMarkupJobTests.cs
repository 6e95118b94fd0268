/*
 * Checks markup on an open model: JSON export and import by kind, measures built from points,
 * measures picked through mouse input on the view, sketches on snapshots, deleting and clearing
 * through each manager, and screen messages. OpenWithBox hides the loaded parts and adds a centred
 * deck box, so rays and picks can only meet the box and give known values. Mouse clicks and keys
 * are sent by calling Control's protected handlers on the model view through reflection, after
 * TopView has set a camera that maps pixel offsets to model units. Dispose clears markup, frames
 * and messages and closes the model on the shared control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    using GalviTec.NET.Data;
    using Node = GalviTec.NET.Data.Node;
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using MeasureType = GalviTec.NET.Data.MeasureType;

    /// <summary>
    /// Markup jobs that wait for an opened model file: markup exchange, the measures other than the custom distance
    /// (by points and through the view's mouse input), sketches on a snapshot, clearing and deleting through the
    /// managers, screen messages. The model is opened behind the licence, as Model.Open does after its check.
    /// </summary>
    [Collection("control")]
    public class OpenModelMarkupJobTests : IDisposable
    {
        /// <summary>
        /// Shared through the "control" collection; every step on the control goes through
        /// host.Invoke.
        /// </summary>
        private readonly ControlHost host;
        private readonly string dir = TestKit.NewTempDir("gvt-openmarkup-");

        public OpenModelMarkupJobTests(ControlHost host) { this.host = host; }

        /// <summary>Empties the core's markup lists (the managers' own Clear is what some tests check) and closes the model.</summary>
        public void Dispose()
        {
            // Markup is cleared through TestKit rather than each manager's Clear, because some
            // tests are themselves checking those Clear methods.
            host.Invoke(c =>
            {
                TestKit.ClearMarkup(c);
                c.Frame.Clear();
                c.View.Message.Clear();
                c.Model.Close();
            });
            Directory.Delete(dir, true);
        }

        /// <summary>Opens a converted legacy model behind the licence, hides its parts and puts a 100 x 100 x 10 box at the origin under it.</summary>
        private Node OpenWithBox(GalviTecControl c)
        {
            TestKit.OpenPlant(c, dir);
            // Fails fast if the plant did not open, since every measure and markup call below
            // needs an open model.
            Assert.True(c.Model.IsOpen());
            var nodes = c.Object3D.FromFilter(Object3dFilter.ALL);
            // First takes the root by name; every other node is hidden on the next line.
            Node plant = nodes.First(n => n.NodeName == "Plant");
            // The loaded parts keep their bounds; hidden, they are neither picked nor hit.
            c.Object3D.Show(nodes.Where(n => n.NodeName != "Plant").ToList(), false);
            // A 100 x 100 x 10 box centred on the origin spans -50..50 in X and Y and -5..5 in Z.
            // Its top face at Z = 5 gives the 5.000 in the position title and the 95 in the ray
            // test.
            return c.Object3D.Primitive.AddPrimitiveBox(plant, "DECK", false, AxisAnchor.Center, Color.Gray, new Vector3D(100, 100, 10), new Vector3D(0, 0, 0));
        }

        // ---- Markup exchange ----

        [Fact]
        public void MarkupJsonCarriesEveryKindOfMarkupOfTheOpenModel()
        {
            string json = Path.Combine(dir, "markup.json");
            var back = host.Invoke(c =>
            {
                OpenWithBox(c);
                c.Note.AddNote3D("inlet", 1, 2, 3);
                // The two points are 5 apart (a 3-4-5 triangle), which is the "5.000" title
                // expected after the round trip.
                c.Measure.AddCustomDistance(new Vector3D(0, 0, 0), new Vector3D(3, 4, 0), 2f);
                c.Section.AddBox(new BoundBox3D(-1, -2, -3, 1, 2, 3));
                c.Snapshot.Add("front", false);
                c.Decal.ARROWDECAL_Create(new ArrowDecalStyle(), 50f, new Vector3(0, 0, 5), new Vector3(0, 0, 1), new Vector3(0, 1, 0));
                c.Frame.CreateFrame().XAxis.SetFrameLines(new List<GridLine> { new GridLine { ID = 0, Offset = 0f }, new GridLine { ID = 1, Offset = 700f } });

                Assert.True(c.Model.ExportMarkupJson(json, true, true, true, true, true, true));
                // The core is kept so the test can check the core's own lists, not just the
                // managers. Their sum must be 0, which proves every list was emptied before the
                // import.
                var core = c.Note.VIZCore;
                c.Note.Clear();
                c.Measure.Clear();
                c.Section.Clear();
                c.Snapshot.Clear();
                c.Decal.Clear();
                c.Frame.Clear();
                Assert.Equal(0, core.NoteManager.Notes.Count + core.MeasureManager.Measures.Count + core.SectionManager.Sections.Count
                    + core.SnapshotManager.Snapshots.Count + core.DecalManager.Decals.Count + core.GridManager.Grids.Count);

                Assert.True(c.Model.ImportMarkupJson(json, true, true, true, true, true, true));
                // One value of each kind is read back after the import, so each assertion checks
                // that exactly that kind survived the file.
                return new
                {
                    Note = c.Note.GetID().Select(id => c.Note.GetItem(id).Title).Single(),
                    Measure = c.Measure.Measures.Single().Title,
                    Box = c.Section.Sections.Single().BoundBox,
                    Snapshot = c.Snapshot.Snapshots.Single().Text,
                    Decals = core.DecalManager.Decals.Count,
                    Lines = c.Frame.Frames.Single().XAxis.GetFrameLines().Select(l => l.Offset).ToList(),
                };
            });

            Assert.Equal("inlet", back.Note);
            Assert.Equal("5.000", back.Measure);
            Assert.Equal(new[] { -1f, -2f, -3f, 1f, 2f, 3f }, new[] { back.Box.MinX, back.Box.MinY, back.Box.MinZ, back.Box.MaxX, back.Box.MaxY, back.Box.MaxZ });
            Assert.Contains("front", back.Snapshot);
            Assert.Equal(1, back.Decals);
            Assert.Equal(new[] { 0f, 700f }, back.Lines);
        }

        [Fact]
        public void MarkupJsonHoldsOnlyTheChosenKindsAndImportTakesOnlyTheChosenKinds()
        {
            string json = Path.Combine(dir, "notes-sections.json");
            var counts = host.Invoke(c =>
            {
                OpenWithBox(c);
                c.Note.AddNote2D("screen", 10, 20);
                c.Measure.AddCustomDistance(new Vector3D(0, 0, 0), new Vector3D(1, 0, 0), 1f);
                c.Section.AddBox(new BoundBox3D(0, 0, 0, 1, 1, 1));
                // Judging by the file contents asserted below, the first flag stands for notes and
                // the third for sections.
                Assert.True(c.Model.ExportMarkupJson(json, true, false, true, false, false, false));
                c.Note.Clear();
                c.Measure.Clear();
                c.Section.Clear();
                // Sections are in the file but not asked for.
                Assert.True(c.Model.ImportMarkupJson(json, true, true, false, true, true, true));
                return new[] { c.Note.GetID().Count, c.Measure.Measures.Count, c.Section.Sections.Count };
            });

            string text = File.ReadAllText(json);
            Assert.Contains("\"notes\":", text);
            Assert.Contains("\"sections\":", text);
            Assert.DoesNotContain("\"measures\":", text);
            Assert.Equal(new[] { 1, 0, 0 }, counts);
        }

        [Theory]
        [InlineData("missing.json", false)]
        [InlineData("plain.json", true)]
        [InlineData("", false)]
        public void MarkupImportRefusesMissingEmptyOrForeignFiles(string name, bool write)
        {
            // An empty name stays empty rather than being combined with the folder.
            string path = name.Length == 0 ? "" : Path.Combine(dir, name);
            // The written file holds only an empty notes array; importing it must still return
            // false and add no note.
            if (write) File.WriteAllText(path, "{\"notes\":[]}");
            var result = host.Invoke(c =>
            {
                OpenWithBox(c);
                return (c.Model.ImportMarkupJson(path, true, true, true, true, true, true), c.Note.GetID().Count);
            });
            Assert.Equal((false, 0), result);
        }

        [Fact]
        public void MarkupExportIntoAMissingFolderFails()
        {
            // The subfolder is never created, so the export has nowhere to write.
            string json = Path.Combine(dir, "no-such-folder", "markup.json");
            Assert.False(host.Invoke(c => { OpenWithBox(c); return c.Model.ExportMarkupJson(json, true, true, true, true, true, true); }));
            Assert.False(File.Exists(json));
        }

        // ---- Measures given by points ----

        [Theory]
        [InlineData(AxisDistanceDirection.X, MeasureType.XAxisDistance, "10.000", 1005f, 10f, 15f)]
        [InlineData(AxisDistanceDirection.Y, MeasureType.YAxisDistance, "20.000", 5f, 1010f, 15f)]
        [InlineData(AxisDistanceDirection.Z, MeasureType.ZAxisDistance, "30.000", 5f, 10f, 1015f)]
        [InlineData(AxisDistanceDirection.XYZ, MeasureType.DistanceXYZ, "60.000", 5f, 10f, 1015f)]
        public void AxisDistanceMeasuresAlongItsAxisWithTheLabelPushedOut(AxisDistanceDirection direction, MeasureType type, string title, float x, float y, float z)
        {
            // From (0,0,0) to (10,20,30): X gives 10, Y 20 and Z 30, while XYZ gives 60, the sum
            // of the three and not the straight-line length. Each label sits at the midpoint
            // (5,10,15) plus 1000 along the measured axis, and along Z for XYZ.
            var m = host.Invoke(c =>
            {
                OpenWithBox(c);
                c.Measure.AddDistanceAxialDirection(direction, new Vector3D(0, 0, 0), new Vector3D(10, 20, 30));
                return c.Measure.Measures.Single();
            });
            Assert.Equal(type, m.Type);
            Assert.Equal(title, m.Title);
            Assert.Equal(new[] { x, y, z }, new[] { m.TextPosition.X, m.TextPosition.Y, m.TextPosition.Z });
        }

        [Fact]
        public void PointLineAngleIsMeasuredAtTheVertexWithTheLabelOnTheDiagonal()
        {
            var m = host.Invoke(c =>
            {
                OpenWithBox(c);
                // 45° is the angle at the first point, (0,0,0), between the directions to (10,0,0)
                // and (10,10,0).
                c.Measure.AddPointLineAngle(new Vector3D(0, 0, 0), new Vector3D(10, 0, 0), new Vector3D(10, 10, 0));
                return c.Measure.Measures.Single();
            });
            Assert.Equal(MeasureType.Angle, m.Type);
            Assert.Equal("45.000\u00B0", m.Title);
            // 70.711 = 100 x cos 45°, so the label lies 100 units from the origin along the 45°
            // line.
            Assert.Equal(70.711f, m.TextPosition.X, 3);
            Assert.Equal(70.711f, m.TextPosition.Y, 3);
        }

        [Fact]
        public void RayDistanceMeasuresToTheFirstObjectOnTheRayAndNothingWhenItMisses()
        {
            var result = host.Invoke(c =>
            {
                OpenWithBox(c);
                // Going down from Z = 100, the ray meets the box top at Z = 5, which gives 95. The
                // upward ray meets nothing and returns null, so only one measure is stored.
                MeasureItem hit = c.Measure.AddRayDistance(new Ray3D(new Vertex3D(0, 0, 100), new Vector3D(0, 0, -1)));
                MeasureItem miss = c.Measure.AddRayDistance(new Ray3D(new Vertex3D(0, 0, 100), new Vector3D(0, 0, 1)));
                return (hit?.Title, miss, c.Measure.GetCount());
            });
            Assert.Equal("95.000", result.Item1);
            Assert.Null(result.miss);
            Assert.Equal(1, result.Item3);
        }

        [Fact]
        public void MeasuresByPointsWaitForAnOpenModel()
        {
            var count = host.Invoke(c =>
            {
                // Only a root node is added and no model file is opened, so all three calls must
                // add nothing.
                c.Object3D.Primitive.AddRootNode("MODEL");
                c.Measure.AddDistanceAxialDirectionX(new Vector3D(0, 0, 0), new Vector3D(1, 0, 0));
                c.Measure.AddPointLineAngle(new Vector3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));
                Assert.Null(c.Measure.AddRayDistance(new Ray3D(new Vertex3D(0, 0, 1), new Vector3D(0, 0, -1))));
                return c.Measure.GetCount();
            });
            Assert.Equal(0, count);
        }

        // ---- Measures picked in the view ----

        /// <summary>Looks straight down on the box, orthographic, 100 model units from the centre to the top and bottom edges.</summary>
        private static Control TopView(GalviTecControl c)
        {
            var cam = c.View.GetCameraData();
            cam.EyePosition = new Vertex3D(0, 0, 300);
            cam.CameraDirection = new Vertex3D(0, 0, -1);
            cam.UpDirection = new Vertex3D(0, 1, 0);
            cam.PivotPosition = new Vertex3D(0, 0, 0);
            cam.ProjectionType = GalviTec.ProjectionType.Orthographic;
            cam.Zoom = 100f;
            c.View.SetCameraData(cam);
            // The camera looks down -Z from 300 above the origin. With zoom 100 the view height
            // covers 200 model units, which is the basis of UnitsPerPixel: a 400-pixel-high view
            // gives 0.5 units per pixel.
            return c.ViewCtrl.ModelView;
        }

        /// <summary>Model units per pixel of the top view.</summary>
        private static float UnitsPerPixel(Control view) => 200f / view.ClientSize.Height;

        private static void Mouse(Control view, string what, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // Finds Control's protected OnMouseDown or OnMouseUp taking MouseEventArgs and calls
            // it on the view, so the view's own handler runs as it would for a real mouse event,
            // with a click count of 1 and no wheel delta.
            typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(view, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private static void Click(Control view, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // A click is a down event followed by an up event at the same pixel.
            Mouse(view, "OnMouseDown", x, y, button);
            Mouse(view, "OnMouseUp", x, y, button);
        }

        private static void Key(Control view, Keys key)
        {
            // Sends a key the same way, through the protected OnKeyDown.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void PositionMeasureTakesThePointClickedOnTheModel()
        {
            var title = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                c.Measure.AddPosition();
                int cx = view.ClientSize.Width / 2, cy = view.ClientSize.Height / 2;
                float u = UnitsPerPixel(view);
                // Clicked 50 pixels right of and 25 pixels above the centre. The expected X
                // subtracts the exact half width, so an odd width shifts it by half a pixel. Y is
                // multiplied by -u because screen Y grows downward while model Y grows upward.
                Click(view, cx + 50, cy - 25);
                var m = c.Measure.Measures.Single();
                Assert.Equal(MeasureType.Position, m.Type);
                return (m.Title, ExpectedX: (cx + 50 - view.ClientSize.Width / 2f) * u, ExpectedY: (cy - 25 - view.ClientSize.Height / 2f) * -u);
            });
            string expected = string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, 5.000)", title.ExpectedX, title.ExpectedY);
            Assert.Equal(expected, title.Title);
        }

        [Fact]
        public void AreaMeasureTakesClickedPointsUntilTheRightClick()
        {
            var result = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                c.Measure.AddArea();
                int cx = view.ClientSize.Width / 2, cy = view.ClientSize.Height / 2;
                // Four clicks trace a 40 x 40 pixel square. No measure exists until the right
                // click ends the input.
                Click(view, cx, cy);
                Click(view, cx + 40, cy);
                Click(view, cx + 40, cy - 40);
                Click(view, cx, cy - 40);
                int before = c.Measure.GetCount();
                Click(view, cx, cy, MouseButtons.Right);
                return (before, m: c.Measure.Measures.Single(), u: UnitsPerPixel(view));
            });
            Assert.Equal(0, result.before);
            Assert.Equal(MeasureType.Area, result.m.Type);
            // The area is (40u)^2; with u = 0.5 that is 400. The parsed title must match to 2
            // decimal places.
            Assert.Equal(40 * result.u * 40 * result.u, float.Parse(result.m.Title, System.Globalization.CultureInfo.InvariantCulture), 2);
        }

        [Fact]
        public void AngleMeasureIgnoresClicksOffTheModel()
        {
            var m = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                c.Measure.AddAngle();
                int cx = view.ClientSize.Width / 2, cy = view.ClientSize.Height / 2;
                Click(view, cx + 40, cy);
                // Pixel (1,1) is about 100 model units from the centre in Y, outside the box's
                // ±50, so the click hits nothing.
                Click(view, 1, 1); // beside the box: no point
                // The accepted points are (40u,0), (0,0) and (0,40u). The angle at the middle
                // point is 90°.
                Click(view, cx, cy);
                Click(view, cx, cy - 40);
                return c.Measure.Measures.Single();
            });
            Assert.Equal(MeasureType.Angle, m.Type);
            Assert.Equal("90.000\u00B0", m.Title);
        }

        [Fact]
        public void EscCancelsAPickedMeasureHalfWay()
        {
            int count = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                c.Measure.AddDistance();
                int cx = view.ClientSize.Width / 2, cy = view.ClientSize.Height / 2;
                Click(view, cx, cy);
                // Esc after the first point ends the command itself: the two later clicks start no
                // new distance, so the count stays at 0.
                Key(view, Keys.Escape);
                Click(view, cx + 20, cy);
                Click(view, cx + 40, cy);
                return c.Measure.GetCount();
            });
            Assert.Equal(0, count);
        }

        // ---- Clear / delete through the managers ----

        [Fact]
        public void ManagersDeleteByIdAndClearTheRest()
        {
            var left = host.Invoke(c =>
            {
                OpenWithBox(c);
                uint n1 = c.Note.AddNote3D("a", 0, 0, 0);
                c.Note.AddNote3D("b", 1, 1, 1);
                c.Measure.AddCustomDistance(new Vector3D(0, 0, 0), new Vector3D(1, 0, 0), 1f);
                c.Measure.AddCustomDistance(new Vector3D(0, 0, 0), new Vector3D(2, 0, 0), 1f);
                var s1 = c.Section.AddBox(new BoundBox3D(0, 0, 0, 1, 1, 1));
                c.Section.AddBox(new BoundBox3D(0, 0, 0, 2, 2, 2));
                uint v1 = c.Snapshot.Add("one", false);
                c.Snapshot.Add("two", false);

                // Deletes the first item of each kind. Note "b" and the 2-unit measure ("2.000")
                // remain.
                c.Note.Delete(n1);
                c.Measure.Delete(c.Measure.Measures[0].ID);
                c.Section.Delete(s1.ID);
                c.Snapshot.Delete(v1);
                var afterDelete = new[] { c.Note.GetID().Count, c.Measure.GetCount(), c.Section.Sections.Count, c.Snapshot.Snapshots.Count };
                string note = c.Note.GetItem(c.Note.GetID()[0]).Title, measure = c.Measure.Measures[0].Title;

                c.Note.Clear();
                c.Measure.Clear();
                c.Section.Clear();
                c.Snapshot.Clear();
                return (afterDelete, note, measure, after: new[] { c.Note.GetID().Count, c.Measure.GetCount(), c.Section.Sections.Count, c.Snapshot.Snapshots.Count });
            });
            Assert.Equal(new[] { 1, 1, 1, 1 }, left.afterDelete);
            Assert.Equal(("b", "2.000"), (left.note, left.measure));
            Assert.Equal(new[] { 0, 0, 0, 0 }, left.after);
        }

        [Fact]
        public void NoteDeleteByTypeLeavesTheOtherTypes()
        {
            var types = host.Invoke(c =>
            {
                OpenWithBox(c);
                c.Note.AddNote2D("s1", 1, 1);
                c.Note.AddNote3D("p", 0, 0, 0);
                c.Note.AddNote2D("s2", 2, 2);
                // Screen type removes both 2D notes, s1 and s2, and leaves the 3D note "p".
                c.Note.Delete(GalviTec.Markup.NoteType.Screen);
                return c.Note.GetID().Select(id => c.Note.GetItem(id).Title).ToList();
            });
            Assert.Equal(new[] { "p" }, types);
        }

        // ---- Sketch on a snapshot ----

        [Fact]
        public void SketchIsDrawnOnTheRestoredSnapshotAndDeleted()
        {
            var result = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                uint id = c.Snapshot.Add("sketch view", false);
                c.Sketch.CreateSketch(GalviTec.Markup.SketchType.Line);
                // No snapshot is active yet, so this click draws nothing. The final list holds
                // just the one line drawn later.
                Click(view, 10, 10); // no active snapshot yet: nothing to draw on
                c.Snapshot.Select(id);
                // With continuous drawing off, the two clicks below make one line and then end the
                // command. finally turns it back on, since the next test expects true as the
                // starting value.
                c.Sketch.IsContinuousDrawing = false;
                try
                {
                    c.Sketch.CreateSketch(GalviTec.Markup.SketchType.Line);
                    Click(view, 10, 10);
                    Click(view, 60, 40);
                    var drawn = c.Sketch.GetItems().Select(k => k.Type.ToString()).ToList();
                    c.Sketch.DeleteAll();
                    // The snapshot must still be active after DeleteAll, which removes only the
                    // sketches.
                    return (drawn, active: c.Snapshot.GetActiveSnapshot()?.ID, id, left: c.Sketch.GetItems().Count);
                }
                finally { c.Sketch.IsContinuousDrawing = true; }
            });
            Assert.Equal(new[] { "Line" }, result.drawn);
            Assert.Equal((uint?)result.id, result.active);
            Assert.Equal(0, result.left);
        }

        [Fact]
        public void ContinuousSketchingRestartsTheSameTypeUntilEsc()
        {
            var types = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                c.Snapshot.Select(c.Snapshot.Add("markup", false));
                Assert.True(c.Sketch.IsContinuousDrawing);
                c.Sketch.CreateSketch(GalviTec.Markup.SketchType.Arrow);
                Click(view, 10, 10);
                Click(view, 50, 10);
                // Continuous drawing starts a new arrow of the same type after each one is
                // finished, so the second pair of clicks adds a second arrow.
                Click(view, 10, 30);
                Click(view, 50, 30);
                Key(view, Keys.Escape);
                // After Esc these clicks draw nothing, which keeps the count at two arrows.
                Click(view, 10, 50);
                Click(view, 50, 50);
                return c.Sketch.GetItems().Select(k => k.Type.ToString()).ToList();
            });
            Assert.Equal(new[] { "Arrow", "Arrow" }, types);
        }

        [Fact]
        public void SketchesTravelWithTheirSnapshotThroughTheMarkupFile()
        {
            string json = Path.Combine(dir, "views.json");
            var types = host.Invoke(c =>
            {
                OpenWithBox(c);
                Control view = TopView(c);
                c.Snapshot.Select(c.Snapshot.Add("marked", false));
                c.Sketch.IsContinuousDrawing = false;
                try
                {
                    c.Sketch.CreateSketch(GalviTec.Markup.SketchType.Rectangle);
                    Click(view, 10, 10);
                    Click(view, 50, 30);
                }
                finally { c.Sketch.IsContinuousDrawing = true; }
                // Only the fourth flag is set, so the sketch can come back only as part of its
                // snapshot.
                Assert.True(c.Model.ExportMarkupJson(json, false, false, false, true, false, false));
                c.Snapshot.Clear();
                // Clearing snapshots also removes the sketches drawn on them.
                Assert.Empty(c.Sketch.GetItems());
                Assert.True(c.Model.ImportMarkupJson(json, false, false, false, true, false, false));
                // Sketches show again only once the imported snapshot is selected.
                c.Snapshot.Select(c.Snapshot.Snapshots.Single().ID);
                return c.Sketch.GetItems().Select(k => k.Type.ToString()).ToList();
            });
            Assert.Equal(new[] { "Rectangle" }, types);
        }

        // ---- Screen messages ----

        [Fact]
        public void MessagesAreCreatedShownAndClearedOnTheOpenModel()
        {
            var seen = host.Invoke(c =>
            {
                OpenWithBox(c);
                var messages = c.View.Message;
                var core = c.CoreCtrl.VIZCore.ViewManager;
                // The values read back show the two flags as shadow on and visibility off for this
                // message.
                MessageItem hidden = messages.Create("hidden", new Vector2(10f, 10f), Color.Red, TextSizeType.Size_14, true, false);
                MessageItem plain = messages.Create("plain", new Vector2(10f, 30f));
                // Empty text gives null and adds nothing, so the core list still holds only the
                // two messages.
                Assert.Null(messages.Create("", new Vector2(0f, 0f)));
                var created = (hidden.IsVisible, hidden.UseShadow, hidden.TextColor.ToArgb(), plain.IsVisible, core.Messages.Count);

                messages.Show(hidden, true);
                // HideAll also hides the plain message, even though it was created visible.
                messages.HideAll();
                bool plainShown = plain.IsVisible;
                messages.Delete(plain);
                // Deleting the same message a second time changes nothing: one message is left in
                // both lists and the deleted item reports itself invalid.
                messages.Delete(plain);
                var afterDelete = (messages.Messages.Count, core.Messages.Count, plain.IsValid);
                // Clear empties both lists and also makes the remaining message invalid.
                messages.Clear();
                return (created, plainShown, afterDelete, cleared: (messages.Messages.Count, core.Messages.Count, hidden.IsValid));
            });
            Assert.Equal((false, true, Color.Red.ToArgb(), true, 2), seen.created);
            Assert.False(seen.plainShown);
            Assert.Equal((1, 1, false), seen.afterDelete);
            Assert.Equal((0, 0, false), seen.cleared);
        }
    }
}

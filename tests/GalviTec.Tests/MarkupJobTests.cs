/*
 * Exercises the control's markup managers (notes, measures, sections, snapshots, decals and
 * selection boxes) through ControlHost.Invoke, which runs each lambda on the control and returns
 * its result. Each test adds items and reads them back through the control's wrappers. For the
 * exchange formats it also writes files into a per-instance temp folder, empties the core's
 * manager directly and imports again. Dispose then clears markup, selection boxes and the model
 * and deletes the folder, so the next test starts from an empty scene on the shared control. Style
 * presets outlive a test, so those tests use a random name and remove it in finally.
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
    using GalviTec.NET.Utility;

    /// <summary>Markup jobs: notes, measures, their data exchange and style presets, sections, snapshots, decals, selection boxes.</summary>
    [Collection("control")]
    public class MarkupJobTests : IDisposable
    {
        private readonly ControlHost host;
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own temp folder and file names
        /// never collide between tests.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-markup-");

        public MarkupJobTests(ControlHost host) { this.host = host; }

        /// <summary>Leaves the shared control as it was: the core's markup lists emptied (the managers' Clear needs an opened file) and the scene closed.</summary>
        public void Dispose()
        {
            host.Invoke(c =>
            {
                TestKit.ClearMarkup(c);
                c.SelectionBox.SELECTIONBOX_Clear();
                c.Model.Close();
                // Confirms that Close left no opened model, so a failure here points at teardown
                // rather than at the next test.
                Assert.Empty(c.Model.GetOpenedModels());
            });
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds a root MODEL with one gray 10 x 20 x 30 box centred at (100, 0, 0), spanning
        /// 95..105, -10..10 and -15..15; the distance test uses those corners.
        /// </summary>
        private static Node AddBoxScene(GalviTecControl c)
        {
            var root = c.Object3D.Primitive.AddRootNode("MODEL");
            return c.Object3D.Primitive.AddPrimitiveBox(root, "BOX", false, AxisAnchor.Center, Color.Gray, new Vector3D(10, 20, 30), new Vector3D(100, 0, 0));
        }

        [Fact]
        public void NotesAreAddedAsScreen3DAndSurfaceNotes()
        {
            var notes = host.Invoke(c =>
            {
                uint n2 = c.Note.AddNote2D("screen", 10, 20);
                uint n3 = c.Note.AddNote3D("point", 1, 2, 3);
                uint ns = c.Note.AddNoteSurface("surface", new Vertex3D(5, 5, 5), new Vertex3D(5, 0, 0));
                // Items are fetched by the returned IDs in insertion order, so notes[1] is the 3D
                // note and notes[2] the surface note.
                return new[] { n2, n3, ns }.Select(id => c.Note.GetItem(id)).ToList();
            });

            Assert.Equal(new[] { "screen", "point", "surface" }, notes.Select(n => n.Title));
            Assert.Equal(new[] { "Screen", "Position", "Surface" }, notes.Select(n => n.Type.ToString()));
            // IDs differ across the three kinds of note.
            Assert.Equal(3, notes.Select(n => n.ID).Distinct().Count());
            // A 3D note's text sits at the given point (1, 2, 3).
            Assert.Equal(new[] { 1f, 2f, 3f }, new[] { notes[1].TextPosition.X, notes[1].TextPosition.Y, notes[1].TextPosition.Z });
            // For a surface note the second vertex becomes the target position, here (5, 0, 0).
            Assert.Equal(new[] { 5f, 0f, 0f }, new[] { notes[2].TargetPosition.X, notes[2].TargetPosition.Y, notes[2].TargetPosition.Z });
        }

        [Fact]
        public void NoteTextLongerThanTheLimitIsRefusedAndAddsNothing()
        {
            // 2001 characters is over the limit, and the refusal must leave the note list empty.
            string text = new string('x', 2001);
            // host.Invoke wraps an exception thrown on the control in an AggregateException, so
            // the real error is its InnerException.
            var error = Assert.Throws<AggregateException>(() => host.Invoke(c => c.Note.AddNote3D(text, 0, 0, 0)));
            Assert.IsType<ArgumentOutOfRangeException>(error.InnerException);
            Assert.Empty(host.Invoke(c => c.Note.GetID()));
        }

        [Fact]
        public void NotesRoundTripThroughJsonAndCsv()
        {
            // The upper-case .JSON extension is accepted, so the extension check ignores case.
            string json = Path.Combine(dir, "notes.JSON"), csv = Path.Combine(dir, "notes.csv");
            host.Invoke(c =>
            {
                // The comma in the title tests CSV quoting, and 1.23456 tests both JSON precision
                // and CSV rounding.
                c.Note.AddNote3D("pump, inlet", 1.23456f, 2, 3);
                Assert.True(c.Note.ExportJson(json));
                Assert.True(c.Note.ExportCsv(csv));
                // Notes are removed through the core's NoteManager rather than the wrapper, so the
                // import starts from an empty list.
                c.Note.VIZCore.NoteManager.DeleteNotes(c.Note.VIZCore.NoteManager.Notes.ToList());
                Assert.Empty(c.Note.GetID());
                Assert.True(c.Note.ImportJson(json));
            });

            var back = host.Invoke(c => c.Note.GetID().Select(id => c.Note.GetItem(id)).ToList());
            Assert.Equal("pump, inlet", Assert.Single(back).Title);
            // JSON keeps X to within four decimal places.
            Assert.Equal(1.23456f, back[0].TextPosition.X, 4);
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("ID,Type,Title,Category,Description,TextX,TextY,TextZ,Visible", lines[0]);
            Assert.Contains(",\"pump, inlet\",", lines[1]);
            // CSV writes coordinates with three decimals: 1.23456 becomes 1.235 and 2 becomes
            // 2.000.
            Assert.Contains(",1.235,2.000,3.000,", lines[1]);
        }

        [Theory]
        [InlineData("notes.txt", false, OperationResult.InvalidArgument)]
        [InlineData("", false, OperationResult.InvalidArgument)]
        [InlineData("missing.json", true, OperationResult.FileNotFound)]
        [InlineData("missing.txt", true, OperationResult.FileNotFound)]
        public void NoteAndMeasureJsonRefuseBadPaths(string name, bool import, OperationResult expected)
        {
            // An empty name yields an empty path rather than the folder itself.
            string path = name.Length == 0 ? "" : Path.Combine(dir, name);
            var results = host.Invoke(c =>
            {
                bool n = import ? c.Note.ImportJson(path) : c.Note.ExportJson(path);
                bool m = import ? c.Measure.ImportJson(path) : c.Measure.ExportJson(path);
                // Both wrappers record the outcome in LastOperationResult as well as returning
                // false, so the pair is compared per wrapper.
                return new[] { (n, c.Note.LastOperationResult), (m, c.Measure.LastOperationResult) };
            });
            // A missing .txt on import gives FileNotFound rather than InvalidArgument, so import
            // checks existence before the extension; export refuses a wrong extension or an empty
            // path outright.
            Assert.All(results, r => Assert.Equal((false, expected), r));
            // A refused export must not leave a file behind.
            if (path.Length > 0) Assert.False(File.Exists(path));
        }

        [Fact]
        public void CustomDistanceMeasuresBetweenTwoCornersOfTheBox()
        {
            var m = host.Invoke(c =>
            {
                AddBoxScene(c);
                // The two points are opposite corners of the box; the text lands at the midpoint's
                // X (100), with Z taken from the last argument (100).
                c.Measure.AddCustomDistance(new Vector3D(95, -10, -15), new Vector3D(105, 10, 15), 100f);
                return Assert.Single(c.Measure.Measures);
            });
            Assert.Equal(MeasureType.Distance, m.Type);
            Assert.Equal("37.417", m.Title); // sqrt(10² + 20² + 30²)
            Assert.Equal(100f, m.TextPosition.Z, 3);
            Assert.Equal(100f, m.TextPosition.X, 3);
        }

        [Fact]
        public void MeasuresRoundTripThroughJsonAndCsv()
        {
            string json = Path.Combine(dir, "measures.json"), csv = Path.Combine(dir, "measures.csv");
            host.Invoke(c =>
            {
                // Distance 5 from (0, 0, 0) to (3, 4, 0); the text sits at midpoint X 1.5 and Y 2,
                // with Z 2 from the last argument, as the CSV row shows.
                c.Measure.AddCustomDistance(new Vector3D(0, 0, 0), new Vector3D(3, 4, 0), 2f);
                Assert.True(c.Measure.ExportJson(json));
                Assert.True(c.Measure.ExportCsv(csv));
                c.Note.VIZCore.MeasureManager.DeleteMeasures(c.Note.VIZCore.MeasureManager.Measures.ToList());
                Assert.Empty(c.Measure.Measures);
                Assert.True(c.Measure.ImportJson(json));
            });
            var m = Assert.Single(host.Invoke(c => c.Measure.Measures));
            Assert.Equal(MeasureType.Distance, m.Type);
            string[] lines = File.ReadAllLines(csv);
            // One header line and one measure row.
            Assert.Equal(2, lines.Length);
            Assert.Contains(",1.500,2.000,2.000,", lines[1]);
        }

        [Fact]
        public void NoteStylePresetIsStoredExportedImportedAndApplied()
        {
            // The random suffix keeps the preset name unique because presets outlive the test;
            // finally removes it even when an assertion fails.
            string name = "T5-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(dir, "presets.json");
            // Compared as ARGB ints because the preset stores the colour as an int, while GetStyle
            // returns a Color.
            int red = Color.FromArgb(255, 200, 10, 20).ToArgb();
            try
            {
                host.Invoke(c =>
                {
                    Assert.True(c.Note.AddStylePreset(new NoteStylePreset { Name = name, TextColor = red, ArrowHeadSize = 7f }));
                    Assert.Contains(c.Note.StylePresets, p => p.Name == name);
                    Assert.True(c.Note.ExportStylePreset(file));
                    // Removing the preset before import proves that the import, not the earlier
                    // add, brings it back.
                    Assert.True(c.Note.RemoveStylePreset(name));
                    Assert.DoesNotContain(c.Note.StylePresets, p => p.Name == name);
                    // ImportStylePreset returns how many presets it read; at least the exported
                    // one must come back.
                    Assert.True(c.Note.ImportStylePreset(file) >= 1);
                    Assert.Contains(c.Note.StylePresets, p => p.Name == name && p.TextColor == red);

                    uint id = c.Note.AddNote3D("styled", 0, 0, 0);
                    var items = new List<NoteItem> { c.Note.GetItem(id) };
                    // ApplyStylePreset returns the number of items it styled; an unknown name
                    // styles none.
                    Assert.Equal(0, c.Note.ApplyStylePreset("no such preset", items));
                    Assert.Equal(1, c.Note.ApplyStylePreset(name, items));
                    var style = c.Note.GetStyle(id);
                    Assert.Equal(red, style.TextColor.ToArgb());
                    Assert.Equal(7f, style.ArrowHeadSize);
                });
            }
            finally { host.Invoke(c => c.Note.RemoveStylePreset(name)); }
        }

        [Fact]
        public void MeasureStylePresetAppliesToTheGivenMeasures()
        {
            string name = "T5-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int green = Color.FromArgb(255, 0, 128, 0).ToArgb();
            try
            {
                var result = host.Invoke(c =>
                {
                    Assert.True(c.Measure.AddStylePreset(new MeasureStylePreset { Name = name, TextColor = green, DecimalPlace = 1 }));
                    c.Measure.AddCustomDistance(new Vector3D(0, 0, 0), new Vector3D(1, 1, 1), 1f);
                    var items = c.Measure.Measures;
                    // The title is captured before applying so the change can be seen: sqrt(3)
                    // shows as 1.732 at three places and as 1.7 after DecimalPlace 1.
                    string before = items[0].Title;
                    int applied = c.Measure.ApplyStylePreset(name, items);
                    var style = c.Measure.GetStyle(items[0].ID);
                    // The title is re-read from Measures after applying, which shows that the
                    // preset rewrites an existing measure's title.
                    return (before, applied, style.TextColor.ToArgb(), style.DecimalPlace, c.Measure.Measures[0].Title);
                });
                Assert.Equal(1, result.applied);
                Assert.Equal(green, result.Item3);
                Assert.Equal(1, result.DecimalPlace);
                Assert.Equal(("1.732", "1.7"), (result.before, result.Title));
            }
            finally { host.Invoke(c => c.Measure.RemoveStylePreset(name)); }
        }

        [Fact]
        public void BuiltInPresetsCannotBeReplacedOrRemovedAndUnreadableFilesAreRefused()
        {
            string missing = Path.Combine(dir, "none.json");
            host.Invoke(c =>
            {
                // Takes whichever built-in preset comes first, because only its name is needed.
                string builtIn = c.Note.StylePresets.First(p => p.IsBuiltIn).Name;
                // Adding under a built-in name is refused rather than replacing the built-in.
                Assert.False(c.Note.AddStylePreset(new NoteStylePreset { Name = builtIn, TextColor = 1 }));
                Assert.False(c.Note.RemoveStylePreset(builtIn));
                Assert.Contains(c.Note.StylePresets, p => p.Name == builtIn && p.IsBuiltIn);
                // A whitespace-only name is refused.
                Assert.False(c.Note.AddStylePreset(new NoteStylePreset { Name = "  " }));
                Assert.False(c.Measure.RemoveStylePreset("no such preset"));
                // -1 marks a missing or unreadable file, distinct from a count of 0 or more.
                Assert.Equal(-1, c.Note.ImportStylePreset(missing));
                Assert.Equal(-1, c.Measure.ImportStylePreset(missing));
            });
        }

        [Fact]
        public void CsvExportIntoAMissingFolderReportsAWriteError()
        {
            // The subfolder is never created, so the write itself fails; CSV export does not
            // create folders.
            string csv = Path.Combine(dir, "no-such-folder", "out.csv");
            host.Invoke(c =>
            {
                c.Note.AddNote2D("n", 1, 1);
                Assert.False(c.Note.ExportCsv(csv));
                Assert.Equal(OperationResult.FileWriteError, c.Note.LastOperationResult);
                Assert.False(c.Measure.ExportCsv(csv));
                Assert.Equal(OperationResult.FileWriteError, c.Measure.LastOperationResult);
            });
        }

        [Fact]
        public void SectionPlaneAndBoxFollowTheSceneAndRoundTripThroughJson()
        {
            string json = Path.Combine(dir, "sections.json");
            host.Invoke(c =>
            {
                AddBoxScene(c);
                // The new plane is centred on the scene, here the box centre (100, 0, 0).
                var plane = c.Section.Add(false);
                Assert.NotNull(plane);
                var center = c.Section.GetCenter(plane.ID, -1);
                Assert.Equal(new[] { 100f, 0f, 0f }, new[] { center.X, center.Y, center.Z });

                var box = c.Section.AddBox(new BoundBox3D(-1, -2, -3, 1, 2, 3));
                Assert.NotNull(box);
                Assert.Equal(2, c.Section.Sections.Count);
                var bb = c.Section.FromID(box.ID).BoundBox;
                Assert.Equal(new[] { -1f, -2f, -3f, 1f, 2f, 3f }, new[] { bb.MinX, bb.MinY, bb.MinZ, bb.MaxX, bb.MaxY, bb.MaxZ });
                // An unknown ID gives null rather than throwing.
                Assert.Null(c.Section.FromID(box.ID + 1000));
                // Disabling only the box leaves the plane enabled, so EnableSections touches just
                // the listed items.
                c.Section.EnableSections(new List<SectionItem> { box }, false);
                Assert.False(box.IsEnabled);
                Assert.True(plane.IsEnabled);

                Assert.True(c.Section.ExportJson(json));
                c.Note.VIZCore.SectionManager.DeleteSections(c.Note.VIZCore.SectionManager.Sections.ToList());
                Assert.Empty(c.Section.Sections);
                Assert.True(c.Section.ImportJson(json));
                Assert.Equal(2, c.Section.Sections.Count);
                // A .txt target is refused and reported as InvalidArgument.
                Assert.False(c.Section.ExportJson(Path.Combine(dir, "sections.txt")));
                Assert.Equal(OperationResult.InvalidArgument, c.Section.LastOperationResult);
            });
        }

        [Fact]
        public void SnapshotRestoresItsCameraAndRoundTripsThroughJson()
        {
            string json = Path.Combine(dir, "views.json");
            host.Invoke(c =>
            {
                AddBoxScene(c);
                var eye = c.View.GetCameraEyePosition();
                // The snapshot is taken at the current camera; Contains is used because the item
                // text can hold more than the name.
                uint id = c.Snapshot.Add("front", false);
                Assert.Contains("front", c.Snapshot.GetItem(id).Text);
                Assert.Null(c.Snapshot.GetItem(id + 1000));

                var moved = c.View.GetCameraData();
                // Moves the eye 500 along X through the camera data; Restore must then bring back
                // the saved eye exactly.
                moved.EyePosition = new Vertex3D(eye.X + 500, eye.Y, eye.Z);
                c.View.SetCameraData(moved);
                Assert.Equal(eye.X + 500, c.View.GetCameraEyePosition().X, 2);
                c.Snapshot.GetItem(id).Restore();
                Assert.Equal(new[] { eye.X, eye.Y, eye.Z }, new[] { c.View.GetCameraEyePosition().X, c.View.GetCameraEyePosition().Y, c.View.GetCameraEyePosition().Z });

                Assert.True(c.Snapshot.ExportJson(json));
                c.Note.VIZCore.SnapshotManager.DeleteSnapshots(c.Note.VIZCore.SnapshotManager.Snapshots.ToList());
                Assert.Empty(c.Snapshot.Snapshots);
                Assert.True(c.Snapshot.ImportJson(json));
                Assert.Contains("front", Assert.Single(c.Snapshot.Snapshots).Text);
            });
        }

        [Fact]
        public void ArrowDecalIsPlacedThroughTheManagersNonDialogPath()
        {
            host.Invoke(c =>
            {
                AddBoxScene(c);
                // Exactly one decal must land in the core's DecalManager, and the wrapper's Clear
                // must empty it.
                var decal = c.Decal.ARROWDECAL_Create(new ArrowDecalStyle(), 50f, new Vector3(0, 0, 15), new Vector3(0, 0, 1), new Vector3(0, 1, 0));
                Assert.NotNull(decal);
                Assert.Single(c.Decal.VIZCore.DecalManager.Decals);
                c.Decal.Clear();
                Assert.Empty(c.Decal.VIZCore.DecalManager.Decals);
            });
        }

        [Fact]
        public void SelectionBoxKeepsItsBoundsAndLabelAndRoundTripsThroughJson()
        {
            string json = Path.Combine(dir, "boxes.json");
            host.Invoke(c =>
            {
                var box = c.SelectionBox.Add(new BoundBox3D(0, 0, 0, 4, 5, 6), "zone A");
                // The wrapper reports the label as Title and the upper corner as MaxPoint.
                var got = c.SelectionBox.GetItem(box.ID);
                Assert.Equal("zone A", got.Title);
                Assert.Equal(new[] { 4f, 5f, 6f }, new[] { got.MaxPoint.X, got.MaxPoint.Y, got.MaxPoint.Z });
                Assert.True(c.SelectionBox.SetLabel(box.ID, "zone B"));
                Assert.Equal("zone B", c.SelectionBox.GetItem(box.ID).Title);

                // The JSON store is static and works on SelectionBox items rather than through the
                // control; its read-back exposes Name and BoundingBox.Max.
                Assert.True(SelectionBoxJsonStore.Export(new List<SelectionBox> { c.SelectionBox.GetItem(box.ID) }, json));
                var read = Assert.Single(SelectionBoxJsonStore.Import(json));
                Assert.Equal("zone B", read.Name);
                Assert.Equal(new[] { 4f, 5f, 6f }, new[] { read.BoundingBox.Max.X, read.BoundingBox.Max.Y, read.BoundingBox.Max.Z });
            });
        }
    }
}

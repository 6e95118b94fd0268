/*
 * Runs model-data jobs of the shared control through host.Invoke and checks what they return,
 * raise or write. It compares node-status snapshots against a changed scene and adds mesh files as
 * nodes. It loads, counts and exports generic plate files as quantity CSV, reads frame grids from
 * XML and writes and reads them back, and saves, runs, exports and imports search sets. Scene
 * builds the primitive tree most jobs act on, and files go to a temp folder per test instance.
 * Dispose closes the model and clears generic data and frames so the next test on the shared host
 * starts empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using GalviTec.NET;
using GalviTec.NET.Data;
using Xunit;

namespace GalviTec.Tests
{
    using Node = GalviTec.NET.Data.Node;
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using Axis = GalviTec.NET.Data.Axis;
    using OperationResult = GalviTec.NET.Data.OperationResult;

    /// <summary>
    /// Model-data jobs of the control on a scene built from primitives (no model file: opening one
    /// is behind the licence): node-status snapshots, mesh files as nodes, generic plate/profile
    /// data, ship frame grids and saved search sets.
    /// </summary>
    [Collection("control")]
    public class ModelDataJobTests : IDisposable
    {
        /// <summary>
        /// Shared through the "control" collection, so these tests run one after another on the
        /// same control as the other classes of that collection.
        /// </summary>
        private readonly ControlHost host;
        /// <summary>
        /// A fresh folder per test instance; Dispose deletes it with everything written into it.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-mdj-");

        public ModelDataJobTests(ControlHost host) { this.host = host; }

        public void Dispose()
        {
            // Clears the control's model, generic data and frames on the control's side before the
            // folder is removed.
            host.Invoke(c => { c.Model.Close(); c.GenericData.Clear(); c.Frame.Clear(); });
            Directory.Delete(dir, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>An empty model (TB Empty) with one box per name under its root.</summary>
        private static Node Scene(GalviTecControl c, params string[] boxes)
        {
            // Each box is 1 × 1 × 1 at the origin. With no names only the root is made, which is
            // how the mesh tests use it.
            Node root = c.Object3D.Primitive.AddRootNode("MODEL");
            foreach (string name in boxes)
                c.Object3D.Primitive.AddPrimitiveBox(root, name, false, AxisAnchor.Center, Color.Gray, new Vector3D(1, 1, 1), new Vector3D(0, 0, 0));
            return root;
        }

        // ── Node-status snapshot and diff ─────────────────────────────────────────────
        // Model.ExportNodeStatus/CompareNodeStatus answer only while a model file is open (licence);
        // the snapshot and diff they hand over to are run here on the primitive scene.

        [Fact]
        public void NodeStatusSnapshotDiffsAddedMissingAndChangedNodes()
        {
            string xns = Path.Combine(dir, "state.xns");
            NodeStatusDiff diff = host.Invoke(c =>
            {
                // The snapshot is taken with A and B. Then the scene is closed, rebuilt with A and
                // C, and A is hidden, which makes it a changed node.
                Scene(c, "A", "B");
                c.Model.MODEL_ExportNodeStatus(xns, false, NodeStatusCompression.Best);
                c.Model.Close();

                Node root = Scene(c, "A", "C");
                c.Object3D.Show(root.GetChildren().Where(n => n.Name == "A").ToList(), false);
                return c.Model.MODEL_CompareNodeStatus(xns, false);
            });

            // Only items whose parent is the MODEL root are compared.
            Assert.Equal(new[] { "A" }, diff.Changed.Where(i => i.ParentName == "MODEL").Select(i => i.Name));
            Assert.True(diff.Changed.Single(i => i.ParentName == "MODEL").Visible);   // the snapshot's state
            Assert.Equal(new[] { "C" }, diff.Added.Where(i => i.ParentName == "MODEL").Select(i => i.Name));
            NodeStatusItem gone = diff.Missing.Single(i => i.ParentName == "MODEL");
            Assert.Equal("B", gone.Name);
            // B has no live node any more, so its EntityID is -1.
            Assert.Equal(-1, gone.EntityID);
        }

        [Theory]
        [InlineData(0)]   // another magic number
        [InlineData(4)]   // another version
        [InlineData(8)]   // a node count beyond the file's end
        [InlineData(12)]  // a name block beyond the file's end
        public void NodeStatusFileWithABadHeaderGivesNoDiff(int offset)
        {
            string xns = Path.Combine(dir, "bad.xns");
            NodeStatusDiff diff = host.Invoke(c =>
            {
                Scene(c, "A");
                // Written with no compression so that the stored bytes can be changed at fixed
                // offsets.
                c.Model.MODEL_ExportNodeStatus(xns, false, NodeStatusCompression.None);
                byte[] data = File.ReadAllBytes(xns);
                // Flips bits in the byte just after offset, inside the header field named by each
                // case. The compare then gives null rather than a partial diff.
                data[offset + 1] ^= 0x5A;
                File.WriteAllBytes(xns, data);
                return c.Model.MODEL_CompareNodeStatus(xns, false);
            });

            Assert.Null(diff);
        }

        [Fact]
        public void NodeStatusAndMarkupEntriesWaitForAnOpenModelFile()
        {
            string xns = Path.Combine(dir, "state.xns"), json = Path.Combine(dir, "markup.json");
            host.Invoke(c =>
            {
                Scene(c, "A");
                // The calls without the MODEL_ prefix do nothing here: no snapshot file is
                // written, and the markup export returns false.
                c.Model.ExportNodeStatus(xns);
                Assert.False(c.Model.ExportMarkupJson(json, true, true, true, true, true, true));
            });

            Assert.False(File.Exists(xns));
            Assert.False(File.Exists(json));
        }

        // ── Add a mesh file as a node ─────────────────────────────────────────────────

        private static byte[] BinaryStl()
        {
            // Binary STL layout: an 80-byte header and a uint32 triangle count of 1. Then come the
            // normal (0, 0, 1) and the vertices (0, 0, 0), (3, 0, 0) and (0, 2, 0) as floats,
            // followed by a uint16 attribute word, 134 bytes in all.
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(new byte[80]);
            w.Write(1u);
            foreach (float f in new float[] { 0, 0, 1, 0, 0, 0, 3, 0, 0, 0, 2, 0 }) w.Write(f);
            w.Write((ushort)0);
            return ms.ToArray();
        }

        [Theory]
        [InlineData("tri.stl", "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 3 0 0\nvertex 0 2 0\nendloop\nendfacet\nendsolid t\n")]
        [InlineData("bin.stl", null)]
        [InlineData("quad.obj", "# quad\nv 0 0 0\nv 3 0 0\nv 3 2 0\nv 0 2 0\nf 1 2 3 4\n")]
        public void MeshFileBecomesANodeWhereItWasMoved(string name, string text)
        {
            string path = Path.Combine(dir, name);
            // A null text stands for the binary STL case.
            if (text == null) File.WriteAllBytes(path, BinaryStl());
            else File.WriteAllText(path, text);

            var (node, result, box) = host.Invoke(c =>
            {
                // The same triangle or quad in each format, 3 wide and 2 high, added under an
                // empty root and moved by (10, 0, 0).
                Node n = c.Object3D.Primitive.AddPrimitiveMeshFromFile(Scene(c), "MESH", path, Color.Red, new Vector3D(10, 0, 0));
                // The bound box is read inside Invoke; n?. keeps a failed add from throwing before
                // the assertions run.
                return (n, c.Object3D.Primitive.LastOperationResult, n?.GetBoundBox());
            });

            Assert.Equal(OperationResult.Success, result);
            Assert.Equal("MESH", node.Name);
            // X of 0..3 moved by 10 gives 10..13, and Y stays 0..2.
            Assert.Equal(new[] { 10f, 0f, 13f, 2f }, new[] { box.MinX, box.MinY, box.MaxX, box.MaxY });
        }

        [Theory]
        [InlineData("none.stl", null, OperationResult.FileNotFound)]
        [InlineData("mesh.ply", "ply\n", OperationResult.NotSupported)]
        [InlineData("cut.stl", "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 3 0\nendloop\nendfacet\nendsolid t\n", OperationResult.InvalidFileFormat)]
        [InlineData("empty.obj", "# nothing\nv 0 0 0\n", OperationResult.SkippedEmptyData)]
        public void MeshFileThatCannotBeReadAddsNoNode(string name, string text, OperationResult expected)
        {
            // With null text nothing is written, so the path does not exist. A .ply is refused by
            // its kind, an STL vertex with only two coordinates is a format error, and an OBJ with
            // a vertex but no face is empty data.
            string path = text == null ? Path.Combine(dir, name) : Write(name, text);

            var (node, result, count) = host.Invoke(c =>
            {
                Node root = Scene(c);
                Node n = c.Object3D.Primitive.AddPrimitiveMeshFromFile(root, "MESH", path, Color.Red, new Vector3D(0, 0, 0));
                // The root's ChildCount shows that no partial node was left after a failure.
                return (n, c.Object3D.Primitive.LastOperationResult, root.ChildCount);
            });

            Assert.Null(node);
            Assert.Equal(expected, result);
            Assert.Equal(0, count);
        }

        // ── Generic plate/profile data and its quantity report ────────────────────────

        private string Plate(string name, string part) => Write(name, string.Join("\n",
            "GENERAL_DATA", "QUALITY=AH36", "RAW_THICKNESS=10", "END_OF_GENERAL_DATA",
            "PART_DATA", "NAME=" + part, "PART_AREA=2000000", "END_OF_PART_DATA",
            "BURNING_DATA", "SHAPE=OUTER_CONTOUR", "START_OF_CONTOUR",
            "U=0", "V=0", "U=2000", "V=0", "U=2000", "V=1000", "U=0", "V=1000", "U=0", "V=0",
            "END_OF_CONTOUR", "END_OF_BURNING_DATA") + "\n");

        [Fact]
        public void GenericFilesLoadThroughTheControlAndGiveTheirQuantityCsv()
        {
            // Two plates of 2 m² × 10 mm, 157 kg each, plus a notes.txt path that is never
            // written.
            string a = Plate("a.gen", "PL-A"), b = Plate("b.gen", "PL-B"), csv = Path.Combine(dir, "q.csv");
            var loaded = new List<GalviTec.NET.Event.EventManager.GenericDataLoadedEventArgs>();
            int cleared = 0;

            var (ok, count, weight, written, afterClear) = host.Invoke(c =>
            {
                GalviTec.NET.Event.EventManager.GenericDataLoadedEventHandler onLoad = (s, e) => loaded.Add(e);
                GalviTec.NET.Event.EventManager.GenericDataClearedEventHandler onClear = (s, e) => cleared++;
                c.GenericData.OnGenericDataLoadedEvent += onLoad;
                c.GenericData.OnGenericDataClearedEvent += onClear;
                try
                {
                    // OpenFiles still returns true with the two plates loaded, although notes.txt
                    // gives nothing.
                    bool r = c.GenericData.OpenFiles(new List<string> { a, b, Path.Combine(dir, "notes.txt") });
                    int n = c.GenericData.Count;
                    // 157 + 157 = 314 kg.
                    double w = c.GenericData.GetQuantity().TotalWeightKg;
                    bool x = c.GenericData.ExportQuantityCsv(csv);
                    // Cleared while the handlers are still hooked, so its cleared event is
                    // counted.
                    c.GenericData.Clear();
                    return (r, n, w, x, c.GenericData.Count);
                }
                finally
                {
                    c.GenericData.OnGenericDataLoadedEvent -= onLoad;
                    c.GenericData.OnGenericDataClearedEvent -= onClear;
                }
            });

            Assert.True(ok);
            Assert.Equal(2, count);
            Assert.Equal(314.0, weight, 3);
            // One loaded event carries both files, in the order they were given.
            Assert.Equal(new[] { "PL-A", "PL-B" }, loaded.Single().Files.Select(f => f.PartName));
            Assert.True(written);
            byte[] bytes = File.ReadAllBytes(csv);
            // The CSV file starts with the UTF-8 byte order mark.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
            // Four lines, as in the library's own CSV: a header, one row per plate and the total
            // row.
            Assert.Equal(4, Encoding.UTF8.GetString(bytes).TrimEnd().Split('\n').Length);
            Assert.Equal(0, afterClear);
            // Exactly one cleared event was raised; Dispose's Clear runs after the handler is
            // removed.
            Assert.Equal(1, cleared);
        }

        [Fact]
        public void GenericFileOpenedTwiceIsSkippedNotReadAgain()
        {
            string a = Plate("a.gen", "PL-A");
            var (again, result, count) = host.Invoke(c =>
            {
                c.GenericData.OpenFile(a);
                // Opening the same path again reads nothing: it returns false with
                // SkippedEmptyData, and the count stays 1.
                bool r = c.GenericData.OpenFile(a);
                return (r, c.GenericData.LastOperationResult, c.GenericData.Count);
            });

            Assert.False(again);
            Assert.Equal(OperationResult.SkippedEmptyData, result);
            Assert.Equal(1, count);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public void GenericFolderIsReadWithOrWithoutItsSubfolders(bool recursive, int expected)
        {
            Plate("a.gen", "PL-A");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            // b.gen sits one folder down, so only a recursive open finds it.
            Plate(Path.Combine("sub", "b.gen"), "PL-B");

            int count = host.Invoke(c => { c.GenericData.OpenFolder(dir, recursive); return c.GenericData.Count; });

            Assert.Equal(expected, count);
        }

        [Fact]
        public void GenericFilesBeyondTheLimitAreSkipped()
        {
            string a = Plate("a.gen", "PL-A"), b = Plate("b.gen", "PL-B");
            var skipped = new List<string>();
            var (ok, count) = host.Invoke(c =>
            {
                GalviTec.NET.Event.EventManager.GenericDataLoadedEventHandler onLoad = (s, e) => skipped.AddRange(e.SkippedPaths);
                c.GenericData.OnGenericDataLoadedEvent += onLoad;
                // With a limit of one file, the files beyond it are listed in the loaded event's
                // SkippedPaths rather than failing the open.
                c.GenericData.MaxFileCount = 1;
                // The finally resets the limit to 2000 and unhooks the handler so later tests on
                // the shared host see neither.
                try { return (c.GenericData.OpenFiles(new List<string> { a, b }), c.GenericData.Count); }
                finally { c.GenericData.MaxFileCount = 2000; c.GenericData.OnGenericDataLoadedEvent -= onLoad; }
            });

            Assert.True(ok);
            Assert.Equal(1, count);
            Assert.Equal(new[] { b }, skipped);
        }

        [Theory]
        [InlineData("notes.txt")]
        [InlineData("")]
        public void GenericOpenWithNothingReadableIsAFormatFailure(string name)
        {
            // An empty name is passed as the empty path itself, with no file written. The other
            // case is a .txt file holding one generic keyword.
            string path = name.Length == 0 ? name : Write(name, "GENERAL_DATA\n");
            var (ok, result) = host.Invoke(c => (c.GenericData.OpenFile(path), c.GenericData.LastOperationResult));

            Assert.False(ok);
            Assert.Equal(OperationResult.InvalidFileFormat, result);
        }

        [Fact]
        public void GenericLayerHiddenThroughTheControlIsReportedHidden()
        {
            var (hidden, listed, shownAgain) = host.Invoke(c =>
            {
                // Hides the burn-hole layer and reads its state back two ways, then shows it again
                // so the shared control keeps the layer on.
                c.GenericData.SetLayerVisible(GenericDataLayer.BurnHole, false);
                bool h = !c.GenericData.IsLayerVisible(GenericDataLayer.BurnHole);
                bool l = c.GenericData.GetLayers().Single(i => i.Layer == GenericDataLayer.BurnHole).IsVisible;
                c.GenericData.SetLayerVisible(GenericDataLayer.BurnHole, true);
                return (h, l, c.GenericData.IsLayerVisible(GenericDataLayer.BurnHole));
            });

            Assert.True(hidden);
            Assert.False(listed);
            Assert.True(shownAgain);
        }

        // ── Ship frame grid ───────────────────────────────────────────────────────────
        // The .dmp readers (AM, Tribon) are native and have no stand-in: the XML frame file is read.

        private string FrameXml() => Write("frame.xml",
            "<Frame>" +
            "<Grid Axis=\"X\" Name=\"FR\"><Line ID=\"2\" Offset=\"1600\"/><Line ID=\"0\" Offset=\"0\"/><Line ID=\"1\" Offset=\"800\"/></Grid>" +
            "<Grid Axis=\"Y\" Name=\"LP\"><Line ID=\"0\" Offset=\"0\"/><Line ID=\"1\" Offset=\"700\"/></Grid>" +
            "<Grid Axis=\"2\" Name=\"DK\"><Line ID=\"5\" Offset=\"3000\"/></Grid>" +
            "</Frame>");

        [Fact]
        public void FrameXmlGivesGridLinesPositionsAndSnaps()
        {
            string xml = FrameXml();
            var r = host.Invoke(c =>
            {
                bool ok = c.Frame.OpenAM(xml);
                return new
                {
                    ok,
                    frames = c.Frame.Frames.Count,
                    visible = c.Frame.Visible,
                    x = c.Frame.GetFrameLines(Axis.X).Select(l => l.Offset).ToArray(),
                    z = c.Frame.GetFrameLines(Axis.Z).Select(l => l.ID).ToArray(),
                    pos = c.Frame.GetPosition(Axis.X, "FR2+100"),
                    unknown = c.Frame.GetPosition(Axis.Y, "LP9"),
                    snap = c.Frame.GetSnap(Axis.X, 950),
                };
            });

            Assert.True(r.ok);
            Assert.Equal(1, r.frames);
            Assert.True(r.visible);
            // X lines come back sorted by offset, although the file lists ID 2 first.
            Assert.Equal(new[] { 0f, 800f, 1600f }, r.x);
            // The grid written with Axis="2" is the one returned for Axis.Z.
            Assert.Equal(new[] { 5 }, r.z);
            Assert.True(r.pos.IsSuccess);
            Assert.Equal(1700f, r.pos.Position);
            // LP9 names no line of the LP grid.
            Assert.False(r.unknown.IsSuccess);
            Assert.Equal(1, r.snap.LineID);
            Assert.Equal(150f, r.snap.OffsetDifference);
        }

        [Fact]
        public void FrameExportedToAFileImportsBackAfterClear()
        {
            string xml = FrameXml(), file = Path.Combine(dir, "frames.grid");
            var (exported, clearedHasFrame, imported) = host.Invoke(c =>
            {
                c.Frame.OpenAM(xml);
                bool e = c.Frame.Export(file);
                c.Frame.Clear();
                // Clear removes the frame, so HasFrame is false before the Import.
                bool h = c.Frame.HasFrame;
                return (e, h, c.Frame.Import(file));
            });
            // Read in a second Invoke: the imported frame stays loaded between calls.
            float[] lines = host.Invoke(c => c.Frame.GetFrameLines(Axis.Y).Select(l => l.Offset).ToArray());

            Assert.True(exported);
            Assert.False(clearedHasFrame);
            Assert.True(imported);
            Assert.Equal(new[] { 0f, 700f }, lines);
        }

        [Fact]
        public void FrameXmlWithoutGridsIsAnOpenFailure()
        {
            // An XML root with no Grid element is refused.
            string xml = Write("empty.xml", "<Frame><Other/></Frame>");
            var (ok, result, has) = host.Invoke(c => (c.Frame.OpenAM(xml), c.Frame.LastOperationResult, c.Frame.HasFrame));

            Assert.False(ok);
            Assert.Equal(OperationResult.OpenFailure, result);
            Assert.False(has);
        }

        [Fact]
        public void FrameLinesAfterClearAreThoseOfTheNewFrame()
        {
            // Two grid files with different Y grids: 0, 700 from FrameXml and 0, 500, 1000 from
            // other.xml.
            string first = Path.Combine(dir, "first.grid"), second = Path.Combine(dir, "second.grid");
            string otherXml = Write("other.xml",
                "<Frame><Grid Axis=\"Y\" Name=\"LP\"><Line ID=\"0\" Offset=\"0\"/><Line ID=\"1\" Offset=\"500\"/><Line ID=\"2\" Offset=\"1000\"/></Grid></Frame>");
            var (before, after) = host.Invoke(c =>
            {
                c.Frame.OpenAM(FrameXml());
                c.Frame.Export(first);
                c.Frame.Clear();
                c.Frame.OpenAM(otherXml);
                c.Frame.Export(second);
                c.Frame.Clear();

                // Each Import after a Clear must give that file's lines only, with nothing left
                // over from the frame before.
                c.Frame.Import(first);
                float[] b = c.Frame.GetFrameLines(Axis.Y).Select(l => l.Offset).ToArray();
                c.Frame.Clear();
                c.Frame.Import(second);
                return (b, c.Frame.GetFrameLines(Axis.Y).Select(l => l.Offset).ToArray());
            });

            Assert.Equal(new[] { 0f, 700f }, before);
            Assert.Equal(new[] { 0f, 500f, 1000f }, after);
        }

        // ── Saved search sets through the control ─────────────────────────────────────

        [Fact]
        public void SearchSetSavedRunsExportsAndImportsBack()
        {
            // XDG_CONFIG_HOME goes under the temp folder so saved search sets land there. The old
            // value is restored in finally, and the folder is removed in Dispose.
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
            string file = Path.Combine(dir, "sets.json");
            try
            {
                var r = host.Invoke(c =>
                {
                    Scene(c, "PUMP-1", "PUMP-2", "VALVE-1");
                    var find = c.Object3D.Find;
                    // A wildcard name match on PUMP-* with TypePart set; VALVE-1 must not match.
                    bool added = find.AddSearchSet(new SearchSetItem { Name = "T2 Pumps", NameText = "PUMP-*", NameMatch = NameMatchMode.Wildcard, TypePart = true });
                    // Run by the name in another case, and sorted because the order found is not
                    // asserted.
                    var found = find.RunSearchSet("t2 pumps").Select(n => n.Name).OrderBy(n => n).ToArray();
                    bool exported = find.ExportSearchSet(file);
                    bool removed = find.RemoveSearchSet("T2 Pumps");
                    bool listedAfterRemove = find.GetSearchSetNames().Contains("T2 Pumps");
                    // Import returns the number of sets read, which is at least the one exported.
                    int imported = find.ImportSearchSet(file);
                    var back = find.GetSearchSet("T2 Pumps");
                    // Removed again so the set is not left in the saved settings.
                    find.RemoveSearchSet("T2 Pumps");
                    return new { added, found, exported, removed, listedAfterRemove, imported, back };
                });

                Assert.True(r.added);
                Assert.Equal(new[] { "PUMP-1", "PUMP-2" }, r.found);
                Assert.True(r.exported);
                Assert.True(r.removed);
                Assert.False(r.listedAfterRemove);
                Assert.True(r.imported >= 1);
                Assert.Equal("PUMP-*", r.back.NameText);
                Assert.Equal(NameMatchMode.Wildcard, r.back.NameMatch);
            }
            finally { Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved); }
        }

        [Fact]
        public void SearchSetFailuresReportTheirCause()
        {
            string junk = Write("junk.json", "not json");
            var r = host.Invoke(c =>
            {
                var find = c.Object3D.Find;
                var results = new List<OperationResult>();
                // Each failing call sets LastOperationResult, collected in order. The failures are
                // an unknown name, a regex that does not compile, a blank name, removing an
                // unknown name, a missing file and a file that is not JSON.
                find.RunSearchSet("T2 no such set"); results.Add(find.LastOperationResult);
                find.RunSearchSet(new SearchSetItem { Name = "bad", NameText = "([", NameMatch = NameMatchMode.Regex }); results.Add(find.LastOperationResult);
                find.AddSearchSet(new SearchSetItem { Name = "  " }); results.Add(find.LastOperationResult);
                find.RemoveSearchSet("T2 no such set"); results.Add(find.LastOperationResult);
                find.ImportSearchSet(Path.Combine(dir, "none.json")); results.Add(find.LastOperationResult);
                int n = find.ImportSearchSet(junk); results.Add(find.LastOperationResult);
                return new { results, n };
            });

            Assert.Equal(new[] { OperationResult.ItemNotFound, OperationResult.InvalidArgument, OperationResult.InvalidArgument,
                OperationResult.ItemNotFound, OperationResult.FileNotFound, OperationResult.InvalidFileFormat }.Select(x => x.ToString()), r.results.Select(x => x.ToString()));
            // A failed import returns -1 instead of a count.
            Assert.Equal(-1, r.n);
        }
    }
}

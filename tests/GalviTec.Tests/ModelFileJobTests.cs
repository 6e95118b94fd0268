/*
 * Runs the control's model-file jobs inside ControlHost: open, conversion, decryption, merge,
 * close, save, export, structure CSV and undo. When a job reaches the licence check, the test
 * expects the LicenseException and then inspects what was done before it. That is chiefly the
 * temporary .vizx folders under VizOpenRoot, which TakeNewTempModels compares with a snapshot
 * taken first and then deletes. Tests that need an open model open it through CoreCtrl.VIZCore
 * directly, which skips the control's licensed path. Input files are built per test in a temp
 * folder; Dispose turns bodies off, closes the model and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.IxvizoCore.Vizx;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    using GalviTec.NET.Data;
    using Event = GalviTec.NET.Event;
    using Node = GalviTec.NET.Data.Node;
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;

    /// <summary>
    /// The model-file jobs as the control runs them. Open, Add and Save are behind the licence (which
    /// refuses here): their tests run what the control does before the check, and begin behind it.
    /// </summary>
    [Collection("control")]
    public class ModelFileJobTests : IDisposable
    {
        private readonly ControlHost host;
        private readonly string dir = TestKit.NewTempDir("gvt-model-");
        /// <summary>
        /// Folder under the system temp path where conversion and decryption leave one subfolder
        /// per temporary .vizx.
        /// </summary>
        private static readonly string VizOpenRoot = Path.Combine(Path.GetTempPath(), "GalviTec.NET", "VIZOpen");

        public ModelFileJobTests(ControlHost host) { this.host = host; }

        public void Dispose()
        {
            // EnableBody is reset because some tests switch it on and the control is shared.
            host.Invoke(c => { c.Model.EnableBody = false; c.Model.Close(); });
            Directory.Delete(dir, true);
        }

        private string LegacyViz(string name)
        {
            string viz = Path.Combine(dir, name + ".viz");
            // A root Plant with Pump-101 and Valve-7, the names the later asserts look for.
            File.WriteAllBytes(viz, VizFileBuilder.LegacyViz("Plant", "Pump-101", "Valve-7"));
            return viz;
        }

        private string Junk(string name)
        {
            string file = Path.Combine(dir, name);
            // Eight arbitrary bytes that form no model, used wherever a file must fail.
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            return file;
        }

        private string Vizx(string name)
        {
            return TestKit.PlantVizx(Path.Combine(dir, name + ".vizx"));
        }

        /// <summary>
        /// Returns an empty array until the root folder exists, so the before/after comparison
        /// still works.
        /// </summary>
        private static string[] TempModelDirs() =>
            Directory.Exists(VizOpenRoot) ? Directory.GetDirectories(VizOpenRoot) : new string[0];

        /// <summary>The .vizx files that conversion or decryption left since `before`, removed after reading.</summary>
        private static List<string> TakeNewTempModels(string[] before)
        {
            var names = new List<string>();
            // Only folders that appeared since the snapshot are read, so leftovers from other
            // tests are not counted.
            foreach (string d in TempModelDirs().Except(before))
            {
                foreach (string f in Directory.GetFiles(d, "*.vizx"))
                {
                    var meta = new VizxMetadata(f, false, false);
                    // The list holds the file name followed by its node names, so with one new
                    // folder index 0 is the file name; callers otherwise filter by extension.
                    names.Add(Path.GetFileName(f));
                    names.AddRange(Enumerable.Range(0, meta.NodeCount).Select(meta.Name));
                }
                // The folder is deleted after reading, which removes what the job left.
                Directory.Delete(d, true);
            }
            return names;
        }

        /// <summary>The empty model of TB Empty with one box part under it.</summary>
        private static Node Box(GalviTecControl c)
        {
            Node root = c.Object3D.Primitive.AddRootNode("MODEL");
            // A red 1 x 2 x 3 box, centred on the origin.
            return c.Object3D.Primitive.AddPrimitiveBox(root, "Box1", false, AxisAnchor.Center, System.Drawing.Color.Red, new Vector3D(1, 2, 3), new Vector3D(0, 0, 0));
        }

        /// <summary>Two parts of the same name under the empty model: 24 triangles.</summary>
        private static List<Node> TwoBoxes(GalviTecControl c)
        {
            Node first = Box(c);
            Node root = c.Object3D.GetParentNode(first);
            // The second part is also named Box1: a unit cube anchored at its minimum at x 5. The
            // two boxes mesh into 24 triangles, 12 each.
            return new List<Node> { first, c.Object3D.Primitive.AddPrimitiveBox(root, "Box1", false, AxisAnchor.Min, System.Drawing.Color.Blue, new Vector3D(1, 1, 1), new Vector3D(5, 0, 0)) };
        }

        // Open a model and show its tree: behind the licence, Open hands the .vizx to the core and the
        // tree is read back through the control's node wrappers.
        [Fact]
        public void OpenedModelShowsItsTree()
        {
            string vizx = Vizx("plant");

            var tree = host.Invoke(c =>
            {
                // Opening through the core bypasses the licence; a non-empty result shows the file
                // loaded.
                Assert.NotEmpty(c.CoreCtrl.VIZCore.OpenFile(vizx));
                // Each entry is "node<parent", so the asserts check the name and the parent
                // together.
                return c.Object3D.FromFilter(Object3dFilter.ALL).Select(n => n.NodeName + "<" + n.GetParentName()).ToList();
            });

            Assert.Contains("Pump-101<Plant", tree);
            Assert.Contains("Valve-7<Plant", tree);
            Assert.True(host.Invoke(c => c.Model.IsOpen()));
        }

        // Convert legacy VIZ: OpenVIZ converts into a temporary .vizx before it reaches Open (and the licence).
        [Fact]
        public void OpenVizConvertsToATemporaryVizxBeforeTheLicenceCheck()
        {
            string viz = LegacyViz("ship");
            string[] before = TempModelDirs();

            // The licence refusal arrives wrapped in AggregateException, after the temporary .vizx
            // has already been written.
            var error = Assert.Throws<AggregateException>(() => host.Invoke(c => c.Model.OpenVIZ(viz)));

            Assert.IsType<LicenseException>(error.InnerException);
            var temp = TakeNewTempModels(before);
            // The temporary file keeps the source's base name with a .vizx extension.
            Assert.Equal("ship.vizx", temp[0]);
            Assert.Contains("Pump-101", temp);
        }

        [Fact]
        public void OpenVizOfABrokenFileFailsAndLeavesNoTemporaryFolder()
        {
            string viz = Junk("broken.viz");
            string[] before = TempModelDirs();

            // Junk fails conversion, so OpenVIZ returns false without reaching the licence, and
            // LastOpenResult says FAILED.
            Assert.False(host.Invoke(c => c.Model.OpenVIZ(viz)));

            Assert.Equal(ModelOpenResult.FAILED, host.Invoke(c => c.Model.LastOpenResult));
            Assert.Empty(TakeNewTempModels(before));
        }

        // Add/merge: AddVIZ converts first and hands only what converted to Add (behind the licence).
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AddVizHandsOnlyConvertedFilesToAdd(bool withAGoodFile)
        {
            var files = new List<string> { Junk("a.viz") };
            if (withAGoodFile) files.Add(LegacyViz("b"));
            string[] before = TempModelDirs();

            // With a good file, the converted one reaches Add and the licence throws; with junk
            // alone nothing converts and AddVIZ returns false.
            if (withAGoodFile)
                Assert.IsType<LicenseException>(Assert.Throws<AggregateException>(() => host.Invoke(c => c.Model.AddVIZ(files))).InnerException);
            else
                Assert.False(host.Invoke(c => c.Model.AddVIZ(files)));

            // Node names are filtered out so only temporary file names are compared: just b.vizx,
            // never one for a.viz.
            Assert.Equal(withAGoodFile ? new[] { "b.vizx" } : new string[0], TakeNewTempModels(before).Where(n => n.EndsWith(".vizx")));
        }

        // Open a password-protected model: decrypted (and converted when it holds VIZ data) into a
        // temporary .vizx that then goes to Open.
        [Theory]
        [InlineData(".vizx")]
        [InlineData(".viz")]
        public void OpenEncryptedDecryptsToATemporaryVizxBeforeTheLicenceCheck(string kind)
        {
            string plain = kind == ".vizx" ? Vizx("plain") : LegacyViz("plain");
            string enc = Path.Combine(dir, "secret" + kind);
            // The encryption must succeed for the test to mean anything; the same password is then
            // used to open.
            Assert.True(SecurityHelper.EncryptFile(plain, "pa55word", enc));
            string[] before = TempModelDirs();

            var error = Assert.Throws<AggregateException>(() => host.Invoke(c => c.Model.OpenEncrypted(enc, "pa55word")));

            Assert.IsType<LicenseException>(error.InnerException);
            var temp = TakeNewTempModels(before);
            // The temporary name is secret.vizx for both kinds, so a .viz input is converted after
            // it is decrypted.
            Assert.Equal("secret.vizx", temp[0]);
            Assert.Contains("Pump-101", temp);
        }

        [Fact]
        public void OpenEncryptedWithAWrongPasswordSaysSoAndLeavesNoTemporaryFolder()
        {
            string enc = Path.Combine(dir, "secret.vizx");
            Assert.True(SecurityHelper.EncryptFile(Vizx("plain"), "pa55word", enc));
            string[] before = TempModelDirs();

            // A wrong password returns false instead of throwing, with WRONG_PASSWORD as the
            // result and no temporary folder.
            Assert.False(host.Invoke(c => c.Model.OpenEncrypted(enc, "wrong")));

            Assert.Equal(ModelOpenResult.WRONG_PASSWORD, host.Invoke(c => c.Model.LastOpenResult));
            Assert.Empty(TakeNewTempModels(before));
        }

        // Close / empty model: TB Empty starts from a root node MODEL; TB New closes it.
        [Fact]
        public void EmptyModelStartsFromARootNodeAndNewClosesIt()
        {
            int closed = 0;
            // The handler counts closings; it is attached and detached within one Invoke so that
            // closings from other tests never reach it.
            Event.EventManager.ModelClosedEventHandler onClosed = (s, e) => closed++;
            var opened = host.Invoke(c =>
            {
                Assert.Equal("MODEL", c.Object3D.Primitive.AddRootNode("MODEL").NodeName);
                // The root node alone registers one opened model.
                return c.Model.GetOpenedModels().Count;
            });

            host.Invoke(c => { c.Model.OnModelClosedEvent += onClosed; c.Model.Close(); c.Model.OnModelClosedEvent -= onClosed; });

            Assert.Equal(1, opened);
            Assert.Equal(1, closed);
            Assert.Empty(host.Invoke(c => c.Model.GetOpenedModels()));
        }

        // Add/merge behind the licence: the core takes the files next to each other; closing one by its
        // path leaves the other open.
        [Fact]
        public void ClosingOneOfTwoMergedModelsLeavesTheOther()
        {
            string a = Vizx("alpha"), b = Vizx("beta");

            var left = host.Invoke(c =>
            {
                // Both files open side by side, and OpenFiles returns one entry per file.
                Assert.Equal(2, c.CoreCtrl.VIZCore.OpenFiles(new[] { a, b }).Count);
                // A path that is not open is refused with false.
                Assert.False(c.Model.Close(Path.Combine(dir, "gamma.vizx")));
                Assert.True(c.Model.Close(a));
                // Models are keyed by file name, and Distinct collapses repeated keys.
                return c.Model.GetOpenedModels().Select(m => m.Key).Distinct().ToList();
            });

            Assert.Equal(new[] { "beta.vizx" }, left);
        }

        // Save, and the export of the whole model, which goes through SaveAs: behind the licence.
        [Theory]
        [InlineData("save")]
        [InlineData("saveas")]
        [InlineData("exportvizx")]
        [InlineData("exportviz")]
        public void SavingAnOpenModelIsBehindTheLicence(string how)
        {
            // The exportviz case writes a .viz target and the rest write .vizx.
            string vizx = Vizx("plant"), target = Path.Combine(dir, "out." + (how == "exportviz" ? "viz" : "vizx"));

            var error = Assert.Throws<AggregateException>(() => host.Invoke(c =>
            {
                // The model is opened through the core so that the save call is the first licensed
                // step.
                c.CoreCtrl.VIZCore.OpenFile(vizx);
                switch (how)
                {
                    case "save": return c.Model.SaveVIZX(target);
                    case "saveas": return c.Model.SaveAsVIZX(target);
                    case "exportvizx": return c.Model.ExportVIZX(target);
                    default: return c.Model.ExportVIZ(target);
                }
            }));

            Assert.IsType<LicenseException>(error.InnerException);
            // No target file is written before the refusal.
            Assert.False(File.Exists(target));
        }

        // Export model: a whole-model VIZX export that saves nothing (no model open) fails, also over an
        // older file at the path, and the export dialog reports it as an error.
        [Fact]
        public void WholeModelVizxExportThatSavesNothingFailsOverAnOlderFile()
        {
            // The older file at the path must not make the export count as a success.
            File.WriteAllText(Path.Combine(dir, "old.vizx"), "earlier export");

            host.Invoke(c =>
            {
                c.Model.Close();
                // With nothing open, the export saves nothing and returns false.
                Assert.False(c.Model.ExportVIZX(Path.Combine(dir, "old.vizx")));
                using (var dlg = new GalviTec.NET.Dialogs.ExportDialog { Model = c.Model })   // VIZX, whole model, one file
                {
                    // The path and name are typed into the dialog's text boxes, found by control
                    // name, before ExportUnit runs.
                    dlg.Controls.Find("txtPath", true)[0].Text = dir;
                    dlg.Controls.Find("txtName", true)[0].Text = "new";
                    // The assertion runs inside the lambda, so the dialog's VIZCoreException is
                    // caught directly, not wrapped.
                    Assert.Throws<VIZCoreException>(() => dlg.ExportUnit(false));
                }
            });
        }

        // Export model: STL and OBJ of a scene built from primitives (not licence-guarded).
        [Theory]
        [InlineData(true, false, 24)]
        [InlineData(false, false, 24)]
        [InlineData(true, true, 12)]
        public void ExportStlWritesTheTrianglesOfTheSceneOrOfTheChosenNodes(bool ascii, bool chosenOnly, int triangles)
        {
            // The sub folder does not exist beforehand, so ExportStl has to create it.
            string stl = Path.Combine(dir, "sub", "box.stl");

            host.Invoke(c =>
            {
                c.Model.EnableBody = true;
                var nodes = TwoBoxes(c);
                // The chosen-only case passes just the first box, hence 12 triangles.
                if (chosenOnly) c.Model.ExportStl(stl, nodes.Take(1).ToList(), ascii);
                else c.Model.ExportStl(stl, ascii);
            });

            // ASCII output has one "facet normal" line per triangle. Binary STL is an 80-byte
            // header, a 4-byte count and 50 bytes per triangle, so 24 triangles give 84 + 1200 =
            // 1284 bytes.
            if (ascii)
                Assert.Equal(triangles, File.ReadLines(stl).Count(l => l.TrimStart().StartsWith("facet normal")));
            else
                Assert.Equal(84 + triangles * 50, new FileInfo(stl).Length);
        }

        [Fact]
        public void ExportObjWritesEachPartAsAGroupOfUniqueName()
        {
            string obj = Path.Combine(dir, "box.obj");

            host.Invoke(c => { c.Model.EnableBody = true; TwoBoxes(c); c.Model.ExportObj(obj, true); });

            string[] lines = File.ReadAllLines(obj);
            Assert.Contains("mtllib box.mtl", lines);
            // 48 vertices, 24 for each box.
            Assert.Equal(48, lines.Count(l => l.StartsWith("v ")));
            // The second part of the same name gets the suffix _001 and is written after Box1.
            int second = Array.IndexOf(lines, "g Box1_001");
            Assert.True(Array.IndexOf(lines, "g Box1") < second);
            // OBJ indices start at 1 and run on across groups, so after the first box's 24
            // vertices the second box's first face uses 25 to 27.
            Assert.Equal("f 25 26 27", lines.Skip(second).First(l => l.StartsWith("f ")));
            // The material file sits next to the OBJ under the mtllib name and has one material
            // per group name.
            Assert.Contains("newmtl Box1_001", File.ReadAllLines(Path.Combine(dir, "box.mtl")));
        }

        [Fact]
        public void MeshExportRefusesWithoutBodiesOrNodes()
        {
            string stl = Path.Combine(dir, "box.stl");

            // EnableBody is not switched on here, so the STL export of a box fails with
            // VIZCoreException.
            var noBody = Assert.Throws<AggregateException>(() => host.Invoke(c => { Box(c); c.Model.ExportStl(stl); }));
            // An empty node list is refused with ArgumentException before anything is written.
            var noNodes = Assert.Throws<AggregateException>(() => host.Invoke(c => { c.Model.EnableBody = true; c.Model.ExportObj(stl, new List<Node>()); }));

            Assert.IsType<VIZCoreException>(noBody.InnerException);
            Assert.IsType<ArgumentException>(noNodes.InnerException);
            Assert.False(File.Exists(stl));
        }

        [Fact]
        public void ExportNodeWritesTheNodeWithItsAncestors()
        {
            string vizx = Path.Combine(dir, "node.vizx");

            // Box(c) returns the part node, which is written to its own .vizx.
            Assert.True(host.Invoke(c => c.Model.ExportNode(vizx, Box(c), true)));

            var meta = new VizxMetadata(vizx, false, false);
            var names = Enumerable.Range(0, meta.NodeCount).Select(meta.Name).ToList();
            // The root MODEL is in the file along with Box1, so the node's ancestors are included.
            Assert.Contains("MODEL", names);
            Assert.Contains("Box1", names);
        }

        [Theory]
        [InlineData(".vizx")]
        [InlineData(".viz")]
        public void ExportOfChosenNodesKeepsThemWithTheirAncestors(string kind)
        {
            string vizx = Vizx("plant"), target = Path.Combine(dir, "pump" + kind);

            var done = host.Invoke(c =>
            {
                c.CoreCtrl.VIZCore.OpenFile(vizx);
                var pump = c.Object3D.FromFilter(Object3dFilter.ALL).Where(n => n.NodeName == "Pump-101").ToList();
                bool ok = kind == ".vizx" ? c.Model.ExportVIZX(target, pump) : c.Model.ExportVIZ(target, pump);
                // The message is appended so that a failure shows it; success leaves it empty,
                // which "True " checks.
                return ok + " " + c.Model.LastFileOperationMessage;
            });

            Assert.Equal("True ", done);
            List<string> names;
            // A .vizx target is read through its metadata; a .viz target is read back with
            // VizImporter's structure reader.
            if (kind == ".vizx")
            {
                var meta = new VizxMetadata(target, false, false);
                names = Enumerable.Range(0, meta.NodeCount).Select(meta.Name).ToList();
            }
            else
                names = new VizImporter().ReadStructure(target).Model.Nodes.Select(n => n.Name).ToList();
            Assert.Contains("Pump-101", names);
            Assert.Contains("Plant", names);
            // The sibling Valve-7 is left out, so only the chosen node and its ancestors are
            // written.
            Assert.DoesNotContain("Valve-7", names);
        }

        // Export structure as CSV: one row per node of the open model, by entity and index.
        [Theory]
        [InlineData(false, true, "ENTITY ID,INDEX,PARENT,NODE,UPNODE,TYPE,DEPTH", ",2,1,Pump-101,Plant,Part,2")]
        [InlineData(true, true, "ENTITY ID,INDEX,PARENT,NODE,1,2,UPNODE,TYPE,DEPTH", ",2,1,,,Pump-101,Plant,Part,2")]
        [InlineData(false, false, "ENTITY ID,INDEX,PARENT,NODE,UPNODE,TYPE,DEPTH", null)]
        public void ExportStructureWritesOneRowPerNode(bool structure, bool part, string header, string pumpRow)
        {
            string vizx = Vizx("plant"), csv = Path.Combine(dir, "structure.csv");

            // ExportStructure is run through host.WhileModal instead of Invoke.
            host.WhileModal(c =>
            {
                c.CoreCtrl.VIZCore.OpenFile(vizx);
                // The flags shape the output: structure adds the level columns 1 and 2 between
                // NODE and UPNODE, and part false leaves part rows out, so Pump-101 disappears.
                c.Model.ExportStructure(csv, structure, part, false);
                return 0;
            });

            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(header, lines[0]);
            // EndsWith skips the entity ID at the front; Pump-101 is index 2 under parent 1 at
            // depth 2, with empty level columns when structure is on.
            if (pumpRow == null)
                Assert.DoesNotContain(lines, l => l.Contains("Pump-101"));
            else
                Assert.Single(lines, l => l.EndsWith(pumpRow));
        }

        // Undo / redo: TB Undo and TB Redo step the command manager over an edit.
        [Fact]
        public void UndoAndRedoStepOverAnEdit()
        {
            var steps = host.Invoke(c =>
            {
                Node box = Box(c);
                // Hiding the box is the undoable edit.
                c.Object3D.Show(new List<Node> { box }, false);
                var seen = new List<bool> { box.Visible, c.Model.CanUndo };
                c.ICommandUndo();
                seen.AddRange(new[] { box.Visible, c.Model.CanRedo });
                c.ICommandRedo();
                seen.Add(box.Visible);
                return seen;
            });

            // Hidden and undoable; visible and redoable after undo; hidden again after redo.
            Assert.Equal(new[] { false, true, true, true, false }, steps);
        }
    }
}

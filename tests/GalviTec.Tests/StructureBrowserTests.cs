/*
 * Builds small model cache files with VizFileBuilder and reads them back with the offline
 * structure reader, the structure browser control and the metadata reader. WriteDav writes three
 * entities in the 302 or 304 layout: assembly Hull, assembly Deck-3 under it, and part Frame-12
 * under that. The tree tests therefore expect one root and the path Hull\Deck-3\Frame-12. Some
 * tests then open the file for exclusive read-write, which throws if the reader still holds it
 * open.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using GalviTec.NET.Controls;
using GalviTec.NET.IxvizoCore;
using Xunit;

namespace GalviTec.Tests
{
    [Collection("control")]
    public class StructureBrowserTests : IDisposable
    {
        private readonly ControlHost host;
        /// <summary>
        /// A new directory for each test, deleted in Dispose.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-struct-");

        public StructureBrowserTests(ControlHost host) { this.host = host; }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Structure block: map size, entity count, then for 302 the table count, 128-byte records and
        /// the name block; for 304 three table sizes and the records, with the names in a block of their own.
        /// </summary>
        private string WriteDav(string name, int version = 302)
        {
            // The map size, 0, is written first, then the entity count, 3.
            var s = new MemoryStream(); var w = new BinaryWriter(s);
            string[] names = { "Hull", "Deck-3", "Frame-12" };
            w.Write(0); w.Write(names.Length);
            // Version 304 writes three table sizes, 0, 3 and 0. Version 302 writes one table
            // count, 3.
            if (version >= 304) { w.Write(0); w.Write(names.Length); w.Write(0); } else w.Write(names.Length);
            // Each record carries an id, a kind, the byte length of its name and a parent id. -1
            // marks the root, and 11 under 10 with 12 under 11 forms the chain.
            VizFileBuilder.WriteRecord(w, 10, VizFileBuilder.EntAssembly, VizFileBuilder.Utf16(names[0]).Length, -1);
            VizFileBuilder.WriteRecord(w, 11, VizFileBuilder.EntAssembly, VizFileBuilder.Utf16(names[1]).Length, 10);
            VizFileBuilder.WriteRecord(w, 12, VizFileBuilder.EntPart, VizFileBuilder.Utf16(names[2]).Length, 11);
            // All names are joined in record order as bytes. The byte length in each record lets
            // the reader split them apart.
            byte[] all = names.SelectMany(VizFileBuilder.Utf16).ToArray();
            var n = new MemoryStream(); var nw = new BinaryWriter(n);
            // In 304 the names go into a separate name-structure block: an int 1, the byte length,
            // then the bytes. In 302 the length and bytes are appended to the structure block.
            if (version >= 304) { nw.Write(1); nw.Write(all.Length); nw.Write(all); }
            else { w.Write(all.Length); w.Write(all); }
            var structure = VizFileBuilder.Block((int)_CFContentsType.CTStructure, s.ToArray());
            byte[] file = version >= 304 ? VizFileBuilder.Build("shmodelcache", version, structure, VizFileBuilder.Block((int)_CFContentsType.CTNameStructure, n.ToArray()))
                                         : VizFileBuilder.Build("shmodelcache", version, structure);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, file);
            return path;
        }

        // The file is released once read: a later exclusive open (as a writer of the file does) succeeds.
        [Theory]
        [InlineData(302)]
        [InlineData(304)]
        public void BrowsesTheAssemblyTreeOfADavFileOfflineAndReleasesTheFile(int version)
        {
            string path = WriteDav("ship.dav", version);
            // The constructor reads the file; the tree is ready right after it.
            var sm = new StructureManager(path);

            ModelTreeNode root = Assert.Single(sm.Roots);
            Assert.Equal("Hull", root.NodeName);
            // The map is keyed by record id; 12 is Frame-12.
            ModelTreeNode part = sm.ModelTreeNodeMap[12];
            Assert.Equal(ModelTreeNodeKind.PART, part.NodeType);
            Assert.Equal("Hull\\Deck-3\\Frame-12", part.NodePath);
            // An open with FileShare.None throws IOException if the reader still holds the file.
            File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        // Open in the browser: Mono's file dialog, pointed at a folder, lists the .dav file there; picking it shows its assembly tree.
        [Fact]
        public void OpenListsDavFilesAndShowsThePickedFilesTree()
        {
            string dav = WriteDav("ship.dav");
            string[] listed = null;
            string root = host.Invoke(c =>
            {
                using (var browser = new StructureBrowserControl())
                using (var timer = new Timer { Interval = 100 })
                {
                    // The browser's open button shows a modal dialog, so the dialog is driven from
                    // this timer. The tick still fires inside the dialog's message loop.
                    timer.Tick += (o, e) =>
                    {
                        // Waits for a modal form to appear, then stops the timer at once so this
                        // body runs only once.
                        Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                        if (f == null) return;
                        timer.Stop();
                        try
                        {
                            var files = f.Controls.OfType<ListView>().Single();
                            var open = f.Controls.OfType<Button>().Single(b => b.Text == "Open");
                            // The editable combo box is the file name box. Typing the folder there
                            // and pressing Open moves the dialog to that folder.
                            f.Controls.OfType<ComboBox>().Single(cb => cb.DropDownStyle == ComboBoxStyle.DropDown).Text = dir;   // the file name box
                            open.PerformClick();   // goes to the folder; the list fills in the background
                            // Polls up to 40 times at 50 ms each, about 2 s in all, and pumps
                            // messages so the items can arrive.
                            for (int i = 0; i < 40 && files.Items.Count == 0; i++) { Thread.Sleep(50); Application.DoEvents(); }
                            listed = files.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                            ListViewItem item = files.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "ship.dav");
                            // Selecting the .dav and pressing Open again picks the file. Otherwise
                            // the finally block closes the dialog.
                            if (item != null) { item.Selected = true; open.PerformClick(); }
                        }
                        finally { if (f.Visible) f.Close(); }
                    };
                    timer.Start();
                    browser.Controls.Find("btnOpen", true).OfType<Button>().Single().PerformClick();
                    var tree = browser.Controls.Find("tvStructure", true).OfType<TreeView>().Single();
                    // Returns null unless the picked path is the file just written and the tree
                    // holds one root. The assert therefore sees "Hull" only when the whole path
                    // worked.
                    return browser.SelectedFilePath == dav && tree.Nodes.Count == 1 ? tree.Nodes[0].Text : null;
                }
            });
            Assert.Contains("ship.dav", listed);
            Assert.Equal("Hull", root);
        }

        [Fact]
        public void ReadsTheModelMetadataOfACompressedBlock()
        {
            // The metadata payload: an int 1, six floats for the bounding box, then a key and a
            // value. Each string is written as a uint character count followed by its bytes.
            var s = new MemoryStream(); var w = new BinaryWriter(s);
            w.Write(1);
            // The box floats are min x, y, z then max x, y, z, so MinX is -1 and MaxZ is 6.
            foreach (float f in new[] { -1f, -2f, -3f, 4f, 5f, 6f }) w.Write(f);
            foreach (string t in new[] { "Project", "Hull 7" }) { w.Write((uint)t.Length); w.Write(VizFileBuilder.Utf16(t)); }
            string path = Path.Combine(dir, "meta.viz");
            // Zlib stores the payload as a compressed block, the case this test covers.
            File.WriteAllBytes(path, VizFileBuilder.Build("shmodelcache", 302, VizFileBuilder.Zlib((int)_CFContentsType.CTFileMetaData, s.ToArray())));

            Metadata meta = new ModelFile().GetModelMetadata(path);

            Assert.Equal(Tuple.Create("Project", "Hull 7"), Assert.Single(meta.ModelProp));
            Assert.Equal(new[] { -1f, 6f }, new[] { meta.BoundBox.MinX, meta.BoundBox.MaxZ });
        }

        [Fact]
        public void RefusesAFileThatIsNotVizOrDav()
        {
            // A valid structure file with a .txt name. The refusal rests on the extension, not the
            // content.
            string path = WriteDav("ship.txt");

            Assert.Throws<NotSupportedException>(() => new StructureManager(path));
        }

        [Fact]
        public void AFileWithoutAStructureBlockHasNoTree()
        {
            string path = Path.Combine(dir, "nostruct.viz");
            // The file holds only a thumbnail block. Roots stays null rather than empty, and the
            // file is still released.
            File.WriteAllBytes(path, VizFileBuilder.Build("shmodelcache", 302, VizFileBuilder.Block((int)_CFContentsType.CTThumbnail, new byte[8])));

            Assert.Null(new StructureManager(path).Roots);
            File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }
}

/*
 * Tests converting a legacy .viz built in memory into a .vizx file, then reading, searching and
 * exporting that result. Each test gets its own temp folder, which Dispose deletes with everything
 * in it. Most tests start from ConvertedVizx, which writes plant.vizx with one assembly "Plant"
 * holding "Pump-101" and "Valve-7", then feeds that path to VizxMetadata, VizxSearchIndex,
 * VizxExporter or VizExporter. Other tests hand-build a version 0xC9 file, or feed a bad header or
 * an empty file to VizImporter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalviTec.NET.IxvizoCore.Vizx;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    public class VizxTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-vizx-");


        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Fails the calling test at once with the importer's message if conversion does not
        /// succeed, so later asserts never run on a missing file.
        /// </summary>
        private string ConvertedVizx()
        {
            string vizx = Path.Combine(dir, "plant.vizx");
            VizImporter.Report r = new VizImporter().Convert(VizFileBuilder.LegacyViz("Plant", "Pump-101", "Valve-7"), vizx, "Plant");
            Assert.True(r.Success, r.Message);
            return vizx;
        }

        [Fact]
        public void ConvertedVizKeepsItsTreeInTheVizxMetadata()
        {
            var meta = new VizxMetadata(ConvertedVizx(), true, true);

            // Single also checks that the converted tree holds exactly one node with this name.
            int pump = Enumerable.Range(0, meta.NodeCount).Single(i => meta.Name(i) == "Pump-101");
            Assert.EndsWith("Plant\\Pump-101", meta.NodePath(pump));
            // Reaching Valve-7 through Pump-101's parent checks that both parts keep the same
            // parent.
            Assert.Contains("Valve-7", meta.Children(meta.Parent[pump]).Select(meta.Name));
        }

        [Fact]
        public void SearchIndexFindsANodeByPartOfItsName()
        {
            var meta = new VizxMetadata(ConvertedVizx(), true, true);
            var index = VizxSearchIndex.Build(meta);

            // The lower-case query still matches "Valve-7", and only that node, so the match
            // ignores case here.
            int[] hits = index.NodesByNameContains("valve");

            Assert.Equal(new[] { "Valve-7" }, hits.Select(meta.Name).ToArray());
        }

        [Fact]
        public void VizxExporterKeepsOnlyTheChosenNodeAndItsAncestors()
        {
            string src = ConvertedVizx(), dst = Path.Combine(dir, "valve.vizx");
            var meta = new VizxMetadata(src, false, false);
            int valve = Enumerable.Range(0, meta.NodeCount).Single(i => meta.Name(i) == "Valve-7");
            // ToEntry turns the flat node index into an entity slot and a local index; the
            // exporter takes the entity's id from EntityIds paired with that local index.
            meta.ToEntry(valve, out int entity, out int local);

            var r = new VizxExporter().Export(src, new[] { new KeyValuePair<int, int>((int)meta.EntityIds[entity], local) }, dst);

            Assert.True(r.Success, r.Message);
            var names = new VizxMetadata(dst, false, false);
            var all = Enumerable.Range(0, names.NodeCount).Select(names.Name).ToList();
            Assert.Contains("Valve-7", all);
            Assert.Contains("Plant", all);
            Assert.DoesNotContain("Pump-101", all);
        }

        [Fact]
        public void VizxExportedBackToVizReadsWithItsNames()
        {
            string viz = Path.Combine(dir, "back.viz");

            var r = new VizExporter().Export(ConvertedVizx(), viz);

            Assert.True(r.Success, r.Message);
            // Reading the round-tripped file with the importer checks that names survive the trip
            // back to .viz.
            VizImporter.Report back = new VizImporter().ReadStructure(viz);
            Assert.True(back.Success, back.Message);
            Assert.Contains("Pump-101", back.Model.Nodes.Select(n => n.Name));
        }

        // A v2 body whose first triangle set is empty (it still carries its colour) keeps the triangle of the next set.
        [Fact]
        public void ConvertedV2BodyKeepsTheTriangleSetAfterAnEmptyOne()
        {
            var st = new MemoryStream(); var w = new BinaryWriter(st);
            // The v2 structure block has no name table: each entity carries its own name length
            // and a colour flag inline.
            w.Write(2); w.Write(1);                                              // unit, one entity
            w.Write(7); w.Write(VizImporter.EntBody); w.Write((short)0);
            w.Write(0); w.Write((byte)0);                                        // no name, no colour
            for (int i = 0; i < 6; i++) w.Write(0f);
            w.Write(1);                                                          // mesh in TOC item 1
            var mesh = new MemoryStream(); var m = new BinaryWriter(mesh);
            m.Write(2); m.Write(0);                                              // two triangle sets
            // The first set has zero counts, but its flag byte 1 is followed by four colour bytes
            // that the reader must step over.
            m.Write(0); for (int i = 0; i < 6; i++) m.Write(0f); m.Write((ushort)0); m.Write((ushort)0); m.Write((byte)1); m.Write(new byte[] { 255, 0, 0, 255 });
            // The second set declares 3 and 1, then 45 zero bytes and three ushort indices 0, 1,
            // 2. Its single triangle is the one TriangleCount must report.
            m.Write(0); for (int i = 0; i < 6; i++) m.Write(0f); m.Write((ushort)3); m.Write((ushort)1); m.Write((byte)0); m.Write(new byte[45]);
            m.Write((ushort)0); m.Write((ushort)1); m.Write((ushort)2);
            byte[] viz = VizFileBuilder.Build("shmodelcache", 0xC9, VizFileBuilder.Block(2, st.ToArray()), VizFileBuilder.Block(99, mesh.ToArray()));

            VizImporter.Report r = new VizImporter().Convert(viz, Path.Combine(dir, "v2.vizx"), "v2");

            Assert.True(r.Success, r.Message);
            Assert.Equal(1, r.TriangleCount);
        }

        [Fact]
        public void ImporterRejectsAFileWithAWrongHeader()
        {
            byte[] data = VizFileBuilder.LegacyViz("Plant", "Pump-101");
            // Changing one byte of the 16-byte type string is enough for Convert to fail and write
            // no output file.
            data[0] = (byte)'x';

            VizImporter.Report r = new VizImporter().Convert(data, Path.Combine(dir, "bad.vizx"), "bad");

            Assert.False(r.Success);
            Assert.False(File.Exists(Path.Combine(dir, "bad.vizx")));
        }

        [Fact]
        public void ImporterRejectsAnEmptyFile()
        {
            string viz = Path.Combine(dir, "empty.viz");
            File.WriteAllBytes(viz, new byte[0]);

            Assert.False(new VizImporter().ReadStructure(viz).Success);
        }
    }
}

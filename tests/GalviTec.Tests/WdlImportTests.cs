/*
 * Tests VeldarexWdl against small text files written into a per-test temp folder. A file holds
 * header lines and bracketed sections: tree data, a matching tree that links part names to tree
 * nodes, and optional weld-line data. The tests read that data back through GetRootTree, GetTree
 * and GetJLData.
 */
using System;
using System.IO;
using System.Linq;
using GalviTec.NET.Importer;
using Xunit;

namespace GalviTec.Tests
{
    public class WdlImportTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-wdl-");


        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void ImportsTreePartsAndWeldLinesOfAWdlFile()
        {
            string path = Path.Combine(dir, "block.wdl");
            // "SHIP B10:P1,P2" ties parts P1 and P2 to node B10/X. In the weld record "900 0 0 0
            // 10 0 0", the fifth number becomes EndPoint.X, asserted as 10 below.
            File.WriteAllLines(path, new[]
            {
                "BLOCK B10", "FILE block.wdl",
                "[TREE DATA]", "0 SHIP", "100 B10/X", "101 B11", "[END TREE]",
                "[MATCHING TREE]", "SHIP B10:P1,P2", "[END MATCHING TREE]",
                "[JL DATA]", "101 11 P1", "105 1 2 3", "900 0 0 0 10 0 0", "999", "[END JL]",
            });

            VeldarexWdl wdl = VeldarexWdl.Open(path);

            Assert.Equal("SHIP", Assert.Single(wdl.GetRootTree()).Name);
            Assert.Equal("B10/X", Assert.Single(wdl.GetTree("P2")).FullName);
            VeldarexWdlJLDataPoint weld = Assert.Single(wdl.GetJLData("P1").WeldLine);
            Assert.Equal(10f, weld.EndPoint.X);
        }

        // A file without [JL DATA] has no weld lines; a matching record continued with ';' keeps each part apart.
        [Fact]
        public void ImportsAWdlFileWithoutWeldLinesWhoseMatchingRecordSpansTwoLines()
        {
            string path = Path.Combine(dir, "block.wdl");
            // The first matching line ends with ",;" and "P3,P4" follows on the next line. P3 must
            // still resolve to B10/X as a separate part, not merge with P2.
            File.WriteAllLines(path, new[]
            {
                "BLOCK B10", "FILE block.wdl",
                "[TREE DATA]", "0 SHIP", "100 B10/X", "[END TREE]",
                "[MATCHING TREE]", "SHIP B10:P1,P2,;", "P3,P4", "[END MATCHING TREE]",
            });

            VeldarexWdl wdl = VeldarexWdl.Open(path);

            // With no [JL DATA] section, GetJLData returns null rather than an empty weld list.
            Assert.Null(wdl.GetJLData("P1"));
            Assert.Equal("B10/X", Assert.Single(wdl.GetTree("P3")).FullName);
        }

        [Fact]
        public void ImportOfAMissingFileThrows()
        {
            // Import on a path that does not exist must raise FileNotFoundException rather than
            // return an empty result.
            Assert.Throws<FileNotFoundException>(() => new VeldarexWdl().Import(Path.Combine(dir, "none.wdl")));
        }
    }
}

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

        [Fact]
        public void ImportOfAMissingFileThrows()
        {
            Assert.Throws<FileNotFoundException>(() => new VeldarexWdl().Import(Path.Combine(dir, "none.wdl")));
        }
    }
}

/*
 * Round-trip tests for three JSON stores: the search-set store in the user's config folder,
 * observer entries turned into JSON text and back, and clash-path steps exported to a file. They
 * check that search-set names are trimmed and looked up without regard to case, and that an
 * unreadable stored file is left untouched. They also check that an observer direction is read
 * back at unit length, that clash steps export running totals, and that a missing list or a newer
 * format reads as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    // In the control collection, so no test that uses the search-set store (ModelDataJobTests) runs alongside.
    [Collection("control")]
    public class JsonStoreTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-json-");


        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void SearchSetsExportedToAFileImportBack()
        {
            // The store lives under the user's application data: point that at the test folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
            string file = Path.Combine(dir, "sets.json");
            // The name is stored trimmed and matched without regard to case: "  Pumps " is removed
            // as "pumps" and found again as "PUMPS", with Name "Pumps".
            Assert.True(SearchSetStore.Add(new SearchSetItem { Name = "  Pumps ", NameText = "P-*", TypeAssembly = true }));
            Assert.True(SearchSetStore.Export(file));
            Assert.True(SearchSetStore.Remove("pumps"));

            // Gives 1 here: the one exported set, which was removed before the import.
            Assert.Equal(1, SearchSetStore.Import(file));

            SearchSetItem back = SearchSetStore.Find("PUMPS");
            Assert.Equal("Pumps", back.Name);
            Assert.Equal("P-*", back.NameText);
            Assert.True(back.TypeAssembly);
        }

        // A stored file the store cannot read is kept: adding a set is refused rather than writing over it.
        [Theory]
        [InlineData("{\"FormatVersion\":2,\"Items\":[{\"Name\":\"Kept\"}]}")]   // a newer format
        [InlineData("{\"FormatVersion\":1,\"Items\":[{\"Name\":\"Kept\"")]     // cut short
        public void AddingASetKeepsAStoredFileThatCannotBeRead(string stored)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
            // Read after XDG_CONFIG_HOME is set, so the path lies under this test's cfg folder.
            string store = SearchSetStore.GetSearchSetFilePath();
            File.WriteAllText(store, stored);
            // The store reads its file once per process; make it read this one.
            FieldInfo loaded = typeof(SearchSetStore).GetField("_Loaded", BindingFlags.NonPublic | BindingFlags.Static);
            loaded.SetValue(null, false);
            try
            {
                // For both a newer FormatVersion and a truncated document, Add is refused and the
                // file keeps exactly the text written above.
                Assert.False(SearchSetStore.Add(new SearchSetItem { Name = "New" }));
                Assert.Equal(stored, File.ReadAllText(store));
            }
            finally { File.Delete(store); loaded.SetValue(null, false); SearchSetStore.Remove("New"); }
        }

        [Fact]
        public void ObserversRoundTripThroughJson()
        {
            var entry = new ObserverEntry
            {
                Name = "Bridge", Position = new Vector3D(1, 2, 3), Direction = new Vector3D(0, 2, 0),
                MaxDistanceMm = 5000, AngularStepDeg = 2, ConeAngleDeg = 45, SizeMm = 300,
            };

            // Assert.Single checks that exactly one entry comes back and returns it.
            ObserverEntry back = Assert.Single(ObserverJsonStore.FromJson(ObserverJsonStore.ToJson(new List<ObserverEntry> { entry })));

            Assert.Equal("Bridge", back.Name);
            Assert.Equal(new[] { 1f, 2f, 3f }, new[] { back.Position.X, back.Position.Y, back.Position.Z });
            // Direction (0,2,0) comes back as (0,1,0): the round trip scales it to unit length.
            Assert.Equal(new[] { 0f, 1f, 0f }, new[] { back.Direction.X, back.Direction.Y, back.Direction.Z });
            Assert.Equal(new[] { 5000d, 2d, 45d, 300d }, new[] { back.MaxDistanceMm, back.AngularStepDeg, back.ConeAngleDeg, back.SizeMm });
        }

        [Fact]
        public void ObserverJsonWithoutAListReadsAsNull()
        {
            // An object without the list and empty text both give null, not an empty list.
            Assert.Null(ObserverJsonStore.FromJson("{}"));
            Assert.Null(ObserverJsonStore.FromJson(string.Empty));
        }

        [Fact]
        public void ClashPathStepsExportWithRunningTotals()
        {
            string file = Path.Combine(dir, "path.json");
            var steps = new List<ClashMoveTestItem>
            {
                new ClashMoveTestItem { ID = 0, Distance = new Vector3D(10, 0, 0), Angle = new Vector3D(0, 0, 90) },
                new ClashMoveTestItem { ID = 1, Distance = new Vector3D(5.4f, 0, 0), Angle = new Vector3D(0, 0, 0) },
            };

            Assert.True(ClashPathJsonStore.Export(steps, file));
            var back = ClashPathJsonStore.Import(file);

            // DistX holds running totals: 10, then 10 + 5.4 = 15.4, which is held as the integer
            // 15.
            Assert.Equal(new[] { 10, 15 }, new[] { back[0].DistX, back[1].DistX });
            // The running total of the two Z angles, 90 and 0.
            Assert.Equal(90, back[1].AngleZ);
            // VDistance keeps the step's own distance, 5.4, not the total.
            Assert.Equal(5.4f, ClashPathJsonStore.ToVector(back[1].VDistance).X);
        }

        [Fact]
        public void ClashPathImportOfANewerFormatGivesNull()
        {
            string file = Path.Combine(dir, "newer.json");
            // formatVersion 99 is above any version the importer reads, so Import gives null.
            File.WriteAllText(file, "{\"formatVersion\":99,\"paths\":[]}");

            Assert.Null(ClashPathJsonStore.Import(file));
        }
    }
}

/*
 * Two round-trip tests of IniFile. In the first, values of several types are written under
 * sections, saved, loaded into a new instance and read back. In the second, SaveSection rewrites
 * one section of an existing file while the other section stays readable. Each test instance
 * writes into its own temp folder, which Dispose removes.
 */
using System;
using System.IO;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    public class IniFileTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-ini-");


        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void SettingsWrittenToAnIniFileReadBack()
        {
            string path = Path.Combine(dir, "settings.ini");
            var ini = new IniFile();
            ini["View"]["EnableEdge"] = true;
            ini["View"]["EdgeColor"] = -16777216;
            ini["Camera"]["Fov"] = 45.5f;
            ini["Camera"]["Preset"] = 9;
            ini["Basic"]["Name"] = "  Deck 3 ";
            ini.Save(path, FileMode.Create);

            var back = new IniFile();
            back.Load(path, false);

            Assert.Equal(3, back.Count);
            // Lookup ignores case: "view" and "enableedge" find what was written as "View" and
            // "EnableEdge".
            Assert.True(back["view"]["enableedge"].ToBool(false));
            Assert.Equal(-16777216, back["View"]["EdgeColor"].ToInt(0));
            Assert.Equal(45.5f, back["Camera"]["Fov"].ToFloat(0f));
            // The stored 9 comes back as 6, the upper bound given to ToInt.
            Assert.Equal(6, back["Camera"]["Preset"].ToInt(0, 0, 6));
            // The spaces around "  Deck 3 " are gone after the round trip.
            Assert.Equal("Deck 3", back["Basic"]["Name"].GetString(false, false, null));
            // A key that was never written yields the given default.
            Assert.Equal("fallback", back["Basic"]["Missing"].GetString(false, false, "fallback"));
        }

        [Fact]
        public void SavingOneSectionKeepsTheOthersInTheFile()
        {
            string path = Path.Combine(dir, "colors.ini");
            File.WriteAllLines(path, new[] { "; user colours", "[Other]", "Keep=1", "[ColorDialog]", "CustomColors=1,2" });
            var ini = new IniFile();
            ini["ColorDialog"]["CustomColors"] = "7,8,9";

            ini.SaveSection("ColorDialog", path);

            var back = new IniFile();
            back.Load(path, false);
            Assert.Equal(1, back["Other"]["Keep"].ToInt(0));
            Assert.Equal("7,8,9", back["ColorDialog"]["CustomColors"].ToString());
        }
    }
}

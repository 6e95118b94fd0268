/*
 * Sends a note style preset through an exported JSON file and back. It is added, exported,
 * removed, imported and found again, with names matched without regard to case. XDG_CONFIG_HOME is
 * pointed into the temp directory before the preset store is used.
 */
using System;
using System.IO;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    public class StylePresetTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-style-");


        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void NotePresetsExportedToAFileImportBack()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
            string file = Path.Combine(dir, "notes.json");
            // 0xFFFF0000 is larger than int.MaxValue, so it is cast with unchecked to get the same
            // bits as a negative int.
            Assert.True(StylePresetStore.AddNote(new NoteStylePreset { Name = "Red callout", TextColor = unchecked((int)0xFFFF0000), ArrowHeadSize = 4f }));
            Assert.True(StylePresetStore.ExportNote(file));
            Assert.True(StylePresetStore.RemoveNote("red callout"));

            // Import returns 1, the one preset from the file, since the original was removed
            // before importing.
            Assert.Equal(1, StylePresetStore.ImportNote(file));

            NoteStylePreset back = StylePresetStore.FindNote("RED CALLOUT");
            Assert.Equal(unchecked((int)0xFFFF0000), back.TextColor);
            Assert.Equal(4f, back.ArrowHeadSize);
        }
    }
}

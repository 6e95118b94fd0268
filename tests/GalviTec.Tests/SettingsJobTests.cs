/*
 * Round-trips the shared control's settings, input bindings, shortcuts, language strings, toolbar
 * layout and debug flags through their export and load calls or through the settings dialog, each
 * run on the control through host.Invoke. INI files are written into a per-instance temp folder
 * and read back with the Value helper, which pulls one key's value out of the text. Most tests
 * that change the control undo it in a finally block, because the host is shared with other test
 * classes in the "control" collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Manager;
using Xunit;

namespace GalviTec.Tests
{
    using OperationResult = GalviTec.NET.Data.OperationResult;

    /// <summary>Settings and customisation jobs: settings file, input presets, shortcuts, language, layout, diagnostics.</summary>
    [Collection("control")]
    public class SettingsJobTests : IDisposable
    {
        private readonly ControlHost host;
        private readonly string dir = TestKit.NewTempDir("gvt-set-");

        public SettingsJobTests(ControlHost host) { this.host = host; }

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// (?m) makes ^ and $ match at each line, and the optional \r is kept out of the lazy
        /// capture, so "EdgeColor=-15982024\r" yields -15982024. A missing key gives an empty
        /// string because Groups[1] of a failed match is empty.
        /// </summary>
        private static string Value(string ini, string key) => Regex.Match(ini, "(?m)^" + key + "=(.*?)\\r?$").Groups[1].Value;

        [Fact]
        public void SettingsExportAndLoadCarryAValue()
        {
            string saved = Path.Combine(dir, "UserSetting.ini"), edited = Path.Combine(dir, "edited.ini"), again = Path.Combine(dir, "again.ini");
            Assert.True(host.Invoke(c => c.Setting.Export(saved)));
            string text = File.ReadAllText(saved);
            // The exported file must hold an EdgeColor line for the edit below to have something
            // to replace.
            Assert.NotEqual("", Value(text, "EdgeColor"));
            // ToArgb of (255, 12, 34, 56) is 0xFF0C2238, written as the signed decimal -15982024.
            string newColor = System.Drawing.Color.FromArgb(255, 12, 34, 56).ToArgb().ToString();
            // The $1 group puts back a trailing \r, so CRLF line endings survive the replacement.
            text = Regex.Replace(text, "(?m)^EdgeColor=.*?(\\r?)$", "EdgeColor=" + newColor + "$1");
            File.WriteAllText(edited, Regex.Replace(text, "(?m)^AttributePanelWidth=.*?(\\r?)$", "AttributePanelWidth=300$1"));
            // The finally reloads the first export so the shared control ends with its original
            // settings.
            try
            {
                Assert.True(host.Invoke(c => c.Setting.Load(edited)));
                // Exporting again shows what the control actually took from the edited file.
                Assert.True(host.Invoke(c => c.Setting.Export(again)));
                Assert.Equal(newColor, Value(File.ReadAllText(again), "EdgeColor"));
                Assert.Equal("300", Value(File.ReadAllText(again), "AttributePanelWidth"));   // the panel width comes back as loaded
            }
            finally { host.Invoke(c => c.Setting.Load(saved)); }
        }

        [Fact]
        public void SettingsExportToAPathThatCannotBeWrittenReportsAWriteError()
        {
            // The missing subfolder is never created, so the write fails; Export returns false and
            // records FileWriteError.
            Assert.False(host.Invoke(c => c.Setting.Export(Path.Combine(dir, "missing", "UserSetting.ini"))));
            Assert.Equal(OperationResult.FileWriteError, host.Invoke(c => c.Setting.LastOperationResult));
        }

        [Theory]
        [InlineData("missing.ini", "", OperationResult.FileNotFound)]
        [InlineData("empty.ini", " ", OperationResult.InvalidFileFormat)]
        public void SettingsLoadRefusesBadFile(string name, string content, OperationResult expected)
        {
            string path = Path.Combine(dir, name);
            // Empty content leaves the file absent (FileNotFound); a single space gives a file
            // with no valid content (InvalidFileFormat).
            if (content.Length > 0) File.WriteAllText(path, content);
            Assert.False(host.Invoke(c => c.Setting.Load(path)));
            Assert.Equal(expected, host.Invoke(c => c.Setting.LastOperationResult));
        }

        [Fact]
        public void InputPresetAppliesAndCustomBindingsExport()
        {
            string path = Path.Combine(dir, "InputBinding.ini");
            // The current preset is read first so the finally can apply it again.
            InputPreset before = host.Invoke(c => c.Input.CurrentPreset);
            try
            {
                host.Invoke(c => c.Input.ApplyPreset(InputPreset.Catia));
                Assert.Equal(InputPreset.Catia, host.Invoke(c => c.Input.CurrentPreset));
                Assert.True(host.Invoke(c => c.Input.ExportCustomBindings(path)));
                // Only a non-empty file is checked; the binding text is not inspected.
                Assert.True(new FileInfo(path).Length > 0);
            }
            finally { host.Invoke(c => c.Input.ApplyPreset(before)); }
        }

        [Fact]
        public void InputImportRefusesMissingFile()
        {
            Assert.False(host.Invoke(c => c.Input.ImportCustomBindings(Path.Combine(dir, "none.ini"))));
            Assert.Equal(OperationResult.FileNotFound, host.Invoke(c => c.Input.LastOperationResult));
        }

        [Fact]
        public void ShortcutsUpdateExportImportAndDisable()
        {
            string file = Path.Combine(dir, "Hotkey.ini"), back = Path.Combine(dir, "back.ini"), off = Path.Combine(dir, "off.ini");
            // The numeric Keys value of F11 is what the exported MODEL_OPEN line carries in its
            // third field.
            string code = ((int)Keys.F11).ToString();
            // The finally imports with true, which the comment below marks as defaults, so
            // MODEL_OPEN is not left on F11.
            try
            {
                host.Invoke(c =>
                {
                    Assert.True(c.Shortcuts.Update(ShortcutFunctions.MODEL_OPEN, Keys.F11, true, true, true));
                    Assert.True(c.Shortcuts.Export(file));
                    // Loading defaults and then the saved file must leave MODEL_OPEN exactly as
                    // exported, which the back.ini comparison checks.
                    c.Shortcuts.Import(file, true);      // defaults
                    c.Shortcuts.Import(file, false);     // the file again
                    Assert.True(c.Shortcuts.Export(back));
                    Assert.True(c.Shortcuts.Disable(ShortcutFunctions.MODEL_OPEN));
                    Assert.True(c.Shortcuts.Export(off));
                });
                Assert.Equal("1,0," + code + ",1,1,1", Value(File.ReadAllText(file), "MODEL_OPEN"));
                Assert.Equal("1,0," + code + ",1,1,1", Value(File.ReadAllText(back), "MODEL_OPEN"));
                // Disable zeroes every field of the MODEL_OPEN line.
                Assert.Equal("0,0,0,0,0,0", Value(File.ReadAllText(off), "MODEL_OPEN"));
            }
            finally { host.Invoke(c => c.Shortcuts.Import(file, true)); }
        }

        [Fact]
        public void LanguageFileGivesStringsForTheChosenCode()
        {
            // The language file is placed beside the entry assembly, where the LanguageManager
            // constructor reads it.
            string lang = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "GalviTec.NET.lang");
            File.WriteAllText(lang,
                "<Resource><Language type=\"en-US\"><Text key=\"T6TEST\" value=\"Hello\"/><Text key=\"CON0001\" value=\"New model\"/></Language>" +
                "<Language type=\"ja-JP\"><Text key=\"T6TEST\" value=\"Konnichiwa\"/></Language></Resource>");
            try
            {
                host.Invoke(c =>
                {
                    // The file is read when a LanguageManager is made, as the control does at start.
                    Activator.CreateInstance(typeof(LanguageManager), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { c }, null);
                    // The constructor is non-public, hence Activator with NonPublic binding flags;
                    // IsLoaded confirms the file was parsed.
                    Assert.True(LanguageManager.IsLoaded());
                    // The code is given as EN-us yet the en-US strings are returned, so the match
                    // ignores case.
                    c.Language.SetLanguageCode("EN-us");
                    Assert.Equal("Hello", LanguageManager.GetString("T6TEST"));
                    // Language job: the chosen code relabels the control's toolbar.
                    Assert.Equal("New model", c.MainItem("toolbarHomeNew").Text);
                    c.Language.SetLanguageCode("ja-JP");
                    Assert.Equal("Konnichiwa", LanguageManager.GetString("T6TEST"));
                    // A key with no entry returns an empty string rather than throwing.
                    Assert.Equal("", LanguageManager.GetString("T6NONE"));
                });
            }
            finally
            {
                File.Delete(lang);
                // The file is deleted and the language set to ko-KR so later tests do not see
                // these strings.
                host.Invoke(c => c.Language.SetLanguageCode("ko-KR"));
            }
        }

        // Settings job: Tools -> Settings opens its dialog while a language file is loaded.
        [Fact]
        public void SettingsDialogOpensWithALanguageFileLoaded()
        {
            string lang = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "GalviTec.NET.lang");
            File.WriteAllText(lang, "<Resource><Language type=\"en-US\"><Text key=\"T6TEST\" value=\"Hello\"/></Language></Resource>");
            string shown = null;
            try
            {
                host.Invoke(c => Activator.CreateInstance(typeof(LanguageManager), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { c }, null));
                Assert.True(LanguageManager.IsLoaded());
                // The second callback receives the modal form, whose type name is kept and checked
                // after the language file is removed.
                host.WhileModal(c => c.ShowSettingDialog(), f => shown = f.GetType().Name);
            }
            finally { File.Delete(lang); }
            Assert.Equal("SettingsDialog", shown);
        }

        // Settings job: an empty or non-numeric width/size box keeps its old value, and the settings after it are still taken.
        [Fact]
        public void SettingsDialogKeepsTheOldValueOfABadSizeBoxAndTakesTheRest()
        {
            host.Invoke(c =>
            {
                // The dialog is built but never shown; its fields are filled and SetSetting is
                // called directly.
                using (var dlg = new SettingsDialog(c, c.CoreCtrl.VIZCore, c.GetSetting()))
                {
                    // Reads a private control field of the dialog by name through reflection.
                    Control Field(string name) => (Control)typeof(SettingsDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                    float gradient = dlg.Setting.GradientPosition1, arrow = dlg.Setting.NoteArrowHeadSize;
                    // The checkbox is set to the opposite of the current value so a taken change
                    // is visible.
                    bool inverted = !dlg.Setting.InputWheelDirectionInverted;
                    Field("txtGradientPosition1").Text = "";
                    Field("txtNoteArrowSize").Text = "abc";
                    ((CheckBox)Field("ckInputWheelInvert")).Checked = inverted;   // the last setting the dialog takes
                    // SetSetting copies the boxes into dlg.Setting. The empty and "abc" boxes must
                    // keep their earlier values and must not stop the checkbox, read last, from
                    // being taken.
                    typeof(SettingsDialog).GetMethod("SetSetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
                    Assert.Equal(gradient, dlg.Setting.GradientPosition1);
                    Assert.Equal(arrow, dlg.Setting.NoteArrowHeadSize);
                    Assert.Equal(inverted, dlg.Setting.InputWheelDirectionInverted);
                }
            });
        }

        [Fact]
        public void ToolbarLayoutAndVisibilityAreKept()
        {
            var kind = ToolbarKind.Note;
            // Dock, row, order and visibility are captured together to be restored in the finally.
            var (dock, row, order, visible) = host.Invoke(c => (c.Toolbar.GetDock(kind), c.Toolbar.GetRow(kind), c.Toolbar.GetOrder(kind), c.Toolbar.GetVisible(kind)));
            try
            {
                host.Invoke(c =>
                {
                    c.Toolbar.SetVisible(kind, !visible);
                    Assert.Equal(!visible, c.Toolbar.GetVisible(kind));
                    // SetLayout takes the dock, a row and an order.
                    c.Toolbar.SetLayout(kind, ToolbarDockPosition.Left, 1, 0);
                    Assert.Equal(ToolbarDockPosition.Left, c.Toolbar.GetDock(kind));
                    Assert.Equal(1, c.Toolbar.GetRow(kind));
                });
            }
            finally
            {
                // Layout is restored before visibility, both to the captured values.
                host.Invoke(c => { c.Toolbar.SetLayout(kind, dock, row, order); c.Toolbar.SetVisible(kind, visible); });
            }
        }

        [Fact]
        public void DebugSettingsReachTheEngine()
        {
            // The original values are read first so each can be flipped or changed and then put
            // back.
            var (info, cache, size) = host.Invoke(c => (c.Debug.IsDebugInfoEnabled, c.Debug.IsCacheEnabled, c.Debug.PermanentCacheSize));
            try
            {
                host.Invoke(c =>
                {
                    c.Debug.IsDebugInfoEnabled = !info;
                    c.Debug.IsCacheEnabled = !cache;
                    // Adding 64 makes the size differ from the current one.
                    c.Debug.PermanentCacheSize = size + 64;
                    Assert.Equal(!info, c.Debug.IsDebugInfoEnabled);
                    Assert.Equal(!cache, c.Debug.IsCacheEnabled);
                    Assert.Equal(size + 64, c.Debug.PermanentCacheSize);
                    // Only checks that a render-lock status is returned.
                    Assert.NotNull(c.Debug.GetRenderLockStatus());
                });
            }
            finally
            {
                host.Invoke(c => { c.Debug.IsDebugInfoEnabled = info; c.Debug.IsCacheEnabled = cache; c.Debug.PermanentCacheSize = size; });
            }
        }
    }
}

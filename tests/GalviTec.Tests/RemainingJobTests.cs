/*
 * Tests four control features that the other test classes leave out: the About box, a drop on the
 * control, the ribbon, and the export of animation frames. Each test does its work on the shared
 * ControlHost through Invoke or WhileModal, keeps the values it reads, and asserts on them once
 * the call returns. WhileModal takes one action that opens a dialog and a callback that is handed
 * the form. Each test gets its own temporary directory. Dispose closes the model and deletes that
 * directory, so the next test does not see the scene or the files this one made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using Node = GalviTec.NET.Data.Node;
    using OperationResult = GalviTec.NET.Data.OperationResult;
    using ViewDragDropEventArgs = GalviTec.NET.Event.EventManager.ViewDragDropEventArgs;

    /// <summary>
    /// Jobs the other test classes leave: the About box, a drop on the control, the ribbon and the
    /// animation frame export.
    /// </summary>
    [Collection("control")]
    public class RemainingJobTests : IDisposable
    {
        /// <summary>
        /// This fixture is shared by every class in the "control" collection. xUnit runs the tests
        /// of one collection one after another, so each test can change the one control and then
        /// set it back.
        /// </summary>
        private readonly ControlHost host;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a new directory, which
        /// Dispose removes.
        /// </summary>
        private readonly string dir = TestKit.NewTempDir("gvt-rest-");

        public RemainingJobTests(ControlHost host) { this.host = host; }

        public void Dispose()
        {
            // Clears the scene the test built on the shared control.
            host.Invoke(c => c.Model.Close());
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Searches the whole control tree. Single throws when the name is missing or appears more
        /// than once, so a renamed designer control fails the test here.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        // About box (TB Info -> ShowAboutDialog): the refused licence with its source, the open-source
        // notices with their texts, and the summary of the scene loaded on the model tab.
        [Fact]
        public void AboutBoxShowsTheLicenceStateNoticesAndModelSummary()
        {
            // These values are filled inside the modal callback and checked only after WhileModal
            // returns.
            var seen = new Dictionary<string, string>();
            object summary = null;
            host.WhileModal(c =>
            {
                // Builds a 2 x 4 x 6 box with its minimum corner at the origin, which the model
                // tab should report as min 0,0,0, length 2,4,6 and one part.
                Node root = c.Object3D.Primitive.AddRootNode("MODEL");
                c.Object3D.Primitive.AddPrimitiveBox(root, "Box1", false, AxisAnchor.Min, Color.Red, new Vector3D(2, 4, 6), new Vector3D(0, 0, 0));
                c.ShowAboutDialog();
            }, f =>
            {
                // Any form that is not the About box is ignored.
                if (!(f is AboutDialog)) return;
                foreach (string n in new[] { "lbLicMethodValue", "lbLicStatusValue", "lbLicInfoValue", "lbLicAuthTimeValue" })
                    seen[n] = Find<Control>(f, n).Text;
                var oss = Find<ListView>(f, "lvOss");
                seen["oss"] = string.Join(",", oss.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Switches to the open-source tab before a notice is picked from the list.
                Find<TabControl>(f, "tabMain").SelectedTab = Find<TabPage>(f, "tpOpenSource");
                oss.Items[oss.Items.Count - 1].Selected = true;     // a notice picked in the list shows its text
                seen["text"] = Find<TextBox>(f, "txtOssLicense").Text;
                Find<TabControl>(f, "tabMain").SelectedTab = Find<TabPage>(f, "tpModel");
                // Pressing the load button puts the summary into the property grid, which is read
                // back as SelectedObject.
                Find<Button>(f, "btnLoadModelInfo").PerformClick();
                summary = Find<PropertyGrid>(f, "modelProperty").SelectedObject;
            });
            // The test host has no licence. The method reads SERVER, the status names a server
            // that is down, the info line is the loopback address with the fixture's licence port,
            // and a "-" stands for no authentication time.
            Assert.Equal("SERVER", seen["lbLicMethodValue"]);
            Assert.Contains("LICENSE_SERVER_DOWN", seen["lbLicStatusValue"]);
            Assert.Equal("127.0.0.1 : " + ControlHost.LicensePort, seen["lbLicInfoValue"]);
            Assert.Equal("-", seen["lbLicAuthTimeValue"]);
            Assert.Contains("ZstdSharp.Port", seen["oss"]);
            Assert.Contains("System.Resources.Extensions", seen["oss"]);
            Assert.StartsWith("The MIT License (MIT)\r\n\r\nCopyright (c) .NET Foundation", seen["text"]);
            // Values are shown with two decimals and separated by commas. A box that starts at
            // 0,0,0 and measures 2,4,6 gives "0.00, 0.00, 0.00" and "2.00, 4.00, 6.00".
            var info = Assert.IsType<AboutDialog.ModelInfo>(summary);
            Assert.Equal("0.00, 0.00, 0.00", info.BBoxMin);
            Assert.Equal("2.00, 4.00, 6.00", info.BBoxLength);
            Assert.Equal("1", info.NodePart);
        }

        /// <summary>
        /// Builds the event arguments for a copy drop at a screen point and calls the protected
        /// Control.OnDragDrop through reflection. The TargetInvocationException is unwrapped so
        /// that Assert.Throws sees the exception the control raised.
        /// </summary>
        private static void Drop(GalviTecControl c, IDataObject data, Point screen)
        {
            var e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            try { typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        // Drop on the control: files go to Model.Add (which stops at the licence check here), an empty
        // file list and a drag of node filters do nothing, other data reaches the view's drop event in
        // the view's own coordinates.
        [Fact]
        public void DropHandsFilesToAddAndOtherDataToTheView()
        {
            // The content does not matter. The file only has to exist for the drop path that ends
            // at the licence check.
            string vizx = Path.Combine(dir, "dropped.vizx");
            File.WriteAllBytes(vizx, new byte[] { 1, 2, 3 });
            var drops = new List<ViewDragDropEventArgs>();
            host.Invoke(c =>
            {
                // The handler is kept in a local variable so the finally block can detach it from
                // the view event.
                GalviTec.NET.Event.EventManager.ViewDragDropEventHandler h = (s, e) => drops.Add(e);
                c.View.OnViewDragDrop += h;
                try
                {
                    // A point inside ViewCtrl, at half its width and a third of its height, turned
                    // into screen coordinates because DragEventArgs carries screen coordinates.
                    Point at = c.ViewCtrl.PointToScreen(new Point(c.ViewCtrl.Width / 2, c.ViewCtrl.Height / 3));
                    // An empty file list, and an empty node list stored under the full name of the
                    // List<Node> type. Neither may raise the view's drop event.
                    Drop(c, new DataObject(DataFormats.FileDrop, new string[0]), at);
                    Drop(c, new DataObject(typeof(List<GalviTec.Node>).FullName, new List<GalviTec.Node>()), at);
                    Assert.Empty(drops);
                    // A real file goes on to Model.Add, which throws LicenseException here. The
                    // view event still does not fire.
                    Assert.Throws<System.ComponentModel.LicenseException>(() => Drop(c, new DataObject(DataFormats.FileDrop, new[] { vizx }), at));
                    Assert.Empty(drops);
                    // Two custom formats. The event's DragItem must equal the data of the format
                    // at index 1 of GetFormats(true).
                    var data = new DataObject();
                    data.SetData("GalviTec.A", "first");
                    data.SetData("GalviTec.B", "second");
                    Drop(c, data, at);
                    var e1 = Assert.Single(drops);
                    // The screen point comes back to the event in ViewCtrl client coordinates:
                    // width / 2 and height / 3.
                    Assert.Equal(new Point(c.ViewCtrl.Width / 2, c.ViewCtrl.Height / 3), new Point(e1.X, e1.Y));
                    Assert.Equal(data.GetData(data.GetFormats(true)[1]), e1.DragItem);
                }
                finally { c.View.OnViewDragDrop -= h; }
            });
        }

        /// <summary>
        /// Reads the value of key=value from INI text. (?m) makes ^ and $ match at each line, and
        /// the optional \r keeps a CRLF line end out of the captured value.
        /// </summary>
        private static string Value(string ini, string key) => Regex.Match(ini, "(?m)^" + key + "=(.*?)\\r?$").Groups[1].Value;

        // Ribbon: a settings file with RibbonMode on replaces the toolbars by a ribbon built from them;
        // hiding a toolbar's tab hides the toolbar, and the quick-access list is written back to the settings.
        [Fact]
        public void RibbonIsBuiltFromTheToolbarsAndItsQuickAccessListIsSaved()
        {
            // The current settings, a copy with the ribbon turned on, and the settings exported
            // again after the ribbon edits.
            string saved = Path.Combine(dir, "saved.ini"), ribbon = Path.Combine(dir, "ribbon.ini"), again = Path.Combine(dir, "again.ini");
            // The current settings are exported first so that the finally block can load them
            // back.
            Assert.True(host.Invoke(c => c.Setting.Export(saved)));
            string text = File.ReadAllText(saved);
            // Only the RibbonMode line changes. $1 puts back the \r captured from a CRLF line end.
            File.WriteAllText(ribbon, Regex.Replace(text, "(?m)^RibbonMode=.*?(\\r?)$", "RibbonMode=True$1"));
            // Saved so finally can set it back, because hiding the note tab hides that toolbar.
            bool noteVisible = host.Invoke(c => c.Toolbar.GetVisible(ToolbarKind.Note));
            try
            {
                host.Invoke(c =>
                {
                    Assert.True(c.Setting.Load(ribbon));
                    Assert.True(c.RibbonMode);
                    var rm = c.Ribbon;
                    // Only these three tab names are compared, in the order the ribbon gives them.
                    // Other tabs are filtered out.
                    Assert.Equal(new[] { "home", "note", "custom" }, rm.GetTabNames().Where(n => n == "home" || n == "note" || n == "custom"));
                    // The default quick-access list. After "home.save" is removed below, it is
                    // open, undo, redo.
                    Assert.Equal(new[] { "home.open", "home.save", "home.undo", "home.redo" }, rm.GetQuickAccessItems());
                    Assert.True(rm.SetTabVisible("note", false));
                    Assert.False(c.Toolbar.GetVisible(ToolbarKind.Note));
                    Assert.False(rm.GetTabVisible("note"));
                    // An item id the ribbon does not know is refused.
                    Assert.False(rm.AddQuickAccessItem("home.nosuchitem"));
                    Assert.True(rm.RemoveQuickAccessItem("home.save"));
                });
                // The quick-access dialog: the undo button is removed from the list and OK applies it.
                host.WhileModal(c => c.Ribbon.ShowQuickAccessDialog(), f =>
                {
                    var current = Find<ListView>(f, "lvCurrent");
                    // Each item carries its id in Tag. Removing undo leaves open and redo, which
                    // the re-export must show.
                    current.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "home.undo").Selected = true;
                    Find<Button>(f, "btnRemove").PerformClick();
                    Find<Button>(f, "btOK").PerformClick();
                });
                // Exported again after OK, so the saved file shows the ribbon state and the
                // quick-access list as they now stand.
                Assert.True(host.Invoke(c => c.Setting.Export(again)));
                string back = File.ReadAllText(again);
                // Compared without case so that both True and true pass.
                Assert.Equal("true", Value(back, "RibbonMode"), ignoreCase: true);
                Assert.Equal("home.open,home.redo", Value(back, "QuickAccessItems"));
            }
            finally
            {
                // Loading the first export turns RibbonMode off again, which the assert after this
                // block checks, and the note toolbar gets its old visibility back.
                host.Invoke(c => { c.Setting.Load(saved); c.Toolbar.SetVisible(ToolbarKind.Note, noteVisible); });
            }
            Assert.False(host.Invoke(c => c.RibbonMode));
        }
    
        // Animation frame export: the animation behind an open model is stepped at the frame rate and
        // each step is captured to a numbered PNG; an animation without length exports nothing.
        [Fact]
        public void AnimationFramesAreCapturedToNumberedPngs()
        {
            string vizx = Path.Combine(dir, "plant.vizx"), frames = Path.Combine(dir, "frames");
            // Writes a model file into the test directory to give the animation a scene.
            TestKit.PlantVizx(vizx);
            GalviTec.NET.Data.Animation anim = null;
            var task = host.Invoke(c =>
            {
                // The file is opened on the core object itself, because Model.Open is refused
                // without a licence, as the start-up tests check.
                Assert.NotEmpty(c.CoreCtrl.VIZCore.OpenFile(vizx));
                anim = c.Animation.CreateAnimation("T10Frames");
                // An animation that has no duration exports 0 frames and records InvalidArgument
                // as the last result.
                Assert.Equal(0, c.Animation.ExportFrameSequenceAsync(anim, frames, 10).Result);
                Assert.Equal(OperationResult.InvalidArgument, c.Animation.LastOperationResult);
                // 0.5 s at 10 frames per second gives 5 frames, at 0, 0.1, 0.2, 0.3 and 0.4 s.
                // That is frame_00000 to frame_00004, with the playback time left at 0.4 s.
                anim.Duration = TimeSpan.FromSeconds(0.5);
                // This second task is returned out of Invoke and waited on outside it, with a
                // 30-second limit.
                return c.Animation.ExportFrameSequenceAsync(anim, frames, 10);
            });
            try
            {
                Assert.True(task.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(5, task.Result);
                // Names are padded to five digits. The listing is sorted so the directory's order
                // does not matter.
                Assert.Equal(Enumerable.Range(0, 5).Select(i => $"frame_{i:00000}.png"), Directory.GetFiles(frames).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(TimeSpan.FromSeconds(0.4), host.Invoke(c => anim.PlaybackTime));
                // Each capture has the pixel size of the model view's client area.
                using (var png = Image.FromFile(Path.Combine(frames, "frame_00004.png")))
                    Assert.Equal(host.Invoke(c => c.ViewCtrl.ModelView.ClientSize), png.Size);
            }
            finally { host.Invoke(c => c.Animation.DeleteAnimation(anim)); }
        }
}
}

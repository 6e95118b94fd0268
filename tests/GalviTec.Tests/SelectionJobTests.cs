/*
 * Drives the shared control through selection, visibility, node-lock, name, attribute and spatial
 * search and model-tree jobs. It asserts on node states and on the comma-joined names that
 * JobScene.Names builds from each result. Most tests run inside host.WithScene, which hands over
 * the control and a scene exposing Pump and Valve nodes. A few open the plant file into a
 * per-instance temp folder, or drive a dialog through host.WhileModal. The host is shared through
 * the "control" collection, so tests that change lock, model or tree state restore it in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using Xunit;

namespace GalviTec.Tests
{
    using Node = GalviTec.NET.Data.Node;
    using OperationResult = GalviTec.NET.Data.OperationResult;

    /// <summary>Jobs of section 4: select / show / hide, node lock, name, attribute and spatial search, model tree.</summary>
    [Collection("control")]
    public class SelectionJobTests : IDisposable
    {
        /// <summary>
        /// Supplied by xUnit from the "control" collection, so the same host serves every test
        /// class in that collection and those classes do not run in parallel.
        /// </summary>
        private readonly ControlHost host;
        private readonly string dir = TestKit.NewTempDir("gvt-sel-");

        public SelectionJobTests(ControlHost host) { this.host = host; }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void SelectShowAndHideChangeOnlyTheGivenNodes()
        {
            host.WithScene((c, s) =>
            {
                // The valve is selected first so that the second call's deselectOthers can be seen
                // clearing it while the pump becomes DirectSelected.
                c.Object3D.Select(new List<Node> { s.Valve }, true);
                c.Object3D.Select(new List<Node> { s.Pump }, true, deselectOthers: true);
                Assert.Equal(NodeSelectionState.DirectSelected, s.Pump.SelectionState);
                Assert.Equal(NodeSelectionState.Deselected, s.Valve.SelectionState);

                // Hiding one node leaves its sibling visible, and showing it again restores it.
                c.Object3D.Show(new List<Node> { s.Valve }, false);
                Assert.False(s.Valve.Visible);
                Assert.True(s.Pump.Visible);
                c.Object3D.Show(new List<Node> { s.Valve }, true);
                Assert.True(s.Valve.Visible);
            });
        }

        [Fact]
        public void DeletingNodesWithoutBodyKeepsThePartsWithBodies()
        {
            host.WithScene((c, s) =>
            {
                // EMPTY is given no children, so it is the node the following call removes; the
                // expected list below no longer contains it.
                c.Object3D.Primitive.AddRootNode("EMPTY");   // an assembly with nothing under it
                c.Object3D.OBJECT3D_DeleteNodeWithoutBody();
                // Each part name appears twice in the expected list, once for the part and once
                // for its body, because the filter includes body nodes.
                Assert.Equal("MODEL,PUMP-A,PUMP-A,VALVE-B,VALVE-B,PIPE-C,PIPE-C", JobScene.Names(c.Object3D.OBJECT3D_GetObjectByFilter(Object3dFilter.ALL_INCLUDE_BODY)));
            });
        }

        [Fact]
        public void NodeLockLocksPartAndBodyHidesTheLeafAndUnlockShowsItAgain()
        {
            host.WithScene((c, s) =>
            {
                // Single also checks that the pump has exactly one child, its body.
                var body = s.Pump.GetChildren().Single();
                var locks = c.Object3D.NodeLock;
                // The finally turns locking back off so later tests on the shared host start with
                // it disabled.
                try
                {
                    // Locking before Enable is set is a no-op, as the empty list shows.
                    locks.Lock(new List<Node> { s.Pump });
                    Assert.Empty(locks.List());          // disabled by default: nothing is locked

                    locks.Enable = true;
                    locks.Lock(new List<Node> { s.Pump });
                    Assert.Equal(2, locks.List().Count);    // the Part and its Body
                    Assert.True(locks.IsLocked(body.EntityID, body.Index));
                    Assert.False(body.Visible);             // the locked leaf is hidden
                    Assert.True(s.Pump.Visible);            // its parent stays visible
                    Assert.Equal(NodeSelectionState.LockedDeselected, s.Pump.SelectionState);

                    locks.Unlock(new List<Node> { s.Pump });
                    Assert.Empty(locks.List());
                    Assert.True(body.Visible);
                }
                finally { locks.Enable = false; }
            });
        }

        [Fact]
        public void UnlockKeepsALeafHiddenThatWasHiddenBeforeTheLock()
        {
            host.WithScene((c, s) =>
            {
                var body = s.Pump.GetChildren().Single();
                var locks = c.Object3D.NodeLock;
                try
                {
                    locks.Enable = true;
                    // The body is hidden before the lock, so the unlock has to restore its earlier
                    // hidden state rather than simply showing it.
                    c.Object3D.Show(new List<Node> { body }, false);
                    locks.Lock(new List<Node> { s.Pump });
                    locks.Unlock(new List<Node> { s.Pump });
                    Assert.False(locks.IsLocked(body.EntityID, body.Index));
                    Assert.False(body.Visible);
                }
                finally { locks.Enable = false; }
            });
        }

        /// <summary>
        /// For P*-? the * spans any run of characters and ? a single one, so PUMP-A and PIPE-C
        /// match while VALVE-B fails on its first letter.
        /// </summary>
        [Theory]
        [InlineData("pump", false, false, "PUMP-A")]      // contains, case ignored
        [InlineData("pump", false, true, "")]            // case sensitive
        [InlineData("PUMP", true, false, "")]            // full match needs the whole name
        [InlineData("PUMP-A", true, false, "PUMP-A")]
        [InlineData("P*-?", true, false, "PUMP-A,PIPE-C")] // wildcards under full match
        public void QuickSearchMatchesNamesByTheGivenRule(string keyword, bool fullMatch, bool caseSensitive, string expected)
        {
            host.WithScene((c, s) =>
            {
                // The second argument is the visible-only flag, which the next name-search test
                // turns on; the other two flags stay off here.
                var found = c.Object3D.Find.QuickSearch(keyword, false, false, false, fullMatch, caseSensitive);
                Assert.Equal(expected, JobScene.Names(found));
            });
        }

        [Fact]
        public void RegexAndBulkSearchFindEveryMatchingName()
        {
            host.WithScene((c, s) =>
            {
                var find = c.Object3D.Find;
                // The anchors and the single dot after the dash allow only names of the form
                // PUMP-x or VALVE-x, so PIPE-C is left out.
                Assert.Equal("PUMP-A,VALVE-B", JobScene.Names(find.RegexSearch("^(PUMP|VALVE)-.$")));
                Assert.Equal("PUMP-A,VALVE-B", JobScene.Names(find.BulkQuickSearch(new List<string> { "PUMP", "VALVE" })));
                // With joinCondition every keyword must occur: PUMP-A holds both P and -A, while
                // PIPE-C holds only P.
                Assert.Equal("PUMP-A", JobScene.Names(find.BulkQuickSearch(new List<string> { "P", "-A" }, joinCondition: true)));
                // LastOperationResult reflects the last Find call, here the joined bulk search.
                Assert.Equal(OperationResult.Success, find.LastOperationResult);
            });
        }

        [Fact]
        public void NameSearchWithVisibleOnlySkipsHiddenNodes()
        {
            host.WithScene((c, s) =>
            {
                c.Object3D.Show(new List<Node> { s.Valve }, false);
                // The dash occurs in all three part names, so only the hidden valve is missing
                // from the result.
                Assert.Equal("PUMP-A,PIPE-C", JobScene.Names(c.Object3D.Find.QuickSearch("-", false, true, false, false, false)));
            });
        }

        [Theory]
        [InlineData("quick-null", typeof(NullReferenceException))]
        [InlineData("quick-empty", typeof(VIZCoreException))]
        [InlineData("regex-empty", typeof(VIZCoreInvalidArgumentException))]
        [InlineData("bulk-empty", typeof(VIZCoreException))]
        public void NameSearchRejectsMissingKeywords(string call, Type expected)
        {
            // host.Invoke surfaces an exception thrown on the control's side wrapped in an
            // AggregateException, so the type is checked on its InnerException.
            var error = Assert.Throws<AggregateException>(() => host.Invoke(c =>
            {
                var find = c.Object3D.Find;
                switch (call)
                {
                    // The cast picks the List<string> overload of QuickSearch for the null
                    // argument.
                    case "quick-null": find.QuickSearch((List<string>)null); break;
                    case "quick-empty": find.QuickSearch(new List<string>()); break;
                    case "regex-empty": find.RegexSearch(""); break;
                    default: find.BulkQuickSearch(new List<string>()); break;
                }
            }));
            Assert.IsType(expected, error.InnerException);
        }

        [Theory]
        [InlineData(true, true, "PUMP-A")]                  // Zone=Z1 AND Service=Water
        [InlineData(false, true, "PUMP-A,VALVE-B,PIPE-C")]  // Zone=Z1 OR Service=Water
        [InlineData(true, false, "PUMP-A,VALVE-B")]         // Zone contains "Z", Service contains "at"
        public void AttributeSearchCombinesConditions(bool join, bool valueFullMatch, string expected)
        {
            host.WithScene((c, s) =>
            {
                // Both conditions sit in the General category. join chooses AND over OR, and
                // valueFullMatch chooses whole-value over contains matching, as the data comments
                // show.
                var conditions = new ObjectAttributeCollection();
                conditions.Add(new ObjectAttribute { Category = "General", Key = "Zone", Val = valueFullMatch ? "Z1" : "Z" });
                conditions.Add(new ObjectAttribute { Category = "General", Key = "Service", Val = valueFullMatch ? "Water" : "at" });
                Assert.Equal(expected, JobScene.Names(c.Object3D.UDA.GetNodes(conditions, join, valueFullMatch)));
            });
        }

        /// <summary>
        /// The pump is the source: it is found inside the box and also appended at the end, so it
        /// appears twice in each expected list.
        /// </summary>
        [Theory]
        [InlineData(20f, false, "PUMP-A,VALVE-B,PUMP-A")] // box X 0..22 holds the valve at X 10..11; source appended
        [InlineData(5f, false, "PUMP-A,PUMP-A")]          // box X 0..7 does not
        [InlineData(20f, true, "PUMP-A,PUMP-A")]          // hidden valve left out with visibleOnly
        public void SpatialSearchFindsPartsWithinTheWidenedBox(float size, bool hideValve, string expected)
        {
            host.WithScene((c, s) =>
            {
                if (hideValve) c.Object3D.Show(new List<Node> { s.Valve }, false);
                // visibleOnly follows hideValve, so the hidden valve is excluded only in the row
                // that hides it.
                var found = c.Object3D.Find.QuickSearchFromBoundBox(s.Pump, Axis.X, size, 0f, 0f, 0f, 0f, visibleOnly: hideValve);
                Assert.Equal(expected, JobScene.Names(found));
            });
        }

        // Space search (the FindSpace dialog's Object3D.FromZone) with "fully contained": parts inside the box, not around it.
        [Theory]
        [InlineData(-1f, -1f, -1f, 3f, 4f, 5f, "PUMP-A")]  // box around the 2x3x4 pump
        [InlineData(0.5f, 0.5f, 0.5f, 1f, 1f, 1f, "")]     // box inside the pump (and the plant's parts)
        public void SpaceSearchFullyContainedFindsOnlyPartsInsideTheBox(float x0, float y0, float z0, float x1, float y1, float z1, string expected)
        {
            host.WithScene((c, s) =>
            {
                TestKit.OpenPlant(c, dir);   // the search needs an opened model
                // FullyContained keeps a part only when its whole extent lies inside the given
                // box; the last two flags are left false.
                var found = c.Object3D.FromZone(new BoundBox3D(x0, y0, z0, x1, y1, z1), BoundBoxSearchOption.FullyContained, false, false);
                Assert.Equal(expected, JobScene.Names(found));
            });
        }

        // Space search dialog: "Reverse Results" with no part inside the box lists every part, all being outside it.
        [Fact]
        public void SpaceSearchReversedOverAnEmptyBoxListsEveryPart()
        {
            // The caption of the result group is returned out of the callback and asserted after
            // it ends.
            string result = host.WhileModal(c =>
            {
                TestKit.OpenPlant(c, dir);   // the plant's two parts, both outside the box
                try
                {
                    c.Object3D.ShowSearchForSpaceDialog(null);
                    var dlg = Application.OpenForms.OfType<SearchSpaceDialog>().Single();
                    try
                    {
                        // Min 1000 and max 1001 on every axis make a one-unit box with neither
                        // plant part inside it, so reversing the results counts both parts.
                        foreach (var box in new[] { "txtMinX", "txtMinY", "txtMinZ", "txtMaxX", "txtMaxY", "txtMaxZ" })
                            dlg.Controls.Find(box, true).Single().Text = box.StartsWith("txtMin") ? "1000" : "1001";
                        ((CheckBox)dlg.Controls.Find("ckReverseresults", true).Single()).Checked = true;
                        ((Button)dlg.Controls.Find("btnSearch", true).Single()).PerformClick();
                        // The result group's caption carries the part count, e.g. "Result - 2 EA"
                        // for the two plant parts.
                        return dlg.Controls.Find("gbResult", true).Single().Text;
                    }
                    finally { dlg.Close(); }
                }
                finally { c.Model.Close(); }
            });
            Assert.Equal("Result - 2 EA", result);
        }

        // Toolbar Find opens the themed search dialog; painting it (its node-level box starts disabled) raises no error on the UI thread.
        [Fact]
        public void ToolbarFindOpensTheSearchDialogAndItPaints()
        {
            // Unhandled UI-thread exceptions that WinForms reports through
            // Application.ThreadException are collected here and checked after the handler is
            // removed.
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (o, e) => errors.Add(e.Exception);
            host.WithScene((c, s) =>
            {
                TestKit.OpenPlant(c, dir);   // Find needs an opened model
                Application.ThreadException += onError;
                try
                {
                    // MainItem looks up a toolbar item by name; clicking Find must open exactly
                    // one SearchNodeDialog.
                    c.MainItem("toolbarHomeFind").PerformClick();
                    SearchNodeDialog dlg = Application.OpenForms.OfType<SearchNodeDialog>().Single();
                    try
                    {
                        Assert.False(dlg.Controls.Find("_spinNodeLevel", true).Single().Enabled);
                        // Refresh forces an immediate repaint and DoEvents pumps the remaining
                        // paint messages, so any paint error is raised before the handler is
                        // detached.
                        dlg.Refresh();
                        Application.DoEvents();   // the paint messages
                    }
                    finally { dlg.Close(); }
                }
                finally { Application.ThreadException -= onError; }
            });
            Assert.Empty(errors);
        }

        [Fact]
        public void ModelTreeTakesANameFilterSortOrderAndColours()
        {
            // Invoke is used rather than WithScene, as the tree settings need no scene.
            host.Invoke(c =>
            {
                var tree = c.ModelTree;
                Assert.NotNull(tree);
                // The default background is kept to check that ResetColors brings it back.
                var defaultBack = tree.GetColor(ModelTreeColorRole.Background);
                try
                {
                    tree.SetNameFilter("PUMP", true);
                    Assert.True(tree.IsNameFilterEnabled);
                    Assert.Equal("PUMP", tree.NameFilter);
                    Assert.True(tree.IsNameFilterCaseSensitive);
                    tree.ClearNameFilter();
                    Assert.False(tree.IsNameFilterEnabled);

                    tree.SortOrder = ModelTreeSortOrder.NameDescending;
                    Assert.Equal(ModelTreeSortOrder.NameDescending, tree.SortOrder);

                    tree.SetColor(ModelTreeColorRole.Background, Color.FromArgb(255, 10, 20, 30));
                    // Colours are compared by ToArgb because Color equality also compares the name
                    // and known-colour state, not only the channels.
                    Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), tree.GetColor(ModelTreeColorRole.Background).ToArgb());
                    tree.ResetColors();
                    Assert.Equal(defaultBack.ToArgb(), tree.GetColor(ModelTreeColorRole.Background).ToArgb());
                }
                finally
                {
                    // Filter, sort order and colours are reset even when an assertion fails, so
                    // the shared tree is left as other tests expect.
                    tree.ClearNameFilter();
                    tree.SortOrder = ModelTreeSortOrder.Original;
                    tree.ResetColors();
                }
            });
        }
    }
}

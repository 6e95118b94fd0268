/*
 * Drives the control's view features on the shared host. Each test compares what the public view
 * API sets with what the core's active view or its sub views report. WithBox builds a one-box
 * scene and afterwards closes the model and restores the camera. Other tests save what they change
 * and set it back in finally, because every class in the collection uses the same control. Values
 * are collected inside host.Invoke and asserted outside it. Messages, effects, capture and the
 * environment are also checked to do nothing while no model is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using Xunit;

namespace GalviTec.Tests
{
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using CameraDirection = GalviTec.NET.Data.CameraDirection;
    using Node = GalviTec.NET.Data.Node;

    /// <summary>The view jobs: camera, display style, sub views, overlays, environment, effects, capture.</summary>
    [Collection("control")]
    public class ViewJobTests
    {
        /// <summary>
        /// The one control shared with the other classes in the "control" collection.
        /// </summary>
        private readonly ControlHost host;

        public ViewJobTests(ControlHost host) { this.host = host; }

        /// <summary>
        /// The camera direction as the control's own API reports it.
        /// </summary>
        private static float[] Dir(GalviTecControl c)
        {
            Vertex3D d = c.View.GetCameraData().CameraDirection;
            return new[] { d.X, d.Y, d.Z };
        }

        /// <summary>
        /// The same direction, read from a core view's camera state, for sub views and previews
        /// reached through the core.
        /// </summary>
        private static float[] Dir(GalviTec.View view)
        {
            Vector3 d = view.Camera.State.CameraDirection;
            return new[] { d.X, d.Y, d.Z };
        }

        /// <summary>
        /// Compares three components to 3 decimal places, enough for the 0.57735 components of the
        /// iso directions.
        /// </summary>
        private static void AssertVector(float[] expected, float[] actual)
        {
            for (int i = 0; i < 3; i++) Assert.Equal(expected[i], actual[i], 3);
        }

        private static GalviTec.Core Core(GalviTecControl c) => c.CoreCtrl.VIZCore;

        /// <summary>
        /// Reads a non-public field by name, or a non-public instance property when no field has
        /// that name.
        /// </summary>
        private static object Member(GalviTecControl c, string name) => (object)typeof(GalviTecControl).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(c)
            ?? typeof(GalviTecControl).GetProperty(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c);


        /// <summary>Runs body on a scene of one box (10 x 20 x 30 at 100,0,0) and restores camera and scene after.</summary>
        private T WithBox<T>(Func<GalviTecControl, BoundBox3D, T> body)
        {
            return host.Invoke(c =>
            {
                // Saved before the scene is built and set back in finally, after the model is
                // closed.
                CameraData before = c.View.GetCameraData();
                try
                {
                    Node root = c.Object3D.Primitive.AddRootNode("VIEW");
                    // Tests take the box centre from GetBoundBox rather than working it out from
                    // these numbers.
                    Node box = c.Object3D.Primitive.AddPrimitiveBox(root, "BOX", false, AxisAnchor.Min, Color.Gray, new Vector3D(10f, 20f, 30f), new Vector3D(100f, 0f, 0f));
                    return body(c, box.GetBoundBox());
                }
                finally
                {
                    // Closes the model before the camera is set back, so the next test starts with
                    // no scene.
                    c.Model.Close();
                    c.View.SetCameraData(before);
                }
            });
        }

        // ---- Navigate the camera ----

        [Theory]
        [InlineData(CameraDirection.X_PLUS, -1f, 0f, 0f)]
        [InlineData(CameraDirection.X_MINUS, 1f, 0f, 0f)]
        [InlineData(CameraDirection.Y_PLUS, 0f, -1f, 0f)]
        [InlineData(CameraDirection.Y_MINUS, 0f, 1f, 0f)]
        [InlineData(CameraDirection.Z_PLUS, 0f, 0f, -1f)]
        [InlineData(CameraDirection.Z_MINUS, 0f, 0f, 1f)]
        [InlineData(CameraDirection.ISO_PLUS, -0.57735f, 0.57735f, -0.57735f)]
        [InlineData(CameraDirection.ISO_MINUS, 0.57735f, -0.57735f, -0.57735f)]
        public void PresetButtonsLookAlongTheirAxisAndFitTheScene(CameraDirection direction, float x, float y, float z)
        {
            // Each preset looks along the negative of the axis it names: X_PLUS gives (-1,0,0),
            // Z_MINUS gives (0,0,1), and ISO_PLUS gives (-1,1,-1)/√3.
            var result = WithBox((c, box) =>
            {
                c.View.MoveCamera(direction);
                CameraData cam = c.View.GetCameraData();
                return new { Dir = Dir(c), Pivot = cam.PivotPosition, Box = box };
            });

            AssertVector(new[] { x, y, z }, result.Dir);
            // With auto-fit on, the preset also moves the pivot to the centre of the box.
            AssertVector(new[] { result.Box.CenterX, result.Box.CenterY, result.Box.CenterZ },
                new[] { result.Pivot.X, result.Pivot.Y, result.Pivot.Z });
        }

        [Fact]
        public void WithoutAutoFitAPresetTurnsTheCameraAboutItsPivot()
        {
            // Auto-fit is off. Going by the result, MoveCamera(0,0,0,5,true) leaves the pivot at
            // the origin, and X_PLUS then turns the eye about that pivot to (5,0,0).
            var eye = WithBox((c, box) =>
            {
                // Auto-fit is switched back on in finally, because the other view tests rely on
                // it.
                c.View.EnableAutoFit = false;
                try
                {
                    c.View.MoveCamera(0f, 0f, 0f, 5f, true);
                    c.View.MoveCamera(CameraDirection.X_PLUS);
                    Vertex3D e = c.View.GetCameraData().EyePosition, p = c.View.GetCameraData().PivotPosition;
                    return new[] { e.X, e.Y, e.Z, p.X, p.Y, p.Z };
                }
                finally { c.View.EnableAutoFit = true; }
            });

            AssertVector(new[] { 5f, 0f, 0f }, eye.Take(3).ToArray());
            AssertVector(new[] { 0f, 0f, 0f }, eye.Skip(3).ToArray());
        }

        [Fact]
        public void ResetLooksIsoAtTheWholeSceneAndFitKeepsTheDirection()
        {
            // The pivot is moved to the origin first. Fit then keeps the X_PLUS direction (-1,0,0)
            // but puts the pivot back on the box centre. Reset goes back to the ISO_PLUS direction
            // and also centres on the box.
            var result = WithBox((c, box) =>
            {
                c.View.MoveCamera(CameraDirection.X_PLUS);
                c.View.MoveCamera(0f, 0f, 0f, 5f, true);
                c.View.FitToView();
                float[] fitDir = Dir(c);
                Vertex3D fitPivot = c.View.GetCameraData().PivotPosition;
                c.View.ResetView();
                CameraData reset = c.View.GetCameraData();
                return new { FitDir = fitDir, FitPivot = fitPivot, ResetDir = Dir(c), ResetPivot = reset.PivotPosition, Box = box };
            });

            float[] centre = { result.Box.CenterX, result.Box.CenterY, result.Box.CenterZ };
            AssertVector(new[] { -1f, 0f, 0f }, result.FitDir);
            AssertVector(centre, new[] { result.FitPivot.X, result.FitPivot.Y, result.FitPivot.Z });
            AssertVector(new[] { -0.57735f, 0.57735f, -0.57735f }, result.ResetDir);
            AssertVector(centre, new[] { result.ResetPivot.X, result.ResetPivot.Y, result.ResetPivot.Z });
        }

        [Fact]
        public void BoxZoomFramesTheBoxAndAZoomRatioBringsTheEyeCloser()
        {
            var distances = host.Invoke(c =>
            {
                // This test does not use WithBox, so it saves and restores the camera itself.
                CameraData before = c.View.GetCameraData();
                try
                {
                    // The distance from the eye to the pivot, read fresh on each call.
                    Func<float> distance = () => c.View.GetCameraData().EyePosition.Distance(c.View.GetCameraData().PivotPosition);
                    // The box 0..20, 0..40, 0..60 has its centre at 10,20,30, which the pivot must
                    // take.
                    c.View.BoxZoom(new Vector3D(0f, 0f, 0f), new Vector3D(20f, 40f, 60f), TimeSpan.Zero);
                    Vertex3D pivot = c.View.GetCameraData().PivotPosition;
                    float plain = distance();
                    // A ratio of 2 on the same box halves the distance from eye to pivot. If the
                    // plain zoom leaves the eye 100 away, this call leaves it 50 away.
                    c.View.FlyToBoundingBox(new Vertex3D(0f, 0f, 0f), new Vertex3D(20f, 40f, 60f), 2f, TimeSpan.Zero);
                    return new[] { pivot.X, pivot.Y, pivot.Z, plain, distance() };
                }
                finally { c.View.SetCameraData(before); }
            });

            AssertVector(new[] { 10f, 20f, 30f }, distances.Take(3).ToArray());
            Assert.Equal(distances[3] / 2f, distances[4], 2);
        }

        // Box zoom job: the toolbar's box zoom item hands the zoom-box drag to the view, and clearing the mode takes it back.
        [Fact]
        public void BoxZoomItemPutsTheViewInTheZoomBoxDrag()
        {
            var modes = host.Invoke(c =>
            {
                try
                {
                    // MainItem finds the toolbar item by its designer name.
                    c.MainItem("toolbarHomeViewBoxZoom").PerformClick();
                    string during = Core(c).ViewManager.ActiveView.ManipulationModeId;
                    // Clearing sets the core's mode id back to empty. The finally block clears it
                    // again so the view is not left in the zoom-box drag if anything throws.
                    c.View.ClearManipulationMode();
                    return new[] { during, Core(c).ViewManager.ActiveView.ManipulationModeId };
                }
                finally { c.View.ClearManipulationMode(); }
            });

            Assert.Equal(new[] { "ZoomBox", "" }, modes);
        }

        [Fact]
        public void ProjectionAndOrbitModeReachTheCamera()
        {
            var seen = host.Invoke(c =>
            {
                // Saved so the projection and the orbit mode can be set back in finally.
                ProjectionType projection = c.View.Projection;
                CameraMode mode = c.View.GetCameraOrbitMode();
                try
                {
                    c.View.Projection = ProjectionType.Orthographic;
                    var ortho = Core(c).ViewManager.ActiveView.Camera.ProjectionType;
                    c.View.SetCameraMode(CameraMode.TrackballOrbit);
                    // The control's CameraMode.TrackballOrbit shows up on the core camera as
                    // CameraOrbitMode.Trackball.
                    var orbit = Core(c).ViewManager.ActiveView.Camera.OrbitMode;
                    return Tuple.Create(ortho, orbit, c.View.GetCameraOrbitMode());
                }
                finally
                {
                    c.View.Projection = projection;
                    c.View.SetCameraMode(mode);
                }
            });

            Assert.Equal(ProjectionType.Orthographic, seen.Item1);
            Assert.Equal(CameraOrbitMode.Trackball, seen.Item2);
            Assert.Equal(CameraMode.TrackballOrbit, seen.Item3);
        }

        [Fact]
        public void WalkModeTakesOverTheDragAndAnOrbitModeLeavesIt()
        {
            var seen = host.Invoke(c =>
            {
                var modes = new List<string>();
                // Records each mode change. Walk reports "Walk", and switching to free orbit
                // reports an empty mode.
                GalviTec.NET.Event.EventManager.ManipulationModeChangedEventHandler handler = (s, e) => modes.Add(e.ManipulationMode);
                c.View.OnManipulationModeChanged += handler;
                try
                {
                    c.View.SetCameraMode(CameraMode.Walk);
                    CameraMode walking = c.View.GetCameraOrbitMode();
                    c.View.SetCameraMode(CameraMode.FreeOrbit);
                    return Tuple.Create(walking, c.View.GetCameraOrbitMode(), modes);
                }
                finally { c.View.OnManipulationModeChanged -= handler; }
            });

            Assert.Equal(CameraMode.Walk, seen.Item1);
            Assert.Equal(CameraMode.FreeOrbit, seen.Item2);
            Assert.Equal(new[] { "Walk", "" }, seen.Item3);
        }

        // ---- Display style ----

        [Fact]
        public void DisplayModesExcludeEachOtherAndSetTheViewAlpha()
        {
            // The three display modes exclude each other. X-ray at Level5 gives an alpha of 0.08.
            // Plastic turns X-ray off and gives 0.5. Transparent turns plastic off and gives 0.02.
            // Turning transparent off leaves no override alpha.
            var alphas = host.Invoke(c =>
            {
                var view = Core(c).ViewManager.ActiveView;
                var seen = new List<object>();
                c.View.XRay.AlphaLevel = AlphaLevel.Level5;
                c.View.XRay.Enable = true;
                seen.Add(view.OverrideColorAlpha?.A);
                c.View.Plastic.Enable = true;
                seen.Add(c.View.XRay.Enable);
                seen.Add(view.OverrideColorAlpha?.A);
                c.View.Transparent.Enable = true;
                seen.Add(c.View.Plastic.Enable);
                seen.Add(view.OverrideColorAlpha?.A);
                c.View.Transparent.Enable = false;
                seen.Add(view.OverrideColorAlpha.HasValue);
                // Leaves X-ray at Level3 afterwards. No display mode is still on by this point.
                c.View.XRay.AlphaLevel = AlphaLevel.Level3;
                return seen;
            });

            Assert.Equal(new object[] { 0.08f, false, 0.5f, false, 0.02f, false }, alphas);
        }

        [Fact]
        public void BackgroundPresetsSetGradientStopsAndIncompleteListsAreIgnored()
        {
            var seen = host.Invoke(c =>
            {
                // Saved so the three colours can be set back in finally.
                Color c1 = c.View.BackgroundColor1, c2 = c.View.BackgroundColor2, c3 = c.View.BackgroundColor3;
                try
                {
                    // The toolbar's blue preset.
                    c.View.SetBackgroundThreeColor(new List<Color> { Color.FromArgb(36, 51, 71), Color.FromArgb(59, 84, 107), Color.FromArgb(92, 117, 140) },
                        new List<float> { 0, 0.55f, 1f }, true, new List<float> { 0, 1 });
                    var stops = c.View.BackgroundStops.Select(s => s.Value).ToList();
                    bool gradient = c.View.BackgroundIsGradient;
                    // Two colours for a three-colour gradient: nothing changes.
                    c.View.SetBackgroundThreeColor(new List<Color> { Color.Red, Color.Blue }, new List<float> { 0, 1 }, true, new List<float> { 1, 0 });
                    // The stops are still 0, 0.55 and 1, so the two-colour list was refused for a
                    // three-colour gradient.
                    var after = c.View.BackgroundStops.Select(s => s.Value).ToList();
                    // A radial gradient keeps the last direction.
                    c.View.SetBackgroundTwoColor(new List<Color> { Color.Red, Color.Blue }, new List<float> { 0, 1 }, false, null);
                    // The second colour becomes blue, from the two-colour call, and the direction
                    // stays (0,1) from the blue preset.
                    return Tuple.Create(stops, gradient, after, c.View.BackgroundGradientVector, c.View.BackgroundColor2);
                }
                finally
                {
                    c.View.BackgroundColor1 = c1; c.View.BackgroundColor2 = c2; c.View.BackgroundColor3 = c3;
                    c.SetBackgroundSetting();
                }
            });

            Assert.Equal(new[] { 0f, 0.55f, 1f }, seen.Item1);
            Assert.True(seen.Item2);
            Assert.Equal(seen.Item1, seen.Item3);
            Assert.Equal(new PointF(0f, 1f), seen.Item4);
            Assert.Equal(Color.Blue.ToArgb(), seen.Item5.ToArgb());
        }

        // ---- Multi-view, mini view, previews ----

        [Theory]
        [InlineData(1, 1)]
        [InlineData(2, 2)]
        [InlineData(3, 3)]
        [InlineData(4, 3)]
        public void ViewButtonsSplitTheViewIntoSubViewsLookingTopRightFront(int mode, int count)
        {
            // Layout n gives n sub views up to three, and 4 also gives three. In order they look
            // at the top (0,0,-1), the right (-1,0,0) and the front (0,1,0).
            var views = host.Invoke(c =>
            {
                try
                {
                    c.SetSubView(mode);
                    return Core(c).ViewManager.SubViews.Select(Dir).ToList();
                }
                finally { c.SetSubView(0); }
            });

            Assert.Equal(count, views.Count);
            var expected = new[] { new[] { 0f, 0f, -1f }, new[] { -1f, 0f, 0f }, new[] { 0f, 1f, 0f } };
            for (int i = 0; i < count; i++) AssertVector(expected[i], views[i]);
            // SetSubView(0) in finally removes every sub view.
            Assert.Equal(0, host.Invoke(c => Core(c).ViewManager.SubViews.Count));
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(5)]
        public void AnUnknownViewLayoutLeavesTheSubViewsAlone(int mode)
        {
            // -1 and 5 are not layouts. After a split into two, such a call leaves both sub views
            // in place.
            int count = host.Invoke(c =>
            {
                try
                {
                    c.SetSubView(2);
                    c.SetSubView(mode);
                    return Core(c).ViewManager.SubViews.Count;
                }
                finally { c.SetSubView(0); }
            });

            Assert.Equal(2, count);
        }

        [Theory]
        [InlineData(SubViewInitMode.DEFAULT, false)]
        [InlineData(SubViewInitMode.ACTIVE_VIEW, true)]
        [InlineData(SubViewInitMode.GLOBAL_SETTINGS, true)]
        public void ANewSubViewTakesTheOverlayFlagsAndItsInitModeDecidesTheLighting(SubViewInitMode mode, bool copied)
        {
            // DEFAULT does not copy the main view's shininess into the new sub view, while
            // ACTIVE_VIEW and GLOBAL_SETTINGS do. The view cube and toolbar flags are copied in
            // every mode.
            var flags = host.Invoke(c =>
            {
                // Saved so finally can set all three back once the sub view is gone.
                float shininess = c.View.Shininess;
                bool cube = c.ViewCube.Enable, toolbar = c.View.Toolbar.Enable;
                try
                {
                    c.View.Shininess = 7.5f;
                    c.ViewCube.Enable = true;
                    c.View.Toolbar.Enable = false;
                    c.SetSubView(1, mode);
                    GalviTec.View sub = Core(c).ViewManager.SubViews[0];
                    return new[] { sub.Shininess == 7.5f, sub.IsViewCubeEnabled, sub.IsViewToolbarEnabled };
                }
                finally
                {
                    c.SetSubView(0);
                    c.View.Shininess = shininess; c.ViewCube.Enable = cube; c.View.Toolbar.Enable = toolbar;
                }
            });

            Assert.Equal(new[] { copied, true, false }, flags);
        }

        [Fact]
        public void MiniViewIsAnOrthographicSubViewThatGoesWithItsDialog()
        {
            // X_PLUS adds one orthographic sub view in minimap mode, looking along -x. Closing the
            // dialog removes it and leaves MiniView null.
            var seen = host.Invoke(c =>
            {
                int before = Core(c).ViewManager.SubViews.Count;
                Tuple<int, float[], ProjectionType, bool> shown;
                try
                {
                    c.View.MiniView.ShowDialog(300, 300, CameraDirection.X_PLUS, false);
                    GalviTec.View mini = c.View.MiniView.MiniView;
                    shown = Tuple.Create(Core(c).ViewManager.SubViews.Count - before, Dir(mini), mini.Camera.ProjectionType, mini.IsMinimapModeEnabled);
                }
                finally { c.View.MiniView.MiniViewDlg?.Close(); }
                return Tuple.Create(shown, Core(c).ViewManager.SubViews.Count - before, c.View.MiniView.MiniView == null);
            });

            Assert.Equal(1, seen.Item1.Item1);
            AssertVector(new[] { -1f, 0f, 0f }, seen.Item1.Item2);
            Assert.Equal(ProjectionType.Orthographic, seen.Item1.Item3);
            Assert.True(seen.Item1.Item4);
            Assert.Equal(0, seen.Item2);
            Assert.True(seen.Item3);
        }

        [Fact]
        public void PreviewDialogLooksAtTheSceneFromItsDirectionAndLeavesTheMainCamera()
        {
            var shown = WithBox((c, box) =>
            {
                float[] main = Dir(c);
                int before = Core(c).ViewManager.SubViews.Count;
                var dialog = new PreviewManager(c).ShowDialog(200, 150, CameraDirection.Y_MINUS, false);
                // Pumps pending messages before the preview's sub view is read.
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    // The preview is taken as the last sub view, the one just added.
                    GalviTec.View preview = Core(c).ViewManager.SubViews.Last();
                    Vector3 pivot = preview.Camera.State.PivotPosition;
                    return new { Added = Core(c).ViewManager.SubViews.Count - before, Dir = Dir(preview), Pivot = new[] { pivot.X, pivot.Y, pivot.Z }, Box = box, MainBefore = main, MainAfter = Dir(c), Dialog = dialog, Before = before };
                }
                finally { dialog.Close(); }
            });

            Assert.Equal(1, shown.Added);
            AssertVector(new[] { 0f, 1f, 0f }, shown.Dir);
            AssertVector(new[] { shown.Box.CenterX, shown.Box.CenterY, shown.Box.CenterZ }, shown.Pivot);
            AssertVector(shown.MainBefore, shown.MainAfter);
            Assert.Equal(shown.Before, host.Invoke(c => Core(c).ViewManager.SubViews.Count));
        }

        // ---- Screen overlays ----

        [Fact]
        public void MessagesNeedAnOpenModel()
        {
            // Without an open model both Create overloads return null, and neither the manager nor
            // the core view holds any message.
            var seen = host.Invoke(c =>
            {
                var messages = new MessageManager(c);
                MessageItem item = messages.Create("hello", new Vector2(10f, 10f), Color.White, TextSizeType.Size_14);
                MessageItem plain = messages.Create("hello", new Vector2(10f, 10f));
                messages.Clear();
                return Tuple.Create(item, plain, messages.Messages.Count, Core(c).ViewManager.Messages.Count);
            });

            Assert.Null(seen.Item1);
            Assert.Null(seen.Item2);
            Assert.Equal(0, seen.Item3);
            Assert.Equal(0, seen.Item4);
        }

        // ---- Environment ----

        [Fact]
        public void EnvironmentTakesCustomImagesOnlyFromReadableImageFiles()
        {
            // A local directory of its own, since this class has no directory field and the test
            // removes it in its own finally block.
            string dir = TestKit.NewTempDir("gvt-");
            try
            {
                string png = Path.Combine(dir, "ground.png");
                string text = Path.Combine(dir, "ground.txt");
                using (var bmp = new Bitmap(4, 4)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                File.WriteAllText(text, "not an image");

                var seen = host.Invoke(c =>
                {
                    EnvironmentManager env = c.View.Environment;
                    try
                    {
                        // In order: the missing file, the text file and the empty path are refused
                        // and GroundTextureFile stays null. The PNG is taken and its path kept,
                        // and the sky panorama behaves the same way.
                        var results = new List<object>
                        {
                            env.SetGroundTexture(Path.Combine(dir, "missing.png")),
                            env.SetGroundTexture(text),
                            env.SetGroundTexture(""),
                            env.GroundTextureFile,
                            env.SetGroundTexture(png),
                            env.GroundTextureFile,
                            env.SetSkyPanorama(png),
                            env.SkyPanoramaFile,
                        };
                        // Picking a preset drops the custom image.
                        env.GroundPreset = env.GroundPreset;
                        env.SkyPreset = EnvironmentSkyPreset.Sunset;
                        results.Add(env.GroundTextureFile);
                        results.Add(env.SkyPanoramaFile);
                        // Without a model the environment stays off.
                        env.Enabled = true;
                        results.Add(env.Enabled);
                        return results;
                    }
                    finally { env.SkyPreset = EnvironmentSkyPreset.Clear; }
                });

                Assert.Equal(new object[] { false, false, false, null, true, png, true, png, null, null, false }, seen);
            }
            finally { Directory.Delete(dir, true); }
        }

        // Environment job: with a model open, the toolbar's Environment item shows the attribute panel on the environment page.
        [Fact]
        public void EnvironmentItemShowsItsPage()
        {
            string dir = TestKit.NewTempDir("gvt-env-");
            try
            {
                var seen = host.Invoke(c =>
                {
                    // The attribute tab control and the panel's visibility are private, so they
                    // are read through Member.
                    var tabs = (System.Windows.Forms.TabControl)Member(c, "tabControlAttribute");
                    var before = tabs.SelectedTab;
                    bool wasShown = (bool)Member(c, "IsAttrPanelVisible");
                    // Opens a model first, because the environment item only matters with a model
                    // open.
                    TestKit.OpenPlant(c, dir);
                    try
                    {
                        c.MainItem("toolbarHomeWindowEnvironment").PerformClick();
                        var shown = Tuple.Create(tabs.SelectedTab?.Name, (bool)Member(c, "IsAttrPanelVisible"));
                        // Clicked a second time only when the panel was hidden before, to put it
                        // back the way it was.
                        if (!wasShown && shown.Item2) c.MainItem("toolbarHomeWindowEnvironment").PerformClick();
                        return shown;
                    }
                    finally { tabs.SelectedTab = before; c.Model.Close(); }
                });

                Assert.Equal(Tuple.Create("tabPageEnvironment", true), seen);
            }
            finally { Directory.Delete(dir, true); }
        }

        // ---- Special effects ----

        [Fact]
        public void EffectsNeedAnOpenModel()
        {
            // Without an open model each Add call returns id 0, no effect is counted, and the
            // added event never fires.
            var seen = host.Invoke(c =>
            {
                EffectManager fx = c.View.Effect;
                int added = 0;
                // Counts added events and is detached in finally.
                GalviTec.NET.Event.EventManager.EffectAddedEventHandler onAdded = (s, e) => added++;
                fx.OnEffectAddedEvent += onAdded;
                try
                {
                    var ids = new List<uint>
                    {
                        fx.AddMarker(new Vector3D(0f, 0f, 0f), default(MarkerIcon)),
                        fx.AddTextLabel(new Vector3D(0f, 0f, 0f), "label"),
                        fx.AddWeldingSpark(new Vector3D(0f, 0f, 0f)),
                        fx.AddPointCloud(new[] { 0f, 0f, 0f }, new[] { 1f, 0f, 0f }),
                    };
                    return Tuple.Create(ids, fx.EffectCount, fx.GetEffects().Count, added);
                }
                finally { fx.OnEffectAddedEvent -= onAdded; }
            });

            Assert.All(seen.Item1, id => Assert.Equal(0u, id));
            Assert.Equal(0, seen.Item2);
            Assert.Equal(0, seen.Item3);
            Assert.Equal(0, seen.Item4);
        }

        // ---- Capture / print ----

        [Fact]
        public void CaptureAndPrintGiveNothingWithoutAnOpenModel()
        {
            // With no model open, CaptureImage gives null and both the clipboard copy and
            // PrintView return false.
            var seen = host.Invoke(c => Tuple.Create(c.View.CaptureImage(), c.View.CaptureImageToClipboard(), c.PrintView(false)));

            Assert.Null(seen.Item1);
            Assert.False(seen.Item2);
            Assert.False(seen.Item3);
        }
    }
}

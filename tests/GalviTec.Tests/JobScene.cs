using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    using AxisAnchor = GalviTec.NET.Data.AxisAnchor;
    using Node = GalviTec.NET.Data.Node;

    /// <summary>
    /// A small scene built from primitives, as the toolbar's empty model does: a root MODEL with two named boxes and a
    /// cylinder, each a Part holding one Body, and a few attributes. Model.Close() empties it again.
    /// </summary>
    internal sealed class JobScene
    {
        public Node Root, Pump, Valve, Pipe;

        public static JobScene Build(GalviTecControl c)
        {
            var s = new JobScene();
            s.Root = c.Object3D.Primitive.AddRootNode("MODEL");
            s.Pump = c.Object3D.Primitive.AddPrimitiveBox(s.Root, "PUMP-A", false, AxisAnchor.Min, Color.Red, new Vector3D(2f, 3f, 4f), new Vector3D(0f, 0f, 0f));
            s.Valve = c.Object3D.Primitive.AddPrimitiveBox(s.Root, "VALVE-B", false, AxisAnchor.Min, Color.Blue, new Vector3D(1f, 1f, 1f), new Vector3D(10f, 0f, 0f));
            s.Pipe = c.Object3D.Primitive.AddPrimitiveCylinder(s.Root, "PIPE-C", false, AxisAnchor.Min, Color.Green, 1f, 20f, new Vector3D(0f, 20f, 0f), 16);
            c.Object3D.UDA.Add(s.Pump, "General", "Zone", "Z1");
            c.Object3D.UDA.Add(s.Pump, "General", "Service", "Water");
            c.Object3D.UDA.Add(s.Valve, "General", "Zone", "Z2");
            c.Object3D.UDA.Add(s.Valve, "General", "Service", "Water");
            c.Object3D.UDA.Add(s.Pipe, "General", "Zone", "Z1");
            return s;
        }

        public static string Names(IEnumerable<Node> nodes) => string.Join(",", nodes.Select(n => n.NodeName));
    }

    /// <summary>Setup the test classes share: temp folders, the legacy plant model opened behind the licence, markup cleanup, UI-thread helpers.</summary>
    internal static class TestKit
    {
        /// <summary>A new empty folder under the temp path; the test class deletes it in Dispose.</summary>
        public static string NewTempDir(string prefix)
        {
            string dir = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes `vizx` by converting a legacy VIZ of assembly Plant with the given parts (Pump-101 and Valve-7 when none are given).</summary>
        public static string PlantVizx(string vizx, params string[] parts)
        {
            if (parts.Length == 0) parts = new[] { "Pump-101", "Valve-7" };
            Assert.True(new VizImporter().Convert(VizFileBuilder.LegacyViz("Plant", parts), vizx, "Plant").Success);
            return vizx;
        }

        /// <summary>Opens dir/plant.vizx (converted once) behind the licence, as Model.Open does after its check.</summary>
        public static void OpenPlant(GalviTecControl c, string dir)
        {
            string vizx = Path.Combine(dir, "plant.vizx");
            if (!File.Exists(vizx))
                PlantVizx(vizx);
            Assert.NotEmpty(c.CoreCtrl.VIZCore.OpenFile(vizx));
        }

        /// <summary>Empties the core's markup lists (notes, measures, sections, sketches, snapshots) and the decals; the managers' Clear needs an opened file.</summary>
        public static void ClearMarkup(GalviTecControl c)
        {
            var core = c.Note.VIZCore;
            core.NoteManager.DeleteNotes(core.NoteManager.Notes.ToList());
            core.MeasureManager.DeleteMeasures(core.MeasureManager.Measures.ToList());
            core.SectionManager.DeleteSections(core.SectionManager.Sections.ToList());
            foreach (var s in core.SnapshotManager.Snapshots.ToList()) core.SketchManager.DeleteSketches(s.Sketches.ToList());
            core.SnapshotManager.DeleteSnapshots(core.SnapshotManager.Snapshots.ToList());
            c.Decal.Clear();
        }

        /// <summary>A toolbar item of the control (drop-down entries included) by its designer field name.</summary>
        public static ToolStripItem MainItem(this GalviTecControl c, string name) =>
            (ToolStripItem)typeof(GalviTecControl).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c);

        /// <summary>Runs a test on the UI thread over a fresh JobScene, closing the model afterwards.</summary>
        public static void WithScene(this ControlHost host, Action<GalviTecControl, JobScene> test)
        {
            host.Invoke(c =>
            {
                var s = JobScene.Build(c);
                try { test(c, s); }
                finally { c.Model.Close(); }
            });
        }

        /// <summary>Runs code on the UI thread while `onModal` (if given) handles each modal form it shows; the form is then closed.</summary>
        public static T WhileModal<T>(this ControlHost host, Func<GalviTecControl, T> action, Action<Form> onModal = null)
        {
            var stop = new ManualResetEventSlim();
            Control ctl = host.Control;
            var closer = new Thread(() =>
            {
                while (!stop.Wait(200))
                {
                    try
                    {
                        ctl.BeginInvoke((MethodInvoker)(() =>
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { try { onModal?.Invoke(f); } finally { if (onModal == null || f.Visible) f.Close(); } }
                        }));
                    }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true };
            closer.Start();
            try { return host.Invoke(action); }
            finally { stop.Set(); closer.Join(); }
        }

        public static void WhileModal(this ControlHost host, Action<GalviTecControl> action, Action<Form> onModal = null) =>
            host.WhileModal<object>(c => { action(c); return null; }, onModal);
    }
}

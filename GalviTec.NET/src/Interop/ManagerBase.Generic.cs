using System;
using System.Collections.Generic;
using System.Linq;
using GalviTec.NET.Data;
using GalviTec.NET.Utility.Generic;

namespace GalviTec.NET.Interop
{
    public partial class ManagerBase
    {
        /// <summary>
        /// Starts a batch of generic-data shape edits. Batches nest: only the outermost Begin locks
        /// the command manager and the view rendering, and only the matching outermost End releases
        /// them and renders once.
        /// </summary>
        internal void GENERIC_BeginViewBatch()
        {
            if (VIZCore == null || !IsFileOpenedSafe())
                return;

            _GenericCommandLock++;
            if (_GenericCommandLock > 1)
                return;

            // A failed lock is swallowed; the counter is already raised, so End still balances it.
            try
            {
                VIZCore.CommandManager.Lock();
            }
            catch (Exception) { /*ignore*/ }
            try
            {
                VIZCore.ViewManager.LockRenderViews();
            }
            catch (Exception) { /*ignore*/ }
        }

        internal void GENERIC_EndViewBatch()
        {
            if (VIZCore == null || !IsFileOpenedSafe())
                return;
            if (_GenericCommandLock == 0)
                return;

            _GenericCommandLock--;
            if (_GenericCommandLock > 0)
                return;

            try
            {
                VIZCore.ViewManager.UnlockRenderViews();
                VIZCore.ViewManager.RenderViews();
            }
            catch (Exception) { /*ignore*/ }
            try
            {
                VIZCore.CommandManager.Unlock();
            }
            catch (Exception) { /*ignore*/ }
        }

        /// <summary>
        /// The generic file a created solid shape belongs to, or null for any other shape.
        /// </summary>
        internal static GenericFile GENERIC_OwnerOf(GenericViewState view, object shape)
        {
            if (view == null || shape == null)
                return null;

            GenericFile file;
            return view.SolidOwner.TryGetValue(shape, out file) ? file : null;
        }

        /// <summary>
        /// Creates the shapes of a render plan: one line-segments shape per layer in the layer's
        /// colour, thickness and dash, and mesh shapes for the solids (split so that no mesh exceeds
        /// the 16-bit vertex range). Shapes of hidden layers are created hidden. Every shape goes
        /// into the view state under its layer, solids also into the owner table.
        /// </summary>
        internal void GENERIC_CreateShapes(GenericRenderPlan plan, GenericViewState view, GenericDataViewOption option)
        {
            if (VIZCore == null || plan == null || view == null)
                return;
            if (!IsFileOpenedSafe())
                return;

            bool depthTest = !_GenericDepthTestInitialized || _GenericDepthTestEnabled;
            int shapeCount = 0;

            GENERIC_BeginViewBatch();
            try
            {
                foreach (KeyValuePair<GenericDataLayer, List<GenLine3>> entry in plan.Lines)
                {
                    if (entry.Value == null || entry.Value.Count == 0)
                        continue;

                    GenericLayerStyle style = GenericStyle.Get(entry.Key);
                    List<LineSegment3> segments = new List<LineSegment3>(entry.Value.Count);
                    foreach (GenLine3 line in entry.Value)
                    {
                        segments.Add(new LineSegment3(GENERIC_ToVector3(line.A), GENERIC_ToVector3(line.B)));
                    }

                    Shape shape = VIZCore.ShapeManager.CreateLineSegmentsShape(
                        segments,
                        style.Thickness,
                        style.Dashed ? StrokePattern.Dashed : StrokePattern.Solid,
                        Color4.FromColor(style.Color));
                    if (shape == null)
                        continue;

                    GENERIC_ApplyShapeOption(shape, entry.Key, !view.Hidden.Contains(entry.Key), depthTest, false);
                    view.BucketOf(entry.Key).Add(shape);
                    shapeCount++;
                }

                foreach (GenericSolidEntry solid in plan.Solids)
                {
                    if (solid == null || solid.Mesh == null || solid.Mesh.IsEmpty)
                        continue;

                    Color4 color = Color4.FromColor(solid.Color);
                    foreach (TriangleMesh<ColorMeshVertex> mesh in GENERIC_BuildMeshChunks(solid.Mesh, color))
                    {
                        Shape shape = VIZCore.ShapeManager.CreateMeshShape(mesh);
                        if (shape == null)
                            continue;

                        GENERIC_ApplyShapeOption(shape, solid.Layer, !view.Hidden.Contains(solid.Layer), depthTest, true);
                        view.BucketOf(solid.Layer).Add(shape);
                        if (solid.File != null)
                            view.SolidOwner[shape] = solid.File;
                        shapeCount++;
                    }
                }

                view.PerLayer = new Dictionary<GenericDataLayer, long>(plan.PerLayer);
                if (plan.Report != null)
                    plan.Report.ShapeCount = shapeCount;
            }
            finally
            {
                GENERIC_EndViewBatch();
            }
        }

        /// <summary>
        /// Deletes every shape the generic data created that is still alive, then forgets them.
        /// The hidden layers are kept.
        /// </summary>
        internal void GENERIC_DeleteShapes(GenericViewState view)
        {
            if (VIZCore == null || view == null)
                return;

            if (IsFileOpenedSafe())
            {
                List<Shape> shapes = view.AllShapes()
                    .OfType<Shape>()
                    .Where(GENERIC_IsShapeAlive)
                    .ToList();

                if (shapes.Count > 0)
                {
                    GENERIC_BeginViewBatch();
                    try
                    {
                        VIZCore.ShapeManager.DeleteShapes(shapes);
                    }
                    catch (Exception) { /*ignore*/ }
                    finally
                    {
                        GENERIC_EndViewBatch();
                    }
                }
            }

            view.Forget();
        }

        /// <summary>
        /// Shows or hides the shapes of one layer and records the state. Returns what was done, for
        /// the panel readout.
        /// </summary>
        internal string GENERIC_SetLayerVisible(GenericViewState view, GenericDataLayer layer, bool visible)
        {
            if (view == null)
                return layer + " → " + visible + " : no view";

            if (visible)
                view.Hidden.Remove(layer);
            else
                view.Hidden.Add(layer);

            int changed = 0;
            List<object> shapes;
            if (IsFileOpenedSafe() && view.Shapes.TryGetValue(layer, out shapes))
            {
                foreach (object obj in shapes)
                {
                    Shape shape = obj as Shape;
                    if (!GENERIC_IsShapeAlive(shape))
                        continue;

                    shape.IsVisible = visible;
                    changed++;
                }
            }

            return layer + " → " + visible + " : " + changed + " shape(s)";
        }

        /// <summary>
        /// Turns depth testing of every generic shape on or off; shapes created later follow the
        /// same setting. Returns what was done, for the panel readout.
        /// </summary>
        internal string GENERIC_SetDepthTest(GenericViewState view, bool enabled)
        {
            _GenericDepthTestEnabled = enabled;
            _GenericDepthTestInitialized = true;

            int changed = 0;
            if (view != null && IsFileOpenedSafe())
            {
                GENERIC_BeginViewBatch();
                try
                {
                    foreach (object obj in view.AllShapes())
                    {
                        Shape shape = obj as Shape;
                        if (!GENERIC_IsShapeAlive(shape))
                            continue;

                        shape.IsDepthTestEnabled = enabled;
                        changed++;
                    }
                }
                finally
                {
                    GENERIC_EndViewBatch();
                }
            }

            return "DepthTest → " + enabled + " : " + changed + " shape(s)";
        }

        private static bool GENERIC_IsShapeAlive(Shape shape)
        {
            return shape != null && shape.IsValid && !shape.IsDeleted;
        }

        /// <summary>
        /// Tags a shape with its layer category so that the shapes can be found again; only solids
        /// can be picked, because only they map back to a file.
        /// </summary>
        private static void GENERIC_ApplyShapeOption(Shape shape, GenericDataLayer layer, bool visible, bool depthTest, bool pickable)
        {
            shape.Category = GenericStyle.CategoryOf(layer);
            shape.IsSelectable = pickable;
            shape.IsHighlightable = pickable;
            shape.IsDepthTestEnabled = depthTest;
            if (!visible)
                shape.IsVisible = false;
        }

        private static Vector3 GENERIC_ToVector3(GenPoint3 p)
        {
            return new Vector3((float)p.X, (float)p.Y, (float)p.Z);
        }

        /// <summary>
        /// Copies a generic mesh into coloured core meshes. A new chunk starts before the vertex count
        /// of the current one would pass GENERIC_MaxVerticesPerMesh, so every index fits 16 bits.
        /// </summary>
        private static List<TriangleMesh<ColorMeshVertex>> GENERIC_BuildMeshChunks(GenMesh mesh, Color4 color)
        {
            var result = new List<TriangleMesh<ColorMeshVertex>>();
            var vertices = new List<ColorMeshVertex>();
            var indices = new List<ushort>();
            var remap = new Dictionary<int, ushort>();
            bool hasNormals = mesh.Normals.Count == mesh.Positions.Count;

            for (int t = 0; t + 2 < mesh.Indices.Count; t += 3)
            {
                // Three new vertices at most per triangle.
                if (vertices.Count + 3 > GENERIC_MaxVerticesPerMesh)
                {
                    result.Add(new MeshPrimitiveShape(vertices, indices).GenerateTriangleMesh());
                    vertices = new List<ColorMeshVertex>();
                    indices = new List<ushort>();
                    remap.Clear();
                }

                for (int k = 0; k < 3; k++)
                {
                    int source = mesh.Indices[t + k];
                    ushort target;
                    if (!remap.TryGetValue(source, out target))
                    {
                        Vector3 normal = hasNormals ? GENERIC_ToVector3(mesh.Normals[source]) : new Vector3(0f, 0f, 1f);
                        target = (ushort)vertices.Count;
                        vertices.Add(new ColorMeshVertex(GENERIC_ToVector3(mesh.Positions[source]), normal, color));
                        remap[source] = target;
                    }
                    indices.Add(target);
                }
            }

            if (indices.Count > 0)
                result.Add(new MeshPrimitiveShape(vertices, indices).GenerateTriangleMesh());

            return result;
        }
    }
}

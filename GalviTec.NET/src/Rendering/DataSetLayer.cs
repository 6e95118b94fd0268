/*
 * Keeps a list of host-supplied point, segment and polyline items and packs them into one
 * interleaved float vertex stream drawn by a single GLSL program. Add and Update calls check
 * limits and build each item's filtered geometry with FillItem outside the lock. They then check
 * the global vertex budget, publish the item and call Rebuild, which expands every item into a
 * back buffer and swaps it in with fresh offsets under _Lock. OnDraw copies the per-item draw
 * fields and uploads the current buffer under the same lock, then issues draw calls without
 * holding it.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Rendering layer for host-owned point and line sets. Unlike an annotation model, there is no
    /// per-item shape: the host supplies raw vertex arrays, which are validated, coloured and packed
    /// into one shared vertex stream.
    /// </summary>
    /// <remarks>
    /// <para>Points are written as six vertices (two triangles) sharing one position, each carrying
    /// its corner through a vertex attribute; the vertex shader pushes the corner out in eye space by
    /// the half size, never below the minimum pixel size. One vertex stream and shader serve all item
    /// modes: point quads use <c>GL_TRIANGLES</c>, segment lines use <c>GL_LINES</c>, and each
    /// polyline of a strip item is drawn as its own <c>GL_LINE_STRIP</c>.</para>
    /// <para>Strip draw calls are capped per frame; the first item drawn rotates so that items cut
    /// off in one frame come first in the next. See <see cref="OnDraw"/>.</para>
    /// </remarks>
    internal sealed class DataSetLayer : IExternalRenderingLayer
    {
        /// <summary>
        /// OpenGL enum value for line-strip primitives, used for each polyline of a Strips item.
        /// </summary>
        private const uint GL_LINE_STRIP = 3u;

        /// <summary>
        /// Per-item and global limits; Add and Update calls return 0 or false instead of throwing
        /// when an input breaks one. MaxTotalVertices counts draw vertices, so a point costs six:
        /// one item at MaxPointsPerItem (100000 × 6 = 600000) uses the whole budget.
        /// </summary>
        internal const int MaxItems = 64;
        internal const int MaxTotalVertices = 600000;
        internal const int MaxPointsPerItem = 100000;
        internal const int MaxLinePointsPerItem = 200000;
        private const int MaxPolylinesPerItem = 4096;
        /// <summary>
        /// Upper bound on GL_LINE_STRIP calls in one OnDraw across all strip items; point and
        /// segment items take one call each and are not counted.
        /// </summary>
        private const int MaxStripDrawCallsPerFrame = 8192;
        /// <summary>
        /// Eight floats per vertex: position xyz, colour rgb and a 2D corner, matching the 32-byte
        /// stride and attribute offsets given to the shader kit.
        /// </summary>
        private const int FloatsPerVertex = 8;
        private const int VerticesPerPoint = 6;
        /// <summary>
        /// Minimum point half size in pixels, before the render scale is applied.
        /// </summary>
        private const float MinPixelSize = 1f;

        /// <summary>
        /// Front buffer holding the packed stream that OnDraw uploads; replaced only in Rebuild's
        /// publish step or cleared by ReleaseBuffers.
        /// </summary>
        private float[] _Vertices;
        /// <summary>
        /// Previous front buffer, kept for reuse by the next Rebuild so alternating rebuilds of
        /// similar size do not allocate.
        /// </summary>
        private float[] _Spare;
        /// <summary>
        /// Floats actually written into _Vertices, which can be fewer than its length because of
        /// growth slack.
        /// </summary>
        private int _FloatCount;
        /// <summary>
        /// Incremented on every publish and release and passed with the buffer to EnsureVertices.
        /// </summary>
        private int _Version;
        /// <summary>
        /// Index of the item OnDraw starts with; advanced each frame by the passes counted done.
        /// </summary>
        private int _DrawStart;

        /// <summary>
        /// Point mode moves each vertex in eye space by its corner times a half size, raised to at
        /// least uMinPixels pixels at the vertex depth. For a perspective matrix the visible height
        /// at depth d is 2d / uProj[1][1], so one pixel is 2d / (uProj[1][1] × viewport height); an
        /// orthographic matrix has uProj[3][3] = 1 and uses depth 1. Example: uProj[1][1] = 2,
        /// height 1000 and depth 10 give 0.01 units per pixel.
        /// </summary>
        private const string VertexSource =
            "#version 330 core\n" +
            "layout(location = 0) in vec3 aPos;\n" +
            "layout(location = 1) in vec3 aCol;\n" +
            "layout(location = 2) in vec2 aCorner;\n" +
            "uniform mat4 uView;\n" +
            "uniform mat4 uProj;\n" +
            "uniform float uPointMode;\n" +
            "uniform float uHalfSizeMm;\n" +
            "uniform float uViewportH;\n" +
            "uniform float uMinPixels;\n" +
            "out vec3 vCol;\n" +
            "out vec2 vCorner;\n" +
            "void main()\n" +
            "{\n" +
            "    vec4 eye = uView * vec4(aPos, 1.0);\n" +
            "    if (uPointMode > 0.5)\n" +
            "    {\n" +
            "        float depth = (uProj[3][3] > 0.5) ? 1.0 : max(-eye.z, 1e-4);\n" +
            "        float worldPerPx = (2.0 * depth) / (uProj[1][1] * uViewportH);\n" +
            "        float halfSize = max(uHalfSizeMm, uMinPixels * worldPerPx);\n" +
            "        eye.xy += aCorner * halfSize;\n" +
            "    }\n" +
            "    gl_Position = uProj * eye;\n" +
            "    vCol = aCol;\n" +
            "    vCorner = aCorner;\n" +
            "}\n";

        /// <summary>
        /// In point mode, fragments outside the unit circle of the corner are discarded, turning
        /// each quad into a round dot. Opacity below 0.999 works without blending: a per-pixel hash
        /// in 0..1 discards the pixel when it exceeds uOpacity, so roughly that fraction of pixels
        /// survives and stays depth-tested like opaque ones.
        /// </summary>
        private const string FragmentSource =
            "#version 330 core\n" +
            "in vec3 vCol;\n" +
            "in vec2 vCorner;\n" +
            "uniform float uPointMode;\n" +
            "uniform float uOpacity;\n" +
            "out vec4 fragColor;\n" +
            "float hash(vec2 p) {\n" +
            "    uvec2 q = uvec2(ivec2(p) + 32768);\n" +
            "    uint n = q.x * 1103515245u ^ q.y * 2654435761u;\n" +
            "    n ^= n >> 15; n *= 2246822519u; n ^= n >> 13; n *= 3266489917u; n ^= n >> 16;\n" +
            "    return float(n & 0xFFFFFFu) / 16777215.0;\n" +
            "}\n" +
            "void main() {\n" +
            "    if (uPointMode > 0.5) {\n" +
            "        if (dot(vCorner, vCorner) > 1.0) discard;\n" +
            "    }\n" +
            "    if (uOpacity < 0.999) {\n" +
            "        if (hash(floor(gl_FragCoord.xy)) > uOpacity) discard;\n" +
            "    }\n" +
            "    fragColor = vec4(vCol, 1.0);\n" +
            "}\n";

        /// <summary>
        /// Attributes are location, component count and byte offset: position at 0, colour at 12
        /// and corner at 24, in a 32-byte stride. The order of the uniform names fixes the slot
        /// constants UView through UOpacity below.
        /// </summary>
        private static readonly GlShaderKit _Kit = new GlShaderKit(
            "DataSet",
            VertexSource,
            FragmentSource,
            new GlVertexAttrib[]
            {
                new GlVertexAttrib(0u, 3, 0),
                new GlVertexAttrib(1u, 3, 12),
                new GlVertexAttrib(2u, 2, 24)
            },
            32,
            new string[] { "uView", "uProj", "uPointMode", "uHalfSizeMm", "uViewportH", "uMinPixels", "uOpacity" });

        public string Key
        {
            get { return "data-set"; }
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// Returns the new item's id, or 0 when the point count, item count, finite-point filter,
        /// extent or global budget rejects it. When rgb is null every point takes the base colour
        /// r, g, b, which is also kept for later updates.
        /// </summary>
        public uint AddPoints(float[] xyz, float[] rgb, float r, float g, float b, float pointSizeMm,
                              float opacity, bool alwaysOnTop, string group, float maxExtent)
        {
            if (xyz.Length / 3 > MaxPointsPerItem)
                return 0u;

            // Checked before building geometry, so a full layer rejects without allocating.
            lock (_Lock)
            {
                if (_Items.Count >= MaxItems)
                    return 0u;
            }

            DataSetItem item = new DataSetItem();
            item.Mode = DataSetMode.Points;
            item.PointSizeMm = pointSizeMm;
            item.LineWidth = 1f;
            item.Opacity = opacity;
            item.AlwaysOnTop = alwaysOnTop;
            item.Group = group;
            item.BaseR = r;
            item.BaseG = g;
            item.BaseB = b;

            // FillItem runs outside the lock; the item is not in the list yet.
            if (!FillItem(item, xyz, null, rgb, r, g, b, maxExtent))
                return 0u;
            // Nothing is replaced, so the new count is simply added to the current sum.
            if (WouldExceedTotal(0, item.VertexCount))
                return 0u;

            lock (_Lock)
            {
                item.Id = _NextId++;
                _Items.Add(item);
            }
            // Rebuild gives the new item its offset and draw fields; until then OnDraw sees it
            // with zero draw vertices.
            Rebuild();
            return item.Id;
        }

        /// <summary>
        /// A null polylineSizes means xyz holds independent segments read as consecutive point
        /// pairs; otherwise each entry is the length of one polyline read in order from xyz.
        /// Returns 0 on rejection, like AddPoints.
        /// </summary>
        public uint AddLines(float[] xyz, int[] polylineSizes, float[] rgb, float r, float g, float b,
                             float lineWidth, float opacity, bool alwaysOnTop, string group, float maxExtent)
        {
            if (!CheckLineLimits(xyz, polylineSizes))
                return 0u;

            lock (_Lock)
            {
                if (_Items.Count >= MaxItems)
                    return 0u;
            }

            DataSetItem item = new DataSetItem();
            item.Mode = polylineSizes == null ? DataSetMode.Lines : DataSetMode.Strips;
            item.PointSizeMm = 0f;
            item.LineWidth = lineWidth;
            item.Opacity = opacity;
            item.AlwaysOnTop = alwaysOnTop;
            item.Group = group;
            item.BaseR = r;
            item.BaseG = g;
            item.BaseB = b;

            if (!FillItem(item, xyz, polylineSizes, rgb, r, g, b, maxExtent))
                return 0u;
            if (WouldExceedTotal(0, item.VertexCount))
                return 0u;

            lock (_Lock)
            {
                item.Id = _NextId++;
                _Items.Add(item);
            }
            Rebuild();
            return item.Id;
        }

        /// <summary>
        /// Replaces the geometry of an existing Points item while keeping its size, opacity, group
        /// and base colour. Geometry is built on a staged copy and committed only after every check
        /// passes, so a rejected update leaves the item as it was and returns false.
        /// </summary>
        public bool UpdatePoints(uint id, float[] xyz, float[] rgb, float maxExtent)
        {
            if (xyz.Length / 3 > MaxPointsPerItem)
                return false;

            DataSetItem existing = Find(id);
            if (existing == null)
                return false;
            if (existing.Mode != DataSetMode.Points)
                return false;

            DataSetItem staged = Stage(existing);
            if (!FillItem(staged, xyz, null, rgb, staged.BaseR, staged.BaseG, staged.BaseB, maxExtent))
                return false;
            // The item's current count is swapped out: replacing 1000 points (6000 vertices) with
            // 1200 (7200) adds only 1200 to the total.
            if (WouldExceedTotal(existing.VertexCount, staged.VertexCount))
                return false;

            Commit(existing, staged);
            Rebuild();
            return true;
        }

        /// <summary>
        /// Works like UpdatePoints for Lines and Strips items, and may switch an item between those
        /// two modes depending on whether polylineSizes is null; Points items are refused.
        /// </summary>
        public bool UpdateLines(uint id, float[] xyz, int[] polylineSizes, float[] rgb, float maxExtent)
        {
            if (!CheckLineLimits(xyz, polylineSizes))
                return false;

            DataSetItem existing = Find(id);
            if (existing == null)
                return false;
            if (existing.Mode == DataSetMode.Points)
                return false;

            DataSetItem staged = Stage(existing);
            // Mode must be set before FillItem, which chooses pair or polyline parsing from it.
            staged.Mode = polylineSizes == null ? DataSetMode.Lines : DataSetMode.Strips;
            if (!FillItem(staged, xyz, polylineSizes, rgb, staged.BaseR, staged.BaseG, staged.BaseB, maxExtent))
                return false;
            if (WouldExceedTotal(existing.VertexCount, staged.VertexCount))
                return false;

            Commit(existing, staged);
            Rebuild();
            return true;
        }

        /// <summary>
        /// Removes the first item with the id and repacks; returns false and skips the rebuild when
        /// no item matches.
        /// </summary>
        public bool RemoveItem(uint id)
        {
            bool removed = false;
            lock (_Lock)
            {
                for (int i = 0; i < _Items.Count; i++)
                {
                    if (_Items[i].Id == id)
                    {
                        _Items.RemoveAt(i);
                        removed = true;
                        break;
                    }
                }
            }
            if (removed)
                Rebuild();
            return removed;
        }

        public void ClearItems()
        {
            ClearItems(null);
        }

        /// <summary>
        /// A null group removes every item; otherwise only items whose group matches ordinally.
        /// Iterates backwards so RemoveAt does not shift entries not yet visited. Rebuilds even
        /// when nothing was removed.
        /// </summary>
        public void ClearItems(string group)
        {
            lock (_Lock)
            {
                for (int i = _Items.Count - 1; i >= 0; i--)
                {
                    if (group == null || string.Equals(_Items[i].Group, group, StringComparison.Ordinal))
                        _Items.RemoveAt(i);
                }
            }
            Rebuild();
        }

        /// <summary>
        /// Drops both vertex arrays but keeps the items; OnDraw returns early until a later Add,
        /// Update, Remove or Clear calls Rebuild and repacks everything.
        /// </summary>
        public void ReleaseBuffers()
        {
            lock (_Lock)
            {
                _Vertices = null;
                _Spare = null;
                _FloatCount = 0;
                _Version++;
            }
        }

        public int Count
        {
            get
            {
                lock (_Lock)
                    return _Items.Count;
            }
        }

        /// <summary>
        /// Draw vertices in the published stream, not points; a point contributes six.
        /// </summary>
        public int VertexCount
        {
            get
            {
                lock (_Lock)
                    return _FloatCount / FloatsPerVertex;
            }
        }

        /// <summary>
        /// Capacity of the front buffer in vertices, including the slack Rebuild allocates.
        /// </summary>
        public int VertexCapacity
        {
            get
            {
                lock (_Lock)
                    return _Vertices == null ? 0 : _Vertices.Length / FloatsPerVertex;
            }
        }

        /// <summary>
        /// Copies each item's bounding box in list order under the lock. Bounds enclose point
        /// centres only; the point size is copied alongside.
        /// </summary>
        public List<DataSetRegion> GetRegionSnapshot()
        {
            lock (_Lock)
            {
                List<DataSetRegion> regions = new List<DataSetRegion>(_Items.Count);
                for (int i = 0; i < _Items.Count; i++)
                {
                    DataSetItem item = _Items[i];
                    DataSetRegion region = default(DataSetRegion);
                    region.MinX = item.MinX;
                    region.MinY = item.MinY;
                    region.MinZ = item.MinZ;
                    region.MaxX = item.MaxX;
                    region.MaxY = item.MaxY;
                    region.MaxZ = item.MaxZ;
                    region.PointSizeMm = item.PointSizeMm;
                    regions.Add(region);
                }
                return regions;
            }
        }

        /// <summary>
        /// Sets depth-tested, unblended state on the host framebuffer, snapshots draw fields and
        /// uploads the stream under the lock, then draws each item from the rotating start index.
        /// Points take one triangle call, segments one line call, and strips one call per polyline
        /// until the per-frame cap; _Kit.Restore runs in finally, including after the early
        /// returns.
        /// </summary>
        public void OnDraw(ExternalRenderingContext context)
        {
            try
            {
                if (!GlEntry.EnsureLoaded())
                    return;

                // Line widths and the minimum point size follow the render scale; a
                // missing or non-positive scale counts as 1.
                float varScale = context.RenderScale > 0f ? context.RenderScale : 1f;

                GlEntry.BindFramebuffer(36160u /* GL_FRAMEBUFFER */, context.FramebufferID);
                GlEntry.Viewport(0, 0, context.Width, context.Height);
                GLNativeMethods.glEnable(2929u /* GL_DEPTH_TEST */);
                // LEQUAL lets always-on-top items, drawn with depth range 0..0, pass over depths
                // written earlier.
                GLNativeMethods.glDepthFunc(515u /* GL_LEQUAL */);
                GLNativeMethods.glDepthMask(1);
                // Blending stays off; partial opacity comes from fragment discards in the shader.
                GLNativeMethods.glDisable(3042u /* GL_BLEND */);

                Snap[] snap;
                int callsThisFrame;
                int passesDone;
                int skipped;
                lock (_Lock)
                {
                    // Nothing to draw, or the buffers were dropped by ReleaseBuffers.
                    if (_Items.Count == 0 || _Vertices == null || _FloatCount == 0)
                        return;

                    // Copying lets drawing proceed without the lock. The Draw* fields are those
                    // last published by Rebuild, so a committed item draws its previous packing
                    // until the rebuild, and a newly added one draws nothing.
                    snap = new Snap[_Items.Count];
                    for (int i = 0; i < _Items.Count; i++)
                    {
                        DataSetItem item = _Items[i];
                        snap[i].Mode = item.DrawMode;
                        snap[i].VertexOffset = item.VertexOffset;
                        snap[i].VertexCount = item.DrawVertexCount;
                        snap[i].Strips = item.DrawStrips;
                        snap[i].PointSizeMm = item.PointSizeMm;
                        snap[i].LineWidth = item.LineWidth;
                        snap[i].Opacity = item.Opacity;
                        snap[i].AlwaysOnTop = item.AlwaysOnTop;
                    }

                    if (!_Kit.Use())
                        return;
                    // Upload happens inside the lock so Rebuild cannot swap _Vertices, _FloatCount
                    // and _Version between these reads.
                    _Kit.EnsureVertices(_Vertices, _FloatCount, _Version);
                }

                _Kit.Matrix4(UView, context.ViewMatrix);
                _Kit.Matrix4(UProj, context.ProjectionMatrix);
                _Kit.Float(UViewportH, context.Height);
                _Kit.Float(UMinPixels, MinPixelSize * varScale);

                callsThisFrame = 0;
                passesDone = 0;
                int passCount = snap.Length;
                // passCount is at least 1 because an empty list returned above; the modulo keeps
                // the start valid after removals. Example: _DrawStart 5 with 3 items starts at
                // index 2.
                int start = _DrawStart % passCount;
                skipped = 0;

                for (int pass = 0; pass < passCount; pass++)
                {
                    Snap item = snap[(start + pass) % passCount];
                    // Also zero for an item added after the last Rebuild, whose draw fields are
                    // still defaults.
                    if (item.VertexCount == 0)
                    {
                        // Nothing to draw and never will; count it toward the cycle completing.
                        passesDone++;
                        continue;
                    }
                    // An item whose strips were cut short is not counted as done, so the next
                    // frame starts with it.
                    bool passCutShort = false;

                    // Depth range 0..0 writes every fragment at the nearest depth, so the item
                    // draws over all earlier geometry; reset to 0..1 after this item.
                    if (item.AlwaysOnTop)
                        GLNativeMethods.glDepthRange(0.0, 0.0);

                    bool isPoints = item.Mode == DataSetMode.Points;
                    _Kit.Float(UPointMode, isPoints ? 1f : 0f);
                    // The shader takes a half size; the item stores the full point size.
                    _Kit.Float(UHalfSizeMm, item.PointSizeMm * 0.5f);
                    _Kit.Float(UOpacity, item.Opacity);

                    if (isPoints)
                    {
                        // Six vertices per point, so VertexCount / 6 quads.
                        _Kit.DrawArrays(4u /* GL_TRIANGLES */, item.VertexOffset, item.VertexCount);
                    }
                    else if (item.Mode == DataSetMode.Lines)
                    {
                        // Width follows the render scale: width 2 at scale 1.5 requests 3.
                        GlEntry.LineWidth(item.LineWidth * varScale);
                        _Kit.DrawArrays(1u /* GL_LINES */, item.VertexOffset, item.VertexCount);
                    }
                    else if (item.Strips != null)
                    {
                        GlEntry.LineWidth(item.LineWidth * varScale);
                        for (int s = 0; s < item.Strips.Length; s++)
                        {
                            // Once the cap is reached, this item's remaining polylines count as
                            // skipped, and any later strip item is cut short at its first
                            // polyline, while point and segment items still draw.
                            if (callsThisFrame >= MaxStripDrawCallsPerFrame)
                            {
                                skipped += item.Strips.Length - s;
                                passCutShort = true;
                                break;
                            }
                            // Strip First is relative to the item, so the item's stream offset is
                            // added.
                            _Kit.DrawArrays(GL_LINE_STRIP,
                                            item.VertexOffset + item.Strips[s].First,
                                            item.Strips[s].Count);
                            callsThisFrame++;
                        }
                    }

                    if (item.AlwaysOnTop)
                        GLNativeMethods.glDepthRange(0.0, 1.0);

                    if (!passCutShort)
                        passesDone++;
                }

                // The next frame starts after the passes counted done: with 4 items, start 1 and 3
                // passes done, it starts at (1 + 3) % 4 = 0.
                _DrawStart = (start + passesDone) % passCount;
                // Resets the GL line width to 1 after the scaled widths used above.
                GlEntry.LineWidth(1f);
                // _LastSkippedStrips starts at -1, so the first drawn frame always records its
                // count.
                if (skipped != _LastSkippedStrips)
                {
                    _LastSkippedStrips = skipped;
                }
            }
            catch (Exception)
            {
                // Never let native-frame work cross the unmanaged boundary.
            }
            finally
            {
                _Kit.Restore();
            }
        }

        // Uniform slots — indices into the uniform names passed to the GlShaderKit constructor.
        private const int UView = 0;
        private const int UProj = 1;
        private const int UPointMode = 2;
        private const int UHalfSizeMm = 3;
        private const int UViewportH = 4;
        private const int UMinPixels = 5;
        private const int UOpacity = 6;

        /// <summary>
        /// Returns the live list entry, not a copy; the update methods change it only through
        /// Commit, which takes the lock.
        /// </summary>
        private DataSetItem Find(uint id)
        {
            lock (_Lock)
            {
                for (int i = 0; i < _Items.Count; i++)
                {
                    if (_Items[i].Id == id)
                        return _Items[i];
                }
            }
            return null;
        }

        /// <summary>Copies the settings of an item into a fresh item that receives new geometry.</summary>
        private static DataSetItem Stage(DataSetItem source)
        {
            // Geometry and bounds are left for FillItem; offset and draw fields are never carried
            // over to the live item.
            DataSetItem staged = new DataSetItem();
            staged.Id = source.Id;
            staged.Mode = source.Mode;
            staged.PointSizeMm = source.PointSizeMm;
            staged.LineWidth = source.LineWidth;
            staged.Opacity = source.Opacity;
            staged.AlwaysOnTop = source.AlwaysOnTop;
            staged.Group = source.Group;
            staged.BaseR = source.BaseR;
            staged.BaseG = source.BaseG;
            staged.BaseB = source.BaseB;
            return staged;
        }

        /// <summary>
        /// Copies mode, geometry, vertex count and bounds onto the live item under the lock,
        /// leaving VertexOffset and the Draw* fields untouched; the Rebuild that follows
        /// republishes those.
        /// </summary>
        private void Commit(DataSetItem target, DataSetItem staged)
        {
            lock (_Lock)
            {
                target.Mode = staged.Mode;
                target.Xyz = staged.Xyz;
                target.Rgb = staged.Rgb;
                target.Strips = staged.Strips;
                target.VertexCount = staged.VertexCount;
                target.MinX = staged.MinX;
                target.MinY = staged.MinY;
                target.MinZ = staged.MinZ;
                target.MaxX = staged.MaxX;
                target.MaxY = staged.MaxY;
                target.MaxZ = staged.MaxZ;
            }
        }

        /// <summary>
        /// Rejects more than 200000 points or 4096 polylines per line item before any allocation.
        /// </summary>
        private static bool CheckLineLimits(float[] xyz, int[] polylineSizes)
        {
            if (xyz.Length / 3 > MaxLinePointsPerItem)
                return false;
            if (polylineSizes != null && polylineSizes.Length > MaxPolylinesPerItem)
                return false;
            return true;
        }

        /// <summary>
        /// Sums the vertex counts of all listed items, subtracts the replaced item's and adds the
        /// new one's; true when the result passes 600000. Example: 500000 listed, replacing 12000
        /// with 120000 gives 608000, rejected.
        /// </summary>
        private bool WouldExceedTotal(int replacedVertices, int addedVertices)
        {
            int total = 0;
            lock (_Lock)
            {
                for (int i = 0; i < _Items.Count; i++)
                    total += _Items[i].VertexCount;
            }
            total = total - replacedVertices + addedVertices;
            return total > MaxTotalVertices;
        }

        /// <summary>
        /// Copies the finite points of <paramref name="xyz"/> into the item with their colours,
        /// drops line segments and polylines left with too few points, and rejects the item when
        /// nothing remains or its bounding-box diagonal exceeds <paramref name="maxExtent"/>.
        /// </summary>
        private static bool FillItem(DataSetItem item, float[] xyz, int[] polylineSizes, float[] rgb,
                                     float r, float g, float b, float maxExtent)
        {
            // Output arrays are sized for every input point and trimmed below when filtering drops
            // any; written counts floats, three per kept point.
            int pointCount = xyz.Length / 3;
            float[] outXyz = new float[pointCount * 3];
            float[] outRgb = new float[pointCount * 3];
            int written = 0;
            List<StripRange> strips = null;

            if (item.Mode == DataSetMode.Points)
            {
                for (int p = 0; p < pointCount; p++)
                {
                    // A point with any NaN or infinite coordinate is dropped on its own.
                    if (IsFinite(xyz, p * 3))
                        written = Put(outXyz, outRgb, written, xyz, rgb, p, r, g, b);
                }
            }
            else if (item.Mode == DataSetMode.Lines)
            {
                // Segments are consecutive pairs, kept only when both ends are finite; a trailing
                // odd point is ignored. Example: 5 points yield pairs (0,1) and (2,3).
                for (int p = 0; p + 1 < pointCount; p += 2)
                {
                    if (IsFinite(xyz, p * 3) && IsFinite(xyz, (p + 1) * 3))
                    {
                        written = Put(outXyz, outRgb, written, xyz, rgb, p, r, g, b);
                        written = Put(outXyz, outRgb, written, xyz, rgb, p + 1, r, g, b);
                    }
                }
            }
            else
            {
                // source walks xyz across all polylines in order, so each size consumes that many
                // input points whether or not they are finite.
                strips = new List<StripRange>(polylineSizes.Length);
                int source = 0;
                for (int s = 0; s < polylineSizes.Length; s++)
                {
                    // first and count are in points, relative to this item's output.
                    int first = written / 3;
                    for (int n = 0; n < polylineSizes[s]; n++, source++)
                    {
                        // A non-finite point is skipped, so its neighbours in the same polyline
                        // are joined directly.
                        if (IsFinite(xyz, source * 3))
                            written = Put(outXyz, outRgb, written, xyz, rgb, source, r, g, b);
                    }

                    int count = written / 3 - first;
                    // Fewer than two points cannot form a line; rolling written back lets the next
                    // polyline overwrite any lone point.
                    if (count < 2)
                    {
                        written = first * 3;
                    }
                    else
                    {
                        StripRange range = default(StripRange);
                        range.First = first;
                        range.Count = count;
                        strips.Add(range);
                    }
                }
            }

            int kept = written / 3;
            // Rejects items with nothing left, such as all-NaN input or a segment list with one
            // point.
            if (kept == 0)
                return false;
            if (kept < pointCount)
            {
                Array.Resize(ref outXyz, written);
                Array.Resize(ref outRgb, written);
            }

            // Bounds start at the float extremes so the first kept point sets both min and max.
            float minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue;
            float maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue;
            for (int p = 0; p < kept; p++)
            {
                float x = outXyz[p * 3];
                float y = outXyz[p * 3 + 1];
                float z = outXyz[p * 3 + 2];
                if (x < minX) minX = x;
                if (x > maxX) maxX = x;
                if (y < minY) minY = y;
                if (y > maxY) maxY = y;
                if (z < minZ) minZ = z;
                if (z > maxZ) maxZ = z;
            }

            // The diagonal is computed in double; points (0,0,0) and (3,4,0) give 5, so any
            // maxExtent below 5 rejects the item.
            double dx = maxX - minX;
            double dy = maxY - minY;
            double dz = maxZ - minZ;
            if (Math.Sqrt(dx * dx + dy * dy + dz * dz) > maxExtent)
                return false;

            item.Xyz = outXyz;
            item.Rgb = outRgb;
            item.Strips = strips == null ? null : strips.ToArray();
            // Points cost six draw vertices each; line and strip points cost one.
            item.VertexCount = item.Mode == DataSetMode.Points ? kept * VerticesPerPoint : kept;
            item.MinX = minX;
            item.MinY = minY;
            item.MinZ = minZ;
            item.MaxX = maxX;
            item.MaxY = maxY;
            item.MaxZ = maxZ;
            return true;
        }

        /// <summary>
        /// Repacks every item: the list is copied under the lock, a buffer is sized and filled
        /// outside it, then offsets, draw fields and the buffer are published together under the
        /// lock. Each call rewrites all items, so its cost follows the total vertex count, not the
        /// size of the change.
        /// </summary>
        private void Rebuild()
        {
            DataSetItem[] items;
            int floats, v;
            float[] buffer;
            int[] offsets;
            int index;

            lock (_Lock)
                items = _Items.ToArray();

            floats = 0;
            for (int i = 0; i < items.Length; i++)
                floats += items[i].VertexCount * FloatsPerVertex;

            // Reuse the back buffer when it is large enough; otherwise grow by a quarter plus slack.
            buffer = _Spare;
            // Example: 600000 vertices need 4800000 floats, so a new buffer holds 4800000 +
            // 1200000 + 1024 = 6001024.
            if (buffer == null || buffer.Length < floats)
                buffer = new float[floats + floats / 4 + 1024];

            offsets = new int[items.Length];
            v = 0;
            index = 0;
            for (int i = 0; i < items.Length; i++)
            {
                // Offsets are in vertices and follow the order of the list copy.
                offsets[i] = index;
                v = Expand(items[i], buffer, v);
                index += items[i].VertexCount;
            }

            // Publish the new offsets and buffer together under the lock; the displaced array
            // becomes the back buffer for the next rebuild.
            lock (_Lock)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].VertexOffset = offsets[i];
                    items[i].DrawMode = items[i].Mode;
                    items[i].DrawVertexCount = items[i].VertexCount;
                    items[i].DrawStrips = items[i].Strips;
                }
                _Spare = _Vertices;
                _Vertices = buffer;
                _FloatCount = v;
                _Version++;
            }
        }

        /// <summary>
        /// Writes one interleaved vertex series (position + colour + expander corner) per draw
        /// vertex. Points expand to six shared-corner vertices; strip/segment items upload points
        /// once with a zero corner.
        /// </summary>
        private static int Expand(DataSetItem item, float[] buffer, int v)
        {
            // pointCount comes from the filtered Xyz, so it equals VertexCount / 6 for points and
            // VertexCount for lines; v is a float index into buffer, returned advanced.
            int pointCount = item.Xyz.Length / 3;
            bool isPoints = item.Mode == DataSetMode.Points;
            for (int p = 0; p < pointCount; p++)
            {
                int s = p * 3;
                float x = item.Xyz[s], y = item.Xyz[s + 1], z = item.Xyz[s + 2];
                float cr = item.Rgb[s], cg = item.Rgb[s + 1], cb = item.Rgb[s + 2];
                if (!isPoints)
                {
                    // Line vertices take one vertex per point with a zero corner.
                    v = PutVertex(buffer, v, x, y, z, cr, cg, cb, 0f, 0f);
                    continue;
                }
                // Two triangles spanning the corner square: (-1,-1) (1,-1) (1,1) then
                // (-1,-1) (1,1) (-1,1). The corner is the screen-space offset in half-size units.
                v = PutVertex(buffer, v, x, y, z, cr, cg, cb, -1f, -1f);
                v = PutVertex(buffer, v, x, y, z, cr, cg, cb, 1f, -1f);
                v = PutVertex(buffer, v, x, y, z, cr, cg, cb, 1f, 1f);
                v = PutVertex(buffer, v, x, y, z, cr, cg, cb, -1f, -1f);
                v = PutVertex(buffer, v, x, y, z, cr, cg, cb, 1f, 1f);
                v = PutVertex(buffer, v, x, y, z, cr, cg, cb, -1f, 1f);
            }
            return v;
        }

        /// <summary>
        /// Writes one vertex in attribute order and returns the float index after it, v + 8.
        /// </summary>
        private static int PutVertex(float[] buffer, int v, float x, float y, float z,
                                     float r, float g, float b, float cornerX, float cornerY)
        {
            buffer[v++] = x;
            buffer[v++] = y;
            buffer[v++] = z;
            buffer[v++] = r;
            buffer[v++] = g;
            buffer[v++] = b;
            buffer[v++] = cornerX;
            buffer[v++] = cornerY;
            return v;
        }

        /// <summary>
        /// p is the float offset of the point's x, not a point index; callers pass index × 3.
        /// </summary>
        private static bool IsFinite(float[] xyz, int p)
        {
            for (int i = 0; i < 3; i++)
            {
                float t = xyz[p + i];
                if (float.IsNaN(t) || float.IsInfinity(t))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// written and the return value are float offsets into the outputs. When given, rgb is
        /// indexed like xyz, one colour per input point, clamped to 0..1; otherwise the base colour
        /// fills in.
        /// </summary>
        private static int Put(float[] outXyz, float[] outRgb, int written, float[] xyz, float[] rgb,
                               int index, float r, float g, float b)
        {
            int s = index * 3;
            outXyz[written] = xyz[s];
            outXyz[written + 1] = xyz[s + 1];
            outXyz[written + 2] = xyz[s + 2];
            if (rgb == null)
            {
                outRgb[written] = r;
                outRgb[written + 1] = g;
                outRgb[written + 2] = b;
            }
            else
            {
                outRgb[written] = Clamp01(rgb[s]);
                outRgb[written + 1] = Clamp01(rgb[s + 1]);
                outRgb[written + 2] = Clamp01(rgb[s + 2]);
            }
            return written + 3;
        }

        /// <summary>Negative and NaN channels clamp to zero, excess to one.</summary>
        private static float Clamp01(float v)
        {
            if (float.IsNaN(v)) return 0f;
            if (v < 0f) return 0f;
            if (v > 1f) return 1f;
            return v;
        }

        /// <summary>
        /// Guards the item list, the published buffers and counts, and the item fields that Commit
        /// and Rebuild write.
        /// </summary>
        private readonly object _Lock = new object();
        private readonly List<DataSetItem> _Items = new List<DataSetItem>();
        /// <summary>
        /// Ids start at 1, so the 0 returned on rejection matches no item created before the
        /// counter wraps.
        /// </summary>
        private uint _NextId = 1u;

        /// <summary>Number of strips skipped in the last drawn frame.</summary>
        private int _LastSkippedStrips = -1;

        /// <summary>
        /// Points draw as quads, Lines as independent segments, Strips as one line strip per
        /// polyline.
        /// </summary>
        private enum DataSetMode
        {
            Points,
            Lines,
            Strips
        }

        /// <summary>
        /// Mode, Xyz, Rgb, Strips and VertexCount hold the latest committed geometry; VertexOffset
        /// and the draw fields hold the packing last published.
        /// </summary>
        private sealed class DataSetItem
        {
            public uint Id;
            public DataSetMode Mode;
            public float[] Xyz;
            public float[] Rgb;
            public StripRange[] Strips;
            // Mode, count and strips as last packed by Rebuild; the draw thread reads only these.
            public DataSetMode DrawMode;
            public int DrawVertexCount;
            public StripRange[] DrawStrips;
            /// <summary>
            /// Start of the item in the packed stream, in vertices.
            /// </summary>
            public int VertexOffset;
            public int VertexCount;
            public float PointSizeMm;
            public float LineWidth;
            public float Opacity;
            public bool AlwaysOnTop;
            public string Group;
            /// <summary>
            /// Colour used when no rgb array is passed, kept so updates reuse it.
            /// </summary>
            public float BaseR, BaseG, BaseB;
            public float MinX, MinY, MinZ, MaxX, MaxY, MaxZ;
        }

        /// <summary>
        /// Public copy of an item's bounds and point size returned by GetRegionSnapshot.
        /// </summary>
        public struct DataSetRegion
        {
            public float MinX;
            public float MinY;
            public float MinZ;
            public float MaxX;
            public float MaxY;
            public float MaxZ;
            public float PointSizeMm;
        }

        /// <summary>Draw-time snapshot of the fields the frame needs.</summary>
        private struct Snap
        {
            public DataSetMode Mode;
            public int VertexOffset;
            public int VertexCount;
            public StripRange[] Strips;
            public float PointSizeMm;
            public float LineWidth;
            public float Opacity;
            public bool AlwaysOnTop;
        }

        /// <summary>
        /// One polyline inside an item: first point and point count, both relative to the item's
        /// start.
        /// </summary>
        private struct StripRange
        {
            public int First;
            public int Count;
        }
    }
}

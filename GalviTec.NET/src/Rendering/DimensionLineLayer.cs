/*
 * Keeps a locked list of measurement lines that callers add, remove or clear by id or group. It
 * draws each line as a segment with a two-wing arrowhead at each end. Edits and the region query
 * take the same lock. Drawing copies the list into value snapshots under that lock and then makes
 * its GL calls outside it. The arrow wings lie in the plane of the line and the camera's back
 * axis, so they face the viewer. Lines marked always-on-top get a collapsed depth range, and any
 * exception while drawing is swallowed rather than thrown into the render callback.
 */
using System;
using System.Collections.Generic;



namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Measurement line layer.
    /// Draws each line with arrow wings at both ends.
    /// </summary>
    internal sealed class DimensionLineLayer : IExternalRenderingLayer
    {
        public string Key { get { return "dimension-line"; } }
        public bool Enabled { get; set; }

        /// <summary>
        /// AddLine refuses new lines once this many are stored.
        /// </summary>
        internal const int MaxDimensions = 256;
        /// <summary>
        /// A wing's direction is the line direction times WingCos plus the wing-plane normal times
        /// WingSin; the squares of the pair sum to about 1, so each wing stays unit length at about
        /// 25 degrees off the line.
        /// </summary>
        private const float WingCos = 0.9063f;
        private const float WingSin = 0.4226f;

        private sealed class DimensionItem
        {
            public uint Id;
            public float X1, Y1, Z1, X2, Y2, Z2;
            public float ColR, ColG, ColB, LineWidth;
            public bool AlwaysOnTop;
            public string Group;
        }

        /// <summary>
        /// Value copy of an item without Id or Group, taken under the lock so drawing reads stable
        /// data.
        /// </summary>
        private struct Snap
        {
            public float X1, Y1, Z1, X2, Y2, Z2;
            public float ColR, ColG, ColB, LineWidth;
            public bool AlwaysOnTop;
        }

        private readonly object _Lock = new object();
        private readonly List<DimensionItem> _Dimensions = new List<DimensionItem>();
        /// <summary>
        /// Ids start at 1, so 0 is free to signal a refused add.
        /// </summary>
        private uint _NextId = 1;

        /// <summary>Add one line. Returns assigned id, or 0 when capacity is reached.</summary>
        public uint AddLine(float x1, float y1, float z1, float x2, float y2, float z2,
            float r, float g, float b, float lineWidth, bool alwaysOnTop, string group)
        {
            lock (_Lock)
            {
                // With 256 lines stored, the call adds nothing and returns 0.
                if (_Dimensions.Count >= MaxDimensions) return 0;
                DimensionItem it = new DimensionItem();
                it.Id = _NextId++;
                it.X1 = x1; it.Y1 = y1; it.Z1 = z1;
                it.X2 = x2; it.Y2 = y2; it.Z2 = z2;
                it.ColR = r; it.ColG = g; it.ColB = b;
                it.LineWidth = lineWidth;
                it.AlwaysOnTop = alwaysOnTop;
                it.Group = group;
                _Dimensions.Add(it);
                return it.Id;
            }
        }

        /// <summary>Remove the line with the given id. Returns true when found.</summary>
        public bool RemoveLine(uint id)
        {
            lock (_Lock)
            {
                for (int i = 0; i < _Dimensions.Count; i++)
                {
                    // Each add gets its own id, so removal stops at the first match.
                    if (_Dimensions[i].Id == id) { _Dimensions.RemoveAt(i); return true; }
                }
            }
            return false;
        }

        /// <summary>Remove lines. If group is null, remove all; otherwise remove matching group only.</summary>
        /// <returns>Number of removed items.</returns>
        public int ClearLines(string group)
        {
            int removed = 0;
            lock (_Lock)
            {
                // Walking backwards keeps RemoveAt from shifting unvisited items under the index.
                for (int i = _Dimensions.Count - 1; i >= 0; i--)
                {
                    // A null group removes everything; otherwise the match is ordinal and
                    // case-sensitive, and items stored with a null group are kept.
                    if (group == null || string.Equals(_Dimensions[i].Group, group, StringComparison.Ordinal))
                    {
                        _Dimensions.RemoveAt(i);
                        removed++;
                    }
                }
            }
            return removed;
        }

        public int LineCount { get { lock (_Lock) return _Dimensions.Count; } }

        /// <summary>Union of measurement line endpoints. any=false when empty.</summary>
        public void GetRegionSnapshot(out float minX, out float minY, out float minZ,
            out float maxX, out float maxY, out float maxZ, out bool any)
        {
            // With no lines, every bound stays 0 and any stays false, so callers must check any
            // before using the box.
            minX = 0f; minY = 0f; minZ = 0f; maxX = 0f; maxY = 0f; maxZ = 0f;
            any = false;
            lock (_Lock)
            {
                for (int i = 0; i < _Dimensions.Count; i++)
                {
                    DimensionItem d = _Dimensions[i];
                    // The first line seeds the box; each later line widens it per axis using the
                    // smaller and larger of its two endpoints.
                    if (!any)
                    {
                        minX = Math.Min(d.X1, d.X2); maxX = Math.Max(d.X1, d.X2);
                        minY = Math.Min(d.Y1, d.Y2); maxY = Math.Max(d.Y1, d.Y2);
                        minZ = Math.Min(d.Z1, d.Z2); maxZ = Math.Max(d.Z1, d.Z2);
                        any = true;
                    }
                    else
                    {
                        if (Math.Min(d.X1, d.X2) < minX) minX = Math.Min(d.X1, d.X2);
                        if (Math.Min(d.Y1, d.Y2) < minY) minY = Math.Min(d.Y1, d.Y2);
                        if (Math.Min(d.Z1, d.Z2) < minZ) minZ = Math.Min(d.Z1, d.Z2);
                        if (Math.Max(d.X1, d.X2) > maxX) maxX = Math.Max(d.X1, d.X2);
                        if (Math.Max(d.Y1, d.Y2) > maxY) maxY = Math.Max(d.Y1, d.Y2);
                        if (Math.Max(d.Z1, d.Z2) > maxZ) maxZ = Math.Max(d.Z1, d.Z2);
                    }
                }
            }
        }

        public void OnDraw(ExternalRenderingContext context)
        {
            // Any failure drops the rest of this frame's lines without a trace.
            try { DrawSnapshot(context); }
            catch (Exception) { }
        }

        private void DrawSnapshot(ExternalRenderingContext context)
        {
            Snap[] items;
            lock (_Lock)
            {
                // Copying under the lock lets other threads add or remove lines while the GL calls
                // run.
                items = new Snap[_Dimensions.Count];
                for (int i = 0; i < _Dimensions.Count; i++)
                {
                    DimensionItem d = _Dimensions[i];
                    items[i].X1 = d.X1; items[i].Y1 = d.Y1; items[i].Z1 = d.Z1;
                    items[i].X2 = d.X2; items[i].Y2 = d.Y2; items[i].Z2 = d.Z2;
                    items[i].ColR = d.ColR; items[i].ColG = d.ColG; items[i].ColB = d.ColB;
                    items[i].LineWidth = d.LineWidth;
                    items[i].AlwaysOnTop = d.AlwaysOnTop;
                }
            }
            if (items.Length == 0) return;

            // A non-positive render scale falls back to 1 so line widths never collapse to zero.
            float scale = context.RenderScale > 0f ? context.RenderScale : 1f;

            // LEQUAL lets lines lying exactly on a surface pass the depth test, and with blending
            // off the lines draw opaque.
            GLNativeMethods.glEnable(GLNativeMethods.GL_DEPTH_TEST);
            GLNativeMethods.glDepthFunc(515u); // GL_LEQUAL
            GLNativeMethods.glDepthMask(1);
            GLNativeMethods.glDisable(GLNativeMethods.GL_BLEND);

            // Camera back axis in world space (third row of the view matrix).
            float view00 = context.ViewMatrix[2];
            float view01 = context.ViewMatrix[6];
            float view02 = context.ViewMatrix[10];

            for (int i = 0; i < items.Length; i++)
            {
                Snap it = items[i];
                float dx = it.X2 - it.X1, dy = it.Y2 - it.Y1, dz = it.Z2 - it.Z1;
                float len = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
                // Lines shorter than 0.001 have no usable direction and are skipped.
                if (len < 0.001f) continue;

                dx /= len; dy /= len; dz /= len;
                // Wing plane normal = cross(camera back, measurement). If they are collinear, the line is seen end-on
                // and the wings are omitted.
                float nx = view01 * dz - view02 * dy,
                      ny = view02 * dx - view00 * dz,
                      nz = view00 * dy - view01 * dx;
                float nl = (float)Math.Sqrt(nx * nx + ny * ny + nz * nz);
                // When the line runs along the camera's back axis, the cross product is near zero
                // and only the bare segment is drawn.
                bool hasScreenPlane = nl >= 0.001f;
                if (hasScreenPlane) { nx /= nl; ny /= nl; nz /= nl; }

                // The arrow is 12% of the line length, capped at 400: a 1000-long line gets 120,
                // and a 5000-long line gets 400 instead of 600.
                float arrow = Math.Min(len * 0.12f, 400f);

                // Always-on-top lines are drawn with a collapsed depth range.
                if (it.AlwaysOnTop)
                    GLNativeMethods.glDepthRange(0.0, 0.0);

                // Width is set before glBegin because GL does not accept line width changes inside
                // a begin/end block.
                GLNativeMethods.glLineWidth(it.LineWidth * scale);
                GLNativeMethods.glColor4f(it.ColR, it.ColG, it.ColB, 1f);
                GLNativeMethods.glBegin(GLNativeMethods.GL_LINES);
                GLNativeMethods.glVertex3f(it.X1, it.Y1, it.Z1);
                GLNativeMethods.glVertex3f(it.X2, it.Y2, it.Z2);

                if (hasScreenPlane)
                {
                    // Each Wing call adds one segment to the open GL_LINES batch. Start wings lean
                    // along the line and end wings against it, so each arrow tip sits on its
                    // endpoint with the wings spreading back toward the middle.
                    Wing(it.X1, it.Y1, it.Z1,  dx * WingCos + nx * WingSin,  dy * WingCos + ny * WingSin,  dz * WingCos + nz * WingSin, arrow);
                    Wing(it.X1, it.Y1, it.Z1,  dx * WingCos - nx * WingSin,  dy * WingCos - ny * WingSin,  dz * WingCos - nz * WingSin, arrow);
                    Wing(it.X2, it.Y2, it.Z2, -dx * WingCos + nx * WingSin, -dy * WingCos + ny * WingSin, -dz * WingCos + nz * WingSin, arrow);
                    Wing(it.X2, it.Y2, it.Z2, -dx * WingCos - nx * WingSin, -dy * WingCos - ny * WingSin, -dz * WingCos - nz * WingSin, arrow);
                }
                GLNativeMethods.glEnd();

                // Restores the full depth range so the next item depth-tests normally.
                if (it.AlwaysOnTop)
                    GLNativeMethods.glDepthRange(0.0, 1.0);
            }

            GLNativeMethods.glLineWidth(1f);
        }

        /// <summary>
        /// Emits exactly two vertices, the point and the point plus direction times arrow, so
        /// GL_LINES pairing stays aligned.
        /// </summary>
        private static void Wing(float x, float y, float z, float wx, float wy, float wz, float arrow)
        {
            GLNativeMethods.glVertex3f(x, y, z);
            GLNativeMethods.glVertex3f(x + wx * arrow, y + wy * arrow, z + wz * arrow);
        }

    }
}

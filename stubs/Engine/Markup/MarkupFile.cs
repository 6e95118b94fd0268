// Stand-in for the native 3D engine: the markup part of the engine's markup exchange file
// (viz.ModelFile.ExportMarkup/ImportMarkup). Notes, measures, sections, snapshots (with their
// sketches and images), decals and grids are written as JSON arrays and read back through the
// managers, which report them as imported.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace viz
{
    public static unsafe partial class ModelFile
    {
        static partial void WriteMarkup(Core* core, MarkupKinds kind, ref string array)
        {
            var w = new MarkupJsonWriter();
            switch (kind)
            {
                case MarkupKinds.Notes: WriteNotes(core->m_noteManager, w); break;
                case MarkupKinds.Measures: WriteMeasures(core->m_measureManager, w); break;
                case MarkupKinds.Sections: WriteSections(core->m_sectionManager, w); break;
                case MarkupKinds.Snapshots: WriteSnapshots(core->m_snapshotManager, core->m_sketchManager, w); break;
                case MarkupKinds.Decals: WriteDecals(core->m_decalManager, w); break;
                case MarkupKinds.GridSystem: WriteGrids(core->m_gridManager, w); break;
                default: return;
            }
            array = w.ToString();
        }

        static partial void ReadMarkup(Core* core, MarkupKinds kind, string json, ref bool ok)
        {
            XElement root;
            try
            {
                using (var reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max))
                {
                    root = XElement.Load(reader);
                }
            }
            catch (XmlException)
            {
                ok = false;
                return;
            }
            string name;
            switch (kind)
            {
                case MarkupKinds.Notes: name = "notes"; break;
                case MarkupKinds.Measures: name = "measures"; break;
                case MarkupKinds.Sections: name = "sections"; break;
                case MarkupKinds.Snapshots: name = "snapshots"; break;
                case MarkupKinds.Decals: name = "decals"; break;
                case MarkupKinds.GridSystem: name = "gridSystem"; break;
                default: return;
            }
            var items = root.Element(name);
            if (items == null) return;
            try
            {
                foreach (var item in items.Elements("item"))
                {
                    switch (kind)
                    {
                        case MarkupKinds.Notes: ReadNote(core->m_noteManager, item); break;
                        case MarkupKinds.Measures: ReadMeasure(core->m_measureManager, item); break;
                        case MarkupKinds.Sections: ReadSection(core->m_sectionManager, item); break;
                        case MarkupKinds.Snapshots: ReadSnapshot(core->m_snapshotManager, core->m_sketchManager, item); break;
                        case MarkupKinds.Decals: ReadDecal(core->m_decalManager, item); break;
                        case MarkupKinds.GridSystem: ReadGrid(core->m_gridManager, item); break;
                    }
                }
            }
            catch (FormatException)
            {
                ok = false;
            }
        }

        // ---- notes ----

        private static void WriteNotes(NoteManager* m, MarkupJsonWriter w)
        {
            w.BeginArray();
            foreach (Note* n in m->m_notes)
            {
                w.BeginObject();
                w.Name("type").Value((int)n->m_type);
                w.Name("text").Value(n->GetText());
                w.Name("textPosition").Value(n->m_leaderStartPos);
                w.Name("leaderPoints").BeginArray();
                for (var p = n->m_leaderLinePoints.m_first; p != n->m_leaderLinePoints.m_finish; p++) w.Value(*p);
                w.EndArray();
                w.Name("visible").Value(n->m_isVisible);
                w.Name("selectable").Value(n->m_isSelectable);
                w.Name("highlightable").Value(n->m_isHighlightable);
                w.Name("movable").Value(n->m_isMovable);
                w.Name("camera").Value(n->m_cameraState);
                w.EndObject();
            }
            w.EndArray();
        }

        private static void ReadNote(NoteManager* m, XElement e)
        {
            var points = e.Element("leaderPoints")?.Elements("item").Select(ReadVector).ToList() ?? new List<Vector3>();
            var first = points.Count > 0 ? points[0] : default;
            var n = m->CreateNote((GalviTec.Markup.NoteType)ReadInt(e, "type"), ReadVector(e.Element("textPosition")), ReadString(e, "text"),
                points.Count > 0 ? &first : null, true);
            for (int i = 1; i < points.Count; i++) n->m_leaderLinePoints.Add(points[i]);
            n->m_isVisible = ReadBool(e, "visible", true);
            n->m_isSelectable = ReadBool(e, "selectable", true);
            n->m_isHighlightable = ReadBool(e, "highlightable", true);
            n->m_isMovable = ReadBool(e, "movable", true);
            n->m_cameraState = ReadCamera(e.Element("camera"));
        }

        // ---- measures ----

        private static void WriteMeasures(MeasureManager* m, MarkupJsonWriter w)
        {
            w.BeginArray();
            foreach (Measure* x in m->m_measures)
            {
                w.BeginObject();
                w.Name("type").Value(x->m_type);
                w.Name("textPosition").Value(x->m_textPosition);
                w.Name("visible").Value(x->m_isVisible);
                w.Name("selectable").Value(x->m_isSelectable);
                w.Name("highlightable").Value(x->m_isHighlightable);
                w.Name("movable").Value(x->m_isMovable);
                w.Name("camera").Value(x->m_startCameraState);
                w.Name("points").BeginArray().Value(x->m_point0).Value(x->m_point1).Value(x->m_point2).EndArray();
                w.Name("value").Value(x->m_value);
                w.EndObject();
            }
            w.EndArray();
        }

        private static void ReadMeasure(MeasureManager* m, XElement e)
        {
            var x = m->CreateMeasure(ReadInt(e, "type"), ReadVector(e.Element("textPosition")), true);
            x->m_isVisible = ReadBool(e, "visible", true);
            x->m_isSelectable = ReadBool(e, "selectable", true);
            x->m_isHighlightable = ReadBool(e, "highlightable", true);
            x->m_isMovable = ReadBool(e, "movable", true);
            x->m_startCameraState = ReadCamera(e.Element("camera"));
            var points = e.Element("points")?.Elements("item").Select(ReadVector).ToList() ?? new List<Vector3>();
            if (points.Count > 0) x->m_point0 = points[0];
            if (points.Count > 1) x->m_point1 = points[1];
            if (points.Count > 2) x->m_point2 = points[2];
            x->m_value = ReadFloat(e, "value");
        }

        // ---- sections ----

        private static void WriteSections(SectionManager* m, MarkupJsonWriter w)
        {
            w.BeginArray();
            foreach (Section* s in m->m_sections)
            {
                w.BeginObject();
                w.Name("type").Value((int)s->m_type);
                w.Name("direction").Value((int)s->m_direction);
                w.Name("enabled").Value(s->m_isEnabled != 0);
                w.Name("visible").Value(s->m_isVisible != 0);
                w.Name("faces").BeginArray();
                for (int i = 0; i < s->m_faceCount; i++)
                {
                    w.BeginObject();
                    w.Name("origin").Value(s->m_faces[i].m_origin);
                    w.Name("normal").Value(s->m_faces[i].m_normalDirection);
                    w.EndObject();
                }
                w.EndArray();
                w.EndObject();
            }
            w.EndArray();
        }

        private static void ReadSection(SectionManager* m, XElement e)
        {
            var faces = e.Element("faces")?.Elements("item").ToList() ?? new List<XElement>();
            var direction = (SectionDirection)ReadInt(e, "direction");
            Section* s;
            if ((SectionType)ReadInt(e, "type") == SectionType.Box)
            {
                var b = new abr { minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue };
                foreach (var f in faces)
                {
                    var o = ReadVector(f.Element("origin"));
                    b.minX = Math.Min(b.minX, o.X); b.minY = Math.Min(b.minY, o.Y); b.minZ = Math.Min(b.minZ, o.Z);
                    b.maxX = Math.Max(b.maxX, o.X); b.maxY = Math.Max(b.maxY, o.Y); b.maxZ = Math.Max(b.maxZ, o.Z);
                }
                s = m->CreateBoxSection(b, direction != SectionDirection.OutBox, true);
            }
            else
            {
                s = m->CreatePlaneSection(faces.Count > 0 ? ReadVector(faces[0].Element("origin")) : default, direction, true);
            }
            for (int i = 0; i < Math.Min(faces.Count, s->m_faceCount); i++)
            {
                s->m_faces[i].m_origin = ReadVector(faces[i].Element("origin"));
                s->m_faces[i].m_normalDirection = ReadVector(faces[i].Element("normal"));
            }
            s->m_isEnabled = (byte)(ReadBool(e, "enabled", true) ? 1 : 0);
            s->m_isVisible = (byte)(ReadBool(e, "visible", true) ? 1 : 0);
        }

        // ---- snapshots and their sketches ----

        private static void WriteSnapshots(SnapshotManager* m, SketchManager* sketches, MarkupJsonWriter w)
        {
            w.BeginArray();
            foreach (Snapshot* s in m->m_snapshots)
            {
                w.BeginObject();
                w.Name("text").Value(s->GetText());
                w.Name("camera").Value(s->m_cameraState);
                var image = s->m_image.m_ptr;
                if (image != null && !image->IsEmpty)
                {
                    var pixels = new byte[image->m_width * image->m_height * 4];
                    Marshal.Copy((IntPtr)image->m_pixels, pixels, 0, pixels.Length);
                    w.Name("imageWidth").Value(image->m_width);
                    w.Name("imageHeight").Value(image->m_height);
                    w.Name("imageBgra").Value(Convert.ToBase64String(pixels));
                }
                w.Name("sketches").BeginArray();
                if (sketches != null)
                {
                    foreach (Sketch* k in sketches->m_sketches)
                    {
                        if (k->pSnapshot != s) continue;
                        w.BeginObject();
                        w.Name("type").Value(k->type);
                        w.Name("selectable").Value(k->selectable != 0);
                        w.Name("highlightable").Value(k->highlightable != 0);
                        w.Name("movable").Value(k->movable != 0);
                        w.EndObject();
                    }
                }
                w.EndArray();
                w.EndObject();
            }
            w.EndArray();
        }

        private static void ReadSnapshot(SnapshotManager* m, SketchManager* sketches, XElement e)
        {
            int width = ReadInt(e, "imageWidth"), height = ReadInt(e, "imageHeight");
            var base64 = ReadString(e, "imageBgra");
            var pixels = string.IsNullOrEmpty(base64) ? null : Convert.FromBase64String(base64);
            var s = m->CreateSnapshot(ReadCamera(e.Element("camera")), width, height, pixels, ReadString(e, "text"), true);
            if (sketches == null) return;
            foreach (var k in e.Element("sketches")?.Elements("item") ?? Enumerable.Empty<XElement>())
            {
                var sketch = sketches->CreateSketch(s, (GalviTec.Markup.SketchType)ReadInt(k, "type"));
                sketch->selectable = (sbyte)(ReadBool(k, "selectable", true) ? 1 : 0);
                sketch->highlightable = (sbyte)(ReadBool(k, "highlightable", true) ? 1 : 0);
                sketch->movable = (sbyte)(ReadBool(k, "movable", true) ? 1 : 0);
            }
        }

        // ---- decals ----

        private static void WriteDecals(DecalManager* m, MarkupJsonWriter w)
        {
            w.BeginArray();
            foreach (Decal* d in m->m_decals)
            {
                w.BeginObject();
                w.Name("type").Value((int)d->m_type);
                w.Name("position").Value(d->m_position);
                w.Name("normal").Value(d->m_normal);
                w.Name("up").Value(d->m_dirUp);
                w.Name("width").Value(d->m_width);
                w.Name("height").Value(d->m_height);
                w.Name("rotationAngle").Value(d->m_rotationAngle);
                w.Name("offset").Value(d->m_offset);
                w.Name("textColor").Value(d->m_textColor);
                w.Name("visible").Value(d->m_isVisible != 0);
                w.Name("selectable").Value(d->m_isSelectable != 0);
                w.Name("highlightable").Value(d->m_isHighlightable != 0);
                w.Name("movable").Value(d->m_isMovable != 0);
                if (!d->m_image.IsEmpty)
                {
                    var pixels = new byte[d->m_image.m_width * d->m_image.m_height * 4];
                    Marshal.Copy((IntPtr)d->m_image.m_pixels, pixels, 0, pixels.Length);
                    w.Name("imageWidth").Value(d->m_image.m_width);
                    w.Name("imageHeight").Value(d->m_image.m_height);
                    w.Name("imageBgra").Value(Convert.ToBase64String(pixels));
                }
                w.EndObject();
            }
            w.EndArray();
        }

        private static void ReadDecal(DecalManager* m, XElement e)
        {
            var d = m->CreateDecal((DecalType)ReadInt(e, "type"), ReadVector(e.Element("position")), ReadVector(e.Element("normal")),
                ReadVector(e.Element("up")), ReadFloat(e, "width"), ReadFloat(e, "height"), true);
            d->m_rotationAngle = ReadFloat(e, "rotationAngle");
            d->m_offset = ReadFloat(e, "offset");
            if (e.Element("textColor") != null) d->m_textColor = ReadColor(e.Element("textColor"));
            d->m_isVisible = (byte)(ReadBool(e, "visible", true) ? 1 : 0);
            d->m_isSelectable = (byte)(ReadBool(e, "selectable", true) ? 1 : 0);
            d->m_isHighlightable = (byte)(ReadBool(e, "highlightable", true) ? 1 : 0);
            d->m_isMovable = (byte)(ReadBool(e, "movable", true) ? 1 : 0);
            var base64 = ReadString(e, "imageBgra");
            if (!string.IsNullOrEmpty(base64)) d->m_image.Assign(ReadInt(e, "imageWidth"), ReadInt(e, "imageHeight"), Convert.FromBase64String(base64));
        }

        // ---- grids ----

        private static void WriteGrids(GridManager* m, MarkupJsonWriter w)
        {
            w.BeginArray();
            foreach (Grid* g in m->m_grids)
            {
                w.BeginObject();
                w.Name("visible").Value(g->m_visible != 0);
                w.Name("origin").Value(g->m_origin);
                w.Name("gridSpaceMode").Value(g->m_gridSpaceMode);
                w.Name("gridSpace").Value(g->m_gridSpace);
                w.Name("marginType").Value(g->m_marginType);
                w.Name("margins").Value(new Vector3 { X = g->m_xMargin, Y = g->m_yMargin, Z = g->m_zMargin });
                w.Name("xyPlane").Value(g->m_xyPlaneEnabled);
                w.Name("yzPlane").Value(g->m_yzPlaneEnabled);
                w.Name("zxPlane").Value(g->m_zxPlaneEnabled);
                w.Name("planeStrokeThickness").Value(g->m_planeStrokeThickness);
                w.Name("planeStrokePattern").Value(g->m_planeStrokePattern);
                w.Name("planeStrokeColor").Value(g->m_planeStrokeColor);
                w.Name("axes").BeginArray();
                foreach (var a in new[] { g->m_xAxis, g->m_yAxis, g->m_zAxis })
                {
                    w.BeginObject();
                    w.Name("showLines").Value(a->showGrdLine);
                    w.Name("labelType").Value((int)a->gridLineLabelType);
                    w.Name("strokeThickness").Value(a->grdLineStrokeThickness);
                    w.Name("strokePattern").Value((int)a->grdLineStrokePattern);
                    w.Name("strokeColor").Value(a->grdLineStrokeColor);
                    w.Name("labelTextColor").Value(a->grdLineLabelTextColor);
                    w.Name("lines").BeginArray();
                    foreach (GridLine* l in a->gridLines)
                    {
                        w.BeginObject();
                        w.Name("id").Value(l->id);
                        w.Name("offset").Value(l->offset);
                        w.Name("label").Value(l->customLabel.text == null ? string.Empty : new string(l->customLabel.text));
                        w.EndObject();
                    }
                    w.EndArray();
                    w.EndObject();
                }
                w.EndArray();
                w.EndObject();
            }
            w.EndArray();
        }

        private static void ReadGrid(GridManager* m, XElement e)
        {
            var g = GridManager.create_grid(m, true);
            g->m_visible = ReadBool(e, "visible", true) ? 1 : 0;
            g->m_origin = ReadVector(e.Element("origin"));
            g->m_gridSpaceMode = ReadInt(e, "gridSpaceMode");
            g->m_gridSpace = ReadBounds(e.Element("gridSpace"));
            g->m_marginType = ReadInt(e, "marginType");
            var margins = ReadVector(e.Element("margins"));
            g->m_xMargin = margins.X; g->m_yMargin = margins.Y; g->m_zMargin = margins.Z;
            g->m_xyPlaneEnabled = ReadBool(e, "xyPlane", true);
            g->m_yzPlaneEnabled = ReadBool(e, "yzPlane", false);
            g->m_zxPlaneEnabled = ReadBool(e, "zxPlane", false);
            g->m_planeStrokeThickness = ReadFloat(e, "planeStrokeThickness");
            g->m_planeStrokePattern = ReadInt(e, "planeStrokePattern");
            if (e.Element("planeStrokeColor") != null) g->m_planeStrokeColor = ReadColor(e.Element("planeStrokeColor"));
            var axes = e.Element("axes")?.Elements("item").ToList() ?? new List<XElement>();
            var native = new[] { g->m_xAxis, g->m_yAxis, g->m_zAxis };
            for (int i = 0; i < Math.Min(3, axes.Count); i++)
            {
                var a = native[i];
                var x = axes[i];
                a->showGrdLine = ReadBool(x, "showLines", true);
                a->gridLineLabelType = (GridLineLabelType)ReadInt(x, "labelType");
                a->grdLineStrokeThickness = ReadFloat(x, "strokeThickness");
                a->grdLineStrokePattern = (StrokePattern)ReadInt(x, "strokePattern");
                if (x.Element("strokeColor") != null) a->grdLineStrokeColor = ReadColor(x.Element("strokeColor"));
                if (x.Element("labelTextColor") != null) a->grdLineLabelTextColor = ReadColor(x.Element("labelTextColor"));
                foreach (var l in x.Element("lines")?.Elements("item") ?? Enumerable.Empty<XElement>())
                    a->AddGridLine(ReadInt(l, "id"), ReadFloat(l, "offset"), ReadString(l, "label"));
            }
            m->Raise(GridAction.Import, g);
        }

        // ---- reading helpers (JSON as mapped to XML by JsonReaderWriterFactory) ----

        private static string ReadString(XElement e, string name) => e.Element(name)?.Value ?? string.Empty;

        private static int ReadInt(XElement e, string name)
        {
            var v = e.Element(name);
            return v == null ? 0 : (int)double.Parse(v.Value, CultureInfo.InvariantCulture);
        }

        private static float ReadFloat(XElement e, string name)
        {
            var v = e.Element(name);
            return v == null ? 0f : float.Parse(v.Value, CultureInfo.InvariantCulture);
        }

        private static bool ReadBool(XElement e, string name, bool fallback)
        {
            var v = e.Element(name);
            return v == null ? fallback : v.Value == "true";
        }

        private static float[] ReadFloats(XElement e)
        {
            return e == null ? new float[0] : e.Elements("item").Select(i => float.Parse(i.Value, CultureInfo.InvariantCulture)).ToArray();
        }

        private static Vector3 ReadVector(XElement e)
        {
            var f = ReadFloats(e);
            return f.Length < 3 ? default : new Vector3 { X = f[0], Y = f[1], Z = f[2] };
        }

        private static rc ReadColor(XElement e)
        {
            var f = ReadFloats(e);
            return f.Length < 4 ? default : new rc { R = f[0], G = f[1], B = f[2], A = f[3] };
        }

        private static abr ReadBounds(XElement e)
        {
            var f = ReadFloats(e);
            return f.Length < 6 ? default : new abr { minX = f[0], minY = f[1], minZ = f[2], maxX = f[3], maxY = f[4], maxZ = f[5] };
        }

        private static CameraState ReadCamera(XElement e)
        {
            var c = new CameraState();
            if (e == null) return c;
            c.EyePosition = ReadVector(e.Element("eye"));
            c.CameraDirection = ReadVector(e.Element("direction"));
            c.UpDirection = ReadVector(e.Element("up"));
            c.PivotPosition = ReadVector(e.Element("pivot"));
            c.ProjectionType = (CameraProjectionType)ReadInt(e, "projection");
            c.Zoom = ReadFloat(e, "zoom");
            c.Fov = ReadFloat(e, "fov");
            return c;
        }
    }

    /// <summary>Minimal JSON writer for the markup arrays (invariant numbers, escaped strings).</summary>
    internal sealed class MarkupJsonWriter
    {
        private readonly StringBuilder m_text = new StringBuilder();
        private bool m_needComma;

        private void Separate()
        {
            if (m_needComma) m_text.Append(',');
            m_needComma = false;
        }

        public MarkupJsonWriter BeginArray() { Separate(); m_text.Append('['); return this; }
        public MarkupJsonWriter EndArray() { m_text.Append(']'); m_needComma = true; return this; }
        public MarkupJsonWriter BeginObject() { Separate(); m_text.Append('{'); return this; }
        public MarkupJsonWriter EndObject() { m_text.Append('}'); m_needComma = true; return this; }

        public MarkupJsonWriter Name(string name)
        {
            Separate();
            AppendString(name);
            m_text.Append(':');
            return this;
        }

        public MarkupJsonWriter Value(string v) { Separate(); AppendString(v ?? string.Empty); m_needComma = true; return this; }
        public MarkupJsonWriter Value(bool v) { Separate(); m_text.Append(v ? "true" : "false"); m_needComma = true; return this; }
        public MarkupJsonWriter Value(int v) { Separate(); m_text.Append(v.ToString(CultureInfo.InvariantCulture)); m_needComma = true; return this; }
        public MarkupJsonWriter Value(float v) { Separate(); m_text.Append(Number(v)); m_needComma = true; return this; }

        public MarkupJsonWriter Value(Vector3 v) => Floats(v.X, v.Y, v.Z);
        public MarkupJsonWriter Value(rc c) => Floats(c.R, c.G, c.B, c.A);
        public MarkupJsonWriter Value(abr b) => Floats(b.minX, b.minY, b.minZ, b.maxX, b.maxY, b.maxZ);

        public MarkupJsonWriter Value(CameraState c)
        {
            BeginObject();
            Name("eye").Value(c.EyePosition);
            Name("direction").Value(c.CameraDirection);
            Name("up").Value(c.UpDirection);
            Name("pivot").Value(c.PivotPosition);
            Name("projection").Value((int)c.ProjectionType);
            Name("zoom").Value(c.Zoom);
            Name("fov").Value(c.Fov);
            return EndObject();
        }

        private MarkupJsonWriter Floats(params float[] values)
        {
            BeginArray();
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0) m_text.Append(',');
                m_text.Append(Number(values[i]));
            }
            return EndArray();
        }

        private static string Number(float v)
        {
            if (float.IsNaN(v) || float.IsInfinity(v)) return "0";
            return v.ToString("R", CultureInfo.InvariantCulture);
        }

        private void AppendString(string s)
        {
            m_text.Append('"');
            foreach (var ch in s)
            {
                switch (ch)
                {
                    case '"': m_text.Append("\\\""); break;
                    case '\\': m_text.Append("\\\\"); break;
                    case '\n': m_text.Append("\\n"); break;
                    case '\r': m_text.Append("\\r"); break;
                    case '\t': m_text.Append("\\t"); break;
                    default:
                        if (ch < 0x20) m_text.Append("\\u").Append(((int)ch).ToString("x4", CultureInfo.InvariantCulture));
                        else m_text.Append(ch);
                        break;
                }
            }
            m_text.Append('"');
        }

        public override string ToString() => m_text.ToString();
    }
}

// Stand-in for the native 3D engine: what the interactive markup modes create besides the plain Create calls of the
// managers: measures with a value the mode computed (and the list of points they were picked from), the points and
// text of a sketch drawn in a view, and the text of a text decal.
using System;
using System.Collections.Generic;

namespace viz
{
    /// <summary>Every point a measure was picked from, in picking order (a measure block keeps three).</summary>
    internal sealed class MeasurePickedPoints
    {
        public readonly List<Vector3> Points = new List<Vector3>();
    }

    public unsafe partial struct MeasureManager
    {
        /// <summary>
        /// Creates a measure over the points with a value computed by its creator (distance in model units, angle
        /// in degrees, area in square units) and raises Created. All picked points are kept with the measure.
        /// </summary>
        public Measure* CreateMeasureOfValue(int type, Vector3 textPosition, Vector3 p0, Vector3 p1, Vector3 p2, float value, List<Vector3> pickedPoints)
        {
            var m = CreateMeasureSilently(type, textPosition);
            m->m_point0 = p0;
            m->m_point1 = p1;
            m->m_point2 = p2;
            m->m_value = value;
            if (pickedPoints != null) EngineState<MeasurePickedPoints>.Of(m).Points.AddRange(pickedPoints);
            Raise(MeasureEventType.Created, m);
            return m;
        }
    }

    /// <summary>Shape of a sketch drawn in a view: its points in window pixels and, for a text sketch, its text.</summary>
    internal sealed class SketchGeometry
    {
        public readonly List<Vector3> ScreenPoints = new List<Vector3>();
        public string Text;
    }

    public unsafe partial struct SketchManager
    {
        /// <summary>Creates a sketch on the snapshot with its points (window pixels) and text, and raises Created.</summary>
        public Sketch* CreateSketch(Snapshot* snapshot, GalviTec.Markup.SketchType type, List<Vector3> screenPoints, string text)
        {
            var s = EngineHeap.New<Sketch>();
            s->type = (int)type;
            s->pSnapshot = snapshot;
            s->selectable = 1;
            s->highlightable = 1;
            s->movable = 1;
            s->m_manager = Self;
            var g = EngineState<SketchGeometry>.Of(s);
            if (screenPoints != null) g.ScreenPoints.AddRange(screenPoints);
            g.Text = text;
            m_sketches.Add(s);
            Raise(SketchEventType.SketchEventType_Created, s);
            return s;
        }

        /// <summary>Window-pixel bounds of a sketch's points; false when it has none.</summary>
        internal static bool GetScreenBounds(Sketch* s, out float minX, out float minY, out float maxX, out float maxY)
        {
            minX = minY = float.MaxValue;
            maxX = maxY = float.MinValue;
            var g = EngineState<SketchGeometry>.Of(s);
            foreach (var p in g.ScreenPoints)
            {
                minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y);
            }
            return g.ScreenPoints.Count > 0;
        }
    }

    /// <summary>The text a text decal shows.</summary>
    internal sealed class DecalText
    {
        public string Text;
    }

    public unsafe partial struct DecalManager
    {
        /// <summary>Creates a text decal with its text and colour and raises Created.</summary>
        public Decal* CreateTextDecal(string text, rc textColor, float width, float height, Vector3 position, Vector3 normal, Vector3 up)
        {
            var d = CreateDecalSilently(DecalType.Text, position, normal, up, width, height);
            d->m_textColor = textColor;
            EngineState<DecalText>.Of(d).Text = text ?? string.Empty;
            m_decals.Add(d);
            Raise(DecalEventType.Created, d);
            return d;
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using GalviTec.NET.Utility.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// One STRING_DATA section of a loaded generic file (text, its kind, position and height).
    /// Values are read from the parsed section on every call.
    /// </summary>
    public class GenericStringItem
    {
        internal GenericSection _Section;
        internal GenericFile _File;

        internal GenericStringItem(GenericSection section, GenericFile file)
        {
            _Section = section;
            _File = file;
        }

        public string FileName { get { return _File != null ? _File.Name : string.Empty; } }
        public string Text { get { return _Section != null ? _Section.S("STRING", "") : string.Empty; } }
        /// <summary>STRING_TYPE, trimmed (e.g. BEVEL_ANGLE).</summary>
        public string StringType { get { return _Section != null ? _Section.S("STRING_TYPE", "").Trim() : string.Empty; } }
        public double Height { get { return _Section != null ? _Section.D("STRING_HEIGHT", 0) : 0.0; } }
        public GenericSectionItem Section { get { return new GenericSectionItem(_Section); } }
    }

    /// <summary>
    /// One contour (marking line or cutting symbol) of a loaded generic file with the section that
    /// holds it.
    /// </summary>
    public class GenericContourItem
    {
        internal GenericContour _Contour;
        internal GenericSection _Section;
        internal GenericFile _File;

        internal GenericContourItem(GenericContour contour, GenericSection section, GenericFile file)
        {
            _Contour = contour;
            _Section = section;
            _File = file;
        }

        public string FileName { get { return _File != null ? _File.Name : string.Empty; } }
        public string SectionName { get { return _Section != null ? _Section.Name : string.Empty; } }
        /// <summary>CONTOUR, FCONTOUR, MCONTOUR, NCONTOUR or 3D_CONTOUR.</summary>
        public string ContourKind { get { return _Contour != null ? _Contour.ContourKind : string.Empty; } }
        public int SegmentCount { get { return _Contour != null ? _Contour.Segments.Count : 0; } }

        /// <summary>
        /// The contour as a polyline in ship coordinates: arcs split to <paramref name="tolerance"/>,
        /// local points taken through the file's transformation (a 3D contour keeps its own z).
        /// </summary>
        public List<Vector3D> GetPoints(double tolerance = 1.0)
        {
            List<Vector3D> result = new List<Vector3D>();
            if (_Contour == null) return result;
            if (_Contour.ContourKind == "3D_CONTOUR")
            {
                foreach (GenericSegment s in _Contour.Segments) result.Add(new Vector3D(s.U, s.V, s.W));
                return result;
            }
            GenericTransform tr = _File != null && _File.Transform != null && _File.Transform.IsValid ? _File.Transform : null;
            foreach (GenPoint2 p in _Contour.Tessellate(tolerance))
            {
                GenPoint3 g = tr != null ? tr.ToXyz(p) : new GenPoint3(p.U, p.V, 0.0);
                result.Add(new Vector3D(g.X, g.Y, g.Z));
            }
            return result;
        }
    }

    /// <summary>
    /// One GENERIC bevel (BEVEL_DATA) of a contour and the segment from which it applies.
    /// </summary>
    public class GenericBevelItem
    {
        internal GenericSection _Section;
        internal GenericFile _File;

        internal GenericBevelItem(GenericSection section, int startSegment, GenericFile file)
        {
            _Section = section;
            StartSegment = startSegment;
            _File = file;
        }

        public string FileName { get { return _File != null ? _File.Name : string.Empty; } }
        /// <summary>Index of the first contour segment the bevel applies to.</summary>
        public int StartSegment { get; private set; }
        public GenericSectionItem Section { get { return new GenericSectionItem(_Section); } }
    }

    /// <summary>
    /// One display layer of the generic view: caption, line style, visibility and how many entities
    /// it drew.
    /// </summary>
    public class GenericDataLayerInfo
    {
        public GenericDataLayer Layer { get; set; }
        public string Caption { get; set; }
        public Color Color { get; set; }
        public float LineThickness { get; set; }
        public bool Dashed { get; set; }
        public bool DefaultVisible { get; set; }
        public bool IsVisible { get; set; }
        public long Count { get; set; }
    }
}

using System.Collections.Generic;
using GalviTec.NET.Utility.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A loaded generic (plate/profile) data file as the control library hands it to hosts. The
    /// values are read from the parsed file on every call: plates take quality from
    /// GENERAL_DATA and area, ship and block numbers from PART_DATA; profiles take thickness,
    /// quality, dimension and section area from COMMON_DATA and length, ship and block numbers
    /// from PROFILE_DATA.
    /// </summary>
    public class GenericFileItem
    {
        internal GenericFile _File;

        internal GenericFileItem(GenericFile file)
        {
            _File = file;
        }

        /// <summary>Full path the file was read from.</summary>
        public string FilePath { get { return _File != null ? _File.Path : string.Empty; } }
        public string Name { get { return _File != null ? _File.Name : string.Empty; } }
        public GenericFileKind Kind { get { return _File != null ? _File.Kind : GenericFileKind.Unknown; } }
        public string PartName { get { return _File != null ? _File.PartName : string.Empty; } }

        /// <summary>
        /// Plate thickness (mm); for a profile the web thickness from COMMON_DATA.
        /// </summary>
        public double Thickness
        {
            get
            {
                if (_File == null) return 0.0;
                if (IsProfile)
                {
                    GenericSection common = _File.First("COMMON_DATA");
                    return common != null ? common.D("WEB_THICKNESS", 0) : 0.0;
                }
                return _File.Thickness;
            }
        }

        public string Quality
        {
            get
            {
                GenericSection s = _File == null ? null : _File.First(IsProfile ? "COMMON_DATA" : "GENERAL_DATA");
                return s != null ? s.S("QUALITY", "").Trim() : string.Empty;
            }
        }

        /// <summary>Profile dimension text; empty for a plate.</summary>
        public string Dimension
        {
            get
            {
                GenericSection s = IsProfile ? _File.First("COMMON_DATA") : null;
                return s != null ? s.S("DIMENSION", "").Trim() : string.Empty;
            }
        }

        public string ShipNo
        {
            get
            {
                GenericSection s = DataSection;
                return s != null ? s.S("SHIP_NO", "").Trim() : string.Empty;
            }
        }

        public string BlockNo
        {
            get
            {
                GenericSection s = DataSection;
                return s != null ? s.S("BLOCK_NO", "").Trim() : string.Empty;
            }
        }

        /// <summary>Part area of a plate (mm²); 0 for a profile.</summary>
        public double AreaMm2
        {
            get
            {
                GenericSection s = IsProfile ? null : DataSection;
                return s != null ? s.D("PART_AREA", 0) : 0.0;
            }
        }

        /// <summary>
        /// Length of a profile (mm): MLENGTH, or TLENGTH when MLENGTH is missing or not positive;
        /// 0 for a plate.
        /// </summary>
        public double LengthMm
        {
            get
            {
                GenericSection s = IsProfile ? DataSection : null;
                if (s == null) return 0.0;
                double length = s.D("MLENGTH", 0);
                if (length <= 0) length = s.D("TLENGTH", 0);
                return length;
            }
        }

        /// <summary>The file's TRANSFORMATION.</summary>
        public GenericTransformItem Transform
        {
            get { return new GenericTransformItem(_File != null ? _File.Transform : null); }
        }

        /// <summary>Top-level sections in file order.</summary>
        public List<GenericSectionItem> Sections
        {
            get
            {
                var ret = new List<GenericSectionItem>();
                if (_File != null)
                    foreach (GenericSection s in _File.Sections)
                        ret.Add(new GenericSectionItem(s));
                return ret;
            }
        }

        /// <summary>Parse warnings (e.g. a CONTOUR count mismatch).</summary>
        public IReadOnlyList<string> Warnings
        {
            get { return _File != null ? _File.Warnings.AsReadOnly() : new List<string>().AsReadOnly(); }
        }

        private bool IsProfile
        {
            get { return _File != null && (_File.Kind == GenericFileKind.ListedProfile || _File.Kind == GenericFileKind.MountingProfile); }
        }

        /// <summary>PART_DATA of a plate, PROFILE_DATA of a profile.</summary>
        private GenericSection DataSection
        {
            get { return _File == null ? null : _File.First(IsProfile ? "PROFILE_DATA" : "PART_DATA"); }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The TRANSFORMATION of a generic data file: REDUCED (a plane axis and position) or EULER
    /// (a translation and three rotation angles in degrees).
    /// </summary>
    public class GenericTransformItem
    {
        internal GenericTransform _Transform;

        internal GenericTransformItem(GenericTransform transform)
        {
            _Transform = transform;
        }

        /// <summary>"REDUCED", "EULER" or empty.</summary>
        public string Type { get { return _Transform != null ? _Transform.Type : string.Empty; } }
        public bool IsValid { get { return _Transform != null && _Transform.IsValid; } }

        public override string ToString()
        {
            if (_Transform == null) return string.Empty;
            var t = _Transform;
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0} ({1}, {2}, {3}, {4}, {5}, {6})", t.Type, t.T1, t.T2, t.T3, t.T4, t.T5, t.T6);
        }
    }

    /// <summary>
    /// A named section of a generic data file with its key/value items.
    /// </summary>
    public class GenericSectionItem
    {
        internal GenericSection _Section;

        internal GenericSectionItem(GenericSection section)
        {
            _Section = section;
        }

        public string Name { get { return _Section != null ? _Section.Name : string.Empty; } }

        /// <summary>Value of <paramref name="key"/>; empty when the key is missing.</summary>
        public string GetValue(string key)
        {
            return _Section != null ? _Section.S(key, "") : string.Empty;
        }

        /// <summary>Keys in file order.</summary>
        public IReadOnlyList<string> Keys
        {
            get { return _Section != null ? _Section.Keys.AsReadOnly() : new List<string>().AsReadOnly(); }
        }
    }
}

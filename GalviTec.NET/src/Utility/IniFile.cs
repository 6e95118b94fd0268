using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// One INI value, kept as text. Numbers are written and read with the invariant culture.
    /// A missing key reads as an empty value, so every To* call then gives its default.
    /// </summary>
    public struct IniValue
    {
        private readonly string _value;

        public IniValue(string value) { _value = value; }

        public static implicit operator IniValue(string value) { return new IniValue(value); }
        public static implicit operator IniValue(bool value) { return new IniValue(value ? "true" : "false"); }
        public static implicit operator IniValue(int value) { return new IniValue(value.ToString(CultureInfo.InvariantCulture)); }
        public static implicit operator IniValue(long value) { return new IniValue(value.ToString(CultureInfo.InvariantCulture)); }
        public static implicit operator IniValue(float value) { return new IniValue(value.ToString("R", CultureInfo.InvariantCulture)); }
        public static implicit operator IniValue(double value) { return new IniValue(value.ToString("R", CultureInfo.InvariantCulture)); }

        public bool IsEmpty { get { return string.IsNullOrEmpty(_value); } }

        /// <summary>"true"/"false" (any case), or an integer where 0 is false.</summary>
        public bool ToBool(bool defaultValue = false)
        {
            string s = Clean();
            if (s.Length == 0) return defaultValue;
            bool b;
            if (bool.TryParse(s, out b)) return b;
            long n;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n != 0;
            return defaultValue;
        }

        public int ToInt(int defaultValue = 0)
        {
            string s = Clean();
            int n;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d >= int.MinValue && d <= int.MaxValue) return (int)d;
            return defaultValue;
        }

        /// <summary>The value clamped to [min, max]; a missing or unreadable value gives the default.</summary>
        public int ToInt(int defaultValue, int min, int max)
        {
            string s = Clean();
            if (s.Length == 0) return defaultValue;
            int n = ToInt(int.MinValue);
            if (n == int.MinValue && s != int.MinValue.ToString(CultureInfo.InvariantCulture)) return defaultValue;
            return Math.Max(min, Math.Min(max, n));
        }

        public float ToFloat(float defaultValue = 0f)
        {
            float f;
            return float.TryParse(Clean(), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }

        public double ToDouble(double defaultValue = 0.0)
        {
            double d;
            return double.TryParse(Clean(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : defaultValue;
        }

        /// <summary>
        /// The text; surrounding blanks are trimmed unless <paramref name="preserveWhitespace"/>,
        /// and a pair of outer double quotes is removed when <paramref name="allowOuterQuotes"/>.
        /// A missing or empty value gives <paramref name="defaultValue"/>.
        /// </summary>
        public string GetString(bool preserveWhitespace, bool allowOuterQuotes, string defaultValue)
        {
            if (string.IsNullOrEmpty(_value)) return defaultValue;
            string s = preserveWhitespace ? _value : _value.Trim();
            if (allowOuterQuotes && s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            return s;
        }

        public override string ToString() { return _value ?? string.Empty; }

        private string Clean() { return _value == null ? string.Empty : _value.Trim(); }
    }

    /// <summary>Keys and values of one [section]; keys compare without case and keep their order.</summary>
    public class IniSection : IEnumerable<KeyValuePair<string, IniValue>>
    {
        private readonly Dictionary<string, IniValue> _values = new Dictionary<string, IniValue>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _order = new List<string>();

        public int Count { get { return _order.Count; } }

        public bool ContainsKey(string key) { return _values.ContainsKey(key); }

        /// <summary>Reading a missing key gives an empty value and adds nothing.</summary>
        public IniValue this[string key]
        {
            get
            {
                IniValue v;
                return _values.TryGetValue(key, out v) ? v : default(IniValue);
            }
            set
            {
                if (!_values.ContainsKey(key)) _order.Add(key);
                _values[key] = value;
            }
        }

        public bool Remove(string key)
        {
            if (!_values.Remove(key)) return false;
            _order.RemoveAll(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
            return true;
        }

        public IEnumerator<KeyValuePair<string, IniValue>> GetEnumerator()
        {
            foreach (string k in _order) yield return new KeyValuePair<string, IniValue>(k, _values[k]);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// An INI document: [section] headers, key=value lines; lines starting with ';' or '#' are
    /// comments. Sections compare without case. Files are read and written as UTF-8.
    /// </summary>
    public class IniFile : IEnumerable<KeyValuePair<string, IniSection>>
    {
        private readonly Dictionary<string, IniSection> _sections = new Dictionary<string, IniSection>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _order = new List<string>();

        public int Count { get { return _order.Count; } }

        public bool ContainsSection(string name) { return _sections.ContainsKey(name); }

        /// <summary>The section, created empty when missing, so <c>ini["S"]["K"] = v</c> always works.</summary>
        public IniSection this[string section]
        {
            get
            {
                IniSection s;
                if (!_sections.TryGetValue(section, out s))
                {
                    s = new IniSection();
                    _sections[section] = s;
                    _order.Add(section);
                }
                return s;
            }
            set
            {
                if (!_sections.ContainsKey(section)) _order.Add(section);
                _sections[section] = value ?? new IniSection();
            }
        }

        /// <summary>Reads a file; without <paramref name="append"/> the current content is dropped first. A missing file reads as empty.</summary>
        public void Load(string path, bool append)
        {
            if (!append) { _sections.Clear(); _order.Clear(); }
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            using (StreamReader reader = new StreamReader(path, Encoding.UTF8, true))
                Load(reader);
        }

        public void Load(TextReader reader)
        {
            IniSection current = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string t = line.Trim();
                if (t.Length == 0 || t[0] == ';' || t[0] == '#') continue;
                if (t[0] == '[' && t[t.Length - 1] == ']')
                {
                    current = this[t.Substring(1, t.Length - 2).Trim()];
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                if (current == null) current = this[string.Empty];
                current[line.Substring(0, eq).Trim()] = new IniValue(line.Substring(eq + 1));
            }
        }

        /// <summary>Writes every section. <paramref name="mode"/> Append adds to the end of an existing file.</summary>
        public void Save(string path, FileMode mode)
        {
            using (FileStream fs = new FileStream(path, mode, FileAccess.Write))
            using (StreamWriter writer = new StreamWriter(fs, new UTF8Encoding(false)))
                Save(writer);
        }

        public void Save(TextWriter writer)
        {
            foreach (string name in _order)
                WriteSection(writer, name, _sections[name]);
        }

        /// <summary>Replaces one section in the file (other sections are kept) or adds it.</summary>
        public void SaveSection(string section, string path)
        {
            IniFile file = new IniFile();
            file.Load(path, false);
            file[section] = this[section];
            file.Save(path, FileMode.Create);
        }

        private static void WriteSection(TextWriter writer, string name, IniSection section)
        {
            if (name.Length > 0) writer.WriteLine("[" + name + "]");
            foreach (KeyValuePair<string, IniValue> pair in section)
                writer.WriteLine(pair.Key + "=" + pair.Value.ToString());
            writer.WriteLine();
        }

        public IEnumerator<KeyValuePair<string, IniSection>> GetEnumerator()
        {
            foreach (string k in _order) yield return new KeyValuePair<string, IniSection>(k, _sections[k]);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

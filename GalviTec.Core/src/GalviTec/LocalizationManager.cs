using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GalviTec
{
    /// <summary>
    /// Holds the texts the library shows (labels in the view, units, messages) in one language.
    /// Texts are loaded from a language file: a Resource root with one child per language whose
    /// type attribute is the language code, each holding entries with key and value attributes.
    /// </summary>
    public class LocalizationManager
    {
        private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>(StringComparer.Ordinal);
        private string m_languageCode = string.Empty;

        internal LocalizationManager()
        {
        }

        /// <summary>
        /// Code of the loaded language, such as "ko-KR"; empty until a language is loaded.
        /// </summary>
        public string LanguageCode => m_languageCode;

        /// <summary>
        /// Loads the texts of a language from a language file (or from the file "code.xml" when
        /// path is a folder). Returns false when the file is missing or holds no such language;
        /// the texts loaded before stay in that case.
        /// </summary>
        public bool Load(string path, string code)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(code))
                return false;
            if (Directory.Exists(path))
                path = Path.Combine(path, code + ".xml");
            if (!File.Exists(path))
                return false;

            var document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.Load(path);
            }
            catch (XmlException)
            {
                return false;
            }
            XmlNode root = document.SelectSingleNode("Resource");
            if (root == null)
                return false;

            var texts = new Dictionary<string, string>(StringComparer.Ordinal);
            bool found = false;
            foreach (XmlNode language in root.ChildNodes)
            {
                string type = language.Attributes?.GetNamedItem("type")?.Value;
                if (!string.Equals(type, code, StringComparison.OrdinalIgnoreCase))
                    continue;
                found = true;
                foreach (XmlNode entry in language.ChildNodes)
                {
                    string key = entry.Attributes?.GetNamedItem("key")?.Value;
                    string value = entry.Attributes?.GetNamedItem("value")?.Value;
                    // The first value of a key wins.
                    if (key != null && value != null && !texts.ContainsKey(key))
                        texts.Add(key, value.Replace("\\r\\n", "\r\n").Replace("\\n", "\n"));
                }
            }
            if (!found)
                return false;

            m_texts.Clear();
            foreach (var pair in texts)
                m_texts.Add(pair.Key, pair.Value);
            m_languageCode = code;
            return true;
        }

        /// <summary>
        /// Text of a key in the loaded language, or defaultText when there is none.
        /// </summary>
        public string GetString(string key, string defaultText)
        {
            if (key != null && m_texts.TryGetValue(key, out string text))
                return text;
            return defaultText;
        }
    }
}

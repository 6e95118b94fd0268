/*
 * Keeps localized UI strings in a static per-language dictionary filled from an XML file next to
 * the entry executable, and answers lookups against a static current language code. The
 * constructor sets the code to ko-KR and loads the file if it exists. Load walks each child of the
 * Resource root, and InitLanguageData merges that child's key/value pairs into the table for its
 * type. The GetString overloads fall back to the caller's source text or an empty string when
 * nothing matches. The setters normalize any code through GetLanguageKind and GetLanguageCode
 * before raising LanguageCodeChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Xml;

using GalviTec.NET.Interop;
using GalviTec.NET.Controls;

namespace GalviTec.NET.Manager
{
    public class LanguageManager : ManagerBase
    {
        /// <summary>
        /// Owning control; SetCoreLanguageCode reaches the core localization manager through it.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Static, so a change made through any instance affects lookups everywhere; the setters
        /// always store it in the canonical form returned by GetLanguageCode.
        /// </summary>
        internal static string LanguageCode { get; set; }
        internal static string LanguagePath { get; set; }

        internal static XmlDocument doc = null;
        /// <summary>
        /// Maps each language kind to its key-to-text table; nothing in this class clears it, so
        /// loading again merges into the existing tables.
        /// </summary>
        internal static Dictionary<LanguageKind, Dictionary<string, string>> LanguageMap = new Dictionary<LanguageKind, Dictionary<string, string>>();
        /// <summary>
        /// While false, the two- and three-argument GetString overloads return the source text
        /// untouched.
        /// </summary>
        internal static bool _IsLoaded = false;

        internal event EventHandler LanguageCodeChanged;

        internal LanguageManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;

            // Runs on every construction, so a language chosen through an earlier instance is
            // overwritten.
            LanguageCode = "ko-KR";

            LanguagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "GalviTec.NET.lang");

            if (File.Exists(LanguagePath) == true)
            {
                LanguageManager.Load(LanguagePath);
            }
            else
            {
                LanguageManager._IsLoaded = false;
            }
        }

        internal static void Load(string path)
        {
            doc = new XmlDocument();
            // With no resolver, the parser does not fetch external entities or DTDs.
            doc.XmlResolver = null;
            doc.Load(path);

            XmlNode root = doc.SelectSingleNode("Resource");

            // The flag is overwritten for each child, so it ends up reflecting only the last
            // child: children [ok, failing] leave it false although the first language loaded. A
            // root with no children leaves it unchanged.
            for (int i = 0; i < root.ChildNodes.Count; ++i)
            {
                LanguageManager._IsLoaded = LanguageManager.InitLanguageData(root.ChildNodes[i]);
            }
        }

        /// <summary>
        /// Reads one language block: its type attribute picks the table, then each child's key and
        /// value attributes are added. Keys already present are skipped, so the first value seen
        /// for a key wins across blocks and repeated loads. Any exception, such as a missing
        /// attribute or a child without attributes, returns false, but pairs added before it stay
        /// in the map.
        /// </summary>
        internal static bool InitLanguageData(XmlNode node)
        {
            try
            {
                string type = node.Attributes.GetNamedItem("type").Value.ToString();

                Dictionary<string, string> map = null;   
                // An unrecognized type resolves to KOREAN, so its entries merge into the Korean
                // table.
                LanguageKind kind = GetLanguageKind(type);

                if (LanguageMap.ContainsKey(kind))
                {
                    map = LanguageMap[kind];
                }
                else
                {
                    map = new Dictionary<string, string>();

                    LanguageMap.Add(kind, map);
                }

                for (int i = 0; i < node.ChildNodes.Count; ++i)
                {
                    XmlNode childNode = node.ChildNodes[i];

                    string resourceCode = childNode.Attributes.GetNamedItem("key").Value.ToString();
                    string resourceValue = childNode.Attributes.GetNamedItem("value").Value.ToString();

                    if (LanguageMap[kind].ContainsKey(resourceCode) == false)
                    {
                        // Turns the two-character escape sequences written in the file into real
                        // line breaks.
                        LanguageMap[kind].Add(resourceCode, resourceValue.Replace("\\r\\n", "\r\n").Replace("\\n\\n", "\n\n"));
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Case-insensitive mapping. Null, empty and unrecognized codes all give KOREAN, so this
        /// never returns UNKNOWN. For example "EN-us" gives ENGLISH and "fr-FR" gives KOREAN.
        /// </summary>
        internal static LanguageKind GetLanguageKind(string languageCode)
        {
            LanguageKind kind = LanguageKind.UNKNOWN;

            // languageCode가 비어있으면 기본 언어코드(ko-KR) 사용
            if (string.IsNullOrEmpty(languageCode))
            {
                languageCode = "ko-KR";
            }

            switch (languageCode.ToLower())
            {
                case "ko-kr":
                    kind = LanguageKind.KOREAN;
                    break;

                case "en-us":
                    kind = LanguageKind.ENGLISH;
                    break;

                case "zh-chs":
                    kind = LanguageKind.CHINESE;
                    break;

                case "ja-jp":
                    kind = LanguageKind.JAPANESE;
                    break;

                default:
                    kind = LanguageKind.KOREAN; // default 로 KOREAN 적용
                    break;
            }

            return kind;
        }

        /// <summary>
        /// Inverse of GetLanguageKind, returning the canonical casing; UNKNOWN and unlisted kinds
        /// give ko-KR.
        /// </summary>
        internal static string GetLanguageCode(LanguageKind kind)
        {
            string languageCode = string.Empty;

            switch (kind)
            {
                case LanguageKind.UNKNOWN:
                    languageCode = "ko-KR";
                    break;

                case LanguageKind.KOREAN:
                    languageCode = "ko-KR";
                    break;

                case LanguageKind.ENGLISH:
                    languageCode = "en-US";
                    break;

                case LanguageKind.CHINESE:
                    languageCode = "zh-CHS";
                    break;

                case LanguageKind.JAPANESE:
                    languageCode = "ja-JP";
                    break;

                default:
                    languageCode = "ko-KR";
                    break;
            }

            return languageCode;
        }

        /// <summary>
        /// Looks up the key in the current language's table without checking the loaded flag.
        /// Returns an empty string when either the table or the key is missing, and repeats the
        /// escape replacement applied at load time.
        /// </summary>
        public static string GetString(string resourceCode)
        {
            LanguageKind kind = LanguageManager.GetLanguageKind(LanguageCode);

            if (LanguageMap.ContainsKey(kind))
            {
                if (LanguageMap[kind].ContainsKey(resourceCode))                
                    return LanguageMap[kind][resourceCode].Replace("\\r\\n", "\r\n").Replace("\\n\\n", "\n\n");                                    
                else                
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Translates into the current language, returning sourceText when nothing is loaded, the
        /// key is missing, or the stored value is empty.
        /// </summary>
        internal static string GetString(string resouceCode, string sourceText)
        {
            if (LanguageManager._IsLoaded == false)
            {
                return sourceText;
            }

            string resource = LanguageManager.GetString(resouceCode, sourceText, LanguageManager.LanguageCode);

            if (string.IsNullOrEmpty(resource))
            {
                return sourceText;
            }
            else
            {
                return resource;
            }
        }

        /// <summary>
        /// Same lookup for an explicit language code; each missing step (no data, no table for the
        /// kind, no key) returns sourceText. Because GetLanguageKind maps unsupported codes to
        /// KOREAN, such a code reads the Korean table.
        /// </summary>
        internal static string GetString(string resouceCode, string sourceText, string languageCode)
        {
            if (LanguageManager._IsLoaded == false)
            {
                return sourceText;
            }
            else if (LanguageManager.LanguageMap == null)
            {
                return sourceText;
            }

            LanguageKind kind = GetLanguageKind(languageCode);

            if (kind == LanguageKind.UNKNOWN)
            {
                return sourceText;
            }
            else if (LanguageManager.LanguageMap.ContainsKey(kind) == false)
            {
                return sourceText;
            }
            else if (LanguageManager.LanguageMap[kind].ContainsKey(resouceCode) == false)
            {
                return sourceText;
            }

            if (LanguageManager.LanguageMap[kind].TryGetValue(resouceCode, out string result))
                return result;

            return sourceText;
        }

        public static bool IsLoaded()
        {
            return LanguageManager._IsLoaded;
        }

        /// <summary>
        /// Uses the culture's Name, so en-US selects English, while a name outside the four listed
        /// codes, such as zh-CN, falls to Korean.
        /// </summary>
        public void SetLanguageCode(System.Globalization.CultureInfo info)
        {
            string languageCode = info.Name;

            SetLanguageCode
            (
                languageCode
            );
        }

        /// <summary>
        /// 언어 코드(xxxx-XX) 형태
        /// ex) ko-KR, en-US, zh-CHS, ja-JP
        /// </summary>
        public void SetLanguageCode(string languageCode)
        {
            // Round-trips through the kind so the stored code is canonical: "EN-us" is stored as
            // "en-US" and "fr-FR" as "ko-KR". The event fires even when the code did not change,
            // and only for this instance's subscribers.
            LanguageManager.LanguageCode = GetLanguageCode(GetLanguageKind(languageCode));

            if (this.LanguageCodeChanged == null)
            {
                return;
            }
            else
            {
                this.LanguageCodeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 언어 종류 GalviTec.SDK.LanguageKind enum 타입 
        /// </summary>
        public void SetLanguageKind(LanguageKind kind)
        {
            // UNKNOWN is stored as ko-KR.
            LanguageManager.LanguageCode = GetLanguageCode(kind);

            if (this.LanguageCodeChanged == null)
            {
                return;
            }
            else
            {
                this.LanguageCodeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Hands a path and a code to the core's own localization manager; the tables in this class
        /// are left as they are.
        /// </summary>
        public void SetCoreLanguageCode(string path, string code)
        {
            if (this.VIZCore == null)
            {
                return;
            }
            this.VIZCtrl.CoreCtrl.VIZCore.LocalizationManager.Load(path, code);
        }
    }
}

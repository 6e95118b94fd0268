/*
 * Keeps a per-user collection of named search sets in a JSON file under the application-data
 * folder, cached in static state behind one lock. The reading and changing methods take the lock
 * and call EnsureLoaded before touching the cache, so the file is read lazily on first use. Add,
 * Remove and Import change the cache, persist it through Save, and put the previous list back if
 * writing fails. Names are matched ignoring case and are trimmed and length-checked by Sanitize,
 * which every item passes through on load, add and import. Export writes the cache to a chosen
 * path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// Members have no Name, so the JSON keys are FormatVersion and Items. A null Items list is
    /// left out when writing.
    /// </summary>
    [DataContract(Name = "SearchSetFile")]
    internal class SearchSetJsonFile
    {
        [DataMember(Order = 1)]
        public int FormatVersion { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public List<SearchSetItem> Items { get; set; }
    }

    internal static class SearchSetStore
    {
        private const int FORMAT_VERSION = 1;

        /// <summary>
        /// Builds the path from the application-data folder plus the JALRIREL\GalviTec.NET
        /// subfolder, creating that folder if needed. Any failure gives null, which makes loading
        /// skip the file and makes Save refuse.
        /// </summary>
        internal static string GetSearchSetFilePath()
        {
            try
            {
                string dataDirectory = string.Format(
                    "{0}\\JALRIREL\\GalviTec.NET",
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                if (!Directory.Exists(dataDirectory))
                {
                    Directory.CreateDirectory(dataDirectory);
                }
                return string.Format("{0}\\SearchSets.json", dataDirectory);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// _Loaded, _FileUnusable and _Items are only touched while _Sync is held.
        /// </summary>
        private static bool _Loaded = false;
        /// <summary>
        /// True while a stored file exists but could not be used. Save checks it and refuses to
        /// write.
        /// </summary>
        private static bool _FileUnusable = false;
        private static readonly object _Sync = new object();
        /// <summary>
        /// Holds sanitized items. Load and Import replace the whole list, while Add and Remove edit
        /// it in place.
        /// </summary>
        private static List<SearchSetItem> _Items = new List<SearchSetItem>();

        private static void EnsureLoaded()
        {
            if (_Loaded)
            {
                return;
            }

            // Set before reading, so a missing or newer file is tried only once per process. An
            // unreadable file is tried again on the next call. While a stored file cannot be used,
            // saves are refused so that it is not overwritten.
            _Loaded = true;
            _FileUnusable = false;

            try
            {
                string filePath = GetSearchSetFilePath();
                if (filePath == null)
                {
                    // Without a path the cache stays empty. Save will also get a null path and
                    // return false.
                    return;
                }

                if (!File.Exists(filePath))
                {
                    return;
                }

                // Set before reading so that any exception below, which the empty catch ignores,
                // still leaves saves refused.
                _FileUnusable = true;
                SearchSetJsonFile file = ReadJsonFile(filePath);
                if (file == null)
                {
                    // Only this case clears _Loaded. _FileUnusable stays true until the next
                    // attempt resets it.
                    _Loaded = false;
                    return;
                }

                if (file.FormatVersion > FORMAT_VERSION)
                {
                    return;
                }

                // Invalid entries are dropped rather than failing the load. Entries with duplicate
                // names are all kept, and Find and Add then act on the first of them.
                List<SearchSetItem> sanitized = new List<SearchSetItem>();
                if (file.Items != null)
                {
                    foreach (SearchSetItem item in file.Items)
                    {
                        SearchSetItem clean = Sanitize(item);
                        if (clean != null)
                        {
                            sanitized.Add(clean);
                        }
                    }
                }

                _Items = sanitized;
                _FileUnusable = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Callers hold _Sync. The new content is first written to a .tmp file beside the target,
        /// so a failure while serializing leaves the existing file as it was. The copy then
        /// replaces the target, the temporary file is deleted, and any failure returns false
        /// instead of throwing.
        /// </summary>
        private static bool Save()
        {
            string filePath = GetSearchSetFilePath();
            if (filePath == null || _FileUnusable)
            {
                return false;
            }

            string tmpFilePath = filePath + ".tmp";
            try
            {
                SearchSetJsonFile file = new SearchSetJsonFile();
                file.FormatVersion = FORMAT_VERSION;
                file.Items = _Items;

                WriteJsonFile(file, tmpFilePath);
                File.Copy(tmpFilePath, filePath, true);
                File.Delete(tmpFilePath);
                return true;
            }
            catch
            {
                // Removal of the leftover temporary file is attempted, and any error here is
                // ignored so the method still returns false.
                try
                {
                    if (File.Exists(tmpFilePath))
                    {
                        File.Delete(tmpFilePath);
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Exceptions propagate to the caller; Save and Export catch them. FileMode.Create
        /// truncates any existing file.
        /// </summary>
        private static void WriteJsonFile(SearchSetJsonFile file, string filePath)
        {
            DataContractJsonSerializer serializer =
                new DataContractJsonSerializer(typeof(SearchSetJsonFile));

            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(
                stream, Encoding.UTF8, true, true, "  "))
            {
                serializer.WriteObject(writer, file);
                writer.Flush();
            }
        }

        /// <summary>
        /// An empty path, a missing file, malformed JSON or any I/O error all yield null.
        /// </summary>
        private static SearchSetJsonFile ReadJsonFile(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return null;
                }
                if (!File.Exists(filePath))
                {
                    return null;
                }

                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(SearchSetJsonFile));

                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    return serializer.ReadObject(stream) as SearchSetJsonFile;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns clones in stored order, so callers cannot change the cached items.
        /// </summary>
        internal static List<SearchSetItem> GetAll()
        {
            lock (_Sync)
            {
                EnsureLoaded();

                List<SearchSetItem> results = new List<SearchSetItem>();
                foreach (SearchSetItem item in _Items)
                {
                    results.Add(item.Clone());
                }
                return results;
            }
        }

        /// <summary>
        /// Returns a clone of the first item whose name equals the argument, ignoring case. The
        /// argument is compared as given, without trimming.
        /// </summary>
        internal static SearchSetItem Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            lock (_Sync)
            {
                EnsureLoaded();

                foreach (SearchSetItem item in _Items)
                {
                    if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return item.Clone();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Example: with "Pipes" stored, adding " pipes " sanitizes the name to "pipes" and
        /// replaces the entry at its index, so the stored name becomes "pipes". The stored item is
        /// a clone, so later changes to the argument do not reach the cache.
        /// </summary>
        internal static bool Add(SearchSetItem item)
        {
            if (item == null)
            {
                return false;
            }

            lock (_Sync)
            {
                EnsureLoaded();

                SearchSetItem sanitized = Sanitize(item);
                if (sanitized == null)
                {
                    return false;
                }

                int existingIndex = -1;
                for (int i = 0; i < _Items.Count; ++i)
                {
                    if (string.Equals(_Items[i].Name, sanitized.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        existingIndex = i;
                        break;
                    }
                }

                // A shallow copy is needed because _Items is changed in place below. Restoring it
                // undoes the add or replace when Save fails.
                List<SearchSetItem> backup = new List<SearchSetItem>(_Items);
                if (existingIndex >= 0)
                {
                    _Items[existingIndex] = sanitized;
                }
                else
                {
                    _Items.Add(sanitized);
                }

                if (!Save())
                {
                    _Items = backup;
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Removes only the first match, ignoring case. Returns false when nothing matches or the
        /// file cannot be saved; in the second case the cache is restored.
        /// </summary>
        internal static bool Remove(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            lock (_Sync)
            {
                EnsureLoaded();

                int index = -1;
                for (int i = 0; i < _Items.Count; ++i)
                {
                    if (string.Equals(_Items[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        index = i;
                        break;
                    }
                }

                if (index < 0)
                {
                    return false;
                }

                List<SearchSetItem> backup = new List<SearchSetItem>(_Items);
                _Items.RemoveAt(index);

                if (!Save())
                {
                    _Items = backup;
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns -1 when the file cannot be read, is newer, or the merged result cannot be saved.
        /// Returns 0 when the file holds no valid items, and otherwise the number of valid items
        /// merged. That count includes replaced entries and names repeated within the file.
        /// Example: importing "A", "a" and "B" into a store holding "b" appends "A", replaces it
        /// with "a", replaces "b" with "B", and returns 3 while the store grows by one.
        /// </summary>
        internal static int Import(string filePath)
        {
            lock (_Sync)
            {
                EnsureLoaded();

                SearchSetJsonFile file = ReadJsonFile(filePath);
                if (file == null)
                {
                    return -1;
                }

                if (file.FormatVersion > FORMAT_VERSION)
                {
                    return -1;
                }

                if (file.Items == null || file.Items.Count == 0)
                {
                    return 0;
                }

                List<SearchSetItem> sanitized = new List<SearchSetItem>();
                foreach (SearchSetItem item in file.Items)
                {
                    SearchSetItem clean = Sanitize(item);
                    if (clean != null)
                    {
                        sanitized.Add(clean);
                    }
                }

                if (sanitized.Count == 0)
                {
                    return 0;
                }

                // Unlike Add, the old list itself can serve as the backup. The merge builds a new
                // list, and _Items is only reassigned just before saving.
                List<SearchSetItem> backup = _Items;
                List<SearchSetItem> merged = new List<SearchSetItem>(_Items);

                int imported = 0;
                foreach (SearchSetItem item in sanitized)
                {
                    int existingIndex = -1;
                    for (int i = 0; i < merged.Count; ++i)
                    {
                        if (string.Equals(merged[i].Name, item.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            existingIndex = i;
                            break;
                        }
                    }

                    if (existingIndex >= 0)
                    {
                        merged[existingIndex] = item;
                    }
                    else
                    {
                        merged.Add(item);
                    }
                    ++imported;
                }

                if (imported == 0)
                {
                    return 0;
                }

                _Items = merged;
                // When the stored file is unusable, Save refuses, so the import is rolled back and
                // reported as -1.
                if (!Save())
                {
                    _Items = backup;
                    return -1;
                }

                return imported;
            }
        }

        /// <summary>
        /// Writes the cache directly to the given path with no temporary file. It is not blocked by
        /// _FileUnusable, so it writes whatever is cached, which may be an empty list.
        /// </summary>
        internal static bool Export(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            lock (_Sync)
            {
                EnsureLoaded();

                try
                {
                    SearchSetJsonFile file = new SearchSetJsonFile();
                    file.FormatVersion = FORMAT_VERSION;
                    file.Items = _Items;

                    WriteJsonFile(file, filePath);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Rejects null items, names that are empty or only whitespace, and names longer than 64
        /// characters after trimming; a 65-character name is refused rather than shortened.
        /// Accepted items are cloned with the trimmed name and a non-null Attributes list, so the
        /// argument itself is not modified here.
        /// </summary>
        private static SearchSetItem Sanitize(SearchSetItem item)
        {
            if (item == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(item.Name))
            {
                return null;
            }

            string name = item.Name.Trim();
            if (name.Length == 0)
            {
                return null;
            }

            if (name.Length > 64)
            {
                return null;
            }

            SearchSetItem clean = item.Clone();
            clean.Name = name;

            if (clean.Attributes == null)
            {
                clean.Attributes = new List<SearchSetAttributeItem>();
            }

            return clean;
        }
    }
}

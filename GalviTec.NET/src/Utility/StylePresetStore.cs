/*
 * Keeps named style presets for notes and for measurements, combining a fixed set of built-in
 * presets built in code with user presets kept in one JSON file under the user's application-data
 * folder. User presets are loaded lazily on the first public call, and the load is never retried
 * after that. After loading they live in two static lists. Every public method takes the same
 * lock, and after any change the whole user set is rewritten through a temporary file. Input from
 * the store file, from the add methods and from import files all passes through the same
 * sanitizers. Callers get copies or freshly built objects, so editing a returned preset never
 * changes stored state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.IO;

using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Utility
{
    /*
     * 노트/측정 스타일 프리셋(이름 붙인 스타일 묶음)을 저장/조회하는 저장소.
     * 내장 프리셋(BuiltIn=true)은 코드에서 항상 제공되며 파일에 저장하지 않는다(삭제/덮어쓰기 불가).
     * 사용자 프리셋은 %APPDATA%\JALRIREL\GalviTec.NET\StylePresets.json 에 DataContractJsonSerializer로 저장한다.
     * 유효하지 않은 값을 가진 필드는 null로 바꾼다.
     */
    internal static class StylePresetStore
    {
        /// <summary>
        /// Files whose FormatVersion is higher than this are ignored on load and rejected on
        /// import; a file without the field deserializes to 0 and is accepted.
        /// </summary>
        private const int FORMAT_VERSION = 1;
        /// <summary>
        /// Each built-in name is the preset's internal Name and also the fallback display text; all
        /// name comparisons against them ignore case.
        /// </summary>
        private const string BuiltInBasic = "기본";
        private const string BuiltInRed = "빨간 강조";
        private const string BuiltInLarge = "큰 글씨";
        private const string BuiltInPrint = "흑백 인쇄";
        private const string BuiltInPrecise = "정밀";
        private const string BuiltInSimple = "간결";
        /// <summary>
        /// Builds the store file path and creates the folder as a side effect; any exception from
        /// the environment or directory call is swallowed and turns into null, which callers treat
        /// as "no storage".
        /// </summary>
        internal static string GetPresetFilePath()
        {
            try
            {
                string szUserPath = String.Format("{0}\\JALRIREL\\GalviTec.NET", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                if (!Directory.Exists(szUserPath))
                    Directory.CreateDirectory(szUserPath);
                return String.Format("{0}\\StylePresets.json", szUserPath);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Runs only once per process: the flag is set before reading, so a missing, unreadable or
        /// newer-version file is not read again, and the store keeps working with empty user lists.
        /// </summary>
        private static void EnsureLoaded()
        {
            if (_Loaded)
                return;
            _Loaded = true;
            try
            {
                string szPath = GetPresetFilePath();
                if (szPath == null)
                    return;
                if (!File.Exists(szPath))
                    return;
                // ReadJsonFile already maps malformed JSON or an I/O error to null, so this branch
                // also covers a corrupt file.
                StylePresetJsonFile file = ReadJsonFile(szPath);
                if (file == null)
                    return;
                // A newer-format file is left untouched on disk here, but the next successful Save
                // overwrites it with only this session's user presets.
                if (file.FormatVersion > FORMAT_VERSION)
                    return;
                List<NoteStylePreset> notePresets = new List<NoteStylePreset>();
                if (file.NotePresets != null)
                {
                    foreach (NoteStylePreset item in file.NotePresets)
                    {
                        NoteStylePreset sanitized = SanitizeNote(item);
                        if (sanitized != null)
                        {
                            // The flag is forced off so a file can never mark its own entries as
                            // built-in.
                            sanitized.IsBuiltIn = false;
                            notePresets.Add(sanitized);
                        }
                    }
                }
                List<MeasureStylePreset> measurePresets = new List<MeasureStylePreset>();
                if (file.MeasurePresets != null)
                {
                    foreach (MeasureStylePreset item in file.MeasurePresets)
                    {
                        MeasureStylePreset sanitized = SanitizeMeasure(item);
                        if (sanitized != null)
                        {
                            sanitized.IsBuiltIn = false;
                            measurePresets.Add(sanitized);
                        }
                    }
                }
                // Both lists are assigned only after both loops finish, so an exception part way
                // leaves the earlier empty lists in place instead of a half-loaded set.
                _NoteUser = notePresets;
                _MeasureUser = measurePresets;
            }
            catch
            {
                // 읽기 실패 시 내장 프리셋만 사용한다.
            }
        }
        /// <summary>
        /// Writes both user lists to the store file. The data first goes to a temporary sibling
        /// file and is then copied over the real file, so a failure during serialization leaves the
        /// previous store file intact. Returns false when there is no path or any step throws.
        /// </summary>
        private static bool Save()
        {
            string szPath = GetPresetFilePath();
            if (szPath == null)
                return false;
            string szTemp = szPath + ".tmp";
            try
            {
                StylePresetJsonFile file = new StylePresetJsonFile();
                file.FormatVersion = FORMAT_VERSION;
                file.Kind = "All";
                file.NotePresets = _NoteUser;
                file.MeasurePresets = _MeasureUser;
                WriteJsonFile(file, szTemp);
                // Overwrite is true because the store file normally exists already; the temporary
                // file is removed only after the copy succeeds.
                File.Copy(szTemp, szPath, true);
                File.Delete(szTemp);
                return true;
            }
            catch
            {
                // Best-effort cleanup of the temporary file; a failure here is ignored so that the
                // method still returns false instead of throwing.
                try
                {
                    if (File.Exists(szTemp))
                        File.Delete(szTemp);
                }
                catch { }
                return false;
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file. The writer owns the stream and indents with
        /// two spaces, so the output stays readable when a user opens an exported file.
        /// </summary>
        private static void WriteJsonFile(StylePresetJsonFile file, string filePath)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(StylePresetJsonFile));
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(fileStream, Encoding.UTF8, true, true, "  "))
            {
                serializer.WriteObject(writer, file);
                writer.Flush();
            }
        }

        /// <summary>
        /// Returns null on an empty path, a missing file, any read or parse exception, or a root
        /// object of another type (the as cast), so callers only need one null check.
        /// </summary>
        private static StylePresetJsonFile ReadJsonFile(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                    return null;
                if (!File.Exists(filePath))
                    return null;
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(StylePresetJsonFile));
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    return serializer.ReadObject(fileStream) as StylePresetJsonFile;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Built-ins come first in their fixed order, followed by clones of user presets in stored
        /// order; the list is new on every call.
        /// </summary>
        internal static List<NoteStylePreset> GetNotePresets()
        {
            lock (_Sync)
            {
                EnsureLoaded();
                List<NoteStylePreset> list = BuildNoteBuiltIns();
                foreach (NoteStylePreset item in _NoteUser)
                    list.Add(CloneNote(item));
                return list;
            }
        }
        internal static List<MeasureStylePreset> GetMeasurePresets()
        {
            lock (_Sync)
            {
                EnsureLoaded();
                List<MeasureStylePreset> list = BuildMeasureBuiltIns();
                foreach (MeasureStylePreset item in _MeasureUser)
                    list.Add(CloneMeasure(item));
                return list;
            }
        }
        /// <summary>
        /// Built-ins are searched before user presets. A built-in result is freshly built on each
        /// call and needs no clone; a user result is cloned. A null or empty name returns null
        /// before the lock is taken.
        /// </summary>
        internal static NoteStylePreset FindNote(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            lock (_Sync)
            {
                EnsureLoaded();
                foreach (NoteStylePreset option in BuildNoteBuiltIns())
                {
                    if (string.Equals(option.Name, name, StringComparison.OrdinalIgnoreCase))
                        return option;
                }
                foreach (NoteStylePreset item in _NoteUser)
                {
                    if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                        return CloneNote(item);
                }
                return null;
            }
        }
        internal static MeasureStylePreset FindMeasure(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            lock (_Sync)
            {
                EnsureLoaded();
                foreach (MeasureStylePreset option in BuildMeasureBuiltIns())
                {
                    if (string.Equals(option.Name, name, StringComparison.OrdinalIgnoreCase))
                        return option;
                }
                foreach (MeasureStylePreset item in _MeasureUser)
                {
                    if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                        return CloneMeasure(item);
                }
                return null;
            }
        }
        /// <summary>
        /// Adds or replaces a user note preset by case-insensitive name, for example adding "Alpha"
        /// when "ALPHA" is stored replaces that entry in its position and stores the new spelling.
        /// Returns the result of Save; the in-memory list keeps the change even when Save returns
        /// false.
        /// </summary>
        internal static bool AddNote(NoteStylePreset preset)
        {
            if (preset == null)
                return false;
            lock (_Sync)
            {
                EnsureLoaded();
                // Sanitizing before the built-in check means a name that differs from a built-in
                // only by surrounding spaces or letter case is still rejected.
                NoteStylePreset sanitized = SanitizeNote(preset);
                if (sanitized == null)
                    return false;
                if (IsBuiltInNoteName(sanitized.Name))
                    return false;
                sanitized.IsBuiltIn = false;
                int index = -1;
                for (int i = 0; i < _NoteUser.Count; i++)
                {
                    if (string.Equals(_NoteUser[i].Name, sanitized.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                    _NoteUser[index] = sanitized;
                else
                    _NoteUser.Add(sanitized);
                return Save();
            }
        }
        /// <summary>
        /// Removes one user note preset by case-insensitive name. The name is not trimmed here,
        /// unlike in AddNote. Returns false for empty names, built-in names, names that are not
        /// found, or a failed Save.
        /// </summary>
        internal static bool RemoveNote(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            lock (_Sync)
            {
                EnsureLoaded();
                if (IsBuiltInNoteName(name))
                    return false;
                int index = -1;
                for (int i = 0; i < _NoteUser.Count; i++)
                {
                    if (string.Equals(_NoteUser[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        index = i;
                        break;
                    }
                }
                if (index < 0)
                    return false;
                _NoteUser.RemoveAt(index);
                return Save();
            }
        }
        /// <summary>
        /// Same add-or-replace rules as AddNote, applied to the measure list and the measure
        /// built-in names.
        /// </summary>
        internal static bool AddMeasure(MeasureStylePreset preset)
        {
            if (preset == null)
                return false;
            lock (_Sync)
            {
                EnsureLoaded();
                MeasureStylePreset sanitized = SanitizeMeasure(preset);
                if (sanitized == null)
                    return false;
                if (IsBuiltInMeasureName(sanitized.Name))
                    return false;
                sanitized.IsBuiltIn = false;
                int index = -1;
                for (int i = 0; i < _MeasureUser.Count; i++)
                {
                    if (string.Equals(_MeasureUser[i].Name, sanitized.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                    _MeasureUser[index] = sanitized;
                else
                    _MeasureUser.Add(sanitized);
                return Save();
            }
        }
        /// <summary>
        /// Same removal rules as RemoveNote, applied to the measure list.
        /// </summary>
        internal static bool RemoveMeasure(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            lock (_Sync)
            {
                EnsureLoaded();
                if (IsBuiltInMeasureName(name))
                    return false;
                int index = -1;
                for (int i = 0; i < _MeasureUser.Count; i++)
                {
                    if (string.Equals(_MeasureUser[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        index = i;
                        break;
                    }
                }
                if (index < 0)
                    return false;
                _MeasureUser.RemoveAt(index);
                return Save();
            }
        }
        /// <summary>
        /// Merges note presets from an external JSON file. It returns -1 when the file can't be
        /// read, has a newer format or the save fails, 0 when nothing was applicable, and otherwise
        /// the number of entries applied.
        /// </summary>
        internal static int ImportNote(string filePath)
        {
            lock (_Sync)
            {
                EnsureLoaded();
                StylePresetJsonFile file = ReadJsonFile(filePath);
                if (file == null)
                    return -1;
                if (file.FormatVersion > FORMAT_VERSION)
                    return -1;
                // MeasurePresets in the imported file are ignored here, so importing a
                // measure-only export gives 0.
                if (file.NotePresets == null || file.NotePresets.Count == 0)
                    return 0;
                List<NoteStylePreset> sanitizedPresets = new List<NoteStylePreset>();
                foreach (NoteStylePreset item in file.NotePresets)
                {
                    NoteStylePreset sanitized = SanitizeNote(item);
                    if (sanitized != null)
                    {
                        sanitized.IsBuiltIn = false;
                        sanitizedPresets.Add(sanitized);
                    }
                }
                if (sanitizedPresets.Count == 0)
                    return 0;
                // The old list reference is kept for rollback, and the merge works on a copy, so a
                // failed Save restores the exact previous state.
                List<NoteStylePreset> oldPresets = _NoteUser;
                List<NoteStylePreset> newPresets = new List<NoteStylePreset>(_NoteUser);
                int savedCount = 0;
                foreach (NoteStylePreset item in sanitizedPresets)
                {
                    // Entries named like a built-in are skipped and not counted. If every entry is
                    // skipped, savedCount stays 0 and nothing is saved.
                    if (IsBuiltInNoteName(item.Name))
                        continue;
                    int index = -1;
                    for (int i = 0; i < newPresets.Count; i++)
                    {
                        if (string.Equals(newPresets[i].Name, item.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index >= 0)
                        newPresets[index] = item;
                    else
                        newPresets.Add(item);
                    // The count is of entries applied, not distinct names: a file holding "A" then
                    // "a" leaves one stored preset "a" but reports 2.
                    savedCount++;
                }
                if (savedCount == 0)
                    return 0;
                _NoteUser = newPresets;
                if (Save() == false)
                {
                    _NoteUser = oldPresets;
                    return -1;
                }
                return savedCount;
            }
        }
        /// <summary>
        /// Writes only the user note presets, never the built-ins, with Kind "Note" and no measure
        /// list, directly to the given path without the temporary-file step. Any exception becomes
        /// false.
        /// </summary>
        internal static bool ExportNote(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;
            lock (_Sync)
            {
                EnsureLoaded();
                try
                {
                    StylePresetJsonFile file = new StylePresetJsonFile();
                    file.FormatVersion = FORMAT_VERSION;
                    file.Kind = "Note";
                    file.NotePresets = _NoteUser;
                    file.MeasurePresets = null;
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
        /// Mirror of ImportNote for measure presets, with the same -1 / 0 / count return rules and
        /// the same rollback on a failed save.
        /// </summary>
        internal static int ImportMeasure(string filePath)
        {
            lock (_Sync)
            {
                EnsureLoaded();
                StylePresetJsonFile file = ReadJsonFile(filePath);
                if (file == null)
                    return -1;
                if (file.FormatVersion > FORMAT_VERSION)
                    return -1;
                if (file.MeasurePresets == null || file.MeasurePresets.Count == 0)
                    return 0;
                List<MeasureStylePreset> sanitizedPresets = new List<MeasureStylePreset>();
                foreach (MeasureStylePreset item in file.MeasurePresets)
                {
                    MeasureStylePreset sanitized = SanitizeMeasure(item);
                    if (sanitized != null)
                    {
                        sanitized.IsBuiltIn = false;
                        sanitizedPresets.Add(sanitized);
                    }
                }
                if (sanitizedPresets.Count == 0)
                    return 0;
                List<MeasureStylePreset> oldPresets = _MeasureUser;
                List<MeasureStylePreset> newPresets = new List<MeasureStylePreset>(_MeasureUser);
                int savedCount = 0;
                foreach (MeasureStylePreset item in sanitizedPresets)
                {
                    if (IsBuiltInMeasureName(item.Name))
                        continue;
                    int index = -1;
                    for (int i = 0; i < newPresets.Count; i++)
                    {
                        if (string.Equals(newPresets[i].Name, item.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index >= 0)
                        newPresets[index] = item;
                    else
                        newPresets.Add(item);
                    savedCount++;
                }
                if (savedCount == 0)
                    return 0;
                _MeasureUser = newPresets;
                if (Save() == false)
                {
                    _MeasureUser = oldPresets;
                    return -1;
                }
                return savedCount;
            }
        }
        /// <summary>
        /// Mirror of ExportNote: writes only the user measure presets with Kind "Measure" and a
        /// null note list.
        /// </summary>
        internal static bool ExportMeasure(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;
            lock (_Sync)
            {
                EnsureLoaded();
                try
                {
                    StylePresetJsonFile file = new StylePresetJsonFile();
                    file.FormatVersion = FORMAT_VERSION;
                    file.Kind = "Measure";
                    file.NotePresets = null;
                    file.MeasurePresets = _MeasureUser;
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
        /// Field-by-field copy used by the getters and by SanitizeNote. A field added to
        /// NoteStylePreset but not copied here is dropped from returned, added, imported and
        /// reloaded presets.
        /// </summary>
        private static NoteStylePreset CloneNote(NoteStylePreset p)
        {
            if (p == null)
                return null;
            NoteStylePreset clone = new NoteStylePreset();
            clone.Name = p.Name;
            clone.BoxFillColor = p.BoxFillColor;
            clone.BoxStrokeColor = p.BoxStrokeColor;
            clone.TextColor = p.TextColor;
            clone.TextSize = p.TextSize;
            clone.TextHorizontalAlignment = p.TextHorizontalAlignment;
            clone.LineStrokeColor = p.LineStrokeColor;
            clone.LineStrokeThickness = p.LineStrokeThickness;
            clone.LineStrokePattern = p.LineStrokePattern;
            clone.SymbolFillColor = p.SymbolFillColor;
            clone.SymbolStrokeColor = p.SymbolStrokeColor;
            clone.SymbolTextColor = p.SymbolTextColor;
            clone.SymbolTextSize = p.SymbolTextSize;
            clone.SymbolSize = p.SymbolSize;
            clone.ArrowColor = p.ArrowColor;
            clone.ArrowHeadSize = p.ArrowHeadSize;
            clone.IsBuiltIn = p.IsBuiltIn;
            clone.DisplayName = p.DisplayName;
            return clone;
        }
        /// <summary>
        /// Field-by-field copy for measure presets. As with CloneNote, any field missing here is
        /// lost wherever sanitizing or cloning happens.
        /// </summary>
        private static MeasureStylePreset CloneMeasure(MeasureStylePreset p)
        {
            if (p == null)
                return null;
            MeasureStylePreset clone = new MeasureStylePreset();
            clone.Name = p.Name;
            clone.BoxFillColor = p.BoxFillColor;
            clone.BoxStrokeColor = p.BoxStrokeColor;
            clone.TextColor = p.TextColor;
            clone.TextSize = p.TextSize;
            clone.TextHorizontalAlignment = p.TextHorizontalAlignment;
            clone.LineStrokeColor = p.LineStrokeColor;
            clone.LineStrokeThickness = p.LineStrokeThickness;
            clone.LineStrokePattern = p.LineStrokePattern;
            clone.PlaneSize = p.PlaneSize;
            clone.PointSize = p.PointSize;
            clone.CylinderAxisSize = p.CylinderAxisSize;
            clone.IsUnitEnabled = p.IsUnitEnabled;
            clone.IsTypeEnabled = p.IsTypeEnabled;
            clone.IsAxisDistanceEnabled = p.IsAxisDistanceEnabled;
            clone.IsGridCoordinateEnabled = p.IsGridCoordinateEnabled;
            clone.LengthUnit = p.LengthUnit;
            clone.AreaUnit = p.AreaUnit;
            clone.DecimalPlace = p.DecimalPlace;
            clone.AuxiliaryLineType = p.AuxiliaryLineType;
            clone.ArrowColor = p.ArrowColor;
            clone.ArrowHeadSize = p.ArrowHeadSize;
            clone.IsBuiltIn = p.IsBuiltIn;
            clone.DisplayName = p.DisplayName;
            return clone;
        }
        /// <summary>
        /// Null counts as valid because it means the size is unset. Only NaN, either infinity, zero
        /// or a negative value is invalid; for example 0.0f is invalid and 1.5f is valid.
        /// </summary>
        private static bool IsInvalidSize(float? value)
        {
            if (value.HasValue == false)
                return false;
            if (float.IsNaN(value.Value))
                return true;
            if (float.IsInfinity(value.Value))
                return true;
            return value.Value <= 0.0f;
        }
        /// <summary>
        /// Rejects the whole preset (returns null) when the name is missing, blank, or longer than
        /// 64 characters after trimming, so "  Red  " becomes "Red". A bad individual field only
        /// clears that field. The input is never modified because work happens on a clone.
        /// </summary>
        private static NoteStylePreset SanitizeNote(NoteStylePreset p)
        {
            if (p == null)
                return null;
            if (string.IsNullOrEmpty(p.Name))
                return null;
            string name = p.Name.Trim();
            if (name.Length == 0)
                return null;
            if (name.Length > 64)
                return null;
            NoteStylePreset sanitized = CloneNote(p);
            sanitized.Name = name;
            // Enum.IsDefined catches numeric values that were cast into the enum, for example from
            // JSON, but match no declared member.
            if (sanitized.TextSize.HasValue && Enum.IsDefined(typeof(TextSizeType), sanitized.TextSize.Value) == false)
                sanitized.TextSize = null;
            if (sanitized.SymbolTextSize.HasValue && Enum.IsDefined(typeof(TextSizeType), sanitized.SymbolTextSize.Value) == false)
                sanitized.SymbolTextSize = null;
            // Alignment and stroke pattern are range-checked as integers 0 through 2 rather than
            // with Enum.IsDefined; a value of 3 is cleared to null.
            if (sanitized.TextHorizontalAlignment.HasValue && ((int)sanitized.TextHorizontalAlignment.Value < 0 || (int)sanitized.TextHorizontalAlignment.Value > 2))
                sanitized.TextHorizontalAlignment = null;
            if (sanitized.LineStrokePattern.HasValue && ((int)sanitized.LineStrokePattern.Value < 0 || (int)sanitized.LineStrokePattern.Value > 2))
                sanitized.LineStrokePattern = null;
            if (IsInvalidSize(sanitized.LineStrokeThickness))
                sanitized.LineStrokeThickness = null;
            if (IsInvalidSize(sanitized.SymbolSize))
                sanitized.SymbolSize = null;
            if (IsInvalidSize(sanitized.ArrowHeadSize))
                sanitized.ArrowHeadSize = null;
            return sanitized;
        }
        /// <summary>
        /// Same name rules as SanitizeNote, plus range checks for the measure-only fields.
        /// </summary>
        private static MeasureStylePreset SanitizeMeasure(MeasureStylePreset p)
        {
            if (p == null)
                return null;
            if (string.IsNullOrEmpty(p.Name))
                return null;
            string name = p.Name.Trim();
            if (name.Length == 0)
                return null;
            if (name.Length > 64)
                return null;
            MeasureStylePreset sanitized = CloneMeasure(p);
            sanitized.Name = name;
            if (sanitized.TextSize.HasValue && Enum.IsDefined(typeof(TextSizeType), sanitized.TextSize.Value) == false)
                sanitized.TextSize = null;
            if (sanitized.TextHorizontalAlignment.HasValue && ((int)sanitized.TextHorizontalAlignment.Value < 0 || (int)sanitized.TextHorizontalAlignment.Value > 2))
                sanitized.TextHorizontalAlignment = null;
            if (sanitized.LineStrokePattern.HasValue && ((int)sanitized.LineStrokePattern.Value < 0 || (int)sanitized.LineStrokePattern.Value > 2))
                sanitized.LineStrokePattern = null;
            // Length and area units accept integer values 0 through 7; anything outside that range
            // becomes null.
            if (sanitized.LengthUnit.HasValue && ((int)sanitized.LengthUnit.Value < 0 || (int)sanitized.LengthUnit.Value > 7))
                sanitized.LengthUnit = null;
            if (sanitized.AreaUnit.HasValue && ((int)sanitized.AreaUnit.Value < 0 || (int)sanitized.AreaUnit.Value > 7))
                sanitized.AreaUnit = null;
            // Only the upper bound is checked: 3, as used by a built-in preset, is kept, and 5 is
            // cleared to null.
            if (sanitized.DecimalPlace.HasValue && sanitized.DecimalPlace.Value > 4)
                sanitized.DecimalPlace = null;
            if (sanitized.AuxiliaryLineType.HasValue && Enum.IsDefined(typeof(MeasureAuxiliaryLineType), sanitized.AuxiliaryLineType.Value) == false)
                sanitized.AuxiliaryLineType = null;
            if (IsInvalidSize(sanitized.PlaneSize))
                sanitized.PlaneSize = null;
            if (IsInvalidSize(sanitized.PointSize))
                sanitized.PointSize = null;
            if (IsInvalidSize(sanitized.CylinderAxisSize))
                sanitized.CylinderAxisSize = null;
            if (IsInvalidSize(sanitized.LineStrokeThickness))
                sanitized.LineStrokeThickness = null;
            if (IsInvalidSize(sanitized.ArrowHeadSize))
                sanitized.ArrowHeadSize = null;
            return sanitized;
        }
        /// <summary>
        /// Maps a built-in internal name to its localized label through LanguageManager, passing
        /// the internal name as the second argument. Names that match no built-in exactly,
        /// including every user name, come back unchanged.
        /// </summary>
        private static string BuiltInDisplayName(string name)
        {
            if (name == BuiltInBasic)
                return LanguageManager.GetString("T02039", BuiltInBasic);
            if (name == BuiltInRed)
                return LanguageManager.GetString("T02040", BuiltInRed);
            if (name == BuiltInLarge)
                return LanguageManager.GetString("T02041", BuiltInLarge);
            if (name == BuiltInPrint)
                return LanguageManager.GetString("T02042", BuiltInPrint);
            if (name == BuiltInPrecise)
                return LanguageManager.GetString("T02043", BuiltInPrecise);
            if (name == BuiltInSimple)
                return LanguageManager.GetString("T02044", BuiltInSimple);
            return name;
        }
        /// <summary>
        /// Builds a new list of the four note built-ins on every call, so callers may change the
        /// result freely. Any field that is not assigned stays unset; the basic preset sets only
        /// its name and flag.
        /// </summary>
        private static List<NoteStylePreset> BuildNoteBuiltIns()
        {
            List<NoteStylePreset> list = new List<NoteStylePreset>();

            NoteStylePreset strBasic = new NoteStylePreset();
            strBasic.Name = BuiltInBasic;
            strBasic.IsBuiltIn = true;
            list.Add(strBasic);

            NoteStylePreset strRed = new NoteStylePreset();
            strRed.Name = BuiltInRed;
            // Colors are stored as ARGB integers from System.Drawing.Color.ToArgb.
            strRed.BoxStrokeColor = System.Drawing.Color.Red.ToArgb();
            strRed.TextColor = System.Drawing.Color.Red.ToArgb();
            strRed.LineStrokeColor = System.Drawing.Color.Red.ToArgb();
            strRed.ArrowColor = System.Drawing.Color.Red.ToArgb();
            strRed.TextSize = TextSizeType.Size_18;
            strRed.LineStrokeThickness = 2.0f;
            strRed.IsBuiltIn = true;
            list.Add(strRed);

            NoteStylePreset strLarge = new NoteStylePreset();
            strLarge.Name = BuiltInLarge;
            strLarge.TextSize = TextSizeType.Size_24;
            strLarge.SymbolTextSize = TextSizeType.Size_24;
            strLarge.SymbolSize = 1.5f;
            strLarge.IsBuiltIn = true;
            list.Add(strLarge);

            NoteStylePreset strPrint = new NoteStylePreset();
            strPrint.Name = BuiltInPrint;
            strPrint.BoxFillColor = System.Drawing.Color.White.ToArgb();
            strPrint.BoxStrokeColor = System.Drawing.Color.Black.ToArgb();
            strPrint.TextColor = System.Drawing.Color.Black.ToArgb();
            strPrint.LineStrokeColor = System.Drawing.Color.Black.ToArgb();
            strPrint.SymbolFillColor = System.Drawing.Color.White.ToArgb();
            strPrint.SymbolStrokeColor = System.Drawing.Color.Black.ToArgb();
            strPrint.SymbolTextColor = System.Drawing.Color.Black.ToArgb();
            strPrint.ArrowColor = System.Drawing.Color.Black.ToArgb();
            strPrint.LineStrokePattern = StrokePattern.Solid;
            strPrint.IsBuiltIn = true;
            list.Add(strPrint);

            // Display names are filled in after all presets are created so that every built-in
            // gets its label from the single mapping function.
            foreach (NoteStylePreset item in list)
            {
                item.DisplayName = BuiltInDisplayName(item.Name);
            }
            return list;
        }
        /// <summary>
        /// Builds a new list of the five measure built-ins on every call. The Large preset enlarges
        /// arrow heads rather than symbols, and the Precise and Simple presets exist only for
        /// measurements.
        /// </summary>
        private static List<MeasureStylePreset> BuildMeasureBuiltIns()
        {
            List<MeasureStylePreset> list = new List<MeasureStylePreset>();

            MeasureStylePreset strBasic = new MeasureStylePreset();
            strBasic.Name = BuiltInBasic;
            strBasic.IsBuiltIn = true;
            list.Add(strBasic);

            MeasureStylePreset strRed = new MeasureStylePreset();
            strRed.Name = BuiltInRed;
            strRed.BoxStrokeColor = System.Drawing.Color.Red.ToArgb();
            strRed.TextColor = System.Drawing.Color.Red.ToArgb();
            strRed.LineStrokeColor = System.Drawing.Color.Red.ToArgb();
            strRed.ArrowColor = System.Drawing.Color.Red.ToArgb();
            strRed.TextSize = TextSizeType.Size_18;
            strRed.LineStrokeThickness = 2.0f;
            strRed.IsBuiltIn = true;
            list.Add(strRed);

            MeasureStylePreset strLarge = new MeasureStylePreset();
            strLarge.Name = BuiltInLarge;
            strLarge.TextSize = TextSizeType.Size_24;
            strLarge.ArrowHeadSize = 1.5f;
            strLarge.IsBuiltIn = true;
            list.Add(strLarge);

            MeasureStylePreset strPrecise = new MeasureStylePreset();
            strPrecise.Name = BuiltInPrecise;
            strPrecise.DecimalPlace = 3;
            strPrecise.IsUnitEnabled = true;
            strPrecise.IsTypeEnabled = true;
            strPrecise.IsBuiltIn = true;
            list.Add(strPrecise);

            MeasureStylePreset strSimple = new MeasureStylePreset();
            strSimple.Name = BuiltInSimple;
            strSimple.IsUnitEnabled = false;
            strSimple.IsTypeEnabled = false;
            strSimple.IsAxisDistanceEnabled = false;
            strSimple.AuxiliaryLineType = MeasureAuxiliaryLineType.None;
            strSimple.IsBuiltIn = true;
            list.Add(strSimple);

            foreach (MeasureStylePreset item in list)
            {
                item.DisplayName = BuiltInDisplayName(item.Name);
            }
            return list;
        }
        /// <summary>
        /// Rebuilds the built-in list to test a name ignoring case. Names of measure-only built-ins
        /// are not matched here, so they are accepted as user note preset names.
        /// </summary>
        private static bool IsBuiltInNoteName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (NoteStylePreset item in BuildNoteBuiltIns())
            {
                if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Measure counterpart of IsBuiltInNoteName, checked against all five measure built-in
        /// names.
        /// </summary>
        private static bool IsBuiltInMeasureName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (MeasureStylePreset item in BuildMeasureBuiltIns())
            {
                if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Set once by EnsureLoaded and never cleared, which is why the file is read at most once
        /// per process.
        /// </summary>
        private static bool _Loaded = false;
        /// <summary>
        /// Guards both user lists and the load flag; every public method that touches them locks
        /// this object first.
        /// </summary>
        private static readonly object _Sync = new object();
        /// <summary>
        /// User note presets in insertion order, with unique names ignoring case and IsBuiltIn
        /// always false. Add and remove change it in place, while load and import replace the
        /// reference.
        /// </summary>
        private static List<NoteStylePreset> _NoteUser = new List<NoteStylePreset>();
        /// <summary>
        /// User measure presets, kept under the same rules as the note list.
        /// </summary>
        private static List<MeasureStylePreset> _MeasureUser = new List<MeasureStylePreset>();
    }
}

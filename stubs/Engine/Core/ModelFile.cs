// Stand-in for the native 3D engine: the file reader and writer behind Core.OpenFile/SaveFile and the
// markup import/export. Model formats are read by readers registered per file extension (the .vizx
// reader is added as a later step); a file whose format has no reader is not opened.
// Markup is written as one JSON object with a member per markup kind; each kind's stand-in owner
// supplies its part through the partial hooks below (a kind without a hook writes an empty array).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace viz
{
    public static unsafe partial class ModelFile
    {
        /// <summary>Reads a model file into an (empty) entity of the scene.</summary>
        public delegate bool Reader(Scene* scene, Entity* entity, string path);

        /// <summary>Writes the scene to a model file.</summary>
        public delegate bool Writer(Scene* scene, string path);

        private static readonly Dictionary<string, Reader> s_readers = new Dictionary<string, Reader>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Writer> s_writers = new Dictionary<string, Writer>(StringComparer.OrdinalIgnoreCase);

        static ModelFile()
        {
            RegisterFormats();
        }

        /// <summary>Each format part registers its reader/writer here.</summary>
        static partial void RegisterFormats();

        public static void RegisterReader(string extension, Reader reader) { lock (s_readers) s_readers[extension] = reader; }

        public static void RegisterWriter(string extension, Writer writer) { lock (s_writers) s_writers[extension] = writer; }

        public static bool CanRead(string path)
        {
            lock (s_readers) return s_readers.ContainsKey(Path.GetExtension(path) ?? string.Empty);
        }

        public static bool Load(Scene* scene, Entity* entity, string path)
        {
            Reader reader;
            lock (s_readers)
                if (!s_readers.TryGetValue(Path.GetExtension(path) ?? string.Empty, out reader)) return false;
            try
            {
                return reader(scene, entity, path);
            }
            catch (IOException)
            {
                return false;
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }

        public static bool Save(Scene* scene, string path)
        {
            Writer writer;
            lock (s_writers)
                if (!s_writers.TryGetValue(Path.GetExtension(path) ?? string.Empty, out writer)) return false;
            try
            {
                return writer(scene, path);
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>Which kinds of markup an import or export covers.</summary>
        [Flags]
        public enum MarkupKinds
        {
            None = 0,
            Notes = 1,
            Measures = 2,
            Sections = 4,
            Snapshots = 8,
            Decals = 0x10,
            GridSystem = 0x20
        }

        /// <summary>Writes the chosen kinds of markup of the core to a JSON file.</summary>
        public static bool ExportMarkup(Core* core, string path, MarkupKinds kinds)
        {
            var json = new StringBuilder();
            json.Append("{\"format\":\"vizx-markup\",\"version\":1");
            AppendKind(json, "notes", kinds, MarkupKinds.Notes, core);
            AppendKind(json, "measures", kinds, MarkupKinds.Measures, core);
            AppendKind(json, "sections", kinds, MarkupKinds.Sections, core);
            AppendKind(json, "snapshots", kinds, MarkupKinds.Snapshots, core);
            AppendKind(json, "decals", kinds, MarkupKinds.Decals, core);
            AppendKind(json, "gridSystem", kinds, MarkupKinds.GridSystem, core);
            json.Append('}');
            try
            {
                File.WriteAllText(path, json.ToString(), new UTF8Encoding(false));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static void AppendKind(StringBuilder json, string name, MarkupKinds kinds, MarkupKinds kind, Core* core)
        {
            if ((kinds & kind) == 0) return;
            string array = null;
            WriteMarkup(core, kind, ref array);
            json.Append(",\"").Append(name).Append("\":").Append(string.IsNullOrEmpty(array) ? "[]" : array);
        }

        /// <summary>Reads the chosen kinds of markup from a JSON file written by ExportMarkup into the core.</summary>
        public static bool ImportMarkup(Core* core, string path, MarkupKinds kinds)
        {
            string text;
            try
            {
                text = File.ReadAllText(path, Encoding.UTF8);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            if (!text.TrimStart().StartsWith("{", StringComparison.Ordinal) || text.IndexOf("\"vizx-markup\"", StringComparison.Ordinal) < 0)
                return false;
            bool ok = true;
            foreach (MarkupKinds kind in new[] { MarkupKinds.Notes, MarkupKinds.Measures, MarkupKinds.Sections, MarkupKinds.Snapshots, MarkupKinds.Decals, MarkupKinds.GridSystem })
            {
                if ((kinds & kind) == 0) continue;
                ReadMarkup(core, kind, text, ref ok);
            }
            return ok;
        }

        /// <summary>Owners of the markup stand-ins write their kind as a JSON array into `array`.</summary>
        static partial void WriteMarkup(Core* core, MarkupKinds kind, ref string array);

        /// <summary>Owners of the markup stand-ins read their kind from the whole JSON text; set ok = false on a bad entry.</summary>
        static partial void ReadMarkup(Core* core, MarkupKinds kind, string json, ref bool ok);
    }
}

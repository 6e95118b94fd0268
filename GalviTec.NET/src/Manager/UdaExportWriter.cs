/*
 * Each writer is independent and takes the same row list, building the whole file in one call and
 * replacing any file already at the path. CSV text is built in memory and written at once, while
 * JSON and XML stream to the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// Writes the attribute tree (one row per category, key and value with its node count) as
    /// CSV, JSON or XML. Files are UTF-8; the CSV has a BOM so that spreadsheet programs read
    /// non-ASCII text correctly.
    /// </summary>
    internal static class UdaExportWriter
    {
        [DataContract(Name = "Row", Namespace = "")]
        internal class ExportRow
        {
            /// <summary>
            /// The Order values fix the key order in each JSON object to Category, Key, Value,
            /// NodeCount, matching the CSV columns and XML elements.
            /// </summary>
            [DataMember(Order = 0)] public string Category { get; set; }
            [DataMember(Order = 1)] public string Key { get; set; }
            [DataMember(Order = 2)] public string Value { get; set; }
            [DataMember(Order = 3)] public int NodeCount { get; set; }
        }

        internal static void WriteCsv(string path, List<ExportRow> rows)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Category,Key,Value,NodeCount");
            foreach (ExportRow row in rows)
            {
                // NodeCount is formatted with the invariant culture so the number text does not
                // depend on the machine's culture settings.
                sb.Append(Escape(row.Category)).Append(',')
                  .Append(Escape(row.Key)).Append(',')
                  .Append(Escape(row.Value)).Append(',')
                  .Append(row.NodeCount.ToString(System.Globalization.CultureInfo.InvariantCulture))
                  .AppendLine();
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
        }

        /// <summary>
        /// Quotes a field that holds a comma, quote or line break, doubling inner quotes.
        /// </summary>
        private static string Escape(string value)
        {
            // Null and empty both give an empty field, so the two cannot be told apart in the CSV.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            // For example, a,"b holds a comma, so its quote is doubled and the whole field is
            // wrapped: "a,""b".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        internal static void WriteJson(string path, List<ExportRow> rows)
        {
            var serializer = new DataContractJsonSerializer(typeof(List<ExportRow>));
            // FileMode.Create truncates an existing file, so a shorter export leaves no leftover
            // bytes.
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.WriteObject(stream, rows);
            }
        }

        internal static void WriteXml(string path, List<ExportRow> rows)
        {
            // Unlike the CSV, the XML file is written without a BOM; the declaration names the
            // encoding.
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("UDA");
                foreach (ExportRow row in rows)
                {
                    writer.WriteStartElement("Row");
                    // Null fields become empty elements, so every Row always has all four
                    // children.
                    writer.WriteElementString("Category", row.Category ?? string.Empty);
                    writer.WriteElementString("Key", row.Key ?? string.Empty);
                    writer.WriteElementString("Value", row.Value ?? string.Empty);
                    writer.WriteElementString("NodeCount", row.NodeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}

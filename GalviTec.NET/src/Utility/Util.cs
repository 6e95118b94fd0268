using System;
using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// Small helpers shared by the managers and dialogs: CSV cells, text-size combo indices,
    /// search keywords.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Text sizes in the order the settings combos list them.
        /// </summary>
        private static readonly TextSizeType[] TextSizes = { TextSizeType.Size_10, TextSizeType.Size_14, TextSizeType.Size_18, TextSizeType.Size_24 };

        /// <summary>
        /// One CSV cell: null gives an empty cell; a value holding a comma, quote, CR or LF is
        /// quoted, with inner quotes doubled.
        /// </summary>
        public static string EscapeCsv(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Text size for a combo index; an index out of range gives the first size.
        /// </summary>
        public static TextSizeType GetTextSize(int index)
        {
            return index >= 0 && index < TextSizes.Length ? TextSizes[index] : TextSizes[0];
        }

        /// <summary>
        /// Combo index of a text size; a size not in the list gives 0.
        /// </summary>
        public static int GetTextSizeIndex(TextSizeType size)
        {
            int i = Array.IndexOf(TextSizes, size);
            return i < 0 ? 0 : i;
        }

        /// <summary>
        /// Keywords trimmed and upper-cased (invariant); empty ones and repeats are dropped.
        /// </summary>
        public static List<string> UpperKeywords(List<string> keywords)
        {
            List<string> result = new List<string>();
            if (keywords == null) return result;
            foreach (string k in keywords)
            {
                if (string.IsNullOrWhiteSpace(k)) continue;
                string u = k.Trim().ToUpperInvariant();
                if (!result.Contains(u)) result.Add(u);
            }
            return result;
        }
    }
}

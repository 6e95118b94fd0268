/*
 * Turns hex color text such as "#FF8000" into a Color by stripping every non-hex character, then
 * reading the remaining six digits as red, green and blue pairs. Input that leaves other than six
 * hex digits, or fails to parse, yields Color.Empty.
 */
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 16進数文字列色のパース
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// 16進数文字列色をColorに変換
        /// </summary>
        /// <param name="hexColor">16進数文字列色</param>
        /// <returns>指定色</returns>
        public static Color HexStringToColor(string hexColor)
        {
            var str = ExtractHexDigits(hexColor);
            // Eight-digit ARGB text such as "80FF0000" is also rejected, since alpha is never
            // read.
            if (str.Length != 6)
            {
                return Color.Empty;
            }

            // For "FF8000": r = 255, g = 128, b = 0.
            var rs = str.Substring(0, 2);
            var gs = str.Substring(2, 2);
            var bs = str.Substring(4, 2);

            var color = Color.Empty;
            try
            {
                var r = int.Parse(rs, NumberStyles.HexNumber);
                var g = int.Parse(gs, NumberStyles.HexNumber);
                var b = int.Parse(bs, NumberStyles.HexNumber);
                color = Color.FromArgb(r, g, b);
            }
            catch
            {
                // \d also matches non-ASCII digits, which pass the filter but fail the hex parse
                // and end here.
                return Color.Empty;
            }

            return color;
        }

        /// <summary>
        /// 文字列から16進数文字の部分文字列のみ取り出す
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <returns>16進数文字列</returns>
        public static string ExtractHexDigits(string input)
        {
            Regex regex = new Regex("[abcdefABCDEF\\d]+", RegexOptions.Compiled);
            var hex = "";
            foreach (var s in input)
            {
                // Each character is tested alone, so "a1-b2" becomes "a1b2".
                if (regex.IsMatch(s.ToString()))
                {
                    hex += s.ToString();
                }
            }
            return hex;
        }
    }
}

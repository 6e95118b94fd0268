/*
 * Stores arrow-decal style and leader-arrow settings as text tokens appended to a decal
 * description, and reads them back. The writers strip every existing token of their own kind with
 * its regex and then append a fresh one that Token builds from key=value pairs. The readers find
 * the first matching token with TryReadToken, split it into a dictionary, and convert each
 * required key with TryNumber, TryInt or TryColor. A reader returns true only if every required
 * key is present and valid and each enum value is defined. The two token kinds are handled
 * separately, so one description can carry both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using GalviTec.NET.Data;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// Keeps arrow settings in a decal's description, which is saved with the markup. Two tokens
    /// may be appended to the user's text: the arrow-decal style ("{ARROWDECAL ...}") and the
    /// leader arrow ("{DECALLEADER ...}"). Each token holds key=value pairs separated by ';'.
    /// Numbers use the invariant culture and colours are ARGB in hexadecimal.
    /// </summary>
    internal static class ArrowDecalDescription
    {
        private const string ARROW_TAG = "ARROWDECAL";
        private const string LEADER_TAG = "DECALLEADER";

        /// <summary>
        /// The capture group excludes braces, so the values of a token cannot contain '{' or '}'.
        /// Braced user text that lacks the tag is left untouched. Replace removes every match, but
        /// Match only reads the first.
        /// </summary>
        private static readonly Regex ArrowToken = new Regex(@"\{" + ARROW_TAG + @" ([^{}]*)\}", RegexOptions.CultureInvariant);
        private static readonly Regex LeaderToken = new Regex(@"\{" + LEADER_TAG + @" ([^{}]*)\}", RegexOptions.CultureInvariant);

        internal static bool HasArrowToken(string description)
        {
            return !string.IsNullOrEmpty(description) && ArrowToken.IsMatch(description);
        }

        internal static bool HasLeaderToken(string description)
        {
            return !string.IsNullOrEmpty(description) && LeaderToken.IsMatch(description);
        }

        /// <summary>
        /// Replaces the arrow token. A null style removes it.
        /// </summary>
        internal static string WithStyle(string description, ArrowDecalStyle style, float length)
        {
            // All arrow tokens are removed before a new one is appended, so repeated calls never
            // pile up tokens, and a null style simply strips them.
            string text = ArrowToken.Replace(description ?? string.Empty, string.Empty);
            if (style == null)
                return text;

            // The order of the pairs only sets the written order, because parsing looks values up
            // by key. A result looks like "{ARROWDECAL len=2.5;lc=FFFF0000;...;dh=0}".
            var values = new List<KeyValuePair<string, string>>
            {
                Pair("len", Number(length)),
                Pair("lc", ColorText(style.LineStrokeColor)),
                Pair("lp", ((int)style.LineStrokePattern).ToString(CultureInfo.InvariantCulture)),
                Pair("lt", Number(style.LineStrokeThickness)),
                Pair("ac", ColorText(style.ArrowColor)),
                Pair("hs", Number(style.ArrowHeadSize)),
                Pair("hw", Number(style.ArrowHeadWidthRatio)),
                Pair("hk", ((int)style.HeadKind).ToString(CultureInfo.InvariantCulture)),
                Pair("dh", style.IsDoubleHeaded ? "1" : "0"),
            };
            return text + Token(ARROW_TAG, values);
        }

        internal static bool TryParse(string description, out ArrowDecalStyle style, out float length)
        {
            style = null;
            length = 0f;

            Dictionary<string, string> values;
            if (!TryReadToken(ArrowToken, description, out values))
                return false;

            Color lineColor, arrowColor;
            float lineThickness, headSize, headWidthRatio;
            int pattern, headKind;
            // Every key except "dh" is required. The first missing or unparsable key ends parsing
            // with style left null, although length may already hold its parsed value.
            if (!TryNumber(values, "len", out length) ||
                !TryColor(values, "lc", out lineColor) ||
                !TryInt(values, "lp", out pattern) ||
                !TryNumber(values, "lt", out lineThickness) ||
                !TryColor(values, "ac", out arrowColor) ||
                !TryNumber(values, "hs", out headSize) ||
                !TryNumber(values, "hw", out headWidthRatio) ||
                !TryInt(values, "hk", out headKind))
            {
                return false;
            }

            // An integer that names no enum member, for example from hand-edited text, rejects the
            // whole token instead of being cast to an undefined value.
            if (!Enum.IsDefined(typeof(StrokePattern), Enum.ToObject(typeof(StrokePattern), pattern)))
                return false;
            if (!Enum.IsDefined(typeof(ArrowDecalHeadKind), headKind))
                return false;

            // "dh" is optional. When it is absent or holds anything other than "1", the arrow is
            // single-headed.
            string doubleHeaded;
            values.TryGetValue("dh", out doubleHeaded);

            style = new ArrowDecalStyle
            {
                LineStrokeColor = lineColor,
                LineStrokePattern = (StrokePattern)pattern,
                LineStrokeThickness = lineThickness,
                ArrowColor = arrowColor,
                ArrowHeadSize = headSize,
                ArrowHeadWidthRatio = headWidthRatio,
                HeadKind = (ArrowDecalHeadKind)headKind,
                IsDoubleHeaded = doubleHeaded == "1",
            };
            return true;
        }

        /// <summary>
        /// Replaces the leader token with the target point and head settings of a leader arrow.
        /// </summary>
        internal static string WithLeader(string description, float x, float y, float z, Color color, float size, DecalArrowHeadSizeType sizeType)
        {
            var values = new List<KeyValuePair<string, string>>
            {
                Pair("x", Number(x)),
                Pair("y", Number(y)),
                Pair("z", Number(z)),
                Pair("c", ColorText(color)),
                Pair("s", Number(size)),
                Pair("t", ((int)sizeType).ToString(CultureInfo.InvariantCulture)),
            };
            // The old leader token is stripped first, so only the new target point, colour and
            // head settings remain. The arrow token and the user text are kept.
            return WithoutLeader(description) + Token(LEADER_TAG, values);
        }

        internal static string WithoutLeader(string description)
        {
            return LeaderToken.Replace(description ?? string.Empty, string.Empty);
        }

        internal static bool TryParseLeader(string description, out float x, out float y, out float z, out Color color, out float size, out DecalArrowHeadSizeType sizeType)
        {
            // Defaults are set first so every out value is defined on each early return. The size
            // type falls back to Ratio.
            x = y = z = size = 0f;
            color = Color.Empty;
            sizeType = DecalArrowHeadSizeType.Ratio;

            Dictionary<string, string> values;
            if (!TryReadToken(LeaderToken, description, out values))
                return false;

            int type;
            if (!TryNumber(values, "x", out x) ||
                !TryNumber(values, "y", out y) ||
                !TryNumber(values, "z", out z) ||
                !TryColor(values, "c", out color) ||
                !TryNumber(values, "s", out size) ||
                !TryInt(values, "t", out type) ||
                !Enum.IsDefined(typeof(DecalArrowHeadSizeType), type))
            {
                // A failure here can leave earlier outputs, such as x or color, already parsed, so
                // callers must rely on the return value alone.
                return false;
            }

            sizeType = (DecalArrowHeadSizeType)type;
            return true;
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        private static string Token(string tag, List<KeyValuePair<string, string>> values)
        {
            var parts = new List<string>(values.Count);
            foreach (var pair in values)
                parts.Add(pair.Key + "=" + pair.Value);
            // For example, the tag "DECALLEADER" with the pairs x=1 and y=2 yields "{DECALLEADER
            // x=1;y=2}".
            return "{" + tag + " " + string.Join(";", parts) + "}";
        }

        private static bool TryReadToken(Regex token, string description, out Dictionary<string, string> values)
        {
            values = null;
            if (string.IsNullOrEmpty(description))
                return false;

            Match match = token.Match(description);
            if (!match.Success)
                return false;

            // Ordinal comparison makes keys case-sensitive, so "LEN" would not satisfy "len".
            values = new Dictionary<string, string>(StringComparer.Ordinal);
            // Parts without '=' or with an empty key (where '=' is the first character) are
            // skipped. Keys and values are trimmed, and a repeated key overwrites the earlier one.
            // For example, "len=2; lc = FF000000;bad" gives len→"2" and lc→"FF000000".
            foreach (string part in match.Groups[1].Value.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0)
                    continue;
                values[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
            }
            return true;
        }

        private static string Number(float value)
        {
            // The "R" round-trip format keeps enough digits for float.TryParse to restore exactly
            // the same value.
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string ColorText(Color color)
        {
            // ToArgb packs alpha into the high byte, and X8 pads to eight hex digits. For example,
            // opaque red becomes "FFFF0000".
            return color.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
        }

        private static bool TryNumber(Dictionary<string, string> values, string key, out float value)
        {
            value = 0f;
            string text;
            // float.TryParse accepts NaN and infinity text, so both are rejected here to keep them
            // out of the geometry.
            return values.TryGetValue(key, out text) &&
                   float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) &&
                   !float.IsNaN(value) && !float.IsInfinity(value);
        }

        private static bool TryInt(Dictionary<string, string> values, string key, out int value)
        {
            value = 0;
            string text;
            return values.TryGetValue(key, out text) &&
                   int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        private static bool TryColor(Dictionary<string, string> values, string key, out Color color)
        {
            color = Color.Empty;
            string text;
            int argb;
            if (!values.TryGetValue(key, out text) ||
                !int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
            {
                return false;
            }
            color = Color.FromArgb(argb);
            return true;
        }
    }
}

/*
 * Draws text as line segments on a grid 6 units high, so line width stays constant at any size.
 * Build scales each glyph by height/6 and advances the pen 5 grid units per character. It then
 * rotates the whole string about the origin and translates it. MeasureWidth uses the same advance,
 * so centred text is shifted left by half of it. Glyphs are stored as point strings; GetGlyph
 * parses each one on first use and caches the result per character, including characters that have
 * no glyph.
 */
using System.Collections.Generic;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>스트로크 폰트의 한 선분.</summary>
    internal struct GenLine2
    {
        /// <summary>
        /// The two end points of one segment, in U-V coordinates.
        /// </summary>
        public GenPoint2 A, B;
        public GenLine2(GenPoint2 a, GenPoint2 b) { A = a; B = b; }
    }

    /// <summary>
    /// 폰트 엔진에 맡기지 않는 스트로크(단선) 폰트.
    ///
    /// 글자를 이루는 선분 자체를 만들어 돌려주므로 선 폭이 일정하다.
    ///
    /// 격자: 글자 높이 6, 글자폭 4 + 자간 1 = 5.
    /// 좌표는 (열, 행)이며 행은 바닥에서부터 위로 센다 — 기하의 V 축과 같은 방향.
    /// </summary>
    internal static class GenericStrokeFont
    {
        /// <summary>
        /// Glyphs use columns 0 to 4, so an advance of 5 leaves a one-column gap between
        /// characters.
        /// </summary>
        private const double GridHeight = 6.0;
        private const double GridAdvance = 5.0;

        /// <summary>문자열 전체 폭 (기하 단위)</summary>
        public static double MeasureWidth(string text, double height)
        {
            // Every character counts, including spaces and characters with no glyph. Example:
            // "AB12" at height 12 gives k=2 and a width of 4 × 5 × 2 = 40.
            if (string.IsNullOrEmpty(text) || height <= 0.0) return 0.0;
            double k = height / GridHeight;
            return text.Length * GridAdvance * k;
        }

        /// <summary>
        /// 글자의 U-V 평면 기하만 만든다.
        /// angleDegree는 U축 기준 각도이다.
        /// </summary>
        public static List<GenLine2> Build(string text, double originU, double originV, double height,
            double angleDegree, bool centered = false)
        {
            List<GenLine2> result = new List<GenLine2>();
            if (string.IsNullOrEmpty(text) || height <= 0.0) return result;

            double k0 = height / GridHeight;
            double rad = angleDegree * System.Math.PI / 180.0;
            double cos = System.Math.Cos(rad), sin = System.Math.Sin(rad);

            double penX0 = 0.0;
            // Centring shifts only along the text direction, before rotation; the baseline stays
            // at the origin.
            if (centered) penX0 = -MeasureWidth(text, height) * 0.5;

            // Lowercase letters are drawn with their uppercase glyphs.
            string up = text.ToUpperInvariant();
            for (int ci = 0; ci < up.Length; ci++)
            {
                // The pen position depends on the character index, so a missing glyph still leaves
                // a blank space.
                double penX = penX0 + ci * GridAdvance * k0;
                List<GenPoint2[]> glyph = GetGlyph(up[ci]);
                if (glyph == null) continue;

                for (int si = 0; si < glyph.Count; si++)
                {
                    GenPoint2[] pts = glyph[si];
                    // A stroke of m points gives m-1 segments. Example: 'A' has strokes of 3 and 2
                    // points, giving 3 segments.
                    for (int j = 1; j < pts.Length; j++)
                    {
                        GenPoint2 a = Place(pts[j - 1], penX, k0, cos, sin, originU, originV);
                        GenPoint2 b = Place(pts[j], penX, k0, cos, sin, originU, originV);
                        result.Add(new GenLine2(a, b));
                    }
                }
            }
            return result;
        }

        private static GenPoint2 Place(GenPoint2 g, double penX, double scale, double ca, double sa,
            double originU, double originV)
        {
            // 글자 좌표계: U는 가로(penX + u*scale), V는 높이(v*scale).
            // 각도를 적용해 U-V 평면의 시작점에 배치한다.
            double lu = penX + g.U * scale;   // 글자 기준 U
            double lv = g.V * scale;          // 글자 기준 V
            // Standard 2D rotation of the scaled offset. Example: at 90° an offset of (10,0) lands
            // at (originU, originV+10).
            double worldU = originU + lu * ca - lv * sa;
            double worldV = originV + lu * sa + lv * ca;
            return new GenPoint2(worldU, worldV);
        }

        private static List<GenPoint2[]> GetGlyph(char c)
        {
            // Blanks return before the cache lookup and are never stored.
            if (c == ' ' || c == '\t') return null;

            List<GenPoint2[]> cached;
            // Characters without a glyph are cached as null, so the dictionary is searched only
            // once for each.
            if (Cache.TryGetValue(c, out cached)) return cached;

            string spec;
            if (!Glyphs.TryGetValue(c, out spec))
            {
                Cache[c] = null;
                return null;
            }

            List<GenPoint2[]> strokes = new List<GenPoint2[]>();
            // '|' separates strokes, and spaces separate "u,v" points within a stroke.
            string[] parts = spec.Split('|');
            for (int p = 0; p < parts.Length; p++)
            {
                string[] toks = parts[p].Split(' ');
                List<GenPoint2> pts = new List<GenPoint2>(toks.Length);
                for (int t = 0; t < toks.Length; t++)
                {
                    if (toks[t].Length == 0) continue;
                    int comma = toks[t].IndexOf(',');
                    // Tokens with no comma, or with the comma first, are skipped.
                    if (comma <= 0) continue;

                    double u, v;
                    // Invariant culture keeps '.' as the decimal separator whatever the current
                    // locale.
                    if (System.Double.TryParse(toks[t].Substring(0, comma), System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out u)
                        && System.Double.TryParse(toks[t].Substring(comma + 1), System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out v))
                    {
                        pts.Add(new GenPoint2(u, v));
                    }
                }
                // Strokes with fewer than two parsed points are dropped, because they cannot form
                // a segment.
                if (pts.Count >= 2) strokes.Add(pts.ToArray());
            }

            // The same cached list is handed to every caller.
            Cache[c] = strokes;
            return strokes;
        }

        // 문자별 획. 좌표는 격자(높이 6)이고 "획|획" 구분은 떨어진 선분을 잇지 않고,
        // 획 안에서는 연속된 점을 이어 그린다.
        // 영문 대문자, 숫자, 일부 부호만 담는다. 소문자는 대문자로 바꿔 그린다.
        private static readonly Dictionary<char, string> Glyphs =
            new Dictionary<char, string>()
        {
            {'A',"0,0 2,6 4,0|1,2 3,2"},
            {'B',"0,0 0,6 3,6 4,5 4,4 3,3 0,3|3,3 4,2 4,1 3,0 0,0"},
            {'C',"4,5 3,6 1,6 0,5 0,1 1,0 3,0 4,1"},
            {'D',"0,0 0,6 3,6 4,5 4,1 3,0 0,0"},
            {'E',"4,6 0,6 0,0 4,0|0,3 3,3"},
            {'F',"4,6 0,6 0,0|0,3 3,3"},
            {'G',"4,5 3,6 1,6 0,5 0,1 1,0 3,0 4,1 4,3 2,3"},
            {'H',"0,6 0,0|4,6 4,0|0,3 4,3"},
            {'I',"1,6 3,6|2,6 2,0|1,0 3,0"},
            {'J',"3,6 3,1 2,0 1,0 0,1"},
            {'K',"0,6 0,0|4,6 0,3 4,0"},
            {'L',"0,6 0,0 4,0"},
            {'M',"0,0 0,6 2,3 4,6 4,0"},
            {'N',"0,0 0,6 4,0 4,6"},
            {'O',"1,0 0,1 0,5 1,6 3,6 4,5 4,1 3,0 1,0"},
            {'P',"0,0 0,6 3,6 4,5 4,4 3,3 0,3"},
            {'Q',"1,0 0,1 0,5 1,6 3,6 4,5 4,1 3,0 1,0|2,2 4,0"},
            {'R',"0,0 0,6 3,6 4,5 4,4 3,3 0,3|2,3 4,0"},
            {'S',"4,5 3,6 1,6 0,5 0,4 1,3 3,3 4,2 4,1 3,0 1,0 0,1"},
            {'T',"0,6 4,6|2,6 2,0"},
            {'U',"0,6 0,1 1,0 3,0 4,1 4,6"},
            {'V',"0,6 2,0 4,6"},
            {'W',"0,6 1,0 2,3 3,0 4,6"},
            {'X',"0,6 4,0|4,6 0,0"},
            {'Y',"0,6 2,3 4,6|2,3 2,0"},
            {'Z',"0,6 4,6 0,0 4,0"},
            {'0',"1,0 0,1 0,5 1,6 3,6 4,5 4,1 3,0 1,0"},
            {'1',"1,5 2,6 2,0|1,0 3,0"},
            {'2',"0,5 1,6 3,6 4,5 4,4 0,0 4,0"},
            {'3',"0,6 4,6 2,3|2,3 3,3 4,2 4,1 3,0 1,0 0,1"},
            {'4',"3,0 3,6 0,2 4,2"},
            {'5',"4,6 0,6 0,3 3,3 4,2 4,1 3,0 1,0 0,1"},
            {'6',"4,5 3,6 1,6 0,5 0,1 1,0 3,0 4,1 4,2 3,3 0,3"},
            {'7',"0,6 4,6 1,0"},
            {'8',"1,3 0,4 0,5 1,6 3,6 4,5 4,4 3,3 1,3|1,3 0,2 0,1 1,0 3,0 4,1 4,2 3,3"},
            {'9',"0,1 1,0 3,0 4,1 4,5 3,6 1,6 0,5 0,4 1,3 4,3"},
            {'.',"2,0 2,1"},
            {',',"2,1 1,0"},
            {'-',"0,3 4,3"},
            {'_',"0,0 4,0"},
            {'/',"0,0 4,6"},
            {'\\',"0,6 4,0"},
            {'*',"0,2 4,4|0,4 4,2|2,1 2,5"},
            {'&',"4,0 1,4 1,5 2,6 3,5 0,1 1,0 3,0 4,1"},
            {'(',"3,6 1,4 1,2 3,0"},
            {')',"1,6 3,4 3,2 1,0"},
            {'#',"1,0 1,6|3,0 3,6|0,2 4,2|0,4 4,4"},
            {'+',"2,1 2,5|0,3 4,3"},
            {'=',"0,2 4,2|0,4 4,4"},
            {':',"2,1 2,2|2,4 2,5"},
            {';',"2,2 2,3|2,1 1,0"},
            {'\'',"2,5 2,6"},
            {'"',"1,5 1,6|3,5 3,6"},
            {'%',"0,5 1,6|3,0 4,1|0,0 4,6"},
            {'!',"2,2 2,6|2,0 2,1"},
            {'?',"0,5 1,6 3,6 4,5 4,4 2,3 2,2|2,0 2,1"},
            {'<',"3,6 0,3 3,0"},
            {'>',"1,6 4,3 1,0"},
            {'@',"3,1 1,1 1,3 3,3 3,2 2,2|3,3 4,4 4,5 3,6 1,6 0,5 0,1 1,0 3,0"},
            {'°',"1,4 1,6 3,6 3,4 1,4"},
        };

        /// <summary>
        /// Filled lazily by GetGlyph and never cleared; a null value means the character has no
        /// glyph.
        /// </summary>
        private static readonly Dictionary<char, List<GenPoint2[]>> Cache =
            new Dictionary<char, List<GenPoint2[]>>();
    }
}

using System;
using System.Drawing;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic {
    /// <summary>
    /// Generic 인식 모델의 시각화 정책 — 레이어별 색/굵기/대시/기본 표시를 표준화하고,
    /// 절단·마킹·기하·문자열 유형을 레이어로 분류한다.
    /// 카테고리별 팔레트 색과 두께별 색 판도 제공한다.
    /// </summary>
    internal static class GenericStyle {
        /// <summary>
        /// CategoryOf and IsOwnedCategory both use this prefix. Cleanup only recognises categories
        /// named with it.
        /// </summary>
        internal const string CategoryPrefix = "GalviTec.NET.Generic/";

        /// <summary>
        /// Shorthand factory that keeps each table row to one call.
        /// </summary>
        static GenericLayerStyle L(GenericDataLayer layer, string captionKey, string captionFallback,
                                   Color color, float thickness, bool dashed, bool defaultVisible) {
            return new GenericLayerStyle {
                Layer = layer, CaptionKey = captionKey, CaptionFallback = captionFallback,
                Color = color, Thickness = thickness, Dashed = dashed, DefaultVisible = defaultVisible
            };
        }

        /// <summary>표시 레이어 표(캡션 키 "T02050"~). DefaultVisible 은 레이어의 기본 표시 여부.</summary>
        public static readonly GenericLayerStyle[] Layers = new GenericLayerStyle[] {
            //  판재 3D 솔리드
            L(GenericDataLayer.SolidPlate, "T02050", "솔리드 · 판재 (3D)",
              Color.FromArgb(120, 160, 200), 1.0f, false, true),
            //  형강 3D 솔리드
            L(GenericDataLayer.SolidProfile, "T02051", "솔리드 · 형강 (3D)",
              Color.FromArgb(140, 190, 150), 1.0f, false, true),
            //  절단 외곽선(흰색, 굵기 3)
            L(GenericDataLayer.BurnOuter, "T02052", "절단 · 외곽선",
              Color.White, 3.0f, false, true),
            //  절단 홀(오렌지, 굵기 2.5)
            L(GenericDataLayer.BurnHole, "T02053", "절단 · 홀",
              Color.Orange, 2.5f, false, true),
            //  기타 절단 윤곽 — 대시, 기본 표시
            L(GenericDataLayer.BurnOther, "T02054", "절단 · 기타",
              Color.OrangeRed, 2.0f, true, true),
            //  개선가공선 TS(시안)
            L(GenericDataLayer.BevelRunTs, "T02055", "절단 · 개선 TS",
              Color.Cyan, 3.5f, false, true),
            //  개선가공선 OS(로열블루)
            L(GenericDataLayer.BevelRunOs, "T02056", "절단 · 개선 OS",
              Color.RoyalBlue, 3.5f, false, true),
            //  여유부 절단선(마젠타 대시)
            L(GenericDataLayer.BurnExcess, "T02057", "절단 · 여유(EXCESS)",
              Color.Magenta, 3.5f, true, true),
            //  부재 부착선
            L(GenericDataLayer.MarkStructure, "T02058", "마킹 · 구조 부착선",
              Color.DeepSkyBlue, 2.0f, false, true),
            //  GSD 마킹(대시)
            L(GenericDataLayer.MarkGsd, "T02059", "마킹 · GSD",
              Color.MediumPurple, 1.5f, true, true),
            //  곡가공/성형 — 기본 표시, 노랑 계열
            L(GenericDataLayer.MarkForming, "T02060", "마킹 · 곡가공/성형",
              Color.Gold, 2.0f, false, true),
            //  기준선 — 대시, 기본 표시
            L(GenericDataLayer.MarkBaseline, "T02061", "마킹 · 기준선",
              Color.LimeGreen, 2.0f, true, true),
            //  각도 표기 곡선
            L(GenericDataLayer.MarkAngle, "T02062", "마킹 · 각도 표기",
              Color.HotPink, 2.0f, false, true),
            //  기타 — 평상시 표시(사용자 정책)
            L(GenericDataLayer.MarkOther, "T02063", "마킹 · 기타",
              Color.DarkViolet, 1.5f, false, true),
            //  베벨 심볼 — 평상시 표시(사용자 정책)
            L(GenericDataLayer.SymBevel, "T02064", "심볼 · 베벨",
              Color.Yellow, 2.0f, false, true),
            //  여유 심볼 — 평상시 표시, 시안
            L(GenericDataLayer.SymExcess, "T02065", "심볼 · 여유",
              Color.Cyan, 2.0f, false, true),
            //  CVBA 색상 그래프 — 기본 OFF
            L(GenericDataLayer.SymCvba, "T02066", "심볼 · CVBA 그래프",
              Color.SlateGray, 1.5f, true, false),
            //  부재명/두께 문자열 — 흰색
            L(GenericDataLayer.TextPart, "T02067", "텍스트 · 부재명/두께",
              Color.White, 1.5f, false, true),
            //  방향 문자열 — 은색
            L(GenericDataLayer.TextDir, "T02068", "텍스트 · 방향",
              Color.Silver, 1.5f, false, true),
            //  부재번호 — 기본 OFF
            L(GenericDataLayer.TextPos, "T02069", "텍스트 · 부재번호",
              Color.Khaki, 1.5f, false, false),
            //  베벨각 문자열 — 사용자 정책: 평상시 노랑 표시
            L(GenericDataLayer.TextBevel, "T02070", "텍스트 · 베벨각",
              Color.Yellow, 1.5f, false, true),
            //  개선 표기 — 기본 표시, 오렌지
            L(GenericDataLayer.TextBevelLabel, "T02137", "텍스트 · 개선 표기",
              Color.Orange, 1.5f, false, true),
            //  그 외 문자열 — 밝은 회색, 기본 OFF
            L(GenericDataLayer.TextOther, "T02071", "텍스트 · 기타",
              Color.LightGray, 1.5f, false, false),
            //  구멍 이름 — 사용자 정책: 평상시 OFF
            L(GenericDataLayer.TextHole, "T02072", "텍스트 · 홀 이름",
              Color.Orange, 1.5f, false, false),
            //  형강 단면 2D(굵기 2.5)
            L(GenericDataLayer.ProfSection, "T02073", "형강 · 단면",
              Color.SpringGreen, 2.5f, false, true),
            //  형강 마킹 2D
            L(GenericDataLayer.ProfMarking, "T02074", "형강 · 마킹",
              Color.DodgerBlue, 2.0f, false, true),
            //  형강 끝단 2D — 기본 표시
            L(GenericDataLayer.ProfEnd, "T02075", "형강 · 끝단",
              Color.Tomato, 2.0f, false, true),
            //  형강 곡선/궤적 — 대시, 기본 표시
            L(GenericDataLayer.ProfCurve, "T02076", "형강 · 곡선/궤적",
              Color.Aquamarine, 2.0f, true, true),
            //  형강 취부 위치(.mnt)
            L(GenericDataLayer.Mounting, "T02077", "형강 취부 위치(.mnt)",
              Color.DeepPink, 3.0f, false, true),
        };

        /// <summary>
        /// Ten colors indexed by hash modulo length. Adding, removing or reordering colors changes
        /// the color of every category.
        /// </summary>
        static readonly Color[] CategoryPalette = new Color[] {
            Color.FromArgb(110, 150, 190),
            Color.FromArgb(150, 175, 120),
            Color.FromArgb(185, 145, 110),
            Color.FromArgb(150, 125, 175),
            Color.FromArgb(120, 175, 170),
            Color.FromArgb(190, 160, 105),
            Color.FromArgb(160, 130, 130),
            Color.FromArgb(125, 160, 135),
            Color.FromArgb(140, 145, 185),
            Color.FromArgb(175, 140, 165),
        };

        /// <summary>레이어 → 정책 행(없으면 표의 첫 행). Layers 와 어긋나도 절대 실패하지 않게 폴백.</summary>
        public static GenericLayerStyle Get(GenericDataLayer layer) {
            // Linear search where the first matching row wins, so a duplicated layer hides its
            // later rows. An unlisted layer gets the first row, so Layers must stay non-empty and
            // its first row acts as the default.
            for (int i = 0; i < Layers.Length; i++) {
                if (Layers[i].Layer == layer) return Layers[i];
            }
            GenericLayerStyle fallback = Layers[0];
            return fallback;
        }

        public static string CategoryOf(GenericDataLayer layer) {
            // For example, BurnHole gives "GalviTec.NET.Generic/BurnHole". Renaming an enum member
            // changes the category string.
            return CategoryPrefix + layer.ToString();
        }

        /// <summary>복구 시 정리용 — 본 모듈이 만든 카테고리만 지운다(사용자 표시 토글과 충돌 안 함).</summary>
        public static bool IsOwnedCategory(string category) {
            // Ordinal, case-sensitive prefix match. Null or empty returns false.
            return !string.IsNullOrEmpty(category)
                   && category.StartsWith(CategoryPrefix, StringComparison.Ordinal);
        }

        /// <summary>BURN shapeType → 레이어(OUTER_CONTOUR = 외곽선, HOLE = 홀, 그 외 = 기타).</summary>
        public static GenericDataLayer ClassifyBurn(string shape) {
            // Exact match after trimming and uppercasing, so " hole " gives BurnHole. Null gives
            // BurnOther.
            string s = Norm(shape);
            if (s == "OUTER_CONTOUR") return GenericDataLayer.BurnOuter;
            if (s == "HOLE") return GenericDataLayer.BurnHole;
            return GenericDataLayer.BurnOther;
        }

        /// <summary>
        /// Marking 엔티티 markingType → 레이어 라우팅. GSD 를 최우선으로 검사하고,
        /// 이어서 구조 부착선 / 곡가공 / 기준선 / 각도 순으로 토큰을 매칭하며,
        /// BEVEL_SYMBOL 은 심볼 레이어(SymBevel)로 분리한다.
        /// </summary>
        public static GenericDataLayer ClassifyMarking(string markingType) {
            // Tokens are matched as substrings, so check order decides overlaps. "GSD_FRAME" goes
            // to MarkGsd, and "FRAME_INCLINATION_ANGLE" goes to MarkStructure, not MarkAngle.
            string s = Norm(markingType);
            //  최우선: GSD
            if (s.IndexOf("GSD", StringComparison.Ordinal) >= 0) return GenericDataLayer.MarkGsd;
            //  부재 부착선(변형 철자까지 토큰 매칭)
            if (Any(s, "STIFFENER", "PANEL", "BRACKET", "LONG", "TRANS", "FRAME", "DOUBLING_PLATE",
                    "STRUCTURE", "ABUTTING", "ABUTING", "FOLDED_FLANGE", "SPIGOT_PLATE", "ADDED_CONTOUR",
                    "FACE_PLATE"))
                return GenericDataLayer.MarkStructure;
            //  곡가공/성형(곡률선·ROLL_AXIS·템플릿·스웨이징 등)
            if (Any(s, "KNUCKLE", "CURVATURE", "ROLL_AXIS", "TEMPLATE", "SWAGE", "SWEDGING",
                    "HULL_CURVE", "BENDING")) {
                // Within forming types, ANGLE wins. For example, CURVATURE_ANGLE becomes
                // MarkAngle.
                if (s.IndexOf("ANGLE", StringComparison.Ordinal) >= 0) return GenericDataLayer.MarkAngle; //  곡률각 입력 CURVATURE_ANGLE
                return GenericDataLayer.MarkForming;
            }
            //  기준선/원선
            if (Any(s, "BASE_LINE", "ALIGNMENT_LINE", "ORIGINAL_LINE", "WATERLINE", "METAL_TOUCHING", "REF_PLANE"))
                return GenericDataLayer.MarkBaseline;
            //  각도 표기
            if (Any(s, "INCLINATION_ANGLE", "ATTACHING_ANGLE")) return GenericDataLayer.MarkAngle;
            //  개선(베벨) 심볼 자체(BEVEL_SYMBOL) — 심볼 레이어
            if (s == "BEVEL_SYMBOL") return GenericDataLayer.SymBevel;
            //  그 외 기타 마킹
            return GenericDataLayer.MarkOther;
        }

        /// <summary>
        /// 제도 기하 entityType → 레이어(베벨/여유 심볼, CVBA 그래프, 곡가공, 기타).
        /// </summary>
        public static GenericDataLayer ClassifyGeometry(string geometryType) {
            string s = Norm(geometryType);
            // Symbol types need an exact match. KNUCKLE and ROLL_AXIS are matched anywhere in the
            // string.
            if (s == "BEVEL_SYMBOL") return GenericDataLayer.SymBevel;
            if (s == "EXCESS_SYMBOL") return GenericDataLayer.SymExcess;
            if (s == "CVBA_GRAPH") return GenericDataLayer.SymCvba;
            if (Any(s, "KNUCKLE", "ROLL_AXIS")) return GenericDataLayer.MarkForming;
            return GenericDataLayer.MarkOther;
        }

        /// <summary>
        /// 문자열 엔티티 stringType → 레이어(부재명/두께, 방향, 부재번호, 베벨각, 기타).
        /// </summary>
        public static GenericDataLayer ClassifyString(string stringType) {
            string s = Norm(stringType);
            // THICKNESS is a prefix match, so variants such as "THICKNESS_2" also land on
            // TextPart.
            if (s == "PART_NAME" || s.StartsWith("THICKNESS", StringComparison.Ordinal)) return GenericDataLayer.TextPart;
            if (s == "DIR_TOP" || s == "DIR_RIGHT") return GenericDataLayer.TextDir;
            if (s == "POSNO") return GenericDataLayer.TextPos;
            if (s == "BEVEL_ANGLE") return GenericDataLayer.TextBevel;
            return GenericDataLayer.TextOther;
        }

        /// <summary>
        /// 카테고리별 결정적 팔레트 색. 이름(공백 제거·대문자화)의 곱셈 해시로 팔레트에서 배정
        /// (같은 이름 = 항상 같은 색, 세션 간 유지).
        /// </summary>
        public static Color ColorForCategory(string key) {
            // Null or empty keys get the first palette color.
            if (string.IsNullOrEmpty(key)) return CategoryPalette[0];
            int h = 17;
            string s = key.Trim().ToUpperInvariant();
            // A hand-rolled hash keeps colors stable across processes, which string.GetHashCode
            // does not guarantee. For example, "a" becomes "A": 17 × 31 + 65 = 592, and 592 % 10 =
            // 2, the third color.
            for (int i = 0; i < s.Length; i++) h = h * 31 + s[i];
            if (h < 0) h = -h;
            return CategoryPalette[h % CategoryPalette.Length];
        }

        /// <summary>
        /// 두께 3단계 색 판. [min,max] 구간에서의 위치에 따라 최소 두께 = 파랑,
        /// 중앙 = 초록, 최대 두께 = 빨강 사이를 선형 보간한다(min >= max 이면 중앙색).
        /// </summary>
        public static Color ColorForThickness(double thickness, double min, double max) {
            // When max <= min, t stays 0.5, giving the middle green (130, 175, 110). Values
            // outside the range are clamped to the end colors.
            double t = 0.5;
            if (max > min) t = (thickness - min) / (max - min);
            if (t < 0.0) t = 0.0;
            if (t > 1.0) t = 1.0;
            int r, g, b;
            //  t < 0.5 는 파랑 → 초록, t >= 0.5 는 초록 → 빨강.
            if (t < 0.5) {
                // Example: min 10, max 20, thickness 12.5 gives t 0.25 and u 0.5, so the color is
                // (105, 158, 158).
                double u = t * 2.0;                       //  0(최소=파랑) … 1(중앙=초록)
                r = Lerp(80, 130, u);
                g = Lerp(140, 175, u);
                b = Lerp(205, 110, u);
            } else {
                double u = (t - 0.5) * 2.0;               //  0(중앙=초록) … 1(최대=빨강)
                r = Lerp(130, 200, u);
                g = Lerp(175, 110, u);
                b = Lerp(110, 95, u);
            }
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Math.Round rounds ties to even, so 157.5 becomes 158. The result is clamped to 0–255 so
        /// Color.FromArgb accepts it.
        /// </summary>
        static int Lerp(int a, int b, double t) {
            int v = (int)Math.Round(a + (b - a) * t);
            if (v < 0) v = 0;
            if (v > 255) v = 255;
            return v;
        }

        /// <summary>
        /// Null or empty becomes "", so the classifiers never call IndexOf on null.
        /// </summary>
        static string Norm(string s) {
            return string.IsNullOrEmpty(s) ? string.Empty : s.Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Ordinal substring test that returns true on the first token found. Token order inside
        /// one call does not matter.
        /// </summary>
        static bool Any(string s, params string[] tokens) {
            for (int i = 0; i < tokens.Length; i++) {
                if (s.IndexOf(tokens[i], StringComparison.Ordinal) >= 0) return true;
            }
            return false;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// 지면 "원기둥" 표시 레이어.
    ///  - 바운딩 링: FloorZ 평면에 상시 표시되는 원.
    ///  - 스템: 앵커에서 바닥까지 내려오는 수직선(옵션).
    ///  - 리플: 주기적으로 퍼져나가는 링 애니메이션.
    /// group 명칭으로 원기둥을 독립 관리한다.
    /// </summary>
    internal sealed class GroundRingLayer : IExternalRenderingLayer
    {
        private const uint GL_LINES        = 1;
        private const uint GL_LINE_LOOP    = 2;
        private const uint GL_LINE_STIPPLE = 0x0B24;
        private const int  Segments        = 72;
        internal const int MaxRings        = 256;

        // ── 상태 ────────────────────────────────────────────────
        private readonly object _Lock = new object();
        private readonly List<RingItem> _Rings = new List<RingItem>();
        private uint _NextId = 1;
        private readonly Stopwatch _Clock = Stopwatch.StartNew();

        // ── IExternalRenderingLayer ──────────────────────────────
        public string Key     { get { return "ground-ring"; } }
        public bool   Enabled { get; set; }

        // ── 리스트 조작 (외부 스레드 안전) ──────────────────────
        /// <summary>원기둥을 추가하고 고유 ID를 반환한다. MaxRings 초과 시 0.</summary>
        public uint AddRing(Vector3 anchor, float floorZ, float radiusMm,
                            float lineWidth, float r, float g, float b,
                            int rippleCount, int periodMs, bool showStem,
                            bool alwaysOnTop, string group)
        {
            lock (_Lock)
            {
                // Ids start at 1, so 0 is left free to signal a full list.
                if (_Rings.Count >= MaxRings) return 0;
                var ring = new RingItem();
                ring.Id          = _NextId++;
                ring.AnchorX     = anchor.X;
                ring.AnchorY     = anchor.Y;
                ring.AnchorZ     = anchor.Z;
                ring.FloorZ      = floorZ;
                ring.RadiusMm    = radiusMm;
                ring.LineWidth   = lineWidth;
                ring.ColR        = r;
                ring.ColG        = g;
                ring.ColB        = b;
                ring.RippleCount = rippleCount;
                // 리플 타이밍은 인스턴스마다 흩뿌려 동조화(여러 링이 한꺼번에
                // 퍼졌다 사라지는 현상)를 제거한다.
                // 각 링의 주기는 ring id로부터 결정론적으로 ±12% 변동시킨다.
                if (periodMs > 0)
                {
                    // Hash01 returns a value in [0, 1], so the factor stays between 0.88 and 1.12.
                    // A requested 1000 ms becomes a period between 880 and 1120 ms that is fixed
                    // for this id.
                    float varFactor = 0.88f + 0.24f * Hash01(ring.Id * 29u); // 0.88 ~ 1.12
                    // The cast truncates. A requested period of 1 ms becomes 0 here, and then the
                    // ring draws no ripples even though RippleCount > 0.
                    ring.PeriodMs = (int)(periodMs * varFactor);
                    // Ids are multiplied in uint, so large ids wrap instead of throwing. The
                    // modulo keeps the offset in [0, PeriodMs). Example: id 3 and PeriodMs 1000
                    // give 411 ms.
                    ring.PhaseMs  = ring.PeriodMs > 0 ? (int)((ring.Id * 137u) % (uint)ring.PeriodMs) : 0;
                }
                else
                {
                    // A zero or negative period is stored as given, and it disables the ripples.
                    ring.PeriodMs = periodMs;
                    ring.PhaseMs  = 0;
                }
                ring.ShowStem    = showStem;
                ring.AlwaysOnTop = alwaysOnTop;
                ring.Group       = group;
                _Rings.Add(ring);
                return ring.Id;
            }
        }

        /// <summary>id로 원기둥을 제거한다. 찾으면 true.</summary>
        public bool RemoveRing(uint id)
        {
            lock (_Lock)
            {
                for (int i = 0; i < _Rings.Count; i++)
                    if (_Rings[i].Id == id) { _Rings.RemoveAt(i); return true; }
            }
            return false;
        }

        /// <summary>모든 원기둥을 제거한다.</summary>
        public void ClearRings()
        {
            ClearRings(null);
        }

        /// <summary>
        /// group 명칭이 일치하는 원기둥만 제거한다.
        /// group == null 이면 모든 원기둥을 제거한다.
        /// </summary>
        public void ClearRings(string group)
        {
            lock (_Lock)
            {
                // The loop runs backwards so RemoveAt does not shift unvisited items. Rings added
                // with a null group match no named group, so only a full clear or RemoveRing
                // removes them.
                for (int i = _Rings.Count - 1; i >= 0; i--)
                    if (group == null || string.Equals(_Rings[i].Group, group, StringComparison.Ordinal))
                        _Rings.RemoveAt(i);
            }
        }

        /// <summary>현재 원기둥 수.</summary>
        public int Count { get { lock (_Lock) return _Rings.Count; } }

        /// <summary>애니메이션 기둥(RippleCount>0)을 하나라도 포함하는지 (매 프레임 리드로 판단).</summary>
        public bool HasAnimating
        {
            get
            {
                lock (_Lock)
                {
                    for (int i = 0; i < _Rings.Count; i++)
                        if (_Rings[i].RippleCount > 0) return true;
                }
                return false;
            }
        }

        // ── 정적 조회 (외부 스레드 안전) ───────────────────────
        /// <summary>원기둥 footprint(x,y,반경) 스냅샷 — 월드 공간 판정용.</summary>
        public struct RingRegion
        {
            public float AnchorX;
            public float AnchorY;
            public float AnchorZ;
            public float FloorZ;
            public float RadiusMm;
        }

        public List<RingRegion> GetRegionSnapshot()
        {
            lock (_Lock)
            {
                // The caller gets a new list, so changing it does not affect the layer.
                var result = new List<RingRegion>(_Rings.Count);
                for (int i = 0; i < _Rings.Count; i++)
                {
                    var r = _Rings[i];
                    RingRegion reg;
                    reg.AnchorX = r.AnchorX;
                    reg.AnchorY = r.AnchorY;
                    reg.AnchorZ = r.AnchorZ;
                    reg.FloorZ = r.FloorZ;
                    reg.RadiusMm = r.RadiusMm;
                    result.Add(reg);
                }
                return result;
            }
        }

        /// <summary>원기둥을 그린다. 예외가 렌더 스레드로 전파되지 않도록 전체 본체를 try/catch로 감싼다.</summary>
        public void OnDraw(ExternalRenderingContext context)
        {
            try
            {
                // 스냅샷
                Snap[] snaps;
                // Values are copied under the lock so all GL calls run without holding it. Other
                // threads are then blocked only for the copy.
                lock (_Lock)
                {
                    snaps = new Snap[_Rings.Count];
                    for (int i = 0; i < _Rings.Count; i++)
                    {
                        var r = _Rings[i];
                        snaps[i].AnchorX     = r.AnchorX;
                        snaps[i].AnchorY     = r.AnchorY;
                        snaps[i].AnchorZ     = r.AnchorZ;
                        snaps[i].FloorZ      = r.FloorZ;
                        snaps[i].RadiusMm    = r.RadiusMm;
                        snaps[i].LineWidth   = r.LineWidth;
                        snaps[i].ColR        = r.ColR;
                        snaps[i].ColG        = r.ColG;
                        snaps[i].ColB        = r.ColB;
                        snaps[i].RippleCount = r.RippleCount;
                        snaps[i].PeriodMs    = r.PeriodMs;
                        snaps[i].PhaseMs     = r.PhaseMs;
                        snaps[i].ShowStem    = r.ShowStem;
                        snaps[i].AlwaysOnTop = r.AlwaysOnTop;
                    }
                }
                // An empty list returns before any GL state is touched.
                if (snaps.Length == 0) return;

                // Time is measured in seconds since the layer was created, at millisecond
                // resolution.
                double now         = _Clock.ElapsedMilliseconds / 1000.0;
                // A zero or negative scale falls back to 1 so lines never get a zero width.
                float lineScale    = context.RenderScale > 0f ? context.RenderScale : 1f;

                // This state is set once for every ring. Blending is off and alpha is always 1, so
                // rings draw opaque.
                GLNativeMethods.glDisable(GLNativeMethods.GL_TEXTURE_2D);
                GLNativeMethods.glEnable(GLNativeMethods.GL_DEPTH_TEST);
                GLNativeMethods.glDepthFunc(GLNativeMethods.GL_LEQUAL);
                GLNativeMethods.glDepthMask(1);
                GLNativeMethods.glDisable(GLNativeMethods.GL_BLEND);

                for (int i = 0; i < snaps.Length; i++)
                {
                    var s = snaps[i];
                    // This skip happens before the depth range is changed, so no restore is needed
                    // on this path.
                    if (s.RadiusMm <= 0f) continue;

                    // "항상 맨 앞" 레이어: 깊이 테스트는 유지하되 깊이 값을 0으로 만들어
                    // 모든 지오메트리보다 가깝게 잡힌다 → 오클루전으로 숨겨지지 않는다.
                    // 재설정을 빠뜨려 다른 기둥에 상속되는 사고를 방지하기 위해 항상 원복한다.
                    if (s.AlwaysOnTop)
                        GLNativeMethods.glDepthRange(0.0, 0.0);

                    GLNativeMethods.glColor4f(s.ColR, s.ColG, s.ColB, 1f);
                    GLNativeMethods.glLineWidth(s.LineWidth * lineScale);

                    // 1) 기둥 바운딩 링 (FloorZ 평면)
                    DrawCircle(s.AnchorX, s.AnchorY, s.FloorZ, s.RadiusMm);

                    // 2) 수직 스템 (앵커 → 바닥)
                    if (s.ShowStem && s.AnchorZ > s.FloorZ)
                    {
                        GLNativeMethods.glBegin(GL_LINES);
                        GLNativeMethods.glVertex3f(s.AnchorX, s.AnchorY, s.AnchorZ);
                        GLNativeMethods.glVertex3f(s.AnchorX, s.AnchorY, s.FloorZ);
                        GLNativeMethods.glEnd();
                    }

                    // 3) 발밑 리플 애니메이션
                    if (s.RippleCount > 0 && s.PeriodMs > 0)
                    {
                        // This is the elapsed time measured in periods. Example: now 2.5 s, phase
                        // 0.3 s and period 1.0 s give 2.8. With RippleCount 3, the ripples sit at
                        // the fractions 0.8, 0.133 and 0.467, evenly spaced across one period.
                        double pulsesLoop = (now + (s.PhaseMs / 1000.0)) / (s.PeriodMs / 1000.0);
                        for (int k = 0; k < s.RippleCount; k++)
                        {
                            double t   = pulsesLoop + (double)k / s.RippleCount;
                            float  pct = (float)(t - Math.Floor(t));
                            if (pct < 0.02f) continue; // 리셋 지점 — 뚜꺽거림 방지

                            // The ripple grows from the centre out to the bounding ring and never
                            // passes it.
                            float expandR = s.RadiusMm * pct;

                            // 먼 링일수록 드문드문 끊기는 스티플로 원근감을 준다
                            ApplyRippleStipple(pct);
                            DrawCircle(s.AnchorX, s.AnchorY, s.FloorZ, expandR);
                        }
                        // ApplyRippleStipple can leave stipple enabled after the last ripple.
                        // Turning it off here keeps the next ring's bounding circle solid.
                        GLNativeMethods.glDisable(GL_LINE_STIPPLE);
                    }

                    // 상태 원복 — 항상 실행하여 다음 기둥/다른 레이어로 새지 않게 한다.
                    if (s.AlwaysOnTop)
                        GLNativeMethods.glDepthRange(0.0, 1.0);
                }

                // Line width and colour are reset to their defaults so later layers do not inherit
                // this layer's values.
                GLNativeMethods.glLineWidth(1f);
                GLNativeMethods.glColor4f(1f, 1f, 1f, 1f);
            }
            catch (Exception)
            {
                // 렌더 스레드에 예외가 새지 않게 여기서 삼킨다.
                // 일시적 실패는 다음 프레임에 그대로 복구되므로 로그 없이 진행.
            }
        }

        // 리플 진행에 따라 스티플 패턴 변경:
        // 애니가 끝(pct=1)날 때 가장 약하고(점선) 시작(pct=0)으로 갈수록 진해진다(연속선).
        private static void ApplyRippleStipple(float phase)
        {
            // Below 0.55 the line is solid. From 0.55 to 0.70 the pattern is 0xEEEE, then 0xCCCC
            // up to 0.85, then 0x8888. Factor 2 doubles each bit's length.
            if (phase < 0.55f)
            {
                GLNativeMethods.glDisable(GL_LINE_STIPPLE); // 진해진 구간 — 연속선
                return;
            }

            ushort pattern;
            if (phase < 0.70f) pattern = 0xEEEE; // 1110 1110 1110 1110
            else if (phase < 0.85f) pattern = 0xCCCC; // 1100 1100 1100 1100
            else pattern = 0x8888; // 1000 1000 1000 1000 — 가장 약한 점선

            GLNativeMethods.glEnable(GL_LINE_STIPPLE);
            LineStipple(2, pattern);
        }

        // 원 닫힘 라인 루프 (평면 Z = z, radius mm)
        private static void DrawCircle(float cx, float cy, float z, float radius)
        {
            GLNativeMethods.glBegin(GL_LINE_LOOP);
            for (int i = 0; i < Segments; i++)
            {
                // 72 segments give 5 degrees per step. LINE_LOOP closes the last vertex back to
                // the first.
                double angle = 2.0 * Math.PI * i / Segments;
                GLNativeMethods.glVertex3f(
                    cx + (float)(Math.Cos(angle) * radius),
                    cy + (float)(Math.Sin(angle) * radius),
                    z);
            }
            GLNativeMethods.glEnd();
        }

        // ── 내부 클래스 ──────────────────────────────────────────
        private sealed class RingItem
        {
            public uint   Id;
            public float  AnchorX;
            public float  AnchorY;
            public float  AnchorZ;
            public float  FloorZ;
            public float  RadiusMm;
            public float  LineWidth;
            public float  ColR;
            public float  ColG;
            public float  ColB;
            public int    RippleCount;
            public int    PeriodMs;
            public long   PhaseMs;
            public bool   ShowStem;
            public bool   AlwaysOnTop;
            /// <summary>분류 명칭. 그룹 관리 및 Clear 선별용.</summary>
            public string Group;
        }

        /// <summary>렌더 스레드에서 안전하게 읽기 위한 불변 스냅샷.</summary>
        private struct Snap
        {
            public float  AnchorX;
            public float  AnchorY;
            public float  AnchorZ;
            public float  FloorZ;
            public float  RadiusMm;
            public float  LineWidth;
            public float  ColR;
            public float  ColG;
            public float  ColB;
            public int    RippleCount;
            public int    PeriodMs;
            public long   PhaseMs;
            public bool   ShowStem;
            public bool   AlwaysOnTop;
        }

        [DllImport("opengl32.dll", EntryPoint = "glLineStipple")]
        private static extern void LineStipple(int factor, ushort pattern);

        // Deterministic integer hash (Wang hash style)
        // Returns value in [0, 1] range based on input 32-bit seed.
        // No global Random dependencies, preventing cross-thread lock contention.
        private static float Hash01(uint n)
        {
            n = (n ^ 61u) ^ (n >> 16);
            n = n + (n << 3);
            n = n ^ (n >> 4);
            n = n * 668265261u;
            n = n ^ (n >> 15);
            // Only the low 16 bits are kept. Dividing by 65535 maps 0 to 0 and 0xFFFF to exactly
            // 1.
            return (float)(n & 0xFFFF) / 65535.0f;
        }
    }
}

using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// EmitParticles 의 프리셋 베이스.
    /// </summary>
    public class ParticleOptions
    {
        /// <summary>점/성형 또는 유선형 라인</summary>
        public ParticleShape Shape { get; set; }
        /// <summary>초당 방출 개수</summary>
        public int RatePerSec { get; set; }
        /// <summary>수명 최소(초)</summary>
        public float LifetimeMinSec { get; set; }
        /// <summary>수명 최대(초)</summary>
        public float LifetimeMaxSec { get; set; }
        /// <summary>속도 최소(mm/s)</summary>
        public float SpeedMinMmPerSec { get; set; }
        /// <summary>속도 최대(mm/s)</summary>
        public float SpeedMaxMmPerSec { get; set; }
        /// <summary>방출 기본 방향</summary>
        public Vector3D Direction { get; set; }
        /// <summary>방출 콘 각도(도). 0=한방향</summary>
        public float ConeAngleDeg { get; set; }
        /// <summary>중력 (+Z가 위 → 위로 떠오르려면 양수)</summary>
        public float GravityMmPerSec2 { get; set; }
        /// <summary>감쇠 계수(1/s)</summary>
        public float DragPerSec { get; set; }
        /// <summary>시작 색</summary>
        public Color StartColor { get; set; }
        /// <summary>끝 색</summary>
        public Color EndColor { get; set; }
        /// <summary>파티클 크기(mm). Streak 에선 머리-꼬리 폭.</summary>
        public float ParticleSizeMm { get; set; }
        /// <summary>Streak 선길이(s). shape=Streak 일 때만.</summary>
        public float StreakSeconds { get; set; }
        /// <summary>선폭(px). shape=Streak 일 때만.</summary>
        public float LineWidth { get; set; }
        /// <summary>
        /// 파티클 자연 만료 시간(ms). 0이면 각 파티클의 Lifetime(초)을 사용.
        /// 양수면 해당 시간만큼만 지속되고, 그 후 Stop 이 호출되지 않아도 자동 정리.
        /// </summary>
        public int ExpireMs { get; set; }
        /// <summary>
        /// 파티클 그룹명. 같은 그룹명으로 EmitParticles를 여러 번 호출하면
        /// 기존 이미터의 설정만 갱신된다. null이면 그룹이 없는 단일 이미터.
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// The parameterless constructor uses the Smoke preset.
        /// </summary>
        public ParticleOptions()
            : this(ParticlePreset.Smoke) { }

        /// <summary>
        /// ExpireMs and Group are reset first for every preset; the switch then sets every
        /// remaining option. Each preset keeps its minimum lifetime and speed at or below the
        /// maximum.
        /// </summary>
        public ParticleOptions(ParticlePreset preset)
        {
            this.ExpireMs = 0;
            this.Group = null;

            switch (preset)
            {
                // Streak fields are set in every preset, but per their docs they only matter when
                // Shape is Streak.
                case ParticlePreset.Sparks:
                    this.Shape = ParticleShape.Streak;
                    this.RatePerSec = 420;
                    this.LifetimeMinSec = 0.25f; this.LifetimeMaxSec = 1.0f;
                    this.SpeedMinMmPerSec = 400f; this.SpeedMaxMmPerSec = 2500f;
                    this.Direction = new Vector3D(0, 0, 1); this.ConeAngleDeg = 60f;
                    // -9810 mm/s² is 9.81 m/s² of downward gravity in the millimetre units used
                    // here.
                    this.GravityMmPerSec2 = -9810f; this.DragPerSec = 0f;
                    this.StartColor = Color.FromArgb(255, 255, 240);
                    this.EndColor = Color.FromArgb(255, 60, 10);
                    this.ParticleSizeMm = 100f; this.StreakSeconds = 0.02f; this.LineWidth = 2f;
                    break;

                case ParticlePreset.Steam:
                    this.Shape = ParticleShape.Point;
                    this.RatePerSec = 70;
                    this.LifetimeMinSec = 1.4f; this.LifetimeMaxSec = 2.8f;
                    this.SpeedMinMmPerSec = 700f; this.SpeedMaxMmPerSec = 1600f;
                    this.Direction = new Vector3D(0, 0, 1); this.ConeAngleDeg = 22f;
                    // Positive gravity pushes particles toward +Z, so steam rises. Drag of 0.15/s
                    // slows it gradually.
                    this.GravityMmPerSec2 = 500f; this.DragPerSec = 0.15f;
                    this.StartColor = Color.FromArgb(235, 238, 242);
                    this.EndColor = Color.FromArgb(180, 185, 195);
                    this.ParticleSizeMm = 450f; this.StreakSeconds = 0.02f; this.LineWidth = 2f;
                    break;

                case ParticlePreset.Drip:
                    this.Shape = ParticleShape.Streak;
                    this.RatePerSec = 12;
                    this.LifetimeMinSec = 1.0f; this.LifetimeMaxSec = 2.0f;
                    this.SpeedMinMmPerSec = 50f; this.SpeedMaxMmPerSec = 200f;
                    // Drip emits downward along -Z in a narrow 8° cone, and gravity then
                    // accelerates it.
                    this.Direction = new Vector3D(0, 0, -1); this.ConeAngleDeg = 8f;
                    this.GravityMmPerSec2 = -9810f; this.DragPerSec = 0f;
                    this.StartColor = Color.FromArgb(140, 190, 235);
                    this.EndColor = Color.FromArgb(90, 140, 200);
                    this.ParticleSizeMm = 100f; this.StreakSeconds = 0.04f; this.LineWidth = 3f;
                    break;

                // Smoke and any unlisted preset value fall through to this branch.
                default:
                    this.Shape = ParticleShape.Point;
                    this.RatePerSec = 55;
                    this.LifetimeMinSec = 2.0f; this.LifetimeMaxSec = 4.5f;
                    this.SpeedMinMmPerSec = 350f; this.SpeedMaxMmPerSec = 1000f;
                    this.Direction = new Vector3D(0, 0, 1); this.ConeAngleDeg = 30f;
                    this.GravityMmPerSec2 = 250f; this.DragPerSec = 0.2f;
                    this.StartColor = Color.FromArgb(120, 120, 125);
                    this.EndColor = Color.FromArgb(60, 60, 65);
                    this.ParticleSizeMm = 600f; this.StreakSeconds = 0.02f; this.LineWidth = 2f;
                    break;
            }
        }
    }

    /// <summary>
    /// DrawPathLine 의 스타일 옵션.
    /// </summary>
    public class PathLineOptions
    {
        /// <summary>선 색상</summary>
        public Color Color { get; set; }
        /// <summary>선 두께(px)</summary>
        public float LineWidth { get; set; }
        /// <summary>점선 주기 길이(mm). 한 주기 = 선 구간 + 공백 구간</summary>
        public float PatternLengthMm { get; set; }
        /// <summary>공백 비율 (0.0=공백없음 ~ 1.0=전부 공백, 0.5=절반선/절반공백)</summary>
        public float GapRatio { get; set; }
        /// <summary>점선 흐름 속도(mm/s)</summary>
        public float SpeedMmPerSec { get; set; }
        /// <summary>끝점에 방향 화살표(화면 고정 크기) 표시</summary>
        public bool ShowArrow { get; set; }
        /// <summary>화살표 크기(mm). 0이면 PatternLengthMm/2.</summary>
        public float ArrowSizeMm { get; set; }
        /// <summary>깊이와 무관하게 항상 앞에 표시</summary>
        public bool AlwaysOnTop { get; set; }
        /// <summary>
        /// 자연 만료 시간(ms). 0이면 영구.
        /// 양수면 해당 시간만큼만 표시 후 자동 정리 — Stop 없이도 끝남.
        /// </summary>
        public int ExpireMs { get; set; }
        /// <summary>
        /// 그룹명. 같은 그룹이면 DrawPathLine을 다시 호출해도 새 이펙트가 만들어지지 않고
        /// 기존 라인의 지속시간·점선 주기·속도·색상 등 설정이 현재 옵션으로 갱신된다.
        /// null이면 그룹 없음(중복 허용).
        /// </summary>
        public string Group { get; set; }

        public PathLineOptions()
        {
            // Defaults: a 500 mm pattern with GapRatio 0.5 gives a 250 mm dash and a 250 mm gap.
            // At 800 mm/s one pattern passes in 0.625 s.
            this.Color = Color.FromArgb(0, 200, 255);
            this.LineWidth = 3f;
            this.PatternLengthMm = 500f;
            this.GapRatio = 0.5f;
            this.SpeedMmPerSec = 800f;     // 명시 기본값 (점선 흐름)
            this.ShowArrow = true;
            // 0 means the arrow uses PatternLengthMm/2, which is 250 mm with these defaults.
            this.ArrowSizeMm = 0f;
            this.AlwaysOnTop = true;
            this.ExpireMs = 0;
            this.Group = null;
        }
    }
}

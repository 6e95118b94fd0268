/*
 * Draws animated gas clouds as a depth-tested layer. Callers add and remove clouds in a
 * lock-guarded list, and each frame OnDraw copies that list into Snap values and renders every
 * cloud with a positive period as up to nine sphere lobes. One unit sphere mesh, built in the
 * static constructor, is shared through the static _Kit, and each lobe changes only the center,
 * radius, colour and alpha uniforms before one DrawElements call. Hash01 seeded by the cloud id
 * fixes each lobe's placement, phase and tint, so a cloud keeps its layout across frames while the
 * Stopwatch drives growth and fades.
 */
namespace GalviTec.NET.Rendering;

using System;
using System.Diagnostics;
using System.Numerics;

/// <summary>
/// 3D 가스 구름 레이어 (가스 확산 해석 시각화).
/// 단위 구(unit sphere) 메시를 한 번 만들어 두고, 구름마다 로브 9개를 유니폼(중심·반경·색·알파)만
/// 바꿔 가며 DrawElements 로 하나씩 그린다.
///  - 확산(빠르게 커지다 천천히 멈춤): p = 1-(1-o)^2.
///  - 불투명도 페이드(페이드인 0~15%, 유지, 페이드아웃 70~100%).
///  - 로브별 위치·색 편차, 셰이더 3D 값잡음으로 표면 요철과 밀도 변화,
///    화면 좌표 해시 기반 discard 로 반투명을 표현한다.
/// </summary>
internal sealed class GasCloudLayer : IExternalRenderingLayer
{
    public string Key => "gas-cloud";

    public bool Enabled { get; set; }

    private const int Lobes = 9;                 // 로브 수
    internal const int MaxClouds = 64;           // 구름 수 상한
    private const int Stacks = 16;               // 단위 구 단면
    private const int Slices = 24;

    // ───────── 렌더링 ─────────

    private static readonly GlShaderKit _Kit = new(
        debugTag: "GasCloud",
        vertexSource: VertexSource,
        fragmentSource: FragmentSource,
        attribs: new[] { new GlVertexAttrib(0, 3, 0) },
        strideBytes: 12,
        uniformNames: new[]
        {
            "uView", "uProj", "uCenter", "uRadius", "uColor", "uAlpha", "uTime", "uNoiseScale",
        });

    /// <summary>
    /// These positions index the uniformNames array passed to _Kit, so the two must stay in the
    /// same order; adding a uniform means appending to both.
    /// </summary>
    private const int UView = 0;
    private const int UProj = 1;
    private const int UCenter = 2;
    private const int URadius = 3;
    private const int UColor = 4;
    private const int UAlpha = 5;
    private const int UTime = 6;
    private const int UNoiseScale = 7;

    /// <summary>
    /// Runs once for all instances because _Kit is static. Only the CPU-side mesh is registered
    /// here; the GPU upload waits for the first successful Use in each GL context, since no context
    /// may be current at type initialisation.
    /// </summary>
    static GasCloudLayer()
    {
        GlSphereMesh.Build(Stacks, Slices, out var meshVertices, out var meshIndices);
        _Kit.SetStaticMesh(meshVertices, meshIndices);
    }

    // ───────── 구름(이펙트) 리스트 ─────────

    private readonly object _Lock = new();
    /// <summary>
    /// Guarded by _Lock in every member, because clouds may be added or removed on threads other
    /// than the render thread.
    /// </summary>
    private readonly System.Collections.Generic.List<CloudItem> _Clouds = new();
    /// <summary>
    /// Starts at 1 so that 0 can serve as AddCloud's "list full" result.
    /// </summary>
    private uint _NextId = 1;

    /// <summary>구름을 추가한다. 상한(MaxClouds)에 도달하면 0을 반환한다.</summary>
    public uint AddCloud(
        Vector3 center, float minR, float maxR, int periodMs,
        float r, float g, float b, float opacity, string group)
    {
        lock (_Lock)
        {
            // At 64 clouds the call adds nothing and returns 0.
            if (_Clouds.Count >= MaxClouds) return 0;
            var cloud = new CloudItem
            {
                Id = _NextId++,
                Center = center,
                MinR = minR,
                MaxR = maxR,
                PeriodMs = periodMs,
                ColR = r,
                ColG = g,
                ColB = b,
                Opacity = opacity,
                Group = group,
            };
            // Offsets each cloud's start in its cycle by its id: with Id 3 and PeriodMs 1000 the
            // phase is 411 ms. A non-positive period gets phase 0, and OnDraw skips such clouds
            // entirely.
            cloud.PhaseMs = periodMs > 0 ? cloud.Id * 137u % (uint)periodMs : 0;
            _Clouds.Add(cloud);
            return cloud.Id;
        }
    }

    public bool RemoveCloud(uint id)
    {
        lock (_Lock)
        {
            // Linear search by id; only the first match is removed, and an unknown id returns
            // false.
            for (int i = 0; i < _Clouds.Count; i++)
            {
                if (_Clouds[i].Id == id)
                {
                    _Clouds.RemoveAt(i);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>group: null = 전체.</summary>
    public int ClearClouds(string group)
    {
        int n = 0;
        lock (_Lock)
        {
            // Walks backwards so that RemoveAt does not shift entries that are yet to be checked.
            for (int i = _Clouds.Count - 1; i >= 0; i--)
            {
                // A null argument removes every cloud. Otherwise the match is ordinal and
                // case-sensitive, and a cloud whose Group is null is removed only by a null
                // argument.
                if (group == null || string.Equals(_Clouds[i].Group, group, StringComparison.Ordinal))
                {
                    _Clouds.RemoveAt(i);
                    n++;
                }
            }
        }
        return n;
    }

    public int CloudCount { get { lock (_Lock) return _Clouds.Count; } }

    private sealed class CloudItem
    {
        public uint Id;
        public Vector3 Center;
        public float MinR;
        public float MaxR;
        public int PeriodMs;
        public float ColR, ColG, ColB;
        public float Opacity;
        public long PhaseMs; // 시작 위상(ms) — 구름마다 애니메이션 주기를 어긋나게 한다
        public string Group;
    }

    /// <summary>
    /// 렌더 스레드용 스냅샷 — 잠금 안에서 구름 목록을 복사해 두고 잠금 밖에서 그린다.
    /// </summary>
    private struct Snap
    {
        public uint Seed;
        public Vector3 Center;
        public float MinR;
        public float MaxR;
        public int PeriodMs;
        public float ColR, ColG, ColB;
        public float Opacity;
        public long PhaseMs;
    }

    /// <summary>구름 중심 목록과 구름들 중 가장 큰 최대 반경(MaxR)을 돌려준다.</summary>
    public void GetRegionSnapshot(System.Collections.Generic.List<Vector3> centers, out float maxRadius)
    {
        maxRadius = 0f;
        // Appends to the caller's list without clearing it; a null list or an empty cloud set
        // leaves maxRadius at 0.
        if (centers == null) return;
        lock (_Lock)
        {
            for (int i = 0; i < _Clouds.Count; i++)
            {
                centers.Add(_Clouds[i].Center);
                if (_Clouds[i].MaxR > maxRadius) maxRadius = _Clouds[i].MaxR;
            }
        }
    }

    public void OnDraw(ExternalRenderingContext context)
    {
        try
        {
            // Returns before touching any GL state when the extension entry points could not be
            // resolved.
            if (!GlEntry.EnsureLoaded()) return;

            Snap[] snaps;
            // The copy is made under the lock and the GL calls happen outside it, so the list can
            // change on other threads without blocking on or disturbing a frame in progress.
            lock (_Lock)
            {
                snaps = new Snap[_Clouds.Count];
                for (int i = 0; i < _Clouds.Count; i++)
                {
                    var c = _Clouds[i];
                    // The id becomes the hash seed, which keeps each lobe's jitter identical from
                    // frame to frame for the life of the cloud.
                    snaps[i].Seed = c.Id;
                    snaps[i].Center = c.Center;
                    snaps[i].MinR = c.MinR;
                    snaps[i].MaxR = c.MaxR;
                    snaps[i].PeriodMs = c.PeriodMs;
                    snaps[i].ColR = c.ColR;
                    snaps[i].ColG = c.ColG;
                    snaps[i].ColB = c.ColB;
                    snaps[i].Opacity = c.Opacity;
                    snaps[i].PhaseMs = c.PhaseMs;
                }
            }
            if (snaps.Length == 0) return;
            long nowMs = _Clock.ElapsedMilliseconds;

            GlEntry.BindFramebuffer(GlEntry.GL_FRAMEBUFFER, context.FramebufferID);
            GlEntry.Viewport(0, 0, context.Width, context.Height);
            // Depth test and depth writes on with blending off: the shader outputs only opaque
            // fragments or discards them, so lobes need no back-to-front sorting.
            GlEntry.Enable(GlEntry.GL_DEPTH_TEST);
            GlEntry.DepthMask(true);
            GlEntry.Disable(GlEntry.GL_BLEND);

            // If the program failed to build, the return still passes through finally, whose
            // Restore call is a no-op when nothing was activated.
            if (!_Kit.Use()) return;
            _Kit.Matrix4(UView, context.ViewMatrix);
            _Kit.Matrix4(UProj, context.ProjectionMatrix);
            _Kit.Float(UTime, nowMs / 1000.0f);

            for (int s = 0; s < snaps.Length; s++)
            {
                var c = snaps[s];
                // A zero or negative period would make the modulo below divide by zero, so such
                // clouds are never drawn.
                if (c.PeriodMs <= 0) continue;
                float maxRadius = c.MaxR;

                // Scales world positions so the noise pattern has about the same number of
                // features per cloud whatever its size.
                _Kit.Float(UNoiseScale, 1.8f / maxRadius);
                for (int l = 0; l < Lobes; l++)
                {
                    float hx = Hash01(c.Seed * 31u + (uint)(l * 101));
                    float hy = Hash01(c.Seed * 53u + (uint)(l * 197));
                    float hz = Hash01(c.Seed * 97u + (uint)(l * 293));
                    long lobePeriod = c.PeriodMs;
                    // Spreads the nine lobes evenly through the period and adds up to 300 ms of
                    // jitter: with a 9000 ms period, lobe 3 runs 3000 ms plus jitter after lobe 0.
                    long lobePhase = c.PhaseMs
                        + (long)(lobePeriod * (l / (float)Lobes))
                        + (long)(Hash01(c.Seed * 17u + (uint)(l * 61)) * 300f);
                    // Both operands are non-negative, so o always lies in [0, 1).
                    float o = (float)((nowMs + lobePhase) % lobePeriod) / (float)lobePeriod;
                    // Ease-out growth: o = 0.5 gives p = 0.75, and o near 1 gives p near 1.
                    float p = 1f - (1f - o) * (1f - o);
                    float fadeIn = o < 0.15f ? o / 0.15f : 1f;
                    // The fades are linear ramps: o = 0.075 gives fadeIn 0.5 and o = 0.85 gives
                    // fadeOut 0.5, so alpha falls to 0 at both ends of each cycle.
                    float fadeOut = o > 0.7f ? (1f - o) / 0.3f : 1f;
                    // 로브별 불투명도 편차 계수(0.55~1.10)
                    float sizeVar = 0.55f + 0.55f * Hash01(c.Seed * 131u + (uint)(l * 389));
                    float alpha = c.Opacity * fadeIn * fadeOut * sizeVar;
                    // Lobes this faint are skipped rather than drawn; the shader would discard
                    // almost all of their pixels anyway.
                    if (alpha < 0.02f) continue;
                    // 로브별 색 밝기 변이(0.92~1.04)
                    float variation = 0.92f + 0.12f * Hash01(c.Seed * 173u + (uint)(l * 449));

                    double theta = hx * Math.PI * 2;
                    // Horizontal offset grows with p from 0.2·MaxR to 0.7·MaxR, and hy scales it
                    // by a factor between 0.5 and 1.
                    float spread = maxRadius * (0.20f + 0.50f * p) * (0.5f + 0.5f * hy);
                    float px = c.Center.X + spread * (float)Math.Cos(theta);
                    float py = c.Center.Y + spread * (float)Math.Sin(theta);
                    // Height starts slightly off center according to hz and rises by up to
                    // 0.22·MaxR as the lobe grows.
                    float pz = c.Center.Z + maxRadius * ((hz - 0.3f) * 0.20f + 0.22f * p);
                    // Linear interpolation of the lobe radius from 0.6·MinR at p = 0 to 0.6·MaxR
                    // at p = 1.
                    float r = c.MinR * 0.6f + (maxRadius * 0.6f - c.MinR * 0.6f) * p;

                    _Kit.Vec3(UCenter, px, py, pz);
                    _Kit.Float(URadius, r);
                    _Kit.Vec3(UColor, c.ColR * variation, c.ColG * variation, c.ColB * variation);
                    _Kit.Float(UAlpha, alpha);
                    _Kit.DrawElements(GlEntry.GL_TRIANGLES);
                }
            }
        }
        catch (Exception)
        {
            // GL 드로우 실패가 렌더 루프 전체로 전파되지 않도록 프레임 단위로 무시
        }
        finally
        {
            // Runs on every exit path, including the early returns and swallowed exceptions, so
            // the program and VAO are unbound again.
            _Kit.Restore();
        }
    }

    /// <summary>
    /// Integer bit mixing by shifts, xors and multiplies; the low 16 bits are mapped to [0, 1], so
    /// equal inputs always give equal results.
    /// </summary>
    private static float Hash01(uint n)
    {
        n = (n ^ 61) ^ (n >> 16);
        n *= 9;
        n ^= n >> 4;
        n *= 0x27d4eb2d;
        n ^= n >> 15;
        return (n & 0xffff) / 65535f;
    }

    /// <summary>
    /// Shared time base for lobe cycles and shader noise animation; it starts when the layer is
    /// constructed.
    /// </summary>
    private readonly Stopwatch _Clock = Stopwatch.StartNew();

    // ───────── 셰이더 ─────────

    private const string VertexSource = @"#version 330 core
layout(location = 0) in vec3 aPos;
uniform mat4 uView;
uniform mat4 uProj;
uniform vec3 uCenter;
uniform float uRadius;
uniform float uTime;
out vec3 vWorld;
out float vFacing;
out float vShade;
float hash(vec3 p) { return fract(sin(dot(p, vec3(127.1, 311.7, 74.7))) * 43758.5453); }
float vnoise(vec3 p) {
    vec3 i = floor(p);
    vec3 f = fract(p);
    vec3 u = f * f * (3.0 - 2.0 * f);
    return mix(mix(mix(hash(i),                    hash(i + vec3(1,0,0)), u.x),
                   mix(hash(i + vec3(0,1,0)),      hash(i + vec3(1,1,0)), u.x), u.y),
               mix(mix(hash(i + vec3(0,0,1)),      hash(i + vec3(1,0,1)), u.x),
                   mix(hash(i + vec3(0,1,1)),      hash(i + vec3(1,1,1)), u.x), u.y), u.z);
}
void main() {
    float bump = vnoise(aPos * 2.3 + uCenter * 0.001 + vec3(0.0, 0.0, uTime * 0.06));
    vec3 q = vec3(aPos.x, aPos.y, aPos.z * 0.62);
    vec3 p = q * (1.0 + 0.28 * (bump - 0.5));
    vec3 world = uCenter + p * uRadius;
    vWorld = world;
    gl_Position = uProj * uView * vec4(world, 1.0);
    vec3 nv = normalize(mat3(uView) * aPos);
    vFacing = abs(nv.z);
    vShade = max(0.0, aPos.z);
}
";

    /// <summary>
    /// The vertex stage above displaces each sphere point by up to 14% with value noise, flattens
    /// it to 62% along z and passes the view-facing factor. This stage builds a density from three
    /// noise octaves, the facing factor and uAlpha, where uAlpha of 0.385 or more saturates life at
    /// 1. It compares the density with a fixed per-pixel hash threshold and discards below it, so
    /// partial opacity appears as a stable dither pattern.
    /// </summary>
    private const string FragmentSource = @"#version 330 core
in vec3 vWorld;
in float vFacing;
in float vShade;
uniform vec3 uColor;
uniform float uAlpha;
uniform float uTime;
uniform float uNoiseScale;
out vec4 fragColor;
float hash(vec3 p) { return fract(sin(dot(p, vec3(127.1, 311.7, 74.7))) * 43758.5453); }
float vnoise(vec3 p) {
    vec3 i = floor(p);
    vec3 f = fract(p);
    vec3 u = f * f * (3.0 - 2.0 * f);
    return mix(mix(mix(hash(i),                    hash(i + vec3(1,0,0)), u.x),
                   mix(hash(i + vec3(0,1,0)),      hash(i + vec3(1,1,0)), u.x), u.y),
               mix(mix(hash(i + vec3(0,0,1)),      hash(i + vec3(1,0,1)), u.x),
                   mix(hash(i + vec3(0,1,1)),      hash(i + vec3(1,1,1)), u.x), u.y), u.z);
}
void main() {
    vec3 np = vWorld * uNoiseScale + vec3(0.0, 0.0, -uTime * 0.12);
    float n = vnoise(np) * 0.55 + vnoise(np * 2.1) * 0.3 + vnoise(np * 4.3) * 0.15;
    float life = clamp(uAlpha * 2.6, 0.0, 1.0);
    float d = life * pow(vFacing, 1.2) * (0.3 + 0.7 * smoothstep(0.08, 0.7, n));
    float a = clamp((d - 0.12) * 3.0, 0.0, 1.0);
    float threshold = hash(vec3(floor(gl_FragCoord.xy), 7.0));
    if (a < threshold) discard;
    fragColor = vec4(uColor * (0.82 + 0.16 * n + 0.08 * vShade), 1.0);
}
";
}

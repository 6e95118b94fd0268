/*
 * Draws rising, noise-deformed sphere puffs for a list of vapor sources into the caller's frame
 * buffer on every draw. The static constructor builds one shader kit and one unit-sphere mesh,
 * which every instance shares. AddVapor, RemoveVapor, ClearVapors and the readers change or read
 * the source list only under _Lock. OnDraw copies the list into Snap structs under that lock, then
 * draws without holding it. Each source is drawn as Puffs sphere draws whose position, size and
 * colour come from Hash01 of the source id, so a puff keeps the same layout from frame to frame
 * while time moves it along its cycle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// 水蒸気のアバを draw frame ごとに master frame buffer へ描く external rendering layer。
    /// Renders each vapor source as a set of rising, noise-deformed sphere puffs into the master frame buffer every draw frame.
    /// AddVapor / RemoveVapor / ClearVapors mutate the source list under a lock; OnDraw copies it into a value-type snapshot
    /// and times the animation with its own Stopwatch.
    /// </summary>
    internal sealed class VaporLayer : IExternalRenderingLayer
    {
        /// <summary>
        /// Number of puffs drawn per vapor source, staggered in phase across one period.
        /// </summary>
        private const int Puffs = 8;

        /// <summary>
        /// AddVapor refuses new sources and returns 0 once the list holds this many.
        /// </summary>
        internal const int MaxVapors = 64;

        /// <summary>
        /// Sphere mesh stacks.
        /// </summary>
        private const int Stacks = 16;

        /// <summary>
        /// Sphere mesh slices.
        /// </summary>
        private const int Slices = 24;

        /// <summary>
        /// These indices match the positions of the names in the uniform-name array passed to
        /// GlShaderKit in the static constructor, so the two must be kept in step.
        /// </summary>
        private const int UView = 0, UProj = 1, UCenter = 2, URadius = 3, UColor = 4, UAlpha = 5, UTime = 6, UNoiseScale = 7;

        /// <summary>
        /// Static, so one compiled program and mesh are shared by every VaporLayer instance.
        /// </summary>
        private static readonly GlShaderKit _Kit;

        /// <summary>
        /// Displaces the unit sphere with 3D value noise and passes the view-facing term and upper-half shade to the fragment stage.
        /// </summary>
        private const string VertexSource =
            "#version 330 core\n" +
            "layout(location = 0) in vec3 aPos;\n" +
            "uniform mat4 uView;\n" +
            "uniform mat4 uProj;\n" +
            "uniform vec3 uCenter;\n" +
            "uniform float uRadius;\n" +
            "uniform float uTime;\n" +
            "out vec3 vWorld;\n" +
            "out float vFacing;\n" +
            "out float vShade;\n" +
            "float hash(vec3 p) { return fract(sin(dot(p, vec3(127.1, 311.7, 74.7))) * 43758.5453); }\n" +
            "float vnoise(vec3 p) {\n" +
            "    vec3 i = floor(p);\n" +
            "    vec3 f = fract(p);\n" +
            "    vec3 u = f * f * (3.0 - 2.0 * f);\n" +
            "    return mix(mix(mix(hash(i),                    hash(i + vec3(1,0,0)), u.x),\n" +
            "                   mix(hash(i + vec3(0,1,0)),      hash(i + vec3(1,1,0)), u.x), u.y),\n" +
            "               mix(mix(hash(i + vec3(0,0,1)),      hash(i + vec3(1,0,1)), u.x),\n" +
            "                   mix(hash(i + vec3(0,1,1)),      hash(i + vec3(1,1,1)), u.x), u.y), u.z);\n" +
            "}\n" +
            "void main() {\n" +
            "    float bump = vnoise(aPos * 2.3 + uCenter * 0.001 + vec3(0.0, 0.0, uTime * 0.06));\n" +
            "    vec3 q = vec3(aPos.x, aPos.y, aPos.z * 0.85);\n" +
            "    vec3 p = q * (1.0 + 0.28 * (bump - 0.5));\n" +
            "    vec3 world = uCenter + p * uRadius;\n" +
            "    vWorld = world;\n" +
            "    gl_Position = uProj * uView * vec4(world, 1.0);\n" +
            "    vec3 nv = normalize(mat3(uView) * aPos);\n" +
            "    vFacing = abs(nv.z);\n" +
            "    vShade = max(0.0, aPos.z);\n" +
            "}\n";

        /// <summary>
        /// The fragment stage fakes transparency by dithering instead of blending. It builds a
        /// density d from three noise octaves, the view-facing term and life, where life = uAlpha *
        /// 2.6 clamped to 1, so any uAlpha of about 0.385 or more gives full life. It then discards
        /// the pixel when the remapped density a is below a per-pixel hash threshold. With a = 0.5
        /// roughly half the pixels survive, and every surviving pixel is written opaque with alpha
        /// 1.
        /// </summary>
        private const string FragmentSource =
            "#version 330 core\n" +
            "in vec3 vWorld;\n" +
            "in float vFacing;\n" +
            "in float vShade;\n" +
            "uniform vec3 uColor;\n" +
            "uniform float uAlpha;\n" +
            "uniform float uTime;\n" +
            "uniform float uNoiseScale;\n" +
            "out vec4 fragColor;\n" +
            "float hash(vec3 p) { return fract(sin(dot(p, vec3(127.1, 311.7, 74.7))) * 43758.5453); }\n" +
            "float vnoise(vec3 p) {\n" +
            "    vec3 i = floor(p);\n" +
            "    vec3 f = fract(p);\n" +
            "    vec3 u = f * f * (3.0 - 2.0 * f);\n" +
            "    return mix(mix(mix(hash(i),                    hash(i + vec3(1,0,0)), u.x),\n" +
            "                   mix(hash(i + vec3(0,1,0)),      hash(i + vec3(1,1,0)), u.x), u.y),\n" +
            "               mix(mix(hash(i + vec3(0,0,1)),      hash(i + vec3(1,0,1)), u.x),\n" +
            "                   mix(hash(i + vec3(0,1,1)),      hash(i + vec3(1,1,1)), u.x), u.y), u.z);\n" +
            "}\n" +
            "void main() {\n" +
            "    vec3 np = vWorld * uNoiseScale + vec3(0.0, 0.0, -uTime * 0.12);\n" +
            "    float n = vnoise(np) * 0.55 + vnoise(np * 2.1) * 0.3 + vnoise(np * 4.3) * 0.15;\n" +
            "    float life = clamp(uAlpha * 2.6, 0.0, 1.0);\n" +
            "    float d = life * pow(vFacing, 1.2) * (0.3 + 0.7 * smoothstep(0.08, 0.7, n));\n" +
            "    float a = clamp((d - 0.12) * 3.0, 0.0, 1.0);\n" +
            "    float threshold = hash(vec3(floor(gl_FragCoord.xy), 7.0));\n" +
            "    if (a < threshold) discard;\n" +
            "    fragColor = vec4(uColor * (0.82 + 0.16 * n + 0.08 * vShade), 1.0);\n" +
            "}\n";

        /// <summary>
        /// Runs once, before the first use of the type, so the kit and mesh exist before any
        /// OnDraw.
        /// </summary>
        static VaporLayer()
        {
            // The stride of 12 bytes is three floats, matching the single vec3 attribute at
            // location 0, offset 0, which the vertex shader reads as aPos.
            _Kit = new GlShaderKit(
                "Vapor",
                VertexSource,
                FragmentSource,
                new[] { new GlVertexAttrib(0, 3, 0) },
                12,
                new[] { "uView", "uProj", "uCenter", "uRadius", "uColor", "uAlpha", "uTime", "uNoiseScale" });
            // The sphere is built once at the unit radius. Each puff's size and place come only
            // from the uCenter and uRadius uniforms.
            GlSphereMesh.Build(Stacks, Slices, out float[] vertices, out uint[] indices);
            _Kit.SetStaticMesh(vertices, indices);
        }

        private readonly object _Lock = new object();
        private readonly List<VaporItem> _Vapors = new List<VaporItem>();
        /// <summary>
        /// Ids start at 1 and are never reused, so AddVapor can use 0 to mean the list is full.
        /// </summary>
        private uint _NextId = 1u;
        /// <summary>
        /// Starts when the layer is constructed, and its elapsed milliseconds drive both the puff
        /// phases and the shader's uTime.
        /// </summary>
        private readonly Stopwatch _Clock = Stopwatch.StartNew();

        /// <summary>
        /// Whether the layer is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <inheritdoc />
        public string Key
        {
            get { return "vapor-plume"; }
        }

        /// <summary>
        /// One vapor source.
        /// </summary>
        private sealed class VaporItem
        {
            public uint Id;
            /// <summary>
            /// The base point of the plume: puffs rise from here along +Z and drift sideways in X
            /// and Y.
            /// </summary>
            public Vector3 Source;

            public float Height;
            /// <summary>
            /// A puff's radius eases from StartR to EndR over one cycle, and EndR also sets the
            /// sideways spread and the noise scale.
            /// </summary>
            public float StartR;
            public float EndR;

            /// <summary>
            /// The length of one puff's cycle. OnDraw skips any source whose period is 0 or less.
            /// </summary>
            public int PeriodMs;

            public float ColR;
            public float ColG;
            public float ColB;
            public float Opacity;

            /// <summary>
            /// Phase offset of this source within its period.
            /// </summary>
            public long PhaseMs;

            /// <summary>
            /// Compared ordinally by ClearVapors, and a null group is matched only by a null
            /// argument.
            /// </summary>
            public string Group;
        }

        /// <summary>
        /// Value-type copy of a vapor source taken for one draw frame.
        /// </summary>
        private struct Snap
        {
            /// <summary>
            /// Copied from the item's Id and fed to Hash01, which is why a source's puff layout is
            /// stable across frames.
            /// </summary>
            public uint Seed;
            public Vector3 Source;
            public float Height, StartR, EndR;
            public int PeriodMs;
            public float ColR, ColG, ColB;
            public float Opacity;
            public long PhaseMs;
        }

        /// <summary>
        /// 水蒸気のアバを追加する。Adds a vapor source and returns its id, or 0 when the layer is full.
        /// </summary>
        public uint AddVapor(
            Vector3 source,
            float height,
            float startR,
            float endR,
            int periodMs,
            float r, float g, float b, float opacity,
            string group)
        {
            lock (_Lock)
            {
                if (_Vapors.Count >= MaxVapors)
                {
                    return 0u;
                }

                VaporItem item = new VaporItem();
                item.Id = _NextId++;
                item.Source = source;
                item.Height = height;
                item.StartR = startR;
                item.EndR = endR;
                // For id 3 and periodMs 1000, the phase stagger computed below is (3 * 137) % 1000
                // = 411 ms.
                item.PeriodMs = periodMs;
                item.ColR = r;
                item.ColG = g;
                item.ColB = b;
                item.Opacity = opacity;

                // Deterministic stagger so sources added together do not pulse in step.
                item.PhaseMs = periodMs != 0 ? (long)((item.Id * 137u) % (uint)periodMs) : 0L;
                item.Group = group;
                // Appended at the end, so draw order follows insertion order.
                _Vapors.Add(item);
                return item.Id;
            }
        }

        /// <summary>
        /// 水蒸気のアバを 1 つ取り除く。Removes the vapor source with the given id.
        /// </summary>
        public bool RemoveVapor(uint id)
        {
            lock (_Lock)
            {
                // A linear scan that removes the first match; because ids are unique there is at
                // most one. It returns false when no source has the id.
                for (int i = 0; i < _Vapors.Count; i++)
                {
                    if (_Vapors[i].Id != id)
                    {
                        continue;
                    }

                    _Vapors.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// group の水蒸気のアバ（null ならすべて）を取り除く。Removes every vapor source of the group, or all of them when group is null, and returns the count removed.
        /// </summary>
        public int ClearVapors(string group)
        {
            int removed = 0;
            lock (_Lock)
            {
                // Walks backwards so that RemoveAt does not shift an unvisited item into the
                // current index.
                for (int i = _Vapors.Count - 1; i >= 0; i--)
                {
                    // A null group removes everything. Otherwise only sources whose Group equals
                    // the argument exactly are removed, so sources added with a null group survive
                    // any non-null call.
                    if (group != null
                        && !string.Equals(_Vapors[i].Group, group, StringComparison.Ordinal))
                    {
                        continue;
                    }

                    _Vapors.RemoveAt(i);
                    removed++;
                }
            }

            return removed;
        }

        /// <summary>
        /// Active vapor source count.
        /// </summary>
        public int VaporCount
        {
            get { lock (_Lock) return _Vapors.Count; }
        }

        /// <summary>
        /// Appends every vapor source position to the list and returns the largest end radius and height.
        /// </summary>
        public void GetRegionSnapshot(List<Vector3> sources, out float maxEndRadius, out float maxHeight)
        {
            // Both outputs start at 0, so negative heights or radii never raise them, and a null
            // list returns zeros at once.
            maxEndRadius = 0f;
            maxHeight = 0f;
            if (sources == null)
            {
                return;
            }

            lock (_Lock)
            {
                for (int i = 0; i < _Vapors.Count; i++)
                {
                    // Appends to whatever the list already holds without clearing it.
                    sources.Add(_Vapors[i].Source);
                    if (_Vapors[i].EndR > maxEndRadius)
                    {
                        maxEndRadius = _Vapors[i].EndR;
                    }

                    if (_Vapors[i].Height > maxHeight)
                    {
                        maxHeight = _Vapors[i].Height;
                    }
                }
            }
        }

        /// <summary>
        /// 水蒸気のアバを描く。Draws every vapor source's puffs at the current time.
        /// </summary>
        public void OnDraw(ExternalRenderingContext context)
        {
            try
            {
                // The finally block still calls _Kit.Restore on this early return.
                if (!GlEntry.EnsureLoaded())
                {
                    return;
                }
                Snap[] snaps;
                long nowMs;
                // Values are copied under the lock so that concurrent Add or Remove calls cannot
                // change the list while GL calls are made. Changes made during drawing show up on
                // the next frame.
                lock (_Lock)
                {
                    snaps = new Snap[_Vapors.Count];
                    for (int i = 0; i < _Vapors.Count; i++)
                    {
                        VaporItem item = _Vapors[i];
                        snaps[i].Seed = item.Id;
                        snaps[i].Source = item.Source;
                        snaps[i].Height = item.Height;
                        snaps[i].StartR = item.StartR;
                        snaps[i].EndR = item.EndR;
                        snaps[i].PeriodMs = item.PeriodMs;
                        snaps[i].ColR = item.ColR;
                        snaps[i].ColG = item.ColG;
                        snaps[i].ColB = item.ColB;
                        snaps[i].Opacity = item.Opacity;
                        snaps[i].PhaseMs = item.PhaseMs;
                    }
                }

                // With no sources, the method returns before any GL state is touched.
                if (snaps.Length == 0)
                {
                    return;
                }
                // Read once, so every puff in the frame shares the same time.
                nowMs = _Clock.ElapsedMilliseconds;
                GlEntry.BindFramebuffer(GlEntry.GL_FRAMEBUFFER, context.FramebufferID);
                GlEntry.Viewport(0, 0, context.Width, context.Height);
                // Depth testing and depth writes stay on and blending is off, because the fragment
                // shader writes only opaque pixels and relies on discard for its see-through look.
                GlEntry.Enable(GlEntry.GL_DEPTH_TEST);
                GlEntry.DepthMask(true);
                GlEntry.Disable(GlEntry.GL_BLEND);
                // If the program cannot be bound, nothing is drawn; Restore still runs in finally.
                if (!_Kit.Use())
                {
                    return;
                }

                _Kit.Matrix4(UView, context.ViewMatrix);
                _Kit.Matrix4(UProj, context.ProjectionMatrix);

                // Converted to seconds for uTime, which the shaders multiply by 0.06 and 0.12 to
                // scroll the noise slowly.
                _Kit.Float(UTime, nowMs / 1000f);
                for (int i = 0; i < snaps.Length; i++)
                {
                    Snap s = snaps[i];
                    if (s.PeriodMs <= 0)
                    {
                        continue;
                    }

                    // Ties the noise feature size to the plume size; for example, EndR 100 gives a
                    // scale of 0.018.
                    _Kit.Float(UNoiseScale, 1.8f / s.EndR);
                    for (int p = 0; p < Puffs; p++)
                    {
                        // The different multipliers give each puff four separate-looking values in
                        // [0,1]: angle, distance, colour jitter and size.
                        float ang = Hash01(s.Seed * 31u + (uint)(p * 101));
                        float dist = Hash01(s.Seed * 53u + (uint)(p * 197));
                        float jit = Hash01(s.Seed * 173u + (uint)(p * 449));
                        float radS = Hash01(s.Seed * 131u + (uint)(p * 389));
                        // The offset is the source's stagger, plus p/8 of the period, plus up to
                        // 300 ms of hashed jitter. With period 2000 and p = 2, that is PhaseMs +
                        // 500 + jitter.
                        long off = s.PhaseMs
                                   + (long)(s.PeriodMs * (p / (float)Puffs))
                                   + (long)(Hash01(s.Seed * 17u + (uint)(p * 61)) * 300f);
                        // This gives a phase in [0,1) for non-negative times. For example, nowMs
                        // 5300 with off 1000 and period 2000 gives 6300 % 2000 = 300, so phase
                        // 0.15.
                        float phase = ((nowMs + off) % s.PeriodMs) / (float)s.PeriodMs;
                        // An ease-out curve, so puffs grow and spread fast early and then slow;
                        // phase 0.5 gives rise 0.75.
                        float rise = 1.0f - (1.0f - phase) * (1.0f - phase);
                        // Fades in over the first 10% of the cycle and fades out linearly from
                        // 0.55 to the end. Phase 0.8 gives outA = 0.2 / 0.45 ≈ 0.44.
                        float inA = phase < 0.10f ? phase / 0.10f : 1.0f;
                        float outA = phase > 0.55f ? (1.0f - phase) / 0.45f : 1.0f;
                        float sizeMul = 0.6f + 0.5f * radS;
                        float shade = 0.94f + 0.1f * jit;
                        // Larger puffs are also more opaque, because sizeMul runs from 0.6 to 1.1.
                        // For example, Opacity 0.5 at full fade with sizeMul 0.8 gives a = 0.4.
                        float a = s.Opacity * inA * outA * sizeMul;
                        // Near-invisible puffs are skipped, which saves a draw call each.
                        if (a < 0.02f)
                        {
                            continue;
                        }

                        // The hashed base angle plus a swirl of 1.2 radians over each cycle makes
                        // puffs curl around the source as they rise.
                        double theta = ang * Math.PI * 2.0 + phase * 1.2;
                        // The sideways offset widens from 0.15 to 0.65 of EndR, scaled by the
                        // per-puff distance in [0,1].
                        float disp = s.EndR * (0.15f + 0.5f * rise) * dist;
                        float cx = s.Source.X + disp * (float)Math.Cos(theta);
                        float cy = s.Source.Y + disp * (float)Math.Sin(theta);
                        // Height grows linearly with phase, while radius and spread follow the
                        // eased rise.
                        float cz = s.Source.Z + s.Height * phase;
                        float radius = s.StartR + (s.EndR - s.StartR) * rise;
                        _Kit.Vec3(UCenter, cx, cy, cz);
                        _Kit.Float(URadius, radius);
                        _Kit.Vec3(UColor, s.ColR * shade, s.ColG * shade, s.ColB * shade);
                        _Kit.Float(UAlpha, a);
                        _Kit.DrawElements(GlEntry.GL_TRIANGLES);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every exit path, including early returns and swallowed exceptions, so GL
                // state is restored after each OnDraw.
                _Kit.Restore();
            }
        }

        /// <summary>
        /// 整数からの決定的なハッシュ。Deterministic integer hash to [0,1].
        /// </summary>
        private static float Hash01(uint n)
        {
            // Mixes the bits with xor-shifts and multiplies. The same input always gives the same
            // output, and nearby seeds give unrelated values.
            n = (n ^ 61u) ^ (n >> 16);
            n *= 9u;
            n ^= n >> 4;
            n *= 0x27d4eb2du;
            n ^= n >> 15;
            // Keeps the low 16 bits and divides by 65535, so the result lies in [0,1] with both
            // ends reachable.
            return (n & 0xFFFF) / (float)0xFFFF;
        }
    }
}

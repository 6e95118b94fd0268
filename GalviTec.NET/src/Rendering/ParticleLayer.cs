using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Custom-shader particle layer. Emitters spawn particles on the CPU at a fixed
    /// rate and simulate them (origin + cone velocity + gravity + linear drag, 50 ms
    /// step cap, 2048/emitter cap). Colour is interpolated linearly from r0/g0/b0 to
    /// r1/g1/b1 over normalized life. Particles are drawn after the base scene with
    /// depth testing on. One shader has two modes. Point mode draws a soft disc
    /// billboard on a 6-vertex screen-aligned quad and screen-door-dithers its
    /// coverage. Streak mode draws a 2-vertex segment per particle, from the current
    /// position back along its velocity by StreakSeconds.
    /// </summary>
    internal sealed class ParticleLayer : IExternalRenderingLayer
    {
        /// <summary>
        /// One <see cref="GlShaderKit"/> shared across all instances.
        /// </summary>
        private static readonly GlShaderKit _Kit = new GlShaderKit(
            "Particle",
            VertexSource, FragmentSource,
            new[]
            {
                new GlVertexAttrib(0, 3, 0),  // aPos
                new GlVertexAttrib(1, 4, 12), // aCol
                new GlVertexAttrib(2, 2, 28), // aCorner
            },
            36, // vertex stride in bytes
            new[] { "uView", "uProj", "uPointMode" });
        internal const int MaxEmitters = 32;
        private const int MaxParticlesPerEmitter = 2048;
        /// <summary>
        /// 32 emitters × 2048 particles exceeds this, so the total cap can bind before any
        /// per-emitter cap.
        /// </summary>
        internal const int MaxParticlesTotal = 8192;
        private const float MaxDtSec = 0.05f;

        /// <summary>One emitter. Particle state lives in a fixed array allocated once at creation from the rate/life caps.</summary>
        private sealed class EmitterItem
        {
            public uint Id;
            public Vector3 Origin;
            public GalviTec.NET.Data.ParticleShape Shape;
            public int RatePerSec;
            public float LifeMin, LifeMax;
            public float SpeedMin, SpeedMax;
            public float DirX, DirY, DirZ;
            public float ConeCos;
            public float Gravity;
            public float Drag;
            public float R0, G0, B0, R1, G1, B1;
            public float SizeMm;
            public float StreakSeconds;
            public float LineWidth;
            public float Reach; // max speed * max life + gravity drop — region inflation
            public string Group;
            public Particle[] Particles;
            public int Count;
            public float EmitAccum;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Particle
        {
            public float X, Y, Z;     // position
            public float VX, VY, VZ;  // velocity (m/s)
            public float Life;        // remaining life (s); <= 0 recycles into the pool
            public float MaxLife;
            public float Seed;        // per-particle random seed (point size / alpha jitter)
        }

        // ------------------------------------------------------------------
        // GLSL — core profile 330.
        // ------------------------------------------------------------------
        private const int UView = 0;
        private const int UProj = 1;
        private const int UPointMode = 2;

        /// <summary>
        /// 9 floats × 4 bytes = 36, which matches the stride and the attribute offsets 0, 12 and 28
        /// in _Kit.
        /// </summary>
        private const int FloatsPerVertex = 9; // x y z r g b a cornerX cornerY
        private const int VerticesPerPoint = 6; // two triangles: screen-aligned quad
        private const string VertexSource = @"#version 330 core
layout(location = 0) in vec3 aPos;
layout(location = 1) in vec4 aCol;
layout(location = 2) in vec2 aCorner;
uniform mat4 uView;
uniform mat4 uProj;
out vec4 vCol;
out vec2 vCorner;
void main() {
    gl_Position = uProj * uView * vec4(aPos, 1.0);
    vCol = aCol;
    vCorner = aCorner;
}
";

        /// <summary>
        /// Point mode discards outside the unit disc. Coverage falls off as 1 - r² times alpha, and
        /// is remapped so that values below 0.10 are always discarded and values above about 0.43
        /// always pass. The threshold depends only on the pixel coordinate, so the same pixels pass
        /// from frame to frame for a given coverage.
        /// </summary>
        private const string FragmentSource = @"#version 330 core
in vec4 vCol;
in vec2 vCorner;
uniform float uPointMode;
out vec4 fragColor;
float hash(vec2 p) {
    uvec2 q = uvec2(ivec2(p) + 32768);
    uint n = q.x * 1103515245u ^ q.y * 2654435761u;
    n ^= n >> 15; n *= 2246822519u; n ^= n >> 13; n *= 3266489917u; n ^= n >> 16;
    return float(n & 0xFFFFFFu) / 16777215.0;
}
void main() {
    if (uPointMode > 0.5) {
        float rr = dot(vCorner, vCorner);
        if (rr > 1.0) discard;
        float cov = (1.0 - rr) * vCol.a;
        float a = clamp((cov - 0.10) * 3.0, 0.0, 1.0);
        float threshold = hash(floor(gl_FragCoord.xy));
        if (a < threshold) discard;
    }
    fragColor = vec4(vCol.rgb, 1.0);
}
";

        // ------------------------------------------------------------------
        // State — one list under one lock; OnDraw simulates, packs per-emitter
        // vertex ranges into a shared fixed scratch array, and submits.
        // ------------------------------------------------------------------
        private readonly object _Lock = new object();
        private readonly List<EmitterItem> _Emitters = new List<EmitterItem>();
        private uint _NextId = 1;
        private readonly Random _Rand = new Random();
        private readonly Stopwatch _Clock = Stopwatch.StartNew();
        private double _LastTime;

        // Fixed scratch: MaxParticlesTotal * VerticesPerPoint * FloatsPerVertex floats
        // (sized for point mode, which needs more vertices than streak mode), allocated once.
        private readonly float[] _VertexScratch = new float[MaxParticlesTotal * VerticesPerPoint * FloatsPerVertex];

        /// <summary>Layer key.</summary>
        public string Key { get { return "particle"; } }

        /// <summary>Whether the layer is being drawn.</summary>
        public bool Enabled { get; set; }

        // ------------------------------------------------------------------
        // Emitter API
        // ------------------------------------------------------------------
        public uint AddEmitter(Vector3 origin, GalviTec.NET.Data.ParticleShape shape, int ratePerSec,
            float lifeMin, float lifeMax, float speedMin, float speedMax,
            float dirX, float dirY, float dirZ, float coneAngleDeg, float gravity, float drag,
            float r0, float g0, float b0, float r1, float g1, float b1,
            float sizeMm, float streakSeconds, float lineWidth, string group)
        {
            lock (_Lock)
            {
                // Returns 0 when full. Ids start at 1, so 0 never names an emitter.
                if (_Emitters.Count >= MaxEmitters) return 0;
                float len = (float)Math.Sqrt(dirX * dirX + dirY * dirY + dirZ * dirZ);
                // A zero-length direction falls back to +Z. Spawn relies on the direction being
                // unit length.
                if (len < 1e-6f) { dirX = 0.0f; dirY = 0.0f; dirZ = 1.0f; }
                else { dirX /= len; dirY /= len; dirZ /= len; }
                var item = new EmitterItem();
                item.Id = _NextId++;
                item.Origin = origin;
                item.Shape = shape;
                item.RatePerSec = ratePerSec;
                item.LifeMin = lifeMin;
                item.LifeMax = lifeMax;
                item.SpeedMin = speedMin;
                item.SpeedMax = speedMax;
                item.DirX = dirX;
                item.DirY = dirY;
                item.DirZ = dirZ;
                // 0° emits exactly along the direction, 90° fills a hemisphere (cos 0) and 180°
                // fills the full sphere (cos -1).
                item.ConeCos = (float)Math.Cos(coneAngleDeg * Math.PI / 180.0);
                item.Gravity = gravity;
                item.Drag = drag;
                item.R0 = r0;
                item.G0 = g0;
                item.B0 = b0;
                item.R1 = r1;
                item.G1 = g1;
                item.B1 = b1;
                item.SizeMm = sizeMm;
                item.StreakSeconds = streakSeconds;
                item.LineWidth = lineWidth;
                // Bound the pool by what the rate/life caps allow (plus slack) so
                // the fixed arrays never overflow the per-emitter cap.
                int needed = Math.Min(MaxParticlesPerEmitter, (int)(ratePerSec * lifeMax) + 16);
                item.Particles = new Particle[needed];
                item.Count = 0;
                item.EmitAccum = 0.0f;
                // This is an upper bound on the distance from the origin: full speed for the whole
                // life plus free-fall drop. Drag is ignored, so it can only overstate. For
                // example, speedMax 2, lifeMax 3 and gravity -9.8 give 6 + 0.5 × 9.8 × 9 = 50.1.
                item.Reach = speedMax * lifeMax + 0.5f * Math.Abs(gravity) * lifeMax * lifeMax;
                item.Group = group;
                _Emitters.Add(item);
                return item.Id;
            }
        }

        public bool RemoveEmitter(uint id)
        {
            lock (_Lock)
            {
                for (int i = 0; i < _Emitters.Count; i++)
                {
                    if (_Emitters[i].Id == id) { _Emitters.RemoveAt(i); return true; }
                }
            }
            return false;
        }

        /// <summary>Removes every emitter when group is null, else only the emitters of that group (ordinal match). Returns the count removed.</summary>
        public int ClearEmitters(string group)
        {
            int removed = 0;
            lock (_Lock)
            {
                // Walking backwards lets RemoveAt run without skipping the element that shifts
                // into the freed slot.
                for (int i = _Emitters.Count - 1; i >= 0; i--)
                {
                    // With a non-null group, emitters whose group is null never match.
                    if (group != null && !string.Equals(_Emitters[i].Group, group, StringComparison.Ordinal)) continue;
                    _Emitters.RemoveAt(i);
                    removed++;
                }
            }
            return removed;
        }

        public int EmitterCount
        {
            get { lock (_Lock) return _Emitters.Count; }
        }

        /// <summary>Fills origins with every emitter origin and reports the largest emitter reach (speed * life + gravity drop) so a caller can inflate the dirty region to the volume particles can reach.</summary>
        public void GetRegionSnapshot(List<Vector3> origins, out float maxReach)
        {
            maxReach = 0.0f;
            // With no list, nothing is gathered and maxReach stays 0.
            if (origins == null) return;
            lock (_Lock)
            {
                for (int i = 0; i < _Emitters.Count; i++)
                {
                    origins.Add(_Emitters[i].Origin);
                    if (_Emitters[i].Reach > maxReach) maxReach = _Emitters[i].Reach;
                }
            }
        }

        public void OnDraw(ExternalRenderingContext context)
        {
            try
            {
                if (!GlEntry.EnsureLoaded()) return;

                double now = _Clock.Elapsed.TotalSeconds;
                // Clamps the step to [0, 50 ms]. The first frame measures from the stopwatch start
                // and a stalled frame measures the whole stall, so both are capped. A particle can
                // then move at most 0.05 × its speed per frame, and the drag factor stays
                // meaningful.
                float dt = (float)Math.Max(0.0, Math.Min(MaxDtSec, now - _LastTime));
                _LastTime = now;

                // Camera right/up axes for screen-aligned point quads, read from the view matrix.
                float rx = context.ViewMatrix[0], ry = context.ViewMatrix[4], rz = context.ViewMatrix[8];
                float ux = context.ViewMatrix[1], uy = context.ViewMatrix[5], uz = context.ViewMatrix[9];

                Batch[] batches;
                int batchCount = 0;
                int v = 0;
                lock (_Lock)
                {
                    Simulate(dt);
                    // Emitters with no live particles or no vertices get no batch, so batchCount
                    // can be less than the emitter count.
                    batches = new Batch[_Emitters.Count];
                    for (int e = 0; e < _Emitters.Count; e++)
                    {
                        EmitterItem item = _Emitters[e];
                        if (item.Count == 0) continue;
                        // v counts floats, so dividing by FloatsPerVertex turns it into the vertex
                        // index that DrawArrays expects.
                        int first = v / FloatsPerVertex;
                        v = FillVertices(item, v, rx, ry, rz, ux, uy, uz);
                        int vertCount = v / FloatsPerVertex - first;
                        if (vertCount == 0) continue;
                        batches[batchCount].Shape = item.Shape;
                        batches[batchCount].LineWidth = item.LineWidth;
                        batches[batchCount].FirstVertex = first;
                        batches[batchCount].VertexCount = vertCount;
                        batchCount++;
                    }
                }
                if (batchCount == 0) return;

                float renderScale = context.RenderScale > 0.0f ? context.RenderScale : 1.0f;
                GlEntry.BindFramebuffer(GlEntry.GL_FRAMEBUFFER, context.FramebufferID);
                GlEntry.Viewport(0, 0, context.Width, context.Height);
                GlEntry.Enable(GlEntry.GL_DEPTH_TEST);
                GlEntry.DepthMask(true);
                // Blending stays off and depth writes stay on. Translucency comes only from
                // discarded fragments, so particles need no depth sorting, and every surviving
                // fragment is written opaque.
                GlEntry.Disable(GlEntry.GL_BLEND);

                if (!_Kit.Use()) return;
                _Kit.Matrix4(UView, context.ViewMatrix);
                _Kit.Matrix4(UProj, context.ProjectionMatrix);

                // All emitters share one upload, and each batch then draws its own range of it.
                _Kit.UploadVertices(_VertexScratch, v);

                for (int b = 0; b < batchCount; b++)
                {
                    Batch batch = batches[b];
                    // Any shape other than Point is drawn as streak lines.
                    bool pointMode = batch.Shape == GalviTec.NET.Data.ParticleShape.Point;
                    _Kit.Float(UPointMode, pointMode ? 1.0f : 0.0f);
                    if (!pointMode)
                    {
                        // Line width follows the render scale so streaks keep their on-screen
                        // thickness. A missing or non-positive scale falls back to 1.
                        GlEntry.LineWidth(batch.LineWidth * renderScale);
                    }
                    _Kit.DrawArrays(pointMode ? GlEntry.GL_TRIANGLES : GlEntry.GL_LINES,
                        batch.FirstVertex, batch.VertexCount);
                }
                // Resets line width so later host drawing is not affected by the last batch.
                GlEntry.LineWidth(1.0f);
            }
            catch (Exception)
            {
                // Drawing failures must never crash the host.
            }
            finally
            {
                // Runs on every exit, including the early returns and swallowed exceptions.
                _Kit.Restore();
            }
        }

        private struct Batch
        {
            public GalviTec.NET.Data.ParticleShape Shape;
            public float LineWidth;
            public int FirstVertex;
            public int VertexCount;
        }

        /// <summary>Advances every emitter: recycle/age particles (linear drag + gravity), then spawn fractional-rate emissions up to the caps. Called under _Lock; allocation-free (fixed particle pool).</summary>
        private void Simulate(float dt)
        {
            int total = 0;
            for (int e = 0; e < _Emitters.Count; e++)
            {
                EmitterItem item = _Emitters[e];
                Particle[] particles = item.Particles;
                for (int k = item.Count - 1; k >= 0; k--)
                {
                    particles[k].Life -= dt;
                    if (particles[k].Life <= 0.0f)
                    {
                        // Iterating from the end makes swap-remove safe. The element moved into
                        // slot k comes from a higher index that was already aged this frame, so it
                        // is neither skipped nor aged twice.
                        particles[k] = particles[item.Count - 1]; // swap-remove recycle
                        item.Count--;
                        continue;
                    }
                    if (item.Drag > 0.0f)
                    {
                        // Linear drag is first-order in dt, and keep is clamped so it cannot
                        // reverse velocity. For example, drag 2 with dt 0.05 gives keep 0.9, and
                        // any drag of 20 or more at the 50 ms cap stops the particle outright.
                        float keep = 1.0f - item.Drag * dt;
                        if (keep < 0.0f) keep = 0.0f;
                        particles[k].VX *= keep;
                        particles[k].VY *= keep;
                        particles[k].VZ *= keep;
                    }
                    // Gravity is signed and acts on Z only. Velocity is updated before position,
                    // so the position step already uses this frame's velocity.
                    particles[k].VZ += item.Gravity * dt;
                    particles[k].X += particles[k].VX * dt;
                    particles[k].Y += particles[k].VY * dt;
                    particles[k].Z += particles[k].VZ * dt;
                }
                total += item.Count;
            }

            // Spawn: fractional-rate accumulation. Emission that a cap masks this
            // frame (per-emitter pool full or total at MaxParticlesTotal) is
            // discarded, and the reason is recorded.
            int blocked = 0;
            for (int b = 0; b < _Emitters.Count; b++)
            {
                EmitterItem item = _Emitters[b];
                Particle[] particles = item.Particles;
                item.EmitAccum += item.RatePerSec * dt;
                // Spawning stops on whichever comes first: the integer part of the accumulator
                // used up, this emitter's pool full, or the layer-wide total reaching
                // MaxParticlesTotal.
                while (item.EmitAccum >= 1.0f && item.Count < particles.Length && total < MaxParticlesTotal)
                {
                    item.EmitAccum -= 1.0f;
                    Spawn(item, particles);
                    total++;
                }
                // The accumulator is still at or above 1 only when a cap stopped the loop.
                // Dropping the backlog stops a burst of stored-up spawns when space frees up.
                if (item.EmitAccum >= 1.0f)
                {
                    // Total-cap cause wins over per-emitter cap.
                    int mask = total >= MaxParticlesTotal ? 2 : 1;
                    if (mask > blocked) blocked = mask;
                    item.EmitAccum = 0.0f;
                }
            }
            if (blocked != _EmitBlocked)
            {
                _EmitBlocked = blocked;
            }
        }

        /// <summary>Why emission was masked in the last frame: 0 = none, 1 = per-emitter cap, 2 = total cap.</summary>
        private int _EmitBlocked;

        /// <summary>Spawns one particle at the emitter origin with a random velocity inside the emit cone. Called under _Lock.</summary>
        private void Spawn(EmitterItem item, Particle[] pool)
        {
            // Uniform direction inside a cone about the emit direction: choose
            // cos(theta) uniformly in [coneCos, 1], then rotate about the emit
            // direction by a random angle.
            float cosT = item.ConeCos + (1.0f - item.ConeCos) * (float)_Rand.NextDouble();
            float sinT = (float)Math.Sqrt(Math.Max(0.0f, 1.0f - cosT * cosT));
            double phi = _Rand.NextDouble() * Math.PI * 2.0;

            float ax, ay, az;
            // The helper axis must not be near-parallel to the emit direction, or the cross
            // product below degenerates. X is used when the direction is mostly along Z.
            if (Math.Abs(item.DirZ) > 0.9f) { ax = 1.0f; ay = 0.0f; az = 0.0f; }
            else { ax = 0.0f; ay = 0.0f; az = 1.0f; }
            float px = ay * item.DirZ - az * item.DirY; // perpendicular basis from cross(axis, dir)
            float py = az * item.DirX - ax * item.DirZ;
            float pz = ax * item.DirY - ay * item.DirX;
            float pLen = (float)Math.Sqrt(px * px + py * py + pz * pz);
            if (pLen < 1e-6f) { px = 1.0f; py = 0.0f; pz = 0.0f; }
            else { px /= pLen; py /= pLen; pz /= pLen; }
            // Because dir and p are orthonormal, q is already unit length, so no normalization is
            // needed.
            float qx = item.DirY * pz - item.DirZ * py; // cross(dir, p) — second perpendicular
            float qy = item.DirZ * px - item.DirX * pz;
            float qz = item.DirX * py - item.DirY * px;
            float cp = (float)Math.Cos(phi);
            float sp = (float)Math.Sin(phi);
            float ox = item.DirX * cosT + (px * cp + qx * sp) * sinT;
            float oy = item.DirY * cosT + (py * cp + qy * sp) * sinT;
            float oz = item.DirZ * cosT + (pz * cp + qz * sp) * sinT;

            float speed = item.SpeedMin + (float)_Rand.NextDouble() * (item.SpeedMax - item.SpeedMin);
            int i = item.Count;
            pool[i].X = item.Origin.X;
            pool[i].Y = item.Origin.Y;
            pool[i].Z = item.Origin.Z;
            pool[i].VX = ox * speed;
            pool[i].VY = oy * speed;
            pool[i].VZ = oz * speed;
            pool[i].MaxLife = item.LifeMin + (float)_Rand.NextDouble() * (item.LifeMax - item.LifeMin);
            pool[i].Life = pool[i].MaxLife;
            pool[i].Seed = (float)_Rand.NextDouble();
            item.Count++;
        }

        /// <summary>Emits FloatsPerVertex floats per vertex for one emitter at scratch offset v; returns the new offset.</summary>
        private int FillVertices(EmitterItem item, int v, float rx, float ry, float rz, float ux, float uy, float uz)
        {
            Particle[] pool = item.Particles;
            for (int i = 0; i < item.Count; i++)
            {
                // t runs from 0 at spawn to 1 at end of life and drives the colour lerp, the alpha
                // fade and the quad growth.
                float t = 1.0f - pool[i].Life / pool[i].MaxLife;
                float cr = item.R0 + (item.R1 - item.R0) * t;
                float cg = item.G0 + (item.G1 - item.G0) * t;
                float cb = item.B0 + (item.B1 - item.B0) * t;

                if (item.Shape == GalviTec.NET.Data.ParticleShape.Point)
                {
                    // Alpha fades over life; the per-particle seed spreads both
                    // alpha and footprint size.
                    float a = (1.0f - t) * (0.62f + 0.38f * pool[i].Seed);
                    float seedSize = 0.6f + 0.8f * pool[i].Seed;
                    // The quad grows over the particle's life.
                    float scale = item.SizeMm * seedSize * (0.25f + 1.25f * t) * 0.5f;
                    float cx = pool[i].X, cy = pool[i].Y, cz = pool[i].Z;
                    float wx = rx * scale, wy = ry * scale, wz = rz * scale;
                    float vux = ux * scale, vuy = uy * scale, vuz = uz * scale;
                    // Quad corners CCW when viewed from the camera:
                    // (-r,-u) -> (+r,-u) -> (+r,+u) and (-r,-u) -> (+r,+u) -> (-r,+u).
                    float x0 = cx - wx - vux, y0 = cy - wy - vuy, z0 = cz - wz - vuz; // -r -u
                    float x1 = cx + wx - vux, y1 = cy + wy - vuy, z1 = cz + wz - vuz; // +r -u
                    float x2 = cx + wx + vux, y2 = cy + wy + vuy, z2 = cz + wz + vuz; // +r +u
                    float x3 = cx - wx + vux, y3 = cy - wy + vuy, z3 = cz - wz + vuz; // -r +u
                    v = PutVertex(v, x0, y0, z0, cr, cg, cb, a, -1.0f, -1.0f);
                    v = PutVertex(v, x1, y1, z1, cr, cg, cb, a, 1.0f, -1.0f);
                    v = PutVertex(v, x2, y2, z2, cr, cg, cb, a, 1.0f, 1.0f);
                    v = PutVertex(v, x0, y0, z0, cr, cg, cb, a, -1.0f, -1.0f);
                    v = PutVertex(v, x2, y2, z2, cr, cg, cb, a, 1.0f, 1.0f);
                    v = PutVertex(v, x3, y3, z3, cr, cg, cb, a, -1.0f, 1.0f);
                }
                else
                {
                    // 2-vertex streak segment: particle position back along its
                    // velocity by StreakSeconds.
                    float hx = pool[i].X, hy = pool[i].Y, hz = pool[i].Z;
                    float tx = hx - pool[i].VX * item.StreakSeconds;
                    float ty = hy - pool[i].VY * item.StreakSeconds;
                    float tz = hz - pool[i].VZ * item.StreakSeconds;
                    v = PutVertex(v, hx, hy, hz, cr, cg, cb, 1.0f, 0.0f, 0.0f);
                    // The tail colour is scaled per channel, red least reduced, so the segment
                    // darkens toward its end. Alpha 1 and corner 0 are unused here because point
                    // mode is off for streak batches.
                    v = PutVertex(v, tx, ty, tz, cr * 0.35f, cg * 0.25f, cb * 0.2f, 1.0f, 0.0f, 0.0f);
                }
            }
            return v;
        }

        private int PutVertex(int v, float x, float y, float z, float r, float g, float b, float a,
            float cornerX, float cornerY)
        {
            _VertexScratch[v++] = x;
            _VertexScratch[v++] = y;
            _VertexScratch[v++] = z;
            _VertexScratch[v++] = r;
            _VertexScratch[v++] = g;
            _VertexScratch[v++] = b;
            _VertexScratch[v++] = a;
            _VertexScratch[v++] = cornerX;
            _VertexScratch[v++] = cornerY;
            return v;
        }
    }

}

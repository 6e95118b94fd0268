using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// 溶接火花を draw frame ごとにマスター frame buffer へ描き込む external rendering layer。
    /// Each emitter (welding point) continuously sprays sparks that fall under gravity and, when a floor height is set,
    /// bounce off it with restitution and friction. Sparks are drawn as short colored GL_LINES streaks, and each emitter
    /// as a small bright 3-axis cross. Particle state is updated only in OnDraw, under the same lock that guards the emitter lists.
    /// </summary>
    internal sealed class WeldingSparkLayer : IExternalRenderingLayer
    {
        /// <summary>
        /// Fixed pool size. Emission pauses while every slot holds a live spark.
        /// </summary>
        private const int MaxParticles = 2048;

        /// <summary>
        /// Upper bound for <see cref="EmitterCapacity"/>.
        /// </summary>
        public const int EmitterCapacityLimit = 64;

        /// <summary>
        /// This rate applies to each emitter. At dt = 0.0167 s it adds about 7 sparks per frame.
        /// </summary>
        private const float EmitPerSecond = 420f;

        /// <summary>
        /// Applied only to VZ, so the model's Z axis is up.
        /// </summary>
        private const float Gravity = -9810f;
        /// <summary>
        /// Streak length is velocity times this value. A spark moving at 2000 units/s gets a
        /// 40-unit tail.
        /// </summary>
        private const float StreakSeconds = 0.02f;

        /// <summary>
        /// 床で跳ねた火花に与える反発係数と摩擦。Bounce coefficient and friction applied to a spark that lands on the floor.
        /// </summary>
        private const float FloorRestitution = 0.35f;
        /// <summary>
        /// Multiplies both horizontal velocity components on each bounce.
        /// </summary>
        private const float FloorFriction = 0.6f;

        private readonly Particle[] _Particles = new Particle[MaxParticles];
        private readonly Random _Rand = new Random();
        private readonly object _Lock = new object();
        private readonly Stopwatch _Clock = Stopwatch.StartNew();

        private readonly List<Vector3> _Emitters = new List<Vector3>();
        /// <summary>
        /// This list and _EmitterIds run parallel to _Emitters. Every add or remove must change all
        /// three at the same index.
        /// </summary>
        private readonly List<float> _EmitAccums = new List<float>();

        /// <summary>
        /// Emitter ids, parallel to the emitter list.
        /// </summary>
        private readonly List<uint> _EmitterIds = new List<uint>();

        private uint _NextEmitterId = 1u;

        private int _EmitterCapacity = 16;
        private int _Count;
        private float _FloorZ = float.NaN;
        /// <summary>
        /// Starts at 0, so the first frame's dt is the elapsed clock time, capped at 0.05.
        /// </summary>
        private double _LastTime;
        private bool _EmitBlocked;

        public WeldingSparkLayer()
        {
        }

        // Per-vertex scratch for the spark streaks and emitter crosses; reused every draw frame.
        private readonly float[] _VertexScratch = new float[MaxParticles * 16 + EmitterCapacityLimit * 20];

        /// <summary>
        /// Each index is the position of its name in the uniform name list passed to _Kit.
        /// </summary>
        private const int UView = 0, UProj = 1;

        private const string VertexSource =
            "#version 330 core\n" +
            "layout(location = 0) in vec3 aPos;\n" +
            "layout(location = 1) in vec4 aCol;\n" +
            "uniform mat4 uView;\n" +
            "uniform mat4 uProj;\n" +
            "out vec4 vCol;\n" +
            "void main() { gl_Position = uProj * uView * vec4(aPos, 1.0); vCol = aCol; }\n";

        private const string FragmentSource =
            "#version 330 core\n" +
            "in vec4 vCol;\n" +
            "out vec4 fragColor;\n" +
            "void main() { fragColor = vec4(vCol.rgb, 1.0); }\n";

        /// <summary>
        /// Stride 28 is 7 floats: position at byte 0 and RGBA at byte 12. The fragment shader
        /// ignores the alpha.
        /// </summary>
        private static readonly GlShaderKit _Kit = new GlShaderKit(
            "WeldingSpark",
            VertexSource,
            FragmentSource,
            new[] { new GlVertexAttrib(0, 3, 0), new GlVertexAttrib(1, 4, 12) },
            28,
            new[] { "uView", "uProj" });

        /// <summary>
        /// Whether the layer is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <inheritdoc />
        public string Key
        {
            get { return "welding-spark"; }
        }

        /// <summary>
        /// Active welding emitter count.
        /// </summary>
        public int EmitterCount
        {
            get { lock (_Lock) return _Emitters.Count; }
        }

        /// <summary>
        /// Maximum number of emitters, clamped to 1..EmitterCapacityLimit.
        /// </summary>
        public int EmitterCapacity
        {
            get { lock (_Lock) return _EmitterCapacity; }
            // Lowering the capacity keeps existing emitters; AddEmitter then returns 0 until the
            // count drops below the new value.
            set
            {
                int clamped = value;
                if (clamped < 1)
                {
                    clamped = 1;
                }
                if (clamped > EmitterCapacityLimit)
                {
                    clamped = EmitterCapacityLimit;
                }

                lock (_Lock)
                {
                    _EmitterCapacity = clamped;
                }
            }
        }

        /// <summary>
        /// 火花が跳ね返るモデル空間の床の高さ。Model-space floor height the sparks bounce on; NaN means no floor.
        /// </summary>
        public float FloorZ
        {
            get { lock (_Lock) return _FloorZ; }
            // NaN turns bouncing off. Removing the last emitter or calling ClearEmitters resets it
            // to NaN.
            set { lock (_Lock) _FloorZ = value; }
        }

        /// <summary>
        /// Adds a welding emitter at the model position and returns its id, or 0 when the capacity is reached.
        /// </summary>
        public uint AddEmitter(Vector3 position)
        {
            lock (_Lock)
            {
                if (_Emitters.Count >= _EmitterCapacity)
                {
                    return 0u;
                }

                uint id = _NextEmitterId++;
                _Emitters.Add(position);
                _EmitAccums.Add(0f);
                _EmitterIds.Add(id);
                return id;
            }
        }

        /// <summary>
        /// id は AddEmitter の戻り値。Removes one welding emitter by id; removing the last one also clears the sparks and the floor.
        /// </summary>
        public bool RemoveEmitter(uint id)
        {
            lock (_Lock)
            {
                int index = _EmitterIds.IndexOf(id);
                if (index < 0)
                {
                    return false;
                }

                _Emitters.RemoveAt(index);
                _EmitAccums.RemoveAt(index);
                _EmitterIds.RemoveAt(index);
                if (_Emitters.Count == 0)
                {
                    // Live sparks vanish immediately rather than finishing their fall.
                    _Count = 0;
                    _FloorZ = float.NaN;
                }
                return true;
            }
        }

        /// <summary>
        /// Removes every welding emitter and clears the sparks and the floor.
        /// </summary>
        public void ClearEmitters()
        {
            lock (_Lock)
            {
                _Emitters.Clear();
                _EmitAccums.Clear();
                _EmitterIds.Clear();
                _Count = 0;
                _FloorZ = float.NaN;
            }
        }

        /// <summary>
        /// Advances the sparks and draws them into the caller's frame buffer.
        /// </summary>
        public void OnDraw(ExternalRenderingContext context)
        {
            try
            {
                if (!GlEntry.EnsureLoaded())
                {
                    return;
                }
                double now = _Clock.Elapsed.TotalSeconds;
                // dt is clamped to [0, 0.05] s. After a long gap, each emitter releases at most 21
                // sparks (420 * 0.05), and sparks move at most 50 ms in one step.
                float dt = (float)Math.Max(0.0, Math.Min(0.05, now - _LastTime));
                _LastTime = now;
                int vertexCount;
                // Simulation and vertex fill share the lock so the emitter lists and floor cannot
                // change in between.
                lock (_Lock)
                {
                    Simulate(dt);
                    vertexCount = FillVertices();
                }

                if (vertexCount == 0)
                {
                    return;
                }

                Draw(context, vertexCount);
            }
            catch (Exception)
            {
            }
            finally
            {
                _Kit.Restore();
            }
        }

        /// <summary>
        /// 粒子を進め、寿命が尽きたものを消し、emitter ごとに新しい火花を放出する。
        /// Ages and moves the particles, bounces them off the floor, removes expired ones and emits new sparks per emitter.
        /// </summary>
        private void Simulate(float dt)
        {
            bool blocked;
            // The loop runs backwards because a dead spark is replaced by the last one. That spark
            // has already been updated this frame, so it is not moved twice.
            for (int i = _Count - 1; i >= 0; i--)
            {
                _Particles[i].Life -= dt;
                if (_Particles[i].Life <= 0f)
                {
                    _Particles[i] = _Particles[_Count - 1];
                    _Count--;
                    continue;
                }

                _Particles[i].VZ += Gravity * dt;
                _Particles[i].X += _Particles[i].VX * dt;
                _Particles[i].Y += _Particles[i].VY * dt;
                _Particles[i].Z += _Particles[i].VZ * dt;

                // Bounces only while moving down, so a spark already rebounding is not flipped
                // back. A VZ of -1000 becomes +350.
                if (!float.IsNaN(_FloorZ) && _Particles[i].Z < _FloorZ && _Particles[i].VZ < 0f)
                {
                    _Particles[i].Z = _FloorZ;
                    _Particles[i].VZ = -_Particles[i].VZ * FloorRestitution;
                    _Particles[i].VX *= FloorFriction;
                    _Particles[i].VY *= FloorFriction;
                }
            }

            blocked = false;
            for (int e = 0; e < _Emitters.Count; e++)
            {
                float accum = _EmitAccums[e] + EmitPerSecond * dt;
                // Stops early when the pool is full and leaves the remainder in accum.
                while (accum >= 1f && _Count < MaxParticles)
                {
                    accum -= 1f;
                    // elevation sets the horizontal direction in X/Y; polar sets the angle above
                    // horizontal.
                    double elevation = _Rand.NextDouble() * Math.PI * 2.0;
                    // 75% of sparks leave at 0.6 to 1.5 rad, the rest at 0 to 0.5 rad. Both ranges
                    // give sin(polar) >= 0, so every spark starts level or upward.
                    double polar = _Rand.NextDouble() < 0.75
                        ? 0.6 + _Rand.NextDouble() * 0.9
                        : _Rand.NextDouble() * 0.5;
                    float speed = 400f + (float)_Rand.NextDouble() * 2100f;
                    float cp = (float)Math.Cos(polar);
                    _Particles[_Count].X = _Emitters[e].X;
                    _Particles[_Count].Y = _Emitters[e].Y;
                    _Particles[_Count].Z = _Emitters[e].Z;
                    _Particles[_Count].VX = speed * cp * (float)Math.Cos(elevation);
                    _Particles[_Count].VY = speed * cp * (float)Math.Sin(elevation);
                    _Particles[_Count].VZ = speed * (float)Math.Sin(polar);
                    // Lifetimes range from 0.25 s to 1.0 s.
                    _Particles[_Count].MaxLife = 0.25f + (float)_Rand.NextDouble() * 0.75f;
                    _Particles[_Count].Life = _Particles[_Count].MaxLife;
                    _Count++;
                }

                // If the pool stayed full with a whole spark still owed, the backlog is dropped so
                // it does not come out as a burst once slots free up.
                if (accum >= 1f)
                {
                    blocked = true;
                }
                _EmitAccums[e] = accum >= 1f ? 0f : accum;
            }

            if (blocked != _EmitBlocked)
            {
                _EmitBlocked = blocked;
            }
        }

        /// <summary>
        /// Fills the vertex buffer with one GL_LINES streak per spark and a cross per emitter (7-float vertices); returns the vertex count.
        /// </summary>
        private int FillVertices()
        {
            int v = 0;
            for (int i = 0; i < _Count; i++)
            {
                // Age runs from 0 at birth toward 1 at death. The color goes from near white (1,
                // 1, 0.95) to dull red (0.65, 0.13, 0.04).
                float age = 1f - _Particles[i].Life / _Particles[i].MaxLife;
                float r, g, b;
                if (age < 0.25f)
                {
                    float k = age / 0.25f;
                    r = 1f;
                    g = 1f - 0.15f * k;
                    b = 0.95f - 0.65f * k;
                }
                else if (age < 0.6f)
                {
                    float k = (age - 0.25f) / 0.35f;
                    r = 1f;
                    g = 0.85f - 0.4f * k;
                    b = 0.3f - 0.2f * k;
                }
                else
                {
                    float k = (age - 0.6f) / 0.4f;
                    r = 1f - 0.35f * k;
                    g = 0.45f - 0.32f * k;
                    b = 0.1f - 0.06f * k;
                }
                float x = _Particles[i].X;
                float y = _Particles[i].Y;
                float z = _Particles[i].Z;
                float trailX = x - _Particles[i].VX * StreakSeconds;
                float trailY = y - _Particles[i].VY * StreakSeconds;
                float trailZ = z - _Particles[i].VZ * StreakSeconds;
                v = PutVertex(v, x, y, z, r, g, b);
                // The tail lies behind the spark, against its velocity, and is dimmer. GL_LINES
                // blends the two colors along the streak.
                v = PutVertex(v, trailX, trailY, trailZ, r * 0.35f, g * 0.25f, b * 0.2f);
            }

            for (int e = 0; e < _Emitters.Count; e++)
            {
                // A new random brightness from 0.75 to 1.0 each frame makes the cross flicker.
                float pulse = 0.75f + (float)_Rand.NextDouble() * 0.25f;
                v = PutStar(v, _Emitters[e], 22f, pulse);
            }

            // v counts floats and each vertex takes 7, so this is the vertex count.
            return v / 7;
        }

        /// <summary>
        /// Draws the emitter as a bright 3-axis cross of half-size s and brightness k (three GL_LINES).
        /// </summary>
        private int PutStar(int v, Vector3 p, float s, float k)
        {
            float x = p.X;
            float y = p.Y;
            float z = p.Z;
            v = PutVertex(v, x - s, y, z, k, k, k * 0.9f);
            v = PutVertex(v, x + s, y, z, k, k, k * 0.9f);
            v = PutVertex(v, x, y - s, z, k, k, k * 0.9f);
            v = PutVertex(v, x, y + s, z, k, k, k * 0.9f);
            v = PutVertex(v, x, y, z - s, k, k, k * 0.9f);
            v = PutVertex(v, x, y, z + s, k, k, k * 0.9f);
            return v;
        }

        /// <summary>
        /// Writes one vertex: position and RGBA color with alpha 1 (7 floats).
        /// </summary>
        private int PutVertex(int v, float x, float y, float z, float r, float g, float b)
        {
            _VertexScratch[v++] = x;
            _VertexScratch[v++] = y;
            _VertexScratch[v++] = z;
            _VertexScratch[v++] = r;
            _VertexScratch[v++] = g;
            _VertexScratch[v++] = b;
            _VertexScratch[v++] = 1f;
            return v;
        }

        /// <summary>
        /// Uploads the line vertices and draws them as GL_LINES.
        /// </summary>
        private void Draw(ExternalRenderingContext context, int vertexCount)
        {
            GlEntry.BindFramebuffer(GlEntry.GL_FRAMEBUFFER, context.FramebufferID);
            GlEntry.Viewport(0, 0, context.Width, context.Height);
            GlEntry.Enable(GlEntry.GL_DEPTH_TEST);
            GlEntry.DepthMask(true);
            GlEntry.Disable(GlEntry.GL_BLEND);
            if (!_Kit.Use())
            {
                return;
            }

            _Kit.Matrix4(UView, context.ViewMatrix);
            _Kit.Matrix4(UProj, context.ProjectionMatrix);
            _Kit.UploadVertices(_VertexScratch, vertexCount * 7);
            // Line width follows the render scale, with a non-positive scale treated as 1. A scale
            // of 2 gives 4-pixel lines.
            float lineScale = context.RenderScale > 0f ? context.RenderScale : 1f;
            GlEntry.LineWidth(2f * lineScale);
            _Kit.DrawArrays(GlEntry.GL_LINES, 0, vertexCount);
        }

        private struct Particle
        {
            public float X, Y, Z;
            public float VX, VY, VZ;
            public float Life, MaxLife;
        }
    }
}

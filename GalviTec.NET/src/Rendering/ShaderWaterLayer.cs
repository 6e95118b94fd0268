using System;
using System.Diagnostics;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Animated sea level.
    /// A GLSL pass over the extended scene footprint: moving wave normals shade the water between a
    /// deep and a shallow tone, with sky reflection at grazing angles and sun glints. The host's
    /// animation timer redraws it while it is on. Without GLSL the translucent plane of
    /// WaterPlaneLayer's fallback is drawn.
    /// </summary>
    internal sealed class ShaderWaterLayer : IExternalRenderingLayer
    {
        public string Key { get { return "shader-water"; } }
        public bool Enabled { get; set; }

        /// <summary>Water level Z. NaN = model minimum Z.</summary>
        public float WaterHeight = float.NaN;
        /// <summary>Extent multiplier.</summary>
        public double ExtentFactor;
        /// <summary>Wave crests per model size (the larger of the X/Y extents).</summary>
        public double WavesPerModel = 6.0;

        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private uint _program;
        private bool _progTried;
        private bool _ok;
        private int _uTime = -1;
        private int _uScale = -1;
        private int _uEye = -1;

        public void OnDraw(ExternalRenderingContext context)
        {
            BoundingBox3 b = context.Bounds;
            double minX, minY, maxX, maxY;
            Mat4.Footprint(b, ExtentFactor, out minX, out minY, out maxX, out maxY);
            double z = float.IsNaN(WaterHeight) ? b.Min.Z : WaterHeight;
            double refSize = Math.Max(b.LengthX, b.LengthY);

            GLNativeMethods.glEnable(GLNativeMethods.GL_BLEND);
            GLNativeMethods.glBlendFunc(GLNativeMethods.GL_SRC_ALPHA, GLNativeMethods.GL_ONE_MINUS_SRC_ALPHA);

            if (!EnsureProgram())
            {
                // Same plain plane as WaterPlaneLayer draws without its texture.
                GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
                GLNativeMethods.glColor4f(0.03f, 0.15f, 0.26f, 0.82f);
                GLNativeMethods.glVertex3d(minX, minY, z);
                GLNativeMethods.glVertex3d(maxX, minY, z);
                GLNativeMethods.glColor4f(0.11f, 0.36f, 0.48f, 0.74f);
                GLNativeMethods.glVertex3d(maxX, maxY, z);
                GLNativeMethods.glVertex3d(minX, maxY, z);
                GLNativeMethods.glEnd();
                return;
            }

            float[] eye = Mat4.CameraPos(context.ViewMatrix);
            // Wave length in world units: a model 10 wide with 6 waves per model gives crests
            // 1.67 apart. The shader works in wave units, so the pattern keeps its look at any scale.
            float scale = (float)(refSize > 0 ? WavesPerModel / refSize : 1.0);
            float time = (float)(_clock.ElapsedMilliseconds / 1000.0);

            GLExtensions.glUseProgram.Invoke(_program);
            if (_uTime >= 0) { GLExtensions.glUniform1f.Invoke(_uTime, time); }
            if (_uScale >= 0) { GLExtensions.glUniform1f.Invoke(_uScale, scale); }
            if (_uEye >= 0) { GLExtensions.glUniform3f.Invoke(_uEye, eye[0], eye[1], eye[2]); }

            GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
            GLNativeMethods.glVertex3d(minX, minY, z);
            GLNativeMethods.glVertex3d(maxX, minY, z);
            GLNativeMethods.glVertex3d(maxX, maxY, z);
            GLNativeMethods.glVertex3d(minX, maxY, z);
            GLNativeMethods.glEnd();

            GLExtensions.glUseProgram.Invoke(0u);
        }

        private bool EnsureProgram()
        {
            // Built once; after a failure the plain plane is drawn from then on.
            if (_progTried) { return _ok; }
            _progTried = true;
            if (!GLExtensions.Initialize()) { return false; }
            _program = ShaderCommon.Build(VS, FS);
            if (_program == 0) { return false; }
            _uTime = GLExtensions.glGetUniformLocation.Invoke(_program, "uTime");
            _uScale = GLExtensions.glGetUniformLocation.Invoke(_program, "uScale");
            _uEye = GLExtensions.glGetUniformLocation.Invoke(_program, "uEye");
            _ok = true;
            return true;
        }

        /// <summary>The world position is passed on; the host has loaded the view and projection.</summary>
        private const string VS =
            "#version 120\n"
            + "varying vec3 vpos;\n"
            + "void main() { vpos = gl_Vertex.xyz; gl_Position = gl_ModelViewProjectionMatrix * gl_Vertex; }\n";

        /// <summary>
        /// Four travelling sine waves give the slope of the surface; the normal tilts with it.
        /// Fresnel mixes the water tone towards the sky colour at grazing angles, and a sharp
        /// specular term adds glints from a fixed sun.
        /// </summary>
        private const string FS =
            "#version 120\n"
            + "varying vec3 vpos;\n"
            + "uniform float uTime;\n"
            + "uniform float uScale;\n"
            + "uniform vec3 uEye;\n"
            + "vec2 wave(vec2 p, vec2 dir, float freq, float speed, float amp) {\n"
            + "  float ph = dot(p, dir) * freq + uTime * speed;\n"
            + "  return dir * (cos(ph) * freq * amp);\n"
            + "}\n"
            + "void main() {\n"
            + "  vec2 p = vpos.xy * uScale * 6.2831853;\n"
            + "  vec2 g = wave(p, normalize(vec2(1.0, 0.3)), 1.0, 1.1, 0.030)\n"
            + "         + wave(p, normalize(vec2(-0.4, 1.0)), 1.7, 1.5, 0.020)\n"
            + "         + wave(p, normalize(vec2(0.8, -0.9)), 2.9, 2.1, 0.010)\n"
            + "         + wave(p, normalize(vec2(-1.0, -0.2)), 4.3, 2.6, 0.006);\n"
            + "  vec3 n = normalize(vec3(-g.x, -g.y, 1.0));\n"
            + "  vec3 v = normalize(uEye - vpos);\n"
            + "  float ndv = clamp(dot(n, v), 0.0, 1.0);\n"
            + "  float fres = 0.02 + 0.98 * pow(1.0 - ndv, 5.0);\n"
            + "  vec3 deep = vec3(0.02, 0.14, 0.24);\n"
            + "  vec3 shallow = vec3(0.10, 0.36, 0.46);\n"
            + "  vec3 sky = vec3(0.62, 0.76, 0.90);\n"
            + "  vec3 col = mix(mix(deep, shallow, ndv), sky, fres);\n"
            + "  vec3 sun = normalize(vec3(0.45, 0.35, 0.55));\n"
            + "  vec3 r = reflect(-v, n);\n"
            + "  col += vec3(1.0, 0.96, 0.85) * pow(max(dot(r, sun), 0.0), 180.0) * 0.8;\n"
            + "  gl_FragColor = vec4(min(col, vec3(1.0)), mix(0.80, 0.95, fres));\n"
            + "}\n";
    }
}

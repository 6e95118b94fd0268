namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// Procedural sky: a GLSL full-screen pass that colours each pixel by the height of its viewing
	/// direction (ground tone below the horizon, light horizon, blue zenith, soft sun glow), so the
	/// gradient turns with the camera. Without GLSL the screen-space SkyGradientLayer is drawn.
	/// </summary>
	internal sealed class ShaderSkyLayer : IExternalRenderingLayer
	{
		public string Key { get { return "shader-sky"; } }
		public bool Enabled { get; set; }

		public void OnDraw(ExternalRenderingContext context)
		{
			// The view and projection are read before the matrices are reset for the screen quad.
			float[] invVP = Mat4.Invert(Mat4.Multiply(context.ProjectionMatrix, context.ViewMatrix));

			if (!EnsureProgram())
			{
				_fallback.OnDraw(context);
				return;
			}

			GLNativeMethods.glMatrixMode(GLNativeMethods.GL_PROJECTION);
			GLNativeMethods.glLoadIdentity();
			GLNativeMethods.glMatrixMode(GLNativeMethods.GL_MODELVIEW);
			GLNativeMethods.glLoadIdentity();
			// The sky is the farthest thing: no depth test and no depth writes.
			GLNativeMethods.glDisable(GLNativeMethods.GL_DEPTH_TEST);
			GLNativeMethods.glDepthMask(0);

			GLExtensions.glUseProgram.Invoke(_program);
			if (_uInvVP >= 0) { GLExtensions.glUniformMatrix4fv.Invoke(_uInvVP, 1, 0, invVP); }
			if (_uZenith >= 0) { GLExtensions.glUniform3f.Invoke(_uZenith, 0.20f, 0.44f, 0.80f); }
			if (_uHorizon >= 0) { GLExtensions.glUniform3f.Invoke(_uHorizon, 0.78f, 0.87f, 0.96f); }
			if (_uGround >= 0) { GLExtensions.glUniform3f.Invoke(_uGround, 0.55f, 0.54f, 0.52f); }

			GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
			GLNativeMethods.glVertex3f(-1f, -1f, 0f);
			GLNativeMethods.glVertex3f(1f, -1f, 0f);
			GLNativeMethods.glVertex3f(1f, 1f, 0f);
			GLNativeMethods.glVertex3f(-1f, 1f, 0f);
			GLNativeMethods.glEnd();

			GLExtensions.glUseProgram.Invoke(0u);
		}

		private bool EnsureProgram()
		{
			// Built once; a failure is kept and the fallback is used from then on.
			if (_progTried) { return _ok; }
			_progTried = true;
			if (!GLExtensions.Initialize()) { return false; }
			_program = ShaderCommon.Build(VS, FS);
			if (_program == 0) { return false; }
			_uInvVP = GLExtensions.glGetUniformLocation.Invoke(_program, "uInvVP");
			_uZenith = GLExtensions.glGetUniformLocation.Invoke(_program, "uZenith");
			_uHorizon = GLExtensions.glGetUniformLocation.Invoke(_program, "uHorizon");
			_uGround = GLExtensions.glGetUniformLocation.Invoke(_program, "uGround");
			_ok = true;
			return true;
		}

		private const string VS =
			"#version 120\n"
			+ "varying vec2 vndc;\n"
			+ "void main() { vndc = gl_Vertex.xy; gl_Position = vec4(gl_Vertex.xy, 0.0, 1.0); }\n";

		/// <summary>
		/// h is the direction's Z component (world Z is up). Above the horizon the colour runs from
		/// uHorizon to uZenith with sqrt(h), so the blue deepens quickly; below it fades to uGround.
		/// The sun sits at a fixed direction and adds a warm glow around it.
		/// </summary>
		private const string FS =
			"#version 120\n"
			+ "varying vec2 vndc;\n"
			+ "uniform mat4 uInvVP;\n"
			+ "uniform vec3 uZenith;\n"
			+ "uniform vec3 uHorizon;\n"
			+ "uniform vec3 uGround;\n"
			+ "void main() {\n"
			+ "  vec4 nr = uInvVP * vec4(vndc, -1.0, 1.0);\n"
			+ "  vec4 fr = uInvVP * vec4(vndc,  1.0, 1.0);\n"
			+ "  vec3 d = normalize(fr.xyz / fr.w - nr.xyz / nr.w);\n"
			+ "  float h = clamp(d.z, -1.0, 1.0);\n"
			+ "  vec3 c;\n"
			+ "  if (h >= 0.0) { c = mix(uHorizon, uZenith, sqrt(h)); }\n"
			+ "  else { c = mix(uHorizon, uGround, clamp(-h * 6.0, 0.0, 1.0)); }\n"
			+ "  vec3 sun = normalize(vec3(0.45, 0.35, 0.55));\n"
			+ "  float s = max(dot(d, sun), 0.0);\n"
			+ "  c += vec3(1.0, 0.95, 0.82) * (pow(s, 64.0) * 0.6 + pow(s, 8.0) * 0.12);\n"
			+ "  gl_FragColor = vec4(min(c, vec3(1.0)), 1.0);\n"
			+ "}\n";

		private uint _program;
		private bool _progTried;
		private bool _ok;
		private int _uInvVP = -1;
		private int _uZenith = -1;
		private int _uHorizon = -1;
		private int _uGround = -1;
		private readonly SkyGradientLayer _fallback = new SkyGradientLayer();
	}
}

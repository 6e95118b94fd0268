/*
 * Draws a 360° equirectangular panorama as the background by rendering one full-screen quad whose
 * fragment shader turns each pixel into a world-space view direction and samples the panorama with
 * it. The texture and shader are created lazily on the first OnDraw. The texture is recreated when
 * SetPanorama or SetPanoramaFile flags a reload. If either the texture or the shader cannot be
 * made, the frame is handed to a SkyboxLayer instead.
 */
namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// 360° 等距柱状投影全景天空。
	/// 使用 GLSL 全屏 pass 采样纹理,通过视图投影矩阵反投影得到观看方向。
	/// </summary>
	internal sealed class EquirectangularSkyLayer : IExternalRenderingLayer
	{
		public string Key { get { return "sky"; } }
		public bool Enabled { get; set; }

		/// <summary>切换当前全景背景(嵌入资源加载,跟 _customFile 互斥)。</summary>
		public void SetPanorama(string fileName)
		{
			if (string.IsNullOrEmpty(fileName)) { return; }
			// Choosing an embedded image clears any custom file, so the same name still reloads
			// when a custom file was active.
			if (fileName == _file && _customFile == null) { return; }
			_file = fileName;
			_customFile = null;
			_reload = true;
		}

		/// <summary>设置本地全景图文件(优先级 > 嵌入资源)。</summary>
		public void SetPanoramaFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath) || filePath == _customFile) { return; }
			_customFile = filePath;
			_reload = true;
		}

		public void OnDraw(ExternalRenderingContext context)
		{
			// Identity projection and modelview matrices let the quad's vertices be given directly
			// in NDC.
			GLNativeMethods.glMatrixMode(5889u);
			GLNativeMethods.glLoadIdentity();
			GLNativeMethods.glMatrixMode(5888u);
			GLNativeMethods.glLoadIdentity();
			// 关闭深度(天空在最远端)
			GLNativeMethods.glDisable(2929u);
			GLNativeMethods.glDepthMask(0);

			if (!EnsureTexture() || !EnsureProgram())
			{
				_fallback.OnDraw(context);
				return;
			}

			// invViewProj 把 NDC 近/远面点反投影到世界空间,fragment shader 中归一化得到观看方向 d
			float[] invVP = Mat4.Invert(Mat4.Multiply(context.ProjectionMatrix, context.ViewMatrix));

			GLNativeMethods.glEnable(3553u);
			GLNativeMethods.glBindTexture(3553u, _tex);
			GLExtensions.glUseProgram.Invoke(_program);
			// A location of -1 means the linked program has no such uniform, so the upload is
			// skipped. The sampler is pointed at texture unit 0.
			if (_uInvVP >= 0) { GLExtensions.glUniformMatrix4fv.Invoke(_uInvVP, 1, 0, invVP); }
			if (_uSky >= 0) { GLExtensions.glUniform1i.Invoke(_uSky, 0); }

			GLNativeMethods.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
			GLNativeMethods.glBegin(7u);
			GLNativeMethods.glVertex3f(-1, -1, 0);
			GLNativeMethods.glVertex3f(1, -1, 0);
			GLNativeMethods.glVertex3f(1, 1, 0);
			GLNativeMethods.glVertex3f(-1, 1, 0);
			GLNativeMethods.glEnd();

			GLExtensions.glUseProgram.Invoke(0u);
			GLNativeMethods.glBindTexture(3553u, 0u);
			GLNativeMethods.glDisable(3553u);
		}

		private bool EnsureTexture()
		{
			// Once tried, the result is cached until a reload, so a failed load is not retried
			// every frame and the fallback keeps drawing until a new panorama is set.
			if (_texTried && !_reload) { return _tex != 0; }
			_texTried = true;
			if (_reload) { _reload = false; if (_tex != 0) { uint[] prev = new uint[] { _tex }; GLNativeMethods.glDeleteTextures(1, prev); _tex = 0; } }
			// A custom file that fails to load falls through to the embedded image, and
			// _customFile stays set.
			if (_customFile != null) { _tex = EnvTextureLoader.LoadFromFile(_customFile, true); if (_tex != 0) { return true; } }
			if (!EnvTextureLoader.Exists(_file)) { return false; }
			_tex = EnvTextureLoader.Load(_file, true);
			return _tex != 0;
		}

		private bool EnsureProgram()
		{
			// Program creation is attempted only once. After a failure _ok stays false and every
			// later frame uses the fallback.
			if (_progTried) { return _ok; }
			_progTried = true;
			if (!GLExtensions.Initialize())
			{
				return false;
			}
			_program = ShaderCommon.Build(VS, FS);
			if (_program == 0) { return false; }
			_uInvVP = GLExtensions.glGetUniformLocation.Invoke(_program, "uInvVP");
			_uSky = GLExtensions.glGetUniformLocation.Invoke(_program, "uSky");
			_ok = true;
			return true;
		}

		private const string VS =
			"#version 120\n"
			+ "varying vec2 vndc;\n"
			+ "void main() { vndc = gl_Vertex.xy; gl_Position = vec4(gl_Vertex.xy, 0.0, 1.0); }\n";

		/// <summary>
		/// The shader unprojects the pixel at the near (z = -1) and far (z = 1) planes and
		/// normalizes the difference to get the view direction. It then maps that direction with Z
		/// as up: u comes from the azimuth atan(y, x) and v from the elevation asin(z). For example
		/// d = (1, 0, 0) gives u = 0.5, v = 0.5, and straight up, d = (0, 0, 1), gives v = 1.
		/// </summary>
		private const string FS =
			"#version 120\n"
			+ "varying vec2 vndc;\n"
			+ "uniform mat4 uInvVP;\n"
			+ "uniform sampler2D uSky;\n"
			+ "const float PI = 3.14159265358979;\n"
			+ "void main() {\n"
			+ "  vec4 nr = uInvVP * vec4(vndc, -1.0, 1.0);\n"
			+ "  vec4 fr = uInvVP * vec4(vndc,  1.0, 1.0);\n"
			+ "  vec3 d = normalize(fr.xyz / fr.w - nr.xyz / nr.w);\n"
			+ "  float u = atan(d.y, d.x) / (2.0 * PI) + 0.5;\n"
			+ "  float v = 0.5 + asin(clamp(d.z, -1.0, 1.0)) / PI;\n"
			+ "  gl_FragColor = texture2D(uSky, vec2(u, v));\n"
			+ "}\n";

		private uint _tex;
		private uint _program;
		private bool _texTried;
		private bool _progTried;
		private bool _ok;
		private bool _reload;
		private int _uInvVP = -1;
		private int _uSky = -1;
		private string _file = "SKY_CLEAR.png";
		private string _customFile;
		private readonly SkyboxLayer _fallback = new SkyboxLayer();
	}
}

/*
 * Keeps a lock-guarded list of spheres that repeatedly grow from MinR to MaxR while fading out,
 * and draws them in a 3D viewport. AddSphere, RemoveSphere and ClearSpheres take the lock; OnDraw
 * copies the list into Snap values under it and then renders without holding it. All instances
 * share one static shader kit and one unit-sphere mesh, which uniforms move and scale per sphere.
 * Transparency comes from ordered dithering: each fragment is either discarded or written opaque,
 * with depth testing and depth writes on and blending off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// ⑭ PulseSphereLayer: viewport 中按世界坐标 + 世界半径绘制「周期膨胀+淡出」的呼吸光球,每球一个独立 Period。
	/// 单位球 Mesh(GlSphereMesh) 静态上传,uniform 为 mat4 uView + mat4 uProj + vec3 uCenter + float uRadius,
	/// 变化项(center / radius / opacity / color)每帧上传。朝向系数 vFacing = |视空间法线 z|,越靠边缘值越小,乘到 alpha 上。
	/// 淡出: t = ((clock + phase) % period) / period,r = minR + (maxR - minR) * (1 - (1 - t)²),alpha = opacity * (1 - t)。
	/// 关键: 半透明用 4x4 Bayer 矩阵做屏幕空间抖动 + discard,不做半透明融合。
	/// 外部只能贴在 3D viewport 上(IExternalRenderingLayer)。
	/// </summary>
	internal sealed class PulseSphereLayer : IExternalRenderingLayer
	{
		/// <summary>
		/// Once this many spheres exist, AddSphere returns 0, a value no real id takes because ids
		/// start at 1.
		/// </summary>
		internal const int MaxSpheres = 64;
		// 球精度:stacks × slices,总顶点数 = (stacks + 1)(slices + 1)
		private const int Stacks = 16;
		private const int Slices = 24;

		private const uint GlFramebuffer = 36160u;
		private const uint GlDepthTest = 2929u;
		private const uint GlBlend = 3042u;
		private const uint GlTriangles = 4u;

		// ----- shader program & uniform 缓存索引(static, 所有 PulseSphereLayer 实例共享) -----
		private static readonly GlShaderKit _Kit = new GlShaderKit("PulseSphere", VertexSource, FragmentSource, new[] { new GlVertexAttrib(0u, 3, 0) }, 12, new[] { "uView", "uProj", "uCenter", "uRadius", "uColor", "uAlpha" });
		private const int UView = 0; private const int UProj = 1; private const int UCenter = 2; private const int URadius = 3; private const int UColor = 4; private const int UAlpha = 5;

		/// <summary>
		/// Shading brightens the upper (+Z) hemisphere from 0.7 up to 1.0. vFacing is the
		/// view-space normal's z: near 1 at the sphere's centre on screen and near 0 at its
		/// outline, so the rim fades first.
		/// </summary>
		private const string VertexSource =
			"#version 330 core\n"
			+ "layout(location = 0) in vec3 aPos;\n"
			+ "uniform mat4 uView;\n"
			+ "uniform mat4 uProj;\n"
			+ "uniform vec3 uCenter;\n"
			+ "uniform float uRadius;\n"
			+ "out float vShade;\n"
			+ "out float vFacing;\n"
			+ "void main() {\n"
			+ "    vec3 world = uCenter + aPos * uRadius;\n"
			+ "    gl_Position = uProj * uView * vec4(world, 1.0);\n"
			+ "    vShade = 0.7 + 0.3 * max(0.0, aPos.z);\n"
			+ "    vec3 nv = normalize(mat3(uView) * aPos);\n"
			+ "    vFacing = abs(nv.z);\n"
			+ "}\n";

		/// <summary>
		/// Each pixel in a 4×4 screen block gets a threshold (m + 0.5) / 16, from 0.03125 to
		/// 0.96875, and survives only when the alpha reaches it. For example, alpha 0.5 keeps 8 of
		/// the 16 pixels.
		/// </summary>
		private const string FragmentSource =
			"#version 330 core\n"
			+ "in float vShade;\n"
			+ "in float vFacing;\n"
			+ "uniform vec3 uColor;\n"
			+ "uniform float uAlpha;\n"
			+ "out vec4 fragColor;\n"
			+ "const float m[16] = float[16](0.0, 8.0, 2.0, 10.0, 12.0, 4.0, 14.0, 6.0, 3.0, 11.0, 1.0, 9.0, 15.0, 7.0, 13.0, 5.0);\n"
			+ "void main() {\n"
			+ "    float threshold = (m[(int(gl_FragCoord.y) & 3) * 4 + (int(gl_FragCoord.x) & 3)] + 0.5) / 16.0;\n"
			+ "    float a = clamp(uAlpha * vFacing, 0.0, 1.0);\n"
			+ "    if (a < threshold) discard;\n"
			+ "    fragColor = vec4(uColor * vShade, 1.0);\n"
			+ "}\n";

		public string Key { get { return "pulse-sphere"; } }
		public bool Enabled { get; set; }

		/// <summary>
		/// The static constructor runs before the type is first used, so the mesh is handed to _Kit
		/// before any OnDraw.
		/// </summary>
		static PulseSphereLayer()
		{
			// stride 12B: vec3 aPos (r = 1 单位球, Attrib 0)
			float[] vertices;
			uint[] indices;
			GlSphereMesh.Build(Stacks, Slices, out vertices, out indices);
			_Kit.SetStaticMesh(vertices, indices);
		}

		// 世界坐标 + 世界半径;fragment shader 里朝向衰减 + 屏幕抖动
		public uint AddSphere(Vector3 center, float minR, float maxR, int periodMs, float r, float g, float b, float opacity, string group)
		{
			lock (_Lock)
			{
				if (_Spheres.Count >= MaxSpheres)
				{
					return 0;
				}
				SphereItem item = new SphereItem();
				item.Id = _NextId++;
				item.Center = center;
				item.MinR = minR;
				item.MaxR = maxR;
				item.PeriodMs = periodMs;
				item.ColR = r;
				item.ColG = g;
				item.ColB = b;
				item.Opacity = opacity;
				// PhaseMs 散开节奏:按 Id * 137 % Period 错开,多个球不齐步膨胀
				// 允许多个球同时存在,各自独立节奏
				item.PhaseMs = periodMs > 0 ? (item.Id * 137U) % (uint)periodMs : 0;
				item.Group = group;
				_Spheres.Add(item);
				return item.Id;
			}
		}


		/// <summary>
		/// Removes only the first sphere with this id and returns false when none matches.
		/// </summary>
		public bool RemoveSphere(uint id)
		{
			lock (_Lock)
			{
				for (int i = 0; i < _Spheres.Count; i++)
				{
					if (_Spheres[i].Id == id)
					{
						_Spheres.RemoveAt(i);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>按 group 清。传 null 清全部(含无 Group 的球)</summary>
		public int ClearSpheres(string group)
		{
			int removed = 0;
			lock (_Lock)
			{
				// Walking backwards keeps RemoveAt from shifting entries not yet visited. With a
				// non-null group, spheres whose Group is null are kept, because ordinal equality
				// against null is false.
				for (int i = _Spheres.Count - 1; i >= 0; i--)
				{
					if (group == null || string.Equals(_Spheres[i].Group, group, StringComparison.Ordinal))
					{
						_Spheres.RemoveAt(i);
						removed++;
					}
				}
			}
			return removed;
		}

		/// <summary>当前球个数(诊断/日志)</summary>
		public int SphereCount { get { lock (_Lock) { return _Spheres.Count; } } }

		/// <summary>把当前球心快照写入输出(translate hint 算 region 用);同时返回最大外半径</summary>
		public void GetRegionSnapshot(System.Collections.Generic.List<Vector3> centers, out float maxRadius)
		{
			// Centers are appended to whatever the list already holds. maxRadius stays 0 when the
			// list is null or there are no spheres.
			maxRadius = 0f;
			if (centers == null) { return; }
			lock (_Lock)
			{
				for (int i = 0; i < _Spheres.Count; i++)
				{
					centers.Add(_Spheres[i].Center);
					if (_Spheres[i].MaxR > maxRadius) { maxRadius = _Spheres[i].MaxR; }
				}
			}
		}

		public void OnDraw(ExternalRenderingContext context)
		{
			try
			{
				if (!GlEntry.EnsureLoaded())
				{
					return;
				}
				Snap[] snaps;
				long now;
				// The copy is taken under the lock so the GL calls run without it and concurrent
				// changes cannot alter the list mid-draw.
				lock (_Lock)
				{
					snaps = new Snap[_Spheres.Count];
					for (int i = 0; i < _Spheres.Count; i++)
					{
						SphereItem it = _Spheres[i];
						snaps[i].Center = it.Center;
						snaps[i].MinR = it.MinR;
						snaps[i].MaxR = it.MaxR;
						snaps[i].PeriodMs = it.PeriodMs;
						snaps[i].ColR = it.ColR;
						snaps[i].ColG = it.ColG;
						snaps[i].ColB = it.ColB;
						snaps[i].Opacity = it.Opacity;
						snaps[i].PhaseMs = it.PhaseMs;
					}
				}
				if (snaps.Length == 0)
				{
					return;
				}
				now = _Clock.ElapsedMilliseconds;
				GlEntry.BindFramebuffer(GlFramebuffer, context.FramebufferID);
				GlEntry.Viewport(0, 0, context.Width, context.Height);
				// Dithered fragments are opaque, so depth testing and depth writes stay on and
				// blending is off, letting spheres occlude each other and the scene.
				GlEntry.Enable(GlDepthTest);
				GlEntry.DepthMask(true);
				GlEntry.Disable(GlBlend);

				if (!_Kit.Use()) { return; }
				_Kit.Matrix4(UView, context.ViewMatrix);
				_Kit.Matrix4(UProj, context.ProjectionMatrix);
				for (int i = 0; i < snaps.Length; i++)
				{
					Snap s = snaps[i];
					// A period of 0 or less has no animation and would make the modulo below
					// divide by zero.
					if (s.PeriodMs <= 0)
					{
						continue;
					}
					// PhaseMs 散开节奏错位:每球自己的 t = (clock + phase) % period / period,半径 lerp(MinR, MaxR, easeOutQuad)
					float t = (float)((now + s.PhaseMs) % s.PeriodMs) / s.PeriodMs;
					float r = s.MinR + (s.MaxR - s.MinR) * (1f - (1f - t) * (1f - t)); // easeOutQuad
					// alpha = opacity * (1 - t):开场最不透明,随球变大逐步淡出
					float a = s.Opacity * (1f - t);
					// Only an opacity of 0 or less reaches this, since 1 - t is always above 0.
					if (a <= 0f)
					{
						continue;
					}
					_Kit.Vec3(UCenter, s.Center.X, s.Center.Y, s.Center.Z);
					_Kit.Float(URadius, r);
					_Kit.Vec3(UColor, s.ColR, s.ColG, s.ColB);
					_Kit.Float(UAlpha, a);
					_Kit.DrawElements(GlTriangles);
				}
			}
			catch (Exception) { }
			finally
			{
				// 恢复 GL 状态,避免影响后续绘制
				_Kit.Restore();
			}
		}

		private readonly object _Lock = new object();
		private readonly List<SphereItem> _Spheres = new List<SphereItem>();
		private uint _NextId = 1;
		private readonly Stopwatch _Clock = Stopwatch.StartNew();

		// 球体顶点布局：仅 vec3 位置，静态 r=1，变换到世界由 uCenter+uRadius 完成
		// ----- 数据结构 -----
		private sealed class SphereItem
		{
			public uint Id;
			public Vector3 Center;
			public float MinR;
			public float MaxR;
			public int PeriodMs;
			public float ColR, ColG, ColB;
			public float Opacity;
			public long PhaseMs; // 相位散开:自动按 Id * 137 % Period,让球「不齐步膨胀」
			public string Group;
		}

		/// <summary>
		/// A value copy of the drawing fields only; Id and Group are not needed to render.
		/// </summary>
		private struct Snap
		{
			public Vector3 Center;
			public float MinR;
			public float MaxR;
			public int PeriodMs;
			public float ColR, ColG, ColB;
			public float Opacity;
			public long PhaseMs;
		}
	}
}

/*
 * Draws ring-shaped progress and loading indicators that keep a fixed pixel size on screen while
 * following world-space anchor points. Add, remove and update calls edit a lock-guarded list.
 * OnDraw copies that list to Snap values, projects each anchor through the view and projection
 * matrices into NDC, and draws each ring as triangle strips under identity matrices. A progress
 * from 0 to 1 fills that fraction of the ring, while a negative progress spins a fixed-length arc
 * at SpeedRps turns per second. AlwaysOnTop rings are forced in front with glDepthRange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// ⑯ SpinnerLayer: 2D 屏幕空间像素圆环加载动画。
	/// 通过 IExternalRenderingLayer 插入在 3D 主 Viewport 上。
	/// 尺寸与轨道粗细以屏幕像素为单位(乘以渲染倍率)。
	/// </summary>
	internal sealed class SpinnerLayer : IExternalRenderingLayer
	{
		private const uint GL_TRIANGLE_STRIP = 0x0005;
	/// <summary>
	/// Every arc uses 64 segments whatever its sweep, so each strip has 130 vertices.
	/// </summary>
	private const int Segments = 64;
	/// <summary>
	/// The spinning arc covers 0.28 of a turn, about 101°.
	/// </summary>
	private const float SpinnerArcRatio = 0.28f;
	
	internal const int MaxSpinners = 256;

		public string Key { get { return "spinner"; } }
		public bool Enabled { get; set; }

		/// <summary>
		/// Returns 0 once MaxSpinners is reached; real ids start at 1. Sizes are not checked here,
		/// and OnDraw skips rings with a size or thickness of 0 or less.
		/// </summary>
		public uint AddSpinner(
			Vector3 anchor,
			int sizePx,
			int thicknessPx,
			float r, float g, float b,
			float trackR, float trackG, float trackB,
			bool showTrack,
			float progress,
			float speedRps,
			bool alwaysOnTop,
			string group)
		{
			lock (_Lock)
			{
				if (_Spinners.Count >= MaxSpinners)
				{
					return 0;
				}
				SpinnerItem s = new SpinnerItem();
				s.Id = _NextId++;
				s.Anchor = anchor;
				s.SizePx = sizePx;
				s.ThicknessPx = thicknessPx;
				s.ColR = r;
				s.ColG = g;
				s.ColB = b;
				s.TrackR = trackR;
				s.TrackG = trackG;
				s.TrackB = trackB;
				s.ShowTrack = showTrack;
				s.Progress = progress;
				s.SpeedRps = speedRps;
				// 多个 spinner 错开起始角(起始角 = 2π * Hash01(Id))
				s.StartAngleRad = ((float)Math.PI * 2.0f) * Hash01(s.Id);
				s.AlwaysOnTop = alwaysOnTop;
				s.Group = group;
				_Spinners.Add(s);
				return s.Id;
			}
		}

	public bool RemoveSpinner(uint id)
	{
		lock (_Lock)
		{
			for (int i = 0; i < _Spinners.Count; i++)
			{
				if (_Spinners[i].Id == id)
				{
					_Spinners.RemoveAt(i);
					return true;
				}
			}
		}
		return false;
	}

	public bool SetProgress(uint id, float progress)
	{
		lock (_Lock)
		{
			for (int i = 0; i < _Spinners.Count; i++)
			{
				if (_Spinners[i].Id == id)
				{
					// The stored item changes in place because SpinnerItem is a class. Setting a
					// negative value turns the ring into a spinner, which HasAnimating then
					// reports.
					_Spinners[i].Progress = progress;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>按 group 移除整组,传 null 清除全部。</summary>
	public void ClearSpinners() { ClearSpinners(null); }
	public void ClearSpinners(string group)
	{
		lock (_Lock)
		{
			// Walking backwards keeps RemoveAt from shifting entries not yet visited. Items with a
			// null Group are removed only when group is null.
			for (int i = _Spinners.Count - 1; i >= 0; i--)
			{
				if (group == null || string.Equals(_Spinners[i].Group, group, StringComparison.Ordinal))
				{
					_Spinners.RemoveAt(i);
				}
			}
		}
	}

	/// <summary>当前进度圆环个数(诊断/日志)</summary>
	public int Count { get { lock (_Lock) { return _Spinners.Count; } } }

	/// <summary>是否有进度圆环在做无进度旋转(Progress &lt; 0)。
	/// 无进度旋转圈以恒定角速度转动，需要每帧重绘 → 调用方靠此保持持续刷新。
	/// 有进度圆环(0..1)只在属性变化时重绘，不具备动画性，不影响场景是否需要持续刷新。</summary>
	public bool HasAnimating
	{
		get
		{
			lock (_Lock)
			{
				for (int i = 0; i < _Spinners.Count; i++)
				{
					if (_Spinners[i].Progress < 0f) { return true; }
				}
			}
			return false;
		}
	}

	/// <summary>把当前圆环锚点快照写入输出(translate hint 算 region 用)</summary>
	public List<Vector3> GetAnchorsSnapshot()
	{
		lock (_Lock)
		{
			// A new list is returned on each call, so the caller can use it without holding the
			// lock.
			List<Vector3> list = new List<Vector3>(_Spinners.Count);
			for (int i = 0; i < _Spinners.Count; i++) { list.Add(_Spinners[i].Anchor); }
			return list;
		}
	}

		public void OnDraw(ExternalRenderingContext context)
		{
			try
			{
				Snap[] snaps;
				lock (_Lock)
				{
					snaps = new Snap[_Spinners.Count];
					for (int i = 0; i < _Spinners.Count; i++)
					{
						SpinnerItem s = _Spinners[i];
						snaps[i].Anchor = s.Anchor;
						snaps[i].SizePx = s.SizePx;
						snaps[i].ThicknessPx = s.ThicknessPx;
						snaps[i].ColR = s.ColR;
						snaps[i].ColG = s.ColG;
						snaps[i].ColB = s.ColB;
						snaps[i].TrackR = s.TrackR;
						snaps[i].TrackG = s.TrackG;
						snaps[i].TrackB = s.TrackB;
						snaps[i].ShowTrack = s.ShowTrack;
						snaps[i].Progress = s.Progress;
						snaps[i].SpeedRps = s.SpeedRps;
						snaps[i].StartAngleRad = s.StartAngleRad;
						snaps[i].AlwaysOnTop = s.AlwaysOnTop;
					}
				}
				if (snaps.Length == 0)
				{
					return;
				}
				float elapsedSec = _Clock.ElapsedMilliseconds / 1000f;
				// A zero or negative size or scale falls back to 1, so the pixel-to-NDC divisions
				// below never divide by zero.
				int w = context.Width > 0 ? context.Width : 1;
				int h = context.Height > 0 ? context.Height : 1;
				float scale = context.RenderScale > 0f ? context.RenderScale : 1f;

				// 重置投影/模型矩阵,固定管线直接以 NDC 坐标绘制。
				GLNativeMethods.glMatrixMode(5889u);
				GLNativeMethods.glLoadIdentity();
				GLNativeMethods.glMatrixMode(5888u);
				GLNativeMethods.glLoadIdentity();
				GLNativeMethods.glDisable(3553u);
				GLNativeMethods.glEnable(2929u);
				// 515 is GL_LEQUAL. The arc is drawn after the track at the same depth, and LEQUAL
				// lets it replace the track there.
				GLNativeMethods.glDepthFunc(515u);
				GLNativeMethods.glDepthMask(1);
				GLNativeMethods.glDisable(3042u);

				for (int idx = 0; idx < snaps.Length; idx++)
				{
					Snap s = snaps[idx];
					if (s.SizePx <= 0 || s.ThicknessPx <= 0)
					{
						continue;
					}

					// 1. 计算裁剪空间坐标
					float[] clip = ToClip(context.ProjectionMatrix, context.ViewMatrix, s.Anchor);
					if (clip[3] <= 0.0001f)
					{
						continue; // 点在相机后面，裁切
					}

					float ndcX = clip[0] / clip[3];
					float ndcY = clip[1] / clip[3];
					float ndcZ = clip[2] / clip[3];

					// 裁切出屏幕范围的极大偏移
					if (Math.Abs(ndcX) > 1.2f || Math.Abs(ndcY) > 1.2f)
					{
						continue;
					}

					// 置顶时取近平面深度
					float finalZ = s.AlwaysOnTop ? -0.999f : ndcZ;

					// 2. 计算归一化设备坐标下的像素宽高 (考虑渲染倍率)
					float outerW = (s.SizePx * scale * 0.5f) / w;
					float outerH = (s.SizePx * scale * 0.5f) / h;
					
					// 3. 计算归一化设备坐标下的粗细宽高 (考虑渲染倍率)
					float thickW = (s.ThicknessPx * scale) / w;
					float thickH = (s.ThicknessPx * scale) / h;

				// 确保内圈不会出现负半径或反向翻转（强化钳制）
				if (thickW >= outerW) thickW = outerW * 0.5f;
				if (thickH >= outerH) thickH = outerH * 0.5f;

				float innerW = outerW - thickW;
				float innerH = outerH - thickH;

					// A depth range of 0 to 0 maps every fragment to depth 0, so with LEQUAL the
					// ring passes over the scene. The range is reset to 0 to 1 after this ring.
					if (s.AlwaysOnTop)
					{
						GLNativeMethods.glDepthRange(0.0, 0.0);
					}

					// 5. 绘制灰色底圈
					if (s.ShowTrack)
					{
						GLNativeMethods.glColor4f(s.TrackR, s.TrackG, s.TrackB, 1.0f);
						DrawArc(ndcX, ndcY, finalZ, outerW, outerH, innerW, innerH, 0f, (float)(Math.PI * 2.0));
					}

				// 6. 绘制彩色进度扇区。
				// Progress >= 0:按进度涂色(0..1→整圆)。
				// Progress &lt; 0 (无进度):固定长度的彩色圆弧按 SpeedRps 匀速转动。
				float ang0;
				float sweep;
				// Angle 0 points straight up and angles grow clockwise (see DrawArc), so progress
				// 0.25 fills from 12 to 3 o'clock. Values above 1 fill the whole ring, and 0 gives
				// a zero sweep that draws nothing.
				if (s.Progress >= 0f)
				{
					float p = s.Progress > 1f ? 1f : s.Progress;
					ang0 = 0f;
					sweep = (float)(Math.PI * 2.0) * p;
				}
				else
				{
					// 始终绘制 SpinnerArcRatio 大小的圆弧，起始角随时间匀速绕圈。
					ang0 = s.StartAngleRad + (float)(Math.PI * 2.0) * s.SpeedRps * elapsedSec;
					sweep = (float)(Math.PI * 2.0) * SpinnerArcRatio;
				}
				if (sweep > 0f)
				{
					GLNativeMethods.glColor4f(s.ColR, s.ColG, s.ColB, 1.0f);
					DrawArc(ndcX, ndcY, finalZ, outerW, outerH, innerW, innerH, ang0, sweep);
				}

				if (s.AlwaysOnTop)
				{
					GLNativeMethods.glDepthRange(0.0, 1.0);
				}
				}

				// Resetting the current colour keeps later fixed-function drawing from inheriting
				// the last ring's colour.
				GLNativeMethods.glColor4f(1f, 1f, 1f, 1f);
			}
			catch (System.Exception) { }
		}

		/// 绘制单个扇区圆环 (draw a single arc-ring sector from start angle ang0 to (ang0+sweep))
		private static void DrawArc(float cx, float cy, float z, float outerW, float outerH, float innerW, float innerH, float start, float sweep)
		{
			// The strip alternates outer and inner points. x uses sin and y uses cos, so angle 0
			// points up and a positive sweep runs clockwise.
			GLNativeMethods.glBegin(GL_TRIANGLE_STRIP);
			for (int i = 0; i <= Segments; i++)
			{
				float a = start + (sweep * i) / Segments;
				float s = (float)Math.Sin(a);
				float c = (float)Math.Cos(a);
				GLNativeMethods.glVertex3f(cx + s * outerW, cy + c * outerH, z);
				GLNativeMethods.glVertex3f(cx + s * innerW, cy + c * innerH, z);
			}
			GLNativeMethods.glEnd();
		}

		// ----- helpers -----
		private static float[] ToClip(float[] projection, float[] view, Vector3 p)
		{
			float[] v = new float[] { p.X, p.Y, p.Z, 1.0f };
			float[] viewPoint = Multiply(view, v);
			return Multiply(projection, viewPoint);
		}

		private static float[] Multiply(float[] m, float[] v)
		{
			float[] o = new float[4];
			for (int i = 0; i < 4; i++)
			{
				// The matrices are read column-major, with row i, column j at m[i + 4j], as OpenGL
				// stores them.
				o[i] = m[i] * v[0] + m[i + 4] * v[1] + m[i + 8] * v[2] + m[i + 12] * v[3];
			}
			return o;
		}

		private static float Hash01(uint n)
		{
			// The hash is deterministic, so the same id always gets the same start angle. The low
			// 16 bits are scaled into 0..1.
			n = n ^ 61U ^ (n >> 16);
			n *= 9U;
			n ^= (n >> 4);
			n *= 0x27d4eb2d;
			n ^= (n >> 15);
			return (float)(n & 0xFFFF) / 65535f;
		}

	private readonly object _Lock = new object();
	private readonly List<SpinnerItem> _Spinners = new List<SpinnerItem>();
	private uint _NextId = 1;
	private readonly Stopwatch _Clock = Stopwatch.StartNew();

		private sealed class SpinnerItem
		{
			public uint Id;
			public Vector3 Anchor;
			public int SizePx;
			public int ThicknessPx;
			public float ColR, ColG, ColB;
			public float TrackR, TrackG, TrackB;
			public bool ShowTrack;
			public float Progress;
			public float SpeedRps;
			public float StartAngleRad;
			public bool AlwaysOnTop;
			public string Group;
		}

		private struct Snap
		{
			public Vector3 Anchor;
			public int SizePx;
			public int ThicknessPx;
			public float ColR, ColG, ColB;
			public float TrackR, TrackG, TrackB;
			public bool ShowTrack;
			public float Progress;
			public float SpeedRps;
			public float StartAngleRad;
			public bool AlwaysOnTop;
		}
	}
}

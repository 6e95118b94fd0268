/*
 * Draws a six-texture sky box centred on the camera, with depth testing and depth writes off so
 * later geometry draws over it. The six images are loaded once on the first OnDraw; if any is
 * missing, every frame is handed to a ShaderSkyLayer instead. The box's half-size comes from the
 * camera's distance to the centre of the scene bounds and from the size of those bounds. Each face
 * is enlarged slightly within its plane.
 */
using System;

namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// 立方体 Skybox 天空盒(6 张贴图)。
	/// 环境贴图资源不存在时自动降级为 ShaderSkyLayer 程序化渐变。
	/// </summary>
	internal sealed class SkyboxLayer : IExternalRenderingLayer
	{
		public string Key { get { return "skybox"; } }
		public bool Enabled { get; set; }

		private const uint GlDepthTest = 2929u;
		private const uint GlTexture2D = 3553u;
		private const uint GlQuads = 7u;

		/// <summary>
		/// _loaded is set before loading, so a failed load is not retried. _ok is true only when
		/// all six textures loaded.
		/// </summary>
		private bool _loaded;
		private bool _ok;
		private uint _front, _back, _left, _right, _top, _bottom;
		private readonly ShaderSkyLayer _fallback = new ShaderSkyLayer();
		// 切向放大倍数:让相邻面略有重叠,避免接缝
		private const double Overlap = 1.015;

		private void EnsureLoaded()
		{
			if (_loaded) { return; }
			_loaded = true;

			// Clamped wrapping keeps texels at a face border from blending with the opposite edge
			// of the same image.
			_front = EnvTextureLoader.Load("SKY_FRONT.png", false);
			_back = EnvTextureLoader.Load("SKY_BACK.png", false);
			_left = EnvTextureLoader.Load("SKY_LEFT.png", false);
			_right = EnvTextureLoader.Load("SKY_RIGHT.png", false);
			_top = EnvTextureLoader.Load("SKY_TOP.png", false);
			_bottom = EnvTextureLoader.Load("SKY_BOTTOM.png", false);

			_ok = _front != 0 && _back != 0 && _left != 0 && _right != 0 && _top != 0 && _bottom != 0;
		}
		public void OnDraw(ExternalRenderingContext context)
		{
			EnsureLoaded();
			// 天空在最远端:关闭深度测试与深度写入
			GLNativeMethods.glDisable(GlDepthTest);
			GLNativeMethods.glDepthMask(0);

			if (!_ok)
			{
				_fallback.OnDraw(context);
				return;
			}

			// 盒子中心取相机位置,半径取「相机到包围盒中心距离」与「包围盒半对角线」的均值,
			// 让天空盒始终包围视点。

			BoundingBox3 bounds = context.Bounds;
			float[] camPos = Mat4.CameraPos(context.ViewMatrix);
			double scx = camPos[0];
			double scy = camPos[1];
			double scz = camPos[2];
			double mcx = bounds.Min.X + bounds.LengthX * 0.5;
			double mcy = bounds.Min.Y + bounds.LengthY * 0.5;
			double mcz = bounds.Min.Z + bounds.LengthZ * 0.5;
			// Example: a camera 20 units from the centre of a 10 × 10 × 10 box gives d = 20, diag
			// ≈ 8.66 and s ≈ 14.33.
			double d = Math.Sqrt((mcx - scx) * (mcx - scx) + (mcy - scy) * (mcy - scy) + (mcz - scz) * (mcz - scz));
			double diag = 0.5 * Math.Sqrt(bounds.LengthX * bounds.LengthX + bounds.LengthY * bounds.LengthY + bounds.LengthZ * bounds.LengthZ);
			double s = 0.5 * (d + diag); // 取相机距离（d）与半对角线（diag）均值
			// s is at most 0 only when the camera sits at the centre of a zero-size box, and the
			// half-size then becomes 1.
			if (s <= 0) { s = diag > 0 ? diag : 1.0; }
			double cx = scx;
			double cy = scy;
			double cz = scz;

			GLNativeMethods.glEnable(GlTexture2D);
			GLNativeMethods.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);

			// 面朝向: FRONT +Y, BACK -Y, RIGHT +X, LEFT -X, TOP +Z, BOTTOM -Z
			Face(_front, cx, cy, cz, s,   -1, 1,-1,   1, 1,-1,   1,1,1,  -1,1,1);
			Face(_back,  cx, cy, cz, s,    1,-1,-1,  -1,-1,-1, -1,-1,1,   1,-1,1);
			Face(_right, cx, cy, cz, s,    1,1,-1,    1,-1,-1,   1,-1,1,   1,1,1);
			Face(_left,  cx, cy, cz, s,   -1,-1,-1,   -1,1,-1,  -1,1,1,   -1,-1,1);
			Face(_top,   cx, cy, cz, s,   -1,1,1,     1,1,1,    1,-1,1,   -1,-1,1);
			Face(_bottom, cx, cy, cz, s, -1,-1,-1,    1,-1,-1,  1,1,-1,   -1,1,-1);

			GLNativeMethods.glBindTexture(GlTexture2D, 0u);
			GLNativeMethods.glDisable(GlTexture2D);
		}

		// 单面:center + 四角方向 * size,左下→右下→右上→左上
		private static void Face(uint tex, double cx, double cy, double cz, double s,
			double ax, double ay, double az, double bx, double by, double bz, double dx, double dy, double dz, double ex, double ey, double ez)
		{
			// 四角沿切向放大 Overlap 倍,法线轴不变
			double[] px = new double[] { ax, bx, dx, ex };
			double[] py = new double[] { ay, by, dy, ey };
			double[] pz = new double[] { az, bz, dz, ez };
			// Example for FRONT: x corners -1, 1, 1, -1 and z corners -1, -1, 1, 1 become ±1.015,
			// while y stays 1, so the quad overhangs the cube edges by 1.5% without leaving its
			// plane.
			ScaleTangential(px);
			ScaleTangential(py);
			ScaleTangential(pz);

			GLNativeMethods.glBindTexture(GlTexture2D, tex);
			GLNativeMethods.glBegin(GlQuads);
			GLNativeMethods.glTexCoord2f(0f, 0f); GLNativeMethods.glVertex3d(cx + px[0] * s, cy + py[0] * s, cz + pz[0] * s);
			GLNativeMethods.glTexCoord2f(1f, 0f); GLNativeMethods.glVertex3d(cx + px[1] * s, cy + py[1] * s, cz + pz[1] * s);
			GLNativeMethods.glTexCoord2f(1f, 1f); GLNativeMethods.glVertex3d(cx + px[2] * s, cy + py[2] * s, cz + pz[2] * s);
			GLNativeMethods.glTexCoord2f(0f, 1f); GLNativeMethods.glVertex3d(cx + px[3] * s, cy + py[3] * s, cz + pz[3] * s);
			GLNativeMethods.glEnd();
		}

		/// <summary>
		/// On an axis-aligned cube face exactly one coordinate is equal at all four corners, which
		/// is how the normal axis is found.
		/// </summary>
		private static void ScaleTangential(double[] v)
		{
			// 四角同值的轴为法线轴,不缩放;只放大切向分量
			if ((v[0] == v[1] && v[1] == v[2]) && v[2] == v[3])
			{
				return;
			}
			for (int i = 0; i < 4; i++) { v[i] *= Overlap; }
		}
	}
}

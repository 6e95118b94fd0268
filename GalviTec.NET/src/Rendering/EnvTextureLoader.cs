/*
 * Turns images, either embedded resources or files on disk, into OpenGL 2D textures and returns
 * the texture name, or 0 on any failure. Both loaders decode into a Bitmap and pass it to Upload,
 * which converts the pixels with ToRgbaFlipped, creates and configures the texture, and then
 * unbinds it. Nothing here deletes a texture, so the caller holds the returned name. A GL context
 * must be current on the calling thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace GalviTec.NET.Rendering
{
	/// <summary>
	/// 渲染效果工坊贴图加载：从嵌入资源读 PNG → GL 纹理。
	/// GL_CLAMP_TO_EDGE 值 33071，显式声明。
	/// </summary>
	internal static class EnvTextureLoader
	{
		public const int GL_CLAMP_TO_EDGE = 33071;
		private const string ResourcePrefix = "GalviTec.NET.Resources.EnvTexture.";

		/// <summary>判断嵌入资源是否存在。</summary>
		public static bool Exists(string fileName)
		{
			// GetManifestResourceInfo returns null when no resource has this full name, so only an
			// exact match of prefix plus file name counts.
			return typeof(EnvTextureLoader).Assembly.GetManifestResourceInfo(ResourcePrefix + fileName) != null;
		}

		/// <summary>加载 PNG 为 2D 纹理。失败返回 0。</summary>
		public static uint Load(string fileName, bool wrapRepeat, bool mipmap = false)
		{
			try
			{
				using (Stream stream = typeof(EnvTextureLoader).Assembly.GetManifestResourceStream(ResourcePrefix + fileName))
				{
					// A missing resource gives a null stream rather than an exception, so it is
					// mapped to 0 here.
					if (stream == null)
					{
						return 0;
					}
					using (Bitmap bmp = new Bitmap(stream))
					{
						return Upload(bmp, wrapRepeat, mipmap);
					}
				}
			}
			catch (System.Exception) { return 0; }
		}

		/// <summary>从磁盘文件加载 PNG/JPEG 等为 2D 纹理。失败返回 0。</summary>
		public static uint LoadFromFile(string filePath, bool wrapRepeat, bool mipmap = false)
		{
			try
			{
				if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath))
				{
					return 0;
				}
				using (Bitmap bmp = new Bitmap(filePath))
				{
					return Upload(bmp, wrapRepeat, mipmap);
				}
			}
			catch (System.Exception) { return 0; }
		}

		private static uint Upload(Bitmap bmp, bool wrapRepeat, bool mipmap)
		{
			int w = bmp.Width;
			int h = bmp.Height;

			byte[] rgba = ToRgbaFlipped(bmp);

			uint[] tex = new uint[1];
			GLNativeMethods.glGenTextures(1, tex);
			uint id = tex[0];
			GLNativeMethods.glBindTexture(3553u, id);

			// GL_REPEAT (10497) lets sampling wrap across the left and right edges, while clamping
			// keeps edge texels from blending with the opposite edge.
			int wrap = wrapRepeat ? 10497 : GL_CLAMP_TO_EDGE;
			GLNativeMethods.glTexParameteri(3553u, 10242u, wrap);
			GLNativeMethods.glTexParameteri(3553u, 10243u, wrap);
			GLNativeMethods.glTexParameteri(3553u, 10240u, 9729);

			if (mipmap)
			{
				GLNativeMethods.glTexParameteri(3553u, 10241u, 9987);
				// gluBuild2DMipmaps returns 0 on success. On any error the texture falls back to a
				// single level with a linear minifying filter, so it is never left with a mipmap
				// filter and no mipmaps.
				int rc = GLNativeMethods.gluBuild2DMipmaps(3553u, 6408, w, h, 6408u, 5121u, rgba);
				if (rc != 0)
				{
					GLNativeMethods.glTexParameteri(3553u, 10241u, 9729);
					GLNativeMethods.glTexImage2D(3553u, 0, 6408, w, h, 0, 6408u, 5121u, rgba);
				}
			}
			else
			{
				GLNativeMethods.glTexParameteri(3553u, 10241u, 9729);
				GLNativeMethods.glTexImage2D(3553u, 0, 6408, w, h, 0, 6408u, 5121u, rgba);
			}

			// Binding 0 afterwards means later drawing cannot sample this texture by accident.
			GLNativeMethods.glBindTexture(3553u, 0u);
			return id;
		}

		private static byte[] ToRgbaFlipped(Bitmap bmp)
		{
			int w = bmp.Width;
			int h = bmp.Height;
			byte[] rgba = new byte[w * h * 4];

			// Format32bppArgb is stored in memory as B, G, R, A bytes per pixel, and the loop
			// reorders them to RGBA. Rows are also flipped because GL takes the first row as the
			// bottom of the image: with h = 3, source row 0 lands at destination row 2.
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				int stride = data.Stride;
				int size = Math.Abs(stride) * h;
				byte[] rowBuf = new byte[size];
				Marshal.Copy(data.Scan0, rowBuf, 0, size);

				for (int y = 0; y < h; y++)
				{
					int srcRow = y * stride;
					int dstRow = (h - 1 - y) * w * 4;
					for (int x = 0; x < w; x++)
					{
						int s = srcRow + x * 4;
						int d = dstRow + x * 4;
						rgba[d] = rowBuf[s + 2];   // R
						rgba[d + 1] = rowBuf[s + 1]; // G
						rgba[d + 2] = rowBuf[s];   // B
						rgba[d + 3] = rowBuf[s + 3]; // A
					}
				}
			}
			finally
			{
				bmp.UnlockBits(data);
			}
			return rgba;
		}
	}
}

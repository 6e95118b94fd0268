using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GalviTec
{
	/// <summary>
	/// Copies native images into managed ones. The result owns its pixels, so it stays usable after
	/// the native image is released.
	/// </summary>
	internal static class Converter
	{
		/// <summary>
		/// Returns null for a null or empty image; otherwise a 32-bit ARGB bitmap of the same size.
		/// </summary>
		internal static unsafe Image Convert(viz.Image* image)
		{
			if (image == null || image->IsEmpty)
				return null;

			var bitmap = new Bitmap(image->m_width, image->m_height, PixelFormat.Format32bppArgb);
			var data = bitmap.LockBits(new Rectangle(0, 0, image->m_width, image->m_height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try
			{
				// Rows are copied one by one because the bitmap's stride can be wider than a row.
				int rowBytes = image->m_width * 4;
				for (int y = 0; y < image->m_height; y++)
				{
					Buffer.MemoryCopy(image->m_pixels + (long)y * rowBytes, (byte*)data.Scan0 + (long)y * data.Stride, data.Stride, rowBytes);
				}
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
			return bitmap;
		}

		/// <summary>
		/// Copies a managed image into 32-bit BGRA pixels, rows top to bottom, as native images
		/// hold them.
		/// </summary>
		internal static unsafe byte[] ToBgra(Image image, out int width, out int height)
		{
			width = image.Width;
			height = image.Height;
			var pixels = new byte[width * height * 4];
			using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				using (var g = Graphics.FromImage(bitmap))
				{
					g.DrawImage(image, 0, 0, width, height);
				}
				var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					for (int y = 0; y < height; y++)
					{
						Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width * 4, width * 4);
					}
				}
				finally
				{
					bitmap.UnlockBits(data);
				}
			}
			return pixels;
		}

		/// <summary>
		/// Takes the address of a native image as a pointer-sized integer.
		/// </summary>
		internal static unsafe Image Convert(nint image)
		{
			return Convert((viz.Image*)image);
		}
	}
}

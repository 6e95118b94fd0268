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
		/// Takes the address of a native image as a pointer-sized integer.
		/// </summary>
		internal static unsafe Image Convert(nint image)
		{
			return Convert((viz.Image*)image);
		}
	}
}

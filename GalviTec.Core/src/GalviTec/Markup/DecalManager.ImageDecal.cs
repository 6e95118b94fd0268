using System;
using System.Drawing;

namespace GalviTec.Markup
{
	public partial class DecalManager
	{
		/// <summary>
		/// Creates an image decal of the given size at the position, facing along the normal with
		/// its top towards upDirection. The image is copied, so the caller may dispose it. The
		/// engine reports the decal through OnDecalEvent, which adds the wrapper returned here.
		/// </summary>
		public unsafe Decal CreateImageDecal(Image image, float width, float height, Vector3 position, Vector3 normal, Vector3 upDirection)
		{
			if (image == null)
				return null;

			int pixelWidth, pixelHeight;
			byte[] pixels = Converter.ToBgra(image, out pixelWidth, out pixelHeight);
			var decal = GetDecal(m_decalManager->CreateImageDecal(pixelWidth, pixelHeight, pixels, width, height, position.ToNative(), normal.ToNative(), upDirection.ToNative()));
			GC.KeepAlive(this);
			return decal;
		}
	}
}

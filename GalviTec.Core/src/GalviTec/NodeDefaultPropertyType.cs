/*
 * Combinable default node property bits; All equals 0x3F, which is every single-bit member OR-ed
 * together.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum NodeDefaultPropertyType : byte
	{
		None = 0,
		Color = 1,
		SurfaceArea = 2,
		Volume = 4,
		CenterOfVolume = 8,
		TriangleCount = 0x10,
		BoundingBox = 0x20,
		All = Color | SurfaceArea | Volume | CenterOfVolume | TriangleCount | BoundingBox
	}
}

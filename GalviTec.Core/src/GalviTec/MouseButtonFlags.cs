/*
 * Combinable mouse button bits; for example, Left | Right equals 5.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum MouseButtonFlags : byte
	{
		None = 0,
		Left = 1,
		Middle = 2,
		Right = 4
	}
}

/*
 * Combinable modifier key bits; for example, Control | Shift equals 3.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum ModifierKeyFlags : byte
	{
		None = 0,
		Control = 1,
		Shift = 2,
		Alt = 4
	}
}

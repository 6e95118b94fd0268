/*
 * Flag form of NodeSelectionState: each bit is 1 shifted left by that state's value.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum QueryNodeSelectionState : byte
	{
		Deselected = 1,
		DirectSelected = 2,
		IndirectSelected = 4,
		LockedDeselected = 8
	}
}

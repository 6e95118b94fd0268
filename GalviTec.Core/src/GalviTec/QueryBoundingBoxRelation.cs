/*
 * Combinable bounding-box relation bits; for example, Touch | Overlap equals 0x22.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum QueryBoundingBoxRelation : byte
	{
		None = 0,
		Disjoint = 1,
		Touch = 2,
		Equal = 4,
		Contain = 8,
		Within = 0x10,
		Overlap = 0x20
	}
}

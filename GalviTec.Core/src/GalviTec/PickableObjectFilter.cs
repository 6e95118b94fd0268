/*
 * Combinable pickable-object bits; All is 0x1FF, the nine single bits OR-ed together.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum PickableObjectFilter : uint
	{
		None = 0u,
		Node = 1u,
		Note = 2u,
		Measure = 4u,
		Section = 8u,
		Sketch = 0x10u,
		Decal = 0x20u,
		Shape = 0x40u,
		Space = 0x80u,
		Pmi = 0x100u,
		All = 0x1FFu
	}
}

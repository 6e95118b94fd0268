/*
 * Single pickable object kinds, sharing the PickableObjectFilter bit values but with no All
 * member.
 */
namespace GalviTec
{
	public enum PickableObjectType : uint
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
		Pmi = 0x100u
	}
}

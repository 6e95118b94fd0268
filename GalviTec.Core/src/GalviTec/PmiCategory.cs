/*
 * Pmi categories as explicit unsigned 16-bit values, from Unknown at zero through Group at twelve.
 */
namespace GalviTec
{
	public enum PmiCategory : ushort
	{
		Unknown = 0,
		Note = 1,
		Dimension = 2,
		GeometricTolerance = 3,
		Datum = 4,
		SurfaceTexture = 5,
		Weld = 6,
		Balloon = 7,
		ReferenceGeometry = 8,
		Table = 9,
		ViewMarker = 10,
		Manufacturing = 11,
		Group = 12
	}
}

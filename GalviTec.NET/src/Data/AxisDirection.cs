/*
 * Six signed axis directions, plus or minus along X, Y and Z.
 */
namespace GalviTec.NET.Data
{
	public enum AxisDirection
	{
		X_PLUS,
		X_MINUS,
		Y_PLUS,
		Y_MINUS,
		Z_PLUS,
		Z_MINUS
	}
}

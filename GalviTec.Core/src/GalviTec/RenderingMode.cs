/*
 * Model rendering style: Shaded is zero, Wireframe is one, VisibleWireframe is two.
 */
namespace GalviTec
{
	public enum RenderingMode
	{
		Shaded,
		Wireframe,
		VisibleWireframe
	}
}

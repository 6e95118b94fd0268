/*
 * Whose name pre-selection reports: the node itself, its part parent or its assembly parent.
 */
namespace GalviTec
{
	public enum PreSelectionNodeNameTarget
	{
		PreSelectedNode,
		PartParent,
		AssemblyParent
	}
}

/*
 * Node export outcomes: Success is zero, and the other outcomes are one through four.
 */
namespace GalviTec
{
	public enum NodeExportResult
	{
		Success = 0,
		InvalidNode,
		TargetFileIsOpen,
		ExclusiveModeActive,
		WriteFailed
	}
}

/*
 * Operation outcome: Completed is zero, Canceled is one.
 */
namespace GalviTec
{
	public enum OperationResult
	{
		Completed,
		Canceled
	}
}

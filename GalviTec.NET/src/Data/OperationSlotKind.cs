/*
 * Names four slot kinds: internal or external, each with wait or progress.
 */
namespace GalviTec.NET.Data
{
    public enum OperationSlotKind
    {
        InternalWait,
        InternalProgress,
        ExternalWait,
        ExternalProgress,
    }
}

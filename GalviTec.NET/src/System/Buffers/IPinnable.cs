/*
 * Pins memory at an element index; Unpin releases that pin.
 */
namespace System.Buffers
{
    internal interface IPinnable
    {
        MemoryHandle Pin(int elementIndex);

        void Unpin();
    }
}

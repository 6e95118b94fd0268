/*
 * Owns a block of Memory that is released when the owner is disposed.
 */
namespace System.Buffers
{
    internal interface IMemoryOwner<T> : IDisposable
    {
        Memory<T> Memory { get; }
    }
}

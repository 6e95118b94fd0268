// Stand-in for the native 3D engine: the native licence block (ShLicense, 268 bytes) and its release.
// The stand-in never authenticates anything: a block only records that it was released.
using System;
using System.Runtime.InteropServices;

/// <summary>Native licence session block (268 bytes).</summary>
[StructLayout(LayoutKind.Explicit, Size = 268)]
public unsafe partial struct ShLicense
{
    /// <summary>Nonzero while the session holds a licence.</summary>
    [FieldOffset(0)] public int m_isHeld;
    /// <summary>Nonzero once the session was released.</summary>
    [FieldOffset(4)] public int m_isReleased;
}

internal unsafe partial class Module1
{
    /// <summary>Releases the licence a session holds (returns it to the licence server).</summary>
    internal static void akkc(ShLicense* license)
    {
        if (license == null) return;
        license->m_isHeld = 0;
        license->m_isReleased = 1;
    }

    /// <summary>Frees a native block of the given size allocated by the engine.</summary>
    internal static void delete(void* block, uint size)
    {
        viz.EngineHeap.Free(block);
    }
}

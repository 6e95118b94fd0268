// Stand-in for the native 3D engine: the free functions that the public classes call as NativeMethods.X.
// Partial: each area adds its functions in its own part.
using System;

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
    }
}

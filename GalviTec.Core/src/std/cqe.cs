/*
 * Declares an 8-byte, sequential-layout native value with a move-style assignment and a destructor
 * that passes the value to Module1.ucp.
 */
namespace std;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct cqe
{
    [SpecialName]
    public static void Assign(cqe* target, cqe* source)
    {
        // Copies both 32-bit halves to target and then zeroes source, so the value moves instead
        // of being shared. A null target leaves source untouched.
        if (target != null)
        {
            *(uint*)target = 0;
            *((uint*)target + 1) = 0;
            *(uint*)target = *(uint*)source;
            *((uint*)target + 1) = *((uint*)source + 1);
            *(uint*)source = 0;
            *((uint*)source + 1) = 0;
        }
    }

    [SpecialName]
    public static void Destructor(cqe* value)
    {
        Module1.ucp((crt*)value);
    }
}

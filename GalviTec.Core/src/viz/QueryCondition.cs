/*
 * Gives the native QueryCondition struct assignment and deletion helpers, which forward to its
 * Assign and Release methods.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Sequential, Size = 0x5C)]
    [NativeCppClass]
    unsafe internal partial struct QueryCondition
    {
        public static void operator_assign(QueryCondition* destination, QueryCondition* source)
        {
            // A null destination makes assignment a no-op; the source is passed on without a
            // check.
            if (destination != null)
            {
                QueryCondition.Assign(destination, source);
            }
        }

        public static void operator_del(QueryCondition* condition)
        {
            QueryCondition.Release(condition);
        }
    }
}

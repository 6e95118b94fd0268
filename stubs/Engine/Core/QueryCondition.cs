// Stand-in for the native 3D engine: copy and release of a native query condition block (viz.QueryCondition, 0x5C bytes).
using System;

namespace viz
{
    unsafe partial struct QueryCondition
    {
        /// <summary>Copies the whole condition block.</summary>
        internal static void Assign(QueryCondition* destination, QueryCondition* source)
        {
            if (source == null)
            {
                Release(destination);
                return;
            }
            Buffer.MemoryCopy(source, destination, sizeof(QueryCondition), sizeof(QueryCondition));
        }

        /// <summary>Clears the block (the condition owns no other memory).</summary>
        internal static void Release(QueryCondition* condition)
        {
            if (condition == null) return;
            var bytes = (byte*)condition;
            for (int i = 0; i < sizeof(QueryCondition); i++) bytes[i] = 0;
        }
    }
}

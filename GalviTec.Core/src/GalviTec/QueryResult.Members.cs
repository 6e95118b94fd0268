using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class QueryResult
    {
        /// <summary>
        /// Returns a new result with the nodes of this one that meet a condition, in the same order.
        /// </summary>
        public unsafe QueryResult Filter(QueryCondition condition)
        {
            if (condition == null)
                throw new ArgumentNullException(nameof(condition));
            var matches = Scene.CreateConditionPredicate(condition);
            var nodes = new List<IntPtr>();
            foreach (var p in ValidNodes())
                if (matches(p))
                    nodes.Add(p);
            var result = FromNodes(m_core, nodes);
            GC.KeepAlive(this);
            return result;
        }
    }

    public partial class Entity
    {
        /// <summary>
        /// Full path of the model file the entity was loaded from; empty when it was not loaded from a
        /// file.
        /// </summary>
        public unsafe string FilePath
        {
            get
            {
                if (!IsValid)
                    return string.Empty;
                var result = m_entity->Data.FilePath;
                GC.KeepAlive(this);
                return result;
            }
        }
    }
}

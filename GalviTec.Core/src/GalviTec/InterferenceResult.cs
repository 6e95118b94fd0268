using System.Collections.Generic;

namespace GalviTec {
    /// <summary>
    /// The items found by one interference check, in the order the task's result mode gives.
    /// </summary>
    public class InterferenceResult {
        private readonly List<InterferenceItem> m_items;
        private readonly InterferenceCheckTask m_task;

        internal InterferenceResult(InterferenceCheckTask task, List<InterferenceItem> items) {
            m_task = task;
            m_items = items;
        }

        public InterferenceCheckTask Task => m_task;

        public IReadOnlyList<InterferenceItem> Items => m_items.AsReadOnly();
    }
}

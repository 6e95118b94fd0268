using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    public partial class MeasureManager
    {
        /// <summary>
        /// Shows or hides the valid measures among the given ones; each change raises
        /// VisibilityChanged.
        /// </summary>
        public unsafe void SetMeasuresVisible(IEnumerable<Measure> measures, bool isVisible)
        {
            // A copy, because the handlers may change the list the caller is enumerating.
            foreach (var measure in measures.Where(m => m != null && m.IsValid).ToList())
            {
                m_measureManager->SetMeasureVisible(measure.GetNative(), isVisible);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Deletes the valid measures among the given ones; each raises Deleted and is then invalid.
        /// </summary>
        public unsafe void DeleteMeasures(IEnumerable<Measure> measures)
        {
            foreach (var measure in measures.Where(m => m != null && m.IsValid).ToList())
            {
                m_measureManager->DeleteMeasure(measure.GetNative());
            }
            GC.KeepAlive(this);
        }
    }
}

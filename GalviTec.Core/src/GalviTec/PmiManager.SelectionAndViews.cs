using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec
{
    public partial class PmiManager
    {
        /// <summary>
        /// Selects or deselects the valid elements among the given ones; each change raises
        /// Selected or Deselected.
        /// </summary>
        public unsafe void SetElementsSelected(IEnumerable<PmiElement> elements, bool isSelected)
        {
            foreach (var element in elements.Where(e => e != null && e.IsValid).ToList())
            {
                m_pmiManager->SetElementSelected(element.GetNative(), isSelected);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Makes the view the active PMI view; the camera moves to it over the duration. An invalid
        /// view is ignored.
        /// </summary>
        public unsafe void ActivateView(PmiView view, TimeSpan duration)
        {
            if (view == null || !view.IsValid) return;
            m_pmiManager->ActivateView(view.GetNative(), duration.TotalSeconds);
            GC.KeepAlive(this);
        }

        public unsafe void DeactivateView()
        {
            m_pmiManager->DeactivateView();
            GC.KeepAlive(this);
        }
    }
}

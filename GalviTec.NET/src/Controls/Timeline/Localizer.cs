/*
 * Walks a control tree depth-first, calling SetLanguage on each control that implements
 * ILocalizable, parents before their children; a null root does nothing.
 */
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    internal static class Localizer
    {
        // 컨트롤 트리를 따라가며 SetLanguage() 호출
        public static void Apply(Control? root)
        {
            if (root == null) return;

            // 컨트롤 자체
            if (root is ILocalizable)
                ((ILocalizable)root).SetLanguage();

            // 자식
            foreach (Control child in root.Controls)
                Apply(child);
        }
    }
}

using System;

namespace GalviTec {
    public partial class InterferenceChecker {
        /// <summary>
        /// Shows an interference item: with shouldChangeColor the two nodes take color1 and color2,
        /// otherwise their own colours; the symbol and the information box are drawn when asked.
        /// </summary>
        public unsafe void ShowInterferenceItem(InterferenceItem item, Color4 color1, Color4 color2, bool shouldChangeColor, bool shouldDrawSymbol, bool shouldDrawInfo) {
            if (item == null || item.Node1 == null || item.Node2 == null || !item.Node1.IsValid || !item.Node2.IsValid) {
                return;
            }
            viz.rc nativeColor1, nativeColor2;
            color1.ToNative(&nativeColor1);
            color2.ToNative(&nativeColor2);
            viz.Vector3 position1 = item.Position1.ToNative();
            viz.Vector3 position2 = item.Position2.ToNative();
            m_interferenceManager->ShowItem(item.Node1.GetNative(), item.Node2.GetNative(), &position1, &position2,
                shouldChangeColor ? &nativeColor1 : null, shouldChangeColor ? &nativeColor2 : null, shouldDrawSymbol, shouldDrawInfo);
        }
    }
}

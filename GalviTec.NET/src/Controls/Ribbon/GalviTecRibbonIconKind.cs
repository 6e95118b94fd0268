using System.Drawing;

namespace GalviTec.NET.Controls.Ribbon
{
	// Token: 0x020001D8 RID: 472
	public delegate void RibbonIconDraw(Graphics g, Rectangle bounds, Color color, bool enabled);
}

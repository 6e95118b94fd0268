using System.Runtime.CompilerServices;

namespace GalviTec.NET.Controls.Ribbon
{
	// Token: 0x020001BB RID: 443
	public enum RibbonItemSize
	{
		// Token: 0x0400073E RID: 1854
		Large,
		// Token: 0x0400073F RID: 1855
		Small
	}
}

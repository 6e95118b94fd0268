using System.Runtime.CompilerServices;

namespace GalviTec.NET.Controls.Ribbon
{
	// Token: 0x020001CF RID: 463
	public enum RibbonTheme
	{
		// Token: 0x040007E9 RID: 2025
		Light,
		// Token: 0x040007EA RID: 2026
		Gray,
		// Token: 0x040007EB RID: 2027
		Dark
	}
}

using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x0200053A RID: 1338
	public enum ModelTreeTheme
	{
		// Token: 0x04001EE2 RID: 7906
		Light,
		// Token: 0x04001EE3 RID: 7907
		Gray,
		// Token: 0x04001EE4 RID: 7908
		Dark
	}
}

using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x02000515 RID: 1301
	public enum InputBindingSource
	{
		// Token: 0x04001DD1 RID: 7633
		Preset,
		// Token: 0x04001DD2 RID: 7634
		Custom
	}
}

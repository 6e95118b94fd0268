using System.Runtime.CompilerServices;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
	// Token: 0x020000EA RID: 234
	internal enum CheckState
	{
		// Token: 0x04000416 RID: 1046
		Check,
		// Token: 0x04000417 RID: 1047
		UnCheck,
		// Token: 0x04000418 RID: 1048
		HalfCheck
	}
}

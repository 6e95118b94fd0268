using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x020004F5 RID: 1269
	public enum FrameLineLabelType
	{
		// Token: 0x04001D27 RID: 7463
		None,
		// Token: 0x04001D28 RID: 7464
		FrameCoordinate,
		// Token: 0x04001D29 RID: 7465
		WorldCoordinate,
		// Token: 0x04001D2A RID: 7466
		Custom
	}
}

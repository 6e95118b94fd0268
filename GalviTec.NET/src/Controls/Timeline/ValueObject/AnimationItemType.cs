using System.Runtime.CompilerServices;

namespace GalviTec.NET.Controls.Timeline.ValueObject
{
	// Token: 0x020000E9 RID: 233
	internal enum AnimationItemType
	{
		// Token: 0x0400040F RID: 1039
		NONE,
		// Token: 0x04000410 RID: 1040
		SCENE,
		// Token: 0x04000411 RID: 1041
		FOLDER,
		// Token: 0x04000412 RID: 1042
		MODEL,
		// Token: 0x04000413 RID: 1043
		CAMERA,
		// Token: 0x04000414 RID: 1044
		PLAY
	}
}


namespace GalviTec.NET.Data
{
	// Token: 0x020004BB RID: 1211
	public enum AnimationActionType
	{
		// Token: 0x04001C18 RID: 7192
		None = -1,
		// Token: 0x04001C19 RID: 7193
		Translation,
		// Token: 0x04001C1A RID: 7194
		Rotation,
		// Token: 0x04001C1B RID: 7195
		Link,
		// Token: 0x04001C1C RID: 7196
		Wire,
		// Token: 0x04001C1D RID: 7197
		Visibility,
		// Token: 0x04001C1E RID: 7198
		ColorAlpha
	}
}

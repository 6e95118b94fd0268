namespace GalviTec.NET.Data
{
	// Token: 0x020004B6 RID: 1206
	public enum AlphaLevel
	{
		// Token: 0x04001C04 RID: 7172
		Level1,
		// Token: 0x04001C05 RID: 7173
		Level2,
		// Token: 0x04001C06 RID: 7174
		Level3,
		// Token: 0x04001C07 RID: 7175
		Level4,
		// Token: 0x04001C08 RID: 7176
		Level5,
		// Token: 0x04001C09 RID: 7177
		Level6
	}
}

namespace GalviTec.NET.Data
{
	// Token: 0x020004D9 RID: 1241
	public enum ConditionCombine
	{
		// Token: 0x04001C93 RID: 7315
		Or = 0,
		// Token: 0x04001C94 RID: 7316
		And = 1
	}
}

namespace GalviTec.NET.Data
{
	// Token: 0x0200053F RID: 1343
	public enum NameMatchMode
	{
		// Token: 0x04001EFD RID: 7933
		Contains,
		// Token: 0x04001EFE RID: 7934
		Exact,
		// Token: 0x04001EFF RID: 7935
		Regex,
		// Token: 0x04001F00 RID: 7936
		Wildcard
	}
}

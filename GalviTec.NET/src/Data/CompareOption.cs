namespace GalviTec.NET.Data
{
	// Token: 0x020004D6 RID: 1238
	public enum CompareOption
	{
		// Token: 0x04001C89 RID: 7305
		FILENAME,
		// Token: 0x04001C8A RID: 7306
		FILENAME_WITHOUT_EXTENTION,
		// Token: 0x04001C8B RID: 7307
		FULLPATH,
		// Token: 0x04001C8C RID: 7308
		VALUE
	}
}

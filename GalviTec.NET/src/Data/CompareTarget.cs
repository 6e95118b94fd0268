namespace GalviTec.NET.Data
{
	// Token: 0x020004D7 RID: 1239
	public enum CompareTarget
	{
		// Token: 0x04001C8E RID: 7310
		Node1Only,
		// Token: 0x04001C8F RID: 7311
		Node2Only,
		// Token: 0x04001C90 RID: 7312
		Both
	}
}

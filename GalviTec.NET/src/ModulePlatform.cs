namespace GalviTec.NET
{
	// Token: 0x0200011E RID: 286
	public enum ModulePlatform
	{
		// Token: 0x040005EC RID: 1516
		OS,
		// Token: 0x040005ED RID: 1517
		X86,
		// Token: 0x040005EE RID: 1518
		X64
	}
}

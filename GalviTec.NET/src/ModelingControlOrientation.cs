namespace GalviTec.NET
{
	// Token: 0x000000BB RID: 187
	public enum ModelingControlOrientation
	{
		// Token: 0x04000480 RID: 1152
		HORIZONTAL,
		// Token: 0x04000481 RID: 1153
		VERTICAL
	}
}

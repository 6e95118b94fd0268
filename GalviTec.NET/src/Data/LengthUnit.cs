namespace GalviTec.NET.Data
{
	// Token: 0x0200051C RID: 1308
	public enum LengthUnit
	{
		// Token: 0x04001DF5 RID: 7669
		Millimeter,
		// Token: 0x04001DF6 RID: 7670
		Centimeter,
		// Token: 0x04001DF7 RID: 7671
		Meter,
		// Token: 0x04001DF8 RID: 7672
		Kilometer,
		// Token: 0x04001DF9 RID: 7673
		Inch,
		// Token: 0x04001DFA RID: 7674
		Feet,
		// Token: 0x04001DFB RID: 7675
		Yard,
		// Token: 0x04001DFC RID: 7676
		Mile
	}
}

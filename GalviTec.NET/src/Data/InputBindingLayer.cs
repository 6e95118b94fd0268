namespace GalviTec.NET.Data
{
	// Token: 0x02000514 RID: 1300
	public enum InputBindingLayer
	{
		// Token: 0x04001DCD RID: 7629
		Global,
		// Token: 0x04001DCE RID: 7630
		Walk,
		// Token: 0x04001DCF RID: 7631
		Fly
	}
}

namespace GalviTec.NET.Data
{
	// Token: 0x02000516 RID: 1302
	public enum InputGestureType
	{
		// Token: 0x04001DD4 RID: 7636
		Press,
		// Token: 0x04001DD5 RID: 7637
		Drag,
		// Token: 0x04001DD6 RID: 7638
		SequenceDrag,
		// Token: 0x04001DD7 RID: 7639
		Click,
		// Token: 0x04001DD8 RID: 7640
		DoubleClick,
		// Token: 0x04001DD9 RID: 7641
		LongPress,
		// Token: 0x04001DDA RID: 7642
		Wheel,
		// Token: 0x04001DDB RID: 7643
		Key
	}
}

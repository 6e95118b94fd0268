namespace GalviTec.NET
{
	// Token: 0x000000B9 RID: 185
	public enum ModelingControlPosition
	{
		// Token: 0x04000470 RID: 1136
		TOP_LEFT,
		// Token: 0x04000471 RID: 1137
		TOP_CENTER,
		// Token: 0x04000472 RID: 1138
		TOP_RIGHT,
		// Token: 0x04000473 RID: 1139
		BOTTOM_LEFT,
		// Token: 0x04000474 RID: 1140
		BOTTOM_CENTER,
		// Token: 0x04000475 RID: 1141
		BOTTOM_RIGHT,
		// Token: 0x04000476 RID: 1142
		LEFT_SIDE,
		// Token: 0x04000477 RID: 1143
		RIGHT_SIDE,
		// Token: 0x04000478 RID: 1144
		FREE
	}
}

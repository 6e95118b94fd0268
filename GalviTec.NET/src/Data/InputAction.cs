using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x02000513 RID: 1299
	public enum InputAction
	{
		// Token: 0x04001DAE RID: 7598
		Orbit,
		// Token: 0x04001DAF RID: 7599
		Pan,
		// Token: 0x04001DB0 RID: 7600
		ZoomDrag,
		// Token: 0x04001DB1 RID: 7601
		Roll,
		// Token: 0x04001DB2 RID: 7602
		LookAround,
		// Token: 0x04001DB3 RID: 7603
		PickInRegion,
		// Token: 0x04001DB4 RID: 7604
		WalkRate,
		// Token: 0x04001DB5 RID: 7605
		FlyRate,
		// Token: 0x04001DB6 RID: 7606
		WalkElevateRate,
		// Token: 0x04001DB7 RID: 7607
		FlyElevateRate,
		// Token: 0x04001DB8 RID: 7608
		CenterViewAtCursor = 20,
		// Token: 0x04001DB9 RID: 7609
		FitAtCursor,
		// Token: 0x04001DBA RID: 7610
		SetPivotAtCursor,
		// Token: 0x04001DBB RID: 7611
		PickAtCursor,
		// Token: 0x04001DBC RID: 7612
		ShowContextMenu,
		// Token: 0x04001DBD RID: 7613
		ZoomWheel = 30,
		// Token: 0x04001DBE RID: 7614
		Tilt,
		// Token: 0x04001DBF RID: 7615
		WalkForward = 40,
		// Token: 0x04001DC0 RID: 7616
		WalkBackward,
		// Token: 0x04001DC1 RID: 7617
		WalkStrafeLeft,
		// Token: 0x04001DC2 RID: 7618
		WalkStrafeRight,
		// Token: 0x04001DC3 RID: 7619
		WalkElevateUp,
		// Token: 0x04001DC4 RID: 7620
		WalkElevateDown,
		// Token: 0x04001DC5 RID: 7621
		FlyForward = 50,
		// Token: 0x04001DC6 RID: 7622
		FlyBackward,
		// Token: 0x04001DC7 RID: 7623
		FlyStrafeLeft,
		// Token: 0x04001DC8 RID: 7624
		FlyStrafeRight,
		// Token: 0x04001DC9 RID: 7625
		FlyElevateUp,
		// Token: 0x04001DCA RID: 7626
		FlyElevateDown
	}
}

using System.Runtime.CompilerServices;
using GalviTec.NET.Controls.Timeline.ValueObject;
using GalviTec.NET.Data;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
	// Token: 0x02000111 RID: 273
	internal interface IAnimationActionPanel
	{
		// Token: 0x17000462 RID: 1122
		// (get) Token: 0x06000EE2 RID: 3810
		AnimationActionBase AnimationActionBase { get; }

		// Token: 0x17000463 RID: 1123
		// (get) Token: 0x06000EE3 RID: 3811
		AnimationActionType AnimationActionType { get; }

		// Token: 0x17000464 RID: 1124
		// (get) Token: 0x06000EE4 RID: 3812
		LaneItem LaneItem { get; }

		// Token: 0x17000465 RID: 1125
		// (get) Token: 0x06000EE5 RID: 3813
		bool IsOkDone { get; }

		// Token: 0x06000EE6 RID: 3814
		bool IsInUse(out bool isAdd);

		// Token: 0x06000EE7 RID: 3815
		bool HasAnyChanged(out bool isAdd);

		// Token: 0x06000EE8 RID: 3816
		void Cancel();

		// Token: 0x06000EE9 RID: 3817
		void Ok();

		// Token: 0x06000EEA RID: 3818
		void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem);

		// Token: 0x06000EEB RID: 3819
		void SetValuesFromActionToControl();

		// Token: 0x06000EEC RID: 3820
		void SetHasAnyChanged(bool hasAnyChanged);
	}
}

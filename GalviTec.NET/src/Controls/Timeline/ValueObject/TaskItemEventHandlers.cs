namespace GalviTec.NET.Controls.Timeline.ValueObject
{
	// Token: 0x020000F5 RID: 245
	// (Invoke) Token: 0x06000AFF RID: 2815
	internal delegate void TaskItemChangedEventHandler(TaskItem sender, TaskItemDataChangedEventArgs e);

	// Token: 0x020000F6 RID: 246
	// (Invoke) Token: 0x06000B03 RID: 2819
	internal delegate bool TestEventHandler(TaskItem sender, TaskItemDataChangedEventArgs e);
}

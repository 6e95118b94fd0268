namespace GalviTec.NET.Data
{
	// Token: 0x02000537 RID: 1335
	public enum ModelTreeColorRole
	{
		// Token: 0x04001EC1 RID: 7873
		Background,
		// Token: 0x04001EC2 RID: 7874
		AlternatingRowBackground,
		// Token: 0x04001EC3 RID: 7875
		Text,
		// Token: 0x04001EC4 RID: 7876
		DisabledText,
		// Token: 0x04001EC5 RID: 7877
		FilterMatchText,
		// Token: 0x04001EC6 RID: 7878
		FocusOutline,
		// Token: 0x04001EC7 RID: 7879
		DirectSelectionBackground,
		// Token: 0x04001EC8 RID: 7880
		DirectSelectionBorder,
		// Token: 0x04001EC9 RID: 7881
		IndirectSelectionBackground,
		// Token: 0x04001ECA RID: 7882
		IndirectSelectionBorder,
		// Token: 0x04001ECB RID: 7883
		FullySelectedDescendantsBackground,
		// Token: 0x04001ECC RID: 7884
		FullySelectedDescendantsBorder,
		// Token: 0x04001ECD RID: 7885
		PartiallySelectedDescendantsBackground,
		// Token: 0x04001ECE RID: 7886
		PartiallySelectedDescendantsBorder,
		// Token: 0x04001ECF RID: 7887
		ExpanderBackground,
		// Token: 0x04001ED0 RID: 7888
		ExpanderBorder,
		// Token: 0x04001ED1 RID: 7889
		ExpanderGlyph,
		// Token: 0x04001ED2 RID: 7890
		VisibilityBoxBackground,
		// Token: 0x04001ED3 RID: 7891
		VisibilityBoxBorder,
		// Token: 0x04001ED4 RID: 7892
		VisibilityCheckMark,
		// Token: 0x04001ED5 RID: 7893
		VisibilityPartialCheckMark,
		// Token: 0x04001ED6 RID: 7894
		ScrollBarBackground,
		// Token: 0x04001ED7 RID: 7895
		ScrollBarBorder,
		// Token: 0x04001ED8 RID: 7896
		ScrollBarButtonGlyph,
		// Token: 0x04001ED9 RID: 7897
		ScrollBarThumbBackground,
		// Token: 0x04001EDA RID: 7898
		ScrollBarThumbBorder
	}
}

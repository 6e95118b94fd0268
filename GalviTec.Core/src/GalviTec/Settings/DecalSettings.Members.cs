namespace GalviTec.Settings
{
	public partial class DecalSettings
	{
		/// <summary>
		/// Fill colour of the box of a highlighted decal.
		/// </summary>
		public unsafe Color4 HighlightedBoxFillColor
		{
			get { return new Color4(&m_decalSettings->HighlightedBoxFillColor); }
			set { value.ToNative(&m_decalSettings->HighlightedBoxFillColor); }
		}

		/// <summary>
		/// Stroke colour of the box of a highlighted decal.
		/// </summary>
		public unsafe Color4 HighlightedBoxStrokeColor
		{
			get { return new Color4(&m_decalSettings->HighlightedBoxStrokeColor); }
			set { value.ToNative(&m_decalSettings->HighlightedBoxStrokeColor); }
		}

		/// <summary>
		/// Stroke colour of the box of a selected decal.
		/// </summary>
		public unsafe Color4 SelectedBoxStrokeColor
		{
			get { return new Color4(&m_decalSettings->SelectedBoxStrokeColor); }
			set { value.ToNative(&m_decalSettings->SelectedBoxStrokeColor); }
		}
	}
}

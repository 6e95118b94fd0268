namespace GalviTec.Settings
{
	/// <summary>
	/// Allows to set settings related to generating and handling decals.
	/// </summary>
	public partial class DecalSettings
	{
		private unsafe viz.DecalSettings* m_decalSettings;

		/// <summary>
		/// Angle step of rotation when rotating a decal, in degrees.
		/// </summary>
		public unsafe float RotationAngleStep
		{
			get
			{
				// Reads and writes go straight to the native settings with no range check.
				return m_decalSettings->RotationAngleStep;
			}

			set
			{
				m_decalSettings->RotationAngleStep = value;
			}
		}

		internal unsafe DecalSettings(viz.DecalSettings* decalSettings)
		{
			m_decalSettings = decalSettings;
		}
	}
}

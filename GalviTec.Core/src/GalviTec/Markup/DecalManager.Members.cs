using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
	public partial class DecalManager
	{
		/// <summary>
		/// Shows or hides decals; Shown or Hidden is raised for each decal whose visibility changes.
		/// Null or invalid decals are skipped.
		/// </summary>
		public unsafe void SetDecalsVisible(IEnumerable<Decal> decals, bool isVisible)
		{
			if (decals == null)
				return;
			foreach (Decal decal in new List<Decal>(decals))
			{
				if (decal != null && decal.IsValid)
					m_decalManager->SetDecalVisible(decal.GetNative(), isVisible);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Deletes decals; Deleted is raised for each, after which its wrapper is invalid. Null, invalid or
		/// already deleted decals are skipped.
		/// </summary>
		public unsafe void DeleteDecals(IEnumerable<Decal> decals)
		{
			if (decals == null)
				return;
			foreach (Decal decal in new List<Decal>(decals))
			{
				if (decal != null && decal.IsValid)
					m_decalManager->DeleteDecal(decal.GetNative());
			}
			GC.KeepAlive(this);
		}
	}
}

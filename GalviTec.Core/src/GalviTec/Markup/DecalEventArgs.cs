using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
	/// <summary>
	/// Provides decal event information.
	/// </summary>
	public class DecalEventArgs : EventArgs
	{
		private List<Decal> _decals;

		/// <summary>
		/// List of decals that were affected by the event.
		/// </summary>
		public IReadOnlyList<Decal> Decals
		{
			// Wraps the live list, so decals added later also show through this view.
			get { return _decals.AsReadOnly(); }
		}

		internal DecalEventArgs(uint decalCount)
		{
			// A count above int.MaxValue becomes negative here and the List constructor throws.
			_decals = new List<Decal>((int)decalCount);
		}

		internal void AddDecal(Decal decal)
		{
			_decals.Add(decal);
		}
	}
}

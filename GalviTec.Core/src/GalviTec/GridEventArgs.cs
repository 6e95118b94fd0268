using System;
using System.Collections.Generic;

namespace GalviTec
{
	/// <summary>
	/// Provides grid event information.
	/// </summary>
	public class GridEventArgs : EventArgs
	{
		private List<Grid> _grid;

		/// <summary>
		/// List of grids that were affected by the event.
		/// </summary>
		public IReadOnlyList<Grid> Grids
		{
			get { return _grid.AsReadOnly(); }
		}

		/// <summary>
		/// A count above int.MaxValue becomes negative here and the List constructor throws.
		/// </summary>
		internal GridEventArgs(uint gridsCount)
		{
			_grid = new List<Grid>((int)gridsCount);
		}

		internal void AddGrid(Grid grid)
		{
			_grid.Add(grid);
		}
	}
}

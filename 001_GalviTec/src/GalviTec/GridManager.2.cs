using System;
using System.Linq;

namespace GalviTec
{
	public partial class GridManager
	{
		/// <summary>
		/// Deletes every grid; each raises Deleted and is then invalid.
		/// </summary>
		public void DeleteAllGrids()
		{
			// A copy, because the Deleted handlers change m_grids.
			foreach (var grid in m_grids.ToList())
			{
				grid.Delete();
			}
			GC.KeepAlive(this);
		}
	}
}

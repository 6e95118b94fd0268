using System;

namespace GalviTec
{
	public partial class GridManager
	{
		/// <summary>
		/// Creates the grids that an AVEVA Marine grid file (.dmp) describes; false when the file is not read.
		/// </summary>
		public unsafe bool CreateGridFromAvevaMarineGridFile(string path)
		{
		    var result = viz.GridManager.create_grids_from_file(m_gridManager, path, viz.GridFileFormat.AvevaMarine);
		    GC.KeepAlive(this);
		    return result;
		}

		/// <summary>
		/// Creates the grids that a Tribon grid file (.dmp) describes; false when the file is not read.
		/// </summary>
		public unsafe bool CreateGridFromTribonGridFile(string path)
		{
		    var result = viz.GridManager.create_grids_from_file(m_gridManager, path, viz.GridFileFormat.Tribon);
		    GC.KeepAlive(this);
		    return result;
		}
	}
}

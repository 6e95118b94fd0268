using System;
using System.Linq;

namespace GalviTec
{
	public partial class GridManager
	{
		/// <summary>
		/// Writes the grids to a markup JSON file; false when the file cannot be written.
		/// </summary>
		public unsafe bool Export(string path)
		{
		    if (string.IsNullOrEmpty(path)) return false;
		    var result = viz.ModelFile.ExportMarkup(m_gridManager->m_core, path, viz.ModelFile.MarkupKinds.GridSystem);
		    GC.KeepAlive(this);
		    return result;
		}

		/// <summary>
		/// Adds the grids of a markup JSON file written by Export; each is reported through
		/// Imported. False when the file cannot be read or is not a markup file.
		/// </summary>
		public unsafe bool Import(string path)
		{
		    if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return false;
		    var result = viz.ModelFile.ImportMarkup(m_gridManager->m_core, path, viz.ModelFile.MarkupKinds.GridSystem);
		    GC.KeepAlive(this);
		    return result;
		}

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

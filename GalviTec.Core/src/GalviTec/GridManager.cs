/*
 * Keeps a managed list of Grid wrappers in step with the native grid manager and turns engine
 * callbacks into .NET events. The constructor registers OnFileEvent with the core and OnGridEvent
 * with the native manager. OnGridEvent wraps grids on Create and Import, gathers the affected
 * wrappers, removes them on Delete, raises the matching event, and only then detaches deleted
 * wrappers. Starting a new file detaches and drops every wrapper and raises Closed.
 */
using System;
using System.Collections.Generic;
using viz;

namespace GalviTec
{
	public partial class GridManager
	{
		public event EventHandler<GridEventArgs> Closed;

		public event EventHandler<GridEventArgs> Created;

		public event EventHandler<GridEventArgs> Deleted;

		public event EventHandler<GridEventArgs> Shown;

		public event EventHandler<GridEventArgs> Hidden;

		public event EventHandler<GridEventArgs> Imported;

		public bool IsEmpty
		{
			get
			{
				unsafe
				{
					// Reads the native list, not m_grids, so it can differ from Grids when native
					// grids were never wrapped.
					var grids = &m_gridManager->m_grids;
					var isEmpty = grids->size() == 0;
					GC.KeepAlive(this);
					return isEmpty;
				}
			}
		}

		public IReadOnlyList<Grid> Grids
		{
			get
			{
				// A read-only view over m_grids, so it reflects later additions and removals.
				var readOnlyList = m_grids.AsReadOnly();
				GC.KeepAlive(this);
				return readOnlyList;
			}
		}

		public Grid CreateGrid()
		{
			unsafe
			{
				var grid = viz.GridManager.create_grid(m_gridManager);
				GC.KeepAlive(this);
				// Returns null unless a wrapper for this pointer is already in m_grids, as happens
				// once OnGridEvent has handled its Create.
				return GetGrid(grid);
			}
		}

		internal unsafe Grid GetGrid(viz.Grid* grid)
		{
			// Linear search by pointer identity. Returns null for pointers that have no wrapper.
			foreach (var element in m_grids)
			{
				if (grid == element.GetNative())
					return element;
			}

			return null;
		}

		internal void Nullify()
		{
			foreach (var element in m_grids)
				element.Nullify();
			m_grids.Clear();
			GC.KeepAlive(this);
		}

		private unsafe void OnFileEvent(viz.FileEventArgs* args)
		{
			if (args->m_action == viz.FileAction.New)
			{
				Nullify();
				// Count 0 is passed and no grids are added to these event args.
				Closed?.Invoke(this, new GridEventArgs(0));
			}
		}

		private unsafe void OnGridEvent(viz.GridEventArgs* args)
		{
			// The count is the byte distance between the native vector's end and start shifted
			// right by 3, that is, divided by 8-byte pointers. For example, 24 bytes gives 3.
			var eventArgs = new GridEventArgs((uint)((long)args->m_grids.m_last - (long)args->m_grids.m_first >> 3));

			if (args->m_action == viz.GridAction.Create || args->m_action == viz.GridAction.Import)
			{
				viz.Grid** 
					first = args->m_grids.m_first,
					last = args->m_grids.m_last;
				while (first != last)
				{
					// Wrappers must exist before the next loop so GetGrid can find the new grids.
					var gridElement = new Grid(*first);
					m_grids.Add(gridElement);
					first = first + 1;
				}
			}

			{
				viz.Grid** 
					first = args->m_grids.m_first,
					last = args->m_grids.m_last;
				while (first != last)
				{
					var gridElement = *first;
					eventArgs.AddGrid(GetGrid(gridElement));
					first = first + 1;
				}
			}

			// Removed before handlers run, so Grids no longer lists them while Deleted is raised.
			if (args->m_action == viz.GridAction.Delete)
			{
				foreach (var grid in eventArgs.Grids)
					m_grids.Remove(grid);
			}

			switch (args->m_action)
			{
				case viz.GridAction.Create:
					Created?.Invoke(this, eventArgs);
					break;
				case viz.GridAction.Delete:
					Deleted?.Invoke(this, eventArgs);
					break;
				case viz.GridAction.Show:
					Shown?.Invoke(this, eventArgs);
					break;
				case viz.GridAction.Hide:
					Hidden?.Invoke(this, eventArgs);
					break;
				case viz.GridAction.Import:
					Imported?.Invoke(this, eventArgs);
					break;
			}

			// Nullified only after Deleted is raised, so handlers can still read the deleted
			// grids' properties.
			if (args->m_action == viz.GridAction.Delete)
			{
				foreach (var grid in eventArgs.Grids)
					grid.Nullify();
			}

			GC.KeepAlive(this);
		}

		private unsafe viz.GridManager* m_gridManager;
		private List<Grid> m_grids;
		private FileEventDelegate m_fileEventDelegate;
		private GridEventDelegate m_gridEventDelegate;

		/// <summary>
		/// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
		/// </summary>
		internal unsafe GridManager(Core core, viz.GridManager* native)
		{
		    m_gridManager = native;
		    m_grids = new List<Grid>();
		    m_fileEventDelegate = OnFileEvent;
		    core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
		    m_gridEventDelegate = OnGridEvent;
		    native->SetOnGridEventCallback(m_gridEventDelegate);
		}
	}
}

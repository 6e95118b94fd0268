/*
 * Wraps a native viz.Grid pointer so managed code can read and change a grid's visibility, origin,
 * space mode, margins, plane toggles and plane stroke style. Each member that touches the native
 * struct first checks the pointer. Once Nullify has cleared it, getters return fixed defaults
 * (false, zero, Empty or a default enum value, while IsDeleted reports true) and setters do
 * nothing. Each setter writes the native field or calls viz.GridManager, then flags the owning
 * core's document as modified. GC.KeepAlive(this) follows each native access so the wrapper stays
 * reachable until the pointer is no longer used.
 */
using System;
using viz;

namespace GalviTec
{
	public partial class Grid
	{
		/// <summary>
		/// True while the wrapper still holds its native pointer. It turns false after Nullify, not
		/// when the grid is merely flagged deleted.
		/// </summary>
		public bool IsValid
		{
			get
			{
				unsafe { return m_grid != null; }
			}
		}

		public bool IsVisible
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return false;

					// The native flag is an integer, and any nonzero value means visible.
					bool r = m_grid->m_visible != 0;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						// Visibility goes through viz.GridManager.set_Visible rather than a direct
						// field write. The document is then marked modified, so a change made here
						// dirties the document even if the value was already set.
						viz.GridManager.set_Visible(m_grid, value);
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public bool IsDeleted
		{
			get
			{
				unsafe
				{
					// A detached wrapper counts as deleted, so callers testing IsDeleted skip it
					// without also checking IsValid.
					if (m_grid == null)
						return true;

					bool r = m_grid->m_deleted != 0;
					GC.KeepAlive(this);
					return r;
				}
			}
		}

		public Vector3 Origin
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return Vector3.Zero;

					var r = new Vector3(&m_grid->m_origin);
					GC.KeepAlive(this);
					return r;
				}
			}
		}

		/// <summary>
		/// The axis wrappers are still returned after Nullify, but they are nullified together with
		/// the grid.
		/// </summary>
		public GridAxis XAxis
		{
			get { return m_xAxis; }
		}

		public GridAxis YAxis
		{
			get { return m_yAxis; }
		}

		public GridAxis ZAxis
		{
			get { return m_zAxis; }
		}

		public GridSpaceMode GridSpaceMode
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return GridSpaceMode.Dynamic;

					// Stored natively as an int and cast to the enum. An int with no named member
					// comes back as that raw value.
					var r = m_grid->m_gridSpaceMode;
					GC.KeepAlive(this);
					return (GridSpaceMode)r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						// The enum is written as its int value with no range check.
						m_grid->m_gridSpaceMode = (int)value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public BoundingBox3 GridSpace
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return BoundingBox3.Empty;

					var r = new BoundingBox3(&m_grid->m_gridSpace);
					GC.KeepAlive(this);
					return r;
				}
			}
		}

		public GridMarginType MarginType
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return GridMarginType.Fixed;

					var r = m_grid->m_marginType;
					GC.KeepAlive(this);
					return (GridMarginType)r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_marginType = (int)value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public float XMargin
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return 0.0f;

					float r = m_grid->m_xMargin;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						// Margins are stored as given. Negative or NaN values are not rejected
						// here.
						m_grid->m_xMargin = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public float YMargin
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return 0.0f;

					float r = m_grid->m_yMargin;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_yMargin = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public float ZMargin
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return 0.0f;

					float r = m_grid->m_zMargin;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_zMargin = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public bool IsXYPlaneEnabled
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return false;

					bool r = m_grid->m_xyPlaneEnabled;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_xyPlaneEnabled = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public bool IsYZPlaneEnabled
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return false;

					bool r = m_grid->m_yzPlaneEnabled;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_yzPlaneEnabled = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public bool IsZXPlaneEnabled
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return false;

					bool r = m_grid->m_zxPlaneEnabled;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_zxPlaneEnabled = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public float PlaneStrokeThickness
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return 0.0f;

					float r = m_grid->m_planeStrokeThickness;
					GC.KeepAlive(this);
					return r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_planeStrokeThickness = value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public StrokePattern PlaneStrokePattern
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return StrokePattern.Solid;

					var r = m_grid->m_planeStrokePattern;
					GC.KeepAlive(this);
					return (StrokePattern)r;
				}
			}
			set
			{
				unsafe
				{
					if (m_grid != null)
					{
						m_grid->m_planeStrokePattern = (int)value;
						viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
						GC.KeepAlive(this);
					}
				}
			}
		}

		public Color4 PlaneStrokeColor
		{
			get
			{
				unsafe
				{
					if (m_grid == null)
						return Color4.Empty;

					var r = new Color4(&m_grid->m_planeStrokeColor);
					GC.KeepAlive(this);
					return r;
				}
			}
			// Unlike the other setters, this one goes through SetPlaneStrokeColor instead of
			// writing the native field inline.
			set { SetPlaneStrokeColor(value); }
		}

		/// <summary>
		/// Only sets the native deleted flag and marks the document modified. The wrapper keeps its
		/// pointer, and removal from GridManager.Grids happens only when GridManager handles a
		/// Delete grid event. Calling this on a detached wrapper does nothing.
		/// </summary>
		public void Delete()
		{
			unsafe
			{
				if (m_grid != null)
				{
					var core = viz.GridManager.get_Core(m_grid);
					viz.GridManager.set_Deleted(m_grid, true);
					viz.Core.set_IsModified(core->m_document);
					GC.KeepAlive(this);
				}
			}
		}

		/// <summary>
		/// grid must be non-null, because its axes are read at once with no check to build the
		/// three GridAxis wrappers.
		/// </summary>
		internal unsafe Grid(viz.Grid* grid)
		{
			m_grid = grid;

			var xAxis = grid->m_xAxis;
			m_xAxis = new GridAxis(xAxis);

			var yAxis = grid->m_yAxis;
			m_yAxis = new GridAxis(yAxis);

			var zAxis = grid->m_zAxis;
			m_zAxis = new GridAxis(zAxis);
			GC.KeepAlive(this);
		}

		internal unsafe viz.Grid* GetNative()
		{
			return m_grid;
		}

		/// <summary>
		/// Detaches the grid and its axes. Afterwards every property falls back to its default, and
		/// setters and Delete do nothing. GridManager calls this for deleted grids and when a new
		/// file is started.
		/// </summary>
		internal unsafe void Nullify()
		{
			m_grid = null;
			m_xAxis.Nullify();
			m_yAxis.Nullify();
			m_zAxis.Nullify();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Native grid held by the engine. It is null once detached.
		/// </summary>
		private unsafe viz.Grid* m_grid;
		private GridAxis m_xAxis;
		private GridAxis m_yAxis;
		private GridAxis m_zAxis;
	}
}

/*
 * Writes Color4 values into native grid and grid-axis fields, then flags each change: the plane
 * stroke colour marks the document modified, while the axis line and label colours mark the R-tree
 * manager dirty.
 */
using System;

namespace GalviTec
{
	public partial class Grid
	{
		private void SetPlaneStrokeColor(Color4 color)
		{
			unsafe
			{
				// A null native grid makes the call do nothing.
				if (m_grid != null)
				{
					color.ToNative(&m_grid->m_planeStrokeColor);
					viz.Core.set_IsModified(viz.GridManager.get_Core(m_grid)->m_document);
					GC.KeepAlive(this);
				}
			}
		}
	}

	public partial class GridAxis
	{
		private unsafe void SetGridLineStrokeColor(Color4 color)
		{
			// An invalid axis is left untouched.
			if (IsValid)
			{
				color.ToNative(&m_gridAxis->grdLineStrokeColor);
				m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
			}
		}

		private unsafe void SetGridLineLabelTextColor(Color4 color)
		{
			if (IsValid)
			{
				color.ToNative(&m_gridAxis->grdLineLabelTextColor);
				m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
			}
		}
	}
}

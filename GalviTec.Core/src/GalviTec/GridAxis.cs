using System.Collections.Generic;
using System.Runtime.InteropServices;
using viz;

namespace GalviTec {
    /// <summary>
    /// Wraps a native grid axis pointer. After Nullify, every getter returns a fixed default (X,
    /// None, 0, Solid, Empty) instead of throwing, and every setter does nothing.
    /// </summary>
    public partial class GridAxis {
        private unsafe viz.GridAxis* m_gridAxis;

        /// <summary>
        /// The pointer is stored without a null check. A null pointer gives an axis whose IsValid
        /// is false.
        /// </summary>
        internal unsafe GridAxis(viz.GridAxis* gridAxis) {
            m_gridAxis = gridAxis;
        }

        /// <summary>
        /// Check if the GridAxis object is alive.
        /// </summary>
        public unsafe bool IsValid => m_gridAxis != null;

        /// <summary>
        /// The grid axis type.
        /// </summary>
        public unsafe AxisType AxisType => IsValid ? (AxisType)m_gridAxis->type : AxisType.X;

        /// <summary>
        /// Determines whether the GridLine will be shown or not when the grid is visible
        /// </summary>
        public unsafe bool IsGridLineEnabled {
            get => IsValid ? m_gridAxis->showGrdLine : false;

            // The bool is marshaled as a single byte.
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                if (IsValid) {
                    m_gridAxis->showGrdLine = value;
                    // Every setter marks the core's R-tree dirty after it writes the native field.
                    // The same rule applies in the setters below.
                    m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// Determine the GridLine labeling type
        /// </summary>
        public unsafe GridLineLabelType GridLineLabelType {
            get => IsValid ? (GridLineLabelType)m_gridAxis->gridLineLabelType : GridLineLabelType.None;

            set {
                if (IsValid) {
                    m_gridAxis->gridLineLabelType = (viz.GridLineLabelType)value;
                    m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// The stroke thickness of the grid line
        /// </summary>
        public unsafe float GridLineStrokeThickness {
            get => IsValid ? m_gridAxis->grdLineStrokeThickness: 0;

            set {
                if (IsValid) {
                    m_gridAxis->grdLineStrokeThickness = value;
                    m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// The stroke pattern of the grid line.
        /// </summary>
        public unsafe StrokePattern GridLineStrokePattern {
            get => IsValid ? (StrokePattern)m_gridAxis->grdLineStrokePattern : StrokePattern.Solid;

            set {
                if (IsValid) {
                    m_gridAxis->grdLineStrokePattern = (viz.StrokePattern)value;
                    m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// The stroke color of the grid line
        /// </summary>
        public unsafe Color4 GridLineStrokeColor { get => IsValid ? new Color4(&m_gridAxis->grdLineStrokeColor) : Color4.Empty; set => SetGridLineStrokeColor(value); }

        /// <summary>
        /// The text color of the grid line label
        /// </summary>
        public unsafe Color4 GridLineLabelTextColor { get => IsValid ? new Color4(&m_gridAxis->grdLineLabelTextColor) : Color4.Empty; set => SetGridLineLabelTextColor(value); }

        /// <summary>
        /// Returns the collection of GridLine that is on the GridAxis.
        /// </summary>
        public unsafe List<GridLine> GetGridLines() {
            // Each GridLine is a copy of the native line's values. Editing the returned objects
            // does not change the axis. When the axis is invalid, the result is an empty list.
            List<GridLine> l = new List<GridLine>(0);
            if (IsValid) {
                foreach (viz.GridLine* gridLine in m_gridAxis->gridLines) {
                    l.Add(new GridLine(gridLine));
                }
            }
            return l;
        }

        /// <summary>
        /// Clears all the GridLine in the GridAxis.
        /// </summary>
        public unsafe void ClearGridLines() {
            if (IsValid) {
                // Removes the lines from the native axis directly, then marks the R-tree dirty
                // like the setters do.
                m_gridAxis->gridLines.Clear();
                m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
            }
        }

        /// <summary>
        /// After this call IsValid is false, so the wrapper never dereferences the pointer again.
        /// </summary>
        public unsafe void SetGridLines(List<GridLine> gridLines) {
            // Replaces every line of the axis with copies of the given ones, in list order. A null
            // entry is skipped; a null label is stored as an empty one.
            if (gridLines == null)
                throw new System.ArgumentNullException(nameof(gridLines));
            if (IsValid) {
                m_gridAxis->gridLines.Clear();
                foreach (GridLine gridLine in gridLines) {
                    if (gridLine != null)
                        m_gridAxis->AddGridLine(gridLine.ID, gridLine.Offset, gridLine.CustomLabel);
                }
                m_gridAxis->grid->core->m_RTreeManager->MarkAsDirty();
            }
        }

        internal unsafe void Nullify() {
            m_gridAxis = null;
        }
    }
}

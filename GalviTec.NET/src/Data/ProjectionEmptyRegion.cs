using System.Collections.Generic;
using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Represents an empty region in a projection view.
    /// </summary>
    public class ProjectionEmptyRegion
    {
        #region Properties

        /// <summary>
        /// Gets the bounding box of the empty region in normalized coordinates.
        /// The coordinate values are between 0.0 and 1.0.
        /// </summary>
        public RectangleF Bounds { get; internal set; }

        /// <summary>
        /// Gets the area of the empty region in normalized units.
        /// </summary>
        public float Area { get; internal set; }

        /// <summary>
        /// Gets the outline start points of the empty region in normalized coordinates.
        /// </summary>
        public List<PointF> OutlineStart { get; internal set; }

        /// <summary>
        /// Gets the outline end points of the empty region in normalized coordinates.
        /// </summary>
        public List<PointF> OutlineEnd { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the outline lists are created here. Bounds stays an empty rectangle and Area stays
        /// 0 until they are set internally. On the normalized scale the view spans 0.0 to 1.0 on
        /// each axis.
        /// </summary>
        internal ProjectionEmptyRegion()
        {
            this.OutlineStart = new List<PointF>();
            this.OutlineEnd = new List<PointF>();
        }

        #endregion
    }
}

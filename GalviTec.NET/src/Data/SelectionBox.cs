using System;
using System.Collections.Generic;

namespace GalviTec.NET.Data
{

    /// <summary>
    /// This class represents a selection box
    /// </summary>
    public class SelectionBox : GalviTec.NET.Interop.VIZCoreBase
    {
        /// <summary>
        /// Every box property below reads or writes this Space directly, so changes take effect at
        /// once, with no snapshot or apply step as in SectionStyle. Min, max and bound box are
        /// rebuilt from its BoundingBox on every read.
        /// </summary>
        private GalviTec.Space _Space;
        /// <summary>
        /// Starts null. While it is null, renaming the box raises no event. Title returns early on
        /// an equal name, so the event fires only on a real change, carrying a one-element list
        /// with _ID.
        /// </summary>
        internal GalviTec.NET.Manager.SelectionBoxManager _SelectionBoxManager = null;

        /// <summary>
        /// Get ID
        /// </summary>
        public int ID { get { return _ID; } }

        /// <summary>
        /// Get or Set ID
        /// </summary>
        internal int _ID { get; set; }


        /// <summary>
        /// Visible state - Default is true
        /// </summary>
        public bool IsVisible
        {
            get { return _Space.IsVisible; }
            set { _Space.IsVisible = value; }
        }

        /// <summary>
        /// Get or Set Title
        /// </summary>
        public string Title { get { return _Space.Name; } set { if (_Space.Name == value) { return; } _Space.Name = value; _SelectionBoxManager?.FireSelectionBoxNameChangedEvent(new List<int> { _ID }); } }

        /// <summary>
        /// Active State
        /// </summary>
        public bool IsSelected
        {
            get { return _Space.IsSelected; }
            set { _Space.IsSelected = value; }
        }

        /// <summary>
        /// Enable/disable depth-based ordering for space box
        /// </summary>
        public bool IsDepthTestEnabled
        {
            get { return _Space.IsDepthTestEnabled; }
            set { _Space.IsDepthTestEnabled = value; }
        }

        /// <summary>
        /// Check if valid selection box
        /// </summary>
        public bool IsValid { get { return _Space.IsValid; } }

        /// <summary>
        /// Min point
        /// </summary>
        public Vertex3D MinPoint { get { return new Vertex3D(_Space.BoundingBox.Min); } }

        /// <summary>
        /// Max point
        /// </summary>
        public Vertex3D MaxPoint { get { return new Vertex3D(_Space.BoundingBox.Max); } }

        /// <summary>
        /// Get Bound box
        /// </summary>
        public BoundBox3D BoundBox { get { return new BoundBox3D(_Space.BoundingBox); } }

        /// <summary>
        /// Set Box Face color, only works if the color setting is set to 'User'
        /// </summary>
        public System.Drawing.Color FaceColor { get { return _Space.FaceFillColor.ToColor(); } set { _Space.FaceFillColor = new GalviTec.Color4(value); } }

        /// <summary>
        /// Set Box Line color, only works if the color setting is set to 'User'
        /// </summary>
        public System.Drawing.Color LineColor { get { return _Space.BoundaryStrokeColor.ToColor(); } set { _Space.BoundaryStrokeColor = new GalviTec.Color4(value); } }

        /// <summary>
        /// _ID is not set here and stays 0 until assigned.
        /// </summary>
        internal SelectionBox(GalviTec.Core vizcore, GalviTec.Space space) : base(vizcore)
        {
            _Space = space;
        }

        /// <summary>
        /// Get 3D Objects from this selection box
        /// </summary>
        /// <param name="partType">Set if you want a single part per 3D Object(part), Default is single 3D part per Object</param>
        public List<GalviTec.NET.Data.Node> GetObject3DIndex(GalviTec.NET.Data.BoundBoxSearchOption option, bool visibleOnly = true, bool partType = false)
        {
            // With the defaults, only visible parts are returned and partType is false.
            return SELECTIONBOX_GetObject(_Space, option, visibleOnly, partType);
        }

        /// <summary>
        /// This class represents a selection box controller
        /// </summary>
        public class SelectionBoxController : GalviTec.NET.Interop.VIZCoreBase
        {
            internal bool _XAxis;
            internal bool _YAxis;
            internal bool _ZAxis;

            /// <summary>
            /// Get XAxis
            /// </summary>
            public bool XAxis
            {
                get { return _XAxis; }
            }

            /// <summary>
            /// Get YAxis
            /// </summary>
            public bool YAxis
            {
                get { return _YAxis; }
            }

            /// <summary>
            /// ZAxis
            /// </summary>
            public bool ZAxis
            {
                get { return _ZAxis; }
            }

            internal SelectionBoxController(GalviTec.Core vizcore, string raw)
                : base(vizcore)
            {
                string[] data = GalviTec.NET.Interop.VIZCoreBase.GetColumnData(raw);
                // raw must yield at least three columns, ordered X, Y, Z, or indexing throws
                // IndexOutOfRangeException. Only the exact text "1" counts as true, so "0", "true"
                // or a padded " 1" all give false.
                _XAxis = data[0] == "1" ? true : false;
                _YAxis = data[1] == "1" ? true : false;
                _ZAxis = data[2] == "1" ? true : false;
            }
        }
    }
}

/*
 * Exposes the fields of a native grid settings block as managed properties. These cover which of
 * the three coordinate planes and which of the X, Y and Z grid lines are drawn, the label type for
 * each axis, the stroke thickness, pattern and color for planes and grid lines, the label text
 * color, and the margin. Every accessor reads or writes the native block directly through the
 * stored pointer. There is no validity check, no change event and no range check, so a value
 * assigned here is exactly what the native side sees next.
 */
using viz;
using System.Runtime.InteropServices;

// ReSharper disable all

namespace GalviTec.Settings
{
    public unsafe class GridSettings
    {
        /// <summary>
        /// Set once by the constructor and dereferenced on every access, so it must point at a live
        /// native block for as long as this object is used.
        /// </summary>
        private viz.GridSettings* m_gridSettings;

        public bool IsXYPlaneEnabled
        {
            // The MarshalAs U1 attributes describe the boolean as a single byte for interop
            // marshalling; the accessor bodies just copy the native field.
            [return: MarshalAs(UnmanagedType.U1)] get => m_gridSettings->isXYPlaneEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_gridSettings->isXYPlaneEnabled = value;
        }

        public bool IsYZPlaneEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)] get => m_gridSettings->isYZPlaneEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_gridSettings->isYZPlaneEnabled = value;
        }

        public bool IsZXPlaneEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)] get => m_gridSettings->isZXPlaneEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_gridSettings->isZXPlaneEnabled = value;
        }


        public bool IsXGridLineEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)] get => m_gridSettings->isXGridLineEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_gridSettings->isXGridLineEnabled = value;
        }

        public bool IsYGridLineEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)] get => m_gridSettings->isYGridLineEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_gridSettings->isYGridLineEnabled = value;
        }

        public bool IsZGridLineEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)] get => m_gridSettings->isZGridLineEnabled;
            [param: MarshalAs(UnmanagedType.U1)] set => m_gridSettings->isZGridLineEnabled = value;
        }



        /// <summary>
        /// Enum values cross by numeric cast in both directions, so the managed and native enums
        /// must keep matching numbers, and an out-of-range number passes through unchanged.
        /// </summary>
        public GridLineLabelType XGridLineLabelType
        {
            get { return (GridLineLabelType)m_gridSettings->xGridLineLabelType ; }
            set { m_gridSettings->xGridLineLabelType = (viz.GridLineLabelType)value; }
        }

        public GridLineLabelType YGridLineLabelType
        {
            get { return (GridLineLabelType)m_gridSettings->yGridLineLabelType; }
            set { m_gridSettings->yGridLineLabelType = (viz.GridLineLabelType)value; }
        }

        public GridLineLabelType ZGridLineLabelType
        {
            get { return (GridLineLabelType)m_gridSettings->zGridLineLabelType; }
            set { m_gridSettings->zGridLineLabelType = (viz.GridLineLabelType)value; }
        }


        /// <summary>
        /// Thickness is stored as given; zero or negative values are not rejected here.
        /// </summary>
        public float PlaneStrokeThickness
        {
            get { return m_gridSettings->planeStrokeThickness; }
            set { m_gridSettings->planeStrokeThickness = value; }
        }

        public StrokePattern PlaneStrokePattern
        {
            get { return (StrokePattern)m_gridSettings->planeStrokePattern; }
            set { m_gridSettings->planeStrokePattern = (viz.StrokePattern)value; }
        }

        /// <summary>
        /// Reading builds a Color4 from the address of the native color, and writing goes through
        /// Color4.ToNative into that same field.
        /// </summary>
        public Color4 PlaneStrokeColor
        {
            get { return new Color4(&m_gridSettings->planeStrokeColor); }
            set { value.ToNative(&m_gridSettings->planeStrokeColor); }
        }


        public float GridLineStrokeThickness
        {
            get { return m_gridSettings->gridLineStrokeThickness; }
            set { m_gridSettings->gridLineStrokeThickness = value; }
        }

        public StrokePattern GridLineStrokePattern
        {
            get { return (StrokePattern)m_gridSettings->gridLineStrokePattern; }
            set { m_gridSettings->gridLineStrokePattern = (viz.StrokePattern)value; }
        }

        public Color4 GridLineStrokeColor
        {
            get { return new Color4(&m_gridSettings->gridLineStrokeColor); }
            set { value.ToNative(&m_gridSettings->gridLineStrokeColor); }
        }


        public Color4 GridLineLabelTextColor
        {
            get { return new Color4(&m_gridSettings->gridLineLabelTextColor); }
            set { value.ToNative(&m_gridSettings->gridLineLabelTextColor); }
        }


        public GridMarginType MarginType
        {
            get { return (GridMarginType)m_gridSettings->marginType; }
            set { m_gridSettings->marginType = (viz.GridMarginType)value; }
        }

        /// <summary>
        /// Stored as given, with no check against MarginType.
        /// </summary>
        public float Margin
        {
            get { return m_gridSettings->margin; }
            set { m_gridSettings->margin = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly creates these; the pointer is not checked for
        /// null.
        /// </summary>
        internal GridSettings(viz.GridSettings* gridSettings)
        {
            m_gridSettings = gridSettings;
        }
    }
}

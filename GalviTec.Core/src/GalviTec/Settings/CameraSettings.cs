/*
 * Exposes the camera part of the native view settings through a pointer to the whole view-settings
 * struct, reaching the embedded cameraSettings sub-struct. Most setters write the field directly.
 * The zoom rate goes through a native setter instead, and the two zoom-box colours go through
 * SetZoomBoxStrokeColor and SetZoomBoxFillColor. InitialFov and InitialCameraBoundingBox can only
 * be read here.
 */
using System;

namespace GalviTec.Settings
{
    /// <summary>
    /// Settings for cameras
    /// </summary>
    public partial class CameraSettings
    {
        /// <summary>
        /// Marginal area ratio for view fitting operation.
        /// This value must be greater than 0. Typically, 0.1 is used.
        /// </summary>
        public unsafe double MarginRatio
        {
            get
            {
                // Read from the cameraSettings struct embedded in the view settings.
                double result = m_viewSettings->cameraSettings.marginRatio;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                // Stored as is; the greater-than-zero rule in the summary is not checked here.
                m_viewSettings->cameraSettings.marginRatio = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Strength of the zooming
        /// </summary>
        /// <remarks>
        /// This value shoule be geater than 1.
        /// </remarks>
        public unsafe double ZoomRate
        {
            get
            {
                double result = m_viewSettings->cameraSettings.zoomRate;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                // The embedded struct is passed by ref, so the native setter changes it in place
                // inside the view settings.
                NativeMethods.VIZ_CameraSettings_ZoomRate_set(ref m_viewSettings->cameraSettings, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Initial field of view (degree, [0, 180))
        /// </summary>
        public unsafe double InitialFov
        {
            get
            {
                // Read-only: no setter exists for the initial field of view.
                double result = m_viewSettings->cameraSettings.initialFov;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// True if initial camera bouding box is enabled
        /// </summary>
        public unsafe bool IsInitialCameraBoundingBoxEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_viewSettings->cameraSettings.isInitialCameraBoundingBoxEnabled;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_viewSettings->cameraSettings.isInitialCameraBoundingBoxEnabled = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Initial camera bouding box
        /// </summary>
        public unsafe BoundingBox3 InitialCameraBoundingBox
        {
            get
            {
                // The box is built from the native bounding-box value and cannot be assigned
                // through this property.
                BoundingBox3 result = new BoundingBox3(m_viewSettings->cameraSettings.initialCameraBoundingBox);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe float ZoomBoxStrokeThickness
        {
            get
            {
                // The public stroke thickness maps to the native zoomLineWidth field.
                float result = m_viewSettings->cameraSettings.zoomLineWidth;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                m_viewSettings->cameraSettings.zoomLineWidth = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe StrokePattern ZoomBoxStrokePattern
        {
            get
            {
                // The pattern is cast by numeric value between the native enum and the public one.
                viz.StrokePattern result = m_viewSettings->cameraSettings.zoomLinePattern;
                GC.KeepAlive(this);
                return (StrokePattern)result;
            }

            set
            {
                m_viewSettings->cameraSettings.zoomLinePattern = (viz.StrokePattern)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 ZoomBoxStrokeColor
        {
            get
            {
                // Built from the address of the native field; the setter writes the colour back
                // there.
                Color4 result = new Color4(&m_viewSettings->cameraSettings.zoomLineColor);
                GC.KeepAlive(this);
                return result;
            }
            // Assignment goes through SetZoomBoxStrokeColor, not a direct field write.
            set { SetZoomBoxStrokeColor(value); }
        }

        public unsafe Color4 ZoomBoxFillColor
        {
            get
            {
                // Built from the address of the native fill-colour field, the same way as the
                // stroke colour.
                Color4 result = new Color4(&m_viewSettings->cameraSettings.zoomFillColor);
                GC.KeepAlive(this);
                return result;
            }
            set { SetZoomBoxFillColor(value); }
        }

        /// <summary>
        /// Stores the shared view-settings pointer with no null check.
        /// </summary>
        internal unsafe CameraSettings(viz.ViewSettings* viewSettings)
        {
            m_viewSettings = viewSettings;
        }

        private unsafe viz.ViewSettings* m_viewSettings;
    }
}

/*
 * Wraps a native camera through the pointer passed to the constructor, so every property reads or
 * writes live native state and the wrapper keeps no copy of its own. Orbit mode and projection
 * type are cast between the public enums and the native enums, and those casts map by numeric
 * value. Changing the projection type also updates the perspective and then fits the view to the
 * screen, in that order. Each accessor ends with GC.KeepAlive so the wrapper stays reachable until
 * its native access has finished.
 */
using System;

namespace GalviTec
{
    /// <summary>
    /// Camera object
    /// </summary>
    public partial class Camera
    {
        /// <summary>
        /// Camera orbit mode
        /// </summary>
        public unsafe CameraOrbitMode OrbitMode
        {
            get
            {
                // The field is read straight from native memory and only cast to the public enum
                // afterwards, so a native value with no matching public member still comes back as
                // that number.
                viz.CameraOrbitMode result = m_camera->OrbitMode;
                GC.KeepAlive(this);
                return (CameraOrbitMode)result;
            }

            set
            {
                // Writes go through the native setter rather than the field, so any work the
                // native side does on assignment also runs here.
                NativeMethods.VIZ_Camera_OrbitMode_set(m_camera, (viz.CameraOrbitMode)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Projection type
        /// </summary>
        public unsafe ProjectionType ProjectionType
        {
            get
            {
                viz.CameraProjectionType result = m_camera->ProjectionType;
                GC.KeepAlive(this);
                return (ProjectionType)result;
            }

            set
            {
                // The new type is stored first because the perspective update and the screen fit
                // that follow both act on the view identified by the camera's m_viewId.
                NativeMethods.VIZ_Camera_ProjectionType_set(m_camera, (viz.CameraProjectionType)value);
                NativeMethods.VIZ_Camera_UpdatePerspective(m_camera->m_viewId);
                // The fit runs after the perspective update, so it works with the projection that
                // was just applied.
                NativeMethods.VIZ_View_FitScreen(m_camera->m_viewId);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Read-only here: the field of view is only read from the native camera and cannot be set
        /// through this wrapper.
        /// </summary>
        public unsafe double Fov
        {
            get
            {
                double result = m_camera->Fov;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Enable/Disable the pivot rotation
        /// </summary>
        /// <see cref="Core.UsePivotPoint"/>
        /// <see cref="Core.QueryUnderMouse"/>
        public unsafe bool IsPivotEnabled
        {
            // MarshalAs U1 marks the boolean as a single byte when it crosses the native boundary.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_camera->m_isPivotEnabled;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // The flag is written only when the new value differs, so assigning the current
                // value leaves native memory untouched.
                if (m_camera->m_isPivotEnabled != value)
                {
                    m_camera->m_isPivotEnabled = value;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Lock/Unlock camera manipulation.
        /// </summary>
        public unsafe bool IsCameraLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_camera->m_isCameraLocked;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // The same compare-then-write pattern applies to each lock flag; the rotation,
                // translation and zoom locks are separate native fields that are set
                // independently.
                if (m_camera->m_isCameraLocked != value)
                {
                    m_camera->m_isCameraLocked = value;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Lock/Unlock camera rotation.
        /// </summary>
        public unsafe bool IsRotationLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_camera->m_isRotationLocked;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (m_camera->m_isRotationLocked != value)
                {
                    m_camera->m_isRotationLocked = value;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Lock/Unlock camera translation.
        /// </summary>
        public unsafe bool IsTranslationLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_camera->m_isTranslationLocked;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (m_camera->m_isTranslationLocked != value)
                {
                    m_camera->m_isTranslationLocked = value;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Lock/Unlock camera zoom.
        /// </summary>
        public unsafe bool IsZoomLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = m_camera->m_isZoomLocked;
                GC.KeepAlive(this);
                return result;
            }

            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (m_camera->m_isZoomLocked != value)
                {
                    m_camera->m_isZoomLocked = value;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Stores the pointer as given, with no null check, so every later accessor dereferences
        /// whatever pointer was supplied here.
        /// </summary>
        internal unsafe Camera(viz.Camera* camera)
        {
            m_camera = camera;
        }

        /// <summary>
        /// Native camera that all accessors read and write; the wrapper is only valid while this
        /// memory stays alive.
        /// </summary>
        private unsafe viz.Camera* m_camera;
    }
}

/*
 * Maps a native block of view settings to managed properties, reading and writing fixed byte
 * offsets from one pointer, with GC.KeepAlive(this) after each access so the wrapper stays
 * reachable until the access is done. The constructor builds the camera, lighting and progressive
 * renderer wrappers once, each from that same pointer, and the matching properties return those
 * instances, so all of them work against one native block.
 */
using System;
using System.Runtime.InteropServices;

namespace GalviTec.Settings
{
    /// <summary>
    /// Represents the view settings.
    /// </summary>
    public class ViewSettings
    {
        //
        // MEMBER VARIABLES
        //

        // Member variables.
        private unsafe viz.ViewSettings* m_viewSettings;

        // Managed objects.
        private CameraSettings m_camera;
        /// <summary>
        /// Like m_camera, this field and m_progressiveRenderer are set once in the constructor and
        /// not replaced by the code here.
        /// </summary>
        private LightingSettings m_lighting;
        private ProgressiveRendererSettings m_progressiveRenderer;

        //
        // PROPERTIES
        //

        public CameraSettings Camera
        {
            get
            {
                // Returns the wrapper made in the constructor, which was built from the same
                // native pointer as this object.
                return m_camera;
            }
        }

        public LightingSettings Lighting
        {
            get
            {
                return m_lighting;
            }
        }

        public ProgressiveRendererSettings ProgressiveRenderer
        {
            get
            {
                return m_progressiveRenderer;
            }
        }

        public unsafe float RenderScale
        {
            get
            {
                // A raw float at offset 168; the setter stores any value, including zero or
                // negative scales, without a range check.
                var value = *((float*)((IntPtr)m_viewSettings + 168));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_viewSettings + 168)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsSsaoEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Offsets 172 and 173 are adjacent one-byte flags; each property reads and writes
                // only its own byte.
                var value = ((*((bool*)((IntPtr)m_viewSettings + 172))) != false);

                GC.KeepAlive(this);

                return value;
            }
            // U1 marshals the bool as one byte for interop callers, the same size as the native
            // flag.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_viewSettings + 172)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsEdgeEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_viewSettings + 173))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_viewSettings + 173)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe EdgeRenderingMode EdgeRenderingMode
        {
            get
            {
                // The enum is read directly from offset 192, so a number the enum does not define
                // is returned unchanged; the setter writes any value without checking.
                var value = *((EdgeRenderingMode*)((IntPtr)m_viewSettings + 192));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((EdgeRenderingMode*)((IntPtr)m_viewSettings + 192)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsShadowEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Offsets 196, 197 and 198 hold three more one-byte flags, handled the same way as
                // those at 172 and 173.
                var value = ((*((bool*)((IntPtr)m_viewSettings + 196))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_viewSettings + 196)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsEnvironmentMapEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_viewSettings + 197))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_viewSettings + 197)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsDebugInfoEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_viewSettings + 198))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_viewSettings + 198)) = value;

                GC.KeepAlive(this);
            }
        }

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        internal unsafe ViewSettings(viz.ViewSettings* viewSettings)
        {
            // No null check: the pointer is kept as given, nothing here frees it, and every
            // property dereferences it, so it must stay valid while this object is used.
            m_viewSettings = viewSettings;

            m_camera = new CameraSettings(viewSettings);
            m_lighting = new LightingSettings(viewSettings);
            m_progressiveRenderer = new ProgressiveRendererSettings(viewSettings);
        }
    };
}

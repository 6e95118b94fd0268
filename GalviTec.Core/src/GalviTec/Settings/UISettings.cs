/*
 * Exposes a block of native UI settings as managed properties by reading and writing fields at
 * fixed byte offsets from one pointer held for the object's lifetime. Each accessor dereferences
 * that pointer directly, so a change is visible to native code at once and no value is cached on
 * the managed side. Getters and setters end with GC.KeepAlive(this) so the wrapper stays reachable
 * until the native access is done. The view cube settings object is built in the constructor from
 * the same pointer and returned by ViewCube, so both objects edit one native block.
 */
using System;
using System.Runtime.InteropServices;

namespace GalviTec.Settings
{
    /// <summary>
    /// Represents the UI settings.
    /// </summary>
    public partial class UISettings
    {
        //
        // MEMBER VARIABLES
        //

        // Member variables.
        private unsafe viz.UISettings* m_uiSettings;

        // Managed objects.
        private ViewCubeSettings m_viewCubeSettings;

        //
        // PROPERTIES
        //

        public unsafe Color4 SelectionColor
        {
            // Each read builds a new Color4 from the native block at offset 20; the setter writes
            // a color back there.
            get
            {
                var value = new Color4((viz.rc*)((IntPtr)m_uiSettings + 20));

                // Placed after the read so the wrapper counts as reachable until the native memory
                // has been read; the same call ends every accessor below for the same reason.
                GC.KeepAlive(this);

                return value;
            }
            set { SetSelectionColor(value); }
        }

        public unsafe bool IsSelectionColorEnabled
        {
            // U1 marshals the bool as a single byte for interop callers, the same size as the flag
            // stored at offset 36.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 36))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 36)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe OverrideColorModeSelectionColor OverrideColorModeSelectionColor
        {
            get
            {
                // The enum is read straight from offset 40 with no range check, so a number the
                // enum does not define comes back as that raw number.
                var value = *((OverrideColorModeSelectionColor*)((IntPtr)m_uiSettings + 40));

                GC.KeepAlive(this);

                return value;
            }
            // No validation: any value, including one cast from an undefined integer, is written
            // to native memory as is.
            set
            {
                *((OverrideColorModeSelectionColor*)((IntPtr)m_uiSettings + 40)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float SelectionBoxStrokeThickness
        {
            get
            {
                // Read as a raw 4-byte float at offset 44; the setter accepts any float, including
                // zero, negative or NaN, without clamping.
                var value = *((float*)((IntPtr)m_uiSettings + 44));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 44)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe StrokePattern SelectionBoxStrokePattern
        {
            get
            {
                // Same raw enum access as at offset 40, here at offset 48, with no range check on
                // read or write.
                var value = *((StrokePattern*)((IntPtr)m_uiSettings + 48));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((StrokePattern*)((IntPtr)m_uiSettings + 48)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsSelectionOutlineEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Offsets 84 and 104 hold the selection and pre-selection outline flags as single
                // bytes, read and written the same way as the flag at 36.
                var value = ((*((bool*)((IntPtr)m_uiSettings + 84))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 84)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsPreSelectionOutlineEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 104))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 104)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe TimeSpan PreSelectionDelay
        {
            get
            {
                // Native storage is a float count of seconds, converted to TimeSpan on read; for
                // example a stored 0.25 reads back as 250 milliseconds.
                var value = TimeSpan.FromSeconds(*((float*)((IntPtr)m_uiSettings + 124)));

                GC.KeepAlive(this);

                return value;
            }
            // TotalSeconds is a double narrowed to float, so 1.5 seconds round-trips exactly but
            // values needing more than float's roughly seven significant digits lose precision.
            set
            {
                *((float*)((IntPtr)m_uiSettings + 124)) = (float)value.TotalSeconds;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsPreSelectionAutoScrollEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 128))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 128)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe uint PreSelectionLimit
        {
            get
            {
                // Stored natively as a signed int and reinterpreted as uint on return; in the
                // default unchecked context a stored -1 reads as 4294967295.
                var value = *((int*)((IntPtr)m_uiSettings + 132));

                GC.KeepAlive(this);

                return (uint)(value);
            }
            // The cast to int wraps large values: 3000000000 is stored as -1294967296 and reads
            // back as 3000000000, so the round trip holds across the whole uint range.
            set
            {
                *((int*)((IntPtr)m_uiSettings + 132)) = (int)value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsPreSelectionNodeNameVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 136))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 136)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe PreSelectionNodeNameTarget PreSelectionNodeNameTarget
        {
            get
            {
                // Same raw enum access as at offsets 40 and 48, here at offset 140.
                var value = *((PreSelectionNodeNameTarget*)((IntPtr)m_uiSettings + 140));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((PreSelectionNodeNameTarget*)((IntPtr)m_uiSettings + 140)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsNodeSelectionEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Offsets 144 through 148 hold five consecutive one-byte flags; each property
                // reads and writes only its own byte, so changing one leaves the others as they
                // were.
                var value = ((*((bool*)((IntPtr)m_uiSettings + 144))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 144)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsRButtonNodeSelectionEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 145))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 145)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsParentNodeSelectionEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 146))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 146)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsBodySelectionEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 147))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 147)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe bool IsBoxSelectionRenderedOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var value = ((*((bool*)((IntPtr)m_uiSettings + 148))) != false);

                GC.KeepAlive(this);

                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*)((IntPtr)m_uiSettings + 148)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float SnapPointSize
        {
            get
            {
                // The three snap sizes at offsets 184, 188 and 192 are plain floats with no range
                // check in either direction.
                var value = *((float*)((IntPtr)m_uiSettings + 184));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 184)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float SnapPlaneSize
        {
            get
            {
                var value = *((float*)((IntPtr)m_uiSettings + 188));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 188)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float SnapCylinderAxisSize
        {
            get
            {
                var value = *((float*)((IntPtr)m_uiSettings + 192));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 192)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float TransformManipulatorNormalTranslationStep
        {
            get
            {
                // The four transform manipulator steps at offsets 196 to 208 are consecutive
                // floats; the setters store any value given, including zero or negative steps.
                var value = *((float*)((IntPtr)m_uiSettings + 196));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 196)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float TransformManipulatorFineTranslationStep
        {
            get
            {
                var value = *((float*)((IntPtr)m_uiSettings + 200));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 200)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float TransformManipulatorNormalRotationStepDegree
        {
            get
            {
                // The rotation steps are kept in degrees as named; no conversion to radians
                // happens here.
                var value = *((float*)((IntPtr)m_uiSettings + 204));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 204)) = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float TransformManipulatorFineRotationStepDegree
        {
            get
            {
                var value = *((float*)((IntPtr)m_uiSettings + 208));

                GC.KeepAlive(this);

                return value;
            }
            set
            {
                *((float*)((IntPtr)m_uiSettings + 208)) = value;

                GC.KeepAlive(this);
            }
        }

        public ViewCubeSettings ViewCube
        {
            get
            {
                // Returns the instance made in the constructor rather than a new one per call.
                return m_viewCubeSettings;
            }
        }

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        internal unsafe UISettings(viz.UISettings* uiSettings)
        {
            // The pointer is stored without a null check and nothing here frees it; every property
            // dereferences it, so it must stay valid for as long as this object is used.
            m_uiSettings = uiSettings;

            m_viewCubeSettings = null;

            // The view cube wrapper receives the same native pointer, so its settings live in the
            // same block as the properties above.
            m_viewCubeSettings = new ViewCubeSettings(m_uiSettings);
        }
    };
}

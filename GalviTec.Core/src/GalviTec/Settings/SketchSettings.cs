/*
 * Exposes sketch drawing settings by reading and writing fields of a native settings block at
 * fixed offsets. The two integer settings are written through Module1 calls, while the shadow flag
 * and the stroke pattern are stored straight into the block.
 */
namespace GalviTec.Settings
{
    public partial class SketchSettings
    {
        public unsafe int TextSize
        {
            get
            {
                try
                {
                    return *(int*)((nint)m_sketchSettings + 4);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                try
                {
                    // Unlike the shadow flag and the pattern, the new size is passed to
                    // Module1.qly rather than stored at offset 4, so the getter returns whatever
                    // that call leaves there.
                    Module1.qly(m_sketchSettings, value);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        public unsafe bool IsTextShadowEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            get
            {
                try
                {
                    // Any nonzero byte at offset 24 reads as true; the setter stores a C# bool
                    // there, a single byte of 0 or 1.
                    return (*(byte*)((nint)m_sketchSettings + 24)) != ((byte)(0));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1
                )]
            set
            {
                try
                {
                    *(bool*)((nint)m_sketchSettings + 24) = value;
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        public unsafe int LineStrokeThickness
        {
            get
            {
                try
                {
                    return *(int*)((nint)m_sketchSettings + 28);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                try
                {
                    // Goes through Module1.qme rather than writing offset 28 directly, so reading
                    // back shows what that call stored.
                    Module1.qme(m_sketchSettings, value);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        public unsafe global::GalviTec.StrokePattern LineStrokePattern
        {
            get
            {
                try
                {
                    // The int is cast to StrokePattern without a range check, so a value with no
                    // named member comes back as that raw number; the setter likewise stores any
                    // value it is given.
                    return (global::GalviTec.StrokePattern)(*(int*)((nint)m_sketchSettings + 32));
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
            set
            {
                try
                {
                    *(int*)((nint)m_sketchSettings + 32) = ((int)value);
                }
                finally
                {
                    global::System.GC.KeepAlive(this);
                }
            }
        }

        internal unsafe SketchSettings(viz.SketchSettings* sketchSettings)
        {
            // Every member dereferences this pointer without a null test, so it must stay valid
            // for as long as the wrapper is used.
            m_sketchSettings = sketchSettings;
        }

        private unsafe viz.SketchSettings* m_sketchSettings;
    }
}

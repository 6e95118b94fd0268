using System;
using System.Runtime.InteropServices;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// OpenGL call set for the external rendering layers.
    /// Each callback runs with the view's GL context current, so OpenGL can be called directly.
    /// </summary>
    internal static class GLNativeMethods
    {
        /// <summary>
        /// Every import below binds to this one library name.
        /// </summary>
        private const string DllName = "opengl32.dll";

        // GL constants
        internal const uint GL_COLOR_BUFFER_BIT = 16384u;
        /// <summary>
        /// Values are the standard OpenGL enums; a wrong value silently targets a different
        /// capability or mode.
        /// </summary>
        internal const uint GL_DEPTH_BUFFER_BIT = 256u;
        /// <summary>
        /// Covers every attribute group but not the matrix stacks, which need glPushMatrix.
        /// </summary>
        internal const uint GL_ALL_ATTRIB_BITS = 1048575u;
        internal const uint GL_DEPTH_TEST = 2929u;
        internal const uint GL_BLEND = 3042u;
        internal const uint GL_LINES = 1u;

        [DllImport(DllName)]
        internal static extern void glPushAttrib(uint mask);
        [DllImport(DllName)]
        internal static extern void glPopAttrib();
        [DllImport(DllName)]
        internal static extern void glEnable(uint cap);
        [DllImport(DllName)]
        internal static extern void glDisable(uint cap);

        // Immediate mode drawing.
        [DllImport(DllName)]
        internal static extern void glBegin(uint mode);
        /// <summary>
        /// Between glBegin and glEnd only vertex, color and texture coordinate calls are valid.
        /// State calls such as glLineWidth or glDepthRange must come outside.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glEnd();
        [DllImport(DllName)]
        internal static extern void glVertex3f(float x, float y, float z);
        [DllImport(DllName)]
        internal static extern void glVertex3d(double x, double y, double z);
        [DllImport(DllName)]
        internal static extern void glColor4f(float r, float g, float b, float a);

        // Projection/ModelView save and restore per layer.
        internal const uint GL_PROJECTION = 5889u;
        internal const uint GL_MODELVIEW = 5888u;
        [DllImport(DllName)]
        internal static extern void glMatrixMode(uint mode);
        /// <summary>
        /// glLoadMatrixf reads 16 floats in column-major order.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glLoadMatrixf(float[] m);
        [DllImport(DllName)]
        internal static extern void glLoadIdentity();
        [DllImport(DllName)]
        internal static extern void glPushMatrix();
        [DllImport(DllName)]
        internal static extern void glPopMatrix();

        // Blend, fog and grid line settings for ContactShadow/Fog/FloorGrid.
        internal const uint GL_SRC_ALPHA = 770u;
        internal const uint GL_ONE_MINUS_SRC_ALPHA = 771u;
        internal const uint GL_TRIANGLE_FAN = 6u;
        internal const uint GL_QUADS = 7u;
        internal const uint GL_FOG = 2912u;
        internal const uint GL_LINE_SMOOTH = 2848u;
        internal const uint GL_LINE_SMOOTH_HINT = 3154u;
        internal const uint GL_NICEST = 4354u;
        internal const uint GL_FOG_MODE = 2917u;
        internal const uint GL_FOG_COLOR = 2918u;
        internal const uint GL_FOG_START = 2915u;
        internal const uint GL_FOG_END = 2916u;
        internal const uint GL_LINEAR = 9729u;
        [DllImport(DllName)]
        internal static extern void glBlendFunc(uint sfactor, uint dfactor);
        [DllImport(DllName)]
        internal static extern void glDepthFunc(uint func);
        /// <summary>
        /// Takes a GLboolean: 0 disables depth writes and 1 enables them.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glDepthMask(byte flag);
        [DllImport(DllName)]
        internal static extern void glLineWidth(float w);
        [DllImport(DllName)]
        internal static extern void glFogi(uint pname, int param);
        /// <summary>
        /// For GL_FOG_COLOR the array is read as four floats, RGBA.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glFogfv(uint pname, float[] param);
        [DllImport(DllName)]
        internal static extern void glFogf(uint pname, float param);
        [DllImport(DllName)]
        internal static extern void glHint(uint target, uint mode);
        [DllImport(DllName)]
        internal static extern void glDepthRange(double near, double far);
        [DllImport(DllName)]
        internal static extern void glTexCoord2f(float s, float t);
        // Texture: sea rendering binds a 2D texture.
        [DllImport(DllName)]
        internal static extern void glGenTextures(int n, out uint textures);
        /// <summary>
        /// Reads n ids from the array, so its length must be at least n.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glDeleteTextures(int n, uint[] textures);
        [DllImport(DllName)]
        internal static extern void glBindTexture(uint target, uint texture);
        [DllImport(DllName)]
        internal static extern void glTexParameterf(uint target, uint pname, float param);
        [DllImport(DllName)]
        internal static extern void glTexImage2D(uint target, int level, int internalformat,
            int width, int height, int border, uint format, uint type, IntPtr data);
        [DllImport(DllName)]
        internal static extern void glGenerateMipmap(uint target);

        // Texture upload and state queries for marker and environment textures.
        internal const uint GL_TEXTURE_2D = 3553u;
        internal const uint GL_LEQUAL = 515u;
        /// <summary>
        /// Array form: writes n new texture ids into the array.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glGenTextures(int n, uint[] textures);
        [DllImport(DllName)]
        internal static extern void glTexParameteri(uint target, uint pname, int param);
        /// <summary>
        /// Pixel rows are read from the array as the unpack state (alignment, row length) says.
        /// </summary>
        [DllImport(DllName)]
        internal static extern void glTexImage2D(uint target, int level, int internalformat,
            int width, int height, int border, uint format, uint type, byte[] data);
        [DllImport(DllName)]
        internal static extern void glPixelStorei(uint pname, int param);
        [DllImport(DllName)]
        internal static extern void glGetIntegerv(uint pname, out int param);
        /// <summary>
        /// Returns a GLboolean: 0 when the name is not a texture of the current context.
        /// </summary>
        [DllImport(DllName)]
        internal static extern byte glIsTexture(uint texture);
        [DllImport(DllName)]
        internal static extern void glAlphaFunc(uint func, float reference);
        /// <summary>
        /// Zero when no GL context is current on the calling thread.
        /// </summary>
        [DllImport(DllName)]
        internal static extern IntPtr wglGetCurrentContext();
        /// <summary>
        /// GLU helper: scales the image to power-of-two sides and uploads every mip level.
        /// Returns 0 on success, otherwise a GLU error code.
        /// </summary>
        [DllImport("glu32.dll")]
        internal static extern int gluBuild2DMipmaps(uint target, int internalFormat, int width, int height,
            uint format, uint type, byte[] data);
    }
}

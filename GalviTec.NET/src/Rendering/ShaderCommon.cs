using System;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Builds GLSL programs for the layers that draw with GLExtensions.
    /// GLExtensions.Initialize must have succeeded, with the layer's GL context current.
    /// </summary>
    internal static class ShaderCommon
    {
        /// <summary>
        /// Compiles the vertex and fragment sources and links them into a program.
        /// Returns the program id, or 0 when a stage fails to compile or the link fails; nothing
        /// is left behind in that case.
        /// </summary>
        public static uint Build(string vertexSource, string fragmentSource)
        {
            uint vs = 0, fs = 0, program = 0;
            try
            {
                vs = Compile(GLExtensions.GL_VERTEX_SHADER, vertexSource);
                if (vs == 0) return 0;
                fs = Compile(GLExtensions.GL_FRAGMENT_SHADER, fragmentSource);
                if (fs == 0) return 0;

                program = GLExtensions.glCreateProgram();
                if (program == 0) return 0;
                GLExtensions.glAttachShader(program, vs);
                GLExtensions.glAttachShader(program, fs);
                GLExtensions.glLinkProgram(program);
                int linked;
                GLExtensions.glGetProgramiv(program, GLExtensions.GL_LINK_STATUS, out linked);
                // GLExtensions loads no glDeleteProgram, so a program that failed to link is
                // only dropped, never used.
                if (linked == 0) { program = 0; return 0; }
                return program;
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                // Attached shaders are only flagged for deletion and live as long as the program.
                if (vs != 0) GLExtensions.glDeleteShader(vs);
                if (fs != 0) GLExtensions.glDeleteShader(fs);
            }
        }

        private static uint Compile(uint type, string source)
        {
            uint shader = GLExtensions.glCreateShader(type);
            if (shader == 0) return 0;
            GLExtensions.glShaderSource(shader, 1, new string[] { source }, null);
            GLExtensions.glCompileShader(shader);
            int ok;
            GLExtensions.glGetShaderiv(shader, GLExtensions.GL_COMPILE_STATUS, out ok);
            if (ok == 0)
            {
                GLExtensions.glDeleteShader(shader);
                return 0;
            }
            return shader;
        }
    }
}

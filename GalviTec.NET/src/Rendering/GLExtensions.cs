/*
 * Loads the OpenGL shader and uniform entry points by name through wglGetProcAddress and exposes
 * them as static delegate fields for the rendering code. Initialize resolves every entry point
 * once, and remembers whether all of them were found. Callers should check its result before
 * invoking any field, because each field stays null until it has been loaded. Because the outcome
 * is cached, the first call must happen while a GL context is current on the calling thread;
 * wglGetProcAddress yields no pointers without one, and a failure then is never retried.
 */
using System;
using System.Runtime.InteropServices;

namespace GalviTec.NET.Rendering
{
    internal static class GLExtensions
    {
        /// <summary>
        /// GL enum tokens passed as the type argument of glCreateShader or as the pname argument of
        /// glGetShaderiv and glGetProgramiv.
        /// </summary>
        public const uint GL_FRAGMENT_SHADER = 0x8B30;
        public const uint GL_VERTEX_SHADER = 0x8B31;
        public const uint GL_COMPILE_STATUS = 0x8B81;
        public const uint GL_LINK_STATUS = 0x8B82;

        /// <summary>
        /// StdCall matches the WGL calling convention on 32-bit Windows, and the marshaller needs
        /// it to call these pointers correctly.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate uint CreateShaderDel(uint type);
        /// <summary>
        /// Passing null for length tells GL that each source string is null-terminated, which
        /// matches how the marshaller passes strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void ShaderSourceDel(uint shader, int count, string[] str, int[] length);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void CompileShaderDel(uint shader);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void GetShaderivDel(uint shader, uint pname, out int param);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate uint CreateProgramDel();
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void AttachShaderDel(uint program, uint shader);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void LinkProgramDel(uint program);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void GetProgramivDel(uint program, uint pname, out int param);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void UseProgramDel(uint program);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void DeleteShaderDel(uint shader);
        /// <summary>
        /// GL returns -1 for a name that the linked program has no active uniform for, and uniform
        /// calls with location -1 are silently ignored.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate int GetUniformLocationDel(uint program, string name);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void Uniform1fDel(int location, float v0);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void Uniform1iDel(int location, int v0);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void Uniform3fDel(int location, float v0, float v1, float v2);
        /// <summary>
        /// transpose is a GLboolean, a single byte that is 0 or 1.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] public delegate void UniformMatrix4fvDel(int location, int count, byte transpose, float[] value);

        public static CreateShaderDel glCreateShader; public static ShaderSourceDel glShaderSource; public static CompileShaderDel glCompileShader;
        public static GetShaderivDel glGetShaderiv; public static CreateProgramDel glCreateProgram; public static AttachShaderDel glAttachShader;
        public static LinkProgramDel glLinkProgram; public static GetProgramivDel glGetProgramiv; public static UseProgramDel glUseProgram;
        public static DeleteShaderDel glDeleteShader; public static GetUniformLocationDel glGetUniformLocation; public static Uniform1fDel glUniform1f;
        public static Uniform1iDel glUniform1i; public static Uniform3fDel glUniform3f; public static UniformMatrix4fvDel glUniformMatrix4fv;

        /// <summary>
        /// _tried makes Initialize a one-shot operation, and _ok holds its cached result for every
        /// later call.
        /// </summary>
        private static bool _tried, _ok;

        [DllImport("opengl32.dll", EntryPoint = "wglGetProcAddress")]
        private static extern IntPtr wglGetProcAddress(string name);

        public static bool Initialize()
        {
            // Later calls return the first outcome, even if a context has become current since
            // then.
            if (_tried) return _ok;
            _tried = true;
            try
            {
                glCreateShader = Load<CreateShaderDel>("glCreateShader"); glShaderSource = Load<ShaderSourceDel>("glShaderSource");
                glCompileShader = Load<CompileShaderDel>("glCompileShader"); glGetShaderiv = Load<GetShaderivDel>("glGetShaderiv");
                glCreateProgram = Load<CreateProgramDel>("glCreateProgram"); glAttachShader = Load<AttachShaderDel>("glAttachShader");
                glLinkProgram = Load<LinkProgramDel>("glLinkProgram"); glGetProgramiv = Load<GetProgramivDel>("glGetProgramiv");
                glUseProgram = Load<UseProgramDel>("glUseProgram"); glDeleteShader = Load<DeleteShaderDel>("glDeleteShader");
                glGetUniformLocation = Load<GetUniformLocationDel>("glGetUniformLocation"); glUniform1f = Load<Uniform1fDel>("glUniform1f");
                glUniform1i = Load<Uniform1iDel>("glUniform1i"); glUniform3f = Load<Uniform3fDel>("glUniform3f");
                glUniformMatrix4fv = Load<UniformMatrix4fvDel>("glUniformMatrix4fv");
                // _ok is true only when all 15 pointers resolved. A partial load can still leave
                // some fields non-null while _ok is false, so the individual fields are not a
                // reliable success signal.
                _ok = glCreateShader != null && glShaderSource != null && glCompileShader != null && glGetShaderiv != null &&
                      glCreateProgram != null && glAttachShader != null && glLinkProgram != null && glGetProgramiv != null &&
                      glUseProgram != null && glDeleteShader != null && glGetUniformLocation != null && glUniform1f != null &&
                      glUniform1i != null && glUniform3f != null && glUniformMatrix4fv != null;
            }
            catch (Exception) { _ok = false; }
            return _ok;
        }

        private static T Load<T>(string name) where T : class
        {
            var p = wglGetProcAddress(name);
            // A zero pointer maps to null, which the check in Initialize then treats as a missing
            // function. Any other pointer is wrapped as a delegate of type T.
            return p == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(p, typeof(T)) as T;
        }
    }
}

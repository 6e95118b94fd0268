/*
 * Provides the OpenGL functions the rendering layers call. The 1.1 core functions are bound
 * statically with DllImport against opengl32.dll. Newer functions are resolved once by
 * EnsureLoaded through wglGetProcAddress into static delegates, which the public wrappers then
 * invoke. EnsureLoaded must succeed before any wrapper that uses a delegate is called, or that
 * wrapper invokes a null delegate.
 */
namespace GalviTec.NET.Rendering;

using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// 외부 렌더 레이어용 OpenGL 진입점.
/// 1.1 함수는 opengl32.dll 에서 직접 P/Invoke 하고, 그 이후 버전의 진입점은
/// wglGetProcAddress 로 조회해 Marshal 로 델리게이트를 만들어 캐시한다.
/// </summary>
internal static class GlEntry
{
    /// <summary>
    /// Enum values from the OpenGL headers, limited to the targets, modes, types and queries used
    /// by these layers.
    /// </summary>
    public const uint GL_DEPTH_TEST = 0x0B71;
    public const uint GL_BLEND = 0x0BE2;
    public const uint GL_POINTS = 0x0000;
    public const uint GL_LINES = 0x0001;
    public const uint GL_TRIANGLES = 0x0004;
    public const uint GL_UNSIGNED_INT = 0x1405;
    public const uint GL_FRAMEBUFFER = 0x8D40;
    public const uint GL_ARRAY_BUFFER = 0x8892;
    public const uint GL_ELEMENT_ARRAY_BUFFER = 0x8893;
    public const uint GL_STATIC_DRAW = 0x88E4;
    public const uint GL_DYNAMIC_DRAW = 0x88E8;
    public const uint GL_FLOAT = 0x1406;
    public const uint GL_VERTEX_SHADER = 0x8B31;
    public const uint GL_FRAGMENT_SHADER = 0x8B30;
    public const uint GL_COMPILE_STATUS = 0x8B81;
    public const uint GL_LINK_STATUS = 0x8B82;

    // ───────── 1.1 네이티브 export — P/Invoke ─────────

    [DllImport("opengl32.dll", EntryPoint = "glEnable")] public static extern void Enable(uint cap);
    [DllImport("opengl32.dll", EntryPoint = "glDisable")] public static extern void Disable(uint cap);
    /// <summary>
    /// Pairs with the depth test so that opaque gas fragments hide the geometry behind them.
    /// </summary>
    [DllImport("opengl32.dll", EntryPoint = "glDepthMask")] public static extern void DepthMask(bool flag);
    [DllImport("opengl32.dll", EntryPoint = "glViewport")] public static extern void Viewport(int x, int y, int w, int h);
    [DllImport("opengl32.dll", EntryPoint = "glLineWidth")] public static extern void LineWidth(float width);
    [DllImport("opengl32.dll", EntryPoint = "glPointSize")] public static extern void PointSize(float size);
    [DllImport("opengl32.dll", EntryPoint = "glDrawArrays")] public static extern void DrawArrays(uint mode, int first, int count);
    /// <summary>
    /// With an element buffer bound in the VAO, indices is a byte offset into that buffer rather
    /// than a client pointer.
    /// </summary>
    [DllImport("opengl32.dll", EntryPoint = "glDrawElements")] public static extern void DrawElements(uint mode, int count, uint type, IntPtr indices);
    [DllImport("opengl32.dll")] public static extern IntPtr wglGetCurrentContext();

    /// <summary>
    /// Windows resolves these pointers against the GL context current on the calling thread, and
    /// without a current context it returns null, which makes Load throw.
    /// </summary>
    [DllImport("opengl32.dll", EntryPoint = "wglGetProcAddress")]
    private static extern IntPtr GetProcAddress(string name);

    // ───────── 확장 진입점 델리게이트 캐시 ─────────

    private delegate uint CreateShaderD(uint type);
    /// <summary>
    /// A null length array tells GL that each source string ends at its terminator, which the
    /// marshaller adds when it converts the managed string.
    /// </summary>
    private delegate void ShaderSourceD(uint shader, int count, string[] src, int[] length);
    private delegate void CompileShaderD(uint shader);
    private delegate void GetShaderivD(uint shader, uint pname, out int p);
    /// <summary>
    /// The log is written into the StringBuilder's buffer, so its capacity must be at least
    /// maxLength.
    /// </summary>
    private delegate void GetShaderInfoLogD(uint shader, int maxLength, out int length, StringBuilder log);
    private delegate uint CreateProgramD();
    private delegate void AttachShaderD(uint program, uint shader);
    private delegate void LinkProgramD(uint program);
    private delegate void GetProgramivD(uint program, uint pname, out int p);
    private delegate void UseProgramD(uint program);
    private delegate int GetUniformLocationD(uint program, string name);
    private delegate void UniformMatrix4fvD(int location, int count, bool transpose, float[] value);
    private delegate void Uniform3fD(int location, float v0, float v1, float v2);
    private delegate void Uniform1fD(int location, float v0);
    private delegate void GenVertexArraysD(int n, out uint arrays);
    private delegate void BindVertexArrayD(uint array);
    private delegate void GenBuffersD(int n, out uint buffers);
    private delegate void BindBufferD(uint target, uint buffer);
    private delegate void BufferDataD(uint target, IntPtr size, IntPtr data, uint usage);
    private delegate void EnableVertexAttribArrayD(uint index);
    private delegate void VertexAttribPointerD(uint index, int size, uint type, bool normalized, int stride, IntPtr pointer);
    private delegate void BindFramebufferD(uint target, uint framebuffer);
    private delegate void DeleteShaderD(uint shader);

    /// <summary>
    /// Filled together by EnsureLoaded; they stay null until it succeeds.
    /// </summary>
    private static CreateShaderD _CreateShader;
    private static ShaderSourceD _ShaderSource;
    private static CompileShaderD _CompileShader;
    private static GetShaderivD _GetShaderiv;
    private static CreateProgramD _CreateProgram;
    private static AttachShaderD _AttachShader;
    private static LinkProgramD _LinkProgram;
    private static GetProgramivD _GetProgramiv;
    private static UseProgramD _UseProgram;
    private static GetUniformLocationD _GetUniformLocation;
    private static UniformMatrix4fvD _UniformMatrix4fv;
    private static Uniform3fD _Uniform3f;
    private static Uniform1fD _Uniform1f;
    private static GenVertexArraysD _GenVertexArrays;
    private static BindVertexArrayD _BindVertexArray;
    private static GenBuffersD _GenBuffers;
    private static BindBufferD _BindBuffer;
    private static BufferDataD _BufferData;
    private static EnableVertexAttribArrayD _EnableVertexAttribArray;
    private static VertexAttribPointerD _VertexAttribPointer;
    private static BindFramebufferD _BindFramebuffer;
    private static DeleteShaderD _DeleteShader;
    private static GetShaderInfoLogD _GetShaderInfoLog;

    /// <summary>
    /// _Loaded and _Failed make EnsureLoaded a one-time operation: after the first attempt it
    /// returns the cached outcome without querying GL again.
    /// </summary>
    private static bool _Loaded;
    private static bool _Failed;

    public static bool EnsureLoaded()
    {
        if (_Loaded) return true;
        if (_Failed) return false;
        // All or nothing: any missing entry point throws from Load, sets _Failed permanently and
        // leaves the layers disabled for the rest of the process.
        try
        {
            // Pointers are taken from whichever context is current on this first call and are then
            // reused for every context.
            _CreateShader = Load<CreateShaderD>("glCreateShader");
            _ShaderSource = Load<ShaderSourceD>("glShaderSource");
            _CompileShader = Load<CompileShaderD>("glCompileShader");
            _GetShaderiv = Load<GetShaderivD>("glGetShaderiv");
            _CreateProgram = Load<CreateProgramD>("glCreateProgram");
            _AttachShader = Load<AttachShaderD>("glAttachShader");
            _LinkProgram = Load<LinkProgramD>("glLinkProgram");
            _GetProgramiv = Load<GetProgramivD>("glGetProgramiv");
            _UseProgram = Load<UseProgramD>("glUseProgram");
            _GetUniformLocation = Load<GetUniformLocationD>("glGetUniformLocation");
            _UniformMatrix4fv = Load<UniformMatrix4fvD>("glUniformMatrix4fv");
            _Uniform3f = Load<Uniform3fD>("glUniform3f");
            _Uniform1f = Load<Uniform1fD>("glUniform1f");
            _GenVertexArrays = Load<GenVertexArraysD>("glGenVertexArrays");
            _BindVertexArray = Load<BindVertexArrayD>("glBindVertexArray");
            _GenBuffers = Load<GenBuffersD>("glGenBuffers");
            _BindBuffer = Load<BindBufferD>("glBindBuffer");
            _BufferData = Load<BufferDataD>("glBufferData");
            _EnableVertexAttribArray = Load<EnableVertexAttribArrayD>("glEnableVertexAttribArray");
            _VertexAttribPointer = Load<VertexAttribPointerD>("glVertexAttribPointer");
            _BindFramebuffer = Load<BindFramebufferD>("glBindFramebuffer");
            _DeleteShader = Load<DeleteShaderD>("glDeleteShader");
            _GetShaderInfoLog = Load<GetShaderInfoLogD>("glGetShaderInfoLog");
            _Loaded = true;
            return true;
        }
        catch (Exception)
        {
            _Failed = true;
            return false;
        }
    }

    private static T Load<T>(string name) where T : class
    {
        var ptr = GetProcAddress(name);
        // A zero pointer means the driver lacks the function or no context is current; throwing
        // here routes both into EnsureLoaded's failure path.
        if (ptr == IntPtr.Zero) throw new InvalidOperationException("GL 진입점 없음: " + name);
        return Marshal.GetDelegateForFunctionPointer(ptr, typeof(T)) as T;
    }

    public static void UseProgram(uint p) => _UseProgram(p);
    public static void BindVertexArray(uint v) => _BindVertexArray(v);
    public static void BindBuffer(uint target, uint buffer) => _BindBuffer(target, buffer);
    public static void BindFramebuffer(uint target, uint fbo) => _BindFramebuffer(target, fbo);
    /// <summary>
    /// Passes transpose as false, so the 16 floats are read in column-major order.
    /// </summary>
    public static void UniformMatrix4(int loc, float[] m) => _UniformMatrix4fv(loc, 1, false, m);
    public static void Uniform3(int loc, float x, float y, float z) => _Uniform3f(loc, x, y, z);
    public static void Uniform1(int loc, float v) => _Uniform1f(loc, v);
    /// <summary>
    /// Generates exactly one name and writes it straight into the caller's variable.
    /// </summary>
    public static void GenVertexArrays(out uint array) => _GenVertexArrays(1, out array);
    public static void GenBuffers(out uint buffer) => _GenBuffers(1, out buffer);
    public static void BufferData(uint target, IntPtr size, IntPtr data, uint usage) => _BufferData(target, size, data, usage);
    public static void EnableVertexAttribArray(uint index) => _EnableVertexAttribArray(index);
    public static void VertexAttribPointer(uint index, int size, uint type, bool normalized, int stride, IntPtr pointer) => _VertexAttribPointer(index, size, type, normalized, stride, pointer);
    public static uint CreateShader(uint type) => _CreateShader(type);

    /// <summary>
    /// Wraps the single source string in a one-element array with a count of 1.
    /// </summary>
    public static void ShaderSource(uint shader, string src) => _ShaderSource(shader, 1, new[] { src }, null);

    /// <summary>
    /// Never throws, so a compile error message can still be built when the log query itself fails.
    /// </summary>
    public static string GetShaderLog(uint shader)
    {
        try
        {
            var log = new StringBuilder(2048);
            // GL truncates the log to the 2048-character buffer and terminates it, so longer logs
            // are cut short.
            _GetShaderInfoLog(shader, log.Capacity, out _, log);
            return log.ToString();
        }
        catch (Exception ex)
        {
            return "(로그 조회 실패: " + ex.Message + ")";
        }
    }

    public static void CompileShader(uint shader) => _CompileShader(shader);
    public static void GetShaderiv(uint shader, uint pname, out int p) => _GetShaderiv(shader, pname, out p);
    public static uint CreateProgram() => _CreateProgram();
    public static void AttachShader(uint program, uint shader) => _AttachShader(program, shader);
    public static void LinkProgram(uint program) => _LinkProgram(program);
    public static void GetProgramiv(uint program, uint pname, out int p) => _GetProgramiv(program, pname, out p);
    public static int GetUniformLocation(uint program, string name) => _GetUniformLocation(program, name);
    public static void DeleteShader(uint shader) => _DeleteShader(shader);
}

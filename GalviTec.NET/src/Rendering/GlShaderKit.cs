/*
 * Manages shader programs and static meshes for the rendering layers. A GlShaderKit holds shader
 * sources, vertex layout, uniform names and an optional mesh, and on the first Use in each GL
 * context it compiles, links and uploads them into a ContextResources entry keyed by that
 * context's handle. After Use succeeds, Matrix4, Vec3, Float, the upload methods and DrawElements
 * act on that entry through _Active, and Restore unbinds it and clears _Active. GlSphereMesh
 * produces the unit sphere vertices and indices that GasCloudLayer registers through
 * SetStaticMesh.
 */
namespace GalviTec.NET.Rendering;

using System;
using System.Runtime.InteropServices;

/// <summary>정점 속성 한 개 — 속성 인덱스, 성분 수, 바이트 오프셋.</summary>
internal struct GlVertexAttrib
{
    /// <summary>
    /// Generic vertex attribute location, matching a layout(location = ...) in the vertex shader.
    /// </summary>
    public uint Index;
    /// <summary>
    /// Float components per vertex, for example 3 for a vec3 position.
    /// </summary>
    public int Size;
    /// <summary>
    /// Start of this attribute within one vertex; the stride is supplied separately to the kit.
    /// </summary>
    public int OffsetBytes;

    public GlVertexAttrib(uint index, int size, int offsetBytes)
    {
        Index = index; Size = size; OffsetBytes = offsetBytes;
    }
}

/// <summary>
/// 외부 렌더 레이어가 공유하는 GL 셰이더 키트.
/// GL 컨텍스트마다 프로그램·VAO·VBO/IBO·유니폼 위치를 한 번 만들어 캐시하고,
/// 레이어는 셰이더 소스와 유니폼 이름만 넘겨 유니폼 순번으로 값을 설정한다.
/// </summary>
internal sealed class GlShaderKit
{
    private readonly string _DebugTag;
    private readonly string _VertexSource;
    private readonly string _FragmentSource;
    private readonly GlVertexAttrib[] _Attribs;
    private readonly int _StrideBytes;
    /// <summary>
    /// UniformLocations in each context is filled in this same order, so a uniform index means the
    /// same name in every context.
    /// </summary>
    private readonly string[] _UniformNames; // 유니폼 순번 색인(uniformIndex)에 대응
    private float[] _MeshVertices;
    private uint[] _MeshIndices;
    /// <summary>
    /// Set only by a successful Use and cleared by Restore; while it is null the uniform and draw
    /// methods do nothing.
    /// </summary>
    private ContextResources _Active;

    private sealed class ContextResources
    {
        public uint Program;
        public uint Vao;
        public uint Vbo;
        public uint Ibo;
        public int[] UniformLocations;
        public int IndexCount;
        /// <summary>
        /// Records a failed build so that the context is not rebuilt and recompiled on every frame.
        /// </summary>
        public bool Failed;
        /// <summary>
        /// A new entry starts at 0, so EnsureVertices with version 0 skips the upload until a
        /// different version is passed.
        /// </summary>
        public int UploadedVersion; // 이 컨텍스트에 마지막으로 업로드한 정점 데이터 버전
    }

    /// <summary>
    /// Keyed by the native context handle, because GL programs and VAOs belong to one context and
    /// cannot be used from another.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<IntPtr, ContextResources> _ByContext = new();

    public GlShaderKit(
        string debugTag,
        string vertexSource,
        string fragmentSource,
        GlVertexAttrib[] attribs,
        int strideBytes,
        string[] uniformNames)
    {
        _DebugTag = debugTag;
        _VertexSource = vertexSource;
        _FragmentSource = fragmentSource;
        _Attribs = attribs;
        _StrideBytes = strideBytes;
        _UniformNames = uniformNames;
    }

    /// <summary>정적 메시(예: 단위 구 mesh)를 키트에 등록 — 첫 Use 시 각 컨텍스트 VAO에 한 번만 업로드.</summary>
    public void SetStaticMesh(float[] vertices, uint[] indices)
    {
        _MeshVertices = vertices;
        _MeshIndices = indices;
    }

    /// <summary>
    /// 이 컨텍스트의 셰이더 리소스 묶음(프로그램·VAO·VBO/IBO·유니폼 위치)을 확보하며 UseProgram + BindVertexArray
    /// 상태로 만든다. 실패(컴파일/링크 오류·치명 오류)는 멱등 캐시(ByContext)에 Failed로 저장 후 false 반환.
    /// </summary>
    public bool Use()
    {
        if (!GlEntry.EnsureLoaded()) return false;
        var ctx = GlEntry.wglGetCurrentContext();
        // The first visit to a context builds everything and caches the result, success or
        // failure, before returning.
        if (!_ByContext.TryGetValue(ctx, out var res))
        {
            res = new ContextResources();
            try
            {
                BuildProgram(res);
                BuildBuffers(res);
            }
            catch (Exception)
            {
                res.Failed = true;
            }
            _ByContext[ctx] = res;
            if (res.Failed) return false;
        }
        if (res.Failed) return false;
        GlEntry.UseProgram(res.Program);
        // The bound VAO brings along its attribute setup and element buffer, so DrawElements needs
        // no further bindings.
        GlEntry.BindVertexArray(res.Vao);
        _Active = res;
        return true;
    }

    public void Matrix4(int uniformIndex, float[] m)
    {
        if (_Active == null) return;
        // A location of -1, returned for a name the linked program lacks, is silently ignored by
        // GL.
        GlEntry.UniformMatrix4(_Active.UniformLocations[uniformIndex], m);
    }

    public void Vec3(int uniformIndex, float x, float y, float z)
    {
        if (_Active == null) return;
        GlEntry.Uniform3(_Active.UniformLocations[uniformIndex], x, y, z);
    }

    public void Float(int uniformIndex, float v)
    {
        if (_Active == null) return;
        GlEntry.Uniform1(_Active.UniformLocations[uniformIndex], v);
    }

    /// <summary>정점 업로드(DYNAMIC_DRAW) — VBO 바인딩 → BufferData.</summary>
    public void UploadVertices(float[] data, int floatCount)
    {
        if (_Active == null) return;
        GlEntry.BindBuffer(GlEntry.GL_ARRAY_BUFFER, _Active.Vbo);
        // Pinning keeps the garbage collector from moving the array while GL reads from its
        // address; BufferData copies the data before returning.
        var h = GCHandle.Alloc(data, GCHandleType.Pinned);
        try { GlEntry.BufferData(GlEntry.GL_ARRAY_BUFFER, (IntPtr)(floatCount * sizeof(float)), h.AddrOfPinnedObject(), GlEntry.GL_DYNAMIC_DRAW); }
        finally { h.Free(); }
    }

    /// <summary>정점 재업로드를 version 이 이 컨텍스트의 마지막 업로드 버전과 다를 때만 수행.</summary>
    public void EnsureVertices(float[] data, int floatCount, int version)
    {
        if (_Active == null) return;
        // Skips the upload when this context already holds the given version, for example when
        // several contexts share one changing data set.
        if (_Active.UploadedVersion == version) return;
        UploadVertices(data, floatCount);
        _Active.UploadedVersion = version;
    }

    /// <summary>ARRAY 드로우 — 정점 배열 기본형.</summary>
    public void DrawArrays(uint mode, int first, int count) => GlEntry.DrawArrays(mode, first, count);

    /// <summary>인덱스 드로우 — 정적 메시(단위 구 등) 전체 드로우.</summary>
    public void DrawElements(uint mode)
    {
        if (_Active == null) return;
        // Draws the whole index buffer from offset 0; IndexCount stays 0 when no indices were
        // registered, which draws nothing.
        GlEntry.DrawElements(mode, _Active.IndexCount, GlEntry.GL_UNSIGNED_INT, IntPtr.Zero);
    }

    public void Restore()
    {
        // GL 상태 정리 — 해제 자체가 실패해도 프레임 루프로 예외가 전파되지 않도록 예외 무시
        if (_Active == null) return;
        try
        {
            GlEntry.UseProgram(0);
            GlEntry.BindVertexArray(0);
            GlEntry.BindBuffer(GlEntry.GL_ARRAY_BUFFER, 0);
        }
        catch (Exception) { }
        // Cleared even when unbinding threw, so later uniform calls cannot reach a context that is
        // no longer bound.
        _Active = null;
    }

    private void BuildProgram(ContextResources res)
    {
        // 버텍스/프래그먼트 셰이더 컴파일 후 프로그램 링크
        var vs = Compile(GlEntry.GL_VERTEX_SHADER, _VertexSource);
        var fs = Compile(GlEntry.GL_FRAGMENT_SHADER, _FragmentSource);
        res.Program = GlEntry.CreateProgram();
        GlEntry.AttachShader(res.Program, vs);
        GlEntry.AttachShader(res.Program, fs);
        GlEntry.LinkProgram(res.Program);
        GlEntry.GetProgramiv(res.Program, GlEntry.GL_LINK_STATUS, out var ok);
        // On a link failure the exception propagates to Use, which marks this context as Failed.
        if (ok == 0) throw new InvalidOperationException("셰이더 링크 실패");
        GlEntry.DeleteShader(vs);
        GlEntry.DeleteShader(fs);
        // Names missing from the program get -1 here, which turns their setters into no-ops
        // instead of errors.
        res.UniformLocations = new int[_UniformNames.Length];
        for (int i = 0; i < _UniformNames.Length; i++)
            res.UniformLocations[i] = GlEntry.GetUniformLocation(res.Program, _UniformNames[i]);
    }

    private static uint Compile(uint type, string src)
    {
        var shader = GlEntry.CreateShader(type);
        GlEntry.ShaderSource(shader, src);
        GlEntry.CompileShader(shader);
        GlEntry.GetShaderiv(shader, GlEntry.GL_COMPILE_STATUS, out var ok);
        if (ok == 0)
            throw new InvalidOperationException("셰이더 컴파일 실패 (type=" + type + ") : " + GlEntry.GetShaderLog(shader));
        return shader;
    }

    private void BuildBuffers(ContextResources res)
    {
        // VAO/VBO(/IBO) 생성 — 등록된 attribs로 VertexAttribPointer 연결, 정적 메시는 한 번만 업로드
        GlEntry.GenVertexArrays(out res.Vao);
        // The VAO must be bound first, because the element buffer binding and the attribute
        // pointers below are recorded in it.
        GlEntry.BindVertexArray(res.Vao);
        GlEntry.GenBuffers(out res.Vbo);
        GlEntry.BindBuffer(GlEntry.GL_ARRAY_BUFFER, res.Vbo);
        if (_MeshVertices != null)
        {
            Upload(GlEntry.GL_ARRAY_BUFFER, _MeshVertices, _MeshVertices.Length * sizeof(float));
        }
        if (_MeshIndices != null)
        {
            GlEntry.GenBuffers(out res.Ibo);
            GlEntry.BindBuffer(GlEntry.GL_ELEMENT_ARRAY_BUFFER, res.Ibo);
            Upload(GlEntry.GL_ELEMENT_ARRAY_BUFFER, _MeshIndices, _MeshIndices.Length * sizeof(uint));
            res.IndexCount = _MeshIndices.Length;
        }
        for (int i = 0; i < _Attribs.Length; i++)
        {
            GlEntry.EnableVertexAttribArray(_Attribs[i].Index);
            // Each attribute captures the VBO currently bound to GL_ARRAY_BUFFER; for the gas
            // cloud layer one 3-float position at offset 0 with a 12-byte stride.
            GlEntry.VertexAttribPointer(_Attribs[i].Index, _Attribs[i].Size, GlEntry.GL_FLOAT,
                false, _StrideBytes, (IntPtr)_Attribs[i].OffsetBytes);
        }
        // Unbinding stops later buffer binds in the same context from altering this VAO.
        GlEntry.BindVertexArray(0);
    }

    private static void Upload(uint target, Array data, int byteCount)
    {
        // Accepts either float or uint arrays; the byte count is computed by the caller from the
        // element size.
        var h = GCHandle.Alloc(data, GCHandleType.Pinned);
        try { GlEntry.BufferData(target, (IntPtr)byteCount, h.AddrOfPinnedObject(), GlEntry.GL_STATIC_DRAW); }
        finally { h.Free(); }
    }
}

/// <summary>
/// 단위 구 메시(Stacks×Slices) 생성 — GlShaderKit.SetStaticMesh 에 넘긴다.
/// 16×24 기본 메시는 한 번만 만들어 캐시해 두고 재사용한다.
/// </summary>
internal static class GlSphereMesh
{
    private static float[] _DefaultPositions;
    private static uint[] _DefaultIndices;

    /// <summary>단위 구 면분할 메시 생성 — 고리 반경은 sin(phi), 위치는 법선과 동일.</summary>
    public static void Build(int stacks, int slices, out float[] positions, out uint[] indices)
    {
        // Only the 16×24 mesh is cached; any other size is built fresh on every call.
        bool isDefault = stacks == 16 && slices == 24;
        if (isDefault && _DefaultPositions != null)
        {
            // Every caller of the default size receives the same array instances.
            positions = _DefaultPositions;
            indices = _DefaultIndices;
            return;
        }
        // Each ring has slices + 1 vertices, so the seam is duplicated at 0 and 2π: for 16×24 that
        // gives 17 × 25 = 425 vertices, or 1275 floats.
        positions = new float[(stacks + 1) * (slices + 1) * 3];
        int vi = 0;
        for (int i = 0; i <= stacks; i++)
        {
            double phi = Math.PI * i / stacks;
            // The cosine becomes the z coordinate, running from 1 at the first ring to -1 at the
            // last, and the sine is the ring radius in the xy plane.
            float r = (float)Math.Cos(phi);
            float zh = (float)Math.Sin(phi);
            for (int j = 0; j <= slices; j++)
            {
                double theta = 2.0 * Math.PI * j / slices;
                positions[vi++] = zh * (float)Math.Cos(theta);
                positions[vi++] = zh * (float)Math.Sin(theta);
                positions[vi++] = r;
            }
        }
        // Two triangles per quad between neighbouring rings: 16 × 24 × 6 = 2304 indices for the
        // default mesh.
        indices = new uint[stacks * slices * 6];
        int k = 0;
        for (int i = 0; i < stacks; i++)
        {
            for (int j = 0; j < slices; j++)
            {
                // first is vertex j on ring i and second the same column on ring i + 1; the
                // duplicated seam column lets first + 1 be used without wrapping.
                uint first = (uint)(i * (slices + 1) + j);
                uint second = first + (uint)(slices + 1);
                indices[k++] = first;
                indices[k++] = second;
                indices[k++] = first + 1;
                indices[k++] = first + 1;
                indices[k++] = second;
                indices[k++] = second + 1;
            }
        }
        if (isDefault)
        {
            _DefaultPositions = positions;
            _DefaultIndices = indices;
        }
    }
}

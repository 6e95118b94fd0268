// Stand-in for the native 3D engine: the engine's small math and colour values, as the public classes read them.
// Each is a plain blittable struct; the managed value types (GalviTec.Vector3, Color4, Quaternion, ...) copy from and to them.
// viz.Vector3 {X, Y, Z} lives in GalviTec.Core/src/viz; viz.aar, viz.Matrix4 and viz.Bounds3 in stubs/Engine/Core/Types.cs.
using System.Runtime.InteropServices;

namespace viz
{
    /// <summary>Float 3-vector of mesh vertices (position, normal).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct qn
    {
        public float x;
        public float y;
        public float z;
    }

    /// <summary>Double-precision 3-vector (geometry properties such as the centre of volume).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct Vector3d
    {
        public double x;
        public double y;
        public double z;
    }

    /// <summary>Float 2-vector (texture coordinates).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct abe
    {
        public float x;
        public float y;
    }

    /// <summary>Axis-aligned box: min x, y, z then max x, y, z (same layout as viz.Bounds3). Empty while min &gt; max.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct abr
    {
        public float minX;
        public float minY;
        public float minZ;
        public float maxX;
        public float maxY;
        public float maxZ;
    }

    /// <summary>Float RGBA colour, each channel 0..1 (-1 = no colour).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct Color4
    {
        public float R;
        public float G;
        public float B;
        public float A;
    }

    /// <summary>Float RGBA colour of the settings and markup styles; same layout as <see cref="Color4"/>.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct rc
    {
        public float R;
        public float G;
        public float B;
        public float A;
    }

    /// <summary>Byte RGBA colour (0..255 per channel), read byte by byte.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct aho
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;
    }

    /// <summary>Rotation quaternion (x, y, z vector part, w scalar part).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }

    /// <summary>Triangle: three corner points at offsets 0, 12, 24.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Triangle3
    {
        [FieldOffset(0)] public Vector3 point1;
        [FieldOffset(12)] public Vector3 point2;
        [FieldOffset(24)] public Vector3 point3;
    }

    /// <summary>Rectangle: centre at 0, U axis at 12, V axis at 24, width at 36, height at 40.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Rectangle3
    {
        [FieldOffset(0)] public Vector3 center;
        [FieldOffset(12)] public Vector3 uAxis;
        [FieldOffset(24)] public Vector3 vAxis;
        [FieldOffset(36)] public float width;
        [FieldOffset(40)] public float height;
    }

    /// <summary>Circle: centre at 0, unit normal at 12, radius at 24.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Circle3
    {
        [FieldOffset(0)] public Vector3 center;
        [FieldOffset(12)] public Vector3 normal;
        [FieldOffset(24)] public float radius;
    }
}

// Stand-in for the native 3D engine: small value types and enums of the engine's scene graph.
using System;
using System.Runtime.InteropServices;

namespace viz
{
    public enum NodeType : byte { Assembly, Part, Body, BodySet, Face, Unknown = 255 }

    public enum NodeSelectionState : byte { Deselected, DirectSelected, IndirectSelected, LockedDeselected }

    public enum NodeSelectionRollupState : byte { Deselected, Selected, PartiallySelected }

    [Flags]
    public enum NodeDefaultPropertyType : byte { None = 0, Color = 1, SurfaceArea = 2, Volume = 4, CenterOfVolume = 8, TriangleCount = 0x10 }

    public enum NodeEventType : int { Created, Deleted, NameChanged, VisibilityChanged, SelectionChanged, ColorChanged, AlphaChanged, TransformChanged }

    /// <summary>File events. The engine raises 1 when a file was opened, 2 when saved, 4 when the document was closed (cleared to a new, empty one).</summary>
    public enum FileEventType : int { Opened = 1, Saved = 2, Closed = 4, Cleared = 4, Start = 4 }

    public enum FileServerEvent : int { FileOpened = 1, FileSaved = 2, FileClosed = 4 }

    public enum FileAction : int { Open = 1, Save = 2, New = 4 }

    public enum LicenseServerEvent : int { LicenseServerConnected = 1, LicenseServerDisconnected = 2 }

    /// <summary>Arguments of a file event; the callers name the one code field differently.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct FileEventArgs
    {
        [FieldOffset(0)] public FileServerEvent code;
        [FieldOffset(0)] public int type;
        [FieldOffset(0)] public FileEventType eventType;
        [FieldOffset(0)] public FileAction m_action;
    }

    public unsafe partial struct LicenseEventArgs
    {
        public LicenseServerEvent code;
    }

    /// <summary>Float RGB colour.</summary>
    public unsafe partial struct aar
    {
        public float R;
        public float G;
        public float B;
    }

    /// <summary>4x4 matrix, row-major (m[row * 4 + column]), translation in the last row like GalviTec.Matrix4 (M41..M43).</summary>
    public unsafe partial struct Matrix4
    {
        // Sixteen sequential floats rather than `fixed float m[16]`: under Mono a by-value copy of a
        // struct with a fixed buffer copies only its first element. Element i is m[i] through the
        // pointer below (the blocks live in unmanaged memory or on the stack, so it stays valid).
        public float m0, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, m11, m12, m13, m14, m15;

        /// <summary>The 16 elements, m[row * 4 + column].</summary>
        public float* m
        {
            get { fixed (float* p = &m0) return p; }
        }

        public static Matrix4 Identity
        {
            get
            {
                var r = new Matrix4();
                r.m[0] = r.m[5] = r.m[10] = r.m[15] = 1f;
                return r;
            }
        }

        public bool IsZero
        {
            get
            {
                for (int i = 0; i < 16; i++) if (m[i] != 0f) return false;
                return true;
            }
        }

        public static Matrix4 Multiply(Matrix4* a, Matrix4* b)
        {
            var r = new Matrix4();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float s = 0f;
                    for (int k = 0; k < 4; k++) s += a->m[i * 4 + k] * b->m[k * 4 + j];
                    r.m[i * 4 + j] = s;
                }
            return r;
        }

        /// <summary>Transforms the point (x, y, z, 1) as a row vector.</summary>
        public void TransformPoint(float x, float y, float z, out float rx, out float ry, out float rz)
        {
            rx = x * m[0] + y * m[4] + z * m[8] + m[12];
            ry = x * m[1] + y * m[5] + z * m[9] + m[13];
            rz = x * m[2] + y * m[6] + z * m[10] + m[14];
        }
    }

    /// <summary>Axis-aligned box: min x, y, z, max x, y, z. Empty while min &gt; max.</summary>
    public unsafe partial struct Bounds3
    {
        public float minX, minY, minZ, maxX, maxY, maxZ;

        public static Bounds3 Empty => new Bounds3 { minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue };

        public bool IsEmpty => minX > maxX || minY > maxY || minZ > maxZ;

        public void Add(float x, float y, float z)
        {
            if (x < minX) minX = x; if (y < minY) minY = y; if (z < minZ) minZ = z;
            if (x > maxX) maxX = x; if (y > maxY) maxY = y; if (z > maxZ) maxZ = z;
        }

        public void Add(Bounds3 b)
        {
            if (b.IsEmpty) return;
            Add(b.minX, b.minY, b.minZ);
            Add(b.maxX, b.maxY, b.maxZ);
        }

        public Bounds3 Transformed(Matrix4* t)
        {
            var r = Empty;
            if (IsEmpty) return r;
            for (int i = 0; i < 8; i++)
            {
                t->TransformPoint((i & 1) != 0 ? maxX : minX, (i & 2) != 0 ? maxY : minY, (i & 4) != 0 ? maxZ : minZ, out var x, out var y, out var z);
                r.Add(x, y, z);
            }
            return r;
        }
    }
}

namespace viz
{
    /// <summary>Geometry property of a node as the engine computes it: surface area, volume, centre of volume (at +16), triangle count (at +40).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct NodeGeometryProperty
    {
        public double surfaceArea;
        public double volume;
        public Vector3d centerOfVolume;
        public ulong triangleCount;
    }
}

/*
 * Maps a projection's settings and its result pointer onto fixed byte offsets, alongside plain
 * float vector and point structs. Direction, origin and colour can only be read, while thickness,
 * visibility and enabled state can also be written in place. ShouldUpdate combines two flags, and
 * HasProjection checks the result pointer for null before it dereferences it to ask whether the
 * result is empty.
 */
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct Vector3
    {
        public float X;
        public float Y;
        public float Z;
    }

    [StructLayout(LayoutKind.Sequential)]
    public partial struct Point3
    {
        public float X;
        public float Y;
        public float Z;

        /// <summary>
        /// Copies the three coordinates one by one into a new vector, so the returned value does
        /// not depend on this point afterwards.
        /// </summary>
        public Vector3 ToVector3()
        {
            Vector3 vector;
            vector.X = X;
            vector.Y = Y;
            vector.Z = Z;
            return vector;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Projection
    {
        [FieldOffset(72)] public ProjectionResult* result;
        [FieldOffset(12)] private Vector3 viewDirection;
        [FieldOffset(24)] private Vector3 originPosition;
        [FieldOffset(36)] private bool needsUpdate;
        [FieldOffset(37)] private bool isSuspended;
        [FieldOffset(40)] private float edgeThickness;
        [FieldOffset(44)] private Color edgeColor;
        [FieldOffset(60)] private bool isVisible;
        [FieldOffset(61)] private bool isEnabled;

        public Vector3 ViewDirection
        {
            get { return viewDirection; }
        }

        public Vector3 OriginPosition
        {
            get { return originPosition; }
        }

        public bool ShouldUpdate
        {
            // An update is wanted only when one is pending and the projection is not suspended, so
            // a set isSuspended flag holds back a pending update.
            get { return needsUpdate && !isSuspended; }
        }

        public ProjectionResult* Result
        {
            get { return result; }
        }

        public bool HasProjection
        {
            // Short-circuit evaluation means IsEmpty is read only when result is non-null, so a
            // null pointer simply gives false.
            get { return result != null && !result->IsEmpty; }
        }

        public float EdgeThickness
        {
            get { return edgeThickness; }
            set { edgeThickness = value; }
        }

        public Color EdgeColor
        {
            get { return edgeColor; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }
}

using System;
using System.Collections.Generic;
using GalviTec;

namespace GalviTec
{
    /// <summary>
    /// Represents a two-dimensional vector.
    /// </summary>
    public struct Vector2 : IEquatable<Vector2>
    {
        #region Fields
        public float X;
        public float Y;
        private static Vector2 m_zero;
        private static Vector2 m_minValue;
        private static Vector2 m_maxValue;
        private static Vector2 m_unitX;
        private static Vector2 m_unitY;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> struct from a native <see cref="viz.abe"/> pointer.
        /// </summary>
        /// <param name="v">A pointer to a native <see cref="viz.abe"/> value.</param>
        unsafe internal Vector2(viz.abe* v)
        {
            X = v->x;
            Y = v->y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> struct from the specified X and Y components.
        /// </summary>
        /// <param name="x">The X-axis component of the vector.</param>
        /// <param name="y">The Y-axis component of the vector.</param>
        public Vector2(int x, int y)
        {
            // Each int is converted to float. Values above 2^24 lose precision; for example,
            // 16777217 is stored as 16777216.
            X = x;
            Y = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> struct from the specified X and Y components.
        /// </summary>
        /// <param name="x">The X-axis component of the vector.</param>
        /// <param name="y">The Y-axis component of the vector.</param>
        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
        #endregion

        #region Length
        /// <summary>
        /// Gets the length (magnitude) of the vector.
        /// </summary>
        public float Length
        {
            get
            {
                // The squares are summed in double so that large components do not overflow before
                // the square root. For example, X = 2e19 squares to 4e38, which exceeds float's
                // maximum of about 3.4e38 but fits in a double, and the length is 2e19. For (3, 4)
                // the result is 5.
                return (float)Math.Sqrt((double)Y * Y + (double)X * X);
            }
        }

        /// <summary>
        /// Gets the squared length (magnitude) of the vector.
        /// </summary>
        public float SquaredLength
        {
            get
            {
                // The sum is exact in double, but the final cast to float turns any squared length
                // above float's range into infinity. For example, X = 2e19 gives infinity here
                // while Length still gives 2e19.
                return (float)((double)Y * Y + (double)X * X);
            }
        }
        #endregion

        #region this
        /// <summary>
        /// Gets or sets the component at the specified index (0 for X, 1 for Y).
        /// </summary>
        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    // Only 0 (X) and 1 (Y) are valid. Any other index throws, in both the getter
                    // and the setter.
                    default: throw new ArgumentOutOfRangeException("index");
                }
            }
            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    default: throw new ArgumentOutOfRangeException("index");
                }
            }
        }
        #endregion

        #region ToString

        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        /// <returns>A System.String representation of the value for the current System.Object.</returns>
        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }
        #endregion

        #region Equals

        /// <summary>
        /// Determines whether the specified System.Object is the same type and value as the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // The exact type must match, so a boxed value of another type never equals a Vector2,
            // even if it holds the same numbers.
            return
            obj != null &&
            obj.GetType() == typeof(Vector2) &&
            this == (Vector2)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="GalviTec.Vector2"/> instance is the same type and value as the current <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <param name="v">The <see cref="GalviTec.Vector2"/> to compare with the current <see cref="GalviTec.Vector2"/>.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public bool Equals(Vector2 v)
        {
            return this == v;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <returns>An hash code of this object.</returns>
        public override int GetHashCode()
        {
            // Shifting Y's hash makes (a, b) and (b, a) usually hash differently. A plain XOR of
            // both would be symmetric and make them always collide.
            return X.GetHashCode() ^ (Y.GetHashCode() << 2);
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Indicates whether first <see cref="GalviTec.Vector2"/> is equal to second <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <param name="v1">The first vector to compare.</param>
        /// <param name="v2">The second vector to compare.</param>
        public static bool operator ==(Vector2 v1, Vector2 v2)
        {
            // Components are compared exactly as floats, with no tolerance. A NaN component makes
            // a vector unequal even to itself.
            return 
                v1.X == v2.X &&
                v1.Y == v2.Y;
        }

        /// <summary>
        /// Indicates whether first <see cref="GalviTec.Vector2"/> is not equal to second <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <param name="v1">The first vector to compare.</param>
        /// <param name="v2">The second vector to compare.</param>
        public static bool operator !=(Vector2 v1, Vector2 v2)
        {
            return !(v1 == v2);
        }
        #endregion

        #region Arithmetic
        /// <summary>
        /// Adds two <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <param name="v1">The first vector.</param>
        /// <param name="v2">The second vector.</param>
        public static Vector2 operator +(Vector2 v1, Vector2 v2)
        {
            Vector2 result;
            result.X = v1.X + v2.X;
            result.Y = v1.Y + v2.Y;
            return result;
        }

        /// <summary>
        /// Reverses the direction of a <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <param name="v">The vector to negate.</param>
        public static Vector2 operator -(Vector2 v)
        {
            Vector2 result;
            result.X = -v.X;
            result.Y = -v.Y;
            return result;
        }

        /// <summary>
        /// Subtracts a <see cref="GalviTec.Vector2"/> from a <see cref="GalviTec.Vector2"/>.
        /// </summary>
        /// <param name="v1">The vector to subtract from.</param>
        /// <param name="v2">The vector to subtract.</param>
        public static Vector2 operator -(Vector2 v1, Vector2 v2)
        {
            Vector2 result;
            result.X = v1.X - v2.X;
            result.Y = v1.Y - v2.Y;
            return result;
        }

        /// <summary>
        /// Multiplies a <see cref="GalviTec.Vector2"/> by a scalar.
        /// </summary>
        /// <param name="v">The vector to multiply.</param>
        /// <param name="f">The scalar value.</param>
        public static Vector2 operator *(Vector2 v, float f)
        {
            Vector2 result;
            result.X = v.X * f;
            result.Y = v.Y * f;
            return result;
        }

        /// <summary>
        /// Divides a <see cref="GalviTec.Vector2"/> by a scalar.
        /// </summary>
        /// <param name="v">The vector to divide.</param>
        /// <param name="f">The scalar value.</param>
        public static Vector2 operator /(Vector2 v, float f)
        {
            Vector2 result;
            // Float division never throws. Dividing by 0 gives infinities, and 0/0 gives NaN
            // components.
            result.X = v.X / f;
            result.Y = v.Y / f;
            return result;
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Gets a zero <see cref="GalviTec.Vector2"/>, (0, 0).
        /// </summary>
        public static Vector2 Zero
        {
            get { return m_zero; }
        }

        /// <summary>
        /// Gets a minimum <see cref="GalviTec.Vector2"/>, (System.Single.MinValue, System.Single.MinValue).
        /// </summary>
        public static Vector2 MinValue
        {
            get { return m_minValue; }
        }

        /// <summary>
        /// Gets a maximum <see cref="GalviTec.Vector2"/>, (System.Single.MaxValue, System.Single.MaxValue).
        /// </summary>
        public static Vector2 MaxValue
        {
            get { return m_maxValue; }
        }

        /// <summary>
        /// Gets an identity <see cref="GalviTec.Vector2"/>, (1, 0).
        /// </summary>
        public static Vector2 UnitX
        {
            get { return m_unitX; }
        }

        /// <summary>
        /// Gets an identity <see cref="GalviTec.Vector2"/>, (0, 1).
        /// </summary>
        public static Vector2 UnitY
        {
            get { return m_unitY; }
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Converts a <see cref="GalviTec.Vector2"/> to native <see cref="viz.abe"/>.
        /// </summary>
        /// <returns>The converted <see cref="viz.abe"/>.</returns>
        unsafe internal viz.abe* ToNative(viz.abe* a)
        {
            // The caller supplies and owns the native buffer. This method only fills it and
            // returns the same pointer.
            a->x = this.X;
            a->y = this.Y;
            return a;
        }
        #endregion

        /// <summary>
        /// The static values are built once, before first use. Because Vector2 is a struct, each
        /// property returns a copy, and changing that copy never alters the shared value.
        /// </summary>
        static Vector2()
        {
            m_zero = new Vector2(0, 0);
            m_minValue = new Vector2(float.MinValue, float.MinValue);
            m_maxValue = new Vector2(float.MaxValue, float.MaxValue);
            m_unitX = new Vector2(1, 0);
            m_unitY = new Vector2(0, 1);
        }
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a vertex with position, normal, and color data.
    /// </summary>
    public struct ColorMeshVertex : IMeshVertex
    {
        #region Fields
        private Vector3 m_position;
        private Vector3 m_normal;
        private Color4 m_color;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorMeshVertex"/> struct from a native <see cref="viz.ColorMeshVertex"/> pointer.
        /// </summary>
        /// <param name="vertex">A pointer to a native <see cref="viz.ColorMeshVertex"/> structure.</param>
        unsafe internal ColorMeshVertex(viz.ColorMeshVertex* vertex)
        {
            // The native fields are read through their addresses, and the values are copied into
            // managed structs.
            m_position = new Vector3(&vertex->position);
            m_normal = new Vector3(&vertex->normal);
            m_color = new Color4(&vertex->color);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorMeshVertex"/> class.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="normal">The normal.</param>
        /// <param name="color">The color.</param>
        public ColorMeshVertex(Vector3 position, Vector3 normal, Color4 color)
        {
            m_position = position;
            m_normal = normal;
            m_color = color;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public Vector3 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        /// <summary>
        /// Gets or sets the normal.
        /// </summary>
        public Vector3 Normal
        {
            get { return m_normal; }
            set { m_normal = value; }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color4 Color
        {
            get { return m_color; }
            set { m_color = value; }
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Converts a <see cref="ColorMeshVertex"/> to native <see cref="viz.ColorMeshVertex"/>.
        /// </summary>
        /// <param name="a">The native vertex to fill.</param>
        /// <returns>The same pointer as <paramref name="a"/>.</returns>
        unsafe internal viz.ColorMeshVertex* ToNative(viz.ColorMeshVertex* a)
        {
            a->position.x = m_position.X;
            a->position.y = m_position.Y;
            a->position.z = m_position.Z;
            a->normal.x = m_normal.X;
            a->normal.y = m_normal.Y;
            a->normal.z = m_normal.Z;
            m_color.ToNative(&a->color);
            return a;
        }
        #endregion
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a vertex with position, normal, and texture coordinate data.
    /// </summary>
    public struct TextureMeshVertex : IMeshVertex
    {
        #region Fields
        private Vector3 m_position;
        private Vector3 m_normal;
        private Vector2 m_uv;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="TextureMeshVertex"/> struct from a native <see cref="viz.TextureMeshVertex"/> pointer.
        /// </summary>
        /// <param name="vertex">A pointer to a native <see cref="viz.TextureMeshVertex"/> structure.</param>
        unsafe internal TextureMeshVertex(viz.TextureMeshVertex* vertex)
        {
            m_position = new Vector3(&vertex->position);
            m_normal = new Vector3(&vertex->normal);
            m_uv = new Vector2(&vertex->uv);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureMeshVertex"/> struct with the specified position, normal, and texture coordinates.
        /// </summary>
        /// <param name="position">The position of the vertex.</param>
        /// <param name="normal">The normal vector of the vertex.</param>
        /// <param name="uv">The texture coordinates (UV) of the vertex.</param>
        public TextureMeshVertex(Vector3 position, Vector3 normal, Vector2 uv)
        {
            m_position = position;
            m_normal = normal;
            m_uv = uv;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public Vector3 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        /// <summary>
        /// Gets or sets the normal.
        /// </summary>
        public Vector3 Normal
        {
            get { return m_normal; }
            set { m_normal = value; }
        }

        /// <summary>
        /// Gets or sets the texure UV.
        /// </summary>
        public Vector2 UV
        {
            get { return m_uv; }
            set { m_uv = value; }
        }
        #endregion

        #region Marshal
        /// <summary>
        /// Converts a <see cref="GalviTec.TextureMeshVertex"/> to native <see cref="viz.TextureMeshVertex"/>.
        /// </summary>
        /// <returns>The converted <see cref="viz.TextureMeshVertex"/>.</returns>
        unsafe internal viz.TextureMeshVertex* ToNative(viz.TextureMeshVertex* a)
        {
            // Each component is written field by field into the caller's buffer. The same pointer
            // is returned so that the call can be used inline.
            a->position.x = m_position.X;
            a->position.y = m_position.Y;
            a->position.z = m_position.Z;
            a->normal.x = m_normal.X;
            a->normal.y = m_normal.Y;
            a->normal.z = m_normal.Z;
            a->uv.x = m_uv.X;
            a->uv.y = m_uv.Y;
            return a;
        }
        #endregion
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a mesh composed of triangles and vertices.
    /// </summary>
    /// <typeparam name="T">The type of vertex used in the mesh, which must implement <see cref="IMeshVertex"/>.</typeparam>
    public class TriangleMesh<T> : IDisposable where T : IMeshVertex
    {
        #region Fields
        private List<T> m_vertices;
        private List<ushort> m_indices;
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the instance is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // A mesh with vertices but no indices has no triangles, so it counts as empty just
                // like one with no vertices.
                bool result = m_vertices.Count == 0 || m_indices.Count == 0;
                // KeepAlive keeps this instance reachable until the result has been computed.
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Gets all vertices used to store the triangle mesh.
        /// </summary>
        /// <value>The vertices.</value>
        public List<T> Vertices
        {
            // The live list is returned, not a copy. Edits change the mesh, and every index must
            // stay below the vertex count and within ushort.
            get { return m_vertices; }
        }

        /// <summary>
        /// Gets indices used to store the triangle mesh.
        /// </summary>
        /// <value>The indices.</value>
        public List<UInt16> Indices
        {
            get { return m_indices; }
        }

        /// <summary>
        /// Gets the bounding box of the mesh.
        /// </summary>
        public BoundingBox3 BoundingBox
        {
            get
            {
                // The box starts from Empty, so a mesh with no vertices returns
                // BoundingBox3.Empty. Only vertex positions are merged, and indices are not
                // consulted, so unreferenced vertices still widen the box.
                BoundingBox3 result = BoundingBox3.Empty;

                if (typeof(T) == typeof(ColorMeshVertex))
                {
                    foreach (T vertex in m_vertices)
                    {
                        var colorVertex = (ColorMeshVertex)(object)vertex;
                        Vector3 position = colorVertex.Position;
                        result.Merge(position);
                    }
                }
                else if (typeof(T) == typeof(TextureMeshVertex))
                {
                    foreach (T vertex in m_vertices)
                    {
                        var textureVertex = (TextureMeshVertex)(object)vertex;
                        Vector3 position = textureVertex.Position;
                        result.Merge(position);
                    }
                }
                else
                {
                    // Any vertex type other than the two known ones throws, even when the vertex
                    // list is empty.
                    throw new InvalidOperationException("TriangleMesh vertex type is not supported for BoundingBox operation.");
                }

                GC.KeepAlive(this);
                return result;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="TriangleMesh{T}"/> class.
        /// </summary>
        public TriangleMesh()
        {
            // Both lists start empty, so a new mesh reports IsEmpty as true until vertices and
            // indices are added.
            m_vertices = new List<T>(0);
            m_indices = new List<UInt16>(0);
        }
        #endregion

        #region transform
        /// <summary>
        /// Transforms each vertex of the mesh using the specified transformation matrix.
        /// </summary>
        /// <param name="transformMatrix">The transformation matrix to apply.</param>
        /// <exception cref="InvalidOperationException">Thrown when the vertex type is not <see cref="ColorMeshVertex"/> or <see cref="TextureMeshVertex"/>.</exception>
        /// <remarks>
        /// The transformed normal vector is normalized.
        /// If its magnitude is too close to zero, it is replaced with a zero vector.
        /// </remarks>
        public void Transform(Matrix4 transformMatrix)
        {
            // Only the two known vertex types are handled. Any other T throws and leaves every
            // vertex unchanged.
            if (typeof(T) == typeof(ColorMeshVertex))
            {
                // The double cast through object is valid only because the type test above proved
                // that T is exactly ColorMeshVertex. The list is the same instance, so writes
                // through it change the mesh.
                var vertices = (List<ColorMeshVertex>)(object)m_vertices;

                for (int i = 0; i < vertices.Count; i++)
                {
                    var vertex = vertices[i];
                    Vector3 position = vertex.Position;
                    Vector3 transformedPosition = Matrix4.MultiplyPoint(transformMatrix, position);
                    vertex.Position = transformedPosition;
                    Vector3 normal = vertex.Normal;
                    // Positions go through MultiplyPoint and normals through MultiplyVector. The
                    // two calls are kept separate so that normals are not treated as points.
                    Vector3 transformedNormal = Matrix4.MultiplyVector(transformMatrix, normal);
                    float magnitude = transformedNormal.Length;
                    // A normal that collapses to almost nothing under the matrix becomes the zero
                    // vector instead of being divided by a tiny length. For example, (0, 0, 1)
                    // scaled by 2 becomes (0, 0, 2), with magnitude 2, and is stored as (0, 0, 1).
                    vertex.Normal = magnitude > 1e-05f ? (transformedNormal / magnitude) : Vector3.Zero;
                    // List indexing returns a copy of the struct vertex, so the changes above only
                    // reach the mesh when the copy is stored back here.
                    vertices[i] = vertex;
                }
            }
            else if (typeof(T) == typeof(TextureMeshVertex))
            {
                var vertices = (List<TextureMeshVertex>)(object)m_vertices;

                for (int i = 0; i < vertices.Count; i++)
                {
                    var vertex = vertices[i];
                    Vector3 position = vertex.Position;
                    Vector3 transformedPosition = Matrix4.MultiplyPoint(transformMatrix, position);
                    vertex.Position = transformedPosition;
                    Vector3 normal = vertex.Normal;
                    Vector3 transformedNormal = Matrix4.MultiplyVector(transformMatrix, normal);
                    float magnitude = transformedNormal.Length;
                    vertex.Normal = magnitude > 1e-05f ? (transformedNormal / magnitude) : Vector3.Zero;
                    vertices[i] = vertex;
                }
            }
            else
            {
                throw new InvalidOperationException("TriangleMesh vertex type is not supported for Transform operation.");
            }

            GC.KeepAlive(this);
        }
        #endregion

        #region Merge
        /// <summary>
        /// Merges this mesh with the specified other <see cref="T:GalviTec.TriangleMesh`1"/> by combining their
        /// vertices and adjusting indices. No triangle performing or other optimization is done.
        /// </summary>
        /// <param name="other">The other <see cref="T:GalviTec.TriangleMesh`1"/> to be merged.</param>
        /// <exception cref="OverflowException">Thrown if the combined vertex count exceeds the limit of a uint16 (65,535).</exception>
        public void Merge(TriangleMesh<T> other)
        {
            // A null mesh, or one with no vertices or no indices, adds nothing and returns without
            // touching this mesh. A mesh that has vertices but no indices is skipped entirely, so
            // its vertices are not appended.
            if (other == null || other.IsEmpty)
            {
                GC.KeepAlive(this);
                return;
            }

            int combinedVertexCount = other.m_vertices.Count + m_vertices.Count;

            // The check runs before anything is added, so a throw leaves this mesh unchanged. A
            // combined count of exactly 65535 is allowed, because the highest index it needs is
            // 65534, which still fits in a ushort.
            if (combinedVertexCount > UInt16.MaxValue)
            {
                throw new OverflowException($"Merged vertex count ({combinedVertexCount}) exceeds uint16 limit.");
            }

            // The count is taken before the append loop. After the loop it would include the other
            // mesh's vertices and give the wrong offset.
            ushort currentVertexCount = (ushort)m_vertices.Count;

            foreach (T vertex in other.m_vertices)
            {
                m_vertices.Add(vertex);
            }

            foreach (UInt16 otherIndex in other.m_indices)
            {
                // The other mesh's indices point into its own vertex list, so each one is shifted
                // by this mesh's old vertex count to hit the same vertex after the append. For
                // example, with 3 vertices here, the other mesh's triangle (0, 1, 2) becomes (3,
                // 4, 5). The cast to ushort cannot wrap as long as every other index is below the
                // other vertex count, because the sum then stays below the combined count checked
                // above.
                m_indices.Add((ushort)(otherIndex + currentVertexCount));
            }

            GC.KeepAlive(this);
        }
        #endregion

        #region Native to mesh
        /// <summary>
        /// Converts a native color triangle mesh to create a <see cref="TriangleMesh{T}"/> of <see cref="ColorMeshVertex"/>.
        /// </summary>
        /// <param name="nativeMesh">Pointer to the native mesh structure.</param>
        /// <returns>A new <see cref="TriangleMesh{ColorMeshVertex}"/> instance.</returns>
        unsafe internal static TriangleMesh<ColorMeshVertex> FromNativeColorTriangleMesh(viz.ColorTriangleMesh* nativeMesh)
        {
            TriangleMesh<ColorMeshVertex> result = new TriangleMesh<ColorMeshVertex>();

            // The native vertices form a half-open range from begin to end, and each one is copied
            // into a managed vertex. If begin equals end, the list is empty. The native mesh must
            // stay valid for the whole call.
            viz.ColorMeshVertex* vertices = nativeMesh->vertices.begin;
            viz.ColorMeshVertex* verticesEnd = nativeMesh->vertices.end;

            while (vertices != verticesEnd)
            {
                result.Vertices.Add(new ColorMeshVertex(vertices));
                vertices++;
            }

            ushort* indices = nativeMesh->indices.begin;
            ushort* indicesEnd = nativeMesh->indices.end;

            while (indices != indicesEnd)
            {
                // Indices are copied unchanged, so they keep referring to the vertices copied
                // above in the same order.
                result.Indices.Add(*indices);
                indices++;
            }

            return result;
        }

        /// <summary>
        /// Converts a native texture triangle mesh to create a <see cref="TriangleMesh{T}"/> of <see cref="TextureMeshVertex"/>.
        /// </summary>
        /// <param name="nativeMesh">Pointer to the native mesh structure.</param>
        /// <returns>A new <see cref="TriangleMesh{TextureMeshVertex}"/> instance.</returns>
        unsafe internal static TriangleMesh<TextureMeshVertex> FromNativeTextureTriangleMesh(viz.acj* nativeMesh)
        {
            TriangleMesh<TextureMeshVertex> result = new TriangleMesh<TextureMeshVertex>();

            viz.TextureMeshVertex* vertices = nativeMesh->vertices.begin;
            viz.TextureMeshVertex* verticesEnd = nativeMesh->vertices.end;

            while (vertices != verticesEnd)
            {
                result.Vertices.Add(new TextureMeshVertex(vertices));
                vertices++;
            }

            ushort* indices = nativeMesh->indices.begin;
            ushort* indicesEnd = nativeMesh->indices.end;

            while (indices != indicesEnd)
            {
                result.Indices.Add(*indices);
                indices++;
            }

            return result;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// This is called when the object is disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // There are no managed resources to dispose of.
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Releases the native object.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize tells the runtime not to finalize this instance. Dispose(bool)
            // releases nothing, so calling Dispose more than once has no further effect.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
        #endregion
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents an abstract base class for primitive shapes, providing common properties such as color and axis
    /// anchors.
    /// </summary>
    public abstract class PrimitiveShapeBase
    {
        #region Fields
        /// <summary>
        /// Stores the color associated with the primitive shape.
        /// </summary>
        private Color4 m_color;
        /// <summary>
        /// Stores the AxisAnchor value that determines how the object's X-axis is anchored in 3D space.
        /// </summary>
        private AxisAnchor m_xAxisAnchor;
        /// <summary>
        /// Stores the AxisAnchor value that determines how the object is anchored along the Y-axis in its coordinate
        /// system.
        /// </summary>
        private AxisAnchor m_yAxisAnchor;
        /// <summary>
        /// Stores the AxisAnchor value that determines how the object's Z axis is anchored in 3D space.
        /// </summary>
        private AxisAnchor m_zAxisAnchor;
        /// <summary>
        /// Stores the transformation matrix responsible for mapping the primitive shape from a specific coordinate
        /// space to another. 
        /// The matrix may contain translation, rotation, scaling, or shear transformations.  
        /// This variable is used to define how the shape is positioned, oriented, and scaled within the scene.
        /// </summary>
        private Matrix4 m_transformMatrix;
        #endregion

        #region Abstract
        /// <summary>
        /// Creates a native geometry object for the current primitive shape.
        /// </summary>
        /// <returns>A pointer to the native geometry object.</returns>
        protected abstract unsafe std.ack* CreateNative(std.ack* p0);
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="PrimitiveShapeBase"/> class.
        /// </summary>
        public PrimitiveShapeBase()
        {
            // A new shape is white, centered on all three axes, and untransformed until these are
            // changed.
            m_color = Color4.White;
            m_xAxisAnchor = AxisAnchor.Center;
            m_yAxisAnchor = AxisAnchor.Center;
            m_zAxisAnchor = AxisAnchor.Center;
            m_transformMatrix = Matrix4.Identity;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the color associated with the shape.
        /// </summary>
        public Color4 Color
        {
            get => m_color;
            set => m_color = value;
        }

        /// <summary>
        /// Gets or sets the anchoring configuration for the X-axis.
        /// </summary>
        public AxisAnchor XAxisAnchor
        {
            get => m_xAxisAnchor;
            set => m_xAxisAnchor = value;
        }

        /// <summary>
        /// Gets or sets the anchoring configuration for the Y-axis.
        /// </summary>
        public AxisAnchor YAxisAnchor
        {
            get => m_yAxisAnchor;
            set => m_yAxisAnchor = value;
        }

        /// <summary>
        /// Gets or sets the anchoring configuration for the Z-axis.
        /// </summary>
        public AxisAnchor ZAxisAnchor
        {
            get => m_zAxisAnchor;
            set => m_zAxisAnchor = value;
        }

        /// <summary>
        /// Gets or sets the transformation matrix applied to the shape.
        /// </summary>
        public Matrix4 TransformMatrix
        {
            get => m_transformMatrix;
            set => m_transformMatrix = value;
        }
        #endregion

        #region Mesh
        /// <summary>
        /// Generates the triangle mesh of the shape: tessellated with its segment counts, coloured with
        /// <see cref="Color"/>, placed by its axis anchors and transformed by <see cref="TransformMatrix"/>.
        /// </summary>
        /// <returns>A new mesh owned by the caller.</returns>
        public unsafe TriangleMesh<ColorMeshVertex> GenerateTriangleMesh()
        {
            std.ack primitive = default;
            CreateNative(&primitive);
            try
            {
                viz.ColorTriangleMesh nativeMesh = primitive._Myptr->GenerateMesh();
                try
                {
                    return TriangleMesh<ColorMeshVertex>.FromNativeColorTriangleMesh(&nativeMesh);
                }
                finally
                {
                    nativeMesh.Free();
                }
            }
            finally
            {
                viz.PrimitiveBase.Destroy(primitive._Myptr);
            }
        }

        /// <summary>
        /// Writes the colour, the axis anchors and the transform into the header of a native primitive.
        /// </summary>
        private protected unsafe void FillNative(viz.PrimitiveBase* primitive)
        {
            m_color.ToNative(&primitive->color);
            primitive->xAxisAnchor = (byte)m_xAxisAnchor;
            primitive->yAxisAnchor = (byte)m_yAxisAnchor;
            primitive->zAxisAnchor = (byte)m_zAxisAnchor;
            m_transformMatrix.ToNative(&primitive->transform);
        }
        #endregion
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a box in 3D space.
    /// </summary>
    public class BoxPrimitiveShape : PrimitiveShapeBase
    {
        #region Fields
        private Vector3 m_size;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="BoxPrimitiveShape"/> class.
        /// </summary>
        public BoxPrimitiveShape(Vector3 size)
        {
            m_size = size;

            // The field is set before the check, but a throw from a constructor means the object
            // is never returned. Every component must be strictly positive, so a flat box with a 0
            // side is rejected.
            if (size.X <= 0 || size.Y <= 0 || size.Z <= 0)
            {
                throw new ArgumentOutOfRangeException("size", "Size must have positive X, Y, and Z components.");
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the size of the box.
        /// </summary>
        public Vector3 Size
        {
            get => m_size;
            set
            {
                // The same rule as the constructor applies. The stored size is replaced only after
                // all three components pass.
                if (value.X <= 0 || value.Y <= 0 || value.Z <= 0)
                {
                    throw new ArgumentOutOfRangeException("value", "Size must have positive X, Y, and Z components.");
                }

                m_size = value;
            }
        }
        #endregion

        /// <summary>
        /// Creates the native box primitive with this shape's size.
        /// </summary>
        protected override unsafe std.ack* CreateNative(std.ack* p0)
        {
            viz.BoxPrimitive* primitive = viz.PrimitiveBase.New<viz.BoxPrimitive>(viz.PrimitiveType.Box);
            FillNative(&primitive->header);
            m_size.ToNative(&primitive->size);
            // The header is the first member, so its address is the primitive's.
            p0->_Myptr = &primitive->header;
            return p0;
        }
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a circle in three-dimensional space, defined by its center, normal vector, and radius.
    /// </summary>
    /// <remarks>The <see cref="Circle3"/> structure models a circle as it would appear in 3D space, using a
    /// center point, a normal vector to orient the plane of the circle, and a radius. The normal vector must not be
    /// zero, and the radius must be greater than zero. If the provided normal vector is not normalized, it will be
    /// normalized automatically when the structure is created.  This type implements <see cref="IEquatable{T}"/> for
    /// equality comparison and overrides equality operators for convenient comparisons.</remarks>
    public struct Circle3 : IEquatable<Circle3>
    {
        #region Fields
        public Vector3 Center;
        public Vector3 Normal;
        public float Radius;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Circle3"/> struct from a native <see cref="viz.Circle3"/> pointer.
        /// </summary>
        /// <param name="circle">A pointer to a native <see cref="viz.Circle3"/> value.</param>
        unsafe internal Circle3(viz.Circle3* circle)
        {
            // Copied as stored, without the checks of the public constructor.
            Center = new Vector3(&circle->center);
            Normal = new Vector3(&circle->normal);
            Radius = circle->radius;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Circle3"/> struct representing a 3D circle defined by its center, normal vector, and radius.
        /// </summary>
        /// <param name="center">The center point of the circle in 3D space.</param>
        /// <param name="normal">The normal vector that defines the orientation of the circle. This vector is normalized automatically if not already normalized. Must not be zero.</param>
        /// <param name="radius">The radius of the circle. Must be greater than zero.</param>
        /// <exception cref="ArgumentException">Thrown if <paramref name="normal"/> is a zero vector or if <paramref name="radius"/> is not greater than zero.</exception>
        public Circle3(Vector3 center, Vector3 normal, float radius)
        {
            // All fields are assigned first because a struct constructor must assign every field
            // before its members are used. The normal is validated before the radius, so input
            // with both a zero normal and a bad radius reports the normal error.
            Center = center;
            Normal = normal;
            Radius = radius;

            if (Normal.Length == 0)
            {
                throw new ArgumentException("Normal vector cannot be zero.");
            }
            else if (!Normal.IsNormalized)
            {
                // Normal is a field rather than a property, so Normalize changes the stored vector
                // in place. For example, (0, 0, 2) becomes (0, 0, 1).
                Normal.Normalize();
            }

            // A zero or negative radius is rejected after the normal has already been normalized,
            // so a throw here still discards the whole value.
            if (Radius <= 0)
            {
                throw new ArgumentException("Radius must be greater than zero.");
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the current instance represents a valid circle.
        /// </summary>
        public bool IsValid
        {
            // A default Circle3 has a zero normal and radius 0, so it reports invalid even though
            // it never passed through the constructor's checks.
            get { return Normal.IsNormalized && Radius > 0; }
        }
        #endregion

        #region ToString
        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        /// <returns>A System.String representation of the value for the current System.Object.</returns>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", Center, Normal, Radius);
        }
        #endregion

        #region Equals
        /// <summary>
        /// Determines whether the specified System.Object is the same type and value as the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return
            obj != null &&
            obj.GetType() == typeof(Circle3) &&
            this == (Circle3)obj;
        }

        /// <summary>
        /// Determines whether the specified System.Object is the same type and value as the current System.Object.
        /// </summary>
        /// <param name="c">The System.Object to compare with the current System.Object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public bool Equals(Circle3 c)
        {
            return this == c;
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>An hash code of this object.</returns>
        public override int GetHashCode()
        {
            // The shifts place the three hashes at different bit positions, so swapping parts
            // usually changes the hash.
            return Center.GetHashCode() ^ (Normal.GetHashCode() << 2) ^ (Radius.GetHashCode() >> 2);
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Indicates whether first <see cref="Circle3"/> is equal to second <see cref="Circle3"/>.
        /// </summary>
        /// <param name="c1">The first Circle to compare.</param>
        /// <param name="c2">The second Circle to compare.</param>
        public static bool operator ==(Circle3 c1, Circle3 c2)
        {
            // Equality is exact on all three parts. Two circles that differ only by rounding in
            // the normalized normal compare unequal.
            return
                c1.Center == c2.Center &&
                c1.Normal == c2.Normal &&
                c1.Radius == c2.Radius;
        }

        /// <summary>
        /// Indicates whether first <see cref="Circle3"/> is not equal to second <see cref="Circle3"/>.
        /// </summary>
        /// <param name="c1">The first Circle to compare.</param>
        /// <param name="c2">The second Circle to compare.</param>
        public static bool operator !=(Circle3 c1, Circle3 c2)
        {
            return
                c1.Center != c2.Center ||
                c1.Normal != c2.Normal ||
                c1.Radius != c2.Radius;
        }
        #endregion
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents the result of comparing two sets of nodes, detailing differences in their connections.
    /// </summary>
    /// <remarks>This class provides information about nodes that are exclusive to each set being compared.
    /// It allows examination of which nodes are present in one set but not the other, facilitating analysis and
    /// differentiation between distinct node sets.</remarks>
    public sealed class CompareResult
    {
        #region Fields
        private List<Node> _node1ExclusiveChildren;
        private List<Node> _node2ExclusiveChildren;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the collection of nodes that are connected exclusively to the first node.
        /// </summary>
        public IReadOnlyList<Node> Node1ExclusiveChildren
        {
            get
            {
                // A new read-only wrapper is made on every call. It views the internal list, so
                // callers cannot add or remove nodes through it.
                var result = _node1ExclusiveChildren.AsReadOnly();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Gets the collection of nodes that are exclusively connected to the second node.
        /// </summary>
        public IReadOnlyList<Node> Node2ExclusiveChildren
        {
            get
            {
                var result = _node2ExclusiveChildren.AsReadOnly();
                GC.KeepAlive(this);
                return result;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareResult"/> class.
        /// </summary>
        internal unsafe CompareResult(viz.CompareResult* nativeResult)
        {
            // Subtracting two Node** pointers gives an element count, not a byte count, and it is
            // used only to size the list up front. An empty native range gives an empty list.
            uint numNode1ExclusiveChildren = (uint)(nativeResult->node1ExclusiveChildren.end - nativeResult->node1ExclusiveChildren.begin);
            _node1ExclusiveChildren = new List<Node>((int)numNode1ExclusiveChildren);

            viz.Node** node1ExclusiveChildrenBeg = nativeResult->node1ExclusiveChildren.begin;
            viz.Node** node1ExclusiveChildrenEnd = nativeResult->node1ExclusiveChildren.end;

            for (; node1ExclusiveChildrenBeg != node1ExclusiveChildrenEnd; ++node1ExclusiveChildrenBeg)
            {
                // Each native pointer is wrapped in its own new Node, in native order. The native
                // range must stay valid until the loop finishes.
                _node1ExclusiveChildren.Add(new Node(*node1ExclusiveChildrenBeg));
            }

            uint numNode2ExclusiveChildren = (uint)(nativeResult->node2ExclusiveChildren.end - nativeResult->node2ExclusiveChildren.begin);
            _node2ExclusiveChildren = new List<Node>((int)numNode2ExclusiveChildren);

            viz.Node** node2ExclusiveChildrenBeg = nativeResult->node2ExclusiveChildren.begin;
            viz.Node** node2ExclusiveChildrenEnd = nativeResult->node2ExclusiveChildren.end;

            for (; node2ExclusiveChildrenBeg != node2ExclusiveChildrenEnd; ++node2ExclusiveChildrenBeg)
            {
                _node2ExclusiveChildren.Add(new Node(*node2ExclusiveChildrenBeg));
            }

            GC.KeepAlive(this);
        }
        #endregion
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a three-dimensional color with 32-bit floating point red, green, and blue components.
    /// </summary>
    public struct Color3 : IEquatable<Color3>
    {
        #region Fields
        public float R;
        public float G;
        public float B;
        private static Color3 m_black;
        private static Color3 m_white;
        private static Color3 m_red;
        private static Color3 m_green;
        private static Color3 m_blue;
        private static Color3 m_yellow;
        private static Color3 m_cyan;
        private static Color3 m_magenta;
        private static Color3 m_gray;
        private static Color3 m_empty;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Color3"/> class from a native <see cref="viz.aho"/> pointer.
        /// </summary>
        /// <param name="c">The native <see cref="viz.aho"/> pointer representing the color.</param>
        unsafe internal Color3(viz.aho* c)
        {
            // The first three bytes at the pointer are read as red, green and blue, in that order,
            // and scaled from 0 to 255 into 0 to 1. For example, 255 becomes 1.0 and 128 becomes
            // about 0.502.
            R = (*(byte*)c) / 255.0f;
            G = (*(((byte*)c) + 1)) / 255.0f;
            B = (*(((byte*)c) + 2)) / 255.0f;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color3"/> class from a native <see cref="viz.aar"/> pointer.
        /// </summary>
        /// <param name="c">The native <see cref="viz.aar"/> pointer representing the color.</param>
        unsafe internal Color3(viz.aar* c)
        {
            // These float components are copied unchanged, with no clamping, so values outside [0,
            // 1] pass through.
            R = c->R;
            G = c->G;
            B = c->B;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color3"/> struct.
        /// </summary>
        /// <param name="c">The color.</param>
        public Color3(System.Drawing.Color c)
        {
            // Only red, green and blue are taken, and the alpha of the source color is dropped.
            R = c.R / 255.0f;
            G = c.G / 255.0f;
            B = c.B / 255.0f;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Color3"/> struct from the specified 
        /// red, green, and blue components.
        /// </summary>
        /// <param name="r">The red component of the color.</param>
        /// <param name="g">The green component of the color.</param>
        /// <param name="b">The blue component of the color.</param>
        public Color3(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the color is valid.
        /// </summary>
        public bool IsValid
        {
            // Both bounds are inclusive, so 0 and 1 are valid for every channel.
            get { return R >= 0 && R <= 1 && G >= 0 && G <= 1 && B >= 0 && B <= 1; }
        }
        #endregion

        #region ToString

        /// <summary>
        /// Converts the value of the current System.Object to its equivalent System.String representation.
        /// </summary>
        /// <returns>A System.String representation of the value for the current System.Object.</returns>
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", R, G, B);
        }
        #endregion

        #region Equals

        /// <summary>
        /// Determines whether the specified System.Object is the same type and value as the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return
            obj != null &&
            obj.GetType() == typeof(Color3) &&
            this == (Color3)obj;
        }

        /// <summary>
        /// Determines whether the specified <see cref="GalviTec.Color3"/> instance is the same type and value as the current <see cref="GalviTec.Color3"/>.
        /// </summary>
        /// <param name="v">The <see cref="GalviTec.Color3"/> to compare with the current <see cref="GalviTec.Color3"/>.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public bool Equals(Color3 v)
        {
            return this == v;
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="GalviTec.Color3"/>.
        /// </summary>
        /// <returns>An hash code of this object.</returns>
        public override int GetHashCode()
        {
            return R.GetHashCode() ^ (G.GetHashCode() << 2) ^ (B.GetHashCode() >> 2);
        }

        /// <summary>
        /// Converts this <see cref="GalviTec.Color3"/> instance to a <see cref="System.Drawing.Color"/>.
        /// </summary>
        /// <returns>The <see cref="System.Drawing.Color"/> representation of this instance.</returns>
        public System.Drawing.Color ToColor()
        {
            // Empty is tested before clamping because its -1 components would otherwise clamp to 0
            // and come out as black instead of Color.Empty.
            if (this == m_empty)
                return System.Drawing.Color.Empty;

            float red = R;

            if (red < 0)
                red = 0;
            else if (red > 1)
                red = 1;

            float green = G;

            if (green < 0)
                green = 0;
            else if (green > 1)
                green = 1;

            float blue = B;

            if (blue < 0)
                blue = 0;
            else if (blue > 1)
                blue = 1;

            // The cast truncates rather than rounds. For example, 0.5 gives 127.5 and becomes 127,
            // and 1 gives exactly 255. FromArgb with three arguments makes the result fully
            // opaque.
            int r = (int)(red * 255d);
            int g = (int)(green * 255d);
            int b = (int)(blue * 255d);

            return System.Drawing.Color.FromArgb(r, g, b);
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Indicates whether first <see cref="GalviTec.Color3"/> is equal to second <see cref="GalviTec.Color3"/>.
        /// </summary>
        /// <param name="c1">The first color to compare.</param>
        /// <param name="c2">The second color to compare.</param>
        public static bool operator ==(Color3 c1, Color3 c2)
        {
            return
                c1.R == c2.R &&
                c1.G == c2.G &&
                c1.B == c2.B;
        }

        /// <summary>
        /// Indicates whether first <see cref="GalviTec.Color3"/> is not equal to second <see cref="GalviTec.Color3"/>.
        /// </summary>
        /// <param name="c1">The first color to compare.</param>
        /// <param name="c2">The second color to compare.</param>
        public static bool operator !=(Color3 c1, Color3 c2)
        {
            return !(c1 == c2);
        }
        #endregion

        #region Arithmetic
        /// <summary>
        /// Sum of two <see cref="GalviTec.Color3"/>.
        /// </summary>
        /// <param name="c1">The first color.</param>
        /// <param name="c2">The second color.</param>
        public static Color3 operator +(Color3 c1, Color3 c2)
        {
            Color3 result;
            // Results are not clamped, so arithmetic can leave [0, 1]. For example, White + Red
            // gives (2, 1, 1), for which IsValid is false and which ToColor clamps to white.
            result.R = c1.R + c2.R;
            result.G = c1.G + c2.G;
            result.B = c1.B + c2.B;
            return result;
        }

        /// <summary>
        /// Difference of two <see cref="GalviTec.Color3"/>.
        /// </summary>
        /// <param name="c1">The color to subtract from.</param>
        /// <param name="c2">The color to subtract.</param>
        public static Color3 operator -(Color3 c1, Color3 c2)
        {
            Color3 result;
            result.R = c1.R - c2.R;
            result.G = c1.G - c2.G;
            result.B = c1.B - c2.B;
            return result;
        }

        /// <summary>
        /// Multiplies a <see cref="GalviTec.Color3"/> by a scalar.
        /// </summary>
        /// <param name="c">The color to multiply.</param>
        /// <param name="f">The scalar value.</param>
        public static Color3 operator *(Color3 c, float f)
        {
            Color3 result;
            result.R = c.R * f;
            result.G = c.G * f;
            result.B = c.B * f;
            return result;
        }

        /// <summary>
        /// Multiplies a <see cref="GalviTec.Color3"/> by a color.
        /// </summary>
        /// <param name="c1">The first color.</param>
        /// <param name="c2">The second color.</param>
        public static Color3 operator *(Color3 c1, Color3 c2)
        {
            Color3 result;
            result.R = c1.R * c2.R;
            result.G = c1.G * c2.G;
            result.B = c1.B * c2.B;
            return result;
        }

        /// <summary>
        /// Divides a <see cref="GalviTec.Color3"/> by a float.
        /// </summary>
        /// <param name="c">The color to divide.</param>
        /// <param name="f">The scalar value.</param>
        public static Color3 operator /(Color3 c, float f)
        {
            Color3 result;
            // Dividing by 0 follows float rules and yields infinity or NaN, not an exception.
            result.R = c.R / f;
            result.G = c.G / f;
            result.B = c.B / f;
            return result;
        }
        #endregion

        #region Static
        /// <summary>
        /// Creates a <see cref="GalviTec.Color3"/> from a <see cref="System.Drawing.Color"/>.
        /// </summary>
        /// <param name="color">A <see cref="System.Drawing.Color"/>.</param>
        public static Color3 FromColor(System.Drawing.Color color)
        {
            return new Color3(color);
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> black colour (0, 0, 0).
        /// </summary>
        public static Color3 Black { get { return m_black; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> white colour (1, 1, 1).
        /// </summary>
        public static Color3 White { get { return m_white; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> red colour (1, 0, 0).
        /// </summary>
        public static Color3 Red { get { return m_red; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> green colour (0, 1, 0).
        /// </summary>
        public static Color3 Green { get { return m_green; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> blue colour (0, 0, 1).
        /// </summary>
        public static Color3 Blue { get { return m_blue; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> yellow colour (1, 1, 0).
        /// </summary>
        public static Color3 Yellow { get { return m_yellow; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> cyan colour (0, 1, 1).
        /// </summary>
        public static Color3 Cyan { get { return m_cyan; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> magenta colour (1, 0, 1).
        /// </summary>
        public static Color3 Magenta { get { return m_magenta; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> gray colour (0.5, 0.5, 0.5).
        /// </summary>
        public static Color3 Gray { get { return m_gray; } }

        /// <summary>
        /// Gets a <see cref="GalviTec.Color3"/> invalid coler (-1, -1, -1).
        /// </summary>
        public static Color3 Empty { get { return m_empty; } }
        #endregion

        #region Marshal
        /// <summary>
        /// Converts a <see cref="GalviTec.Color3"/> to native <see cref="viz.aar"/>.
        /// </summary>
        /// <returns>The converted <see cref="viz.aar"/>.</returns>
        unsafe internal viz.aar* ToNative(viz.aar* a)
        {
            a->R = R;
            a->G = G;
            a->B = B;
            return a;
        }
        #endregion

        static Color3()
        {
            m_black = new Color3(0, 0, 0);
            m_white = new Color3(1f, 1f, 1f);
            m_red = new Color3(1f, 0f, 0f);
            m_green = new Color3(0f, 1f, 0f);
            m_blue = new Color3(0f, 0f, 1f);
            m_yellow = new Color3(1f, 1f, 0f);
            m_cyan = new Color3(0f, 1f, 1f);
            m_magenta = new Color3(1f, 0f, 1f);
            // 0.5019608 is 128/255, so this gray converts through ToColor to exactly 128 per
            // channel rather than 127.
            m_gray = new Color3(0.5019608f, 0.5019608f, 0.5019608f);
            // The components lie outside [0, 1], so IsValid is false for Empty. ToColor maps Empty
            // to Color.Empty.
            m_empty = new Color3(-1f, -1f, -1f);
        }
    }
}

namespace GalviTec
{
    /// <summary>
    /// Represents a single attribute associated with a 3D node, including its category, name, and value.
    /// </summary>
    public class NodeAttribute
    {
        #region Fields
        /// <summary>
        /// This is a plain holder with no checks. Any of the three strings may be null or empty.
        /// </summary>
        private string m_category;
        private string m_name;
        private string m_value;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the category to which this item belongs.
        /// </summary>
        public string Category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets the value associated with this instance.
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        #endregion
    }
}

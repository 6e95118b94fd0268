namespace GalviTec
{
    /// <summary>
    /// A vertex of a <see cref="TriangleMesh{T}"/>: <see cref="ColorMeshVertex"/> or <see cref="TextureMeshVertex"/>.
    /// </summary>
    public interface IMeshVertex
    {
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        Vector3 Position { get; set; }

        /// <summary>
        /// Gets or sets the normal.
        /// </summary>
        Vector3 Normal { get; set; }
    }
}

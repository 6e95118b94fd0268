namespace GalviTec.NET.Data
{
    /// <summary>
    /// Options of a raycast against the model: how far the ray reaches and whether hidden nodes
    /// can be hit.
    /// </summary>
    public class RaycastOptions
    {
        /// <summary>Longest distance along the ray that counts; unlimited by default.</summary>
        public float MaxDistance { get; set; } = float.MaxValue;

        /// <summary>Whether hidden nodes can be hit; false by default.</summary>
        public bool IncludeHiddenNodes { get; set; }

        /// <summary>
        /// The core's options with the same values.
        /// </summary>
        internal GalviTec.RaycastOptions ToRaycastOptions()
        {
            return new GalviTec.RaycastOptions
            {
                MaxDistance = MaxDistance,
                IncludeHiddenNodes = IncludeHiddenNodes,
            };
        }
    }
}

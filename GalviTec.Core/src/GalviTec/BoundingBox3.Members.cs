using System;

namespace GalviTec
{
    public partial struct BoundingBox3
    {
        /// <summary>
        /// Grows the box by <paramref name="distance"/> on every side (a negative distance shrinks it). An
        /// invalid (empty) box stays as it is.
        /// </summary>
        public void Expand(float distance)
        {
            if (!IsValid)
                return;
            Min = new Vector3(Min.X - distance, Min.Y - distance, Min.Z - distance);
            Max = new Vector3(Max.X + distance, Max.Y + distance, Max.Z + distance);
        }
    }
}

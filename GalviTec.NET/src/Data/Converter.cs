using System;

namespace GalviTec.NET
{
    /// <summary>
    /// Unit conversions used when angles are handed to the core, which takes radians.
    /// </summary>
    internal static class Converter
    {
        /// <summary>
        /// Degrees to radians: 90 gives π/2.
        /// </summary>
        internal static float ToRadians(float degree)
        {
            return (float)(degree * Math.PI / 180.0);
        }

        /// <summary>
        /// Each component from degrees to radians.
        /// </summary>
        internal static Vector3 ToRadians(Vector3 degree)
        {
            return new Vector3(ToRadians(degree.X), ToRadians(degree.Y), ToRadians(degree.Z));
        }

        /// <summary>
        /// Radians to degrees: π/2 gives 90.
        /// </summary>
        internal static float ToDegrees(float radian)
        {
            return (float)(radian * 180.0 / Math.PI);
        }
    }
}

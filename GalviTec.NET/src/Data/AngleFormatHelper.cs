using System;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// Conversions between the angle units of <see cref="GalviTec.NET.Data.AngleFormat"/>.
    /// </summary>
    internal static class AngleFormatHelper
    {
        /// <summary>
        /// Degrees to radians in float precision: 180 gives π.
        /// </summary>
        internal static float DegreesToRadians(float degree)
        {
            return (float)(degree * Math.PI / 180.0);
        }

        /// <summary>
        /// Degrees to radians; the result is narrowed to float.
        /// </summary>
        internal static float DegreesToRadians(double degree)
        {
            return (float)(degree * Math.PI / 180.0);
        }

        /// <summary>
        /// Radians to degrees in float precision: π gives 180.
        /// </summary>
        internal static float RadiansToDegrees(double radian)
        {
            return (float)(radian * 180.0 / Math.PI);
        }
    }
}

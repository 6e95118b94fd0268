using System;
using System.Runtime.InteropServices;

namespace GalviTec
{
    /// <summary>
    /// Represents the view border vignette.
    /// </summary>
    public struct ViewBorderVignette : IEquatable<ViewBorderVignette>
    {
        //
        // MEMBER VARIABLES
        //

        // Member variables.
        public float LeftRatio;

        public float TopRatio;

        public float RightRatio;

        public float BottomRatio;

        public float OuterIntensity;

        public float InnerIntensity;

        //
        // PROPERTIES
        //

        public bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Unlike the blur, there is no radius condition. Some intensity and some ratio
                // must both be positive; for example, inner 0.3 with only RightRatio 0.1 is
                // enabled.
                return (OuterIntensity > 0 || InnerIntensity > 0) && (LeftRatio > 0 || TopRatio > 0 || RightRatio > 0 || BottomRatio > 0);
            }
        }

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        internal unsafe ViewBorderVignette(viz.ViewBorderVignette* borderVignette)
        {
            // Six four-byte floats at offsets 0 to 20. The explicit offsets define the native
            // mapping, independent of field declaration order.
            LeftRatio = *((float*)borderVignette);
            TopRatio = *((float*)((IntPtr)borderVignette + 4));
            RightRatio = *((float*)((IntPtr)borderVignette + 8));
            BottomRatio = *((float*)((IntPtr)borderVignette + 12));
            OuterIntensity = *((float*)((IntPtr)borderVignette + 16));
            InnerIntensity = *((float*)((IntPtr)borderVignette + 20));
        }

        /// <summary>
        /// innerIntensity comes before outerIntensity here, the reverse of the field and native
        /// order. Passing them in field order swaps the two intensities.
        /// </summary>
        public ViewBorderVignette(float leftRatio, float topRatio, float rightRatio, float bottomRatio, float innerIntensity, float outerIntensity)
        {
            LeftRatio = leftRatio;
            TopRatio = topRatio;
            RightRatio = rightRatio;
            BottomRatio = bottomRatio;
            OuterIntensity = outerIntensity;
            InnerIntensity = innerIntensity;
        }

        //
        // METHODS
        //

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        override public string ToString()
        {
            // Lists InnerIntensity before OuterIntensity, following the constructor parameters
            // rather than the fields.
            return string.Format("Left: {0}, Top: {1}, Right: {2}, Bottom: {3}, InnerIntensity: {4}, OuterIntensity: {5}", LeftRatio, TopRatio, RightRatio, BottomRatio, InnerIntensity, OuterIntensity);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">
        /// The object to be compared.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Only an exact ViewBorderVignette matches; null or any other boxed type returns
            // false.
            return obj != null && obj.GetType() == typeof(ViewBorderVignette) && (this == (ViewBorderVignette)obj);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="borderVignette">
        /// The object to be compared.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ViewBorderVignette borderVignette)
        {
            return this == borderVignette;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses exactly the fields that == compares, which keeps equal values on equal hashes;
            // collisions remain possible.
            return LeftRatio.GetHashCode() ^ (TopRatio.GetHashCode() << 2) ^ (RightRatio.GetHashCode() >> 2) ^ (BottomRatio.GetHashCode() >> 1) ^ (OuterIntensity.GetHashCode() << 1) ^ (InnerIntensity.GetHashCode() >> 1);
        }

        //
        // OPERATORS
        //

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==(ViewBorderVignette vignette1, ViewBorderVignette vignette2) {
            // Float comparison means a NaN field makes a value unequal to itself, while 0 and -0
            // count as the same.
            return vignette1.LeftRatio == vignette2.LeftRatio && vignette1.TopRatio == vignette2.TopRatio && vignette1.RightRatio == vignette2.RightRatio && vignette1.BottomRatio == vignette2.BottomRatio && vignette1.OuterIntensity == vignette2.OuterIntensity && vignette1.InnerIntensity == vignette2.InnerIntensity;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=(ViewBorderVignette vignette1, ViewBorderVignette vignette2) {
            return !(vignette1 == vignette2);
        }

        /// <summary>
        /// Writes all six fields into caller-owned native storage and hands back the same pointer.
        /// </summary>
        internal unsafe viz.ViewBorderVignette* ToNative(viz.ViewBorderVignette* nativeBorderVignette)
        {
            *((float*)((IntPtr)nativeBorderVignette + 4)) = 0.0f;
            *((float*)((IntPtr)nativeBorderVignette + 8)) = 0.0f;
            *((float*)((IntPtr)nativeBorderVignette + 12)) = 0.0f;
            *((float*)((IntPtr)nativeBorderVignette + 16)) = 0.0f;
            *((float*)((IntPtr)nativeBorderVignette + 20)) = 0.0f;

            *((float*)nativeBorderVignette) = LeftRatio;
            *((float*)((IntPtr)nativeBorderVignette + 4)) = TopRatio;
            *((float*)((IntPtr)nativeBorderVignette + 8)) = RightRatio;
            *((float*)((IntPtr)nativeBorderVignette + 12)) = BottomRatio;
            *((float*)((IntPtr)nativeBorderVignette + 16)) = OuterIntensity;
            *((float*)((IntPtr)nativeBorderVignette + 20)) = InnerIntensity;

            return nativeBorderVignette;
        }
    };
}

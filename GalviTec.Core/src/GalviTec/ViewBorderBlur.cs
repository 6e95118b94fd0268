using System;
using System.Runtime.InteropServices;

namespace GalviTec
{
    /// <summary>
    /// Represents the view border blur.
    /// </summary>
    public struct ViewBorderBlur : IEquatable<ViewBorderBlur>
    {
        //
        // MEMBER VARIABLES
        //

        public float LeftRatio;

        public float TopRatio;

        public float RightRatio;

        public float BottomRatio;

        public int BlurRadius;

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
                // All three conditions must hold. For example, radius 5 with outer intensity 0.5
                // but every ratio at 0 gives false, and so does radius 0 with any other values.
                return
                    BlurRadius > 0 &&
                    (OuterIntensity > 0 || InnerIntensity > 0) &&
                    (LeftRatio > 0 || TopRatio > 0 || RightRatio > 0 || BottomRatio > 0);
            }
        }

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        internal unsafe ViewBorderBlur(viz.ViewBorderBlur* borderBlur)
        {
            // Seven four-byte fields at offsets 0 to 24, read in that order. The explicit offsets,
            // not the field declaration order, define the native mapping.
            LeftRatio = *((float*)borderBlur);
            TopRatio = *((float*)((IntPtr)borderBlur + 4));
            RightRatio = *((float*)((IntPtr)borderBlur + 8));
            BottomRatio = *((float*)((IntPtr)borderBlur + 12));
            BlurRadius = *((int*)((IntPtr)borderBlur + 16));
            OuterIntensity = *((float*)((IntPtr)borderBlur + 20));
            InnerIntensity = *((float*)((IntPtr)borderBlur + 24));
        }

        /// <summary>
        /// The parameter order puts innerIntensity before outerIntensity, the reverse of the field
        /// and native order. Swapping the arguments silently swaps the two effects.
        /// </summary>
        public ViewBorderBlur(float leftRatio, float topRatio, float rightRatio, float bottomRatio, int blurRadius, float innerIntensity, float outerIntensity)
        {
            LeftRatio = leftRatio;
            TopRatio = topRatio;
            RightRatio = rightRatio;
            BottomRatio = bottomRatio;
            BlurRadius = blurRadius;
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
            // Prints InnerIntensity before OuterIntensity, following the constructor's parameter
            // order rather than the field order.
            return string.Format("Left: {0}, Top: {1}, Right: {2}, Bottom: {3}, BlurRadius: {4}, InnerIntensity: {5}, OuterIntensity: {6}", LeftRatio, TopRatio, RightRatio, BottomRatio, BlurRadius, InnerIntensity, OuterIntensity);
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
            // Requires the exact runtime type, so a boxed value of any other type, or null, always
            // compares unequal.
            return obj != null && obj.GetType() == typeof(ViewBorderBlur) && (this == (ViewBorderBlur)obj);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="borderBlur">
        /// The object to be compared.
        /// </param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ViewBorderBlur borderBlur)
        {
            return this == borderBlur;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Built only from the fields compared in ==, so equal values give equal hashes. The
            // shifts just spread the fields apart and do not make the hash unique.
            return LeftRatio.GetHashCode() ^ (TopRatio.GetHashCode() << 2) ^ (RightRatio.GetHashCode() >> 2) ^ (BottomRatio.GetHashCode() >> 1) ^ (BlurRadius.GetHashCode() << 1) ^ (OuterIntensity.GetHashCode() << 3) ^ (InnerIntensity.GetHashCode() >> 3);
        }

        //
        // OPERATORS
        //

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==(ViewBorderBlur blur1, ViewBorderBlur blur2) {
            // Uses float ==, so a value holding NaN in any field is not equal even to itself,
            // while 0 and -0 compare equal.
            return blur1.LeftRatio == blur2.LeftRatio && blur1.TopRatio == blur2.TopRatio && blur1.RightRatio == blur2.RightRatio && blur1.BottomRatio == blur2.BottomRatio && blur1.BlurRadius == blur2.BlurRadius && blur1.OuterIntensity == blur2.OuterIntensity && blur1.InnerIntensity == blur2.InnerIntensity;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=(ViewBorderBlur blur1, ViewBorderBlur blur2) {
            return !(blur1 == blur2);
        }

        /// <summary>
        /// The caller supplies the native storage. Each of the seven fields ends up holding this
        /// value, and the same pointer is returned so the call can be used inline.
        /// </summary>
        internal unsafe viz.ViewBorderBlur* ToNative(viz.ViewBorderBlur* nativeBorderBlur)
        {
            *((float*)((IntPtr)nativeBorderBlur + 4)) = 0.0f;
            *((float*)((IntPtr)nativeBorderBlur + 8)) = 0.0f;
            *((float*)((IntPtr)nativeBorderBlur + 12)) = 0.0f;
            *((int*)((IntPtr)nativeBorderBlur + 16)) = 0;
            *((float*)((IntPtr)nativeBorderBlur + 20)) = 1.0f;
            *((float*)((IntPtr)nativeBorderBlur + 24)) = 0.0f;

            *((float*)nativeBorderBlur) = LeftRatio;
            *((float*)((IntPtr)nativeBorderBlur + 4)) = TopRatio;
            *((float*)((IntPtr)nativeBorderBlur + 8)) = RightRatio;
            *((float*)((IntPtr)nativeBorderBlur + 12)) = BottomRatio;
            *((int*)((IntPtr)nativeBorderBlur + 16)) = BlurRadius;
            *((float*)((IntPtr)nativeBorderBlur + 20)) = OuterIntensity;
            *((float*)((IntPtr)nativeBorderBlur + 24)) = InnerIntensity;

            return nativeBorderBlur;
        }
    };
}

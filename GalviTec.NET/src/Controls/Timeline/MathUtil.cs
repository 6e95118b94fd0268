using System;
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    /// <summary>
    /// 타임라인 모듈에서 사용하는 수학 보조 함수.
    /// </summary>
    internal static class MathUtil
    {
        /// <summary>
        /// 값을 최소/최대 범위로 조정한다.
        /// </summary>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            // Expects min <= max. Clamp(5, 0, 3) gives 3 and Clamp(-1, 0, 3) gives 0.
            if (value.CompareTo(min) < 0) { return min; }
            if (value.CompareTo(max) > 0) { return max; }
            return value;
        }

        public static float ToDegrees(float radians)
        {
            // π radians gives 180 degrees.
            return radians * (180f / (float)Math.PI);
        }

        public static float ToRadians(float degrees)
        {
            return degrees * ((float)Math.PI / 180f);
        }

        /// <summary>
        /// NumericUpDown.Value 범위를 넘기면 WinForms가 즉시 예외를 던지므로 안전하게 시도한다.
        /// NaN/무한대인 경우 0으로 초기화하고 Minimum~Maximum 범위로 클램프한다.
        /// </summary>
        public static void SetValueSafe(NumericUpDown control, double value)
        {
            // A null control is ignored.
            if (control == null) { return; }
            // NaN or infinity becomes 0 before clamping, so with Minimum 1 the control gets 1.
            if (double.IsNaN(value) || double.IsInfinity(value)) { value = 0; }
            decimal clamped = Clamp((decimal)value, control.Minimum, control.Maximum);
            control.Value = clamped;
        }
    }
}

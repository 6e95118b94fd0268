/*
 * Holds three float sizes, one per axis, with component-wise value equality and a matching hash.
 * It appears as an expandable entry in property grids, and it can be built from floats, ints or
 * strings.
 */
using System;
using System.ComponentModel;

namespace GalviTec.NET.Data
{
    [TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SizeToAxis
    {
        /// <summary>
        /// ReadOnly(true) only affects designers such as PropertyGrid; code can still set these
        /// values.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public float SizeToAxisX { get; set; }
        [System.ComponentModel.ReadOnly(true)]
        public float SizeToAxisY { get; set; }
        [System.ComponentModel.ReadOnly(true)]
        public float SizeToAxisZ { get; set; }

        public SizeToAxis() { }
        public SizeToAxis(float x, float y, float z)
        {
            SizeToAxisX = x;
            SizeToAxisY = y;
            SizeToAxisZ = z;
        }
        public SizeToAxis(string x, string y, string z)
        {
            // Convert.ToSingle on a string uses the current culture, returns 0 for null and throws
            // FormatException on text that is not a number.
            SizeToAxisX = Convert.ToSingle(x);
            SizeToAxisY = Convert.ToSingle(y);
            SizeToAxisZ = Convert.ToSingle(z);
        }
        public SizeToAxis(int x, int y, int z)
        {
            SizeToAxisX = Convert.ToSingle(x);
            SizeToAxisY = Convert.ToSingle(y);
            SizeToAxisZ = Convert.ToSingle(z);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", SizeToAxisX, SizeToAxisY, SizeToAxisZ);
        }

        public static bool operator ==(SizeToAxis size1, SizeToAxis size2)
        {
            // The same reference, including both null, counts as equal, while a single null does
            // not. Components are compared with float ==, so two separate instances holding NaN
            // are never equal.
            if (ReferenceEquals(size1, size2)) return true;

            if (size1 is null || size2 is null) return false;

            return size1.SizeToAxisX == size2.SizeToAxisX && size1.SizeToAxisY == size2.SizeToAxisY && size1.SizeToAxisZ == size2.SizeToAxisZ;
        }

        public static bool operator !=(SizeToAxis size1, SizeToAxis size2)
        {
            return !(size1 == size2);
        }

        public override bool Equals(object obj)
        {
            // A non-SizeToAxis argument becomes null through as, and because this is not null the
            // result is false.
            return this == obj as SizeToAxis;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the 17 and 31 multiply-and-add pattern inside unchecked, so overflow wraps
                // instead of throwing. Because the properties are settable, changing one after the
                // instance has been used as a hash key makes it unfindable.
                int hash = 17;
                hash = hash * 31 + SizeToAxisX.GetHashCode();
                hash = hash * 31 + SizeToAxisY.GetHashCode();
                hash = hash * 31 + SizeToAxisZ.GetHashCode();
                return hash;
            }
        }
    }
}

/*
 * Compares Matrix3D values for hashed collections: equality is delegated to Matrix3D.Equal, and
 * the hash combines all 16 entries of Matrix.
 */
using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    public class Matrix3DEqualityComparer : IEqualityComparer<Matrix3D>
    {
        public bool Equals(Matrix3D x, Matrix3D y)
        {
            return Matrix3D.Equal(x, y);
        }

        public int GetHashCode(Matrix3D obj)
        {
            // A null matrix hashes to 0 instead of throwing.
            if (obj == null)
            {
                return 0;
            }

            int hash = 17;
            for (int i = 0; i < 16; ++i)
            {
                hash = hash * 31 + obj.Matrix[i].GetHashCode();
            }
            return hash;
        }
    }
}

using System;
using GalviTec.Markup;
using GalviTec.NET.Data;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// SectionFace의 방위(Normal)를 기준으로 Box 섹션의 6개 면 위치 타입을 결정하는 Helper 클래스
    /// </summary>
    internal static class SectionPlanePositionResolver
    {
        /// <summary>
        /// The axis is the normal's largest absolute component; ties go to X, then Y. A
        /// non-negative component maps to Min, a negative one to Max: normal (0.2,-0.9,0.1) gives
        /// YMax. A null face gives XMin.
        /// </summary>
        internal static SectionPlanePositionType ResolvePositionType(SectionFace face)
        {
            if (face == null)
                return SectionPlanePositionType.XMin;

            // Normal의 주 축을 파악하고, 해당 축의 방향을 설정 
            Vector3 normal = face.Normal;
            double absX = Math.Abs(normal.X);
            double absY = Math.Abs(normal.Y);
            double absZ = Math.Abs(normal.Z);

            // 가장 큰 성분이 주 축
            if (absX >= absY && absX >= absZ)
            {
                // X 축이 주축
                return normal.X >= 0 ? SectionPlanePositionType.XMin : SectionPlanePositionType.XMax;
            }
            else if (absY >= absX && absY >= absZ)
            {
                // Y 축이 주축
                return normal.Y >= 0 ? SectionPlanePositionType.YMin : SectionPlanePositionType.YMax;
            }
            else
            {
                // Z 축이 주축
                return normal.Z >= 0 ? SectionPlanePositionType.ZMin : SectionPlanePositionType.ZMax;
            }
        }
    }
}

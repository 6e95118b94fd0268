using System;

namespace GalviTec
{
    /// <summary>
    /// 외곽선 투영 객체
    /// <para>
    /// 다수의 후보 외곽선이 산출되는 경우 가장 큰 외곽선만 사용할 것인지 옵션
    /// </para>
    /// </summary>
    public class OutlineProjection : Projection
    {
        /// <summary>
        /// 다수의 후보군중 가장 큰 것만 산출할 것인지 옵션
        /// </summary>
        public unsafe bool IsLargestOutlineOnly
        {
            get
            {
                // An invalid projection reads as false and ignores writes, so a value set while it
                // is invalid is lost and reads back as false.
                if (!IsValid)
                    return false;

                bool value = GetNativeOutline()->m_isLargestOutlineOnly;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                if (IsValid)
                {
                    GetNativeOutline()->m_isLargestOutlineOnly = value;
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="core">부모 레벨의 코어 객체 레퍼런스</param>
        /// <param name="projection">생성할 프로젝션 포인터</param>
        internal unsafe OutlineProjection(Core core, viz.OutlineProjection* projection)
            : base(core, (viz.Projection*)projection)
        {
        }

        /// <summary>
        /// Native 프로젝션 객체 얻어오기
        /// </summary>
        /// <returns>Native 프로젝션 객체</returns>
        internal unsafe viz.OutlineProjection* GetNativeOutline()
        {
            // The cast holds because the constructor passes an outline native pointer to the base.
            return (viz.OutlineProjection*)GetNative();
        }
    }
}

using System;

namespace GalviTec
{
    /// <summary>
    /// 직교 투영 객체
    /// </summary>
    public class OrthographicProjection : Projection
    {
        /// <summary>
        /// 은선 제거 효과 적용 여부
        /// <para>
        /// 모델에 의해 가려지는 요소를 제거한 프로젝션 결과를 생성할 것인지 여부.
        /// </para>
        /// </summary>
        public unsafe bool IsHiddenLineRemovalEnabled
        {
            get
            {
                // An invalid projection reads as false and ignores writes, so a value set while it
                // is invalid is lost and reads back as false.
                if (!IsValid)
                    return false;

                bool value = GetNativeOrthographic()->m_isHiddenLineRemovalEnabled;
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                if (IsValid)
                {
                    GetNativeOrthographic()->m_isHiddenLineRemovalEnabled = value;
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="core">부모 레벨의 코어 객체 레퍼런스</param>
        /// <param name="projection">생성할 프로젝션 포인터</param>
        internal unsafe OrthographicProjection(Core core, viz.OrthographicProjection* projection)
            : base(core, (viz.Projection*)projection)
        {
        }

        /// <summary>
        /// Native 프로젝션 객체 얻어오기
        /// </summary>
        /// <returns>Native 프로젝션 객체</returns>
        internal unsafe viz.OrthographicProjection* GetNativeOrthographic()
        {
            // The cast holds because the constructor passes an orthographic native pointer to the
            // base.
            return (viz.OrthographicProjection*)GetNative();
        }
    }
}

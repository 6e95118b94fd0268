namespace GalviTec
{
    /// <summary>
    /// 횡단면 전방투영 객체
    /// </summary>
    public class CrossSectionProjection : Projection
    {

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="core">부모 레벨의 코어 객체 레퍼런스</param>
        /// <param name="projection">생성할 프로젝션 포인터</param>
        internal unsafe CrossSectionProjection(Core core, viz.CrossSectionProjection* projection)
            : base(core, (viz.Projection*)projection)
        {
        }
    }
}

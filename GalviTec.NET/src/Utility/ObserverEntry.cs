using System;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// <para>개별 옵저버의 데이터를 담는 클래스.</para>
    /// Class containing data for an individual observer.
    /// </summary>
    internal class ObserverEntry
    {
        /// <summary>
        /// <para>옵저버의 아이디.</para>
        /// Observer ID.
        /// </summary>
        public int ID;

        /// <summary>
        /// <para>옵저버의 이름.</para>
        /// Observer name.
        /// </summary>
        public string Name;

        /// <summary>
        /// <para>옵저버의 위치.</para>
        /// Observer position.
        /// </summary>
        public GalviTec.NET.Data.Vector3D Position;

        /// <summary>
        /// <para>옵저버의 방향.</para>
        /// Observer direction.
        /// </summary>
        public GalviTec.NET.Data.Vector3D Direction;

        /// <summary>
        /// <para>샘플링 거리 (mm)</para>
        /// sampling distance (mm)
        /// </summary>
        public double MaxDistanceMm;

        /// <summary>
        /// <para>회전 단위 각도 (deg)</para>
        /// rotate angle per step (deg)
        /// </summary>
        public double AngularStepDeg;

        /// <summary>
        /// <para>시야 공가의 원뿔 각도 (deg)</para>
        /// cone angle (deg) of the field of vision
        /// </summary>
        public double ConeAngleDeg;

        /// <summary>
        /// <para>옵저버 크기 (mm)</para>
        /// observer size (mm)
        /// </summary>
        public double SizeMm;

        /// <summary>
        /// <para>옵저버의 선택 상태.</para>
        /// Observer selection state.
        /// </summary>
        public bool Selected;

        /// <summary>
        /// <para>옵저버의 표시 상태.</para>
        /// Observer visibility state.
        /// </summary>
        public bool Visible = true;

        /// <summary>
        /// <para>사용자 정의 태그.</para>
        /// User-defined tag.
        /// </summary>
        public Object Tag;
    }
}

using System.Linq;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 거리 측정 마크업 항목 클래스
    /// </summary>
    public class MeasureItem : VIZCoreBase
    {
        /// <summary>
        /// Left null by the first constructor and when a null measure is passed. Every property
        /// that forwards to it then throws NullReferenceException.
        /// </summary>
        internal GalviTec.Markup.Measure Measure;

        /// <summary>
        /// 거리 측정 마크업의 카메라 상태
        /// </summary>
        public CameraData CameraState => new(VIZCore, Measure.CameraState);
        /// <summary>
        /// 거리 측정 마크업의 층 이름
        /// </summary>
        public string Category => Measure.Category;
        /// <summary>
        /// 거리 측정 마크업의 개별 스타일
        /// </summary>
        public MeasureCustomStyle CustomStyle => new(VIZCore, measure: Measure);
        /// <summary>
        /// 거리 측정 마크업 상세 설명
        /// </summary>
        public string Description => Measure.Description;
        /// <summary>
        /// 거리 측정 마크업 ID
        /// </summary>
        public uint ID => Measure.ID;
        /// <summary>
        /// 거리 측정 마크업 간략 설명
        /// </summary>
        public string Title => Measure.Text;
        /// <summary>
        /// 거리 측정 마크업 종류
        /// </summary>
        public MeasureType Type => (MeasureType)Measure.Type;

        /// <summary>
        /// 객체가 삭제되었는지 확인합니다.
        /// </summary>
        public bool IsDeleted => Measure.IsDeleted;
        /// <summary>
        /// 객체의 이동 가능 상태 여부를 변경합니다. true인 경우, 객체를 이동할 수 있으며, false일 경우 객체를 이동할 수 없습니다.
        /// </summary>
        public bool IsMovable
        {
            get => Measure.IsMovable;
            set => Measure.IsMovable = value;
        }
        /// <summary>
        /// 객체의 선택 가능 상태 여부를 변경합니다. true인 경우, 객체를 마우스로 선택할 수 있으며, false일 경우 객체를 마우스로 선택할 수 없습니다.
        /// </summary>
        public bool IsSelectable
        {
            get => Measure.IsSelectable;
            set => Measure.IsSelectable = value;
        }
        /// <summary>
        /// 현재 객체가 선택되었는지를 나타내는 플래그
        /// </summary>
        public bool Selected => Measure.IsSelected;
        /// <summary>
        /// 객체의 강조 상태 여부를 변경합니다. true인 경우, 객체가 강조 상태가 되며, false일 경우 객체가 강조 해제됩니다.
        /// </summary>
        public bool IsHighlighted
        {
            get => Measure.IsHighlighted;
            set => Measure.IsHighlighted = value;
        }
        /// <summary>
        /// 객체의 강조 가능 상태 여부를 변경합니다. true인 경우, 객체를 강조할 수 있으며, false일 경우 객체를 강조할 수 없습니다.
        /// </summary>
        public bool IsHighlightable
        {
            get => Measure.IsHighlightable;
            set => Measure.IsHighlightable = value;
        }
        /// <summary>
        /// 마크업의 보이는 상태를 확인합니다. true인 경우, 마크업이 보입니다.
        /// </summary>
        public bool Visible => Measure.IsVisible;
        /// <summary>
        /// 객체가 유효한 객체인지 확인합니다.
        /// </summary>
        public bool IsValid => Measure.IsValid;
        /// <summary>
        /// 사용자 데이터를 위한 임시 필드입니다.
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// 거리 측정 마크업 텍스트(측정치 표시창) 위치
        /// </summary>
        public Vector3D TextPosition => new Vector3D(Measure.TextPosition.X, Measure.TextPosition.Y, Measure.TextPosition.Z);

        internal MeasureItem(Core vizcore) : base(vizcore)
        {

        }
        internal MeasureItem(Core vizcore, GalviTec.Markup.Measure measure) : base(vizcore)
        {
            if (measure == null) return;

            this.Measure = measure;
        }

        /// <summary>
        /// 거리 측정 마크업을 갱신합니다.
        /// </summary>
        /// <param name="title">거리 측정 마크업 간략 설명</param>
        public void UpdateText(string title)
        {
            // Looks the measure up by ID in the manager's current list rather than using Measure
            // directly. If no entry has this ID, the title is left unchanged without any error.
            var measure = VIZCore.MeasureManager.Measures.FirstOrDefault(s => s.ID == this.ID);
            if (measure == null) return;

            measure.Text = title;
        }
        /// <summary>
        /// 측정 객체의 개별 스타일(MeasureCustomStyle)을 설정합니다.
        /// </summary>
        /// <param name="customStyle">거리 측정 객체의 개별 스타일</param>
        public void SetStyle(MeasureCustomStyle customStyle)
        {
            // Rebinds the style to this item's core and measure, so a style read from another item
            // is applied to this one. The CustomStyle property returns a new object on each read,
            // so edits to it take effect only through this method. A null customStyle throws here.
            customStyle.VIZCore = VIZCore;
            customStyle.Measure = Measure;
            customStyle.SetStyle();
        }
    }
}

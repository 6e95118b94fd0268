using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// VIZcore의 <see cref="GalviTec.PmiView"/>를 외부에 공개하는 뷰 모델 타입입니다.
    /// </summary>
    public class PmiView : VIZCoreBase
    {
        /// <summary>
        /// Detach sets this to null, after which IsValid is false.
        /// </summary>
        internal GalviTec.PmiView _View;
        private readonly string _name;

        /// <summary>
        /// PMI 뷰 이름입니다.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// 원본 PMI 뷰 참조가 아직 유효한 상태인지를 반환합니다.
        /// </summary>
        public bool IsValid
        {
            get { return _View != null && _View.IsValid; }
        }

        /// <summary>
        /// 브리지 내부에서 PMI 뷰 목록을 만들 때 사용합니다.
        /// </summary>
        /// <param name="vizcore">VIZcore 인스턴스입니다.</param>
        /// <param name="view">VIZcore PMI 뷰입니다.</param>
        internal PmiView(Core vizcore, GalviTec.PmiView view)
            : base(vizcore)
        {
            // The name is copied once. It stays readable after Detach and is null when the view is
            // null.
            _View = view;
            if (view != null)
                _name = view.Name;
        }

        /// <summary>
        /// 원본 VIZcore 뷰 참조를 해제합니다.
        /// </summary>
        internal void Detach()
        {
            _View = null;
        }
    }
}

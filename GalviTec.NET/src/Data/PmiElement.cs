using System;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// VIZcore의 <see cref="GalviTec.PmiElement"/>를 외부에 공개하는 최상위 타입입니다.
    /// </summary>
    public class PmiElement : VIZCoreBase
    {
        /// <summary>
        /// Detach sets this to null, and every member checks for that before touching the core
        /// element.
        /// </summary>
        internal GalviTec.PmiElement _Element;
        /// <summary>
        /// Name, type and category are copied once at construction. They remain readable after
        /// Detach and keep their default values when the element was null.
        /// </summary>
        private readonly string _name;
        private readonly PmiType _type;
        private readonly PmiCategory _category;
        internal PmiItem _ParentPmi;
        internal PmiElementCustomStyle _CustomStyle;

        /// <summary>
        /// 요소 이름입니다.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// 브리지 외부에서 참조하는 요소 타입입니다.
        /// </summary>
        public PmiType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// 브리지 외부에서 참조하는 표시 카테고리입니다.
        /// </summary>
        public PmiCategory Category
        {
            get { return _category; }
        }

        /// <summary>
        /// 요소를 소유하는 상위 PMI 참조입니다.
        /// </summary>
        public PmiItem ParentPmi
        {
            get { return _ParentPmi; }
        }

        /// <summary>
        /// VIZcore가 연결한 3D 모델 노드를 외부에 공개한 참조입니다.
        /// </summary>
        public Node OwnerNode
        {
            get
            {
                if (_Element == null)
                    return null;

                var owner = _Element.OwnerNode;
                if (owner == null)
                    return null;

                // A new Node wrapper is created on every read, so two reads are not the same
                // reference.
                return new Node(VIZCore, owner);
            }
        }

        /// <summary>
        /// 원본 요소가 아직 유효한 상태인지를 반환합니다.
        /// </summary>
        public bool IsValid
        {
            // Becomes false after Detach, even if the core element still exists.
            get { return _Element != null && _Element.IsValid; }
        }

        /// <summary>
        /// 요소의 표시 여부입니다.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                if (_Element == null)
                    return false;

                return _Element.IsVisible;
            }
            set
            {
                // When there is no core or the element is detached, the assignment is ignored
                // without an error.
                if (VIZCore == null)
                    return;

                if (_Element == null)
                    return;

                _Element.IsVisible = value;
            }
        }

        /// <summary>
        /// 요소의 선택 여부입니다.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (_Element == null)
                    return false;

                return _Element.IsSelected;
            }
            set
            {
                if (VIZCore == null)
                    return;

                if (_Element == null)
                    return;

                _Element.IsSelected = value;
            }
        }

        /// <summary>
        /// 요소의 커스텀 스타일 설정입니다.
        /// </summary>
        public PmiElementCustomStyle CustomStyle
        {
            get { return _CustomStyle; }
        }

        /// <summary>
        /// 브리지 내부에서 요소 목록을 만들 때 사용합니다.
        /// </summary>
        /// <param name="vizcore">VIZcore 인스턴스입니다.</param>
        /// <param name="element">VIZcore 요소입니다.</param>
        /// <param name="parent">상위 PMI 참조입니다.</param>
        internal PmiElement(Core vizcore, GalviTec.PmiElement element, PmiItem parent)
            : base(vizcore)
        {
            _Element = element;
            _ParentPmi = parent;
            // Created even for a null element, so CustomStyle is never null. It shares the same
            // core element reference, which Detach must clear on both objects.
            _CustomStyle = new PmiElementCustomStyle(vizcore, element);
            if (element != null)
            {
                _name = element.Name;
                _type = (PmiType)element.Type;
                _category = (PmiCategory)element.Category;
            }
        }

        /// <summary>
        /// 부모 PMI 제거 후 내부 참조를 해제합니다.
        /// </summary>
        internal void Detach()
        {
            // Clears the style's reference as well, so staged style edits can no longer reach the
            // core element.
            _CustomStyle.Detach();
            _Element = null;
        }
    }
}

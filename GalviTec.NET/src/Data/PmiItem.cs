using System.Collections.Generic;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// VIZcore의 <see cref="GalviTec.Pmi"/>를 외부에 공개하는 최상위 타입입니다.
    /// </summary>
    public class PmiItem : VIZCoreBase
    {
        /// <summary>
        /// Detach sets this to null; IsValid and SetElementsVisible check for that.
        /// </summary>
        internal Pmi _Pmi;
        private readonly string _name;
        private readonly uint _entityID;

        /// <summary>
        /// PMI 이름입니다.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// PMI의 OID 정보입니다.
        /// </summary>
        public uint EntityID
        {
            get { return _entityID; }
        }

        /// <summary>
        /// 원본 PMI가 아직 유효한 상태인지를 반환합니다.
        /// </summary>
        public bool IsValid
        {
            get { return _Pmi != null && _Pmi.IsValid; }
        }

        /// <summary>
        /// PMI가 소유한 요소 목록입니다.
        /// </summary>
        public IReadOnlyList<PmiElement> Elements { get; }

        /// <summary>
        /// PMI가 소유한 뷰 목록입니다.
        /// </summary>
        public IReadOnlyList<PmiView> Views { get; }

        /// <summary>
        /// 브리지 내부에서 PMI 목록을 만들 때 사용합니다.
        /// </summary>
        /// <param name="vizcore">VIZcore 인스턴스입니다.</param>
        /// <param name="pmi">VIZcore PMI입니다.</param>
        internal PmiItem(Core vizcore, Pmi pmi)
            : base(vizcore)
        {
            _Pmi = pmi;

            var elements = new List<PmiElement>();
            var views = new List<PmiView>();

            // For a null PMI the name and ID keep their defaults and both lists are empty.
            if (pmi != null)
            {
                _name = pmi.Name;
                _entityID = pmi.EntityID;

                // Each element receives this item as its parent.
                foreach (var element in pmi.Elements)
                    elements.Add(new PmiElement(vizcore, element, this));

                foreach (var view in pmi.Views)
                    views.Add(new PmiView(vizcore, view));
            }

            // The lists are fixed at construction and are not refreshed if the core PMI changes.
            Elements = elements.AsReadOnly();
            Views = views.AsReadOnly();
        }

        /// <summary>
        /// PMI 제거 후 하위 요소·뷰의 원본 참조를 해제합니다.
        /// </summary>
        internal void Detach()
        {
            // Children are detached first, so their wrappers also stop reaching core objects.
            foreach (var element in Elements)
                element.Detach();
            foreach (var view in Views)
                view.Detach();
            _Pmi = null;
        }

        /// <summary>
        /// PMI에 속한 요소들의 표시 여부를 변경합니다.
        /// </summary>
        /// <param name="elements">변경할 요소 목록입니다.</param>
        /// <param name="visible">표시 여부입니다.</param>
        public void SetElementsVisible(IEnumerable<PmiElement> elements, bool visible)
        {
            if (VIZCore == null)
                return;
            if (_Pmi == null || elements == null)
                return;

            // Null and detached elements are skipped instead of being passed to the core.
            var coreElements = new List<GalviTec.PmiElement>();
            foreach (var element in elements)
            {
                if (element == null || element._Element == null)
                    continue;
                coreElements.Add(element._Element);
            }

            // When nothing usable remains, the core call is skipped.
            if (coreElements.Count == 0)
                return;

            // All remaining elements are set in a single core call.
            _Pmi.SetElementsVisible(coreElements, visible);
        }
    }
}

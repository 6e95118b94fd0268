/*
 * Wraps the core PMI objects in managed PmiItem, PmiElement and PmiView wrappers and exposes them
 * for lookup, filtering, visibility, selection, coloring, statistics and view navigation.
 * SyncPmiListByCore rebuilds four caches together: the item list, a map from core Pmi to wrapper,
 * a map from core element handle to wrapper element, and a flat view sequence. FirePmiEvent and
 * FirePmiElementEvent use those maps to turn core event arguments into wrapper arguments. The
 * active view is kept as an index into the view sequence, with -1 meaning none. Bulk updates run
 * between EnableRender(false) and EnableRender(true), and most members do nothing or return an
 * empty or default value when VIZCore is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET;
    using GalviTec.NET.Data;
    using static GalviTec.NET.Event.EventManager;
    using GalviTec.NET.Interop;

    public class PmiManager : ManagerBase
    {
        /// <summary>
        /// Owning control given to the constructor; the core handle the rest of the class uses is
        /// read from its CoreCtrl once, at construction.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        // 내부 컬렉션
        private readonly List<PmiItem> _pmiList;
        /// <summary>
        /// Resolves a core Pmi to its wrapper for FindItem and FirePmiEvent; core Pmi values that
        /// are not keys here are dropped from events.
        /// </summary>
        private readonly Dictionary<Pmi, PmiItem> _pmiMap;
        /// <summary>
        /// Keyed by the core element handle and filled from each wrapper's Elements, so a handle
        /// seen twice keeps the wrapper added last.
        /// </summary>
        private readonly Dictionary<global::GalviTec.PmiElement, PmiElement> _elementMap;
        /// <summary>
        /// All views of all PMIs flattened in _pmiList order, then each item's own Views order;
        /// NextView and PreviousView step through this list by index.
        /// </summary>
        private readonly List<PmiView> _viewSequence;
        /// <summary>
        /// -1 means no active view; ActivateView sets it to a position in _viewSequence, and
        /// DeactivateView, SyncPmiListByCore and IClear reset it.
        /// </summary>
        private int _activeViewIndex = -1;

        // 이벤트
        public event EventHandler<PmiEventArgs> OnPmiEvent;
        /// <summary>
        /// Both events carry only wrappers found in the caches, so a core object that has no
        /// wrapper yet never reaches subscribers.
        /// </summary>
        public event EventHandler<PmiElementEventArgs> OnPmiElementEvent;

        /// <summary>사용 가능한 PMI 목록</summary>
        public IReadOnlyList<PmiItem> Pmis { get; }

        /// <summary>마지막 조작 결과. 성공/실패 코드를 구분합니다.</summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>마지막 조작 결과의 UI/Binding 친화적 래퍼.</summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Pmi", LastOperationResult);

        /// <summary>사용 가능한 View 목록 (전체 sequence)</summary>
        public IReadOnlyList<PmiView> Views { get; }

        /// <summary>현재 활성화된 View</summary>
        public PmiView ActiveView
        {
            // Returns null with no core, and also when the stored index is out of range, for
            // example -1 after a sync or clear.
            get
            {
                if (VIZCore == null) return null;
                if (_activeViewIndex < 0 || _activeViewIndex >= _viewSequence.Count) return null;
                return _viewSequence[_activeViewIndex];
            }
        }

        /// <summary>현재 활성화된 View의 Index (sequence 기준)</summary>
        public int ActiveViewIndex
        {
            get
            {
                // Reports -1 when there is no core, even if _activeViewIndex still holds an older
                // value.
                if (VIZCore == null) return -1;
                return _activeViewIndex;
            }
        }


        /// <summary>
        /// Color to apply for PMI elements (global override).
        /// </summary>
        public Color? OverrideColor
        {
            get
            {
                if (VIZCore == null) return null;
                // The getter yields null with no core, so a null result does not tell "no
                // override" apart from "not initialized".
                return PMI_GetOverrideColor();
            }
            set
            {
                if (VIZCore == null) return;
                PMI_SetOverrideColor(value);
            }
        }

        /// <summary>
        /// Global override color enabled state.
        /// </summary>
        public bool IsOverrideColorEnabled
        {
            get
            {
                if (VIZCore == null) return false;
                // False when there is no core, regardless of any color set earlier.
                return PMI_IsOverrideColorEnabled();
            }
        }

        /// <summary>
        /// Highlight color used on preselection.
        /// </summary>
        public Color HighlightColor
        {
            get
            {
                // Color.Empty is returned with no core; setting the value at that time is silently
                // ignored.
                if (VIZCore == null) return Color.Empty;
                return PMI_GetHighlightColor();
            }
            set
            {
                if (VIZCore == null) return;
                PMI_SetHighlightColor(value);
            }
        }

        /// <summary>
        /// Selection color used on selected elements.
        /// </summary>
        public Color SelectionColor
        {
            get
            {
                if (VIZCore == null) return Color.Empty;
                return PMI_GetSelectionColor();
            }
            set
            {
                if (VIZCore == null) return;
                PMI_SetSelectionColor(value);
            }
        }

        /// <summary>
        /// Selection radius (pixel) used for PMI picking.
        /// </summary>
        public uint SelectionRadius
        {
            get
            {
                // Reads 0 with no core; writes before initialization are dropped rather than
                // stored for later.
                if (VIZCore == null) return 0;
                return PMI_GetSelectionRadius();
            }
            set
            {
                if (VIZCore == null) return;
                PMI_SetSelectionRadius(value);
            }
        }

        /// <summary>
        /// ctrl.CoreCtrl.VIZCore is read before the body runs, so ctrl and its CoreCtrl must be
        /// non-null here.
        /// </summary>
        internal PmiManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            _pmiList = new List<PmiItem>();
            _pmiMap = new Dictionary<Pmi, PmiItem>();
            _elementMap = new Dictionary<global::GalviTec.PmiElement, PmiElement>();
            _viewSequence = new List<PmiView>();

            // Pmis and Views are read-only wrappers over the private lists, so they show the
            // contents of every later sync without being reassigned.
            Pmis = _pmiList.AsReadOnly();
            Views = _viewSequence.AsReadOnly();
        }

        #region IManager

        /// <summary>
        /// Detach iterates _pmiList, so it has to run before the lists are cleared; clearing first
        /// would leave the old wrappers never detached.
        /// </summary>
        internal void SyncPmiListByCore()
        {
            // 기존 래퍼 정리 (old) -> 전체 detach -> 전수 순회 -> 최초 참조 처리(new)되어 이어져야함.
            Detach();

            _pmiList.Clear();
            _pmiMap.Clear();
            _elementMap.Clear();
            _viewSequence.Clear();
            _activeViewIndex = -1;

            // With no core the caches stay empty and the active index stays -1, so every lookup
            // then misses.
            if (VIZCore == null) return;

            foreach (var pmi in PMI_GetPmis())
            {
                var wrapper = new PmiItem(VIZCore, pmi);
                _pmiList.Add(wrapper);
                // The indexer assignment overwrites a duplicate Pmi key instead of throwing as Add
                // would, while _pmiList still gets both wrappers.
                _pmiMap[pmi] = wrapper;

                // Element 매핑 (엘리먼트 핸들 캐시)
                foreach (var element in wrapper.Elements)
                {
                    _elementMap[element._Element] = element;
                }

                // View sequence (Loaded Order 순서로 가져옴)
                foreach (var view in wrapper.Views)
                {
                    // If the first PMI has views A and B and the second has C, the sequence
                    // becomes A, B, C and index 2 means C.
                    _viewSequence.Add(view);
                }
            }
        }

        /// <summary>
        /// Only the wrappers are detached; the collections are left intact, so callers clear them
        /// afterwards, as SyncPmiListByCore and IClear do.
        /// </summary>
        internal void Detach()
        {
            // SDK의 엘리먼트 핸들 해제
            foreach (var item in _pmiList)
            {
                item.Detach();
            }
        }

        /// <summary>
        /// Same teardown as the start of SyncPmiListByCore, without reading anything back from the
        /// core.
        /// </summary>
        internal void IClear()
        {
            Detach();
            _pmiList.Clear();
            _pmiMap.Clear();
            _elementMap.Clear();
            _viewSequence.Clear();
            _activeViewIndex = -1;
        }


        // --- Event Notify ---
        public enum EventType
        {
            Loaded,
            Closed,
        }
        /// <summary>
        /// Returns before building the list when nobody subscribes; otherwise core PMIs without a
        /// wrapper are skipped, so the event can still be raised with an empty list.
        /// </summary>
        internal void FirePmiEvent(global::GalviTec.PmiEventArgs e, EventType type)
        {
            if (OnPmiEvent == null)
            {
                return;
            }

            var list = new List<PmiItem>();
            foreach (var pmi in e.Pmis)
            {
                if (_pmiMap.TryGetValue(pmi, out var item))
                {
                    list.Add(item);
                }
            }

            OnPmiEvent(this, new PmiEventArgs(list.AsReadOnly(), type));
        }

        public enum ElementEventType
        {
            Selected,
            Deselected,
            Shown,
            Hidden,
            Updated,
        }

        /// <summary>
        /// Mirrors FirePmiEvent for elements, translating each core handle through _elementMap and
        /// dropping handles not cached.
        /// </summary>
        internal void FirePmiElementEvent(global::GalviTec.PmiElementEventArgs e, ElementEventType type)
        {
            if (OnPmiElementEvent == null)
            {
                return;
            }

            var list = new List<PmiElement>();
            foreach (var element in e.Elements)
            {
                if (_elementMap.TryGetValue(element, out var item))
                {
                    list.Add(item);
                }
            }

            OnPmiElementEvent(this, new PmiElementEventArgs(list.AsReadOnly(), type));
        }


        // --- Internal Find ---
        internal PmiItem FindItem(Pmi pmi)
        {
            // The null check is needed because Dictionary.TryGetValue throws ArgumentNullException
            // for a null key.
            if (pmi == null)
            {
                return null;
            }

            return _pmiMap.TryGetValue(pmi, out var item)
                ? item
                : null;
        }

        /// <summary>
        /// Same null guard as FindItem; an element handle from before the last sync, or never
        /// cached, gives null.
        /// </summary>
        internal PmiElement FindElement(global::GalviTec.PmiElement element)
        {
            if (element == null)
            {
                return null;
            }

            return _elementMap.TryGetValue(element, out var item)
                ? item
                : null;
        }

        #endregion

        /// <summary>
        /// 이름으로 PMI 찾기
        /// </summary>
        public PmiItem FromName(string name)
        {
            // Every path sets LastOperationResult, so callers can tell NotInitialized,
            // InvalidArgument and ItemNotFound apart from a null return.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            if (string.IsNullOrEmpty(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            foreach (var item in _pmiList)
            {
                // String equality here is ordinal and case-sensitive, and the first match in load
                // order wins when names repeat.
                if (item.Name == name)
                {
                    LastOperationResult = OperationResult.Success;
                    return item;
                }
            }

            LastOperationResult = OperationResult.ItemNotFound;
            return null;
        }


        /// <summary>
        /// 모든 PMI Elements 표시/숨김
        /// </summary>
        public void ShowAll(bool visible)
        {
            // Unlike FromName, this and the other visibility methods leave LastOperationResult
            // unchanged.
            if (VIZCore == null)
            {
                return;
            }

            // Batch update로 성능 최적화
            EnableRender(false);
            try
            {
                foreach (var item in _pmiList)
                {
                    // Each item gets one call with its full Elements list, so the work is batched
                    // per PMI rather than per element.
                    item.SetElementsVisible(item.Elements, visible);
                }
            }
            finally
            {
                EnableRender(true);
            }
        }


        /// <summary>
        /// View 활성화
        /// </summary>
        public void ActivateView(PmiView view)
        {
            ActivateView(view, TimeSpan.Zero);
        }

        /// <summary>
        /// View 활성화 (전환 애니메이션 duration 지정)
        /// </summary>
        public void ActivateView(PmiView view, TimeSpan duration)
        {
            if (VIZCore == null)
            {
                return;
            }
            // A view whose core handle is null is rejected before the sequence lookup.
            if (view is null || view._View is null)
            {
                return;
            }

            // Views that IndexOf cannot find in the current sequence, such as ones kept from
            // before a resync, are ignored without error.
            int index = _viewSequence.IndexOf(view);
            if (index < 0)
            {
                return;
            }

            // The core call comes first, so if it throws, _activeViewIndex keeps its previous
            // value.
            PMI_ActivateView(view._View, duration);
            _activeViewIndex = index;
        }

        /// <summary>
        /// View 비활성화
        /// </summary>
        public void DeactivateView()
        {
            if (VIZCore == null)
            {
                return;
            }

            // The index is cleared even though no view object is checked, so the next NextView
            // starts again from the first view.
            PMI_DeactivateView();
            _activeViewIndex = -1;
        }

        /// <summary>
        /// 다음 View로 이동
        /// </summary>
        public void NextView()
        {
            NextView(TimeSpan.Zero);
        }

        /// <summary>
        /// 다음 View로 이동 (전환 애니메이션 duration 지정)
        /// </summary>
        public void NextView(TimeSpan duration)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (_viewSequence.Count == 0)
            {
                return;
            }

            // With no active view (-1) this gives 0, the first view; at the last view it reaches
            // Count and the method returns without wrapping.
            int nextIndex = _activeViewIndex + 1;

            if (nextIndex >= _viewSequence.Count)
            {
                return;
            }

            ActivateView(_viewSequence[nextIndex], duration);
        }

        /// <summary>
        /// 이전 View로 이동
        /// </summary>
        public void PreviousView()
        {
            PreviousView(TimeSpan.Zero);
        }

        /// <summary>
        /// 이전 View로 이동 (전환 애니메이션 duration 지정)
        /// </summary>
        public void PreviousView(TimeSpan duration)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (_viewSequence.Count == 0)
            {
                return;
            }

            // With no active view and three views this picks index 2, the last; from index 0 it
            // gives -1 and stops, so there is no wrap-around.
            int prevIndex = _activeViewIndex < 0
                ? _viewSequence.Count - 1
                : _activeViewIndex - 1;

            if (prevIndex < 0)
            {
                return;
            }

            ActivateView(_viewSequence[prevIndex], duration);
        }

        /// <summary>
        /// 카테고리별 표시/숨김
        /// </summary>
        public void ShowCategory(PmiCategory category, bool visible)
        {
            ShowCategory(new[] { category }, visible);
        }

        /// <summary>
        /// 여러 카테고리 동시 표시/숨김 (성능 최적화)
        /// </summary>
        public void ShowCategory(IEnumerable<PmiCategory> categories, bool visible)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (categories == null)
            {
                return;
            }

            // The HashSet drops duplicate categories and gives constant-time lookups in the
            // predicate; an empty input returns before rendering is touched.
            var set = new HashSet<PmiCategory>(categories);
            if (set.Count == 0)
            {
                return;
            }

            // Only matching elements change; elements of other categories keep their current
            // visibility.
            SetElementsVisibleWhere(element => set.Contains(element.Category), visible);
        }


        /// <summary>
        /// Type별 표시/숨김
        /// </summary>
        public void ShowType(PmiType type, bool visible)
        {
            ShowType(new[] { type }, visible);
        }

        /// <summary>
        /// 여러 Type 동시 표시/숨김
        /// </summary>
        public void ShowType(IEnumerable<PmiType> types, bool visible)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (types == null)
            {
                return;
            }

            var set = new HashSet<PmiType>(types);
            if (set.Count == 0)
            {
                return;
            }

            SetElementsVisibleWhere(element => set.Contains(element.Type), visible);
        }


        /// <summary>
        /// 특정 카테고리만 표시, 나머지는 숨김
        /// </summary>
        public void ShowOnly(PmiCategory category)
        {
            ShowOnly(new[] { category });
        }

        /// <summary>
        /// 특정 카테고리들만 표시, 나머지는 숨김
        /// </summary>
        public void ShowOnly(IEnumerable<PmiCategory> categories)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (categories == null)
            {
                return;
            }

            // Categories in keep are shown and all others hidden; an empty set returns early, so
            // nothing is hidden.
            var keep = new HashSet<PmiCategory>(categories);
            if (keep.Count == 0)
            {
                return;
            }

            EnableRender(false);
            try
            {
                foreach (var pmi in _pmiList)
                {
                    var keepList = new List<PmiElement>();
                    var hideList = new List<PmiElement>();

                    foreach (var element in pmi.Elements)
                    {
                        if (keep.Contains(element.Category))
                        {
                            keepList.Add(element);
                        }
                        else
                        {
                            hideList.Add(element);
                        }
                    }

                    // Every element of each PMI ends up in exactly one of the two lists, so after
                    // the loop all elements are either shown or hidden, one or two calls per PMI.
                    if (hideList.Count > 0)
                    {
                        pmi.SetElementsVisible(hideList, false);
                    }
                    if (keepList.Count > 0)
                    {
                        pmi.SetElementsVisible(keepList, true);
                    }
                }
            }
            finally
            {
                EnableRender(true);
            }
        }

        #region Query Methods

        /// <summary>
        /// 카테고리로 검색 (필터용)
        /// </summary>
        public IReadOnlyList<PmiElement> FromCategory(PmiCategory category)
        {
            return FromCategory(new[] { category });
        }

        /// <summary>
        /// 카테고리 다중 선택으로 검색
        /// </summary>
        public IReadOnlyList<PmiElement> FromCategory(IEnumerable<PmiCategory> categories)
        {
            // A null input gives an empty list; an empty category set also ends up empty because
            // the predicate never matches.
            if (categories == null)
            {
                return new List<PmiElement>().AsReadOnly();
            }

            var set = new HashSet<PmiCategory>(categories);
            return FindElements(element => set.Contains(element.Category));
        }


        /// <summary>
        /// 특정 Node와 연관된 PMI 찾기
        /// </summary>
        public IReadOnlyList<PmiElement> FromNode(Node node)
        {
            // A single null node gives an empty result before the overload below runs.
            if (node == null)
            {
                return new List<PmiElement>().AsReadOnly();
            }

            return FromNode(new[] { node });
        }

        public IReadOnlyList<PmiElement> FromNode(IEnumerable<Node> nodes)
        {
            if (nodes == null)
            {
                return new List<PmiElement>().AsReadOnly();
            }

            // Nodes are matched by their (EntityID, Index) pair, not by reference, so different
            // Node instances for the same node match the same elements.
            var keys = new HashSet<(int EntityID, int Index)>();
            foreach (var node in nodes)
            {
                if (node == null)
                {
                    continue;
                }
                keys.Add((node.EntityID, node.Index));
            }

            if (keys.Count == 0)
            {
                return new List<PmiElement>().AsReadOnly();
            }

            return FindElements(element =>
            {
                var node = element.OwnerNode;
                // Elements with no OwnerNode never match.
                return node is not null && keys.Contains((node.EntityID, node.Index));
            });
        }


        /// <summary>
        /// PMI Type으로 검색 (필터용)
        /// </summary>
        public IReadOnlyList<PmiElement> FromType(PmiType type)
        {
            return FromType(new[] { type });
        }

        /// <summary>
        /// PMI Type 다중 선택으로 검색
        /// </summary>
        public IReadOnlyList<PmiElement> FromType(IEnumerable<PmiType> types)
        {
            if (types == null)
            {
                return new List<PmiElement>().AsReadOnly();
            }

            var set = new HashSet<PmiType>(types);
            return FindElements(element => set.Contains(element.Type));
        }

        /// <summary>
        /// 커스텀 조건으로 검색 (조건별 필터용)
        /// </summary>
        public IReadOnlyList<PmiElement> FindElements(Func<PmiElement, bool> predicate)
        {
            // With no core or a null predicate an empty list is returned, never null, so callers
            // can always enumerate the result.
            var list = new List<PmiElement>();
            if (VIZCore == null)
            {
                return list.AsReadOnly();
            }
            if (predicate == null)
            {
                return list.AsReadOnly();
            }

            // The predicate sees elements in _pmiList order, then element order within each PMI,
            // and results keep that order.
            foreach (var element in EnumerateElements())
            {
                if (predicate(element))
                {
                    list.Add(element);
                }
            }

            return list.AsReadOnly();
        }

        #endregion

        #region Selection

        /// <summary>
        /// Elements 선택/해제 (검색결과에서 선택한 항목들 선택)
        /// PmiElement.IsSelected로 직접 확인 가능
        /// </summary>
        public void SelectElements(IEnumerable<PmiElement> elements, bool selected)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (elements == null)
            {
                return;
            }

            // Wrappers that are null or carry a null handle are skipped silently; if none remain,
            // no core call is made.
            var handles = new List<global::GalviTec.PmiElement>();
            foreach (var element in elements)
            {
                if (element is not null && element._Element is not null)
                {
                    handles.Add(element._Element);
                }
            }

            if (handles.Count == 0)
            {
                return;
            }

            // Batch update로 성능 최적화
            EnableRender(false);
            try
            {
                // All handles go to the core in one call instead of one call per element.
                PMI_SetElementsSelected(handles, selected);
            }
            finally
            {
                EnableRender(true);
            }
        }

        /// <summary>
        /// 모든 선택 해제
        /// </summary>
        public void DeselectAll()
        {
            if (VIZCore == null)
            {
                return;
            }
            // GetSelectedElements returns a filled list, so changing selection while
            // SelectElements walks it does not disturb the walk.
            SelectElements(GetSelectedElements(), false);
        }

        /// <summary>
        /// 현재 선택된 Elements 가져오기
        /// </summary>
        public IReadOnlyList<PmiElement> GetSelectedElements()
        {
            return FindElements(element => element.IsSelected);
        }

        #endregion


        // Query / 통계 도출 메서드
        /// <summary>
        /// 카테고리별 개수 조회
        /// </summary>
        public IReadOnlyDictionary<PmiCategory, int> GetCountByCategory()
        {
            // Only categories that occur get a key; a category with no elements is missing rather
            // than mapped to 0.
            var counts = new Dictionary<PmiCategory, int>();
            if (VIZCore == null)
            {
                return counts;
            }

            foreach (var element in EnumerateElements())
            {
                // TryGetValue leaves value at 0 for a new key, so two elements of one category
                // give 0+1 and then 1+1, a count of 2.
                counts.TryGetValue(element.Category, out int value);
                counts[element.Category] = value + 1;
            }
            return counts;
        }

        /// <summary>
        /// Type별 개수 조회
        /// </summary>
        public IReadOnlyDictionary<PmiType, int> GetCountByType()
        {
            var counts = new Dictionary<PmiType, int>();
            if (VIZCore == null)
            {
                return counts;
            }

            foreach (var element in EnumerateElements())
            {
                counts.TryGetValue(element.Type, out int value);
                counts[element.Type] = value + 1;
            }
            return counts;
        }

        #region Color


        /// <summary>
        /// 카테고리별 단일 색상 적용 (트리에서 카테고리 선택했을 때)
        /// </summary>
        public void ColorByCategory(PmiCategory category, Color color)
        {
            // Wraps the pair in a one-entry map so both overloads share the same loop.
            var map = new Dictionary<PmiCategory, Color> { { category, color } };
            ColorByCategory(map);
        }

        /// <summary>
        /// 카테고리별 색상 맵 적용
        /// </summary>
        public void ColorByCategory(IReadOnlyDictionary<PmiCategory, Color> colorMap)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (colorMap == null || colorMap.Count == 0)
            {
                return;
            }

            EnableRender(false);
            try
            {
                foreach (var element in EnumerateElements())
                {
                    // Elements whose category is not in the map keep their current style; matched
                    // ones get the same color on line, mesh and text before Apply.
                    if (colorMap.TryGetValue(element.Category, out var color))
                    {
                        element.CustomStyle.LineColor = color;
                        element.CustomStyle.MeshColor = color;
                        element.CustomStyle.TextColor = color;
                        element.CustomStyle.Apply();
                    }
                }
            }
            finally
            {
                EnableRender(true);
            }
        }

        /// <summary>
        /// 컬러 초기화 (원래 색상으로 복귀)
        /// </summary>
        public void ResetColors()
        {
            // Passes a null color, which ApplyElementsColor writes into all three color fields of
            // every element's CustomStyle.
            ApplyElementsColor(EnumerateElements(), null);
        }

        /// <summary>
        /// 선택된 Elements에만 색상 적용
        /// </summary>
        public void SetElementsColor(IEnumerable<PmiElement> elements, Color color)
        {
            ApplyElementsColor(elements, color);
        }

        /// <summary>
        /// 선택된 Elements 색상 초기화
        /// </summary>
        public void ResetElementsColor(IEnumerable<PmiElement> elements)
        {
            ApplyElementsColor(elements, null);
        }


        /// <summary>
        /// Lazy iterator over the live lists; changing _pmiList while it is enumerated makes the
        /// List enumerator throw InvalidOperationException.
        /// </summary>
        private IEnumerable<PmiElement> EnumerateElements()
        {
            foreach (var pmi in _pmiList)
            {
                foreach (var element in pmi.Elements)
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Sets the line, mesh and text colors to the same value, which may be null, then calls
        /// Apply on each element separately.
        /// </summary>
        private void ApplyElementsColor(IEnumerable<PmiElement> elements, Color? color)
        {
            if (VIZCore == null)
            {
                return;
            }

            if (elements == null)
            {
                return;
            }

            // The try/finally runs EnableRender(true) even if setting a style throws, so rendering
            // is not left disabled.
            EnableRender(false);
            try
            {
                foreach (var element in elements)
                {
                    if (element is null)
                    {
                        continue;
                    }

                    element.CustomStyle.LineColor = color;
                    element.CustomStyle.MeshColor = color;
                    element.CustomStyle.TextColor = color;
                    element.CustomStyle.Apply();
                }
            }
            finally
            {
                EnableRender(true);
            }
        }

        #endregion


        /// <summary>
        /// Per-PMI 배치로 가시성을 설정한다. 호출자와 Render lock 처리 해둠.
        /// </summary>
        private void SetElementsVisibleWhere(Func<PmiElement, bool> predicate, bool visible)
        {
            // No VIZCore check here; ShowCategory and ShowType do that check before calling.
            EnableRender(false);
            try
            {
                foreach (var pmi in _pmiList)
                {
                    var matched = new List<PmiElement>();

                    foreach (var element in pmi.Elements)
                    {
                        if (predicate(element))
                        {
                            matched.Add(element);
                        }
                    }

                    // PMIs with no matching element are skipped, so SetElementsVisible is never
                    // called with an empty list.
                    if (matched.Count > 0)
                    {
                        pmi.SetElementsVisible(matched, visible);
                    }
                }
            }
            finally
            {
                EnableRender(true);
            }
        }
    }
}

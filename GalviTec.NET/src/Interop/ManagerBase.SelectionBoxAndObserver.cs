/*
 * Keeps registries over the engine's spaces and shapes. Selection boxes are box spaces created
 * through SpaceManager and stored in _DicSpace under IDs from _SpaceID; each call returns a new
 * wrapper bound to the ID. Observers live in _DicObserver with IDs from _ObserverID. Each
 * observer's figure shapes are found through a per-ID Category with a reserved prefix, which also
 * lets shape enumeration skip zone, generic and observer shapes. Shape edits are wrapped in a
 * counted CommandManager lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GalviTec.NET.Utility.Generic;

namespace GalviTec.NET.Interop
{
    /// <summary>SelectionBox, Zone, ObserverManager가 공유하는 3차원 공간 도형 내부 상태입니다.</summary>
    public partial class ManagerBase
    {
        /// <summary>
        /// Builds a new wrapper for each registered space on every call, in the dictionary's
        /// enumeration order.
        /// </summary>
        internal List<GalviTec.NET.Data.SelectionBox> SELECTIONBOX_List()
        {
            List<GalviTec.NET.Data.SelectionBox> lstBox = new List<GalviTec.NET.Data.SelectionBox>();

            foreach (KeyValuePair<int, Space> sp in _DicSpace)
            {
                GalviTec.NET.Data.SelectionBox b = new GalviTec.NET.Data.SelectionBox(VIZCore, sp.Value);
                b._ID = sp.Key;
                lstBox.Add(b);
            }
            return lstBox;
        }

        /// <summary>
        /// Registers the new space under the current _SpaceID and then advances it. Clear does not
        /// reset the counter, so IDs are not handed out twice.
        /// </summary>
        internal GalviTec.NET.Data.SelectionBox SELECTIONBOX_Add(float minX, float minY, float minZ, float maxX, float maxY, float maxZ,
            Color face, Color line, string title)
        {
            BoundingBox3 bb = new BoundingBox3(minX, minY, minZ, maxX, maxY, maxZ);
            Space sp = VIZCore.SpaceManager.CreateBoxSpace(title, bb);
            sp.FaceFillColor = new Color4(face);
            sp.BoundaryStrokeColor = new Color4(line);
            sp.Name = title;

            GalviTec.NET.Data.SelectionBox b = new GalviTec.NET.Data.SelectionBox(VIZCore, sp);
            b._ID = _SpaceID;
            _SpaceID++;

            _DicSpace.Add(b.ID, sp);
            return b;
        }

        /// <summary>
        /// Same as the coloured overload, except the space keeps its default colours.
        /// </summary>
        internal GalviTec.NET.Data.SelectionBox SELECTIONBOX_Add(float minX, float minY, float minZ, float maxX, float maxY, float maxZ, string title)
        {
            BoundingBox3 bb = new BoundingBox3(minX, minY, minZ, maxX, maxY, maxZ);
            Space sp = VIZCore.SpaceManager.CreateBoxSpace(title, bb);
            sp.Name = title;
            GalviTec.NET.Data.SelectionBox b = new GalviTec.NET.Data.SelectionBox(VIZCore, sp);
            b._ID = _SpaceID;
            _SpaceID++;
            _DicSpace.Add(b.ID, sp);
            return b;
        }

        /// <summary>
        /// Each ID goes through the indexer, so an unknown ID throws KeyNotFoundException. IDs
        /// processed before it are already gone from _DicSpace, while their spaces have not yet
        /// reached DeleteSpaces.
        /// </summary>
        internal void SELECTIONBOX_Delete(List<int> selBoxes)
        {
            List<Space> sps = new List<Space>();
            foreach (int id in selBoxes)
            {
                sps.Add(_DicSpace[id]);
                _DicSpace.Remove(id);
            }
            VIZCore.SpaceManager.DeleteSpaces(sps);
        }

        /// <summary>
        /// Deletes every space in SpaceManager, not only the registered boxes, and only while a
        /// file is open. The registry is emptied either way.
        /// </summary>
        internal void SELECTIONBOX_Clear()
        {
            if (VIZCore != null && IsFileOpenedSafe())
            {
                VIZCore.SpaceManager.DeleteSpaces(VIZCore.SpaceManager.Spaces);
            }
            _DicSpace.Clear();
        }

        internal GalviTec.NET.Data.SelectionBox SELECTIONBOX_Get(int id)
        {
            Space sp;
            if (_DicSpace.TryGetValue(id, out sp))
            {
                GalviTec.NET.Data.SelectionBox b = new GalviTec.NET.Data.SelectionBox(VIZCore, sp);
                b._ID = id;
                return b;
            }

            return null;
        }

        /// <summary>
        /// Applies to all spaces in SpaceManager, whether registered or not.
        /// </summary>
        internal void SELECTIONBOX_Show(bool visible)
        {
            VIZCore.SpaceManager.SetSpacesVisible(VIZCore.SpaceManager.Spaces, visible);
        }

        /// <summary>
        /// The per-ID accessors from here on use the _DicSpace indexer, so an unknown ID throws
        /// KeyNotFoundException. SELECTIONBOX_Get is the lookup that returns null instead.
        /// </summary>
        internal void SELECTIONBOX_Show(int id, bool visible)
        {
            _DicSpace[id].IsVisible = visible;
        }

        internal bool SELECTIONBOX_GetVisibleStatus(int id)
        {
            return _DicSpace[id].IsVisible;
        }

        internal void SELECTIONBOX_SetFaceColor(int id, Color color)
        {
            _DicSpace[id].FaceFillColor = new Color4(color);
        }

        internal void SELECTIONBOX_SetLineColor(int id, Color color)
        {
            _DicSpace[id].BoundaryStrokeColor = new Color4(color);
        }

        internal void SELECTIONBOX_SetColor(int id, Color face, Color line)
        {
            _DicSpace[id].FaceFillColor = new Color4(face);
            _DicSpace[id].BoundaryStrokeColor = new Color4(line);
        }

        internal List<GalviTec.NET.Data.Node> SELECTIONBOX_GetObject(int id, GalviTec.NET.Data.BoundBoxSearchOption option, bool visibleOnly, bool partType)
        {
            return SELECTIONBOX_GetObject(_DicSpace[id], option, visibleOnly, partType);
        }

        internal void SELECTIONBOX_SetSize(int id, float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
        {
            _DicSpace[id].BoundingBox = new BoundingBox3(minX, minY, minZ, maxX, maxY, maxZ);
        }

        internal void SELECTIONBOX_Select(int id)
        {
            _DicSpace[id].IsSelected = true;
        }

        internal void SELECTIONBOX_Select(bool selection)
        {
            VIZCore.SpaceManager.SelectSpaces(VIZCore.SpaceManager.Spaces, selection);
        }

        internal void SELECTIONBOX_Select(List<int> ids, bool selection)
        {
            List<Space> tarSps = new List<Space>();
            foreach (int id in ids)
            {
                tarSps.Add(_DicSpace[id]);
            }
            VIZCore.SpaceManager.SelectSpaces(tarSps, selection);
        }

        /// <summary>
        /// Each selected space is mapped back to its ID by a reference search through _DicSpace. A
        /// space that is not registered yields the default pair with key 0 and is dropped; an entry
        /// stored under 0 would be dropped the same way.
        /// </summary>
        internal List<int> SELECTIONBOX_GetSelectedItems()
        {
            return VIZCore.SpaceManager.Spaces
                .Where(x => x.IsSelected)
                .Select(x => _DicSpace.FirstOrDefault(y => y.Value == x).Key)
                .Where(key => key != 0)
                .ToList();
        }

        internal void SELECTIONBOX_SetLabel(int id, string label)
        {
            _DicSpace[id].Name = label;
        }

        internal string SELECTIONBOX_GetLabel(int id)
        {
            return _DicSpace[id].Name;
        }

        // == Zone/Observer/SelectionBox가 공용으로 쓰는 Shape 격리 공통 헬퍼 ==

        // 다른 Manager(Generic/Zone/Observer)가 소유한 Category인지 판별한다.
        // 저장된 문서에는 해당 Category가 남아 있으므로 SelectionBox에서 예외 제외(Skip)에 사용한다.
        internal static bool SHAPE_IsOwnedByOtherManager(Shape shape)
        {
            // A null shape or an empty Category counts as a user shape. Comparisons are ordinal,
            // so case must match exactly.
            if (shape == null) return false;
            string category = shape.Category;
            if (string.IsNullOrEmpty(category)) return false;
            return string.Equals(category, ZONE_SHAPE_CATEGORY, StringComparison.Ordinal)
                || GenericStyle.IsOwnedCategory(category)
                || OBSERVER_IsFigureCategory(category);
        }

        // SelectionBox 열거 대상: Zone/Generic/Observer 소유 Shape를 제외한다.
        internal IEnumerable<Shape> SHAPE_UserShapes()
        {
            return VIZCore.ShapeManager.Shapes.Where(s => !SHAPE_IsOwnedByOtherManager(s));
        }

        // 등록된 관찰자. 레지스트리 _DicObserver를 ID 기준으로 조회한다.
        internal GalviTec.NET.Utility.ObserverEntry OBSERVER_Get(int id)
        {
            // Returns null for an unknown ID.
            GalviTec.NET.Utility.ObserverEntry entry;
            return _DicObserver.TryGetValue(id, out entry) ? entry : null;
        }

        internal bool OBSERVER_Contains(int id)
        {
            return _DicObserver.ContainsKey(id);
        }

        internal List<int> OBSERVER_GetIDs()
        {
            // Returns a sorted copy; changing it does not affect the registry.
            List<int> ids = new List<int>(_DicObserver.Keys);
            ids.Sort();
            return ids;
        }

        internal int OBSERVER_Register(GalviTec.NET.Utility.ObserverEntry entry)
        {
            // A null entry gives -1. Otherwise the entry's ID is overwritten with the counter,
            // which is then advanced; after ClearRegistry the first registration gets 1 and the
            // next gets 2.
            if (entry == null) return -1;
            entry.ID = _ObserverID++;
            _DicObserver.Add(entry.ID, entry);
            return entry.ID;
        }

        internal bool OBSERVER_Unregister(int id)
        {
            if (!_DicObserver.ContainsKey(id)) return false;
            _DicObserver.Remove(id);
            return true;
        }

        /// <summary>
        /// Resetting the counter to 1 lets IDs from before the clear be handed out again.
        /// </summary>
        internal void OBSERVER_ClearRegistry()
        {
            _DicObserver.Clear();
            _ObserverID = 1;
        }

        // 관찰점 하나의 도형·위치표시를 소유하는 Shape 컬렉션의 고유 Category.
        // 관찰자 ID별로 구분하며 예약 접두어 OBSERVER_FIGURE_를 사용한다.
        internal static string OBSERVER_FigureCategory(int id)
        {
            return OBSERVER_FIGURE_CATEGORY_PREFIX + id.ToString();
        }

        internal static bool OBSERVER_IsFigureCategory(string category)
        {
            return !string.IsNullOrEmpty(category) &&
                   category.StartsWith(OBSERVER_FIGURE_CATEGORY_PREFIX, StringComparison.Ordinal);
        }

        // 종류 구분 없이 OBSERVER_FIGURE_{id} Category를 검사해 소유 ID를 추출한다.
        // OBSERVER_FIGURE_ 뒤 문자열을 정수로 해석하지 못하면 -1을 반환한다.
        internal static int OBSERVER_FigureIDFromCategory(string category)
        {
            // Prefix plus "7" gives 7. Prefix plus "7a", or nothing after the prefix, fails
            // int.TryParse and gives -1, as does a category without the prefix.
            if (!OBSERVER_IsFigureCategory(category)) return -1;
            string rest = category.Substring(OBSERVER_FIGURE_CATEGORY_PREFIX.Length);
            int id;
            if (!int.TryParse(rest, out id)) return -1;
            return id;
        }

        // 해당 관찰점의 도형·위치표시로 등록된 Shape 컬렉션을 열거한다.
        internal List<Shape> OBSERVER_FigureShapes(int id)
        {
            // Returns an empty list when no file is open. Shapes rejected by ZONE_IsShapeAlive are
            // skipped, and an exception during enumeration is swallowed, keeping whatever was
            // collected so far.
            List<Shape> shapes = new List<Shape>();
            if (VIZCore == null || !IsFileOpenedSafe()) return shapes;
            string category = OBSERVER_FigureCategory(id);
            try
            {
                foreach (Shape s in VIZCore.ShapeManager.Shapes)
                {
                    if (!ZONE_IsShapeAlive(s)) continue;
                    if (string.Equals(s.Category, category, StringComparison.Ordinal)) shapes.Add(s);
                }
            }
            catch (Exception) { }
            return shapes;
        }

        // 관찰점 도형·위치표시의 Visible을 렌더링 잠금 구간에서 일괄 전환한다.
        internal void OBSERVER_ShowFigureShapes(int id, bool visible)
        {
            List<Shape> shapes = OBSERVER_FigureShapes(id);
            if (shapes.Count == 0) return;
            // UnlockRender runs in finally, so a throwing setter cannot leave rendering locked.
            VIZCore.LockRender();
            try
            {
                foreach (Shape s in shapes) s.IsVisible = visible;
            }
            finally { VIZCore.UnlockRender(); }
        }

        // 해당 관찰점의 도형·위치표시 Shape를 모두 삭제한다.
        internal void OBSERVER_DeleteFigureShapes(int id)
        {
            List<Shape> shapes = OBSERVER_FigureShapes(id);
            if (shapes.Count == 0) return;
            // Deletion runs inside the counted edit lock. An exception from DeleteShapes is
            // swallowed and the lock is still released.
            OBSERVER_BeginShapeEdit();
            try
            {
                VIZCore.ShapeManager.DeleteShapes(shapes);
            }
            catch (Exception) { }
            finally { OBSERVER_EndShapeEdit(); }
        }

        // Shape 수정 구간에서 CommandManager를 잠근다. 중첩 호출은 횟수로 관리한다.
        internal void OBSERVER_BeginShapeEdit()
        {
            // With no open file the call neither counts nor locks. Only the step from 0 to 1 calls
            // Lock; nested calls just raise the count.
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            _ObserverCommandLock++;
            if (_ObserverCommandLock > 1) return;
            try { VIZCore.CommandManager.Lock(); }
            catch (Exception) { }
        }

        internal void OBSERVER_EndShapeEdit()
        {
            // Calls made while the count is 0 are ignored, and only the step from 1 to 0 calls
            // Unlock. The count changes even if Lock or Unlock throws, since those exceptions are
            // swallowed.
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            if (_ObserverCommandLock == 0) return;
            _ObserverCommandLock--;
            if (_ObserverCommandLock > 0) return;
            try { VIZCore.CommandManager.Unlock(); }
            catch (Exception) { }
        }

        // 현재 관찰 지점 강조색(`SelectedColor`): 원본 색을 채널별로 흰색 쪽으로
        // 60% 선형 보간해 밝은 톤으로 표시한다. 알파는 보존한다.
        internal static Color OBSERVER_SelectedColor(Color color)
        {
            // Integer division truncates: R 100 gives 100 + 155*6/10 = 193, R 0 gives 153 and R
            // 255 stays 255, so every channel stays within 0..255.
            return Color.FromArgb(
                color.A,
                color.R + (255 - color.R) * 6 / 10,
                color.G + (255 - color.G) * 6 / 10,
                color.B + (255 - color.B) * 6 / 10);
        }
    }
}

/*
 * Holds a pair of selection boxes and an optional division axis, and answers whether either box's
 * ID appears in a list of IDs. Set fills the pair, Clear empties both slots and resets the axis to
 * NONE, and Contains returns false whenever both slots are null.
 */
using System.Collections.Generic;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    internal class SelectionBoxGroup
    {

        /// <summary>
        /// Axis along which the pair is divided; NONE means no axis was given.
        /// </summary>
        public enum DivisionAxis
        {
            /// <summary>
            /// 設定なし
            /// </summary>
            NONE = 0,
            /// <summary>
            /// X 軸
            /// </summary>
            X = 1,
            /// <summary>
            /// Y 軸
            /// </summary>
            Y = 2,
            /// <summary>
            /// Z 軸
            /// </summary>
            Z = 3,
            /// <summary>
            /// 任意軸
            /// </summary>
            CUSTOM = 4
        }
        private SelectionBox _Item1;
        private SelectionBox _Item2;
        private DivisionAxis _Axis;
        public SelectionBox Item1 { get { return _Item1; } }
        public SelectionBox Item2 { get { return _Item2; } }
        public DivisionAxis Axis { get { return _Axis; } }
        public SelectionBoxGroup()
        {
            _Item1 = null;
            _Item2 = null;
            _Axis = DivisionAxis.NONE;
        }
        /// <summary>
        /// Leaves the current axis unchanged, so after Clear a pair set this way reports NONE.
        /// </summary>
        public void Set(SelectionBox item1, SelectionBox item2)
        {
            _Item1 = item1;
            _Item2 = item2;
        }
        public void Set(SelectionBox item1, SelectionBox item2, DivisionAxis axis)
        {
            _Item1 = item1;
            _Item2 = item2;
            _Axis = axis;
        }
        /// <summary>
        /// True only when both slots are null; a single filled slot still counts for Contains.
        /// </summary>
        public bool IsNull()
        {
            if (Item1 == null && Item2 == null)
            {
                return true;
            }
            return false;
        }
        public void Clear()
        {
            _Item1 = null;
            _Item2 = null;
            _Axis = DivisionAxis.NONE;
        }
        public bool Contains(List<int> items)
        {
            if (IsNull())
            {
                //ペアが登録されていない場合は含まれない。
                return false;
            }
            bool ans = false;
            // Stops at the first list entry that matches either slot's ID, and an empty list gives
            // false. For example, items {3, 7} with Item2.ID 7 returns true on the second entry.
            foreach (int item in items)
            {
                if (Item1 != null && item == Item1.ID)
                {
                    ans = true;
                    break;
                }
                if (Item2 != null && item == Item2.ID)
                {
                    ans = true;
                    break;
                }
            }
            return ans;
        }

    }

}

/*
 * Wraps an interop NodeGroup so callers can read and change one group of the scene without
 * tracking its lifetime themselves. Every property first asks the wrapped group whether it is
 * still valid. When it is not, getters return a neutral value and setters do nothing, so a stale
 * wrapper never reaches the interop object. Parent, child groups and child nodes are wrapped again
 * on each read, so two reads give different objects for the same group.
 */
using System.Collections.Generic;
using System.Linq;

using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// グループの情報にアクセスするためのクラスです。
    /// </summary>
    public class GroupItem : VIZCoreBase
    {
        #region public property

        /// <summary>
        /// グループのバウンディングボックスを取得します。
        /// グループが無効な場合はゼロのボックスを返します。
        /// </summary>
        public BoundBox3D BoundingBox
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    // An invalid group yields a default-constructed box rather than null, so
                    // callers can read it without a null check.
                    return new BoundBox3D();
                }
                return new BoundBox3D(this._NodeGroup.BoundingBox);
            }
        }

        /// <summary>
        /// グループの階層の深さ（入れ子数）を取得します。
        /// </summary>
        public uint Depth
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    return 0;
                }
                return this._NodeGroup.Depth;
            }
        }

        /// <summary>
        /// グループが選択されているかどうかを取得、または設定します。
        /// グループが無効な場合は常に未選択の false を返します。
        /// </summary>
        public bool IsSelected
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    return false;
                }
                return this._NodeGroup.IsSelected ? true : false;
            }
            set
            {
                if (!_NodeGroup.IsValid)
                {
                    return;
                }
                this._NodeGroup.IsSelected = value;
            }
        }

        /// <summary>
        /// グループがアクセス可能な状態かどうかを取得します。
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this._NodeGroup.IsValid;
            }
        }

        /// <summary>
        /// グループ名を取得、または設定します。
        /// </summary>
        public string Name
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    return string.Empty;
                }
                return this._NodeGroup.Name;
            }
            set
            {
                if (!_NodeGroup.IsValid)
                {
                    return;
                }
                this._NodeGroup.Name = value;
            }
        }

        /// <summary>
        /// 親グループを取得します。
        /// </summary>
        public GroupItem Parent
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    return null;
                }
                // A valid group at the top of the hierarchy has no parent and also gets null here.
                // Null alone therefore does not tell a root apart from an invalid group.
                if (this._NodeGroup.Parent == null)
                {
                    return null;
                }
                return new GroupItem(this.VIZCtrl, this._NodeGroup.Parent);
            }
        }

        /// <summary>
        /// 子グループのリストを取得します。
        /// </summary>
        public List<GroupItem> Groups
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    return new List<GroupItem>();
                }
                // Each call builds a new list of new wrappers. Adding to or removing from the
                // returned list does not change the group.
                return this._NodeGroup.Groups.Select(g => new GroupItem(this.VIZCtrl, g)).ToList();
            }
        }

        /// <summary>
        /// 子ノードのリストを取得します。
        /// </summary>
        public List<Node> Nodes
        {
            get
            {
                if (!_NodeGroup.IsValid)
                {
                    return new List<Node>();
                }
                // Child nodes are wrapped with the core from the base class, while child groups
                // above are wrapped with the control itself.
                return this._NodeGroup.Nodes.Select(n => new Node(this.VIZCore, n)).ToList();
            }
        }
        #endregion

        #region internal field

        internal GalviTecControl VIZCtrl = null;
        internal NodeGroup _NodeGroup;

        #endregion

        #region internal constructor

        /// <summary>
        /// The core passed to the base class is read from the control, so the control must be
        /// non-null when a wrapper is built.
        /// </summary>
        internal GroupItem(GalviTecControl ctrl, NodeGroup nodeGroup) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            this._NodeGroup = nodeGroup;
        }

        #endregion
    }
}

/*
 * Runs a "plastic" display mode in which nodes are drawn through an override color with alpha 0.5
 * on the active view. Setting Enable routes through SetPlasticMode and then Render. Turning the
 * mode on clears the XRay and Transparent flags, sets the override alpha and re-applies the color
 * type. Turning it off clears the node set and removes the override. Select and GetSelectedNode
 * act only while the mode is on, and the display target is kept in step with the control's View.
 */
using System.Collections.Generic;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public class PlasticManager : ManagerBase
    {
        /// <summary>
        /// コントロールインスタンスへの参照
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// White at half opacity, placed on the active view as its override alpha while plastic
        /// mode is on.
        /// </summary>
        internal static Color4 PlasticModeColorAlpha { get; } = new Color4(1F, 1F, 1F, 0.5F);

        /// <summary>
        /// プラスチックモードの切り替えを行います。
        /// </summary>
        /// <param name="Enable">TRUEでプラスチックモードを有効にします。</param>
        private void SetPlasticMode(bool Enable)
        {
            if (VIZCore == null)
                return;

            if (Enable)
            {
                // These write the fields rather than the Enable properties, so
                // XRayManager.SetXRayMode is not run, and its off branch cannot null the override
                // alpha set just below.
                VIZCtrl.View.XRay._Enable = false;
                VIZCtrl.View.Transparent._Enable = false;
                VIZCore.ViewManager.ActiveView.OverrideColorAlpha = PlasticModeColorAlpha;

                // 現在の色設定を反映
                OVERRIDECOLOR_ApplyColorType(ColorType == PlasticColorTypes.SELECTION_COLOR, Color3.Red);
            }
            else
            {
                // The node set is emptied before the override is dropped, so the next enable
                // starts with no nodes.
                this.Clear();
                VIZCore.ViewManager.ActiveView.OverrideColorAlpha = null;
            }
            // This runs in both branches, after the override alpha has changed.
            VIZCtrl.View.SetSelectionObject3DType();
        }

        internal bool _Enable = false;
        /// <summary>
        /// With no core, the getter reports false whatever _Enable holds, and the setter ignores
        /// the value. There is no equality check, so setting true twice runs SetPlasticMode and
        /// Render twice.
        /// </summary>
        public bool Enable
        {
            get
            {
                if (VIZCore == null)
                    return false;
                return _Enable;
            }
            set
            {
                if (VIZCore == null)
                    return;
                _Enable = value;
                this.SetPlasticMode(_Enable);
                Render();
            }
        }

        /// <summary>
        /// オーバーライド色の種類を設定または取得します。
        /// </summary>
        internal PlasticColorTypes _ColorType = PlasticColorTypes.SELECTION_COLOR;
        /// <summary>
        /// The value is stored even while the mode is off, and SetPlasticMode reads it on the next
        /// enable. While on, it is re-applied at once with fixed red as the color.
        /// </summary>
        public PlasticColorTypes ColorType
        {
            get { return this._ColorType; }
            set
            {
                this._ColorType = value;

                if (!Enable)
                    return;

                this.OVERRIDECOLOR_ApplyColorType(ColorType == PlasticColorTypes.SELECTION_COLOR, Color3.Red);
            }
        }

        /// <summary>
        /// プラスチックの表示対象を変更します。
        /// </summary>
        SelectionObject3DTypes _selectionObject3DType = SelectionObject3DTypes.SELECTED_OBJECT;
        public SelectionObject3DTypes SelectionObject3DType
        {
            get => this._selectionObject3DType;
            set
            {
                // An unchanged value returns early, so the View is not re-synchronized for
                // nothing.
                if (this._selectionObject3DType == value)
                    return;
                this._selectionObject3DType = value;
                VIZCtrl.View.SynchronizeSelectionType(value);
                VIZCtrl.View.SetSelectionObject3DType();
            }
        }

        /// <summary>
        /// プラスチックマネージャオブジェクトのインスタンスを初期化します。
        /// </summary>
        internal PlasticManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            // Every path that touches View goes through this reference, so it must be set before
            // any member is used.
            this.VIZCtrl = ctrl;
        }

        internal void FireObject3DEvent(NodeEventArgs e, Object3DManager.NodeEventKind type)
        {
            _ = Enable;
        }

        /// <summary>
        /// 指定した形状をプラスチックモードで表示します。
        /// </summary>
        /// <param name="nodes">プラスチックモードで表示する形状のリストです。</param>
        /// <param name="selection">TRUEの場合は選択、FALSEの場合は選択解除を行います。</param>
        /// <param name="pivot">TRUEの場合は計算の原点を移動します。</param>
        public void Select(List<Node> nodes, bool selection, bool pivot = false)
        {
            if (VIZCore == null)
                return;

            if (nodes == null)
                return;

            if (nodes.Count == 0)
                return;

            if (!Enable)
                return;

            this.OVERRIDECOLOR_Select(nodes, selection, pivot, ColorType == PlasticColorTypes.SELECTION_COLOR, this.VIZCtrl);
        }

        /// <summary>
        /// 現在プラスチックで表示中の形状のリストを取得します。
        /// </summary>
        /// <returns>プラスチックで表示中の形状の一覧。</returns>
        public List<Node> GetSelectedNode()
        {
            // Returns null rather than an empty list while the mode is off, so callers must check
            // for null.
            if (!Enable)
                return null;

            return this.OVERRIDECOLOR_GetSelectedNodes();
        }

        /// <summary>
        /// 現在プラスチック表示中の形状をクリアします。
        /// </summary>
        public void Clear()
        {
            // There is no Enable check here, so this runs in either state. SetPlasticMode also
            // calls it when turning the mode off.
            this.OVERRIDECOLOR_Clear(this.VIZCtrl);
        }
    }
}

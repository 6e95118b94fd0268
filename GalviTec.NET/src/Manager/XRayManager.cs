/*
 * Runs an XRay display mode in which nodes are drawn through a very faint override alpha picked
 * from AlphaLevel on the active view. Setting Enable stores the flag, then, if a core exists,
 * calls SetXRayMode and Render. Turning the mode on clears the Plastic and Transparent flags,
 * picks the alpha and re-applies the color type with the selection color from the control's
 * settings. Turning it off clears the node set and removes the override. EdgeRendering reads the
 * active view's edge mode as a bool and hands writes to the base class.
 */
using System.Collections.Generic;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    using EdgeRenderingMode = GalviTec.EdgeRenderingMode;
    public class XRayManager : ManagerBase
    {
        /// <summary>
        /// コントロールインスタンスへの参照
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Only RGB and the base are taken from here, because SetXRayMode always replaces A
        /// according to AlphaLevel.
        /// </summary>
        internal static Color4 XRayModeColorAlpha { get; } = new Color4(1F, 1F, 1F, 0.02F);

        /// <summary>
        /// XRAYモードの切り替えを行います。
        /// </summary>
        /// <param name="Enable">TRUEでXRAYモードを有効にします。</param>
        private void SetXRayMode(bool Enable)
        {
            if (VIZCore == null)
                return;

            if (Enable)
            {
                // These write the fields rather than the properties, so
                // PlasticManager.SetPlasticMode is skipped, and its off branch cannot clear nodes
                // or null the alpha set below.
                VIZCtrl.View.Plastic._Enable = false;
                VIZCtrl.View.Transparent._Enable = false;
                var color = XRayModeColorAlpha;
                // AlphaLevel is read only here, so changing it while the mode is on has no effect
                // until Enable is set again. For example, Level1 gives 0.005 and Level5 gives
                // 0.08. Levels 1 to 5 double each step, and an unknown level falls back to 0.02,
                // the same as Level3.
                switch (AlphaLevel)
                {
                    case AlphaLevel.Level1:
                        color.A = 0.005F;
                        break;
                    case AlphaLevel.Level2:
                        color.A = 0.01F;
                        break;
                    case AlphaLevel.Level3:
                        color.A = 0.02F;
                        break;
                    case AlphaLevel.Level4:
                        color.A = 0.04F;
                        break;
                    case AlphaLevel.Level5:
                        color.A = 0.08F;
                        break;
                    case AlphaLevel.Level6:
                        color.A = 0.1F;
                        break;
                    default:
                        color.A = 0.02F;
                        break;
                }

                VIZCore.ViewManager.ActiveView.OverrideColorAlpha = color;

                // 現在の色設定を反映
                SettingItems settings = VIZCtrl.GetSetting();
                // The selection color is read fresh from the settings at each call, with each
                // component cast to float.
                var selectioncolor = new Color3((float)settings.SelectionColor.R, (float)settings.SelectionColor.G, (float)settings.SelectionColor.B);
                OVERRIDECOLOR_ApplyColorType(ColorType == XRayColorTypes.SELECTION_COLOR, selectioncolor);
            }
            else
            {
                this.Clear();
                VIZCore.ViewManager.ActiveView.OverrideColorAlpha = null;
            }
            // This runs in both branches, after the override alpha has changed.
            VIZCtrl.View.SetSelectionObject3DType();

        }

        internal bool _Enable = false;

        /// <summary>
        /// The value is stored before the core check, so the getter can report true when there is
        /// no core. In that case Select still returns at its own core check.
        /// </summary>
        public bool Enable
        {
            get { return _Enable; }
            set
            {
                this._Enable = value;
                if (VIZCore == null)
                    return;
                this.SetXRayMode(_Enable);
                Render();
            }
        }

        /// <summary>
        /// The value is stored even while the mode is off, and SetXRayMode reads it on the next
        /// enable.
        /// </summary>
        internal XRayColorTypes _ColorType = XRayColorTypes.SELECTION_COLOR;
        public XRayColorTypes ColorType
        {
            get { return this._ColorType; }
            set
            {
                this._ColorType = value;

                if (!Enable)
                    return;

                // Unlike plastic mode, the color comes from the user's SelectionColor setting
                // rather than a fixed red.
                SettingItems settings = VIZCtrl.GetSetting();
                var selectioncolor = new Color3((float)settings.SelectionColor.R, (float)settings.SelectionColor.G, (float)settings.SelectionColor.B);
                this.OVERRIDECOLOR_ApplyColorType(ColorType == XRayColorTypes.SELECTION_COLOR, selectioncolor);
            }
        }

        /// <summary>
        /// XRAYの表示対象を変更します。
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

        public bool EdgeRendering
        {
            get
            {
                // Only Visible gives true. Selectable, the raw value 2 and any other mode give
                // false.
                bool bRet = false;
                EdgeRenderingMode eger = VIZCore.ViewManager.ActiveView.EdgeRenderingMode;
                switch (eger)
                {
                    case EdgeRenderingMode.Selectable:
                        {
                            bRet = false;
                        }
                        break;
                    case EdgeRenderingMode.Visible:
                        {
                            bRet = true;
                        }
                        break;
                    case (EdgeRenderingMode)2: // VisibleWithHiddenLine
                        {
                            bRet = false;
                        }
                        break;
                    default:
                        {
                            bRet = false;
                        }
                        break;
                }
                return bRet;
            }
            set
            {
                // The bool goes to the base class, and the view mode that results is read back by
                // the getter.
                this.VIEW_EdgeRenderingMode(value);
            }
        }

        /// <summary>
        /// 透明度レベルを設定または取得します。
        /// </summary>
        public AlphaLevel AlphaLevel { get; set; } = AlphaLevel.Level3;

        /// <summary>
        /// XRayマネージャオブジェクトのインスタンスを初期化します
        /// </summary>
        internal XRayManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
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
        /// 指定した形状をXRAYモードで表示します。
        /// </summary>
        /// <param name="nodes">XRAYモードで表示する形状のリストです。</param>
        /// <param name="selection">TRUEの場合は選択、FALSEの場合は選択解除を行います。</param>
        /// <param name="pivot">TRUEの場合はXRAYの計算の原点を移動します。</param>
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

            // The flag tells the base class whether the SELECTION_COLOR type is in use.
            this.OVERRIDECOLOR_Select(nodes, selection, pivot, ColorType == XRayColorTypes.SELECTION_COLOR, this.VIZCtrl);
        }

        /// <summary>
        /// 現在XRAY表示中の形状のリストを取得します。
        /// </summary>
        /// <returns>XRAYで表示中の形状の一覧。</returns>
        public List<Node> GetSelectedNode()
        {
            // Returns null rather than an empty list while the mode is off, so callers must check
            // for null.
            if (!Enable)
                return null;

            return this.OVERRIDECOLOR_GetSelectedNodes();
        }

        /// <summary>
        /// 現在XRAY表示中の形状をクリアします。
        /// </summary>
        public void Clear()
        {
            // There is no Enable check here, so this runs in either state. SetXRayMode also calls
            // it when turning the mode off.
            this.OVERRIDECOLOR_Clear(this.VIZCtrl);
        }
    }
}

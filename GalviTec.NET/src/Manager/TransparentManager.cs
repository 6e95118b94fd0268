/*
 * Manages a transparent display mode for the 3D view. Turning Enable on switches off X-ray and
 * plastic modes, gives the active view a shared override color alpha and applies the override
 * color type. Turning it off clears the override selection and removes that alpha. Selecting and
 * querying nodes go through the OVERRIDECOLOR_ helpers and do nothing while the mode is off.
 */
using System.Collections.Generic;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public class TransparentManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;
        internal bool _Enable;
        internal TransparentColorTypes _ColorType;
        SelectionObject3DTypes _selectionObject3DType;

        internal void FireObject3DEvent(NodeEventArgs e, Object3DManager.NodeEventKind type)
        {
            if (!(this.Enable)) return;
        }

        public bool Enable
        {
            get { return _Enable; }
            set
            {
                _Enable = value;
                // The flag is kept even without a core, but then no view change or render happens.
                if (VIZCore == null) return;
                SetTransparentMode(_Enable);
                Render();
            }
        }

        public TransparentColorTypes ColorType
        {
            get { return _ColorType; }
            set
            {
                _ColorType = value;
                // While disabled the value is only stored; SetTransparentMode applies it on the
                // next enable.
                if (!Enable) return;
                OVERRIDECOLOR_ApplyColorType(ColorType == TransparentColorTypes.SELECTION_COLOR, Color3.Red);
            }
        }

        public SelectionObject3DTypes SelectionObject3DType
        {
            get { return _selectionObject3DType; }
            set
            {
                // Skips resynchronizing the view when the type is unchanged.
                if (_selectionObject3DType == value) return;

                _selectionObject3DType = value;
                VIZCtrl.View.SynchronizeSelectionType(value);
                VIZCtrl.View.SetSelectionObject3DType();
            }
        }
        internal TransparentManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        public void Select(List<Node> nodes, bool selection, bool pivot = false)
        {
            if (VIZCore == null)
                return;

            if (nodes == null) return;
            if (nodes.Count == 0) return;
            if (!(this.Enable)) return;
            // The fourth argument is true only for SELECTION_COLOR.
            OVERRIDECOLOR_Select(nodes, selection, pivot, ColorType == TransparentColorTypes.SELECTION_COLOR, VIZCtrl);
        }

        public List<Node> GetSelectedNode()
        {
            // Returns null rather than an empty list while disabled, so callers must check.
            if (!(this.Enable)) return null;
            return OVERRIDECOLOR_GetSelectedNodes();
        }

        public void Clear()
        {
            OVERRIDECOLOR_Clear(VIZCtrl);
        }

        /// <summary>
        /// Static and shared by all instances; SetTransparentMode assigns it as the active view's
        /// override alpha.
        /// </summary>
        static internal Color4 TransparentModeColorAlpha { get; } = new Color4(-1.0f, -1.0f, -1.0f, 0.02f);
        void SetTransparentMode(bool Enable)
        {
            if (VIZCore == null)
                return;

            if (Enable)
            {
                // Writes the backing fields directly, bypassing those modes' property setters.
                VIZCtrl.View.XRay._Enable = false;
                VIZCtrl.View.Plastic._Enable = false;

                VIZCore.ViewManager.ActiveView.OverrideColorAlpha = TransparentModeColorAlpha;
                OVERRIDECOLOR_ApplyColorType(ColorType == TransparentColorTypes.SELECTION_COLOR, Color3.Red);
            }
            else
            {
                Clear();
                VIZCore.ViewManager.ActiveView.OverrideColorAlpha = null;
            }
            // Runs in both branches, so the view's selection type is refreshed on enable and
            // disable.
            VIZCtrl.View.SetSelectionObject3DType();
        }
    }
}

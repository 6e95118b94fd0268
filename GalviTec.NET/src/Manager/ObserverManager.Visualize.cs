/*
 * Applies a successful sight-map result to the view and removes it again. Visible nodes get the
 * style's visible color, hidden nodes its hidden color, and hit points become a point cloud capped
 * at MaxShownPoints. What was applied is kept in _ShownNodes and _ShownPointCloud so Hide can
 * restore the node colors and remove the data set, and Show calls Hide first so only one result is
 * shown at a time.
 */
using System;
using System.Collections.Generic;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility.Observer;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public partial class ObserverManager : ManagerBase
    {
        /// <summary>분석 결과를 색칠과 적중점 표시로 화면에 적용합니다.
        /// 이전에 표시한 결과는 먼저 지워집니다.</summary>
        public void Show(SightMapResult result)
        {
            if (VIZCore == null) return;
            if (result == null || !result.IsSucceeded) { LastOperationResult = OperationResult.InvalidArgument; return; }

            Hide();

            var visible = new List<Node>(result.VisibleNodes.Count);
            foreach (var hit in result.VisibleNodes) visible.Add(hit.Node);

            _ShownNodes = new List<Node>(visible.Count + result.HiddenNodes.Count);
            _ShownNodes.AddRange(visible);
            _ShownNodes.AddRange(result.HiddenNodes);

            BeginUpdate();
            try
            {
                if (visible.Count > 0) VIZCtrl.Object3D.Color.SetColor(visible, _Style.VisibleColor);
                if (result.HiddenNodes.Count > 0) VIZCtrl.Object3D.Color.SetColor(result.HiddenNodes, _Style.HiddenColor);
            }
            finally { EndUpdate(); }

            if (result.HitPoints.Count > 0)
            {
                // Every step-th point is kept, with step rounded up: 2500 points and a cap of 1000
                // give step 3 and 834 points. A cap below 1 counts as 1.
                int cap = Math.Max(1, _Style.MaxShownPoints);
                int step = (result.HitPoints.Count + cap - 1) / cap;
                var pts = new List<Vector3D>(result.HitPoints.Count / step + 1);
                for (int i = 0; i < result.HitPoints.Count; i += step) pts.Add(result.HitPoints[i]);

                // Options are copied so the data set does not share the style's object; a null
                // style entry gives default options.
                var opts = OBSERVER_CopyHitPointOptions();
                _ShownPointCloud = VIZCtrl.View.Effect.AddPointCloud(pts, null, opts);
            }
            LastOperationResult = OperationResult.Success;
        }
        /// <summary>Show 로 적용한 색칠과 적중점 표시를 삭제합니다.</summary>
        public void Hide()
        {
            if (VIZCore == null) return;
            if (_ShownNodes != null && _ShownNodes.Count > 0)
            {
                BeginUpdate();
                try { VIZCtrl.Object3D.Color.RestoreColor(_ShownNodes); }
                finally { EndUpdate(); }
            }
            _ShownNodes = null;

            // 0 means no point cloud was added.
            if (_ShownPointCloud != 0) VIZCtrl.View.Effect.RemoveDataSet(_ShownPointCloud);
            _ShownPointCloud = 0;
        }

        private DataSetOptions OBSERVER_CopyHitPointOptions()
        {
            var src = _Style.HitPointOptions;
            var out_values = new DataSetOptions();
            if (src == null) return out_values;
            out_values.Color = src.Color;
            out_values.PointSizeMm = src.PointSizeMm;
            out_values.LineWidth = src.LineWidth;
            out_values.Opacity = src.Opacity;
            out_values.AlwaysOnTop = src.AlwaysOnTop;
            out_values.ExpireMs = src.ExpireMs;
            out_values.Group = src.Group;
            return out_values;
        }
    }
}

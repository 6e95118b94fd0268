using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;
using DialogHelper = GalviTec.NET.Utility.DialogHelper;
using Node = GalviTec.Node;

namespace GalviTec.NET.Manager
{
    using CompareResult = GalviTec.NET.Data.CompareResult;
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// Wraps the core compare manager for the control. Each guarded call records its outcome in
    /// LastOperationResult. A null core gives NotInitialized, and a null node or node handle gives
    /// InvalidArgument.
    /// </summary>
    public class CompareManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl = null;

        internal NodeCompareDialog _NodeCompareDialog = null;

        internal CompareManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// 노드 비교 중인지 확인 - Check if node comparison is in progress
        /// </summary>
        public bool IsComparing
        {
            get
            {
                if (this.VIZCore == null)
                    return false;
                return this.VIZCore.CompareManager.IsComparing;
            }
        }

        /// <summary>
        /// 마지막 연산 결과 - Last operation result
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// 마지막 연산 상태 - Last operation status
        /// </summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Compare", LastOperationResult);

        /// <summary>
        /// 2개 노드를 비교 - Compare two nodes
        /// </summary>
        /// <param name="nodeCompareType">비교 타입 - Compare type</param>
        /// <param name="node1">비교할 노드 1 - Node 1 to compare</param>
        /// <param name="node2">비교할 노드 2 - Node 2 to compare</param>
        /// <returns>비교 결과 - comparison result</returns>
        public CompareResult Compare(NodeCompareType nodeCompareType, Data.Node node1, Data.Node node2)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            else if (node1 == null || node2 == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            else if (node1._Node == null || node2._Node == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            GalviTec.CompareResult compareResult =
                this.VIZCore.CompareManager.Compare((GalviTec.NodeCompareMethod)nodeCompareType, node1._Node, node2._Node);
            LastOperationResult = OperationResult.Success;

            // The core result is wrapped together with the core so it can be turned into Data.Node
            // lists such as Node1ExclusiveChildren and Node2ExclusiveChildren.
            return new Data.CompareResult(compareResult, this.VIZCore);
        }

        /// <summary>
        /// 두 모델을 같은 좌표에 기준하여 2개 노드를 비교 - Compare two nodes based on the same coordinates two models
        /// </summary>
        /// <param name="nodeCompareType">비교 타입 - Compare type</param>
        /// <param name="node1">비교할 노드 1 - Node 1 to compare</param>
        /// <param name="node2">비교할 노드 2 - Node 2 to compare</param>
        /// <param name="axis">비교 기준 축 - Comparison standard axis</param>
        /// <param name="offset">비교 모델 offset - offset of comparison model</param>
        /// <returns>비교 결과 - comparison result</returns>
        public CompareResult Compare(NodeCompareType nodeCompareType, Data.Node node1, Data.Node node2, Axis axis, float offset)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            else if (node1 == null || node2 == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            else if (node1._Node == null || node2._Node == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            // Node2's current transform is read before InnerCompareAligned overwrites it, because
            // the final position is built from it.
            Matrix4 matTransform = node2._Node.TransformMatrix;
            // Only the chosen axis gets the offset. For example, Axis.Y with offset 10 gives a
            // translation of (0, 10, 0), and the other two components stay 0.
            var translation =
                new Vector3(axis == Axis.X ? offset : 0, axis == Axis.Y ? offset : 0, axis == Axis.Z ? offset : 0);

            // The wait form is shown only after validation, so the early returns never leave it
            // open. InnerCompareAligned closes it in its finally block.
            this.VIZCtrl.InnerShowWaitForm();

            // Node2 is left at its original transform combined with the axis translation, so the
            // two models end up displayed apart along that axis.
            var result = this.InnerCompareAligned(
                nodeCompareType, node1._Node, node2._Node,
                Matrix4.CreateTranslation(translation) * matTransform);

            LastOperationResult = result != null ? OperationResult.Success : OperationResult.FailedToCompare;

            return result;
        }

        /// <summary>
        /// 1개의 노드에서만 이동된 정보가 있는 것을 가정하여, 2개 노드를 비교 - Compare two nodes, assuming that there is move information in only one node
        /// </summary>
        /// <param name="nodeCompareType">비교 타입 - Compare type</param>
        /// <param name="node1">비교할 노드 1 - Node 1 to compare</param>
        /// <param name="node2">비교할 노드 2 - Node 2 to compare</param>
        /// <returns>비교 결과 - comparison result</returns>
        public CompareResult CompareMovedNode(NodeCompareType nodeCompareType, Data.Node node1, Data.Node node2)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            else if (node1 == null || node2 == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            else if (node1._Node == null || node2._Node == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            Matrix4 matTransform = node2._Node.TransformMatrix;
            this.VIZCtrl.InnerShowWaitForm();
            // The unchanged transform of node2 is passed as the final one, so node2 returns to
            // where it was before the comparison.
            var result = this.InnerCompareAligned(nodeCompareType, node1._Node, node2._Node, matTransform);

            LastOperationResult = result != null ? OperationResult.Success : OperationResult.FailedToCompare;

            return result;
        }

        /// <summary>
        /// 2개 노드를 비교 - Compare two nodes
        /// </summary>
        /// <param name="nodeCompareType">비교 타입 - Compare type</param>
        /// <param name="node1">비교할 노드 1 - Node 1 to compare</param>
        /// <param name="node2">비교할 노드 2 - Node 2 to compare</param>
        /// <returns>비교 결과 - comparison result</returns>
        public async Task<CompareResult> CompareAsync(NodeCompareType nodeCompareType, Data.Node node1, Data.Node node2)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            else if (node1 == null || node2 == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            else if (node1._Node == null || node2._Node == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            // The cancel button on the wait form calls CancelCompareAsync, which forwards to the
            // core. The finally block closes the form whether the compare completes, is cancelled
            // or throws.
            this.VIZCtrl.InnerShowCancelableWaitForm(null, null, this.CancelCompareAsync);

            try
            {
                GalviTec.CompareResult result =
                    await this.VIZCore.CompareManager.CompareAsync(
                        (GalviTec.NodeCompareMethod)nodeCompareType, node1._Node, node2._Node);

                // LastOperationResult is set only after the awaited compare returns. If the await
                // throws, the exception reaches the caller and the earlier value stays in place.
                LastOperationResult = OperationResult.Success;

                return new Data.CompareResult(result, this.VIZCore);
            }
            finally
            {
                this.VIZCtrl.InnerCloseWaitForm();
            }
        }

        /// <summary>
        /// 2개 노드를 비교 - Compare two nodes
        /// </summary>
        /// <param name="nodeCompareType">비교 타입 - Compare type</param>
        /// <param name="node1">비교할 노드 1 - Node 1 to compare</param>
        /// <param name="node2">비교할 노드 2 - Node 2 to compare</param>
        /// <param name="progress">진행상태 - Progress</param>
        /// <returns>비교 결과 - comparison result</returns>
        public async Task<CompareResult> CompareAsync(NodeCompareType nodeCompareType, Data.Node node1, Data.Node node2, System.IProgress<int> progress)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            else if (node1 == null || node2 == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            else if (node1._Node == null || node2._Node == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            // Progress<int> captures the current synchronization context when it is constructed.
            // Because it is built before the await, the form update runs on the caller's thread. A
            // null caller progress is allowed and is only skipped.
            var viewProgress = new Progress<int>((value) =>
            {
                this.VIZCtrl.InnerUpdateProgressFormValue(value);
                progress?.Report(value);
            });

            this.VIZCtrl.InnerShowCancelableProgressForm(null, null, this.CancelCompareAsync);

            try
            {
                GalviTec.CompareResult result =
                    await this.VIZCore.CompareManager.CompareAsync(
                        (GalviTec.NodeCompareMethod)nodeCompareType, node1._Node, node2._Node, viewProgress);

                LastOperationResult = OperationResult.Success;

                return new Data.CompareResult(result, this.VIZCore);
            }
            finally
            {
                this.VIZCtrl.InnerCloseProgressForm();
            }
        }

        /// <summary>
        /// 자식 노드들 간의 차이점만 선택 - Select only the differences between child node
        /// </summary>
        /// <param name="result">비교 결과 - Comparison results</param>
        /// <param name="target">선택 대상 - Selection target</param>
        public void SelectDifferences(CompareResult result, CompareTarget target = CompareTarget.Both)
        {
            if (result == null)
                return;

            var nodes = GetTargetNodes(result, target);
            if (nodes.Count == 0)
                return;

            // Clearing first makes the selection exactly the difference nodes rather than adding
            // them to whatever was already selected.
            VIZCtrl.Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
            VIZCtrl.Object3D.Select(nodes, true, false);
        }

        /// <summary>
        /// 차이점에 맞춰 Fit - Fit to show differences
        /// </summary>
        /// <param name="result">비교 결과 - Comparison results</param>
        /// <param name="target">대상 - Target</param>
        /// <param name="margin">여백 비율 - Margin ratio</param>
        public void FitToDifferences(CompareResult result, CompareTarget target = CompareTarget.Both, double margin = 0.5)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return;
            }
            else if (result == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return;
            }
            else if (!IsCameraReadySafe())
            {
                LastOperationResult = OperationResult.ModelNotLoaded;
                return;
            }

            var nodes = GetTargetNodes(result, target);

            // An empty difference list returns without changing LastOperationResult, so it keeps
            // the value from the previous call.
            if (nodes.Count == 0)
                return;

            var fitList = nodes.Select(n => n._Node).ToList();
            // The margin ratio is passed through unchanged, and the fit is given a 500 ms time
            // span.
            this.VIZCore.ViewManager.ActiveView.Camera.Fit(
                fitList, margin, 1.0, TimeSpan.FromMilliseconds(500));
            LastOperationResult = OperationResult.Success;
        }

        /// <summary>
        /// 차이점 자식 노드만 표시 - Show only different child nodes
        /// </summary>
        /// <param name="result">비교 결과 - Comparison results</param>
        /// <param name="target">대상 - Target</param>
        public void IsolateDifferences(CompareResult result, CompareTarget target = CompareTarget.Both)
        {
            if (result == null)
                return;

            var nodes = GetTargetNodes(result, target);

            if (nodes.Count == 0)
                return;

            // Everything is hidden first so that afterwards only the difference nodes stay
            // visible.
            VIZCtrl.Object3D.Show(GalviTec.NET.Data.Object3DKind.ALL, false);   // Hide All objects
            VIZCtrl.Object3D.Show(nodes, true);
        }

        /// <summary>
        /// 비교 결과 내보내기 - Export comparison results
        /// </summary>
        /// <param name="result">비교 결과 - Comparison results</param>
        /// <param name="filePath">내보낼 파일 경로 - File path to export</param>
        /// <returns>성공 여부 - Success status</returns>
        public bool ExportResult(CompareResult result, string filePath)
        {
            if (result == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // The header is always written, so a result with no differences still produces a file
            // containing only the header line. All Node1Only rows come before all Node2Only rows.
            try
            {
                var sb = new StringBuilder();

                // 헤더 추가 - Add header
                sb.AppendLine("Category,EntityID,Index,Name,ParentIndex,ParentName,NodePath");

                // Node1에만 있는 노드들 - Nodes only in Node1
                foreach (var node in result.Node1ExclusiveChildren)
                {
                    sb.AppendLine(BuildCsvRow("Node1Only", node));
                }

                // Node2에만 있는 노드들 - Nodes only in Node2
                foreach (var node in result.Node2ExclusiveChildren)
                {
                    sb.AppendLine(BuildCsvRow("Node2Only", node));
                }

                // In .NET Framework, Encoding.UTF8 writes a byte order mark at the start of the
                // file.
                System.IO.File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch
            {
                // Every exception maps to FileWriteError, including those caused by an invalid or
                // inaccessible path.
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        /// <summary>
        /// 비교 비동기 작업 취소 - Cancel compare asynchronous operation
        /// </summary>
        public void CancelCompareAsync()
        {
            if (this.VIZCore == null)
                return;

            this.VIZCore.CompareManager.CancelCompareAsync();
        }

        /// <summary>
        /// 비교 초기화 - Reset Compare
        /// </summary>
        public void Reset()
        {
            if (this.VIZCore == null)
                return;

            // Only the displayed result is hidden. Results already returned to callers stay
            // usable.
            this.VIZCore.CompareManager.HideResult();
        }

        /// <summary>
        /// 비교 - Compare
        /// </summary>
        /// <param name="node1ExclusiveColor">Node1에만 있는 노드 표시 칼라 - Node1 exclusive color</param>
        /// <param name="node2ExclusiveColor">Node2에만 있는 노드 표시 칼라 - Node2 exclusive color</param>
        /// <param name="identicalColor">Node1, 2에 공통으로 있는 노드 표시 칼라</param>
        public void ShowResult(System.Drawing.Color node1ExclusiveColor, System.Drawing.Color node2ExclusiveColor, System.Drawing.Color identicalColor)
        {
            if (this.VIZCore == null)
                return;

            // The System.Drawing colors are converted to the core's Color4 type before being
            // passed on.
            var Node1Color = new Color4(node1ExclusiveColor);
            var Node2Color = new Color4(node2ExclusiveColor);
            var IdenticalColor = new Color4(identicalColor);
            VIZCore.CompareManager.ShowResult(Node1Color, Node2Color, IdenticalColor);
        }

        /// <summary>
        /// A new list is always returned, so callers can change it without touching the result's
        /// collections. Any unknown target value falls back to Both, with Node1 entries listed
        /// ahead of Node2 entries.
        /// </summary>
        private List<Data.Node> GetTargetNodes(CompareResult result, CompareTarget target)
        {
            switch (target)
            {
                case CompareTarget.Node1Only:
                    return new List<Data.Node>(result.Node1ExclusiveChildren);
                case CompareTarget.Node2Only:
                    return new List<Data.Node>(result.Node2ExclusiveChildren);
                case CompareTarget.Both:
                default:
                    var allNodes = new List<Data.Node>(result.Node1ExclusiveChildren);
                    allNodes.AddRange(result.Node2ExclusiveChildren);
                    return allNodes;
            }
        }

        /// <summary>
        /// The field order must match the header written in ExportResult. Only the three text
        /// fields go through escaping.
        /// </summary>
        private string BuildCsvRow(string category, Data.Node node)
        {
            // CSV 이스케이프 처리 - Escape CSV
            string escapedName = EscapeCsv(node.NodeName);
            string escapedParentName = EscapeCsv(node.GetParentName());
            string escapedPath = EscapeCsv(node.NodePath);

            return $"{category},{node.EntityID},{node.Index},{escapedName},{node.ParentIndex},{escapedParentName},{escapedPath}";
        }

        private string EscapeCsv(string value)
        {
            return Util.EscapeCsv(value);
        }

        /// <summary>
        /// Runs the comparison with each non-identity transform replaced by its inverse. It then
        /// restores node1 and always gives node2 mat2FinalTransform. Callers must show the wait
        /// form first, because this method closes it.
        /// </summary>
        private CompareResult InnerCompareAligned(
            NodeCompareType compareType,
            Node node1, Node node2,
            Matrix4 mat2FinalTransform)
        {
            Matrix4 matTransform1 = node1.TransformMatrix;
            Matrix4 matTransform2 = node2.TransformMatrix;

            bool isIdentity1 = matTransform1.IsIdentity;
            bool isIdentity2 = matTransform2.IsIdentity;

            // Rendering is paused only when some transform is going to be changed. It is
            // re-enabled in the finally block either way.
            if (!isIdentity1 || !isIdentity2)
            {
                // [Pausing all view rendering to avoid visual flicker from temporary transforms]
                EnableRender(false);
            }

            try
            {
                if (!isIdentity1)
                {
                    node1.TransformMatrix = matTransform1.Inversed();
                }
                if (!isIdentity2)
                {
                    node2.TransformMatrix = matTransform2.Inversed();
                }

                var result = this.VIZCore.CompareManager.Compare(
                    (GalviTec.NodeCompareMethod)compareType, node1, node2);

                // [Restore original positions after comparison computing has completed]
                if (!isIdentity1)
                {
                    node1.TransformMatrix = matTransform1;
                }

                // Node2 is assigned even when its transform was identity, because the caller may
                // have added an axis offset to it.
                node2.TransformMatrix = mat2FinalTransform;

                return new CompareResult(result, this.VIZCore);
            }
            finally
            {
                // [Re-activate rendering and dismiss the wait overlay]
                EnableRender(true);
                this.VIZCtrl.InnerCloseWaitForm();
            }
        }

        /// <summary>
        /// Node Compareを表示 - Show Node Compare dialogue
        /// </summary>
        public void ShowNodeCompareDialog()
        {
            // Nothing is shown when no model is open.
            if (!this.MODEL_IsOpen())
            {
                return;
            }
            // The field is passed by ref so the helper can read and set the dialog instance kept
            // by this manager.
            DialogHelper.ShowModeless<NodeCompareDialog>(
                ref _NodeCompareDialog,
                this.VIZCtrl,
                () => new NodeCompareDialog(this.VIZCtrl, this.VIZCore));
        }
    }
}

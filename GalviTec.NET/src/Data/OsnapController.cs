using System;
using System.Threading.Tasks;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 대화형 Osnap 을 진행 중인 동안 의도한 옵션으로 설정하고 지오메트리를 정확히 캡쳐할 수 있도록 합니다.
    /// </summary>
    public class OsnapController : VIZCoreBase
    {
        /// <summary>
        /// Null when built with the internal parameterless constructor or when a null controller is
        /// passed. Every member checks for that.
        /// </summary>
        internal GeometrySnapPickingController Controller;

        internal OsnapController()
            : base(null)
        {
        }

        /// <summary>
        /// With a null controller, setters only store their values and GetResultAsync returns null.
        /// </summary>
        internal OsnapController(Core vizcore, GeometrySnapPickingController controller)
            : base(vizcore)
        {
            if (controller == null)
                return;

            this.Controller = controller;
        }

        internal const string DefaultCommandText = "Osnap 할 지점을 선택하세요.";

        /// <summary>
        /// Osnap 한 위치값
        /// </summary>
        public Vector3D Position { get; private set; }

        /// <summary>
        /// Osnap 한 형상 타입
        /// </summary>
        public GeometryType GeometryType { get; private set; }

        /// <summary>
        /// Osnap 한 대상 노드
        /// </summary>
        public Node Node { get; private set; }

        /// <summary>
        /// All snap options start enabled. These defaults are not sent to the controller at
        /// construction, only when a setter runs.
        /// </summary>
        private bool _circleSnap = true;
        /// <summary>
        /// 원형 스냅 기능 사용여부\n
        /// 원을 대상으로 했을때 원 타입의 결과를 반환합니다. (중심점 확인)
        /// </summary>
        public bool CircleSnap
        {
            get
            {
                return _circleSnap;
            }
            set
            {
                _circleSnap = value;
                // Circle and cylinder snap share one controller call, so setting either one
                // resends both current values.
                Controller?.EnableCircleSnap(_circleSnap, _cylinderSnap);
            }
        }

        private bool _cylinderSnap = true;
        /// <summary>
        /// 원통형 스냅 기능 사용여부\n
        /// 원통을 대상으로 했을때 중심점 확인이 가능합니다.
        /// </summary>
        public bool CylinderSnap
        {
            get
            {
                return _cylinderSnap;
            }
            set
            {
                _cylinderSnap = value;
                Controller?.EnableCircleSnap(_circleSnap, _cylinderSnap);
            }
        }

        private bool _lineSnap = true;
        /// <summary>
        /// 선 스냅 기능 사용여부\n
        /// - 곡선을 대상으로 했을때 곡선 타입의 결과를 반환합니다.\n
        /// - VIZ 내 FLAT_SLAB에서 엣지 타입을 스냅했을때 빨간색으로 뜨고 입력되며 이런 경우 Node는 Slab에 대한 정보를 반환합니다.\n
        ///   (해당 엣지 타입을 VIZ에서는 innerEdge로 관리합니다.)
        /// </summary>
        public bool LineSnap
        {
            get
            {
                return _lineSnap;
            }
            set
            {
                _lineSnap = value;
                Controller?.EnableEdgeSnap(_lineSnap);
            }
        }

        private bool _planeSnap = true;
        /// <summary>
        /// 평면 스냅 기능 사용여부\n
        /// 평면을 대상으로 했을때 평면 타입의 결과를 반환합니다.
        /// </summary>
        public bool PlaneSnap
        {
            get
            {
                return _planeSnap;
            }
            set
            {
                _planeSnap = value;
                Controller?.EnablePlaneSnap(_planeSnap);
            }
        }

        private bool _edgeEndpointSnap = true;
        /// <summary>
        /// 지점 스냅 기능 사용여부\n
        /// 지점을 대상으로 했을때 지점 타입의 결과를 반환합니다.\n
        /// 가용타입 : 
        /// edge 양끝 점, 
        /// 곡선의 양끝 점, 
        /// 곡선 중점, 
        /// 평면의 꼭지점, 
        /// 원형of 원형cylindrical의 중심점.
        /// </summary>
        public bool EdgeEndpointSnap
        {
            get
            {
                return _edgeEndpointSnap;
            }
            set
            {
                _edgeEndpointSnap = value;
                // The three point-type options share one controller call. Each setter sends all
                // three so none of them is reset.
                Controller?.EnablePointSnap(_edgeEndpointSnap, _edgeMidpointSnap, _circleCenterSnap);
            }
        }

        private bool _edgeMidpointSnap = true;
        /// <summary>
        /// 중점 스냅 기능 사용여부\n
        /// edge 중점을 대상으로 했을때 중점 타입의 결과를 반환합니다.
        /// </summary>
        public bool EdgeMidpointSnap
        {
            get
            {
                return _edgeMidpointSnap;
            }
            set
            {
                _edgeMidpointSnap = value;
                Controller?.EnablePointSnap(_edgeEndpointSnap, _edgeMidpointSnap, _circleCenterSnap);
            }
        }

        private bool _circleCenterSnap = true;
        /// <summary>
        /// 중심점 스냅 기능 사용여부\n
        /// 원, 원통, 구, dome, knuckle 등의 중심점을 대상으로 했을때 중심점 타입의 결과를 반환합니다.
        /// </summary>
        public bool CircleCenterSnap
        {
            get
            {
                return _circleCenterSnap;
            }
            set
            {
                _circleCenterSnap = value;
                Controller?.EnablePointSnap(_edgeEndpointSnap, _edgeMidpointSnap, _circleCenterSnap);
            }
        }

        private string _commandText = DefaultCommandText;
        /// <summary>
        /// Osnap 수행중 표시될 메세지 텍스트\n
        /// 기본 메세지 : "Osnap 할 지점을 선택하세요."
        /// </summary>
        public string CommandText
        {
            get
            {
                return _commandText;
            }
            set
            {
                _commandText = value;
                // The new text is forwarded to the controller immediately when one exists.
                Controller?.SetCommandText(_commandText);
            }
        }

        /// <summary>
        /// 대화형 Osnap 작업이 종료될 때까지 기다립니다\n
        /// Osnap에 성공한경우 결과값, 마우스 우클릭으로 중단한 경우는 null
        /// </summary>
        /// <returns>Osnap에 성공한경우 결과값, 마우스 우클릭으로 중단한 경우는 null.</returns>
        public async Task<OsnapResult> GetResultAsync()
        {
            // An inert controller yields null, the same result as a right-click cancel.
            if (this.Controller == null)
                return null;

            // Without ConfigureAwait the continuation resumes on the captured context, which is
            // the UI thread when called from a form.
            var result = await this.Controller.Completion;
            if (result != GalviTec.OperationResult.Completed)
                return null;

            // Snapped values are read only after a successful completion.
            var snapPosition = new Vector3D(this.Controller.SnappedPosition);
            var geoemtryType = (GeometryType)this.Controller.SnappedGeometryType;
            var node = new Node(VIZCore, this.Controller.SnappedNode);
            var miniResult = new OsnapResult(snapPosition, geoemtryType, node);
            // Only the detail property that matches the geometry type is filled; the others stay
            // null.
            switch (geoemtryType)
            {
                // A success that hit no geometry also returns null, so callers cannot tell it
                // apart from a cancel.
                case GeometryType.None:
                    return null;
                case GeometryType.Point:
                    miniResult.Point = new Vector3D(this.Controller.TryGetPoint());
                    break;
                case GeometryType.Line:
                    miniResult.Line = new Line3D(this.VIZCore, this.Controller.TryGetEdge());
                    break;
                case GeometryType.Circle:
                    miniResult.Circle = new CircleData(this.Controller.TryGetCircle());
                    break;
                case GeometryType.Facet:
                    miniResult.Facet = new Facet(this.Controller.TryGetPlane());
                    break;
            }

            return miniResult;
        }

        /// <summary>
        /// 현재 대화형 Osnap 작업을 취소합니다. 
        /// </summary>
        internal void Cancel()
        {
            Controller?.Cancel();
        }
    }
}

/*
 * Carries the totals of one mesh geometry measurement as read-only values. These are surface area,
 * volume and center of mass in millimetre units, plus how many triangles and nodes went in, how
 * many nodes were skipped and whether a limit cut the work short. Values are fixed by the internal
 * constructor and only read afterwards.
 */
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// API.Analysis.MeasureMeshGeometry が返す ノード単位の処理結果です。
    /// ワールド単位（ミリ）の表面積、体積、重心を返します。
    /// </summary>
    public class MeshGeometryResult
    {
        private double _SurfaceArea;

        private double _Volume;

        private Vector3D _CenterOfMass;

        private long _TriangleCount;

        private int _NodeCount;

        private int _SkippedNodeCount;

        private bool _Truncated;

        /// <summary>
        /// 表面積（平方ミリメートル）です。
        /// </summary>
        public double SurfaceArea
        {
            get { return _SurfaceArea; }
        }

        /// <summary>
        /// 体積（立方ミリメートル）です。
        /// </summary>
        public double Volume
        {
            get { return _Volume; }
        }

        /// <summary>
        /// 重心のワールド座標（ミリメートル）です。
        /// </summary>
        public Vector3D CenterOfMass
        {
            get { return _CenterOfMass; }
        }

        /// <summary>
        /// 算出に含めた三角形数です。
        /// </summary>
        public long TriangleCount
        {
            get { return _TriangleCount; }
        }

        /// <summary>
        /// 算出に含めたノード数です。
        /// </summary>
        public int NodeCount
        {
            get { return _NodeCount; }
        }

        /// <summary>
        /// スキップしたノード数です。
        /// </summary>
        public int SkippedNodeCount
        {
            get { return _SkippedNodeCount; }
        }

        /// <summary>
        /// 上限で処理を打ち切ったかどうかを示します。
        /// </summary>
        public bool Truncated
        {
            get { return _Truncated; }
        }

        public MeshGeometryResult()
        {
            // The empty result still gets a fresh center-of-mass value, so CenterOfMass is not
            // null when nothing was measured. All counts are zero and Truncated is false.
            _CenterOfMass = new Vector3D();
        }

        internal MeshGeometryResult(double surfaceArea, double volume, Vector3D centerOfMass,
                                    long triangleCount, int nodeCount, int skippedNodeCount, bool truncated)
        {
            _SurfaceArea = surfaceArea;
            _Volume = volume;
            _CenterOfMass = centerOfMass;
            // The triangle count is held as a long, so it can exceed the int range that bounds the
            // node counts.
            _TriangleCount = triangleCount;
            _NodeCount = nodeCount;
            _SkippedNodeCount = skippedNodeCount;
            _Truncated = truncated;
        }
    }
}

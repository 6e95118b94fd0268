/*
 * Provides geometry helpers for the loaded model: an interactive object-snap session, a transform
 * that brings one edge onto another, and feature-edge and pipe-centerline extraction. At most one
 * snap controller is kept in the OsnapController property; Osnap cancels any earlier session
 * before starting a new one, and CancelOsnap clears it. Every extraction overload chains to its
 * fullest overload, which clamps each numeric argument into a fixed range before handing the nodes
 * to the base-class query. Osnap and the extraction methods return null or an empty list when
 * VIZCore is null.
 */
using System.Collections.Generic;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    /// <summary>
    /// Geometry 유틸리티 manager
    /// </summary>
    public class GeometryUtilityManager : Interop.ManagerBase
    {
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Set only by Osnap and cleared only by CancelOsnap, so this manager holds at most one
        /// live snap session.
        /// </summary>
        internal OsnapController OsnapController { get; private set; }

        internal GeometryUtilityManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// Osnap 유틸리티
        /// </summary>
        public OsnapController Osnap()
        {
            if (VIZCore == null)
            {
                return null;
            }
            if (IsFileOpenedSafe() == false)
            {
                return null;
            }
            // Ending the previous session first means a repeated call replaces the old controller
            // rather than leaving two sessions active.
            this.CancelOsnap();
            // All seven snap target kinds are enabled: circles, circle centres, cylinders, edges,
            // edge endpoints, edge midpoints and planes.
            GeometrySnapPickingOptions options = new GeometrySnapPickingOptions
            {
                CommandText = "Osnap 할 지점을 선택하세요.",
                SnapTargets = new GeometrySnapTargets
                {
                    IsCircleEnabled = true,
                    IsCylinderEnabled = true,
                    IsEdgeEnabled = true,
                    IsPlaneEnabled = true,
                    IsEdgeEndpointEnabled = true,
                    IsEdgeMidpointEnabled = true,
                    IsCircleCenterEnabled = true,
                }
            };
            GeometrySnapPickingController geometry = VIZCore.SelectionManager.BeginGeometrySnapPicking(options);
            OsnapController = new OsnapController(VIZCore, geometry);
            return OsnapController;
        }

        /// <summary>
        /// Osnap 을 취소합니다
        /// </summary>
        public void CancelOsnap()
        {
            if (OsnapController == null)
            {
                return;
            }
            OsnapController.Cancel();
            OsnapController = null;
        }
        /// <summary>
        /// Builds one matrix from four parts multiplied in the order written: the offset
        /// translation, a translation by v3, a rotation that turns the first edge (iv1 to iv2)
        /// parallel to the second (iv3 to iv4), and a translation by -v1.
        /// </summary>
        public Data.Matrix3D GetMatrixToMoveTo2PointParallelTo2Point(Vertex3D iv1, Vertex3D iv2, Vertex3D iv3, Vertex3D iv4, float offset)
        {
            Vector3 v1 = new Vector3(iv1.X, iv1.Y, iv1.Z);
            Vector3 v2 = new Vector3(iv2.X, iv2.Y, iv2.Z);
            Vector3 v3 = new Vector3(iv3.X, iv3.Y, iv3.Z);
            Vector3 v4 = new Vector3(iv4.X, iv4.Y, iv4.Z);
            Vector3 vEdge1 = v2 - v1;
            Vector3 vEdge2 = v4 - v3;
            Vector3 vDir1 = vEdge2.Normalized();
            Vector3 vUp = new Vector3(0, 0, 1);
            // Up crossed with the second edge's direction gives a horizontal sideways direction;
            // for an edge along +X, (0,0,1)×(1,0,0) = (0,1,0), so an offset of 5 shifts 5 units
            // along +Y.
            Matrix4 mat2 = Matrix4.CreateTranslation(vUp.Cross(vDir1).Normalized() * offset);
            Matrix4 mat1;
            Vector3 vAxis1 = vEdge1.Cross(vEdge2);
            // A cross product shorter than 1e-5 means the edges are parallel or opposite and have
            // no usable rotation axis, so no rotation is applied.
            if (vAxis1.Length < (float)(1E-05))
            {
                mat1 = Matrix4.Identity;
            }
            else
            {
                // Rotates about the edges' common normal by the angle between them; edges along X
                // and Y give axis +Z and a quarter turn.
                mat1 = Matrix4.CreateRotation(vAxis1, vEdge1.AngleTo(vEdge2));
            }
            return new Data.Matrix3D(mat2 * Matrix4.CreateTranslation(v3) * mat1 * Matrix4.CreateTranslation(-v1));
        }
        /// <summary>
        /// Uses defaults of 20000 segments and a 40 degree angle threshold.
        /// </summary>
        public List<Data.Vector3D> GetFeatureEdges(List<Node> nodes)
        {
            return GetFeatureEdges(nodes, 20000);
        }
        public List<Data.Vector3D> GetFeatureEdges(List<Node> nodes, int maxSegmentCount)
        {
            return GetFeatureEdges(nodes, maxSegmentCount, 40.0f);
        }
        public List<Data.Vector3D> GetFeatureEdges(List<Node> nodes, int maxSegmentCount, float angleThresholdDeg)
        {
            if (VIZCore == null)
            {
                return new List<Vector3D>();
            }
            // Segment count is clamped to 1..200000; for example 0 becomes 1 and 500000 becomes
            // 200000.
            if (maxSegmentCount < 1)
            {
                maxSegmentCount = 1;
            }
            if (maxSegmentCount > 200000)
            {
                maxSegmentCount = 200000;
            }
            // The angle threshold is clamped to 1..179 degrees.
            if (angleThresholdDeg < 1.0f)
            {
                angleThresholdDeg = 1.0f;
            }
            if (angleThresholdDeg > 179.0f)
            {
                angleThresholdDeg = 179.0f;
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetFeatureEdges(nodes, maxSegmentCount, angleThresholdDeg);
        }
        /// <summary>
        /// Uses defaults of 8 slices and a roundness threshold of 0.5.
        /// </summary>
        public List<List<Vector3D>> GetPipeCenterlines(List<Node> nodes)
        {
            return GetPipeCenterlines(nodes, 8, 0.5f);
        }

        public List<List<Vector3D>> GetPipeCenterlines(List<Node> nodes, int sliceCount)
        {
            return GetPipeCenterlines(nodes, sliceCount, 0.5f);
        }

        public List<List<Vector3D>> GetPipeCenterlines(List<Node> nodes, int sliceCount, float roundnessThreshold)
        {
            if (VIZCore == null)
            {
                return new List<List<Vector3D>>();
            }
            // Slices are clamped to 2..64 and roundness to 0.05..0.95; for example 100 slices
            // become 64.
            if (sliceCount < 2) sliceCount = 2;
            if (sliceCount > 64) sliceCount = 64;
            if (roundnessThreshold < 0.05f) roundnessThreshold = 0.05f;
            if (roundnessThreshold > 0.95f) roundnessThreshold = 0.95f;
            // A null or empty node list returns an empty result without calling the base-class
            // query.
            if (nodes == null || nodes.Count == 0)
            {
                return new List<List<Vector3D>>();
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlines(nodes, sliceCount, roundnessThreshold);
        }

        /// <summary>
        /// 연결된 파이프를 탐색하여 중심선 경로점 목록을 반환합니다.
        /// </summary>
        public List<List<Vector3D>> GetPipeCenterlinesConnected(List<Node> nodes)
        {
            // Uses defaults of a 1.5 join tolerance, 8 slices and 0.5 roundness.
            return GetPipeCenterlinesConnected(nodes, 1.5f, 8, 0.5f);
        }

        public List<List<Vector3D>> GetPipeCenterlinesConnected(
            List<Node> nodes, float joinTolerance)
        {
            return GetPipeCenterlinesConnected(nodes, joinTolerance, 8, 0.5f);
        }

        public List<List<Vector3D>> GetPipeCenterlinesConnected(
            List<Node> nodes, float joinTolerance, int sliceCount, float roundnessThreshold)
        {
            if (VIZCore == null)
            {
                return new List<List<Vector3D>>();
            }
            // Join tolerance is clamped to 0.1..10; for example 25 becomes 10.
            if (joinTolerance < 0.1f) joinTolerance = 0.1f;
            if (joinTolerance > 10.0f) joinTolerance = 10.0f;
            if (sliceCount < 2) sliceCount = 2;
            if (sliceCount > 64) sliceCount = 64;
            if (roundnessThreshold < 0.05f) roundnessThreshold = 0.05f;
            if (roundnessThreshold > 0.95f) roundnessThreshold = 0.95f;
            if (nodes == null || nodes.Count == 0) return new List<List<Vector3D>>();
            // Same clamping and empty-input handling as the unconnected variant, with the join
            // tolerance also passed to the query.
            return OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlinesConnected(
                nodes, joinTolerance, sliceCount, roundnessThreshold);
        }

    }
}

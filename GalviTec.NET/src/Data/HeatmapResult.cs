/*
 * Holds the outcome of a heatmap build as a read-only snapshot: the meshes with colored vertices,
 * the value range, the number of colored vertices and whether a limit stopped the work early.
 * Values are set once through the internal constructor and only read afterwards.
 */
using System.Collections.Generic;

using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// API.Analysis.BuildHeatmap が返す処理結果です。
    /// 色を付与した各頂点を持つメッシュと、値範囲を返します。
    /// </summary>
    public class HeatmapResult
    {
        private List<ShapeItem.MeshShape> _Shapes;

        private double _Minimum;

        private double _Maximum;

        private int _VertexCount;

        private bool _Truncated;

        /// <summary>
        /// 頂点カラー付きメッシュです。
        /// </summary>
        public List<ShapeItem.MeshShape> Shapes
        {
            get { return _Shapes; }
        }

        /// <summary>
        /// 値範囲の最小値です。
        /// </summary>
        public double Minimum
        {
            get { return _Minimum; }
        }

        /// <summary>
        /// 値範囲の最大値です。
        /// </summary>
        public double Maximum
        {
            get { return _Maximum; }
        }

        /// <summary>
        /// 色を付与した頂点数です。
        /// </summary>
        public int VertexCount
        {
            get { return _VertexCount; }
        }

        /// <summary>
        /// 結果の上限に達して処理を打ち切ったかどうかを示します。
        /// </summary>
        public bool Truncated
        {
            get { return _Truncated; }
        }

        /// <summary>
        /// Gives an empty result: no meshes, a zero range, zero vertices and not truncated.
        /// </summary>
        public HeatmapResult()
        {
            _Shapes = new List<ShapeItem.MeshShape>();
        }

        internal HeatmapResult(List<ShapeItem.MeshShape> shapes, double minimum, double maximum, int vertexCount, bool truncated)
        {
            // The list is kept by reference, so later changes to it by the caller show through
            // Shapes.
            _Shapes = shapes;
            _Minimum = minimum;
            _Maximum = maximum;
            _VertexCount = vertexCount;
            _Truncated = truncated;
        }
    }
}

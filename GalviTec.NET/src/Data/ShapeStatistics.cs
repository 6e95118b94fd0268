/*
 * Groups scene nodes whose shapes share a signature and reports the triangle count, volume and
 * surface area stored for each group. A group starts with an empty node list that can be filled
 * through Nodes, and its Count is read from that list. The summary's unique shape count is
 * likewise just the number of groups.
 */
using System.Collections.Generic;

using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 形状の署名が一致した形状のグループです。
    /// </summary>
    public class ShapeGroup
    {
        private string _Signature;

        private long _TriangleCount;

        private double _Volume;

        private double _SurfaceArea;

        private List<Node> _Nodes;

        /// <summary>
        /// 署名です。
        /// </summary>
        public string Signature
        {
            get { return _Signature; }
        }

        /// <summary>
        /// 形状の三角形数です。
        /// </summary>
        public long TriangleCount
        {
            get { return _TriangleCount; }
        }

        /// <summary>
        /// 体積（立方ミリメートル）です。
        /// </summary>
        public double Volume
        {
            get { return _Volume; }
        }

        /// <summary>
        /// 表面積（平方ミリメートル）です。
        /// </summary>
        public double SurfaceArea
        {
            get { return _SurfaceArea; }
        }

        /// <summary>
        /// グループに属するノードの数です。
        /// </summary>
        public int Count
        {
            // Count is not stored, so two nodes added to Nodes make it 2 at once.
            get { return _Nodes.Count; }
        }

        /// <summary>
        /// グループに属する形状インスタンスのノードです。
        /// </summary>
        public List<Node> Nodes
        {
            get { return _Nodes; }
        }

        internal ShapeGroup(string signature, long triangleCount, double volume, double surfaceArea)
        {
            _Signature = signature;
            _TriangleCount = triangleCount;
            _Volume = volume;
            _SurfaceArea = surfaceArea;
            // The node list starts empty and is exposed as a mutable list through Nodes, so it can
            // be filled after construction.
            _Nodes = new List<Node>();
        }
    }

    /// <summary>
    /// API.Analysis.AnalyzeShapes が返す 形状の署名が一致する形状でグループ化した集計結果です。
    /// </summary>
    public class ShapeStatistics
    {
        private int _NodeCount;

        private List<ShapeGroup> _Groups;

        /// <summary>
        /// 集計したノード数です。
        /// </summary>
        public int NodeCount
        {
            get { return _NodeCount; }
        }

        /// <summary>
        /// 固有形状数です。
        /// </summary>
        public int UniqueShapeCount
        {
            // Derived from the group list on each read, so three groups give 3 however many nodes
            // each holds.
            get { return _Groups.Count; }
        }

        /// <summary>
        /// 署名ごとのグループです。
        /// </summary>
        public List<ShapeGroup> Groups
        {
            get { return _Groups; }
        }

        public ShapeStatistics()
        {
            _NodeCount = 0;
            _Groups = new List<ShapeGroup>();
        }

        internal ShapeStatistics(int nodeCount, List<ShapeGroup> groups)
        {
            _NodeCount = nodeCount;
            // The group list is stored by reference and returned as is by Groups.
            _Groups = groups;
        }
    }
}

/*
 * Defines read-only result types for three analyses: counts of attribute values, node counts in
 * bands along a coordinate axis, and nodes ranked by a geometry metric. The attribute and ranking
 * summaries each keep a total beside their list and derive Truncated by comparing the two instead
 * of storing it. Public constructors give empty results, and internal constructors set every value
 * once.
 */
using System.Collections.Generic;

using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 属性値ごとの件数と割合です。
    /// </summary>
    public class AttributeValueCount
    {
        private string _Value;

        private int _Count;

        private double _Percent;

        /// <summary>
        /// 属性値です。
        /// </summary>
        public string Value
        {
            get { return _Value; }
        }

        /// <summary>
        /// 件数です。
        /// </summary>
        public int Count
        {
            get { return _Count; }
        }

        /// <summary>
        /// 割合（パーセント）です。
        /// </summary>
        public double Percent
        {
            get { return _Percent; }
        }

        /// <summary>
        /// Value, count and percent are stored as given; the percent is not recomputed from Count
        /// here.
        /// </summary>
        internal AttributeValueCount(string value, int count, double percent)
        {
            _Value = value;
            _Count = count;
            _Percent = percent;
        }
    }

    /// <summary>
    /// API.Analysis.GetAttributeDistribution が返す 属性値のヒストグラム集計結果です。
    /// </summary>
    public class AttributeDistribution
    {
        private string _Category;

        private string _Name;

        private int _NodeCount;

        private int _DistinctValueCount;

        private List<AttributeValueCount> _Items;

        /// <summary>
        /// 集計の対象とした属性のカテゴリ名です。
        /// </summary>
        public string Category
        {
            get { return _Category; }
        }

        /// <summary>
        /// 集計の対象とした属性の名前です。
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// 走査したノード数です。
        /// </summary>
        public int NodeCount
        {
            get { return _NodeCount; }
        }

        /// <summary>
        /// 集計した属性値の種類数です。
        /// </summary>
        public int DistinctValueCount
        {
            get { return _DistinctValueCount; }
        }

        /// <summary>
        /// 一覧に含まれない属性値があるかどうかを示します。
        /// </summary>
        public bool Truncated
        {
            // Compares the number of distinct values with the listed items: 12 distinct values
            // with 10 items gives true, 10 with 10 gives false. It is worked out on every read, so
            // editing the Items list changes the answer.
            get { return _DistinctValueCount > _Items.Count; }
        }

        /// <summary>
        /// 属性値の一覧です。
        /// </summary>
        public List<AttributeValueCount> Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// The empty result has empty category and name, no items and zero counts, so Truncated is
        /// false.
        /// </summary>
        public AttributeDistribution()
        {
            _Category = string.Empty;
            _Name = string.Empty;
            _Items = new List<AttributeValueCount>();
        }

        internal AttributeDistribution(string category, string name, int nodeCount,
                                       int distinctValueCount, List<AttributeValueCount> items)
        {
            _Category = category;
            _Name = name;
            _NodeCount = nodeCount;
            _DistinctValueCount = distinctValueCount;
            // The item list is kept by reference and also returned by Items, so edits from either
            // side are seen by both.
            _Items = items;
        }
    }

    /// <summary>
    /// 座標の幅の範囲とその件数です。
    /// </summary>
    public class AxisBand
    {
        private float _From;

        private float _To;

        private int _Count;

        /// <summary>
        /// 幅の範囲の開始位置です。
        /// </summary>
        public float From
        {
            get { return _From; }
        }

        /// <summary>
        /// 幅の範囲の終了位置です。
        /// </summary>
        public float To
        {
            get { return _To; }
        }

        /// <summary>
        /// 含まれるノード数です。
        /// </summary>
        public int Count
        {
            get { return _Count; }
        }

        /// <summary>
        /// Bounds and count are stored exactly as given.
        /// </summary>
        internal AxisBand(float from, float to, int count)
        {
            _From = from;
            _To = to;
            _Count = count;
        }
    }

    /// <summary>
    /// API.Analysis.GetAxisDistribution が返す 指定した座標軸に沿った分布です。
    /// </summary>
    public class AxisDistribution
    {
        private Axis _Axis;

        private float _RangeMin;

        private float _RangeMax;

        /// <summary>
        /// BandSize is kept beside the range and the bands as given. Nothing here derives it from
        /// RangeMin, RangeMax or the number of bands.
        /// </summary>
        private float _BandSize;

        private List<AxisBand> _Items;

        /// <summary>
        /// 集計に使用した座標軸です。
        /// </summary>
        public Axis Axis
        {
            get { return _Axis; }
        }

        /// <summary>
        /// 分布の対象にした座標軸上の最小値（ミリメートル）です。
        /// </summary>
        public float RangeMin
        {
            get { return _RangeMin; }
        }

        /// <summary>
        /// 分布の対象にした座標軸上の最大値（ミリメートル）です。
        /// </summary>
        public float RangeMax
        {
            get { return _RangeMax; }
        }

        /// <summary>
        /// 1 帯の幅（ミリメートル）です。
        /// </summary>
        public float BandSize
        {
            get { return _BandSize; }
        }

        /// <summary>
        /// 幅の範囲ごとのノード数です。
        /// </summary>
        public List<AxisBand> Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// An empty distribution has no bands, a zero range and a zero band size, and Axis holds
        /// the enum's default value.
        /// </summary>
        public AxisDistribution()
        {
            _Items = new List<AxisBand>();
        }

        internal AxisDistribution(Axis axis, float rangeMin, float rangeMax, float bandSize, List<AxisBand> items)
        {
            _Axis = axis;
            _RangeMin = rangeMin;
            _RangeMax = rangeMax;
            _BandSize = bandSize;
            _Items = items;
        }
    }

    /// <summary>
    /// ランキングされたノードとその値です。
    /// </summary>
    public class GeometryRankItem
    {
        private Node _Node;

        private double _Value;

        /// <summary>
        /// ノードです。
        /// </summary>
        public Node Node
        {
            get { return _Node; }
        }

        /// <summary>
        /// 指定した指標の値です。単位は指標ごとに異なります。
        /// </summary>
        public double Value
        {
            get { return _Value; }
        }

        internal GeometryRankItem(Node node, double value)
        {
            _Node = node;
            _Value = value;
        }
    }

    /// <summary>
    /// API.Analysis.RankByGeometry が返す 指定した指標で並んだノードです。
    /// </summary>
    public class GeometryRanking
    {
        private GeometryRankMetric _Metric;

        private int _ScannedCount;

        private List<GeometryRankItem> _Items;

        /// <summary>
        /// ランキングに使用した指標です。
        /// </summary>
        public GeometryRankMetric Metric
        {
            get { return _Metric; }
        }

        /// <summary>
        /// 集計対象としたノード数です。
        /// </summary>
        public int ScannedCount
        {
            get { return _ScannedCount; }
        }

        /// <summary>
        /// 一覧に含まれないノードがあるかどうかを示します。
        /// </summary>
        public bool Truncated
        {
            // True when more nodes were scanned than listed: 500 scanned with 20 listed gives
            // true, while 20 with 20 gives false.
            get { return _ScannedCount > _Items.Count; }
        }

        /// <summary>
        /// ランキングされたノードの一覧です。
        /// </summary>
        public List<GeometryRankItem> Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// An empty ranking has no items and zero scanned nodes, so Truncated is false, and Metric
        /// holds the enum's default value.
        /// </summary>
        public GeometryRanking()
        {
            _Items = new List<GeometryRankItem>();
        }

        /// <summary>
        /// The items keep the order in which they are passed; this type does not sort them by
        /// Value.
        /// </summary>
        internal GeometryRanking(GeometryRankMetric metric, int scannedCount, List<GeometryRankItem> items)
        {
            _Metric = metric;
            _ScannedCount = scannedCount;
            _Items = items;
        }
    }
}

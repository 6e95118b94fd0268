/*
 * Holds a line segment both in world coordinates and in window coordinates projected through the
 * view. When built from an interop segment, it also holds that segment's center, direction and
 * lengths. Equality and hash codes rest on the two world endpoints only, so segments with the same
 * ends compare equal whatever their screen points or derived values.
 */
using GalviTec.NET.Interop;
using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 線分を表すクラスです。
    /// </summary>
    public class Line3D : VIZCoreBase
    {
        /// <summary>
        /// 線分の始点を取得または設定します。
        /// ワールド座標(3次元)です。
        /// </summary>
        public Vertex3D Start3D { get; set; }

        /// <summary>
        /// 線分の終点を取得または設定します。
        /// ワールド座標(3次元)です。
        /// </summary>
        public Vertex3D End3D { get; set; }

        /// <summary>
        /// 線分の始点を取得または設定します。
        /// ウィンドウ座標(2次元)です。
        /// </summary>
        public PointF Start2D { get; set; }

        /// <summary>
        /// 線分の終点を取得または設定します。
        /// ウィンドウ座標(2次元)です。
        /// </summary>
        public PointF End2D { get; set; }

        /// <summary>
        /// 線分の中心を取得または設定します。
        /// </summary>
        public Vector3D Center
        {
            get;
            set;
        }

        /// <summary>
        /// 線分の方向を取得または設定します。
        /// </summary>
        public Vector3D Direction
        {
            get;
            set;
        }

        /// <summary>
        /// 線分の長さを取得または設定します。
        /// </summary>
        public float Length { get; set; }

        /// <summary>
        /// 線分の長さ(2乗値)を取得または設定します。
        /// </summary>
        public float SquaredLength { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Line3D()
        {
            // The public constructor sets only the world endpoints. Screen points and derived
            // values stay at their defaults, and no interop segment is kept.
            this.Start3D = new Vertex3D();
            this.End3D = new Vertex3D();
        }

        #region internal member

        /// <summary>
        /// 内部で使う情報
        /// </summary>
        internal LineSegment3 xLine { get; private set; }
        #endregion


        #region internal constructor
        /// <summary>
        /// コンストラクタ(インスタンス)
        /// </summary>
        /// <remarks>
        /// 2次元座標系への変換後ヒットテストで使用します。
        /// </remarks>
        internal Line3D(Core vizcore, Vertex3D v1, Vertex3D v2) : base(vizcore)
        {
            // Each endpoint is projected to the window with the view as it is now. The stored 2D
            // points keep those values and do not follow later view changes.
            Start3D = v1;
            End3D = v2;
            Vertex3D v1_win = VIEW_GetWorld2Screen(Start3D.X, Start3D.Y, Start3D.Z);
            Vertex3D v2_win = VIEW_GetWorld2Screen(End3D.X, End3D.Y, End3D.Z);
            Start2D = new PointF(v1_win.X, v1_win.Y);
            End2D = new PointF(v2_win.X, v2_win.Y);
        }

        internal Line3D(Core vizcore, LineSegment3 line) : base(vizcore)
        {
            // The interop segment is kept so OsnapToString can print it. Center, direction and
            // both lengths are copied from it rather than computed here.
            xLine = line;

            Start3D = new Vertex3D(line.Point1);
            End3D = new Vertex3D(line.Point2);

            Vertex3D v1_win = VIEW_GetWorld2Screen(Start3D.X, Start3D.Y, Start3D.Z);
            Vertex3D v2_win = VIEW_GetWorld2Screen(End3D.X, End3D.Y, End3D.Z);
            Start2D = new PointF(v1_win.X, v1_win.Y);
            End2D = new PointF(v2_win.X, v2_win.Y);

            this.Center = new Vector3D(line.Center);
            this.Direction = new Vector3D(line.Direction);
            this.Length = line.Length;
            this.SquaredLength = line.SquaredLength;
        }

        #endregion

        /// <summary>
        /// OsnapをString型として出力
        /// </summary>
        /// <returns></returns>
        public string OsnapToString()
        {
            return xLine.ToString();
        }

        /// <summary>
        /// Core API 呼び出し用の表現に変換します。
        /// </summary>
        /// <returns></returns>
        internal LineSegment3 ToLineSegment3()
        {
            // Builds a new interop segment from the current world endpoints only, so later edits
            // to Start3D or End3D show up here while Center, Direction and lengths play no part.
            return new LineSegment3(this.Start3D.ToVector3(), this.End3D.ToVector3());
        }

        /// <summary>
        /// Line3D が等しいかどうかを比較する演算子を定義
        /// </summary>
        /// <param name="line1">比較対象1</param>
        /// <param name="line2">比較対象2</param>
        /// <returns></returns>
        public static bool operator ==(Line3D line1, Line3D line2)
        {
            // The same reference, including both null, is equal, and exactly one null is unequal.
            // The casts to object keep these null checks from calling this operator again.
            if (ReferenceEquals(line1, line2)) return true;
            if (((object)line1 == null) || ((object)line2 == null)) return false;

            return line1.Start3D == line2.Start3D && line1.End3D == line2.End3D;
        }

        /// <summary>
        /// Line3D が等しくないかどうかを比較する演算子を定義
        /// </summary>
        /// <param name="line1">比較対象1</param>
        /// <param name="line2">比較対象2</param>
        /// <returns></returns>
        public static bool operator !=(Line3D line1, Line3D line2)
        {
            return !(line1 == line2);
        }

        /// <summary>
        /// オブジェクトが等しいかどうかを判断します。比較用
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) => this == obj as Line3D;

        /// <summary>
        /// オブジェクトのハッシュ値を返します
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Mixes the two endpoint hashes with the 17 and 31 pattern, consistent with operator
            // ==, which also looks only at the endpoints. The unchecked block lets the
            // multiplication wrap instead of throwing in a checked build.
            int hash = 17;
            unchecked
            {
                hash = hash * 31 + (Start3D == null ? 0 : Start3D.GetHashCode());
                hash = hash * 31 + (End3D == null ? 0 : End3D.GetHashCode());
            }
            return hash;
        }
    }
}

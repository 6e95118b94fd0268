/*
 * Collects the settings for an OBJ export: how vertex colors are written, how materials are
 * grouped, whether normals and group tags are added, and where the material file goes.
 */
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// ObjExportオプションを表すクラスです。
    /// </summary>
    public class ObjExportOption
    {
        /// <summary>
        /// 頂点色の出力モード
        /// </summary>
        public ObjVertexColorMode VertexColor { get; set; }

        /// <summary>
        /// マテリアルグループ化モード
        /// </summary>
        public ObjMaterialGrouping MaterialGrouping { get; set; }

        /// <summary>
        /// 法線情報を追加するかを取得または設定します。
        /// </summary>
        public bool IncludeNormals { get; set; }

        /// <summary>
        /// 形状グループタグを追加するかを取得または設定します。
        /// </summary>
        public bool IncludeGroups { get; set; }

        /// <summary>
        /// マテリアルファイルのパスを取得または設定します。
        /// </summary>
        public string MaterialPath { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ObjExportOption()
        {
            // Defaults are colors from materials, one material group per node, no normals, group
            // tags on, and no material path.
            VertexColor = ObjVertexColorMode.Material;
            MaterialGrouping = ObjMaterialGrouping.PerNode;
            IncludeNormals = false;
            IncludeGroups = true;
            MaterialPath = null;
        }
    }
}

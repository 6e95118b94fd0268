using System.IO.Compression;
using GalviTec.NET.Data;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Plain property holder with no validation. Position is an int, unlike the int64
    /// Header.Position.
    /// </summary>
    class NameTocTableItem {
        /// <summary>
        /// 색인번호
        /// </summary>
        public int StringCount {
            get;
            set;
        }

        /// <summary>
        /// Shared Core파일에서의 위치
        /// </summary>
        public int Position {
            get;
            set;
        }

        /// <summary>
        /// 문자열타입 이름
        /// </summary>
        public string Name {
            get;
            set;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO.Compression;
using GalviTec.NET.Data;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Shared Core 파일의 Meta Data
    /// </summary>
    class Metadata {
        /// <summary>
        /// 모델 바운딩 박스
        /// </summary>
        public BoundBox3D BoundBox {
            get;
            set;
        }

        /// <summary>
        /// Key/value pairs in file order, as read by GetModelMetadata. Duplicate keys are kept.
        /// </summary>
        public List<Tuple<string, string>> ModelProp {
            get;
            set;
        }

        /// <summary>
        /// Starts with an empty list so readers can add pairs without a null check.
        /// </summary>
        public Metadata() {
            ModelProp = new List<Tuple<string, string>>();
        }
    }
}

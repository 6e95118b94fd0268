using System;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// ModelTreeNode에 부속된 프로퍼티 1개
    /// </summary>
    public class NodeAttribute {
        /// <summary>
        /// 인덱스
        /// </summary>
        public UInt16 Index {
            // UInt16, so indices range from 0 to 65535.
            get;
            set;
        }

        /// <summary>
        /// Key(항목 이름을 강제로 재정의한 경우 다른 이름이 들어있을 수 있음)
        /// </summary>
        public string Key {
            get;
            set;
        }

        /// <summary>
        /// Value(항목 값을 강제로 재정의한 경우 다른 값이 들어있을 수 있음)
        /// </summary>
        public string Value {
            // Stored as a string regardless of ValueType.
            get;
            set;
        }

        /// <summary>
        /// 값의 타입
        /// </summary>
        public _PropertyType ValueType {
            // Describes how Value should be interpreted. Nothing here checks that Value matches
            // it.
            get;
            set;
        }
    }
}

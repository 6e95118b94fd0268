using System;
using System.IO.Compression;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Shared Core Format의 헤더정보를 관리하는 클래스 입니다.
    /// </summary>
    public class Header {
        /// <summary>
        /// 헤더 타입 문자열
        /// </summary>
        public string TypeString {
            // OpenHeader skips the 15-byte type string without storing it, so this stays null
            // after opening.
            get;
            set;
        }

        /// <summary>
        /// 헤더 버전
        /// </summary>
        public int Version {
            get;
            set;
        }

        /// <summary>
        /// TOC 항목 하나의 크기(byte)
        /// </summary>
        public UInt32 SizeTocItem {
            get;
            set;
        }

        /// <summary>
        /// TOC의 갯수
        /// </summary>
        public UInt32 Count {
            // Number of TOC entries. FindLast and FindThumbnail cast it to int when scanning.
            get;
            set;
        }

        /// <summary>
        /// 테이블 오브 컨텐츠를 읽어들여야 할 시작 위치
        /// </summary>
        public Int64 Position {
            // File offset of the TOC. ReadTocItem reads items starting 12 bytes past it.
            get;
            set;
        }
    }
}

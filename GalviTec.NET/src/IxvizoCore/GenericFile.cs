using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// 파일에 대한 파일 입출력 작업을 수행하는 클래스입니다. 정상적으로 열기 작업이 수행되면
    /// fs 와 관련 정보를 갖게 됩니다.
    /// </summary>
    public class GenericFile {
        protected Header m_header;
        protected string FilePath;
        protected FileStream fs;
        int m_curTocIdx;

        /// <summary>
        /// Callers run this on every exit path after OpenHeader, including failed opens. fs is
        /// closed but not set to null.
        /// </summary>
        protected void Close() {
            if (fs != null) fs.Close();
            FilePath = string.Empty;
        }

        /// <summary>
        /// Shared Core DAV 파일 헤더를 읽는다.
        /// </summary>
        /// <param name="FilePath">파일 전체 경로</param>
        /// <returns>정상적으로 읽기를 수행했으면 true, 실패했으면 false</returns>
        protected bool OpenHeader(string FilePath) {
            // Only .VIZ and .DAV are accepted, compared case-insensitively. Any other extension
            // throws NotSupportedException instead of returning false.
            byte[] buffer;
            try {
                bool ext = false;
                if (Path.GetExtension(FilePath).ToUpper() == ".VIZ") {
                    ext = true;
                }
                else if (Path.GetExtension(FilePath).ToUpper() == ".DAV") {
                    ext = true;
                }

                if (!ext) {
                    throw new NotSupportedException("지원되지 않는 파일 형식입니다.");
                }
            }
            catch (Exception) { throw; }

            // FilePath is stored before the open is attempted. A file that cannot be opened
            // returns false, and the caller still runs Close.
            try {
                this.FilePath = FilePath;
                fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception) { if (fs != null) fs.Close(); return false; }

            //  헤더 읽기
            m_header = new Header();
            // Header layout: a 15-byte type string (read and discarded), 1 reserved byte, then 20
            // bytes of fields. The stream is left at offset 36, and GetModelUID reads from that
            // position.
            buffer = new byte[15];
            fs.Read(buffer, 0, 15); // m_HeaderTypeString                 
            fs.ReadByte();  // m_HeaderReserved[1];     
            buffer = new byte[20];
            fs.Read(buffer, 0, 20);
            // Field offsets within the 20-byte block: version at 0, TOC item size at 4, TOC count
            // at 8, TOC position (int64) at 12. BitConverter follows the host byte order.
            m_header.Version = BitConverter.ToInt32(buffer, 0); ;     //  m_HeaderVersion;
            m_header.SizeTocItem = BitConverter.ToUInt32(buffer, 4);   //  m_HeaderSizeOfTocItem;
            m_header.Count = BitConverter.ToUInt32(buffer, 8);       //  m_TocCount;
            m_header.Position = BitConverter.ToInt64(buffer, 12);   //  m_TocPosition;
            buffer = null;

            return true;
        }

        /// <summary>
        /// Shared Core 파일의 TOC역순으로 원하는 타입의 TOC 인덱스를 찾아낸다.
        /// </summary>
        /// <param name="ctt">찾을 컨텐츠 타입</param>
        /// <returns>(성공) TOC 인덱스, (실패)  -1</returns>
        protected int FindLast(_CFContentsType ctt) {
            // Scans from the last TOC entry backwards, so the last entry of the type wins. It
            // returns -1 when Count is 0 or a read fails. One TOCItem is reused for every entry.
            TOCItem titem = new TOCItem();

            for (int i = (int)m_header.Count - 1; i >= 0; i--) {
                if (!ReadTocItem(i, titem)) {
                    return -1;
                }

                if (titem.type == ctt) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Shared Core 파일의 TOC역순으로 Thumbnail에 대한 TOC 인덱스를 찾아낸다.
        /// </summary>
        /// <returns>(성공) TOC 인덱스, (실패)  -1</returns>
        protected int FindThumbnail() {
            // Scans backwards and stops with -1 at the first Authority, BodyMeshData, Structure or
            // FileMetaData entry. A thumbnail is found only if it comes after the last entry of
            // those types.
            TOCItem titem = new TOCItem();

            for (int i = (int)m_header.Count - 1; i >= 0; i--) {
                if (!ReadTocItem(i, titem)) {
                    return -1;
                }

                if (titem.type == _CFContentsType.CTThumbnail) {
                    return i;
                }
                else if (titem.type == _CFContentsType.CTAuthority ||
                        titem.type == _CFContentsType.CTBodyMeshData ||
                        titem.type == _CFContentsType.CTStructure ||
                        titem.type == _CFContentsType.CTFileMetaData) {
                    return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Shared Core 파일의 TocItem을 읽는다.
        /// </summary>
        /// <param name="tocIdx">TocItem Index</param>
        /// <param name="titem">읽은 TocItem</param>
        /// <returns>정상적으로 읽기를 수행했으면 true, 실패했으면 false</returns>
        protected bool ReadTocItem(int tocIdx, TOCItem titem) {
            // Only the upper bound is checked. An index equal to or above Count returns false
            // without moving the stream.
            if (tocIdx >= m_header.Count) { return false; }

            // Items start 12 bytes past the TOC position and are spaced SizeTocItem apart. For
            // example, Position 1000, item size 32, index 2 gives 1000 + 12 + 64 = 1076. int times
            // uint is computed as long.
            long offset = m_header.Position + 12 + tocIdx * m_header.SizeTocItem;

            fs.Position = offset;
            byte[] buffer = new byte[24];
            // Only the first 24 bytes of each item are read: type at 0, bytes 4–7 skipped,
            // position at 8, stored size at 16, uncompressed size at 20.
            fs.Read(buffer, 0, 24);
            titem.type = (_CFContentsType)BitConverter.ToInt32(buffer, 0);
            titem.position = BitConverter.ToInt64(buffer, 8);
            titem.dataSize = BitConverter.ToUInt32(buffer, 16);
            titem.uncompSize = BitConverter.ToUInt32(buffer, 20);

            m_curTocIdx = tocIdx;

            return true;
        }

        /// <summary>
        /// 입력된 tocidx에서 지정된 Data영역을 정해진 길이만큼 읽는다. 
        /// </summary>
        /// <param name="tocidx">TOC 인덱스</param>
        /// <returns>Data</returns>
        protected MemoryStream ReadDataBlock(int tocidx) {
            TOCItem titem = new TOCItem();

            ReadTocItem(tocidx, titem);

            int len = (int)titem.dataSize;
            byte[] bytes = new byte[titem.dataSize];
            fs.Position = titem.position;
            fs.Read(bytes, 0, len);
            MemoryStream mem = new MemoryStream(bytes);

            // An uncompressed size of 0 means the block is stored raw, and the stream is returned
            // at position 0.
            if (titem.uncompSize == 0) {
                return mem;
            }

            // 압축 데이터 처리
            MemoryStream decompressed = new MemoryStream();
            // DeflateStream expects raw deflate data, so the two leading bytes are skipped before
            // decompressing.
            mem.Position = 0x2;   // 0x0(1), 0x1(1)은 압축정보로 사용 안됨.
            // Disposing the DeflateStream also disposes mem.
            using (DeflateStream decompressor = new DeflateStream(mem, CompressionMode.Decompress)) {
                decompressor.CopyTo(decompressed);
            }
            // Rewound so callers read the decompressed data from its start.
            decompressed.Position = 0;

            return decompressed;
        }

        /// <summary>
        /// Core 2.0.0(CADVersion 200)이상의 유니코드 문자열을 읽는다.
        /// </summary>
        /// <param name="br">바이너리 리더</param>
        /// <returns>문자열</returns>
        protected string ReadStringUnicode(BinaryReader br) {
            // The length prefix counts UTF-16 code units, so 5 means 10 bytes. The bytes are
            // decoded as UTF-16 little-endian.
            UInt32 len = br.ReadUInt32();
            byte[] bytes = br.ReadBytes((int)len * 2);
            return System.Text.Encoding.Unicode.GetString(bytes);
        }

        /// <summary>
        /// Core 2.0.0(CADVersion 200)이상의 아스키 문자열을 읽는다.
        /// </summary>
        /// <param name="br">바이너리 리더</param>
        /// <returns>문자열</returns>
        protected string ReadStringAscii(BinaryReader br) {
            // The length prefix is a byte count. The bytes are decoded with the platform default
            // encoding, not strictly ASCII.
            UInt32 len = br.ReadUInt32();
            byte[] bytes = br.ReadBytes((int)len);
            return System.Text.Encoding.Default.GetString(bytes);
        }
    }
}

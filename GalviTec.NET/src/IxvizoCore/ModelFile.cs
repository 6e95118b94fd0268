using System;
using System.IO;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Shared Core 파일 읽기
    /// </summary>
    class ModelFile : GenericFile {
        /// <summary>
        /// 전달된 IxvizoCore파일의 모델UID를 읽는다.
        /// </summary>
        /// <param name="fpath">SharedCore파일(FULL PATH)</param>
        /// <returns></returns>
        public Guid GetModelUID(string fpath) {
            // The 16-byte model GUID immediately follows the 36-byte header. This relies on the
            // stream position that OpenHeader leaves.
            if (!OpenHeader(fpath)) {
                Close();
                return Guid.Empty; 
            }

            // Files older than version 204 carry no model UID, so Guid.Empty is returned.
            if (m_header.Version < 204) {
                Close();
                return Guid.Empty;   // 모델UID는 V2.0.4이후부터 지원됨
            }

            byte[] buffer = new byte[16];
            fs.Read(buffer, 0, 16);
            
            Close();
            // Guid(byte[]) reads the first three fields in little-endian order.
            return new Guid(buffer);
        }

        /// <summary>
        /// 전달된 IxvizoCore파일의 썸네일을 읽는다.
        /// </summary>
        /// <param name="fpath">SharedCore파일(FULL PATH)</param>
        /// <returns></returns>
        public Thumbnail GetThumbnail(string fpath) {
            // Returns null when the file cannot be opened or no thumbnail entry qualifies.
            if (!OpenHeader(fpath)) {
                Close();
                return null;
            }

            int tocIdx = FindThumbnail();
            if (tocIdx < 0) {
                Close();
                return null;
            }

            //  파일을 메모리로 로딩하고 압축을 푼다.
            MemoryStream msGz = ReadDataBlock(tocIdx);

            // Payload layout: int32 flags, uint16 width, uint16 height, int32 byte count, then the
            // image bytes.
            BinaryReader br = new BinaryReader(msGz);
            Thumbnail thumb = new Thumbnail();
            thumb.flags = br.ReadInt32();
            thumb.width = br.ReadUInt16();
            thumb.height = br.ReadUInt16();
            int bufferSize = br.ReadInt32();
            thumb.buffer = br.ReadBytes(bufferSize);

            br.Close();
            msGz.Close();

            Close();

            return thumb;
        }

        /// <summary>
        /// 전달된 IxvizoCore파일의 Meta Data를 읽는다.
        /// </summary>
        /// <param name="fpath">SharedCore파일(FULL PATH)</param>
        /// <returns></returns>
        public Metadata GetModelMetadata(string fpath) {
            // Uses the last FileMetaData entry in the TOC. Returns null if there is none.
            if (!OpenHeader(fpath)) {
                Close();
                return null;
            }

            int tocidx = FindLast(_CFContentsType.CTFileMetaData);
            if (tocidx < 0) {
                Close();
                return null;
            }

            //  파일을 메모리로 로딩하고 압축을 푼다.
            MemoryStream msGz = ReadDataBlock(tocidx);

            BinaryReader br = new BinaryReader(msGz);
            // Payload layout: int32 property count, min xyz and max xyz as six floats, then count
            // pairs of UTF-16 length-prefixed strings. A count of zero or less adds no properties.
            int propCnt = br.ReadInt32();   // 프로퍼티 갯수

            float[] min = new float[3];      // 바운딩 박스을 데이터 파일에서 읽어들인다
            float[] max = new float[3];
            min[0] = br.ReadSingle();
            min[1] = br.ReadSingle();
            min[2] = br.ReadSingle();
            max[0] = br.ReadSingle();
            max[1] = br.ReadSingle();
            max[2] = br.ReadSingle();

            Metadata data = new Metadata();
            BoundBox3D bn = new BoundBox3D();
            bn.Set(min, max);
            data.BoundBox = bn;

            // 추가된 프로퍼티 갯수만큼 읽어서 처리
            for (int i = 0; i < propCnt; i++) {
                // Key comes first, then value. Both use the same length-prefixed UTF-16 form.
                string key = ReadStringUnicode(br);
                string value = ReadStringUnicode(br);
                data.ModelProp.Add(new Tuple<string, string>(key, value));
            }

            br.Close();
            msGz.Close();

            Close();
            return data;
        }

        /// <summary>
        /// 전달된 IxvizoCore파일의 모델 바운딩 박스를 추출한다.
        /// </summary>
        /// <param name="fpath">SharedCore파일(FULL PATH)</param>
        /// <returns></returns>
        public BoundBox3D GetModelBoundBox(string fpath) {
            if (!OpenHeader(fpath)) {
                Close();
                return null;
            }

            int tocidx = FindLast(_CFContentsType.CTFileMetaData);
            if (tocidx < 0) {
                Close();
                return null;
            }

            //  파일을 메모리로 로딩하고 압축을 푼다.
            MemoryStream msGz = ReadDataBlock(tocidx);

            // Same layout as GetModelMetadata. The count is read only to move past it, and the
            // properties are not read.
            BinaryReader br = new BinaryReader(msGz);
            int propCnt = br.ReadInt32();   // 프로퍼티 갯수

            float[] min = new float[3];      // 바운딩 박스을 데이터 파일에서 읽어들인다
            float[] max = new float[3];
            min[0] = br.ReadSingle();
            min[1] = br.ReadSingle();
            min[2] = br.ReadSingle();
            max[0] = br.ReadSingle();
            max[1] = br.ReadSingle();
            max[2] = br.ReadSingle();

            BoundBox3D bn = new BoundBox3D();
            bn.Set(min, max);

            br.Close();
            msGz.Close();

            Close();
            return bn;
        }
    }
}

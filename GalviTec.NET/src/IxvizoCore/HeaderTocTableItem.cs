using System;
using System.IO;
using System.IO.Compression;
using GalviTec.NET.Data;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Shared Core Format의 TOC 객체(EntityType-CFContentsType: CTModelTree)를 관리하는 클래스 입니다.
    /// </summary>
    class HeaderTocTableItem {
        /// <summary>
        /// 인덱스
        /// </summary>
        public long Index {
            get;
            set;
        }

        /// <summary>
        /// 엔티티 타입
        /// </summary>
        public _EntityType Type {
            get;
            set;
        }

        /// <summary>
        /// 엔티티 Flag(사용되지 않음)
        /// </summary>
        public UInt16 EntFlags {
            get;
            set;
        }

        /// <summary>
        /// 문자열 타입 인덱스 - 문자열 TOC를 참조
        /// </summary>
        public int NameIndex {
            get;
            set;
        }

        /// <summary>
        /// 부가 속성(HIDE/SUPERSEDE/HIGHLIGHT...)
        /// </summary>
        public _AttrType AttributeFlags {
            get;
            set;
        }

        /// <summary>
        /// 변환 행렬
        /// </summary>
        public float[] Transform {
            get;
            set;
        }

        /// <summary>
        /// 바운딩박스
        /// </summary>
        public BoundBox3D BoundBox {
            get;
            set;
        }

        /// <summary>
        /// 자식 개수
        /// </summary>
        public int Count {
            get;
            set;
        }

        /// <summary>
        /// 상위 노드 인덱스
        /// </summary>
        public int ParentIndex {
            get;
            set;
        }

        /// <summary>
        /// Node ID
        /// </summary>
        public int NodeId {
            get;
            set;
        }

        /// <summary>
        /// TOC에서의 인덱스
        /// </summary>
        public int TocId {
            get;
            set;
        }

        /// <summary>
        /// 바이너리 타입(EntityType이 0(Model)일경우 MeshData의 포지션이 저장)
        /// </summary>
        public int BinaryType {
            get;
            set;
        }

        public HeaderTocTableItem() { }

        /// <summary>
        /// 파일에서 읽어들인 TOC 정보로 객체 교체
        /// </summary>
        /// <param name="br">TOC 항목 위치에 놓인 바이너리 리더</param>
        public HeaderTocTableItem(BinaryReader br) {
            byte[] bytes = new byte[128];
            br.BaseStream.Read(bytes, 0, 128);

            this.Index = BitConverter.ToInt32(bytes, 0);
            this.Type = (_EntityType)BitConverter.ToInt32(bytes, 4);
            this.EntFlags = BitConverter.ToUInt16(bytes, 8);
            this.NameIndex = BitConverter.ToInt32(bytes, 12);
            this.AttributeFlags = (_AttrType)BitConverter.ToUInt16(bytes, 16);

            this.Transform = new float[16];
            for (int i = 0; i < 16; i++) {
                this.Transform[i] = BitConverter.ToSingle(bytes, 20 + i * 4);
            }

            float[] bndb = new float[6];
            for (int i = 0; i < 6; i++) {
                bndb[i] = BitConverter.ToSingle(bytes, 84 + i * 4);
            }
            this.BoundBox = new BoundBox3D(new Vertex3D(bndb[0], bndb[1], bndb[2]), new Vertex3D(bndb[3], bndb[4], bndb[5]));


            this.Count = BitConverter.ToInt32(bytes, 108);
            this.ParentIndex = BitConverter.ToInt32(bytes, 112);
            this.NodeId = BitConverter.ToInt32(bytes, 116);
            this.TocId = BitConverter.ToInt32(bytes, 120);
            this.BinaryType = BitConverter.ToInt32(bytes, 124);
        }
    }
}

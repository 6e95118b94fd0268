using System;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// 파일 저장/복원을 위한 노드 상태 레코드 (Key/Name 모두 저장으로 인스턴스 간 안정성 확보)
    /// </summary>
    internal struct NodeStatusRecord
    {
        /// <summary>
        /// Both Key and Name are stored so that a record can be matched across instances.
        /// </summary>
        public long Key;
        public string ParentName;
        public string Name;
        public bool Visible;
        public bool Selected;
        public int EntityID;
        public int Index;
    }
}

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// 사이클 시작 시 NodeKey → 원본 상태 스냅샷 (NodePath 연산 없이 수집)
    /// </summary>
    internal struct NodeStatusBaseEntry
    {
        /// <summary>
        /// This is a struct, so changing a copy leaves the stored snapshot unchanged.
        /// </summary>
        public bool Visible;
        public bool Selected;
        public int NodeIndex;
    }

}

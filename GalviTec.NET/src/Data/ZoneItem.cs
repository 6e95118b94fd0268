using System;
using System.Collections.Generic;
using System.Drawing;
using GalviTec.NET.Interop;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Zone 데이터의 C# 래퍼 타입입니다.
    /// </summary>
    public class ZoneItem : VIZCoreBase
    {
        /// <summary>
        /// When this is null the item is detached, and every member returns a default (empty
        /// string, false, zero, empty list or null) instead of throwing. Setters are then ignored.
        /// </summary>
        internal ZoneManager _ZoneManager;

        /// <summary>Zone 고유 ID</summary>
        public int ID => _ID;

        /// <summary>
        /// This ID is the key for every manager call. The item stores no zone state of its own, so
        /// each read reflects the manager's current data.
        /// </summary>
        internal int _ID { get; set; }

        /// <summary>
        /// 이 핸들이 아직 유효한지 여부입니다.
        /// </summary>
        public bool IsValid => _ZoneManager != null && _ZoneManager.Contains(_ID);

        /// <summary>Zone 이름</summary>
        public string Name
        {
            // A detached item also returns an empty name, so an empty string does not prove the
            // zone is unnamed. Check IsValid to tell the two apart.
            get { return _ZoneManager != null ? _ZoneManager.GetName(_ID) : string.Empty; }
            set { if (_ZoneManager != null) _ZoneManager.SetName(_ID, value); }
        }

        /// <summary>Zone 설명</summary>
        public string Description
        {
            get { return _ZoneManager != null ? _ZoneManager.GetDescription(_ID) : string.Empty; }
            set { if (_ZoneManager != null) _ZoneManager.SetDescription(_ID, value); }
        }

        /// <summary>사용자 태그 객체</summary>
        public object Tag
        {
            get { return _ZoneManager != null ? _ZoneManager.GetTag(_ID) : null; }
            set { if (_ZoneManager != null) _ZoneManager.SetTag(_ID, value); }
        }

        /// <summary>Zone 가시성</summary>
        public bool IsVisible
        {
            get { return _ZoneManager != null && _ZoneManager.GetVisible(_ID); }
            set { if (_ZoneManager != null) _ZoneManager.SetVisible(_ID, value); }
        }

        /// <summary>Zone 선택 상태</summary>
        public bool IsSelected
        {
            get { return _ZoneManager != null && _ZoneManager.GetSelected(_ID); }
            set { if (_ZoneManager != null) _ZoneManager.SetSelected(_ID, value); }
        }

        /// <summary>Zone의 생성 방식</summary>
        public ZoneKind Kind
        {
            // The fallback is ZoneKind.Mesh, so a Mesh result does not by itself mean the item is
            // attached.
            get { return _ZoneManager != null ? _ZoneManager.GetKind(_ID) : ZoneKind.Mesh; }
        }

        /// <summary>부피 (mm³)</summary>
        public double Volume
        {
            // The value is in mm³. A detached item reads 0.0, the same as an empty zone.
            get { return _ZoneManager != null ? _ZoneManager.GetVolume(_ID) : 0.0; }
        }

        /// <summary>표면적 (mm²)</summary>
        public double SurfaceArea
        {
            get { return _ZoneManager != null ? _ZoneManager.GetSurfaceArea(_ID) : 0.0; }
        }

        /// <summary>Zone 바운딩박스</summary>
        public BoundBox3D BoundBox
        {
            get { return _ZoneManager != null ? _ZoneManager.GetBoundBox(_ID) : new BoundBox3D(); }
        }

        /// <summary>Zone 중심</summary>
        public Vector3D Center
        {
            get { return _ZoneManager != null ? _ZoneManager.GetCenter(_ID) : new Vector3D(); }
        }

        /// <summary>
        /// Zone 생성 시드 점.
        /// </summary>
        public Vector3D Seed
        {
            get { return _ZoneManager != null ? _ZoneManager.GetSeed(_ID) : new Vector3D(); }
            set { if (_ZoneManager != null) _ZoneManager.SetSeed(_ID, value); }
        }

        /// <summary>Zone 면 색상</summary>
        public Color FaceColor
        {
            get { return _ZoneManager != null ? _ZoneManager.GetFaceColor(_ID) : Color.Empty; }
            set { if (_ZoneManager != null) _ZoneManager.SetFaceColor(_ID, value); }
        }

        /// <summary>Zone 테두리선 색상</summary>
        public Color LineColor
        {
            get { return _ZoneManager != null ? _ZoneManager.GetLineColor(_ID) : Color.Empty; }
            set { if (_ZoneManager != null) _ZoneManager.SetLineColor(_ID, value); }
        }

        /// <summary>Zone을 구성하는 평면 개수</summary>
        public int PlaneCount { get { return _ZoneManager != null ? _ZoneManager.GetPlaneCount(_ID) : 0; } }

        /// <summary>Zone을 구성하는 면(Face) 개수</summary>
        public int FaceCount { get { return _ZoneManager != null ? _ZoneManager.GetFaceCount(_ID) : 0; } }

        /// <summary>
        /// Only library code creates items; _ZoneManager and _ID are assigned after construction.
        /// </summary>
        internal ZoneItem(Core vizcore) : base(vizcore) { }

        /// <summary>구성 평면 목록을 반환합니다.</summary>
        public List<ZonePlaneItem> GetPlanes()
        {
            // A detached item gets a fresh empty list on each call. Otherwise the manager's list
            // is returned.
            if (_ZoneManager == null) return new List<ZonePlaneItem>();
            return _ZoneManager.GetPlanes(_ID);
        }

        /// <summary>구성 Face 목록을 반환합니다.</summary>
        public List<ZoneFaceItem> GetFaces()
        {
            if (_ZoneManager == null) return new List<ZoneFaceItem>();
            return _ZoneManager.GetFaces(_ID);
        }

        /// <summary>
        /// Zone의 삼각형 메쉬를 반환합니다.
        /// </summary>
        public TriangleMesh GetTriangleMesh()
        {
            // Unlike the list methods, this returns null when detached, so callers must
            // null-check.
            if (_ZoneManager == null) return null;
            return _ZoneManager.GetTriangleMesh(_ID);
        }

        /// <summary>
        /// 지정한 좌표가 Zone 내부에 있는지 반환합니다.
        /// </summary>
        public bool ContainsPoint(Vector3D point)
        {
            if (_ZoneManager == null) return false;
            return _ZoneManager.ContainsPoint(_ID, point);
        }

        /// <summary>Zone에 걸리는 노드 목록을 반환합니다.</summary>
        public List<Node> GetNodes(BoundBoxSearchOption option, bool visibleOnly = true, bool partType = false)
        {
            if (_ZoneManager == null) return new List<Node>();
            // Because visibleOnly defaults to true, hidden nodes are left out unless false is
            // passed.
            return _ZoneManager.GetNodesInZone(_ID, option, visibleOnly, partType);
        }

        public override string ToString()
        {
            // Divides mm³ by 1e9 to show m³, with at most three decimals. For example,
            // 2,500,000,000 mm³ prints as "2.5 m³".
            return $"[{ID}] {Name} ({Volume / 1e9:0.###} m³)";
        }
    }

    /// <summary>
    /// Zone을 구성하는 단일 평면 표현입니다.
    /// </summary>
    public class ZonePlaneItem
    {
        /// <summary>Zone 내 평면 인덱스</summary>
        public int Index { get; internal set; }

        /// <summary>평면 이름</summary>
        public string Name { get; internal set; }

        /// <summary>원본 평면 계수 (Ax + By + Cz + D = 0)</summary>
        public Plane3D Plane { get; internal set; }

        /// <summary>법선 벡터</summary>
        public Vector3D Normal { get; internal set; }

        /// <summary>스칼라 오프셋 D</summary>
        public float Offset { get; internal set; }

        /// <summary>Zone 구성 시 평면을 뒤집어 사용했는지 여부</summary>
        public bool IsFlipped { get; internal set; }

        /// <summary>
        /// Only library code builds planes and fills their properties.
        /// </summary>
        internal ZonePlaneItem() { }

        public override string ToString()
        {
            // Without coefficients, only the name is shown.
            if (Plane == null) return Name;
            // Coefficients are rounded to three decimals for display only.
            return $"{Name} ({Plane.A:0.###}, {Plane.B:0.###}, {Plane.C:0.###}, {Plane.D:0.###})";
        }
    }
}

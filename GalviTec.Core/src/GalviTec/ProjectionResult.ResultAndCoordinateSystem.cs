/*
 * Turns a native projection result into managed objects. The ProjectionResult constructor walks
 * the native element array and, for each element, its edge array, copying the bounding box and
 * both endpoints of every edge. ProjectionCoordinateSystem supplies the plane frame and is built
 * first, because each endpoint's 2D LocalPosition comes from its ToLocal. Afterwards the elements
 * are exposed read-only, and their combined bounding box is computed on first request and then
 * cached.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// 모델 평면 좌표계
    /// </summary>
    public sealed partial class ProjectionCoordinateSystem
    {
        private Vector3 m_origin;
        private Vector3 m_uAxis;
        private Vector3 m_vAxis;
        /// <summary>
        /// Neither ToLocal nor ToWorld reads the normal, so ToLocal drops any offset of a point
        /// along it.
        /// </summary>
        private Vector3 m_normal;

        /// <summary>
        /// 기준 원점
        /// </summary>
        public Vector3 Origin => m_origin;

        /// <summary>
        /// U 축
        /// </summary>
        public Vector3 UAxis => m_uAxis;

        /// <summary>
        /// V 축
        /// </summary>
        public Vector3 VAxis => m_vAxis;

        /// <summary>
        /// 법선
        /// </summary>
        public Vector3 Normal => m_normal;

        /// <summary>
        /// 평면상의 점을 사영된 평면상의 점으로 변환
        /// </summary>
        /// <param name="pointOnPlane">평면상의 점</param>
        /// <returns>사영된 평면상의 점</returns>
        public Vector2 ToLocal(Vector3 pointOnPlane)
        {
            Vector2 result;
            // Each coordinate is the dot product of the offset from the origin with one axis; e.g.
            // origin (1,0,0), UAxis (1,0,0), VAxis (0,1,0) and point (3,2,5) give (2,2), and the 5
            // off the plane is lost.
            Vector3 relativePoint = pointOnPlane - m_origin;
            float v = relativePoint.Dot(m_vAxis);
            float u = relativePoint.Dot(m_uAxis);
            result = new Vector2(u, v);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// 사영된 평면상의 점을 평면상의 점으로 변환
        /// </summary>
        /// <param name="localPoint">사영된 평면상의 점</param>
        /// <returns>평면상의 점</returns>
        public Vector3 ToWorld(Vector2 localPoint)
        {
            Vector3 result;
            Vector3 vComponent = m_vAxis * localPoint.Y;
            Vector3 uComponent = m_uAxis * localPoint.X;
            // Inverse of ToLocal: ToWorld(ToLocal(p)) gives back p only when p lies in the plane
            // and the axes are unit length and perpendicular.
            result = m_origin + uComponent + vComponent;
            GC.KeepAlive(this);
            return result;
        }
    }

    /// <summary>
    /// 프로젝션 결과
    /// <para>
    /// 항상 유효한 값을 갖는다. 프로젝션 객체에서 프로젝션 이후 반환된다.
    /// 컬렉션이 비어 있을 경우 프로젝션에 영향을 받는 모델 요소가 없음을 뜻한다.
    /// </para>
    /// </summary>
    public sealed class ProjectionResult
    {
        private ProjectionCoordinateSystem m_coordinateSystem;
        private List<ProjectedElement> m_elements;

        /// <summary>
        /// Set once the merged box of a non-empty element list has been stored; nothing clears it,
        /// because the list is filled only in the constructor.
        /// </summary>
        private bool m_isBoundingBoxCached;
        private BoundingBox3 m_cachedBoundingBox;

        /// <summary>
        /// 비어 있는지 여부
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                bool value = m_elements == null || m_elements.Count == 0;
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// 평면 좌표계
        /// </summary>
        public ProjectionCoordinateSystem CoordinateSystem => m_coordinateSystem;

        /// <summary>
        /// 프로젝션 요소들
        /// </summary>
        public IReadOnlyList<ProjectedElement> Elements
        {
            get
            {
                // A read-only wrapper over the same list, so callers cannot add or remove elements
                // and leave the cached bounding box stale.
                IReadOnlyList<ProjectedElement> value = m_elements.AsReadOnly();
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// 모든 프로젝션 요소의 바운딩 박스
        /// </summary>
        public BoundingBox3 ProjectedBoundingBox
        {
            get
            {
                if (m_isBoundingBoxCached)
                    return m_cachedBoundingBox;

                if (m_elements != null && m_elements.Count > 0)
                {
                    // Starts from BoundingBox3.Empty and merges each element's box in turn.
                    BoundingBox3 boundingBox = BoundingBox3.Empty;
                    foreach (ProjectedElement element in m_elements)
                    {
                        BoundingBox3 elementBox = element.ProjectedBoundingBox;
                        boundingBox.Merge(elementBox);
                    }

                    m_cachedBoundingBox = boundingBox;
                    m_isBoundingBoxCached = true;
                    return m_cachedBoundingBox;
                }
                
                // With no elements this returns default(BoundingBox3), not BoundingBox3.Empty, and
                // caches nothing, so every call repeats the check.
                GC.KeepAlive(this);
                return default;
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="result">프로젝션 결과 포인터</param>
        internal unsafe ProjectionResult(viz.ProjectionResult* result)
        {
            m_isBoundingBoxCached = false;
            // The native result pointer is read as a coordinate system at the same address, and
            // this object must exist before the edge loop below, which calls its ToLocal.
            m_coordinateSystem = new ProjectionCoordinateSystem((viz.ProjectionCoordinateSystem*)result);

            // Pointer subtraction counts elements, not bytes, so this is the exact element count
            // and serves as the list capacity; when begin equals end the list stays empty.
            uint elementCount = (uint)(result->m_projectedElements.m_end - result->m_projectedElements.m_begin);
            m_elements = new List<ProjectedElement>((int)elementCount);

            viz.ProjectedElement* elementPtr = result->m_projectedElements.m_begin;
            viz.ProjectedElement* elementEnd = result->m_projectedElements.m_end;
            for (; elementPtr != elementEnd; elementPtr++)
            {
                BoundingBox3 boundingBox = new BoundingBox3(&elementPtr->m_projectedBoundingBox);
                uint edgeCount = (uint)(elementPtr->m_projectedEdges.m_end - elementPtr->m_projectedEdges.m_begin);
                ProjectedElement projectedElement = new ProjectedElement(boundingBox, (int)edgeCount);
                viz.ProjectedEdge* edgePtr = elementPtr->m_projectedEdges.m_begin;
                viz.ProjectedEdge* edgeEnd = elementPtr->m_projectedEdges.m_end;
                for (; edgePtr != edgeEnd; edgePtr++)
                {
                    // Both endpoints copy their projected and source positions, and LocalPosition
                    // is the 2D plane coordinate of the projected position, not of the source
                    // position.
                    ProjectedEdge projectedEdge = new ProjectedEdge
                    {
                        Point1 = new ProjectedPoint
                        {
                            ProjectedPosition = new Vector3(&edgePtr->m_projectedPoint1.m_projectedPosition),
                            SourcePosition = new Vector3(&edgePtr->m_projectedPoint1.m_sourcePosition),
                            LocalPosition = m_coordinateSystem.ToLocal(new Vector3(&edgePtr->m_projectedPoint1.m_projectedPosition))
                        },
                        Point2 = new ProjectedPoint
                        {
                            ProjectedPosition = new Vector3(&edgePtr->m_projectedPoint2.m_projectedPosition),
                            SourcePosition = new Vector3(&edgePtr->m_projectedPoint2.m_sourcePosition),
                            LocalPosition = m_coordinateSystem.ToLocal(new Vector3(&edgePtr->m_projectedPoint2.m_projectedPosition))
                        }
                    };
                    projectedElement.AddEdge(projectedEdge);
                }
                m_elements.Add(projectedElement);
            }
            GC.KeepAlive(this);
        }
    }
}

using System;
using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// 모델트리 Node 객체
    /// </summary>
    public class ModelTreeNode {
        /// <summary>
        /// 노드 유형
        /// </summary>
        public ModelTreeNodeKind NodeType {
            get;
            set;
        }

        /// <summary>
        /// 노드 이름
        /// </summary>
        public string NodeName {
            get;
            set;
        }

        /// <summary>
        /// 자식 노드 리스트
        /// </summary>
        public List<ModelTreeNode> Nodes {
            get {
                List<ModelTreeNode> nodes = new List<ModelTreeNode>();

                for (int i = 0; i < ChildEntityId.Count; i++) {
                    if (ModelTreeNodeMap.ContainsKey(ChildEntityId[i]))
                        nodes.Add(ModelTreeNodeMap[ChildEntityId[i]]);
                }

                return nodes;
            }
        }

        /// <summary>
        /// EntityId : ModelTreeNode 형식의 전체 노드 리스트
        /// </summary>
        public Dictionary<long, ModelTreeNode> ModelTreeNodeMap {
            get;
            set;
        }

        /// <summary>
        /// 자식 EntityId 목록
        /// </summary>
        public List<long> ChildEntityId {
            get;
            set;
        }

        /// <summary>
        /// 이 노드 Entity Id
        /// </summary>
        public long EntityId {
            get;
            set;
        }

        /// <summary>
        /// 부모 노드
        /// </summary>
        public ModelTreeNode ParentNode {
            get { 
                if (!ChildParentRelationMap.ContainsKey(EntityId)) return null;

                long parentEntityId = ChildParentRelationMap[EntityId];

                if (!ModelTreeNodeMap.ContainsKey(parentEntityId)) return null;
                return ModelTreeNodeMap[parentEntityId];
            }
        }

        /// <summary>
        /// Child Entity : Parent Entity 형식의 전체 노드 리스트
        /// </summary>
        public Dictionary<long, long> ChildParentRelationMap {
            get;
            set;
        }

        /// <summary>
        /// 노드의 전체 경로
        /// </summary>
        public string NodePath {
            get {
                if (this.NodeType == ModelTreeNodeKind.BODY) return string.Empty;

                if (ParentNode == null) return this.NodeName;

                return string.Format("{0}\\{1}", ParentNode.NodePath, this.NodeName);
            }
        }

        /// <summary>
        /// 노드 깊이,맨위부터가 1입니다.
        /// </summary>
        public int NodeDepth {
            get {
                if (ParentNode == null) return 1;

                return ParentNode.NodeDepth + 1;
            }
        }

        /// <summary>
        /// 그룹 리스트
        /// </summary>
        public Dictionary<int, List<NodeAttribute>> PropertyTable {
            get;
            set;
        }

        /// <summary>
        /// 엔티티노드의 프로퍼티리스트
        /// </summary>
        public List<NodeAttribute> NodePropertyList {
            get { 
                if (PropertyTable.ContainsKey(Convert.ToInt32(EntityId))) {
                    return PropertyTable[Convert.ToInt32(EntityId)];
                }

                return new List<NodeAttribute>();
            }
        }

        /// <summary>
        /// 바운딩 박스 정보
        /// </summary>
        public BoundBox3D BoundBox {
            get;
            set;
        }

        /// <summary>
        /// 이 노드의 Tag에 상위레벨에서 설정한 데이터를 집어넣자.
        /// </summary>
        public object Tag {
            get;
            set;
        }

        public ModelTreeNode() {
            this.ChildEntityId = new List<long>();
            this.ChildParentRelationMap = new Dictionary<long, long>();
            this.PropertyTable = new Dictionary<int, List<NodeAttribute>>();
        }

        /// <summary>
        /// 모델 트리 노드 생성자
        /// </summary>
        /// <param name="type">노드타입</param>
        /// <param name="entityId">Entity Id</param>
        /// <param name="nodes">Entity별 트리노드</param>
        /// <param name="childParentRelationMap">Child Entity : Parent Entity 데이터</param>
        /// <param name="propTable">Entity별 Property 리스트</param>
        public ModelTreeNode(ModelTreeNodeKind type, long entityId, Dictionary<long, ModelTreeNode> nodes, Dictionary<long, long> childParentRelationMap, Dictionary<int, List<NodeAttribute>> propTable) {
            this.NodeType = type;
            this.EntityId = entityId;
            this.ChildEntityId = new List<long>();
            this.ModelTreeNodeMap = nodes;
            this.ChildParentRelationMap = childParentRelationMap;
            this.PropertyTable = propTable;
        }

        /// <summary>
        /// 모델 트리 노드 생성자
        /// </summary>
        /// <param name="type">노드타입</param>
        /// <param name="entityId">Entity Id</param>
        /// <param name="nodes">Entity별 트리노드</param>
        /// <param name="childParentRelationMap">Child Entity : Parent Entity 데이터</param>
        /// <param name="propTable">Entity별 Property 리스트</param>
        /// <param name="boundBox">바운딩박스 정보</param>
        public ModelTreeNode(ModelTreeNodeKind type, long entityId, Dictionary<long, ModelTreeNode> nodes, Dictionary<long, long> childParentRelationMap, Dictionary<int, List<NodeAttribute>> propTable, BoundBox3D boundBox) {
            this.NodeType = type;
            this.EntityId = entityId;
            this.ChildEntityId = new List<long>();
            this.ModelTreeNodeMap = nodes;
            this.ChildParentRelationMap = childParentRelationMap;
            this.PropertyTable = propTable;

            this.BoundBox = boundBox;
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="name">모델이름</param>
        /// <param name="type">노드타입</param>
        /// <param name="entityId">Entity Id</param>
        public ModelTreeNode(string name, ModelTreeNodeKind type, long entityId) {
            this.NodeName = name;
            this.NodeType = type;
            this.EntityId = entityId;

            this.ChildEntityId = new List<long>();
            this.ChildParentRelationMap = new Dictionary<long, long>();
            this.PropertyTable = new Dictionary<int, List<NodeAttribute>>();
        }

        /// <summary>
        /// 윈도우 파일명에서 사용할 수 없는 문자들을 _로 바꾸어 반환합니다.
        /// </summary>
        /// <returns></returns>
        public string GetNodeNameInFileNameFormat() {
            return this.NodeName.Replace("\\", "_")
                                .Replace("/", "_")
                                .Replace(":", "_")
                                .Replace(";", "_")
                                .Replace(",", "_")
                                .Replace("*", "_")
                                .Replace("?", "_")
                                .Replace("\"", "_")
                                .Replace("<", "_")
                                .Replace(">", "_")
                                .Replace("|", "_");
        }
    }
}

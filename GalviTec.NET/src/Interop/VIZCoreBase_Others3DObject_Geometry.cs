/*
 * Computes geometry properties of scene nodes through VIZCore scene queries. It builds a single
 * node's property with its ancestor name path, sums area, volume and volume-weighted center over
 * node lists or the current selection, and returns bounding boxes. It also gathers mesh-bearing
 * nodes (deduplicated, up to a limit), extracts feature-edge segments from welded triangle meshes,
 * and estimates pipe centerlines by principal-axis slicing. Centerline pieces can then be chained
 * by joining nearby endpoints. CollectMeshNodes feeds both the feature-edge and the centerline
 * paths, and each of these drops any node whose processing throws.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        /// <summary>
        /// IDを指定して、ジオメトリプロパティを取得する
        /// </summary>
        /// <param name="entityId">EntityのID</param>
        /// <param name="index">IDのIndex</param>
        /// <param name="selectedOnly">選択しているIDのみを対象とするか</param>
        /// <param name="visibleOnly">表示しているジオメトリのみを対象とするか</param>
        /// <returns>3Dオブジェクト情報</returns>
        internal Data.Object3DProperty OBJECT3D_GEOMETRY_PROPERTY_GetProperty(int entityId, int index, bool selectedOnly, bool visibleOnly)
        {
            // Looks up the one node addressed by entity ID and index. Both ints are cast to uint,
            // so a negative value wraps to a large unsigned ID rather than failing here.
            List<QueryID> ids = new List<QueryID>();
            ids.Add(new QueryID((uint)entityId, (uint)index));
            QueryResult q = VIZCore.Scene.Query(ids);
            // If nothing is found, or the result has no entity or node to take, a
            // default-constructed property object is returned.
            if (q.NodeCount == 0) return new Data.Object3DProperty();
            if (q.Entities.Count == 0 || q.Entities[0].Nodes.Count == 0) return new Data.Object3DProperty();

            Node node = q.Entities[0].Nodes[0];
            // The condition starts with nothing set, and each flag adds one restriction: visible
            // only, or directly selected only.
            QueryCondition condition = new QueryCondition();
            if (visibleOnly) condition.IsVisible = true;
            if (selectedOnly) condition.SelectionState = QueryNodeSelectionState.DirectSelected;

            // Runs the sub-query from the found node and reports only the first node of the first
            // entity it returns.
            QueryResult t = node.Query(condition);
            if (t.NodeCount == 0) return new Data.Object3DProperty();
            Node tnode = t.Entities[0].Nodes[0];

            double volume = tnode.Volume;
            double area = tnode.SurfaceArea;

            // Builds the ancestor chain upward. Each step re-queries the scene with the same
            // entity ID and the current node's ParentIndex. The loop ends after adding a node
            // whose Index is 0, or when a parent lookup finds nothing, which leaves a partial
            // path.
            List<Data.Node> nodeList = new List<Data.Node>();
            Data.Node pn = new Data.Node(VIZCore, tnode);
            nodeList.Add(pn);

            while (pn.Index != 0)
            {
                List<QueryID> idp = new List<QueryID>();
                idp.Add(new QueryID((uint)entityId, (uint)pn.ParentIndex));
                QueryResult tp = VIZCore.Scene.Query(idp);
                if (tp.NodeCount == 0) break;

                pn = new Data.Node(VIZCore, tp.Entities[0].Nodes[0]);
                nodeList.Add(pn);
            }

            string pathName = "";
            // The list was filled leaf first, so it is reversed to run from the top down. Example:
            // top "A", middle "B", target "C" gives "A\B\C", which is returned as "\A\B\C" once
            // the leading separator is added.
            nodeList.Reverse();
            foreach (var nodePath in nodeList)
            {
                if (pathName.Length > 0) pathName += "\\";
                pathName += nodePath.NodeName;
            }

            // The geometry passed on comes from the target's AllChildrenGeometryProperty, while
            // the bounding box is the target's raw box.
            NodeGeometryProperty childrenGeo = tnode.AllChildrenGeometryProperty;

            return new Data.Object3DProperty(VIZCore, tnode.Name, "\\" + pathName, tnode.RawBoundingBox, childrenGeo);
        }

        /// <summary>
        /// IDを指定して、ジオメトリプロパティを取得する
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="visibleOnly">表示しているジオメトリのみを対象とするか</param>
        /// <returns>3Dオブジェクト情報</returns>
        internal Data.Objects3DProperty OBJECT3D_GEOMETRY_PROPERTY_GetProperty(List<Data.Node> nodes, bool visibleOnly)
        {
            // A null or empty list returns an empty result before any scene query is made.
            if (nodes == null || nodes.Count == 0)
                return new Data.Objects3DProperty();

            QueryResult q = OBJECT3D_Query(nodes);
            return OBJECT3D_GEOMETRY_PROPERTY_GetPropertyFromQuery(q, visibleOnly);
        }

        /// <summary>
        /// 選択図形のジオメトリプロパティ集計を取得する。
        /// </summary>
        /// <param name="visibleOnly">表示しているジオメトリのみを対象とするか</param>
        /// <returns>選択図形の3Dオブジェクト情報</returns>
        internal Data.Objects3DProperty OBJECT3D_GEOMETRY_PROPERTY_GetPropertySelected(bool visibleOnly)
        {
            // Uses the nodes directly selected at call time and aggregates them the same way as
            // the list overload.
            QueryResult q = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            return OBJECT3D_GEOMETRY_PROPERTY_GetPropertyFromQuery(q, visibleOnly);
        }

        /// <summary>
        /// QueryResultからジオメトリプロパティを集計する共通ロジック
        /// </summary>
        /// <param name="result">クエリ結果</param>
        /// <param name="visibleOnly">表示しているジオメトリのみを対象とするか</param>
        /// <returns>3Dオブジェクト情報</returns>
        private Data.Objects3DProperty OBJECT3D_GEOMETRY_PROPERTY_GetPropertyFromQuery(QueryResult result, bool visibleOnly)
        {
            // A null or empty result yields a default object, so callers never need to check the
            // query themselves.
            if (result == null || result.IsEmpty)
                return new Data.Objects3DProperty();
            // The visibility filter is applied to the result already gathered, so both callers
            // share it. If the filter leaves nothing, an empty object is returned.
            QueryCondition cond = new QueryCondition();
            if (visibleOnly) cond.IsVisible = true;

            QueryResult q = result.Filter(cond);
            if (q.IsEmpty) return new Data.Objects3DProperty();

            // The box is the raw box of the filtered nodes. Area, volume and center below stay in
            // the geometry's own units; unlike Aggregate, no m² or m³ conversion is done.
            BoundingBox3 bb = q.GetNodesRawBoundingBox();

            // Area, Volume, CoV
            double totalArea = 0;
            double totalVolume = 0;
            ulong totalTriangles = 0;
            double sumCovX = 0, sumCovY = 0, sumCovZ = 0, sumVolWithCenter = 0;

            foreach (var entity in q.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    NodeGeometryProperty geo = node.AllChildrenGeometryProperty;
                    if (geo == null) continue;
                    totalArea += geo.SurfaceArea;
                    double v = geo.Volume;
                    totalVolume += v;
                    totalTriangles += geo.TriangleCount;
                    // Only nodes with nonzero volume enter the weighted center, though zero-volume
                    // nodes still add area and triangles. Example: volumes 2 and 6 with center X
                    // at 0 and 100 give X = (0*2 + 100*6) / 8 = 75.
                    if (v != 0)
                    {
                        sumCovX += geo.CenterOfVolume.X * v;
                        sumCovY += geo.CenterOfVolume.Y * v;
                        sumCovZ += geo.CenterOfVolume.Z * v;
                        sumVolWithCenter += v;
                    }
                }
            }

            Data.Vector3D cov = new Data.Vector3D();
            // If no node had volume, the center stays the default vector instead of dividing by
            // zero.
            if (sumVolWithCenter != 0)
                cov = new Data.Vector3D(
                    sumCovX / sumVolWithCenter,
                    sumCovY / sumVolWithCenter,
                    sumCovZ / sumVolWithCenter);

            return new Data.Objects3DProperty(VIZCore, bb, totalArea, totalVolume, cov, totalTriangles);
        }

        /// <summary>
        /// IDを指定して、バウンドボックス（寸法）を取得する
        /// </summary>
        /// <param name="entityId">EntityのID</param>
        /// <param name="index">IDのIndex</param>
        /// <returns>3Dオブジェクト情報</returns>
        internal Data.BoundBox3D OBJECT3D_GEOMETRY_PROPERTY_GetBoundBox(int entityId, int index)
        {
            // There is no empty check here; the result is whatever raw box the query gives for
            // this one ID, including when nothing is found.
            List<QueryID> ids = new List<QueryID>();
            ids.Add(new QueryID((uint)entityId, (uint)index));
            QueryResult q = VIZCore.Scene.Query(ids);

            // This overload uses the raw box, while the Node and list overloads below use
            // GetNodesBoundingBox.
            return new Data.BoundBox3D(q.GetNodesRawBoundingBox());
        }

        /// <summary>
        /// Nodeを指定して、バウンドボックス（寸法）を取得する
        /// </summary>
        /// <param name="node">ノード</param>
        /// <returns>3Dオブジェクト情報</returns>
        internal Data.BoundBox3D OBJECT3D_GEOMETRY_PROPERTY_GetBoundBox(Data.Node node)
        {
            if (node == null)
                return new Data.BoundBox3D();

            // OBJECT3D_Query turns the wrapper node into a scene query result, and the box is
            // taken from that result.
            QueryResult q = OBJECT3D_Query(node);
            return new Data.BoundBox3D(q.GetNodesBoundingBox());
        }

        /// <summary>
        /// IDのリストを指定して、全体的のバウンドボックス（寸法）を取得する
        /// </summary>
        /// <param name="entrys">entityIDとnodeIdxのリスト</param>
        /// <returns>BoundBox情報</returns>
        internal Data.BoundBox3D OBJECT3D_GEOMETRY_PROPERTY_GetBoundBox(List<(int entityId, int nodeIndex)> entrys)
        {
            if (entrys == null || entrys.Count == 0) return new Data.BoundBox3D();

            // Each tuple becomes one QueryID, duplicates included. A single scene query covers
            // them all, and the box spans every node it finds.
            List<QueryID> ids = new List<QueryID>();
            foreach (var item in entrys)
            {
                int entityId = item.entityId;
                int index = item.nodeIndex;

                ids.Add(new QueryID((uint)entityId, (uint)index));
            }

            QueryResult q = VIZCore.Scene.Query(ids);
            return new Data.BoundBox3D(q.GetNodesBoundingBox());
        }

        /// <summary>
        /// IDのリストを指定して、全体的のバウンドボックス（寸法）を取得する
        /// </summary>
        /// <param name="nodes">node list</param>
        /// <returns>BoundBox情報</returns>
        internal Data.BoundBox3D OBJECT3D_GEOMETRY_PROPERTY_GetBoundBox(List<Data.Node> nodes)
        {
            if (nodes == null || nodes.Count == 0)
                return new Data.BoundBox3D();

            QueryResult q = OBJECT3D_Query(nodes);
            return new Data.BoundBox3D(q.GetNodesBoundingBox());
        }

        /// <summary>
        /// Pickingした3Dの情報を取得する
        /// </summary>
        /// <param name="nodes">node list</param>
        /// <param name="surfaceAreaM2">表面積（m²）</param>
        /// <param name="volumeM3">体積（m³）</param>
        /// <param name="centerOfVolumeMM">体積中心（mm）</param>
        internal void OBJECT3D_GEOMETRY_PROPERTY_GetAggregate(
            List<Data.Node> nodes,
            out double surfaceAreaM2,
            out double volumeM3,
            out Data.Vector3D centerOfVolumeMM)
        {
            // The out values are zeroed first, so the early return on null or empty input still
            // sets them and callers see zeros.
            surfaceAreaM2 = 0;
            volumeM3 = 0;
            centerOfVolumeMM = new Data.Vector3D();

            if (nodes == null || nodes.Count == 0)
                return;

            QueryResult q = OBJECT3D_Query(nodes);
            OBJECT3D_GEOMETRY_PROPERTY_Aggregate(q, out surfaceAreaM2, out volumeM3, out centerOfVolumeMM);
        }

        /// <summary>
        /// 現在の選択集合から、表面積・体積・体積中心座標を取得する
        /// </summary>
        /// <param name="surfaceAreaM2">表面積（m²）</param>
        /// <param name="volumeM3">体積（m³）</param>
        /// <param name="centerOfVolumeMM">体積中心（mm）</param>
        internal void OBJECT3D_GEOMETRY_PROPERTY_GetAggregateSelected(out double surfaceAreaM2, out double volumeM3, out Data.Vector3D centerOfVolumeMM)
        {
            // No null check is needed here because Aggregate checks the query result itself.
            QueryResult result = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            OBJECT3D_GEOMETRY_PROPERTY_Aggregate(result, out surfaceAreaM2, out volumeM3, out centerOfVolumeMM);
        }

        /// <summary>
        /// クエリ結果から表面積・体積・体積中心座標を集計する
        /// </summary>
        /// <param name="result">VIZCore クエリ結果</param>
        /// <param name="surfaceAreaM2">表面積（m²）</param>
        /// <param name="volumeM3">体積（m³）</param>
        /// <param name="centerOfVolumeMM">体積中心（mm）</param>
        private void OBJECT3D_GEOMETRY_PROPERTY_Aggregate(
            QueryResult result,
            out double surfaceAreaM2,
            out double volumeM3,
            out Data.Vector3D centerOfVolumeMM)
        {
            // The outputs are zero by default, and they stay that way when the result is null or
            // empty.
            surfaceAreaM2 = 0;
            volumeM3 = 0;
            centerOfVolumeMM = new Data.Vector3D();

            if (result == null || result.IsEmpty)
                return;

            // Sums are kept in mm-based units until the end. Example: a totalArea of 2,500,000 mm²
            // becomes 2.5 m², and a totalVolume of 3,000,000,000 mm³ becomes 3 m³.
            double totalArea = 0;
            double totalVolume = 0;
            double sumCovX = 0, sumCovY = 0, sumCovZ = 0;
            double sumVolWithCenter = 0;

            foreach (var entity in result.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    NodeGeometryProperty geo = node.AllChildrenGeometryProperty;
                    if (geo == null)
                        continue;

                    totalArea += geo.SurfaceArea;

                    double vol = geo.Volume;
                    totalVolume += vol;

                    // A node with zero volume adds area but takes no part in the center, so it
                    // cannot pull the weighted average.
                    if (vol != 0)
                    {
                        sumCovX += geo.CenterOfVolume.X * vol;
                        sumCovY += geo.CenterOfVolume.Y * vol;
                        sumCovZ += geo.CenterOfVolume.Z * vol;
                        sumVolWithCenter += vol;
                    }
                }
            }

            // 面積は mm² → m²
            surfaceAreaM2 = totalArea / 1_000_000.0;

            // 体積は mm³ → m³
            volumeM3 = totalVolume / (1_000_000_000.0);

            // 体積中心は体積加重平均
            if (sumVolWithCenter != 0)
            {
                // The center is not unit-converted and stays in mm. It is the volume-weighted mean
                // of per-node centers; with no volume at all it remains the default vector.
                centerOfVolumeMM = new Data.Vector3D(
                    sumCovX / sumVolWithCenter,
                    sumCovY / sumVolWithCenter,
                    sumCovZ / sumVolWithCenter);
            }
        }

        /// <summary>
        /// 渡されたノード群からメッシュを持つノードを収集する（既定の最大ノード数）
        /// </summary>
        /// <param name="nodes">対象ノード</param>
        /// <param name="caller">呼出元</param>
        /// <returns>メッシュを持つノードのみ抽出したリスト</returns>
        private List<Data.Node> OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(List<Data.Node> nodes, string caller)
        {
            // Applies the default cap of 4096 result nodes; the truncation flag is dropped.
            return OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(nodes, 4096, caller);
        }

        /// <summary>
        /// Calls the full version and discards the truncated flag.
        /// </summary>
        internal List<Data.Node> OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(List<Data.Node> nodes, int nodeLimit, string caller)
        {
            bool truncated;
            return OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(nodes, nodeLimit, caller, out truncated);
        }

        /// <summary>
        /// 渡されたノード群からメッシュを持つノードを収集する。子を持つノードは子孫まで展開する
        /// </summary>
        /// <param name="nodes">対象ノード</param>
        /// <param name="nodeLimit">最大処理ノード数</param>
        /// <param name="caller">呼出元</param>
        /// <param name="truncated">指定数超過で打ち切ったか</param>
        /// <returns>メッシュを持つノードのみ抽出したリスト</returns>
        internal List<Data.Node> OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(List<Data.Node> nodes, int nodeLimit, string caller, out bool truncated)
        {
            // Results keep first-come order. The seen set is shared across all input nodes, so a
            // node reached through overlapping subtrees or repeated inputs is added only once.
            List<Data.Node> result = new List<Data.Node>();
            // entityID と nodeIndex を 64bit キーへパックし、これをIDとして重複判定する
            HashSet<long> seen = new HashSet<long>();

            foreach (Data.Node node in nodes)
            {
                if (node == null) continue;

                // The limit is checked before each input node and before each descendant, so the
                // result never holds more than a non-negative nodeLimit.
                if (result.Count >= nodeLimit)
                {
                    break;
                }

                // Any exception while handling one input node is swallowed and the loop moves on.
                // Nodes already added from that input stay in the result.
                try
                {
                    // A node without children goes straight to AddMeshNode, which drops it if it
                    // has no mesh.
                    if (node.ChildCount == 0)
                    {
                        // 子を持たない Node は単独で扱う
                        OBJECT3D_GEOMETRY_PROPERTY_AddMeshNode(node, result, seen);
                        continue;
                    }

                    // 子を持つ Node は子孫を展開
                    Node coreNode = node._Node;
                    if (coreNode == null) continue;
                    // Queries the node's hierarchy with NodeFilter.All; only returned nodes that
                    // have a mesh are wrapped and added.
                    QueryResult children = coreNode.Query(NodeFilter.All);
                    if (children == null) continue;

                    // hitLimit breaks out of both nested loops. The outer loop's check at its top
                    // then stops the remaining inputs.
                    bool hitLimit = false;
                    foreach (Entity entity in children.Entities)
                    {
                        foreach (Node childCptr in entity.Nodes)
                        {
                            if (result.Count >= nodeLimit)
                            {
                                hitLimit = true;
                                break;
                            }
                            if (childCptr == null) continue;
                            if (!childCptr.HasMesh) continue;

                            Data.Node wrapped = new Data.Node(VIZCore, childCptr);
                            OBJECT3D_GEOMETRY_PROPERTY_AddMeshNode(wrapped, result, seen);
                        }
                        if (hitLimit) break;
                    }
                }
                catch (Exception)
                {
                }
            }

            // The flag comes from the final count, so a result that exactly reaches the limit
            // reports true even with nothing left over. Example: a limit of 2 and exactly two mesh
            // nodes gives truncated = true.
            truncated = (result.Count >= nodeLimit);
            return result;
        }

        private void OBJECT3D_GEOMETRY_PROPERTY_AddMeshNode(
            Data.Node node,
            List<Data.Node> result,
            HashSet<long> seen)
        {
            // Nodes without a mesh never enter the result or the seen set.
            if (node == null || !node.HasMesh)
                return;

            // Packs EntityID into the high part by shifting and Index into the low part. Index is
            // cast to uint so a negative value zero-extends instead of spreading sign bits over
            // the entity bits.
            long id = ((long)node.EntityID << NODE_STATUS_HEADER_FIXED) | (uint)node.Index;
            // HashSet.Add returns false for a key already present, so the first occurrence wins.
            if (!seen.Add(id))
                return;

            result.Add(node);
        }

        /// <summary>
        /// 渡されたノード群のワールド座標メッシュから特徴辺（境界辺・非多様体辺・隣接三角形の法線差が閾値以上の辺）の線分リストを組み立てる
        /// </summary>
        /// <param name="nodes">対象ノード</param>
        /// <param name="maxSegmentCount">最大線分数</param>
        /// <param name="angleThresholdDeg">特徴辺とみなす角度閾値 [deg]</param>
        /// <returns>ポイントペアの flat リスト（[0][1] が線分1, [2][3] が線分2, ...）</returns>
        internal List<Data.Vector3D> OBJECT3D_GEOMETRY_PROPERTY_GetFeatureEdges(List<Data.Node> nodes, int maxSegmentCount, float angleThresholdDeg)
        {
            int skippedNodeCount;
            bool segmentCapped;
            return OBJECT3D_GEOMETRY_PROPERTY_GetFeatureEdges(nodes, maxSegmentCount, angleThresholdDeg, out skippedNodeCount, out segmentCapped);
        }

        internal List<Data.Vector3D> OBJECT3D_GEOMETRY_PROPERTY_GetFeatureEdges(List<Data.Node> nodes, int maxSegmentCount, float angleThresholdDeg, out int skippedNodeCount, out bool segmentCapped)
        {
            // The out values are set first, so early returns report no skipped nodes and no cap.
            skippedNodeCount = 0;
            segmentCapped = false;
            List<Data.Vector3D> result = new List<Data.Vector3D>();
            if (nodes == null || nodes.Count == 0) return result;
            // Collects mesh nodes with the default 4096 limit; truncation is not reported from
            // here.
            List<Data.Node> meshNodes = OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(nodes, "GetFeatureEdges");
            if (meshNodes.Count == 0) return result;
            // The degree threshold becomes a cosine once. Example: 30° gives about 0.866, so a
            // shared edge is kept only when its two face normals differ by more than 30° (dot
            // below 0.866).
            double cosLimit = Math.Cos(angleThresholdDeg * Math.PI / 180.0);
            // n is the running segment count across all nodes and is passed by ref, so
            // maxSegmentCount caps the total rather than each node.
            int n = 0;
            foreach (Data.Node node in meshNodes)
            {
                try
                {
                    Data.TriangleMesh tm = node.GetTransformedColorTriangleMesh();
                    if (tm == null || tm.IsEmpty)
                    {
                        continue;
                    }
                    // 巨大な三角形メッシュは隣接法線比較の重さで止まることがあるため、このノードだけ除外する
                    if (tm.Indices.Count / 3 > OBJECT3D_GEOMETRY_PROPERTY_FEATURE_EDGE_TRIANGLE_LIMIT)
                    {
                        // Triangle count is index count / 3. Only these oversized meshes raise
                        // skippedNodeCount; empty meshes and nodes that throw are not counted.
                        skippedNodeCount++;
                        continue;
                    }
                    // False means the cap was reached. Segments added before that stay in the
                    // result, and the remaining nodes are not processed.
                    if (!OBJECT3D_GEOMETRY_PROPERTY_AddFeatureEdges(tm, cosLimit, result, ref n, maxSegmentCount))
                    {
                        segmentCapped = true;
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// 三角形メッシュから境界辺・非多様体辺と、
        /// 辺を共有する2面の法線の内積が閾値未満の辺を特徴辺として取り出す。
        /// </summary>
        /// <param name="mesh">ワールドまたはローカルの三角形メッシュ</param>
        /// <param name="cosLimit">閾値の余弦（この値未満は残す）</param>
        /// <param name="result">出力ポイント列</param>
        /// <param name="segmentCount">累計線分数</param>
        /// <param name="maxSegmentCount">最大線分数</param>
        /// <returns>最大線分数に達して打ち切った場合は false</returns>
        private static bool OBJECT3D_GEOMETRY_PROPERTY_AddFeatureEdges(GalviTec.NET.Data.TriangleMesh mesh, double cosLimit, List<Data.Vector3D> result, ref int segmentCount, int maxSegmentCount)
        {
            // Only vertex positions are kept. Indices are copied to int so they can index remap.
            List<Data.Vertex3D> vertices = mesh.Vertices.ConvertAll(v => new Data.Vertex3D(v.Position));
            List<int> indices = mesh.Indices.ConvertAll(i => (int)i);
            // With fewer than three indices there is no triangle, so the method returns true
            // because the cap was not hit.
            if (vertices == null || indices == null || indices.Count < 3)
            {
                return true;
            }
            // The box of all positions gives the diagonal used to scale the weld tolerance.
            double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
            for (int i = 0; i < vertices.Count; i++)
            {
                Data.Vertex3D v = vertices[i];
                if (v.X < minX) minX = v.X;
                if (v.X > maxX) maxX = v.X;
                if (v.Y < minY) minY = v.Y;
                if (v.Y > maxY) maxY = v.Y;
                if (v.Z < minZ) minZ = v.Z;
                if (v.Z > maxZ) maxZ = v.Z;
            }
            double dx = maxX - minX;
            double dy = maxY - minY;
            double dz = maxZ - minZ;
            double diag = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            // モデル対角線長 × 1e-6 をボクセル幅とする
            double cellSize = (diag > 0) ? (diag * 1.0e-6) : 1.0e-6;
            // Example: a diagonal of 1000 gives a cell of 0.001, so x = 10.0002 and 10.0004 both
            // round to cell 10000 and weld together. A zero diagonal, where all points coincide,
            // falls back to 1e-6. Because of rounding, two points closer than cellSize can still
            // land on either side of a half-cell boundary and stay separate.
            if (cellSize <= 0) cellSize = 1.0e-6;
            // ボクセルキーで同一位置の頂点を統合する
            Dictionary<FeatureEdgeVertexKey, int> uniqueIndex = new Dictionary<FeatureEdgeVertexKey, int>(vertices.Count);
            // remap sends each original index to its welded index. ex, ey and ez hold welded
            // positions, and the first vertex seen in a cell supplies that cell's coordinates.
            int[] remap = new int[vertices.Count];
            List<double> ex = new List<double>(vertices.Count);
            List<double> ey = new List<double>(vertices.Count);
            List<double> ez = new List<double>(vertices.Count);
            for (int i = 0; i < vertices.Count; i++)
            {
                Data.Vertex3D src = vertices[i];
                long vx = (long)Math.Round(src.X / cellSize);
                long vy = (long)Math.Round(src.Y / cellSize);
                long vz = (long)Math.Round(src.Z / cellSize);
                FeatureEdgeVertexKey key = new FeatureEdgeVertexKey(vx, vy, vz);
                int idx;
                if (!uniqueIndex.TryGetValue(key, out idx))
                {
                    idx = ex.Count;
                    ex.Add((double)src.X);
                    ey.Add((double)src.Y);
                    ez.Add((double)src.Z);
                    uniqueIndex[key] = idx;
                }
                remap[i] = idx;
            }
            // メッシュ全体の辺 → 隣接面の集計。
            //   辺キーは常に (min(a,b), max(a,b)) の昇順で格納する
            Dictionary<long, FeatureEdgeRecord> edgeFaces = new Dictionary<long, FeatureEdgeRecord>(indices.Count / 2 + 16);
            // Steps one triangle at a time; the i + 2 bound ignores a trailing one or two indices.
            for (int i = 0; i + 2 < indices.Count; i += 3)
            {
                int ia = remap[indices[i]];
                int ib = remap[indices[i + 1]];
                int ic = remap[indices[i + 2]];
                // Triangles whose corners welded into the same vertex are dropped before any
                // normal is computed.
                if (ia == ib || ib == ic || ic == ia) continue;
                // 三角形の非正規化法線 → 正規化（退化三角形は除外）
                double pxx = ex[ib] - ex[ia];
                double pyy = ey[ib] - ey[ia];
                double pzz = ez[ib] - ez[ia];
                double qxx = ex[ic] - ex[ia];
                double qyy = ey[ic] - ey[ia];
                double qzz = ez[ic] - ez[ia];
                // 外積 p × q
                double csx = pyy * qzz - pzz * qyy;
                double csy = pzz * qxx - pxx * qzz;
                double csz = pxx * qyy - pyy * qxx;
                double csLen = Math.Sqrt(csx * csx + csy * csy + csz * csz);
                // A zero cross product means collinear corners, so only non-degenerate triangles
                // register edges.
                if (csLen <= 0) continue;
                double nnx = csx / csLen;
                double nny = csy / csLen;
                double nnz = csz / csLen;
                // All three edges get the same unit normal, whose sign follows the a→b→c winding.
                // Two coplanar faces with matching winding give a dot of 1 and their edge is
                // dropped; opposite winding gives -1 and the edge is kept.
                OBJECT3D_GEOMETRY_PROPERTY_AddEdgeFace(edgeFaces, ia, ib, nnx, nny, nnz);
                OBJECT3D_GEOMETRY_PROPERTY_AddEdgeFace(edgeFaces, ib, ic, nnx, nny, nnz);
                OBJECT3D_GEOMETRY_PROPERTY_AddEdgeFace(edgeFaces, ic, ia, nnx, nny, nnz);
            }
            foreach (KeyValuePair<long, FeatureEdgeRecord> kv in edgeFaces)
            {
                // The cap is checked before every remaining edge, including edges that would be
                // discarded, so reaching the count with entries left returns false. Dictionary
                // enumeration order is not defined, so which edges survive a cap does not follow
                // mesh order.
                if (segmentCount >= maxSegmentCount)
                {
                    return false;
                }
                FeatureEdgeRecord st = kv.Value;
                bool keep;
                if (st.FaceCount == 2)
                {
                    // The dot product is clamped to [-1, 1] because rounding can push a product of
                    // unit normals slightly past those bounds.
                    double dot = st.N1X * st.N2X + st.N1Y * st.N2Y + st.N1Z * st.N2Z;
                    if (dot > 1.0) dot = 1.0;
                    if (dot < -1.0) dot = -1.0;
                    // 隣接2面の法線の内積が閾値未満なら特徴辺
                    keep = (dot < cosLimit);
                }
                else
                {
                    // FaceCount == 1（境界）／2超（非多様体）は残す
                    keep = true;
                }
                if (!keep) continue;
                // Splits the edge key back into the two welded indices: the upper 32 bits give
                // one, the lower 32 bits the other.
                int idxA = (int)(kv.Key >> 32);
                int idxB = (int)(kv.Key & 0xFFFFFFFFL);
                // Each kept edge appends exactly two points, so the list length is always even and
                // items [2k] and [2k+1] form one segment.
                result.Add(new Data.Vector3D(ex[idxA], ey[idxA], ez[idxA]));
                result.Add(new Data.Vector3D(ex[idxB], ey[idxB], ez[idxB]));
                segmentCount++;
            }
            return true;
        }

        /// <summary>
        /// 辺 (a,b) の隣接面を辞書に記録する。a≠b は呼出し側で保証済み。
        /// </summary>
        /// <param name="edges">メッシュ全体の辺キャッシュ</param>
        /// <param name="a">三角形の頂点インデックス</param>
        /// <param name="b">三角形の頂点インデックス</param>
        /// <param name="nx">正規化法線 x</param>
        /// <param name="ny">正規化法線 y</param>
        /// <param name="nz">正規化法線 z</param>
        private static void OBJECT3D_GEOMETRY_PROPERTY_AddEdgeFace(Dictionary<long, FeatureEdgeRecord> edges, int a, int b, double nx, double ny, double nz)
        {
            // Ordering the endpoints makes (a,b) and (b,a) the same key, so both triangles on a
            // shared edge meet in one record whatever their winding.
            int lo = (a < b) ? a : b;
            int hi = (a < b) ? b : a;
            long edgeKey = ((long)lo << NODE_STATUS_HEADER_FIXED) | (uint)hi;
            FeatureEdgeRecord st;
            // For the first face, the record starts from a default value with its other fields
            // zero and stores the normal as N1.
            if (!edges.TryGetValue(edgeKey, out st))
            {
                st.FaceCount = 1;
                st.N1X = nx; st.N1Y = ny; st.N1Z = nz;
                edges[edgeKey] = st;
                return;
            }
            // The second face stores N2. Later faces only raise the count, so a count above 2
            // marks a non-manifold edge that still carries the first two normals.
            if (st.FaceCount == 1)
            {
                st.N2X = nx; st.N2Y = ny; st.N2Z = nz;
            }
            // 3面目以降は法線を保持せず面数のみ数える
            st.FaceCount++;
            // The record is read out as a copy, so the updated value must be written back into the
            // dictionary.
            edges[edgeKey] = st;
        }

        internal List<List<Data.Vector3D>> OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlines(
            List<Data.Node> nodes,
            int sliceCount,
            float roundnessThreshold)
        {
            // Runs the same per-node analysis as the connected variant. Radius is discarded, and
            // each piece is returned as its own polyline in mesh-node order.
            List<PipeCenterlinePiece> pieces = OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlinePieces(
                nodes,
                sliceCount,
                roundnessThreshold,
                "GetPipeCenterlines");

            List<List<Data.Vector3D>> result = new List<List<Data.Vector3D>>(pieces.Count);
            for (int i = 0; i < pieces.Count; i++)
            {
                result.Add(pieces[i].Points);
            }

            return result;
        }

        /// <summary>
        /// 渡されたノード群を配管候補とみなし、各ノードのワールド座標メッシュから
        /// 共分散行列の主成分軸（=管軸方向）を求め、
        /// 軸方向にスライスした各スライスの頂点平均を中心線として返す。
        /// </summary>
        private List<PipeCenterlinePiece> OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlinePieces(List<Data.Node> nodes, int sliceCount, float roundnessThreshold, string caller)
        {
            List<PipeCenterlinePiece> result = new List<PipeCenterlinePiece>();
            if (nodes == null || nodes.Count == 0)
            {
                return result;
            }

            // Uses the default 4096-node limit.
            List<Data.Node> meshNodes = OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(nodes, caller);
            if (meshNodes.Count == 0)
            {
                return result;
            }

            foreach (Data.Node node in meshNodes)
            {
                try
                {
                    Data.TriangleMesh tm = node.GetTransformedColorTriangleMesh();
                    if (tm == null || tm.IsEmpty)
                    {
                        continue;
                    }

                    List<Data.Vertex3D> vertices = tm.Vertices.ConvertAll(v => new Data.Vertex3D(v.Position));
                    if (vertices == null || vertices.Count < 12)
                    {
                        // 頂点数が少ないものは配管外として除外
                        continue;
                    }
                    // Oversized meshes are skipped with the same triangle limit as the feature
                    // edges, but here they are not counted. A null Indices list is allowed.
                    if (tm.Indices != null && tm.Indices.Count / 3 > OBJECT3D_GEOMETRY_PROPERTY_FEATURE_EDGE_TRIANGLE_LIMIT)
                    {
                        continue;
                    }

                    double radius;
                    List<Data.Vector3D> centerline = OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterline(vertices, sliceCount, roundnessThreshold, out radius);
                    // Pieces with fewer than two points are dropped, so JoinPipeCenterlines can
                    // always read a first and a last point.
                    if (centerline == null || centerline.Count < 2)
                    {
                        continue;
                    }

                    PipeCenterlinePiece piece;
                    piece.Points = centerline;
                    piece.Radius = radius;
                    result.Add(piece);
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// 1ノード分の三角形メッシュを解析し、管軸方向のスライス平均から成る折れ線を返す。
        /// 最小固有値/中間固有値が閾値未満（断面が円形でない）の場合や、
        /// 軸方向の長さがない場合は null を返す。
        /// </summary>
        /// <param name="vertices">ワールド座標頂点</param>
        /// <param name="sliceCount">分割数</param>
        /// <param name="roundnessThreshold">roundness判定閾値</param>
        /// <param name="radius">平均外周半径（呼出元へ返す）</param>
        private static List<Data.Vector3D> OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterline(List<Data.Vertex3D> vertices, int sliceCount, float roundnessThreshold, out double radius)
        {
            // radius stays 0 on every null return.
            radius = 0;
            int vertexCount = vertices.Count;

            // 頂点の平均(重心)を計算
            double meanX = 0;
            double meanY = 0;
            double meanZ = 0;
            for (int i = 0; i < vertexCount; i++)
            {
                meanX += vertices[i].X;
                meanY += vertices[i].Y;
                meanZ += vertices[i].Z;
            }
            // The caller guarantees at least 12 vertices, so these divisions never divide by zero.
            meanX /= vertexCount;
            meanY /= vertexCount;
            meanZ /= vertexCount;

            // 共分散行列（対称）を組み立てる
            double xx = 0;
            double xy = 0;
            double xz = 0;
            double yy = 0;
            double yz = 0;
            double zz = 0;
            for (int i = 0; i < vertexCount; i++)
            {
                double dx = vertices[i].X - meanX;
                double dy = vertices[i].Y - meanY;
                double dz = vertices[i].Z - meanZ;
                xx += dx * dx;
                xy += dx * dy;
                xz += dx * dz;
                yy += dy * dy;
                yz += dy * dz;
                zz += dz * dz;
            }

            // A population covariance, divided by n rather than n - 1.
            double[,] covariance = new double[3, 3] {
                { xx / vertexCount, xy / vertexCount, xz / vertexCount },
                { xy / vertexCount, yy / vertexCount, yz / vertexCount },
                { xz / vertexCount, yz / vertexCount, zz / vertexCount },
            };

            double[] eigenvalues;
            double[,] eigenvectors;
            OBJECT3D_GEOMETRY_PROPERTY_Eigen(covariance, out eigenvalues, out eigenvectors);

            // Reads eigenvalues[0] as the largest and column 0 of eigenvectors as its direction,
            // which relies on Eigen returning values in descending order with vectors in columns.
            double largestEigenvalue = eigenvalues[0];
            // Near-zero spread means the vertices sit at essentially one point, so no axis exists.
            if (largestEigenvalue <= 1e-9)
            {
                return null;
            }

            // Smallest over middle eigenvalue. A round cross-section gives two nearly equal small
            // spreads and a ratio near 1, while a flat plate gives near 0. Example: λ2 = 4 and λ3
            // = 1 give 0.25, rejected at a threshold of 0.5. When the middle value is about 0,
            // roundness is set to 1 and passes.
            double roundness = (eigenvalues[1] > 1e-12) ? (eigenvalues[2] / eigenvalues[1]) : 1.0;
            if (roundness < roundnessThreshold)
            {
                return null;
            }

            double axisX = eigenvectors[0, 0];
            double axisY = eigenvectors[1, 0];
            double axisZ = eigenvectors[2, 0];

            double minProj = double.MaxValue;
            double maxProj = double.MinValue;
            double totalRadius = 0;

            for (int i = 0; i < vertexCount; i++)
            {
                double diffX = vertices[i].X - meanX;
                double diffY = vertices[i].Y - meanY;
                double diffZ = vertices[i].Z - meanZ;

                // proj is the signed distance along the axis from the centroid. The perpendicular
                // remainder's length is the distance from the axis line, and it is averaged into
                // radius.
                double proj = diffX * axisX + diffY * axisY + diffZ * axisZ;
                if (proj < minProj) minProj = proj;
                if (proj > maxProj) maxProj = proj;

                double perpX = diffX - proj * axisX;
                double perpY = diffY - proj * axisY;
                double perpZ = diffZ - proj * axisZ;
                totalRadius += Math.Sqrt(perpX * perpX + perpY * perpY + perpZ * perpZ);
            }

            double axisLength = maxProj - minProj;
            // A zero extent along the axis returns null, which also guards the division in the
            // slicing step.
            if (axisLength <= 1e-9)
            {
                return null;
            }

            double[] sliceSumX = new double[sliceCount];
            double[] sliceSumY = new double[sliceCount];
            double[] sliceSumZ = new double[sliceCount];
            int[] sliceCount2 = new int[sliceCount];

            for (int i = 0; i < vertexCount; i++)
            {
                double proj = (vertices[i].X - meanX) * axisX + (vertices[i].Y - meanY) * axisY + (vertices[i].Z - meanZ) * axisZ - minProj;
                // Example: axisLength 100 and sliceCount 10 put proj 35 in slice 3, while proj 100
                // at the far end gives 10, clamped to 9. A sliceCount of 0 clamps to -1 and
                // indexing throws, which the caller's catch turns into a skipped node.
                int sliceIndex = (int)(proj / axisLength * sliceCount);
                if (sliceIndex < 0) sliceIndex = 0;
                if (sliceIndex >= sliceCount) sliceIndex = sliceCount - 1;

                // Slices average actual vertex positions, not their projections, so for a tube
                // surface each ring's average lies near the axis.
                sliceSumX[sliceIndex] += vertices[i].X;
                sliceSumY[sliceIndex] += vertices[i].Y;
                sliceSumZ[sliceIndex] += vertices[i].Z;
                sliceCount2[sliceIndex]++;
            }

            List<Data.Vector3D> points = new List<Data.Vector3D>(sliceCount);
            for (int s = 0; s < sliceCount; s++)
            {
                // Empty slices are skipped, so there can be fewer than sliceCount points at uneven
                // spacing. Points run from the minProj end to the maxProj end.
                if (sliceCount2[s] == 0) continue;
                points.Add(new Data.Vector3D(
                    sliceSumX[s] / sliceCount2[s],
                    sliceSumY[s] / sliceCount2[s],
                    sliceSumZ[s] / sliceCount2[s]));
            }

            if (points.Count < 2) return null;
            radius = totalRadius / vertexCount;

            return points;
        }

        internal List<List<Data.Vector3D>> OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlinesConnected(
            List<Data.Node> nodes,
            float joinTolerance,
            int sliceCount,
            float roundnessThreshold)
        {
            // Pieces for all nodes are built first; joinTolerance is used only by the join.
            List<PipeCenterlinePiece> pieces = OBJECT3D_GEOMETRY_PROPERTY_GetPipeCenterlinePieces(
                nodes,
                sliceCount,
                roundnessThreshold,
                "GetPipeCenterlinesConnected");

            return OBJECT3D_GEOMETRY_PROPERTY_JoinPipeCenterlines(pieces, joinTolerance);
        }

        /// <summary>
        /// 個別ノードの断片列から端点の結合で連結チェインを再構成する内部実装。
        /// </summary>
        /// <param name="pieces">個別ノードの断片（Points と Radius）</param>
        /// <param name="joinTolerance">結合許容距離（平均外周半径に対する倍率）</param>
        private static List<List<Data.Vector3D>> OBJECT3D_GEOMETRY_PROPERTY_JoinPipeCenterlines(
            List<PipeCenterlinePiece> pieces,
            float joinTolerance)
        {
            List<List<Data.Vector3D>> result = new List<List<Data.Vector3D>>();
            int pieceCount = pieces.Count;
            if (pieceCount == 0)
            {
                return result;
            }

            // ---- 断片ごとの端点情報・端点方向・断片長を算出 ----
            Data.Vector3D[] startOf = new Data.Vector3D[pieceCount];
            Data.Vector3D[] endOf = new Data.Vector3D[pieceCount];
            Data.Vector3D[] outDirOf = new Data.Vector3D[pieceCount];
            Data.Vector3D[] inDirOf = new Data.Vector3D[pieceCount];
            double[] radiusOf = new double[pieceCount];
            double[] lengthOf = new double[pieceCount];

            double maxEndpointMergeDistance = 0;

            for (int i = 0; i < pieceCount; i++)
            {
                List<Data.Vector3D> pts = pieces[i].Points;
                // Every piece has at least two points, as guaranteed by GetPipeCenterlinePieces,
                // so first and last are distinct entries.
                startOf[i] = pts[0];
                endOf[i] = pts[pts.Count - 1];
                radiusOf[i] = pieces[i].Radius;

                outDirOf[i] = OBJECT3D_GEOMETRY_PROPERTY_EndDirection(pts, true, radiusOf[i]);
                inDirOf[i] = OBJECT3D_GEOMETRY_PROPERTY_EndDirection(pts, false, radiusOf[i]);

                // Piece length is the sum of distances between consecutive centerline points.
                double len = 0;
                for (int j = 1; j < pts.Count; j++)
                {
                    len += OBJECT3D_GEOMETRY_PROPERTY_Distance(pts[j - 1], pts[j]);
                }
                lengthOf[i] = len;

                // Each piece's merge distance is joinTolerance × radius, and the largest becomes
                // the grid cell size. Example: tolerance 1.5 with radii 10 and 20 gives 15 and 30,
                // so the cell is 30.
                double margin = joinTolerance * radiusOf[i];
                if (margin > maxEndpointMergeDistance)
                {
                    maxEndpointMergeDistance = margin;
                }
            }

            double cellSize = maxEndpointMergeDistance;
            // A floor of 1e-6 keeps the cell positive when the tolerance or every radius is zero.
            if (cellSize < 1.0e-6) cellSize = 1.0e-6;

            // ---- 空間ハッシュで端点を格子に登録する ----
            Dictionary<long, List<int>> endpointGrid = new Dictionary<long, List<int>>();
            for (int i = 0; i < pieceCount; i++)
            {
                // Endpoint codes are 2i for a piece's start and 2i + 1 for its end. code >> 1
                // gives the piece, and XOR 1 switches to its other end. Example: piece 3 has start
                // 6 and end 7.
                OBJECT3D_GEOMETRY_PROPERTY_GridAdd(endpointGrid, startOf[i], cellSize, (i * 2));
                OBJECT3D_GEOMETRY_PROPERTY_GridAdd(endpointGrid, endOf[i], cellSize, (i * 2) + 1);
            }

            // used is shared across every seed and both growth directions.
            bool[] used = new bool[pieceCount];

            // ---- チェイン構築 ----
            List<int> forwardList = new List<int>();
            List<int> backwardList = new List<int>();
            List<int> chainList = new List<int>();
            // A scratch buffer reused by every GrowChain call to avoid new allocations.
            int[] scratchCoord = new int[2];

            for (int seed = 0; seed < pieceCount; seed++)
            {
                if (used[seed])
                {
                    continue;
                }
                // The seed is marked before growing, so the used array passed to GrowChain already
                // has it set. Seeds go in piece order, so the first unused piece starts each new
                // chain.
                used[seed] = true;

                // シードを基点に前後端点へ伸長する
                forwardList.Clear();
                OBJECT3D_GEOMETRY_PROPERTY_GrowChain(forwardList, seed, true,
                    endpointGrid, cellSize, joinTolerance, used, startOf, endOf, outDirOf, inDirOf, radiusOf, lengthOf, scratchCoord);

                backwardList.Clear();
                OBJECT3D_GEOMETRY_PROPERTY_GrowChain(backwardList, seed, false,
                    endpointGrid, cellSize, joinTolerance, used, startOf, endOf, outDirOf, inDirOf, radiusOf, lengthOf, scratchCoord);

                // 後方チェインは逆順にし、端点コードの向きを反転して追加する
                chainList.Clear();
                // Backward codes are reversed and flipped with XOR 1. Example: for seed 0 with
                // backward [7] and forward [4], the chain is [6, 0, 4].
                for (int bi = backwardList.Count - 1; bi >= 0; bi--)
                {
                    chainList.Add(backwardList[bi] ^ 1);
                }
                chainList.Add(seed * 2);
                for (int fi = 0; fi < forwardList.Count; fi++)
                {
                    chainList.Add(forwardList[fi]);
                }

                // EmitChain turns the codes into output appended to result, once for each seed
                // that was still unused.
                OBJECT3D_GEOMETRY_PROPERTY_EmitChain(result, chainList, pieces, radiusOf);
            }

            return result;
        }
    }
}

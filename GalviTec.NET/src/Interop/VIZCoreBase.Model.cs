/*
 * Wraps the 3D engine's scene so the rest of the program can add, delete, export and convert
 * models and find, select and edit nodes without touching engine types. Engine objects come back
 * wrapped in Data.Node and related item types, which hold the engine object and VIZCore so later
 * calls can act on it. Node edits are grouped per entity into one SceneModification and committed
 * in a single ApplySceneModification call. The mesh helpers are meant to be used together:
 * MODEL_AddBodyMesh fills a mesh list and a matching name list, and MODEL_BuildUniqueObjGroupNames
 * turns those names into distinct OBJ group names. Most methods return an empty list, null, false
 * or zero when VIZCore is missing or nothing matches.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

#nullable disable

namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        // ----------------------------------------------------------------
        // --- [모델 관리] 엔티티 추가/교체/삭제 및 Export/Convert
        // ----------------------------------------------------------------

        // 메시가 있는 노드의 변환된 메시를 목록에 추가한다.
        // 같은 노드는 (EntityID, Index) 기준으로 중복 방지.
        private void MODEL_AddBodyMesh(Data.Node node,
                                       List<GalviTec.TriangleMesh<ColorMeshVertex>> meshList,
                                       HashSet<long> seen,
                                       List<string> outNames = null)
        {
            if (node == null || !node.HasMesh) return;
            // The entity ID is shifted left by NODE_STATUS_HEADER_FIXED bits and OR'd with the
            // index cast to uint, so a negative index cannot sign-extend into the entity bits.
            long key = ((long)node.EntityID << NODE_STATUS_HEADER_FIXED) | (uint)node.Index;
            // The key is recorded before the mesh is fetched, so a node whose mesh turns out empty
            // is still marked seen and is not tried again.
            if (!seen.Add(key)) return;
            GalviTec.Node nx = node._Node;
            if (nx == null) return;
            GalviTec.TriangleMesh<ColorMeshVertex> mesh = nx.GetTransformedColorTriangleMesh();
            // A missing mesh or one with no indices is skipped, so every mesh added has at least
            // one triangle.
            if (mesh == null || mesh.Indices.Count == 0) return;
            meshList.Add(mesh);
            // The name is added only together with a mesh, so when outNames is given it stays the
            // same length and order as meshList.
            outNames?.Add(MODEL_GetEffectiveNodeName(nx));
        }

        /// <summary>
        /// Returns the first name found on the node itself or its ancestors. For example, an
        /// unnamed body under a part named "Micro Ball" yields "Micro Ball". If no node up to the
        /// root has a name, it returns an empty string.
        /// </summary>
        private static string MODEL_GetEffectiveNodeName(GalviTec.Node node)
        {
            // 자신 → 조상 순서로 비어 있지 않은 Name을 찾는다.
            for (GalviTec.Node n = node; n != null; n = n.Parent)
            {
                // Whitespace-only names count as empty, so the search moves on to the parent.
                if (!string.IsNullOrWhiteSpace(n.Name)) return n.Name;
            }
            return string.Empty;
        }

        // OBJ 'o' 라인에 들어갈 그룹 이름: 토큰 충돌을 일으키는 공백/제어문자/'#'를 '_'로 치환.
        internal static string MODEL_SanitizeObjGroupName(string raw)
        {
            // Null, empty or whitespace-only input returns an empty string, which lets
            // MODEL_BuildUniqueObjGroupNames switch to its Node_#### fallback.
            if (string.IsNullOrWhiteSpace(raw)) return string.Empty;
            var sb = new StringBuilder(raw.Length);
            foreach (char c in raw)
            {
                // Each offending character becomes one underscore, so the length does not change:
                // "Micro Ball#2" becomes "Micro_Ball_2".
                if (char.IsWhiteSpace(c) || char.IsControl(c) || c == '#') sb.Append('_');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // 같은 이름이 반복되면 _001, _002 ... 서픽스로 구분(Micro_Ball, Micro_Ball_001, ...)
        internal static string[] MODEL_BuildUniqueObjGroupNames(List<string> rawNames)
        {
            // The result has the same index order as rawNames, so it can be paired with the mesh
            // list built by MODEL_AddBodyMesh.
            var result = new string[rawNames.Count];
            // Counts how many times each sanitized name has been seen so far, and that count
            // becomes the next suffix.
            var counts = new Dictionary<string, int>();
            for (int i = 0; i < rawNames.Count; i++)
            {
                string s = MODEL_SanitizeObjGroupName(rawNames[i]);
                // An empty name is replaced by the list position padded to four digits, so entry 2
                // becomes "Node_0002".
                if (string.IsNullOrEmpty(s)) s = $"Node_{i:D4}";
                if (counts.TryGetValue(s, out int c))
                {
                    counts[s] = c + 1;
                    // Worked example: "Micro Ball" three times gives Micro_Ball, then count 1
                    // gives Micro_Ball_001, then count 2 gives Micro_Ball_002. The first
                    // occurrence keeps the bare name.
                    result[i] = $"{s}_{c:D3}";
                }
                else
                {
                    counts[s] = 1;
                    result[i] = s;
                }
            }
            return result;
        }

        // 현재 씬의 엔티티 파일 경로 목록 (중복 제거)
        internal List<string> MODEL_GetEntityFilePaths()
        {
            // Paths are kept in the order their root entities are seen.
            var paths = new List<string>();
            if (VIZCore == null) return paths;

            foreach (var entity in VIZCore.Scene.Query(NodeFilter.Root).Entities)
            {
                string p = entity.FilePath;
                // The duplicate check uses List.Contains, which compares with case and ordinal
                // rules. Empty paths are left out.
                if (!string.IsNullOrEmpty(p) && !paths.Contains(p)) paths.Add(p);
            }
            return paths;
        }

        // 지정한 파일에서 로드된 엔티티 제거. 삭제된 엔티티 수 반환.
        internal int MODEL_DeleteEntitiesByPath(string filePath)
        {
            if (VIZCore == null || string.IsNullOrEmpty(filePath)) return 0;
            // The file name alone is also matched, so an entity loaded from another folder with
            // the same file name is removed too.
            string fileName = Path.GetFileName(filePath);

            var matches = new List<Entity>();
            foreach (var entity in VIZCore.Scene.Query(NodeFilter.Root).Entities)
            {
                string ep = entity.FilePath;
                if (string.IsNullOrEmpty(ep)) continue;
                // Both comparisons ignore case.
                if (string.Equals(ep, filePath, System.StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileName(ep), fileName, System.StringComparison.OrdinalIgnoreCase))
                    matches.Add(entity);
            }
            // DeleteEntities is not called when nothing matched, and the count returned equals the
            // number of entities passed to it.
            if (matches.Count == 0) return 0;

            VIZCore.Scene.DeleteEntities(matches);
            return matches.Count;
        }

        // --------------------------------------------------------------------
        // --- [모델 관리] 모델 Export 및 변환
        // --------------------------------------------------------------------
        internal NodeExportResult MODEL_ExportNode(string outputPath, Data.Node node, bool keepAncestors)
        {
            // The single node is looked up through the scene query, so a node that is no longer in
            // the scene gives InvalidNode instead of an engine call.
            QueryResult queryResult = OBJECT3D_Query(node);
            if (queryResult == null || queryResult.NodeCount == 0)
                return NodeExportResult.InvalidNode;

            // Uses the first node of the first entity, which is the only one asked for in the
            // query.
            return VIZCore.ExportNode(outputPath, queryResult.Entities[0].Nodes[0], keepAncestors);
        }

        // 단일 VIZX 파일이 열려 있을 때 선택된 노드만 새 VIZX로 저장한다.
        internal bool MODEL_ExportVizxPartial(List<Data.Node> nodes, string outputPath, out string message)
        {
            // Any failure reason is put in message by MODEL_GetSingleVizxSource, so returning here
            // passes it on unchanged.
            string sourcePath = MODEL_GetSingleVizxSource(out message);
            if (sourcePath == null) return false;

            // Null nodes and null entries turn into an empty or shorter handle list through
            // MODEL_ToNodeHandles.
            var report = new VizxExporter().Export(sourcePath, MODEL_ToNodeHandles(nodes), outputPath, true);
            if (!report.Success)
            {
                // On failure the exporter's message replaces the empty message. On success message
                // stays empty.
                message = report.Message;
                return false;
            }
            return true;
        }

        // 열린 VIZX 소스 경로. 단일 엔티티가 아니면 null + 사유 메시지.
        internal string MODEL_GetSingleVizxSource(out string message)
        {
            // message is cleared first so callers never see a stale value when a path is returned.
            message = string.Empty;
            if (VIZCore == null) { message = "모델이 열려 있지 않습니다."; return null; }
            List<string> files = MODEL_GetEntityFilePaths();
            // Both zero and several open files are rejected, and the message reports the actual
            // count.
            if (files.Count != 1)
            {
                message = $"단일 VIZX 파일이 열려 있을 때만 지원합니다 (현재 {files.Count}개).";
                return null;
            }
            // Only the stored path of the one open entity is turned into a physical file path
            // here. The file type is not checked.
            return ModelManager.ToPhysicalPath(files[0]);
        }

        /// <summary>
        /// Turns each non-null node into an (EntityID, Index) pair. Null entries are skipped and a
        /// null list gives an empty list.
        /// </summary>
        internal static List<KeyValuePair<int, int>> MODEL_ToNodeHandles(List<Data.Node> nodes)
        {
            var handles = new List<KeyValuePair<int, int>>();
            if (nodes == null) return handles;
            foreach (Data.Node n in nodes)
            {
                if (n != null) handles.Add(new KeyValuePair<int, int>(n.EntityID, n.Index));
            }
            return handles;
        }

        // 소스 .viz에서 선택된 노드만 새 VIZ로 내보낸다.
        // nodes == null이면 전체 내보내기.
        internal static bool MODEL_ExportViz(string sourcePath, List<Data.Node> nodes,
                                             string outputPath, out string message)
        {
            // Cleared first so a successful export with nothing skipped returns an empty message.
            message = string.Empty;
            // Only a null list picks the whole-file overload. An empty list still goes through the
            // node-handle overload with zero handles.
            var export = nodes == null
                ? new VizExporter().Export(sourcePath, outputPath)
                : new VizExporter().Export(sourcePath, MODEL_ToNodeHandles(nodes), outputPath, true);
            if (!export.Success)
            {
                message = export.Message;
                return false;
            }
            // Success can still come with a message: when elements were skipped the method returns
            // true and reports the count, so callers should show message even on success.
            if (export.SkippedElements > 0)
                message = $"형상 일부가 제외되었습니다 (제외된 요소 {export.SkippedElements}개).";
            return true;
        }

        // VIZ 파일을 VIZX로 변환
        internal static bool MODEL_ConvertVizToVizx(string vizPath, string vizxPath, out string message)
        {
            // The importer's report decides the result, and message is filled only when it fails.
            message = string.Empty;
            var report = new VizImporter().Convert(vizPath, vizxPath);
            if (!report.Success)
            {
                message = report.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as the path overload, but reads the VIZ content from memory and passes title
        /// through to the importer.
        /// </summary>
        internal static bool MODEL_ConvertVizToVizx(byte[] vizData, string vizxPath, string title, out string message)
        {
            message = string.Empty;
            var report = new VizImporter().Convert(vizData, vizxPath, title);
            if (!report.Success)
            {
                message = report.Message;
                return false;
            }
            return true;
        }

        // --- [객체 관리] Node 단위
        internal Data.Node OBJECT3D_GetParentNode(Data.Node node)
        {
            // The parent is looked up in the same entity by ParentIndex, so the result depends on
            // what OBJECT3D_GetObjectByEntry returns for that index.
            return OBJECT3D_GetObjectByEntry(node.EntityID, node.ParentIndex);
        }

        // --- [객체 관리] 쿼리 결과 변환
        internal List<Data.Node> OBJECT3D_ToNodes(GalviTec.QueryResult queryResult)
        {
            if (queryResult == null) return new List<Data.Node>();

            // AsParallel is used without AsOrdered, so the list order need not follow entity or
            // node order, and the Data.Node wrappers are built on worker threads.
            return queryResult.Entities
                .AsParallel()
                .SelectMany(entity => entity.Nodes)
                .Select(node => new Data.Node(VIZCore, node))
                .ToList();
        }

        internal GalviTec.QueryResult OBJECT3D_Query(List<Data.Node> nodes)
        {
            // Each node becomes an (entity, index) QueryID, with the signed IDs cast to uint. Null
            // entries are skipped so one missing node does not stop the query.
            var queryIds = new List<GalviTec.QueryID>();
            foreach (Data.Node n in nodes)
            {
                if (n == null) continue;

                queryIds.Add(new QueryID((uint)n.EntityID, (uint)n.Index));
            }

            return VIZCore.Scene.Query(queryIds);
        }

        /// <summary>
        /// Single-node form used by MODEL_ExportNode. It does not check node for null.
        /// </summary>
        internal GalviTec.QueryResult OBJECT3D_Query(Data.Node node)
        {
            var queryIds = new List<GalviTec.QueryID> { new QueryID((uint)node.EntityID, (uint)node.Index) };

            return VIZCore.Scene.Query(queryIds);
        }

        // --- [객체 관리] 노드 속성 일괄 변경 (트랜잭션)
        // 동일 엔티티에 속한 modification들을 하나의 SceneModification으로 묶어 ApplySceneModification 한 번에 커밋.
        // 이후 반영된 노드 목록을 반환.
        internal List<GalviTec.Node> OBJECT3D_ApplyNodeModifications(List<GalviTec.NodeModification> items)
        {
            // Holds the nodes reported back by the engine after the commit. It stays empty for
            // null or empty input and for any status other than Applied.
            var actualList = new List<GalviTec.Node>();
            if (items == null || items.Count == 0) return actualList;

            var sceneModification = new GalviTec.SceneModification();
            // Maps an entity ID to its EntityModification, so all items for one entity go into the
            // same bucket however they are interleaved in items.
            var entityModifications = new System.Collections.Generic.Dictionary<uint, GalviTec.EntityModification>();

            foreach (var item in items)
            {
                uint entityId = item.TargetNode.EntityID;

                if (!entityModifications.TryGetValue(entityId, out GalviTec.EntityModification entityMod))
                {
                    // The entity is looked up once, the first time its ID appears, and its
                    // modification is added to sceneModification in that first-seen order.
                    entityMod = new GalviTec.EntityModification { TargetEntity = VIZCore.Scene.GetEntity(entityId) };
                    entityModifications.Add(entityId, entityMod);
                    sceneModification.EntityModifications.Add(entityMod);
                }

                entityMod.NodeModifications.Add(item);
            }

            // All entities are committed in this one call, not one call per item.
            var result = VIZCore.Scene.ApplySceneModification(sceneModification);
            // A null result and a failed status both return an empty list, so callers cannot tell
            // a failed commit from one that produced no nodes.
            if (result == null || result.Status != GalviTec.SceneModificationStatus.Applied) return actualList;

            foreach (var entityResult in result.EntityResults)
            {
                actualList.AddRange(entityResult.Nodes);
            }

            return actualList;
        }

        // --- [엔티티 관리] 신규 엔티티 생성
        internal Entity SCENE_CreateEntity(string name)
        {
            // A null or empty name returns null without calling the engine.
            if (string.IsNullOrEmpty(name)) return null;
            return VIZCore.Scene.CreateEntity(name);
        }

        // --- [객체 관리] 엔티티에 Assembly Root 노드 부착
        // 지정한 이름의 Assembly 노드를 추가하고, 추가된 노드 목록을 반환한다
        internal List<GalviTec.Node> OBJECT3D_AddRootNode(Entity entity, string name)
        {
            var actualList = new List<GalviTec.Node>();
            if (entity == null) return actualList;

            // Built like OBJECT3D_ApplyNodeModifications but with one fixed Add item: an assembly
            // fragment carrying the given name and no target node.
            var sceneModification = new SceneModification();
            var entityMod = new EntityModification { TargetEntity = entity };

            var assemblyFragment = new NodeAssemblyFragment { Name = name };
            entityMod.NodeModifications.Add(new NodeModification
            {
                Operation = NodeModificationOperation.Add,
                TargetNode = null,
                NodeFragment = assemblyFragment
            });
            sceneModification.EntityModifications.Add(entityMod);

            var result = VIZCore.Scene.ApplySceneModification(sceneModification);
            // Any status other than Applied gives an empty list rather than an exception.
            if (result == null || result.Status != SceneModificationStatus.Applied) return actualList;

            foreach (var entityResult in result.EntityResults)
            {
                actualList.AddRange(entityResult.Nodes);
            }

            return actualList;
        }

        internal bool OBJECT3D_HasSelectedObjects()
        {
            // Counts every selected node, not just selected roots.
            return VIZCore.Scene.Query(NodeFilter.Selected).NodeCount != 0;
        }

        internal bool OBJECT3D_GetSelectedObjectsVisibleStatus()
        {
            // Only the first selected root is checked, and its IsVisible stands for the whole
            // selection. With nothing selected the result is false.
            GalviTec.QueryResult result = VIZCore.Scene.Query(NodeFilter.SelectedRoot);
            if (result.NodeCount == 0)
                return false;

            return result.Entities[0].Nodes[0].IsVisible;
        }

        internal List<Data.PickableObject> OBJECT3D_GetPickableObjects(System.Drawing.Point point, GalviTec.PickableObjectFilter filter,
            Manager.PmiManager pmiManager, Manager.SelectionBoxManager selectionBoxManager)
        {
            var itemList = new List<Data.PickableObject>();
            if (VIZCore == null) return itemList;

            // The filter is masked to its lowest nine bits before it is passed to the view.
            var pickableObjects = VIZCore.ViewManager.ActiveView.GetPickableObjects(point, (GalviTec.PickableObjectFilter)((uint)filter & 0x1ff));
            if (pickableObjects == null) return itemList;

            foreach (var pickableObject in pickableObjects)
            {
                // Stays null for types without a case, and for Space or Pmi objects that could not
                // be wrapped. Such picks are left out of the result.
                object item = null;

                switch (pickableObject.Type)
                {
                    case GalviTec.PickableObjectType.Node:
                        item = new Data.Node(VIZCore, (GalviTec.Node)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Note:
                        item = new Data.NoteItem(VIZCore, (GalviTec.Markup.Note)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Measure:
                        item = new Data.MeasureItem(VIZCore, (GalviTec.Markup.Measure)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Section:
                        item = new Data.SectionItem(VIZCore, (GalviTec.Markup.Section)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Sketch:
                        item = new Data.SketchItem(VIZCore, (GalviTec.Markup.Sketch)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Decal:
                        item = new Data.DecalItem(VIZCore, (GalviTec.Markup.Decal)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Shape:
                        item = new Data.ShapeItem(VIZCore, (GalviTec.Shape)pickableObject.Object);
                        break;
                    case GalviTec.PickableObjectType.Space:
                        // The as-cast gives null for a non-Space object, and WrapPickedSpace then
                        // returns null.
                        item = WrapPickedSpace(pickableObject.Object as Space, selectionBoxManager);
                        break;
                    case GalviTec.PickableObjectType.Pmi:
                        item = WrapPickedPmi(pickableObject.Object, pmiManager);
                        break;
                }

                if (item != null)
                {
                    // The engine's type value is cast to the type used by Data.PickableObject and
                    // stored with the wrapper, so callers can tell which wrapper class item holds.
                    itemList.Add(new Data.PickableObject((GalviTec.PickableObjectType)pickableObject.Type, item));
                }
            }

            return itemList;
        }

        // 픽킹된 Space(SelectionBox의 내부 스페이스)를 Data.SelectionBox + ID로 래핑.
        // ID는 SelectionBoxManager가 박스 추가 시 부여한 키를 Space 참조 비교로 역추적.
        private Data.SelectionBox WrapPickedSpace(Space space, Manager.SelectionBoxManager selectionBoxManager)
        {
            if (space == null) return null;

            var wrapper = new Data.SelectionBox(VIZCore, space);
            // Without a manager the wrapper is still returned, just without an ID set.
            if (selectionBoxManager == null) return wrapper;

            // Linear scan by reference identity: the first manager entry that holds this exact
            // Space object supplies the ID. If none matches, _ID keeps the value the
            // Data.SelectionBox constructor gave it.
            foreach (var kvp in selectionBoxManager._DicSpace)
            {
                if (ReferenceEquals(kvp.Value, space))
                {
                    wrapper._ID = kvp.Key;
                    break;
                }
            }
            return wrapper;
        }

        // PMI / PmiElement를 PmiManager 래퍼로 변환.
        // pmiManager가 null이거나 일치 항목이 없으면 null 반환.
        private static object WrapPickedPmi(object pickedObject, Manager.PmiManager pmiManager)
        {
            // Without a manager nothing can be resolved, so the pick is dropped by the caller.
            if (pmiManager == null) return null;

            // The element check comes first, so an object that is a PmiElement resolves through
            // FindElement and never reaches the Pmi check.
            if (pickedObject is GalviTec.PmiElement pmiElement)
            {
                return pmiManager.FindElement(pmiElement);
            }
            if (pickedObject is GalviTec.Pmi pmi)
            {
                return pmiManager.FindItem(pmi);
            }
            return null;
        }

        internal List<Data.Node> OBJECT3D_GetRenderedAllNodes()
        {
            var nodes = new List<Data.Node>();
            if (VIZCore == null) return nodes;

            // No file open means no rendered nodes are asked for.
            if (VIZCore.IsFileOpened == false) return nodes;

            // One GetRenderedNodes call is made per type, and the results are added in this order:
            // assemblies, parts, bodies, body sets, faces.
            GalviTec.NodeType[] nodeTypes = new[]
            {
                GalviTec.NodeType.Assembly,
                GalviTec.NodeType.Part,
                GalviTec.NodeType.Body,
                GalviTec.NodeType.BodySet,
                GalviTec.NodeType.Face
            };

            foreach (GalviTec.NodeType type in nodeTypes)
            {
                var renderedNodes = VIZCore.ViewManager.View.GetRenderedNodes(type);
                foreach (var node in renderedNodes)
                {
                    // Results are not de-duplicated across types. Each engine node returned gets
                    // its own wrapper.
                    var wrappedNode = new Data.Node(VIZCore, node);
                    nodes.Add(wrappedNode);
                }
            }
            return nodes;
        }

        internal List<Data.Node> OBJECT3D_GetRenderedNodes(NodeType nodeKind)
        {
            var nodes = new List<Data.Node>();
            if (VIZCore == null) return nodes;

            if (VIZCore.IsFileOpened == false) return nodes;

            // Unknown has no matching rendered set, so it returns an empty list before calling the
            // view.
            if (nodeKind == NodeType.Unknown) return nodes;

            // The cast converts by the enum's underlying number, so this NodeType and
            // GalviTec.NodeType must keep matching values.
            var renderedNodes = VIZCore.ViewManager.View.GetRenderedNodes((GalviTec.NodeType)nodeKind);
            foreach (var node in renderedNodes)
            {
                var wrappedNode = new Data.Node(VIZCore, node);
                nodes.Add(wrappedNode);
            }

            return nodes;
        }

        internal List<Data.Node> OBJECT3D_GetNodesByScreenBox(int x1, int y1, int x2, int y2, bool fullContainsOnly)
        {
            var nodes = new List<Data.Node>();
            if (VIZCore == null) return nodes;
            if (VIZCore.IsFileOpened == false) return nodes;

            // The two corners may come in any order. For example (100, 50, 20, 80) gives left 20,
            // top 50, right 100, bottom 80, so width 80 and height 30.
            var rect = System.Drawing.Rectangle.FromLTRB(
                System.Math.Min(x1, x2), System.Math.Min(y1, y2),
                System.Math.Max(x1, x2), System.Math.Max(y1, y2));
            // A box with zero width or height, such as a click without a drag, returns no nodes.
            if (rect.Width <= 0 || rect.Height <= 0) return nodes;

            var list = VIZCore.ViewManager.View.GetNodes(rect, fullContainsOnly);
            if (list == null) return nodes;

            foreach (var node in list)
                nodes.Add(new Data.Node(VIZCore, node));
            return nodes;
        }

        // --- [객체 관리] 레이캐스팅
        internal Data.RaycastHit OBJECT3D_Raycast(Data.Ray3D ray, List<Data.Node> targetNodes, Data.RaycastOptions options)
        {
            if (VIZCore == null) return null;
            if (ray == null) return null;

            // A null target list or null options is passed through as null, and that case is left
            // to the engine's Raycast.
            var result = VIZCore.Scene.Raycast(
                ray.ToRay3(),
                targetNodes?.Select(x => x._Node),
                options?.ToRaycastOptions()
            );
            if (result == null) return null;

            // Only a non-null engine hit is wrapped, so callers get null for no hit as well as for
            // missing VIZCore or ray.
            return new Data.RaycastHit(VIZCore, result);
        }

        internal List<Data.RaycastHit> OBJECT3D_RaycastAll(Data.Ray3D ray, List<Data.Node> targetNodes, Data.RaycastOptions options)
        {
            var resultList = new List<Data.RaycastHit>();
            if (VIZCore == null) return resultList;
            if (ray == null) return resultList;

            // Same inputs as OBJECT3D_Raycast, but every hit the engine reports is returned.
            var raycastResults = VIZCore.Scene.RaycastAll(
                ray.ToRay3(),
                targetNodes?.Select(x => x._Node),
                options?.ToRaycastOptions()
            );
            if (raycastResults == null) return resultList;

            foreach (var raycastResult in raycastResults)
            {
                // Null entries in the engine's result are skipped, so the list holds only real
                // hits.
                if (raycastResult == null) continue;

                resultList.Add(new Data.RaycastHit(VIZCore, raycastResult));
            }

            return resultList;
        }

        /// <summary>
        /// Maps each selection mode to one SelectionManager call. Modes without a case do nothing.
        /// </summary>
        internal void OBJECT3D_SELECTION_Select(Data.Object3dSelectionModes mode)
        {
            switch (mode)
            {
                case Data.Object3dSelectionModes.DESELECT_ALL:
                    VIZCore.SelectionManager.SelectAllNodes(false);
                    break;
                case Data.Object3dSelectionModes.SELECT_ALL:
                    VIZCore.SelectionManager.SelectAllNodes(true);
                    break;
                case Data.Object3dSelectionModes.INVERT_SELECTION:
                    VIZCore.SelectionManager.InvertSelectionAllNodes();
                    break;
                case Data.Object3dSelectionModes.SELECT_ROOT:
                    // Only the first entity that has a selection is used. Its root nodes are then
                    // selected, and selections in other entities are not handled.
                    GalviTec.QueryResult queryResult = VIZCore.Scene.Query(GalviTec.NodeFilter.Selected);
                    if (queryResult.Entities.Count == 0) return;
                    queryResult.Entities[0].Query(GalviTec.NodeFilter.Root).SelectNodes(true, true);
                    break;
            }
        }

        internal List<int> OBJECT3D_GetNodePathIndex(int entityID, int index, bool top_down = true)
        {
            // Returns null when the start node itself is not found. Otherwise the list always
            // holds at least index.
            GalviTec.Node node = OBJECT3D_GetNodeByEntry(entityID, index);
            if (node == null) return null;

            List<int> numberList = new List<int>();

            numberList.Add(index);

            // Climbs by ParentIndex until the lookup returns null, adding each parent's index. For
            // example, if node 7's parent is 3 and the lookup for 3's parent yields null, the list
            // is [7, 3].
            while (true)
            {
                node = OBJECT3D_GetNodeByEntry(entityID, (int)node.ParentIndex);

                if (node == null) break;

                numberList.Add((int)node.Index);
            }

            // The list is built child first. top_down reverses it to start at the top ancestor, so
            // the example above becomes [3, 7].
            if (top_down == true) numberList.Reverse();

            return numberList;
        }

        internal List<Data.Node> OBJECT3D_GetObjectByFilter(Data.Object3dFilter filter)
        {
            var itemList = new List<Data.Node>();
            // One condition object is shared by the cases that build their own query. The cases
            // that call the NodeFilter overload do not use it.
            var nodeCondition = new QueryCondition();

            switch (filter)
            {
                case Data.Object3dFilter.ROOT:
                    itemList = OBJECT3D_GetObjectByFilter(NodeFilter.Root);
                    break;
                case Data.Object3dFilter.FILE:
                    // FILE and ALL_INCLUDE_BODY both use NodeFilter.All and return the same nodes.
                    itemList = OBJECT3D_GetObjectByFilter(NodeFilter.All);
                    break;
                case Data.Object3dFilter.ALL:
                    // ALL covers only assemblies and parts, unlike ALL_INCLUDE_BODY.
                    nodeCondition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (GalviTec.Node node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.PART:
                    nodeCondition.NodeType = QueryNodeType.Part;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (GalviTec.Node node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.SELECTED_TOP:
                    itemList = OBJECT3D_GetObjectByFilter(NodeFilter.SelectedRoot);
                    break;
                case Data.Object3dFilter.SELECTED_ALL:
                    itemList = OBJECT3D_GetObjectByFilter(NodeFilter.Selected);
                    break;
                case Data.Object3dFilter.VISIBLE_PART:
                    nodeCondition.NodeType = QueryNodeType.Part;
                    nodeCondition.IsVisible = true;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (var node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.HIDDEN_NODE:
                    nodeCondition.IsVisible = false;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (var node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.SELECTED_PART:
                    nodeCondition.NodeType = QueryNodeType.Part;
                    // Directly selected parts are listed first, then indirectly selected parts
                    // from a second query.
                    nodeCondition.SelectionState = QueryNodeSelectionState.DirectSelected;
                    foreach (var entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (var node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    // A fresh condition is made so nothing from the first query carries over.
                    nodeCondition = new QueryCondition();
                    nodeCondition.NodeType = QueryNodeType.Part;
                    nodeCondition.SelectionState = QueryNodeSelectionState.IndirectSelected;
                    foreach (var entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (var node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.ASSEMBLY:
                    nodeCondition.NodeType = QueryNodeType.Assembly;
                    foreach (var entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (var node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.ALL_INCLUDE_BODY:
                    itemList = OBJECT3D_GetObjectByFilter(NodeFilter.All);
                    break;
                case Data.Object3dFilter.VISIBLE_BODY:
                    nodeCondition.NodeType = QueryNodeType.Body;
                    nodeCondition.IsVisible = true;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (var node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
                case Data.Object3dFilter.DESELECT_NODE:
                    nodeCondition.NodeType = QueryNodeType.Assembly;
                    // Deselected assemblies come first, then deselected parts. The same condition
                    // object is reused because only NodeType changes and SelectionState is set
                    // again to the same value.
                    nodeCondition.SelectionState = QueryNodeSelectionState.Deselected;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (GalviTec.Node node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    nodeCondition.NodeType = QueryNodeType.Part;
                    nodeCondition.SelectionState = QueryNodeSelectionState.Deselected;
                    foreach (GalviTec.Entity entity in VIZCore.Scene.Query(nodeCondition).Entities)
                    {
                        foreach (GalviTec.Node node in entity.Nodes)
                        {
                            itemList.Add(new Data.Node(VIZCore, node));
                        }
                    }
                    break;
            }
            // A filter value without a case gives an empty list.
            return itemList;
        }

        internal List<Data.Node> OBJECT3D_GetObjectByFilter(GalviTec.NodeFilter filter)
        {
            // Thin path used by several Object3dFilter cases: a plain NodeFilter query wrapped
            // through OBJECT3D_ToNodes.
            var queryResult = VIZCore.Scene.Query(filter);

            return OBJECT3D_ToNodes(queryResult);
        }

        internal List<Data.Node> OBJECT3D_GetObjectByDepth(int depth)
        {
            GalviTec.QueryCondition condition = new GalviTec.QueryCondition();
            // The depth is given to the engine as its node-level condition, and the match is left
            // to the engine.
            condition.NodeLevel = (uint)depth;

            GalviTec.QueryResult result = VIZCore.Scene.Query(condition);

            return OBJECT3D_ToNodes(result);
        }

        internal List<Data.Node> OBJECT3D_GetNextObject3d(int entityID, int index, Data.NodeFilterKind kind)
        {
            var itemList = new List<Data.Node>();
            var queryParams = new List<QueryID>();

            queryParams.Add(new QueryID((uint)entityID, (uint)index));
            // The start node is looked up first, and a missing node returns an empty list before
            // its Nodes[0] is read.
            GalviTec.QueryResult queryResult = VIZCore.Scene.Query(queryParams);
            GalviTec.QueryCondition nodeCondition = new GalviTec.QueryCondition();

            if (queryResult.NodeCount == 0) return itemList;

            // Kinds without a branch leave the condition's NodeType unset.
            if (kind == Data.NodeFilterKind.ALL)
                nodeCondition.NodeType = GalviTec.QueryNodeType.Assembly | GalviTec.QueryNodeType.Part | GalviTec.QueryNodeType.Body | GalviTec.QueryNodeType.BodySet | GalviTec.QueryNodeType.Face;
            else if (kind == Data.NodeFilterKind.ASSEMBLY)
                nodeCondition.NodeType = GalviTec.QueryNodeType.Assembly;
            else if (kind == Data.NodeFilterKind.PART)
                nodeCondition.NodeType = GalviTec.QueryNodeType.Part;
            else if (kind == Data.NodeFilterKind.BODY)
                nodeCondition.NodeType = GalviTec.QueryNodeType.Body;

            // The type condition is run as a query on the found node, not on the whole scene.
            GalviTec.QueryResult tempResult = queryResult.Entities[0].Nodes[0].Query(nodeCondition);

            if (tempResult.NodeCount == 0) return itemList;

            itemList = OBJECT3D_ToNodes(tempResult);
            return itemList;
        }

        internal NodeType OBJECT3D_GetNodeKind(int entityID, int index)
        {
            var queryParams = new List<QueryID>();

            queryParams.Add(new QueryID((uint)entityID, (uint)index));
            GalviTec.QueryResult queryResult = VIZCore.Scene.Query(queryParams);

            // A node that cannot be found is reported as Unknown.
            if (queryResult.NodeCount == 0) return NodeType.Unknown;

            NodeType type = NodeType.Unknown;

            // Types are mapped one by one instead of cast. Face and any other type not listed come
            // out as Unknown.
            GalviTec.NodeType nodeType = queryResult.Entities[0].Nodes[0].NodeType;

            if (nodeType == GalviTec.NodeType.Assembly)
            {
                type = NodeType.Assembly;
            }
            else if (nodeType == GalviTec.NodeType.Part)
            {
                type = NodeType.Part;
            }
            else if (nodeType == GalviTec.NodeType.Body)
            {
                type = NodeType.Body;
            }
            else if (nodeType == GalviTec.NodeType.BodySet)
            {
                type = NodeType.BodySet;
            }
            else
            {
                type = NodeType.Unknown;
            }
            return type;
        }
    }
}

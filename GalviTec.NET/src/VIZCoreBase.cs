/*
 * Wraps the VIZCore scene query API for one partial class. It finds nodes by (entity id, index)
 * pairs, builds backslash-separated node paths, matches nodes on user-defined attributes, names,
 * bounding boxes, tree level or attribute presence, and reads or changes PMI settings. Most
 * methods follow the same three steps. They fill a QueryCondition or a QueryID list, pass it to
 * VIZCore.Scene.Query or to QueryResult.Filter, and turn the result into Data.Node objects through
 * OBJECT3D_ToNodes. Each method reads the shared VIZCore instance. The MODEL_EnableBody and
 * MODEL_EnableFace flags decide which node types several queries take in. The file ends with
 * string-splitting helpers and processor-count helpers that need no scene.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;

namespace GalviTec.NET
{
    namespace Interop
    {
        public partial class VIZCoreBase
        {
            /// <summary>
            /// Returns the engine's own Node, not a Data.Node wrapper. It returns null both when no
            /// VIZCore instance is attached and when the id pair matches nothing.
            /// </summary>
            internal Node OBJECT3D_GetNodeByEntry(int entityId, int index)
            {
                if (VIZCore == null)
                {
                    return null;
                }
                List<QueryID> queryIDs = new List<QueryID>();
                // The signed arguments are cast to uint because QueryID takes unsigned ids. One
                // QueryID gives a result with at most the single requested node, which is why the
                // method reads Entities[0].Nodes[0].
                queryIDs.Add(new QueryID((uint)entityId, (uint)index));
                QueryResult result = VIZCore.Scene.Query(queryIDs);
                if (result.NodeCount == 0)
                {
                    return null;
                }
                return result.Entities[0].Nodes[0];
            }

            /// <summary>
            /// Takes the same lookup path as OBJECT3D_GetNodeByEntry but wraps the hit in a
            /// Data.Node. When VIZCore is missing, it returns a Data.Node built from the null
            /// instance rather than null. Only a failed lookup gives null.
            /// </summary>
            internal Data.Node OBJECT3D_GetObjectByEntry(int entityId, int index)
            {
                if (VIZCore == null)
                {
                    return new Data.Node(VIZCore);
                }
                List<QueryID> queryIDs = new List<QueryID>();
                queryIDs.Add(new QueryID((uint)entityId, (uint)index));
                QueryResult result = VIZCore.Scene.Query(queryIDs);
                if (result.NodeCount == 0)
                {
                    return null;
                }
                return new Data.Node(VIZCore, result.Entities[0].Nodes[0]);
            }

            /// <summary>
            /// Batch form. All pairs go into one Scene.Query call instead of one call per pair. The
            /// output is built by walking the result entity by entity, so its order and length
            /// follow the query result, not the input list.
            /// </summary>
            internal List<Data.Node> OBJECT3D_GetObjectByEntry(List<(int entityId, int index)> entrys)
            {
                List<Data.Node> ret = new List<Data.Node>();
                if (VIZCore == null)
                {
                    return ret;
                }

                List<QueryID> queryIDs = new List<QueryID>();
                // An empty input list still reaches Scene.Query with no ids. The list that comes
                // back then holds whatever that query returns.
                foreach (var item in entrys)
                {
                    int entityId = item.entityId;
                    int index = item.index;
                    queryIDs.Add(new QueryID((uint)entityId, (uint)index));
                }

                QueryResult result = VIZCore.Scene.Query(queryIDs);
                foreach (Entity entity in result.Entities)
                {
                    foreach (Node nd in entity.Nodes)
                    {
                        ret.Add(new Data.Node(VIZCore, nd));
                    }
                }
                return ret;
            }


            /// <summary>
            /// Finds the source file of an entity by scanning the root-filtered query result. The
            /// first entity that holds a node with the requested EntityID supplies entity.FilePath.
            /// If no VIZCore is attached or no entity matches, the method returns string.Empty,
            /// never null.
            /// </summary>
            internal string OBJECT3D_GetFilePath(int entityId)
            {
                if (VIZCore == null)
                {
                    return string.Empty;
                }
                QueryResult result = VIZCore.Scene.Query(NodeFilter.Root);
                foreach (Entity entity in result.Entities)
                {
                    foreach (Node nd in entity.Nodes)
                    {
                        if ((int)nd.EntityID == entityId)
                        {
                            return entity.FilePath;
                        }
                    }
                }
                return string.Empty;
            }


            /// <summary>
            /// Builds the value pattern used by a UDA query and sets
            /// <paramref name="isRegex"/> to match. A full match without wildcards is
            /// passed as plain text; otherwise '*' and '?' become regex wildcards.
            /// </summary>
            /// <param name="val">The value matched for a UDA.</param>
            /// <param name="fullMatch">Full-string match (true) or substring match (false).</param>
            private static string BuildUdaValuePattern(string val, bool fullMatch, out bool isRegex)
            {
                // A null value is treated like an empty one. With fullMatch true and no wildcards,
                // it goes out as an empty plain-text value.
                if (val == null)
                {
                    val = string.Empty;
                }

                // Only '*' and '?' count as wildcards here. Any other special character reaches
                // the regex branch only when one of these two is present or fullMatch is false.
                bool hasMeta = val.IndexOf('*') >= 0 || val.IndexOf('?') >= 0;
                // Example: val "PIPE-01" with fullMatch true has no wildcard, so it returns
                // "PIPE-01" with isRegex false and the engine compares the text as is.
                if (fullMatch && !hasMeta)
                {
                    isRegex = false;
                    return val;
                }

                // The Replace calls expect the escape step to emit wildcards as "\*" and "\?".
                // They turn those back into ".*" (any run) and "." (one character) after the other
                // characters have been escaped.
                string escaped = EscapeForNativeRegex(val)
                    .Replace("\\*", ".*")
                    .Replace("\\?", ".");
                isRegex = true;
                // Example: val "A*B" with fullMatch true gives "^" + "A.*B" + "$" with isRegex
                // true, so the anchors make the whole value match. With fullMatch false, the
                // pattern is wrapped in ".*" on both sides instead, after edge wildcards are
                // stripped.
                if (fullMatch)
                {
                    return "^" + escaped + "$";
                }

                // Substring search: an explicit leading/trailing wildcard is dropped first so
                // we never produce ".*.*value.*.*".
                return ".*" + StripEdgeWildcards(escaped) + ".*";
            }



            /// <summary>
            /// Gets a node path -> Node dictionary for all nodes, so that a node can be
            /// found by path without walking each node's parent chain.
            /// </summary>
            internal Dictionary<string, Data.Node> GetNodePathMap()
            {
                // Reads every node once. The two passes below then work only on this list and the
                // dictionaries built from it.
                List<Data.Node> nodes = OBJECT3D_GetObjectByFilter(Data.Object3dFilter.ALL);

                // First pass: an (entityId, index) lookup that lets ResolveNodePath find a parent
                // without a scene query. Null entries and wrappers without an engine node are
                // skipped. On a duplicate key, the first node in list order is kept.
                Dictionary<(int entityId, int index), Data.Node> byKey = new Dictionary<(int entityId, int index), Data.Node>(nodes.Count);
                foreach (Data.Node node in nodes)
                {
                    if (node == null || node._Node == null)
                    {
                        continue;
                    }
                    var key = (node.EntityID, node.Index);
                    if (!byKey.ContainsKey(key))
                    {
                        byKey.Add(key, node);
                    }
                }

                // Second pass. pathCache is shared across every ResolveNodePath call, so the path
                // of each ancestor is built once and reused by all its descendants.
                Dictionary<(int entityId, int index), string> pathCache = new Dictionary<(int entityId, int index), string>(nodes.Count);
                Dictionary<string, Data.Node> byPath = new Dictionary<string, Data.Node>(nodes.Count);
                foreach (Data.Node node in nodes)
                {
                    if (node == null || node._Node == null)
                    {
                        continue;
                    }

                    string path = ResolveNodePath(node, byKey, pathCache);
                    // Empty paths are not stored. When two nodes resolve to the same path string,
                    // for example same-named siblings, only the first in list order is kept in the
                    // map.
                    if (!string.IsNullOrEmpty(path) && !byPath.ContainsKey(path))
                    {
                        byPath.Add(path, node);
                    }
                }
                return byPath;
            }


            // Structure-only: resolves a node path from the byKey cache (no VIZCore attribute
            // reads). Walks up to the first cached ancestor, then backfills downward.
            private string ResolveNodePath(Data.Node node, Dictionary<(int entityId, int index), Data.Node> byKey, Dictionary<(int entityId, int index), string> pathCache)
            {
                // chain collects, from the node upward, the nodes whose path is not cached yet.
                // baseRest holds the cached path of the first ancestor found in pathCache, or ""
                // when the walk reaches the root.
                List<Data.Node> chain = new List<Data.Node>();
                Data.Node cur = node;
                string baseRest = "";

                while (true)
                {
                    // Keys pair the entity id with the index, so indexes that repeat across
                    // entities, such as each entity's root at index 0, never share a cache entry.
                    var curKey = (cur.EntityID, cur.Index);
                    string cached;
                    if (pathCache.TryGetValue(curKey, out cached))
                    {
                        baseRest = cached;
                        break;
                    }
                    chain.Add(cur);
                    // Index 0 marks the top of an entity's tree. The walk stops there, and that
                    // node's name becomes the first segment.
                    if (cur.Index == 0)
                    {
                        break;
                    }
                    Data.Node parent;
                    // Parents are looked up within the same entity through ParentIndex. When a
                    // parent is missing from byKey, the whole path is rebuilt from scratch with
                    // GetNodePath, which queries the scene once per ancestor.
                    if (!byKey.TryGetValue((cur.EntityID, cur.ParentIndex), out parent))
                    {
                        // Parent not in the cache: fall back to the parent-chain walk.
                        return GetNodePath(node.EntityID, node.Index);
                    }
                    cur = parent;
                }

                // Backfill runs from the topmost uncached node downward. Example: root R (index
                // 0), A (index 5, parent 0) and B (index 9, parent 5) with an empty cache give the
                // chain [B, A, R]. Results are "\R", then "\R\A", then "\R\A\B", each cached. A
                // later sibling C of B stops at cached A and only appends "\C".
                string result = baseRest;
                for (int i = chain.Count - 1; i >= 0; i--)
                {
                    result = result + "\\" + chain[i].NodeName;
                    pathCache[(chain[i].EntityID, chain[i].Index)] = result;
                }
                return result;
            }


            ///NGIAP-15046  Full Node Path
            internal string GetNodePath(int entityId, int index)
            {
                // Slow path for one node. It runs one OBJECT3D_GetObjectByEntry query per level,
                // from the node up to index 0. It then prepends each name, so the node's own name
                // ends up last, giving the same "\Root\...\Node" shape as ResolveNodePath.
                string path = "";
                List<Data.Node> list = new List<Data.Node>();
                Data.Node node = OBJECT3D_GetObjectByEntry(entityId, index);
                list.Add(node);
                while (node.Index != 0)
                {
                    node = OBJECT3D_GetObjectByEntry(entityId, node.ParentIndex);
                    list.Add(node);
                }
                foreach (Data.Node nd in list)
                {
                    path = "\\" + nd.NodeName + path;
                }
                return path;
            }

            internal List<Data.Node> OBJECT3D_UDA_GetNodes(string category, string name, string val, bool valueFullMatch)
            {
                // Searches the whole scene with a single attribute condition. The category and
                // name have every '*' removed and are compared case-insensitively. The value is
                // shaped by BuildUdaValuePattern, which also decides whether the engine treats it
                // as a regex.
                QueryCondition condition = new QueryCondition();
                condition.NodeAttributeQueryConditionsLogicalOperator = NodeAttributeQueryConditionsLogicalOperator.And;
                bool isRegex;
                NodeAttributeQueryCondition item = new NodeAttributeQueryCondition
                {
                    Category = category.Replace("*", ""),
                    IsCategoryCaseSensitive = false,
                    Name = name.Replace("*", ""),
                    IsNameCaseSensitive = false,
                    Value = BuildUdaValuePattern(val, valueFullMatch, out isRegex),
                    IsValueRegex = isRegex,
                    IsValueCaseSensitive = false,
                    Operator = NodeAttributeQueryConditionOperator.Match
                };
                condition.NodeAttributeQueryConditions.Add(item);

                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }


            /// <summary>
            /// Gets the nodes that have an attribute of the given category whose name
            /// matches the given name (exactly, or as a wildcard substring).
            /// </summary>
            internal List<Data.Node> OBJECT3D_UDA_GetCategoryNameNodes(string category, string name, bool fullMatch)
            {
                // Wildcards are stripped from the category, so it is always matched by its literal
                // text.
                string categoryName = category.Replace("*", "");
                List<string> names;

                // With fullMatch, the name is used literally after removing '*'. Otherwise the
                // wildcard name is first expanded into the concrete attribute names of the
                // category that it matches.
                if (fullMatch)
                {
                    names = new List<string> { name.Replace("*", "") };
                }
                else
                {
                    // This uses the .NET regex, not the engine's. Regex.Escape turns '*' into "\*"
                    // and '?' into "\?", and these become ".*" and ".". Example: "PIPE*" becomes
                    // "^.*PIPE.*.*$", which matches "MainPipeSize" because IgnoreCase is set.
                    string pattern = System.Text.RegularExpressions.Regex.Escape(name)
                        .Replace("\\*", ".*").Replace("\\?", ".");
                    System.Text.RegularExpressions.Regex regex =
                        new System.Text.RegularExpressions.Regex("^.*" + pattern + ".*$",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    names = OBJECT3D_UDA_GetNames(categoryName)
                        .Where(n => n != null && regex.IsMatch(n)).ToList();

                    // When no attribute name in the category matches, the method returns an empty
                    // list and runs no scene query.
                    if (names.Count == 0)
                    {
                        return new List<Data.Node>();
                    }
                }

                // Conditions are joined with Or, one per matched name. No Value is set, so a node
                // qualifies by having any of those attributes in the category, whatever its value.
                QueryCondition condition = new QueryCondition();
                condition.NodeAttributeQueryConditionsLogicalOperator =
                    NodeAttributeQueryConditionsLogicalOperator.Or;

                foreach (string attributeName in names)
                {
                    condition.NodeAttributeQueryConditions.Add(new NodeAttributeQueryCondition
                    {
                        Category = categoryName,
                        IsCategoryCaseSensitive = false,
                        Name = attributeName,
                        IsNameCaseSensitive = false,
                        Operator = NodeAttributeQueryConditionOperator.Match
                    });
                }

                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }

            /// <summary>
            /// Same as the category overload but fixed to the "General" category. The key has its
            /// '*' removed and the value is shaped by BuildUdaValuePattern.
            /// </summary>
            internal List<Data.Node> OBJECT3D_UDA_GetNodes(string key, string val, bool valueFullMatch)
            {
                QueryCondition condition = new QueryCondition();
                condition.NodeAttributeQueryConditionsLogicalOperator = NodeAttributeQueryConditionsLogicalOperator.And;
                bool isRegex;
                NodeAttributeQueryCondition item = new NodeAttributeQueryCondition
                {
                    Category = "General",
                    IsCategoryCaseSensitive = false,
                    Name = key.Replace("*", ""),
                    IsNameCaseSensitive = false,
                    Value = BuildUdaValuePattern(val, valueFullMatch, out isRegex),
                    IsValueRegex = isRegex,
                    IsValueCaseSensitive = false,
                    Operator = NodeAttributeQueryConditionOperator.Match
                };
                condition.NodeAttributeQueryConditions.Add(item);

                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }

            /// <summary>
            /// Restricts the search to the given nodes. OBJECT3D_Query builds a result from them,
            /// and Filter applies the attribute condition to that result instead of to the whole
            /// scene. Unlike the other overloads, the category is used as given, without removing
            /// '*'.
            /// </summary>
            internal List<Data.Node> OBJECT3D_UDA_GetNodes(string key, string val, List<Data.Node> nodes, bool valueFullMatch = false, string category = "General")
            {
                List<Data.Node> ret = new List<Data.Node>();
                if (VIZCore == null)
                {
                    return ret;
                }
                QueryResult queryedLast = OBJECT3D_Query(nodes);
                QueryCondition subCondition = new QueryCondition();
                subCondition.NodeAttributeQueryConditionsLogicalOperator = NodeAttributeQueryConditionsLogicalOperator.And;
                bool isRegex;
                NodeAttributeQueryCondition attriCondition = new NodeAttributeQueryCondition
                {
                    Category = category,
                    IsCategoryCaseSensitive = false,
                    Name = key.Replace("*", ""),
                    IsNameCaseSensitive = false,
                    Value = BuildUdaValuePattern(val, valueFullMatch, out isRegex),
                    IsValueRegex = isRegex,
                    IsValueCaseSensitive = false,
                    Operator = NodeAttributeQueryConditionOperator.Match
                };
                subCondition.NodeAttributeQueryConditions.Add(attriCondition);

                QueryResult result = queryedLast.Filter(subCondition);
                ret = OBJECT3D_ToNodes(result);

                return ret;
            }

            internal List<Data.Node> OBJECT3D_UDA_GetNodes(Data.ObjectAttributeCollection conditions, bool joinCondition, bool valueFullMatch)
            {
                // joinCondition picks whether every attribute in the collection must match (And)
                // or any one is enough (Or). One condition is added per attribute, each built like
                // the single-attribute overloads.
                QueryCondition condition = new QueryCondition
                {
                    NodeAttributeQueryConditionsLogicalOperator = joinCondition
                        ? NodeAttributeQueryConditionsLogicalOperator.And
                        : NodeAttributeQueryConditionsLogicalOperator.Or
                };

                foreach (Data.ObjectAttribute attr in conditions)
                {
                    bool isRegex;
                    NodeAttributeQueryCondition item = new NodeAttributeQueryCondition
                    {
                        Category = attr.Category.Replace("*", ""),
                        IsCategoryCaseSensitive = false,
                        Name = attr.Key.Replace("*", ""),
                        IsNameCaseSensitive = false,
                        Value = BuildUdaValuePattern(attr.Val, valueFullMatch, out isRegex),
                        IsValueRegex = isRegex,
                        IsValueCaseSensitive = false,
                        Operator = NodeAttributeQueryConditionOperator.Match
                    };
                    condition.NodeAttributeQueryConditions.Add(item);
                }

                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }

            /// <summary>
            /// Each flag narrows the query further. Visibility and selection are set only when
            /// asked for, and HasAttributes is always set, so the default false selects nodes by
            /// that property as the engine defines it.
            /// </summary>
            internal List<Data.Node> OBJECT3D_UDA_HasAttributesNodes(bool HasAttributes = false, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool ignoreBody = false)
            {
                List<Data.Node> ret = new List<Data.Node>();
                QueryCondition condition = new QueryCondition();
                if (visibleOnly)
                {
                    condition.IsVisible = true;
                }
                if (selectedNodeOnly)
                {
                    // Both selection states are OR-ed, so nodes selected directly or through a
                    // selected ancestor both count.
                    condition.SelectionState = QueryNodeSelectionState.DirectSelected | QueryNodeSelectionState.IndirectSelected;
                }
                // assemblyOnly takes priority over every other type setting. Next comes
                // ignoreBody, then the face flag, then the body flag. When both model flags are
                // set, faces are included here.
                if (assemblyOnly)
                {
                    condition.NodeType = QueryNodeType.Assembly;
                }
                else
                {
                    if (ignoreBody)
                    {
                        condition.NodeType = (((QueryNodeType)0 | QueryNodeType.Assembly) | QueryNodeType.Part);
                    }
                    else if (MODEL_EnableFace)
                    {
                        condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face);
                    }
                    else if (MODEL_EnableBody)
                    {
                        condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet);
                    }
                    else
                    {
                        condition.NodeType = (((QueryNodeType)0 | QueryNodeType.Assembly) | QueryNodeType.Part);
                    }
                }
                condition.HasAttributes = HasAttributes;
                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }


            internal void OBJECT3D_RenameNodeName(uint entityID, uint index, string name)
            {
                // An empty or null name is rejected before the VIZCore check, so the exception is
                // thrown even when no engine is attached.
                if (string.IsNullOrEmpty(name))
                {
                    throw new NullReferenceException("Name is null.");
                }
                if (index < 0)
                {
                    throw new IndexOutOfRangeException();
                }
                if (VIZCore == null)
                {
                    return;
                }

                // The node is looked up by its id pair, and the name is set on the first returned
                // node. The change is made on the engine node itself, not on a copy.
                List<QueryID> queryIDs = new List<QueryID>();
                queryIDs.Add(new QueryID(entityID, index));
                QueryResult queryResult = VIZCore.Scene.Query(queryIDs);
                queryResult.Entities[0].Nodes[0].Name = name;
            }


            internal List<Data.Node> OBJECT3D_GetZoneInnerObjects(float minX, float minY, float minZ,
                float maxX, float maxY, float maxZ, Data.BoundBoxSearchOption option, bool visibleOnly, bool partType)
            {
                // When the option matches none of the three cases, BoundingBoxRelation keeps the
                // default value of QueryCondition.
                QueryCondition condition = new QueryCondition();
                // Within takes boxes equal to or inside the zone. IncludingPart adds partial
                // overlaps. IncludingPartOnly takes overlaps alone. Any other option leaves the
                // relation at the condition's default.
                if (option == Data.BoundBoxSearchOption.FullyContained)
                {
                    condition.BoundingBoxRelation = QueryBoundingBoxRelation.Equal | QueryBoundingBoxRelation.Within;
                }
                else if (option == Data.BoundBoxSearchOption.IncludingPart)
                {
                    condition.BoundingBoxRelation = QueryBoundingBoxRelation.Overlap |
                        QueryBoundingBoxRelation.Equal | QueryBoundingBoxRelation.Within;
                }
                else if (option == Data.BoundBoxSearchOption.IncludingPartOnly)
                {
                    condition.BoundingBoxRelation = QueryBoundingBoxRelation.Overlap;
                }

                // partType leaves out assemblies. The body flag is tested before the face flag in
                // both branches. When both flags are set, bodies and body sets are included but
                // faces are not, which is the reverse of OBJECT3D_UDA_HasAttributesNodes.
                if (partType)
                {
                    if (MODEL_EnableBody)
                    {
                        condition.NodeType = (QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet);
                    }
                    else if (MODEL_EnableFace)
                    {
                        condition.NodeType = (QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face);
                    }
                    else
                    {
                        condition.NodeType = QueryNodeType.Part;
                    }
                }
                else if (MODEL_EnableBody)
                {
                    condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet);
                }
                else if (MODEL_EnableFace)
                {
                    condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face);
                }
                else
                {
                    condition.NodeType = (((QueryNodeType)0 | QueryNodeType.Assembly) | QueryNodeType.Part);
                }

                if (visibleOnly)
                {
                    condition.IsVisible = true;
                }

                // The six floats are passed in min/max order. IsRawBoundingBox is set on the
                // condition next to the box.
                condition.BoundingBox = new BoundingBox3(minX, minY, minZ, maxX, maxY, maxZ);
                condition.IsRawBoundingBox = true;
                QueryResult result = VIZCore.Scene.Query(condition);

                return OBJECT3D_ToNodes(result);
            }

            internal List<Data.Node> OBJECT3D_GetObjectByBox(Data.BoundBox3D box, Data.BoundBox3D.BoxRelation relation, bool isBodyOnly = true)
            {
                QueryCondition condition = new QueryCondition();
                // A relation that maps to None leaves BoundingBoxRelation at its default instead
                // of setting an empty relation.
                QueryBoundingBoxRelation queryRelation = ToQueryBoundingBoxRelation(relation);
                if (queryRelation != QueryBoundingBoxRelation.None)
                {
                    condition.BoundingBoxRelation = queryRelation;
                }
                // With isBodyOnly, the default, only Body nodes are returned. Otherwise
                // assemblies, parts, bodies and body sets are returned, whatever the model flags
                // say.
                if (isBodyOnly)
                {
                    condition.NodeType = ((QueryNodeType)0 | QueryNodeType.Body);
                }
                else
                {
                    condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet);
                }
                condition.BoundingBox = new BoundingBox3(box.MinX, box.MinY, box.MinZ, box.MaxX, box.MaxY, box.MaxZ);
                condition.IsRawBoundingBox = true;
                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }

            internal List<Data.Node> OBJECT3D_GetObjectByBox(Data.BoundBox3D box, List<Data.BoundBox3D.BoxRelation> relations, bool isBodyOnly = true)
            {
                QueryCondition condition = new QueryCondition();
                // Relations are OR-ed into one flag set. Example: [Within, Overlap] gives
                // Within|Overlap, so a box in either relation qualifies. A null or empty list, or
                // one with only unmapped values, leaves the default relation.
                QueryBoundingBoxRelation allRelation = QueryBoundingBoxRelation.None;
                if (relations != null)
                {
                    foreach (Data.BoundBox3D.BoxRelation relation in relations)
                    {
                        allRelation |= ToQueryBoundingBoxRelation(relation);
                    }
                }
                if (allRelation != QueryBoundingBoxRelation.None)
                {
                    condition.BoundingBoxRelation = allRelation;
                }
                if (isBodyOnly)
                {
                    condition.NodeType = ((QueryNodeType)0 | QueryNodeType.Body);
                }
                else
                {
                    condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet);
                }
                condition.BoundingBox = new BoundingBox3(box.MinX, box.MinY, box.MinZ, box.MaxX, box.MaxY, box.MaxZ);
                condition.IsRawBoundingBox = true;
                QueryResult result = VIZCore.Scene.Query(condition);
                return OBJECT3D_ToNodes(result);
            }

            private QueryBoundingBoxRelation ToQueryBoundingBoxRelation(Data.BoundBox3D.BoxRelation relation)
            {
                // One-to-one mapping between the two enums. Any value without a case maps to None,
                // which both box queries treat as "keep the default relation".
                switch (relation)
                {
                    case Data.BoundBox3D.BoxRelation.Disjoint:
                        return QueryBoundingBoxRelation.Disjoint;
                    case Data.BoundBox3D.BoxRelation.Touch:
                        return QueryBoundingBoxRelation.Touch;
                    case Data.BoundBox3D.BoxRelation.Equal:
                        return QueryBoundingBoxRelation.Equal;
                    case Data.BoundBox3D.BoxRelation.Contain:
                        return QueryBoundingBoxRelation.Contain;
                    case Data.BoundBox3D.BoxRelation.Within:
                        return QueryBoundingBoxRelation.Within;
                    case Data.BoundBox3D.BoxRelation.Overlap:
                        return QueryBoundingBoxRelation.Overlap;
                    default:
                        return QueryBoundingBoxRelation.None;
                }
            }

            internal List<Data.Node> OBJECT3D_GetChildObject3d(Data.Node dataNode, Data.Object3DChildOption option)
            {
                List<Data.Node> list = new List<Data.Node>();
                // A null node gives an empty list. A non-null Data.Node is expected to carry its
                // engine node in _Node.
                if (dataNode == null)
                {
                    return list;
                }

                Node node = dataNode._Node;
                // ALL_CHILDREN queries the node's subtree with NodeFilter.All. Any other option
                // keeps only nodes exactly one level below, by setting NodeLevel to the node's
                // Level plus one.
                if (option == Data.Object3DChildOption.ALL_CHILDREN)
                {
                    QueryResult result = node.Query(NodeFilter.All);
                    if (result.NodeCount == 0)
                    {
                        return list;
                    }
                    list = OBJECT3D_ToNodes(result);
                }
                else    //Only child
                {
                    QueryCondition condition = new QueryCondition();
                    condition.NodeLevel = node.Level + 1;
                    QueryResult result = node.Query(condition);
                    if (result.NodeCount == 0)
                    {
                        return list;
                    }
                    list = OBJECT3D_ToNodes(result);
                }
                return list;
            }

            /// <summary>
            /// Same as the overload above, except the node is first found by (entityID, index). An
            /// id pair that matches nothing gives an empty list.
            /// </summary>
            internal List<Data.Node> OBJECT3D_GetChildObject3d(int entityID, int index, Data.Object3DChildOption option)
            {
                List<Data.Node> list = new List<Data.Node>();
                List<QueryID> queryIDs = new List<QueryID>();
                queryIDs.Add(new QueryID((uint)entityID, (uint)index));
                QueryResult findResult = VIZCore.Scene.Query(queryIDs);
                if (findResult.NodeCount == 0)
                {
                    return list;
                }
                Node node = findResult.Entities[0].Nodes[0];

                if (option == Data.Object3DChildOption.ALL_CHILDREN)
                {
                    QueryResult result = node.Query(NodeFilter.All);
                    if (result.NodeCount == 0)
                    {
                        return list;
                    }
                    list = OBJECT3D_ToNodes(result);
                }
                else    //Only child
                {
                    QueryCondition condition = new QueryCondition();
                    condition.NodeLevel = node.Level + 1;
                    QueryResult result = node.Query(condition);
                    if (result.NodeCount == 0)
                    {
                        return list;
                    }
                    list = OBJECT3D_ToNodes(result);
                }
                return list;
            }

            internal void OBJECT3D_DeleteNodeWithoutBody()
            {
                List<Node> list = new List<Node>();
                QueryCondition condition = new QueryCondition();
                // Collects the leaf nodes that are not bodies (or faces) from every entity and deletes
                // them in a single call.
                condition.IsLeaf = true;
                // Bodies and faces are not in the type mask, so a leaf of these types is a
                // container with nothing below it. A parent left empty by this deletion is not a
                // leaf in this query, so it stays until the method is called again.
                condition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.BodySet;
                QueryResult result = VIZCore.Scene.Query(condition);
                foreach (Entity entity in result.Entities)
                {
                    foreach (Node nd in entity.Nodes)
                    {
                        list.Add(nd);
                    }
                }
                // The found nodes are queried again by their QueryIDs to get one result, and
                // DeleteNodes is called on it once.
                VIZCore.Scene.Query(list.Select(nd => nd.QueryID)).DeleteNodes();
            }


            /// <summary>
            /// Returns 0 when the id pair matches nothing. Otherwise it runs a second query scoped
            /// to the found node and returns the engine's node count for it.
            /// </summary>
            internal int OBJECT3D_GetBodyCount(int entityID, int index)
            {
                List<QueryID> queryIDs = new List<QueryID>();
                queryIDs.Add(new QueryID((uint)entityID, (uint)index));
                QueryResult findResult = VIZCore.Scene.Query(queryIDs);
                if (findResult.NodeCount == 0)
                {
                    return 0;
                }
                QueryCondition condition = new QueryCondition();
                condition.NodeType = ((QueryNodeType)0 | QueryNodeType.Body);
                // Counts BodyPart nodes within the subtree of the found node.
                return (int)findResult.Entities[0].Nodes[0].Query(condition).NodeCount;
            }

            internal void OBJECT3D_Show_Name(string name, bool visible, bool fullMatch = false)
            {
                // A null or empty name changes nothing.
                if (name == null || name == "") { return; }

                // Every '*' is removed first. Without fullMatch, the text is wrapped as ".*name.*"
                // and matched as a case-insensitive regex, so "valve" also finds "Main_VALVE_01".
                // With fullMatch, it is compared as plain text, still case-insensitively.
                string modifiedString = name.Replace("*", "");

                QueryCondition condition = new QueryCondition();
                if (!fullMatch)
                {
                    modifiedString = ".*" + modifiedString + ".*";
                    condition.IsNodeNameRegex = true;
                }
                else
                {
                    condition.IsNodeNameRegex = false;
                }

                condition.NodeName = modifiedString;
                condition.IsNodeNameCaseSensitive = false;

                QueryResult result = VIZCore.Scene.Query(condition);
                // Visibility is applied in one call to every node the name query returns.
                result.SetNodesVisible(visible);
            }


            internal NodeStatusRaw OBJECT3D_GetNodeStatusRaw()
            {
                // Takes a flat snapshot of assemblies and parts as parallel arrays. Position i in
                // every array describes the same node, which lets callers read many nodes without
                // going through the engine one node at a time.
                QueryCondition condition = new QueryCondition();
                condition.NodeType = (QueryNodeType.Assembly | QueryNodeType.Part);
                QueryResult result = VIZCore.Scene.Query(condition);

                int count = (int)result.NodeCount;
                NodeStatusRaw raw = new NodeStatusRaw();
                raw.Names = new string[count];
                raw.Visibles = new bool[count];
                raw.Selecteds = new bool[count];
                raw.EntityIds = new int[count];
                raw.Indices = new int[count];
                raw.ParentIndices = new int[count];

                // The i < count guard keeps writes inside the arrays if the entities hold more
                // nodes than NodeCount reported. raw.Count records how many positions were
                // actually filled.
                int i = 0;
                foreach (Entity entity in result.Entities)
                {
                    foreach (Node nd in entity.Nodes)
                    {
                        if (i >= count)
                        {
                            break;
                        }
                        raw.Names[i] = nd.Name ?? string.Empty;
                        raw.Visibles[i] = nd.IsVisible;
                        raw.Selecteds[i] = nd.IsSelected;
                        raw.EntityIds[i] = (int)nd.EntityID;
                        raw.Indices[i] = (int)nd.Index;
                        // A node with no parent stores uint.MaxValue. Cast to int in the default
                        // unchecked context, it reads as -1, which callers can use to spot roots.
                        raw.ParentIndices[i] = (int)(nd.Parent == null ? uint.MaxValue : nd.ParentIndex);
                        i++;
                    }
                }
                raw.Count = i;
                return raw;
            }

            internal static char RowSplitter
            {
                get { return rowSplitter; }
            }

            internal static char DataSplitter
            {
                get { return dataSplitter; }
            }

            /// <summary>
            /// The empty-string guard matters because "".Split gives one empty element. Null or ""
            /// give a zero-length array instead.
            /// </summary>
            internal static string[] GetRowData(string str)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    return str.Split(RowSplitter);
                }
                return new string[0];
            }

            internal static string[] GetColumnData(string str)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    return str.Split(DataSplitter);
                }
                return new string[0];
            }

            /// <summary>
            /// Same as GetColumnData but with a separator chosen by the caller instead of
            /// DataSplitter.
            /// </summary>
            internal static string[] GetColumnData(string str, char splitChar)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    return str.Split(splitChar);
                }
                return new string[0];
            }







            // PMI

            internal List<Pmi> PMI_GetPmis()
            {
                // Copies the manager's PMI collection into a new list. Adding or removing items in
                // the returned list does not change the manager's collection.
                List<Pmi> list = new List<Pmi>();
                foreach (var item in VIZCore.PmiManager.Pmis)
                {
                    list.Add(item);
                }
                return list;
            }

            internal void PMI_SetElementsSelected(IEnumerable<PmiElement> elements, bool selected)
            {
                VIZCore.PmiManager.SetElementsSelected(elements, selected);
            }

            internal void PMI_ActivateView(PmiView view, TimeSpan duration)
            {
                VIZCore.PmiManager.ActivateView(view, duration);
            }

            internal void PMI_DeactivateView()
            {
                VIZCore.PmiManager.DeactivateView();
            }

            /// <summary>
            /// A null override color in the manager becomes null here. Otherwise the Color4 is
            /// converted to System.Drawing.Color.
            /// </summary>
            internal System.Drawing.Color? PMI_GetOverrideColor()
            {
                Color4? result = VIZCore.PmiManager.OverrideColor;
                if (result.HasValue == false)
                {
                    return null;
                }
                else
                {
                    return result.Value.ToColor();
                }

            }

            internal void PMI_SetOverrideColor(System.Drawing.Color? color)
            {
                // Passing null clears the override. The override setter does not call
                // SettingsApplyScope.Apply, unlike the settings setters below.
                VIZCore.PmiManager.OverrideColor = color == null ? (Color4?)null : new Color4(color.Value);
            }

            internal bool PMI_IsOverrideColorEnabled()
            {
                return VIZCore.PmiManager.IsOverrideColorEnabled;
            }

            internal System.Drawing.Color PMI_GetHighlightColor()
            {
                return VIZCore.SettingsManager.Pmi.HighlightColor.ToColor();
            }

            internal void PMI_SetHighlightColor(System.Drawing.Color color)
            {
                VIZCore.SettingsManager.Pmi.HighlightColor = new Color4(color);
                // The settings setters change SettingsManager.Pmi and then call
                // SettingsApplyScope.Apply(VIZCore), so the new value reaches the engine.
                SettingsApplyScope.Apply(VIZCore);
            }

            internal System.Drawing.Color PMI_GetSelectionColor()
            {
                return VIZCore.SettingsManager.Pmi.SelectionColor.ToColor();
            }

            internal void PMI_SetSelectionColor(System.Drawing.Color color)
            {
                VIZCore.SettingsManager.Pmi.SelectionColor = new Color4(color);
                SettingsApplyScope.Apply(VIZCore);
            }

            internal uint PMI_GetSelectionRadius()
            {
                return VIZCore.SettingsManager.Pmi.SelectionRadius;
            }

            internal void PMI_SetSelectionRadius(uint radius)
            {
                VIZCore.SettingsManager.Pmi.SelectionRadius = radius;
                SettingsApplyScope.Apply(VIZCore);
            }


            /// <summary>
            /// Get Nodes by Keywords
            /// </summary>
            /// <param name="origins">OBJECT3D source</param>
            /// <param name="keyword">Semicolon separated string</param>
            /// <param name="joinCondition">If true, the method will be combined with "AND."</param>
            /// <param name="assemblyOnly">If true, it seraches only Assemblies.</param>
            /// <param name="visibleOnly">If true, it seraches only visible objects.</param>
            /// <param name="selectedNodeOnly">If true, it seraches only selected objects.</param>
            /// <param name="fullMatch">if false, and condition, it seraches only matched objects.</param>
            /// <param name="caseSensitive">Both keywords and objects case sensitive.</param>
            internal List<Data.Node> Search(List<Data.Node> origins, List<string> keyword, bool joinCondition = false, bool assemblyOnly = true,
                bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false, bool caseSensitive = false)
            {
                // An empty origin list or an empty keyword list gives an empty result before any
                // query is run.
                List<Data.Node> ret = new List<Data.Node>();
                if (origins == null || origins.Count == 0)
                {
                    return ret;
                }
                if (keyword == null || keyword.Count == 0)
                {
                    return ret;
                }
                // The search is limited to the origin nodes. Their result is built first, and the
                // name condition is applied through Filter rather than to the whole scene.
                QueryResult baseResult = OBJECT3D_Query(origins);
                // All keywords go into one regex on the node name. fullMatch and joinCondition
                // shape the pattern, and the length check below runs before the engine sees it.
                string regexFilter = CreateRegex(keyword, fullMatch, joinCondition);
                if (regexFilter.Length > 370000)   // engine ~381,080-char wall; past that the regex silently fails
                    throw new System.ArgumentException(string.Format("Keyword too long ({0:N0} chars, limit ~381,000). Use BulkQuickSearch for large keyword sets.", regexFilter.Length));
                QueryCondition condition = new QueryCondition();
                condition.IsNodeNameRegex = true;
                condition.NodeName = regexFilter;
                condition.IsNodeNameCaseSensitive = caseSensitive;
                if (visibleOnly)
                {
                    condition.IsVisible = true;
                }
                if (selectedNodeOnly)
                {
                    condition.SelectionState = QueryNodeSelectionState.DirectSelected | QueryNodeSelectionState.IndirectSelected;
                }
                // The node type is resolved from assemblyOnly by ResolveNodeType. Visibility and
                // selection constraints are added only when requested.
                condition.NodeType = ResolveNodeType(assemblyOnly);

                QueryResult queryedLast = baseResult.Filter(condition);
                ret = OBJECT3D_ToNodes(queryedLast);
                return ret;
            }

            /// <summary>
            /// Get Nodes by Keywords
            /// </summary>
            /// <param name="keyword">Semicolon separated string</param>
            /// <param name="joinCondition">If true, the method will be combined with "AND."</param>
            /// <param name="assemblyOnly">If true, it seraches only Assemblies.</param>
            /// <param name="visibleOnly">If true, it seraches only visible objects.</param>
            /// <param name="selectedNodeOnly">If true, it seraches only selected objects.</param>
            /// <param name="fullMatch">if false, and condition, it seraches only matched objects.</param>
            /// <param name="caseSensitive">Both keywords and objects case sensitive.</param>
            internal List<Data.Node> Search(List<string> keyword, bool joinCondition = false, bool assemblyOnly = true, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false, bool caseSensitive = false)
            {
                // Same as the overload above but searches the whole scene instead of a given set
                // of nodes.
                List<Data.Node> ret = new List<Data.Node>();
                if (keyword == null || keyword.Count == 0)
                {
                    return ret;
                }
                // Builds the same regex and applies the same length limit as the origin-scoped
                // Search.
                string regexFilter = CreateRegex(keyword, fullMatch, joinCondition);
                if (regexFilter.Length > 370000)   // engine ~381,080-char wall; past that the regex silently fails
                    throw new System.ArgumentException(string.Format("Keyword too long ({0:N0} chars, limit ~381,000). Use BulkQuickSearch for large keyword sets.", regexFilter.Length));
                QueryCondition condition = new QueryCondition();
                condition.IsNodeNameRegex = true;
                condition.NodeName = regexFilter;
                condition.IsNodeNameCaseSensitive = caseSensitive;
                if (visibleOnly)
                {
                    condition.IsVisible = true;
                }
                if (selectedNodeOnly)
                {
                    condition.SelectionState = QueryNodeSelectionState.DirectSelected | QueryNodeSelectionState.IndirectSelected;
                }
                condition.NodeType = ResolveNodeType(assemblyOnly);

                var QueryResult = VIZCore.Scene.Query(condition);
                ret = OBJECT3D_ToNodes(QueryResult);
                return ret;
            }

            /// <summary>
            /// Logical processors this process may use, counted from its affinity mask;
            /// falls back to the system processor count.
            /// </summary>
            private static int EffectiveProcessorCount()
            {
                // ProcessorAffinity is a bit mask with one bit per logical processor the process
                // may run on. Reading it can throw, for example when access to it is not
                // supported, and the catch then falls back.
                try
                {
                    long mask = System.Diagnostics.Process.GetCurrentProcess().ProcessorAffinity.ToInt64();
                    int n = 0;
                    // mask &= mask - 1 clears the lowest set bit on each pass, so the loop runs
                    // once per set bit. Example: mask 0b1011 takes three passes, giving n = 3.
                    for (; mask != 0; mask &= mask - 1) n++;
                    // A zero mask leaves n at 0, so the method also falls back to
                    // Environment.ProcessorCount in that case.
                    if (n > 0) return n;
                }
                catch (System.Exception) { }
                return System.Environment.ProcessorCount;
            }

            /// <summary>
            /// Threshold derived from the processor count: 60% of it, at least 2 and at most 10.
            /// </summary>
            private static int MetaThresholdFor(int processorCount)
            {
                // Examples: 8 processors give Round(4.8) = 5. 2 give Round(1.2) = 1, raised to the
                // floor of 2. 24 give Round(14.4) = 14, capped at 10.
                return System.Math.Max(2, System.Math.Min(10, (int)System.Math.Round(processorCount * 0.6)));
            }
        }
    }
}

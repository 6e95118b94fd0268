/*
 * Bridges the host API to the core viewer's measurement, scene and selection managers, and saves
 * or compares per-node visibility and selection snapshots in a binary file. The measure and model
 * helpers mostly forward to the core instance held in VIZCore and return empty results or do
 * nothing when given null input. Export reads every node's state, hashes each node's parent and
 * name into a 64-bit key, and writes fixed-size records, then a gzip block of names and an
 * optional gzip block of markup. Compare reads the header and records back, rebuilds the current
 * records, and sorts nodes into added, missing and changed. Both directions compute block offsets
 * from the same layout, so the writer and the readers must keep the field order in step.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GalviTec.Markup;
using GalviTec.NET.Data;
using MarkupMeasureType = GalviTec.Markup.MeasureType;
using DataMeasureType = GalviTec.NET.Data.MeasureType;
using DataNode = GalviTec.NET.Data.Node;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// This is the base class that provides all the exported functions to use the core library.
    /// </summary>
    public partial class VIZCoreBase
    {
        #region MEASURE Functions

        internal List<MeasureItem> MEASURE_ToItems(IEnumerable<Measure> measures)
        {
            // A null sequence gives an empty list rather than null, so callers can always
            // enumerate the result.
            var ret = new List<MeasureItem>();
            if (measures == null)
                return ret;
            foreach (var m in measures)
                ret.Add(new MeasureItem(VIZCore, m));
            return ret;
        }

        internal int MEASURE_GetCount() => VIZCore.MeasureManager.Measures.Count();
        /// <summary>
        /// Counts only measures whose IsSelected flag is set; with no measures both counts are
        /// zero.
        /// </summary>
        internal int MEASURE_GetSelectedCount() => VIZCore.MeasureManager.Measures.Count(s => s.IsSelected);

        internal void MEASURE_Delete(IEnumerable<Measure> measures) => VIZCore.MeasureManager.DeleteMeasures(measures);
        /// <summary>
        /// The ID filter can match no measures, in which case DeleteMeasures receives an empty
        /// sequence.
        /// </summary>
        internal void MEASURE_DeleteByID(uint id) => VIZCore.MeasureManager.DeleteMeasures(VIZCore.MeasureManager.Measures.Where(s => s.ID == id));
        internal void MEASURE_SetVisible(IEnumerable<Measure> measures, bool visible) => VIZCore.MeasureManager.SetMeasuresVisible(measures, visible);
        internal void MEASURE_SetVisibleByID(uint id, bool visible) => VIZCore.MeasureManager.SetMeasuresVisible(VIZCore.MeasureManager.Measures.Where(s => s.ID == id), visible);
        internal void MEASURE_SetSelected(IEnumerable<Measure> measures, bool selection)
        {
            // Null input is ignored; otherwise the flag is set on each measure directly, with no
            // call into MeasureManager.
            if (measures == null)
                return;
            foreach (var measure in measures)
                measure.IsSelected = selection;
        }
        internal void MEASURE_SetCustomStyle(IEnumerable<Measure> measures, GalviTec.Markup.MeasureCustomStyle style)
        {
            if (measures == null)
                return;
            foreach (var measure in measures)
                measure.CustomStyle = style;
        }
        internal void MEASURE_AddDistance(Vector3 textPosition, Vector3D position1, Vector3D position2) => VIZCore.MeasureManager.CreateDistanceMeasure(textPosition, position1.ToVector3(), position2.ToVector3());
        internal void MEASURE_AddAxisDistance(Vector3 textPosition, Vector3D position1, Vector3D position2, MarkupMeasureType type)
        {
            // The measure is created first and converted afterwards, so a null result from the
            // manager leaves nothing to convert.
            var measure = VIZCore.MeasureManager.CreateAxisDistanceMeasure(textPosition, position1.ToVector3(), position2.ToVector3());
            if (measure == null)
                return;
            // Conversion runs only when the requested type differs from the type the manager
            // produced.
            if (measure.Type == type)
                return;

            measure.ConvertType(type);
        }

        internal void MEASURE_CreatePointPointDistanceInteractively(MarkupMeasureType type)
        {
            VIZCore.MeasureManager.CreatePointPointDistanceMeasureInteractively(type);
        }

        internal void MEASURE_CreatePointsDistanceInteractively(MarkupMeasureType type)
        {
            VIZCore.MeasureManager.CreatePointsDistanceMeasureInteractively(type);
        }
        internal void MEASURE_CreateCylinderPlaneDistanceInteractively(MarkupMeasureType type)
        {
            VIZCore.MeasureManager.CreateCylinderPlaneDistanceMeasureInteractively(type);
        }

        internal Measure MEASURE_CreateRayDistance(Ray3D ray, List<DataNode> targetNodes)
        {
            // A null ray yields null with no measure created; a null node list is passed on as
            // null through the null-conditional Select.
            if (ray == null)
                return null;
            // Each wrapper is unwrapped to its inner _Node before being handed to the core.
            return VIZCore.MeasureManager.CreateRayDistanceMeasure(ray.ToRay3(), targetNodes?.Select(x => x._Node));
        }
        internal void MEASURE_CreateRayDistanceInteractively() => VIZCore.MeasureManager.CreateRayDistanceMeasureInteractively();

        internal void MEASURE_SetHighlightable(IEnumerable<Measure> measures, bool highlightable)
        {
            if (measures == null)
                return;
            foreach (var measure in measures)
                measure.IsHighlightable = highlightable;
        }

        internal List<DataMeasureType> MEASURE_GetConvertibleTypes(Measure measure)
        {
            if (measure == null)
                return null;

            // Each core type is cast to the data enum by its numeric value, so the two enums must
            // keep matching member values.
            var types = new List<DataMeasureType>(measure.GetConvertibleTypes().Select(x => (DataMeasureType)x));
            return types;
        }

        internal void MEASURE_AddPointLineAngle(Vector3D textPosition, Vector3D vertexPosition, Vector3D sidePosition1, Vector3D sidePosition2)
        {
            // All four points are converted to core vectors; the first is where the label goes,
            // the second is the angle's vertex, and the last two mark its sides.
            VIZCore.MeasureManager.CreateAngleMeasure(textPosition.ToVector3(), vertexPosition.ToVector3(), sidePosition1.ToVector3(), sidePosition2.ToVector3());
        }
        #endregion

        #region MODEL(Scene/Entity) Functions

        internal int MODEL_GetNodeCount()
        {
            return (int)VIZCore.Scene.Query(NodeFilter.Root).NodeCount;
        }

        internal bool MODEL_HasSelectedNode()
        {
            // A node count above zero from the Selected query means at least one node is selected.
            if (VIZCore.Scene.Query(NodeFilter.Selected).NodeCount > 0)
                return true;
            return false;
        }

        internal bool MODEL_IsOpen()=> IsFileOpenedSafe();

        private static NodeDefaultPropertyType MODEL_ToCoreNodeDefaultPropertyType(NodeDefaultPropertyType kinds)
        {
            NodeDefaultPropertyType result = NodeDefaultPropertyType.None;

            // Each flag is tested and copied on its own, so the result has only these five flags;
            // any other bit in the input is dropped.
            if ((kinds & NodeDefaultPropertyType.Color) != 0)
                result |= NodeDefaultPropertyType.Color;
            if ((kinds & NodeDefaultPropertyType.SurfaceArea) != 0)
                result |= NodeDefaultPropertyType.SurfaceArea;
            if ((kinds & NodeDefaultPropertyType.Volume) != 0)
                result |= NodeDefaultPropertyType.Volume;
            if ((kinds & NodeDefaultPropertyType.CenterOfVolume) != 0)
                result |= NodeDefaultPropertyType.CenterOfVolume;
            if ((kinds & NodeDefaultPropertyType.TriangleCount) != 0)
                result |= NodeDefaultPropertyType.TriangleCount;

            return result;
        }

        internal void MODEL_LoadNodeDefaultProperties(NodeDefaultPropertyType kinds)
        {
            // With no core loaded there is nothing to load into.
            if (VIZCore == null)
                return;

            NodeDefaultPropertyType coreType = MODEL_ToCoreNodeDefaultPropertyType(kinds);
            // When the input carries none of the five flags, the call into the scene is skipped.
            if (coreType == NodeDefaultPropertyType.None)
                return;

            VIZCore.Scene.LoadNodeDefaultProperties(coreType);
        }

        internal void MODEL_LoadNodeDefaultProperties(NodeDefaultPropertyType kinds, List<DataNode> nodes)
        {
            if (VIZCore == null)
                return;

            // An empty or null node list returns early, so this overload never falls back to
            // loading for the whole scene.
            if (nodes == null || nodes.Count == 0)
                return;

            NodeDefaultPropertyType coreType = MODEL_ToCoreNodeDefaultPropertyType(kinds);
            if (coreType == NodeDefaultPropertyType.None)
                return;

            var ids = new List<QueryID>();
            foreach (var node in nodes)
            {
                // Null entries are skipped; if every entry is null, the empty-id check below
                // returns without querying.
                if (node == null)
                    continue;

                // Each node is addressed by its entity ID and index pair, cast to unsigned for
                // QueryID.
                ids.Add(new QueryID((uint)node.EntityID, (uint)node.Index));
            }

            if (ids.Count == 0)
                return;

            // The query gathers the requested nodes by entity, and each entity loads the
            // properties once for its nodes.
            foreach (var entity in VIZCore.Scene.Query(ids).Entities)
                entity.LoadNodeDefaultProperties(coreType);
        }

        internal bool MODEL_EnableBody
        {
            get => VIZCore.SettingsManager.UI.IsBodySelectionEnabled;
            set
            {
                VIZCore.SettingsManager.UI.IsBodySelectionEnabled = value;
                // Writing the setting alone is not enough; Apply pushes the changed UI settings to
                // the core.
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        internal bool MODEL_EnableFace
        {
            get => VIZCore.SelectionManager.IsFaceSelectionEnabled;
            set
            {
                // Turning face selection on also turns body selection on, but turning it off
                // leaves body selection as it was.
                if (value)
                    MODEL_EnableBody = true;
                VIZCore.SelectionManager.IsFaceSelectionEnabled = value;
            }
        }

        internal string GetValidFileName(string nodeName, string replaceChar = "")
        {
            // Inputs that begin with the upper-case prefix skip sanitizing and return only the
            // last path segment; the check is case-sensitive.
            if (nodeName.IndexOf("HTTP://") == 0)
                return nodeName = Path.GetFileName(nodeName);

            try
            {
                // The directory part is dropped first, then every invalid file-name or path
                // character is replaced.
                string validFileName = Path.GetFileName(nodeName);
                string regexSearch = new string(Path.GetInvalidFileNameChars())
                    + new string(Path.GetInvalidPathChars());
                // The combined characters are escaped and placed in one character class; on
                // Windows, for example, "Pump:A?" with replaceChar "_" becomes "Pump_A_".
                var r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));
                return r.Replace(validFileName, replaceChar);
            }
            catch (Exception)
            {
                // If the steps above throw, the same replacement is applied to the whole input,
                // directory part included.
                string regexSearch = new string(Path.GetInvalidFileNameChars())
                    + new string(Path.GetInvalidPathChars());
                var r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));
                return r.Replace(nodeName, replaceChar);
            }
        }

        internal BoundBox3D MODEL_GetBoundBox()
        {
            // With no core, an empty default box is returned instead of null.
            if (VIZCore == null)
                return new BoundBox3D();
            var ret = new BoundBox3D(VIZCore.Scene.Query(NodeFilter.Root).GetNodesBoundingBox());
            return ret;
        }

        internal List<KeyValuePair<string, int>> MODEL_GetOpenedModels()
        {
            var ret = new List<KeyValuePair<string, int>>();
            if (VIZCore == null)
                return ret;
            foreach (var entity in VIZCore.Scene.Query(NodeFilter.Root).Entities)
            {
                // Only the file name of each entity's path is kept, without its folder.
                string modelName = Path.GetFileName(entity.FilePath);
                // One pair is added per node, so a model name repeats once for each of its nodes,
                // each time with that node's entity ID.
                foreach (var node in entity.Nodes)
                    ret.Add(new KeyValuePair<string, int>(modelName, (int)node.EntityID));
            }
            return ret;
        }
        #endregion

        #region NODE(Object3D/Node) Status Export / Compare

        /// <summary>NodeStatusCompression enum을 .NET Framework CompressionLevel로 변환.</summary>
        private static CompressionLevel MODEL_ToCompressionLevel(NodeStatusCompression c)
        {
            // None maps to NoCompression and Best to Optimal; every other value, including future
            // members, falls to Fastest.
            switch (c)
            {
                case NodeStatusCompression.None: return CompressionLevel.NoCompression;
                case NodeStatusCompression.Best:  return CompressionLevel.Optimal;
                default:                          return CompressionLevel.Fastest;
            }
        }

        /// <summary>
        /// 현재 세션에 적재된 모든 Node의 상태(visible/selected)를 .xns 바이너리 파일로 내보낸다.
        ///
        ///  ■ 바이너리 레이아웃 (little-endian):
        ///   • int  magic (NODE_STATUS_MAGIC)
        ///   • int  version (2)
        ///   • int  nodeCount
        ///   • long s2Len  (이름 테이블 gzip 블록 바이트 길이)
        ///   • long s3Len  (마크업 gzip 블록 바이트 길이)
        ///   • int  keyAttrByteLen (UTF-8 바이트 길이; 없으면 0)
        ///   • byte[] keyAttrBytes (UTF-8)
        ///   • records[N]: long key (ParentName/Name 해시) + byte visible + byte selected
        ///   • byte[] s2 (gzip 블록)
        ///   • byte[] s3 (gzip 블록)
        ///
        ///  ■ 이름(Name/ParentName)은 문자열 테이블 + 인덱스 배열로 저장한다.
        ///  ■ includeMarkup=false 이면 s3 블록은 비워진다.
        /// </summary>
        internal void MODEL_ExportNodeStatus(string filePath, bool includeMarkup, NodeStatusCompression compression)
        {
            // Records are gathered first because both the name table and the fixed-size record
            // section are built from the same array, in the same order.
            CompressionLevel level = MODEL_ToCompressionLevel(compression);

            var records = MODEL_BuildNodeStatusRecords();

            // ◆ 이름 문자열 테이블 구성
            var stringTable = new Dictionary<string, int>();
            var strings = new List<string>();
            int Intern(string s)
            {
                // Null is stored as the empty string, and each distinct string gets the next index
                // in order of first appearance.
                if (s == null) s = string.Empty;
                if (stringTable.TryGetValue(s, out int id))
                    return id;
                id = strings.Count;
                stringTable[s] = id;
                strings.Add(s);
                return id;
            }
            var parentIdx = new int[records.Length];
            var nameIdx = new int[records.Length];
            // Example: records ("", "A") and ("A", "B") intern to strings ["", "A", "B"], with
            // parentIdx [0, 1] and nameIdx [1, 2].
            for (int i = 0; i < records.Length; i++)
            {
                parentIdx[i] = Intern(records[i].ParentName);
                nameIdx[i] = Intern(records[i].Name);
            }

            // ◆ 이름 블록 gzip (문자열 테이블 + 노드별 parent/name 인덱스)
            byte[] s2 = MODEL_BuildNodeStatusNames(strings, parentIdx, nameIdx, level);

            // ◆ KeyAttribute 이름 / 문서 단위 마크업 구축
            string keyAttrName = VIZCore?.Scene.KeyAttributeName ?? string.Empty;
            // When markup is left out, s3 is empty and its length is written as 0, which the
            // importer treats as no markup.
            byte[] s3 = includeMarkup ? MODEL_BuildNodeStatusMarkup(level) : Array.Empty<byte>();

            byte[] keyAttrBytes = keyAttrName == null ? Array.Empty<byte>() : Encoding.UTF8.GetBytes(keyAttrName);

            // ◆ .xns 파일 기록
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            using (var bw = new BinaryWriter(fs, Encoding.UTF8))
            {
                // The header fields must stay in this order, because the readers compute offsets
                // from them.
                bw.Write(NODE_STATUS_MAGIC);     // magic
                bw.Write(2);                     // versionTag
                bw.Write(records.Length);        // nodeCount
                bw.Write((long)s2.Length);
                bw.Write((long)s3.Length);
                bw.Write(keyAttrBytes.Length);
                bw.Write(keyAttrBytes);
                // Each record takes 10 bytes: an 8-byte key and two flag bytes. The readers depend
                // on this size when they multiply nodeCount by 10.
                for (int i = 0; i < records.Length; ++i)
                {
                    bw.Write(records[i].Key);
                    bw.Write((byte)(records[i].Visible ? 1 : 0));
                    bw.Write((byte)(records[i].Selected ? 1 : 0));
                }
                // The name block follows right after the records, and the markup block follows the
                // name block.
                bw.Write(s2);
                bw.Write(s3);
            }
        }

        /// <summary>
        /// 현재 세션의 모든 Node 상태를 레코드 배열로 모은다.
        /// 병렬로 Visibility/Selection/Name/Entity/Index를 읽는다.
        /// </summary>
        internal NodeStatusRecord[] MODEL_BuildNodeStatusRecords()
        {
            // The raw data holds parallel arrays indexed by node position, which is why every
            // field below is read with the same i.
            var raw = OBJECT3D_GetNodeStatusRaw();

            // EntityID | Index → Node 인덱스. ParentName 병렬 확정을 위한 테이블.
            var indexById = new Dictionary<long, int>(raw.Count);
            // The lookup table is fully built before the parallel loop and is only read inside it.
            for (int i = 0; i < raw.Count; ++i)
                indexById[MODEL_NodeStatusKeyOf(raw.EntityIds[i], raw.Indices[i])] = i;

            var records = new NodeStatusRecord[raw.Count];
            // Each iteration writes only its own slot of records, so the array is filled without
            // coordination between threads.
            Parallel.For(0, raw.Count, i =>
            {
                string parentName = string.Empty;
                int pIdx = raw.ParentIndices[i];
                // A negative parent index, or a parent not found in the raw list, leaves the
                // parent name empty, so the node is hashed as if it had no parent.
                if (pIdx >= 0)
                {
                    long pKey = MODEL_NodeStatusKeyOf(raw.EntityIds[i], pIdx);
                    if (indexById.TryGetValue(pKey, out int pi))
                        parentName = raw.Names[pi];
                }
                records[i] = new NodeStatusRecord
                {
                    ParentName = parentName,
                    Name = raw.Names[i],
                    Visible = raw.Visibles[i],
                    Selected = raw.Selecteds[i],
                    EntityID = raw.EntityIds[i],
                    Index = raw.Indices[i],
                    Key = MODEL_NodeStatusHashKey(parentName, raw.Names[i]),
                };
            });
            return records;
        }

        /// <summary>
        /// .xns 파일에서 "각 Node의 Key → Visibility/Selection" 맵과 헤더 값(노드 수, 블록 길이)을 읽는다.
        /// </summary>
        internal Dictionary<long, NodeStatusBaseEntry> MODEL_ReadNodeStatusBase(string filePath, out int nodeCount, out long s2Len, out long s3Len, out int keyAttrByteLen)
        {
            // The out values are zeroed first, so a caller sees zeros or partly read values
            // whenever null is returned.
            nodeCount = 0;
            s2Len = 0;
            s3Len = 0;
            keyAttrByteLen = 0;
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (var br = new BinaryReader(fs, Encoding.UTF8))
            {
                // A file shorter than the fixed header, or with the wrong magic or a version other
                // than 2, is rejected with null instead of an exception.
                if (fs.Length < NODE_STATUS_HEADER_FIXED)
                    return null;
                int magic = br.ReadInt32();
                if (magic != NODE_STATUS_MAGIC)
                    return null;
                int version = br.ReadInt32();
                if (version != 2)
                    return null;
                nodeCount = br.ReadInt32();
                s2Len = br.ReadInt64();
                s3Len = br.ReadInt64();
                keyAttrByteLen = br.ReadInt32();
                // Block lengths above int.MaxValue are rejected because later reads cast them to
                // int for buffer sizes.
                if (nodeCount < 0 || s2Len < 0 || s3Len < 0 || keyAttrByteLen < 0
                    || s2Len > int.MaxValue || s3Len > int.MaxValue)
                    return null;
                // The sum is computed in long arithmetic, with the record section at nodeCount ×
                // 10 bytes, so that a corrupt count cannot overflow before being compared with the
                // file length.
                if (NODE_STATUS_HEADER_FIXED + (long)keyAttrByteLen + nodeCount * 10L + s2Len + s3Len > fs.Length)
                    return null;
                // The key attribute name is skipped here; it is read separately, at a known
                // offset, only when markup is imported.
                if (keyAttrByteLen > 0)
                    br.ReadBytes(keyAttrByteLen);
                var map = new Dictionary<long, NodeStatusBaseEntry>(nodeCount);
                for (int i = 0; i < nodeCount; ++i)
                {
                    long key = br.ReadInt64();
                    bool visible = br.ReadByte() != 0;
                    bool selected = br.ReadByte() != 0;
                    // NodeIndex keeps the record's position so the name block can later be indexed
                    // by it; a key that repeats overwrites the earlier entry.
                    map[key] = new NodeStatusBaseEntry { Visible = visible, Selected = selected, NodeIndex = i };
                }
                return map;
            }
        }

        /// <summary>현재 세션 vs. .xns 파일 스냅샷의 node 상태 차이.</summary>
        internal NodeStatusDiff MODEL_CompareNodeStatus(string filePath, bool importMarkup)
        {
            int nodeCount;
            long s2Len, s3Len;
            int keyAttrByteLen;
            var baseMap = MODEL_ReadNodeStatusBase(filePath, out nodeCount, out s2Len, out s3Len, out keyAttrByteLen);
            // A null base map means the file failed validation, and null is passed back to the
            // caller instead of a diff.
            if (baseMap == null)
                return null;

            var records = MODEL_BuildNodeStatusRecords();
            var currentMap = new Dictionary<long, NodeStatusRecord>(records.Length);
            // Records whose parent and name hash to the same key collapse into one entry, and the
            // last one wins.
            foreach (var r in records)
                currentMap[r.Key] = r;

            var added = new ConcurrentBag<NodeStatusItem>();
            var changed = new ConcurrentBag<NodeStatusItem>();
            // The bags take concurrent adds, so their order is not fixed from one run to the next.
            Parallel.ForEach(currentMap, kv =>
            {
                var c = kv.Value;
                if (!baseMap.TryGetValue(kv.Key, out NodeStatusBaseEntry b))
                {
                    added.Add(new NodeStatusItem(c.ParentName, c.Name, c.Visible, c.Selected, c.EntityID, c.Index));
                    return;
                }
                if (b.Visible != c.Visible || b.Selected != c.Selected)
                    changed.Add(new NodeStatusItem(c.ParentName, c.Name, b.Visible, b.Selected, c.EntityID, c.Index));
            });

            var missingStates = new List<NodeStatusBaseEntry>();
            foreach (var kv in baseMap)
                if (!currentMap.ContainsKey(kv.Key))
                    missingStates.Add(kv.Value);

            // 제거된 항목의 이름은 파일의 이름 블록에서 복원한다.
            var missing = new List<NodeStatusItem>(missingStates.Count);
            // The name block is decompressed only when some node is missing, since added and
            // changed nodes take their names from the live session.
            if (missingStates.Count > 0)
            {
                // The name block starts after the fixed header, the key attribute bytes and the
                // 10-byte records.
                long s2Offset = NODE_STATUS_HEADER_FIXED + keyAttrByteLen + nodeCount * 10L;
                MODEL_ReadNodeStatusNames(filePath, s2Offset, (int)s2Len, nodeCount, out var table,
                    out var pIdx, out var nIdx);
                foreach (var ms in missingStates)
                {
                    string parentName = MODEL_NodeStatusNameAt(table, pIdx, ms.NodeIndex);
                    string name = MODEL_NodeStatusNameAt(table, nIdx, ms.NodeIndex);
                    // Missing nodes have no live entity, so their EntityID and Index are set to
                    // -1.
                    missing.Add(new NodeStatusItem(parentName, name, ms.Visible, ms.Selected, -1, -1));
                }
            }

            var diff = new NodeStatusDiff(
                new List<NodeStatusItem>(added),
                missing,
                new List<NodeStatusItem>(changed));

            // Markup is imported after the diff is computed, so the import cannot affect the
            // reported states.
            if (importMarkup)
                MODEL_ImportNodeStatusMarkup(filePath, nodeCount, s2Len, s3Len, keyAttrByteLen);
            return diff;
        }

        private static string MODEL_NodeStatusNameAt(string[] table, int[] idx, int nodeIndex)
        {
            // Missing tables or any index out of range give an empty name, so a name block that
            // failed to read still yields items, just without names.
            if (table == null || idx == null || nodeIndex < 0 || nodeIndex >= idx.Length)
                return string.Empty;
            int t = idx[nodeIndex];
            if (t < 0 || t >= table.Length)
                return string.Empty;
            return table[t];
        }

        /// <summary>문자열 테이블과 노드별 parent/name 인덱스를 gzip 블록으로 압축 반환.</summary>
        private static byte[] MODEL_BuildNodeStatusNames(List<string> strings, int[] parentIdx, int[] nameIdx, CompressionLevel level)
        {
            using (var ms = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray so its final bytes are flushed;
                // leaveOpen keeps the memory stream usable after that.
                using (var gzx = new GZipStream(ms, level, leaveOpen: true))
                using (var w = new BinaryWriter(gzx, Encoding.UTF8))
                {
                    // The layout is the string count, then each string with BinaryWriter's length
                    // prefix, then one interleaved parent index and name index per node.
                    w.Write(strings.Count);
                    for (int i = 0; i < strings.Count; ++i)
                        w.Write(strings[i]);
                    for (int i = 0; i < parentIdx.Length; ++i)
                    {
                        w.Write(parentIdx[i]);
                        w.Write(nameIdx[i]);
                    }
                }
                return ms.ToArray();
            }
        }

        /// <summary>.xns 의 이름 블록(gzip)을 읽어 문자열 테이블과 노드별 parent/name 인덱스 배열을 돌려줘.</summary>
        private void MODEL_ReadNodeStatusNames(string filePath, long s2Offset, int s2Len, int nodeCount,
            out string[] table, out int[] parentIdx, out int[] nameIdx)
        {
            table = null; parentIdx = null; nameIdx = null;
            // On early return all three outputs stay null, which MODEL_NodeStatusNameAt turns into
            // empty names.
            if (s2Len <= 0 || nodeCount < 0)
                return;
            using (var ms = new MemoryStream(MODEL_ReadBytesAt(filePath, s2Offset, s2Len)))
            using (var gz = new GZipStream(ms, CompressionMode.Decompress))
            using (var r = new BinaryReader(gz, Encoding.UTF8))
            {
                int n = r.ReadInt32();
                // Each node interns at most two strings, so a table larger than twice the node
                // count is taken as corrupt and dropped.
                if (n < 0 || n > 2L * nodeCount)
                    return;
                var names = new string[n];
                for (int i = 0; i < n; ++i)
                    names[i] = r.ReadString();
                // The index arrays are sized from the header's node count, matching the NodeIndex
                // values kept by MODEL_ReadNodeStatusBase.
                var pIdx = new int[nodeCount];
                var nIdx = new int[nodeCount];
                for (int i = 0; i < nodeCount; ++i)
                {
                    pIdx[i] = r.ReadInt32();
                    nIdx[i] = r.ReadInt32();
                }
                table = names;
                parentIdx = pIdx;
                nameIdx = nIdx;
            }
        }

        /// <summary>
        /// 문서 단위 마크업(Core.ExportMarkup) 결과를 임시 파일로 뽑아 gzip 블록으로 반환.
        /// 변경 정보 복원은 Import 단계(Core.ImportMarkup)에서 수행한다.
        /// </summary>
        private byte[] MODEL_BuildNodeStatusMarkup(CompressionLevel level)
        {
            if (VIZCore == null)
                return Array.Empty<byte>();

            // A GUID in the temp file name keeps concurrent exports from writing to the same file.
            string outFile = Path.Combine(Path.GetTempPath(),
                "vizxs_markup_" + Guid.NewGuid().ToString("N") + ".json");
            try
            {
                // If the core export reports failure, or writes no file, the block is empty and
                // the export records a markup length of 0.
                if (!VIZCore.ExportMarkup(outFile, true, true, true, true, true, true))
                    return Array.Empty<byte>();
                if (!File.Exists(outFile))
                    return Array.Empty<byte>();
                byte[] raw = File.ReadAllBytes(outFile);
                using (var ms = new MemoryStream())
                {
                    using (var gz = new GZipStream(ms, level, leaveOpen: true))
                        gz.Write(raw, 0, raw.Length);
                    return ms.ToArray();
                }
            }
            finally
            {
                // The temp file is deleted on every path, and any delete error is swallowed so it
                // does not hide the result or the original exception.
                try { if (File.Exists(outFile)) File.Delete(outFile); }
                catch { }
            }
        }

        /// <summary>
        /// compare의 importMarkup 옵션 전용 경로 — .xns 파일에서 마크업 블록을 풀어 현재 세션에 적용한다.
        /// 파일에 기록된 KeyAttribute 이름을 적용 중에만 사용하고 끝나면 원래 값으로 되돌린다.
        /// </summary>
        private void MODEL_ImportNodeStatusMarkup(string filePath, int nodeCount, long s2Len, long s3Len, int keyAttrByteLen)
        {
            // A zero markup length means the export left markup out or produced none, so nothing
            // is imported.
            if (VIZCore == null || s3Len <= 0)
                return;

            // ◆ KeyAttribute 이름 (마크업 매칭에 필요)
            string keyAttr = MODEL_ReadNodeStatusKeyAttr(filePath, keyAttrByteLen);

            // The markup block starts right after the name block, so its offset adds s2Len to the
            // name block's offset.
            long s3Offset = NODE_STATUS_HEADER_FIXED + keyAttrByteLen + nodeCount * 10L + s2Len;
            byte[] gz = MODEL_ReadBytesAt(filePath, s3Offset, (int)s3Len);
            string tmp = Path.Combine(Path.GetTempPath(),
                "vizxs_markup_" + Guid.NewGuid().ToString("N") + ".json");

            // The current key attribute name is saved before the file's value replaces it for the
            // import.
            string prevKeyAttr = VIZCore.Scene.KeyAttributeName;
            try
            {
                using (var ms = new MemoryStream(gz))
                using (var gz2 = new GZipStream(ms, CompressionMode.Decompress))
                using (var fs = new FileStream(tmp, FileMode.Create, FileAccess.Write))
                    gz2.CopyTo(fs);

                // The key attribute recorded in the file is set only after decompression succeeds,
                // just before the import runs.
                VIZCore.Scene.KeyAttributeName = keyAttr;
                VIZCore.ImportMarkup(tmp, true, true, true, true, true, true);
            }
            finally
            {
                // The saved key attribute name is restored and the temp file removed even if
                // decompression or import throws.
                VIZCore.Scene.KeyAttributeName = prevKeyAttr;
                try { if (File.Exists(tmp)) File.Delete(tmp); }
                catch { }
            }
        }

        private string MODEL_ReadNodeStatusKeyAttr(string filePath, int keyAttrByteLen)
        {
            if (keyAttrByteLen <= 0)
                return string.Empty;
            // The key attribute bytes start right at the fixed header size, as the export writes
            // them directly after the header.
            byte[] data = MODEL_ReadBytesAt(filePath, NODE_STATUS_HEADER_FIXED, keyAttrByteLen);
            return Encoding.UTF8.GetString(data);
        }

        private static byte[] MODEL_ReadBytesAt(string filePath, long offset, int length)
        {
            // The buffer is sized from the request, so if the file ends early the unread tail
            // stays zero.
            var buf = new byte[length];
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                fs.Seek(offset, SeekOrigin.Begin);
                int readTotal = 0;
                // FileStream.Read may return fewer bytes than asked, so reading loops until the
                // length is reached or a read returns nothing.
                while (readTotal < length)
                {
                    int n = fs.Read(buf, readTotal, length - readTotal);
                    if (n <= 0)
                        break;
                    readTotal += n;
                }
            }
            return buf;
        }

        /// <summary>Entity ID + Index를 고유 키로 변환. entity<<32 | index.</summary>
        internal static long MODEL_NodeStatusKeyOf(int entityId, int index) =>
            ((long)entityId << 32) | (uint)index;

        /// <summary>이름(ParentName\Name)로 결정론적 64비트 매칭 키 (FNV-1a).</summary>
        internal static long MODEL_NodeStatusHashKey(string parentName, string name)
        {
            // Parent characters are hashed first, then a backslash separator, then the name
            // characters, each step an XOR followed by a multiply.
            ulong h = 14695981039346656037UL; // FNV-1a offset basis
            // An empty or null parent skips the separator as well, so ("", "X") and (null, "X")
            // give the same key.
            if (parentName != null && parentName.Length > 0)
            {
                for (int i = 0; i < parentName.Length; ++i)
                {
                    h ^= parentName[i];
                    h *= 1099511628211UL;
                }
                h ^= '\\';
                h *= 1099511628211UL;
            }
            if (name != null)
            {
                for (int i = 0; i < name.Length; ++i)
                {
                    h ^= name[i];
                    h *= 1099511628211UL;
                }
            }
            // The unchecked cast keeps all 64 bits of the unsigned hash, so keys may be negative.
            return unchecked((long)h);
        }

        #endregion

        internal List<TriangleMesh<ColorMeshVertex>> MODEL_GetBodyMeshesAll(List<string> outNames = null)
        {
            var ret = new List<TriangleMesh<ColorMeshVertex>>();
            if (VIZCore == null)
                return ret;

            // Only body-type nodes are queried; within them, nodes without a mesh or with an empty
            // index list are skipped.
            var cond = new QueryCondition();
            cond.NodeType = QueryNodeType.Body;
            foreach (var entity in VIZCore.Scene.Query(cond).Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    if (!node.HasMesh)
                        continue;

                    var mesh = node.GetTransformedColorTriangleMesh();
                    if (mesh == null || mesh.Indices.Count == 0)
                        continue;

                    ret.Add(mesh);
                    // A name is added only for a mesh that is kept, so outNames stays aligned
                    // one-to-one with the returned meshes.
                    outNames?.Add(MODEL_GetEffectiveNodeName(node));
                }
            }
            return ret;
        }

        internal List<TriangleMesh<ColorMeshVertex>> MODEL_GetBodyMeshes(List<DataNode> nodes, List<string> outNames = null)
        {
            var ret = new List<TriangleMesh<ColorMeshVertex>>();
            if (VIZCore == null || nodes == null)
                return ret;

            // One processed set is shared by every MODEL_AddBodyMesh call, across all wrappers in
            // the list.
            var processed = new HashSet<long>();
            foreach (var wrapper in nodes)
            {
                if (wrapper == null)
                    continue;

                // A wrapper without children is passed itself; otherwise only its descendants are
                // passed and the wrapper itself is not.
                if (wrapper.ChildCount == 0)
                {
                    MODEL_AddBodyMesh(wrapper, ret, processed, outNames);
                    continue;
                }

                foreach (var childNode in wrapper.GetChildObject3d(Object3DChildOption.ALL_CHILDREN))
                    MODEL_AddBodyMesh(childNode, ret, processed, outNames);
            }
            return ret;
        }
    }
}

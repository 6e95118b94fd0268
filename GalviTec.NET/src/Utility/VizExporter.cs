/*
 * Converts a VIZX container whose header has the zstd flag set into a gzip-compressed BST entity
 * stream. Export validates the source path and groups the requested (entity id, node index) pairs.
 * ConvertFile then reads the block table and the scene block, and for each entity builds a keep
 * mask over its pre-order node skeleton. BuildNodeTriSets packs the kept nodes' triangles into
 * mesh blocks shared per color, and BuildStructure turns the kept nodes into assembly, part and
 * body entities that refer to those tri-sets. Every entity goes into one BstGraph, which is
 * written only after all entities are built, because the header needs the final count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// VIZX 파일에서 선택한 노드 서브트리만 잘라내 BST 파일로 내보낸다.
    /// 색상은 노드의 Custom Color &amp; Alpha 또는 머티리얼 diffuse_rgb(정점 컬러가 있으면 첫 정점 색)를 사용한다.
    /// </summary>
    internal sealed class VizExporter
    {
        #region 상수 (VIZXCLIB / BSTLib)
        /// <summary>
        /// Entity type codes that each Write method emits right after the entity id.
        /// </summary>
        private const int EntAssembly = 500;
        private const int EntPart = 501;
        private const int EntBody = 507;
        private const int EntMeshBlock = 510;

        /// <summary>
        /// Bits of the head attribute short. Each set bit means the matching payload follows the
        /// flags in the output.
        /// </summary>
        private const short AVHAF_TRANSFORM = 0x01;
        private const short AVHAF_PROPERTY = 0x10;
        private const short AVHAF_COLOR = 0x20;

        /// <summary>
        /// Written as the mesh info flags of bodies, of each tri-set and of mesh blocks.
        /// </summary>
        private const int MeshInfoFlagsIndexedTriEx = 0x0C011206;
        private const int BstVersion = 163;
        /// BST 파일 포맷 버전. 단위(mm)는 기본값 2 를 명시한다.
        private const uint BstFileVersion = 0x1000603;
        /// <summary>
        /// Passed to WriteHeader as the unit field of the BST header.
        /// </summary>
        private const short UnitMillimeters = 2;

        // VXZBlockType
        private const uint BT_Scene = 10;
        /// <summary>
        /// Only BT_Scene is looked up by type. The other blocks are reached through the block ids
        /// stored in each scene entity record.
        /// </summary>
        private const uint BT_NodeSkeleton = 100;
        private const uint BT_NodeString = 110;
        private const uint BT_NodeAttribute = 120;
        private const uint BT_MeshSkeleton = 130;
        private const uint BT_MeshDetail = 140;
        /// <summary>
        /// Bit in the header flags word at offset 0x14. Files without this bit are rejected before
        /// any block is read.
        /// </summary>
        private const uint FLAG_UseZstd = 1;

        private const uint DROPPED = 0xFFFFFFFFu;
        #endregion

        /// <summary>
        /// Result of one Export call. Success is true only when ConvertFile returned without
        /// throwing; every count is filled in by ConvertFile.
        /// </summary>
        internal sealed class Report
        {
            public bool Success;
            public string ExportPath;
            public int RequestedCount;          // 요청한 대상 수
            public int EntityCount;             // 내보낸 BST 엔티티 수
            /// <summary>
            /// Includes the ancestors added to link targets to the root, and the root itself, in
            /// every selective entity.
            /// </summary>
            public int KeepNodeCount;           // 보존 노드
            /// <summary>
            /// Sum of skeleton node counts over all scene entities, including entities that had no
            /// requested targets.
            /// </summary>
            public int TotalNodeCount;
            public int SkippedElements;         // 정점/삼각형 한계로 제외된 요소 수
            /// <summary>
            /// On success this is the default completion text unless it was already set; on failure
            /// it holds the exception message or the validation text.
            /// </summary>
            public string Message;
        }

        /// <summary>sourcePath 파일 전체를 내보낸다.</summary>
        internal Report Export(string sourcePath, string exportPath)
        {
            // A null target set keeps every node of every entity, so the descendant flag has no
            // effect here.
            return Export(sourcePath, null, exportPath, true);
        }

        /// <summary>
        /// sourcePath 한 파일에서 targetNodes(entityId → 노드인덱스)만 골라 내보낸다.
        /// targetNodes 가 null 이면 전체를 내보낸다.
        /// </summary>
        internal Report Export(string sourcePath, IEnumerable<KeyValuePair<int, int>> targetNodes, string exportPath, bool includeDescendants = true)
        {
            // Created before the try block so that the catch block can still return it with the
            // failure message.
            var report = new Report { ExportPath = exportPath };
            try
            {
                // The extension test ignores case. A missing, empty or non-.vizx path returns with
                // Success false and the file is never opened.
                if (string.IsNullOrEmpty(sourcePath) || !string.Equals(Path.GetExtension(sourcePath), ".vizx", StringComparison.OrdinalIgnoreCase) || !File.Exists(sourcePath))
                {
                    report.Message = "열린 파일이 VIZX 가 아니거나 찾을 수 없습니다: " + sourcePath;
                    return report;
                }

                // Stays null for a whole-file export; ConvertFile reads null as "keep every node".
                Dictionary<uint, List<uint>> requestedByEntity = null;
                if (targetNodes != null)
                {
                    requestedByEntity = new Dictionary<uint, List<uint>>();
                    int count = 0;
                    foreach (var kv in targetNodes)
                    {
                        // Pairs with a negative entity id or node index are dropped and not
                        // counted. A duplicate pair, e.g. (3, 5) given twice, is stored twice and
                        // counts 2, which only marks the same node twice.
                        if (kv.Key < 0 || kv.Value < 0) continue;
                        List<uint> list;
                        if (!requestedByEntity.TryGetValue((uint)kv.Key, out list))
                        {
                            list = new List<uint>();
                            requestedByEntity[(uint)kv.Key] = list;
                        }
                        list.Add((uint)kv.Value);
                        count++;
                    }
                    report.RequestedCount = count;
                    // When the sequence was empty or every pair was negative, nothing is converted
                    // and the destination is never created.
                    if (count == 0)
                    {
                        report.Message = "대상 노드가 비어 있습니다.";
                        return report;
                    }
                }

                // Fills the report counts and throws on any format or I/O error; the catch below
                // turns that into a failed report.
                ConvertFile(sourcePath, exportPath, requestedByEntity, includeDescendants, report);
                report.Success = true;
                // Keeps a message that was already set; otherwise stores the default completion
                // text.
                if (string.IsNullOrEmpty(report.Message))
                    report.Message = "완료";
                return report;
            }
            catch (Exception ex)
            {
                // Any exception, including KeyNotFoundException from a missing block id, becomes a
                // failed report instead of propagating to the caller.
                report.Success = false;
                report.Message = ex.Message;
                return report;
            }
        }

        #region VIZX 읽기 → BST 쓰기

        /// <summary>
        /// Reads the source in four stages, in this order: header, dynamic id list, block table,
        /// then the scene block. It then streams per-entity blocks by offset. All BST entities are
        /// accumulated in one graph and written at the end through gzip.
        /// </summary>
        private void ConvertFile(string src, string dst, Dictionary<uint, List<uint>> requestedByEntity, bool includeDescendants, Report report)
        {
            // FileShare.ReadWrite lets the source be read while another handle has it open for
            // writing.
            using (var fs = new FileStream(src, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var br = new BinaryReader(fs))
            {
                // ---- 파일 헤더 ----
                var hdr = br.ReadBytes(84);
                // The header is a fixed 84 bytes whose first four bytes must be the VIZX letters.
                // A short file fails here too, because ReadBytes returns fewer bytes.
                if (hdr.Length != 84 || hdr[0] != 'V' || hdr[1] != 'I' || hdr[2] != 'Z' || hdr[3] != 'X')
                    throw new InvalidDataException("VIZX 파일 헤더가 아닙니다.");
                // Little-endian flags word inside the header.
                uint flags = BitConverter.ToUInt32(hdr, 0x14);
                if ((flags & FLAG_UseZstd) == 0)
                    throw new NotSupportedException("zstd 압축 VIZX 만 지원합니다.");

                // Skips dynCount 2-byte ids; e.g. 3 ids skip 6 bytes, so the block count is read
                // right after them.
                uint dynCount = br.ReadUInt32();
                fs.Seek(dynCount * 2L, SeekOrigin.Current); // 동적 블록 id(수정 리스트)는 사용하지 않는다

                // ---- 블록 테이블 ----
                uint blockCount = br.ReadUInt32();
                // Each table entry is 28 bytes (three uints plus two ulongs). Checking against the
                // remaining length before allocating stops a huge count from reserving memory;
                // e.g. 10 blocks need at least 280 bytes left.
                long tableRemaining = fs.Length - fs.Position;
                if (tableRemaining < 0 || (long)blockCount * 28 > tableRemaining)
                    throw new InvalidDataException("블록 테이블 크기가 파일 크기를 벗어납니다: " + blockCount);
                var blocks = new List<VxBlock>((int)blockCount);
                for (uint i = 0; i < blockCount; i++)
                {
                    var b = new VxBlock();
                    b.Id = br.ReadUInt32();
                    b.Type = br.ReadUInt32();
                    b.Version = br.ReadUInt32();
                    b.Offset = br.ReadUInt64();
                    b.Size = br.ReadUInt64();
                    blocks.Add(b);
                }
                // When two entries share an id, the later one wins.
                var byId = new Dictionary<uint, VxBlock>();
                foreach (var b in blocks) byId[b.Id] = b;

                // ---- 씬 파싱 → 엔티티 수집 ----
                var sceneBlock = blocks.Find(b => b.Type == BT_Scene);
                // Takes the first scene-type block in table order.
                if (sceneBlock == null)
                    throw new InvalidDataException("Scene 블록이 없습니다.");

                Dictionary<uint, byte[]> materialColors;
                // The low 16 bits are passed as the major version and the high 16 bits as the
                // minor version; e.g. 0x00030001 gives 1.3, which turns on the extra NODE field in
                // ParseScene.
                var entities = ParseScene(ReadBlock(fs, sceneBlock), (ushort)(sceneBlock.Version & 0xFFFF), (ushort)(sceneBlock.Version >> 16), out materialColors);

                // ---- BST 생성 ----
                using (var fout = new FileStream(dst, FileMode.Create, FileAccess.Write, FileShare.None))
                using (var gz = new GZipStream(fout, CompressionLevel.Optimal))
                {
                    // The writer writes into the gzip stream, so the header and every entity are
                    // compressed. Nothing is written until the entity loop has finished.
                    var writer = new BstWriter(gz);
                    var graph = new BstGraph();

                    // Entities are visited in dictionary enumeration order, and graph ids are
                    // handed out in that order.
                    foreach (var kv in entities)
                    {
                        uint entityId = kv.Key;
                        var entity = kv.Value;

                        // A block id that is not in the table throws KeyNotFoundException, which
                        // Export reports as a failure.
                        var nodeSkelBlock = byId[entity.NodeSkeletonId];
                        // A node skeleton version whose high 16 bits are 2 or more means each node
                        // record carries 16 extra bytes of custom color and alpha.
                        var skel = VxNodeSkeleton.Parse(ReadBlock(fs, nodeSkelBlock), (ushort)(nodeSkelBlock.Version >> 16) >= 2);
                        // Counted before the empty check, so empty skeletons still add 0 here.
                        report.TotalNodeCount += skel.NodeCount;
                        if (skel.NodeCount == 0) continue;

                        // keep 비트마스크: 선택 지정 시 대상 서브트리 + 루트→대상 조상 패스
                        var keep = new bool[skel.NodeCount];
                        // Whole-file export: every node is kept and the selection logic below is
                        // skipped.
                        if (requestedByEntity == null)
                        {
                            for (int i = 0; i < skel.NodeCount; i++) keep[i] = true;
                        }
                        else
                        {
                            List<uint> targets;
                            // An entity with no requested targets leaves targets null. Only its
                            // root is then kept (see below), so its root's own geometry is still
                            // exported.
                            requestedByEntity.TryGetValue(entityId, out targets);
                            if (targets != null)
                            {
                                foreach (uint t in targets)
                                {
                                    // Target indices past the node count are ignored.
                                    if (t >= (uint)skel.NodeCount) continue;
                                    if (includeDescendants)
                                    {
                                        // 전위(pre-order) 서브트리는 연속 구간[t, t+stride)
                                        uint end = Math.Min(t + skel.NextSiblingStride[t], (uint)skel.NodeCount);
                                        for (uint k = t; k < end; k++) keep[k] = true;
                                    }
                                    else
                                    {
                                        keep[t] = true;
                                    }
                                }
                            }
                            // In pre-order a parent's index is below its child's index, so
                            // scanning downward lets each mark climb one level per visit. E.g.
                            // target 7 with parent 3, whose parent is 0: i = 7 marks 3, then later
                            // i = 3 marks 0.
                            for (int i = skel.NodeCount - 1; i >= 1; i--)
                                if (keep[i]) keep[skel.ParentIndex[i]] = true;
                            // The root is always kept in selective mode, so every ancestor chain
                            // ends at a kept node.
                            keep[0] = true;
                        }

                        for (int i = 0; i < skel.NodeCount; i++)
                            if (keep[i]) report.KeepNodeCount++;

                        // Names and attributes are parsed per entity, and indices into them are
                        // node-local to this entity.
                        var names = VxStrings.Parse(ReadBlock(fs, byId[entity.NodeStringId]));
                        var attrs = VxAttributes.Parse(ReadBlock(fs, byId[entity.NodeAttributeId]));
                        // Runs before BuildStructure, so this entity's mesh block entities enter
                        // the graph ahead of the assemblies, parts and bodies that refer to them.
                        var nodeToTriSets = BuildNodeTriSets(fs, byId[entity.MeshSkeletonId], byId[entity.MeshDetailId],
                            skel, keep, materialColors, graph, report);

                        BuildStructure(skel, keep, names, attrs, nodeToTriSets, graph);
                    }

                    // Counts BST entities of all kinds (mesh blocks, assemblies, parts, bodies),
                    // not VIZX scene entities.
                    report.EntityCount = graph.Entities.Count;
                    // Written only now because the header carries the final entity count.
                    writer.WriteHeader(BstFileVersion, graph.Entities.Count, "VIZZARDX VizExporter", UnitMillimeters);
                    // Entities are written in the order they were added to the graph.
                    foreach (var e in graph.Entities) e.Write(writer);
                }
            }
        }

        /// <summary>유지 노드의 메시 요소를 머티리얼(색상) 단위로 묶어 Mesh Block 엔티티로 만든다.</summary>
        private Dictionary<uint, List<TriSetRef>> BuildNodeTriSets(FileStream fs, VxBlock meshSkelBlock, VxBlock meshDetailBlock,
            VxNodeSkeleton skel, bool[] keep, Dictionary<uint, byte[]> materialColors, BstGraph graph, Report report)
        {
            // Maps each kept node index to its tri-sets. Nodes without geometry get no entry.
            var result = new Dictionary<uint, List<TriSetRef>>();
            byte[] meshSkelData = ReadBlock(fs, meshSkelBlock);
            int pos = 0;
            // The mesh skeleton starts with the group count, followed by 45-byte group records.
            uint meshGroupCount = ReadU32(meshSkelData, ref pos);
            // Without mesh groups no node gets geometry, so the structure step makes only bodies
            // with no tri-sets.
            if (meshGroupCount == 0) return result;

            // Keyed by group id. Each group blob is read and decompressed at most once per call,
            // and EmitTriSet reuses it through getBlob. The cache is dropped when the method
            // returns.
            var blobCache = new Dictionary<uint, byte[]>();
            using (var decomp = new ZstdSharp.Decompressor())
            {
                // 메시 그룹 blob 취득(zstd 해제 캐시)
                Func<uint, byte[]> getBlob = gid =>
                {
                    byte[] cached;
                    if (blobCache.TryGetValue(gid, out cached)) return cached;
                    // The record for group gid starts at 4 + gid * 45. The blob's 8-byte offset
                    // sits at +33 and its 4-byte size at +41, both relative to the mesh detail
                    // block; e.g. gid 2 gives base 94, offset at 127 and size at 135.
                    int meshBase = 4 + (int)gid * 45;
                    ulong bOff = BitConverter.ToUInt64(meshSkelData, meshBase + 33);
                    uint bSize = BitConverter.ToUInt32(meshSkelData, meshBase + 41);
                    // Checks that the block lies inside the file and the blob inside the block,
                    // using subtraction so that the ulong sums cannot overflow.
                    if (meshDetailBlock.Offset > (ulong)fs.Length || meshDetailBlock.Size > (ulong)fs.Length - meshDetailBlock.Offset
                        || bOff > meshDetailBlock.Size || bSize > meshDetailBlock.Size - bOff)
                        throw new InvalidDataException("메시 그룹 blob 범위가 블록을 벗어납니다");
                    fs.Seek((long)(meshDetailBlock.Offset + bOff), SeekOrigin.Begin);
                    var enc = new byte[bSize];
                    int got = 0;
                    while (got < enc.Length)
                    {
                        int n = fs.Read(enc, got, enc.Length - got);
                        if (n <= 0) throw new EndOfStreamException("메시 그룹 blob 읽기 실패");
                        got += n;
                    }
                    // The whole group blob is decompressed into one array, which the vertex and
                    // index offsets below index into.
                    var dec = decomp.Unwrap(enc).ToArray();
                    blobCache[gid] = dec;
                    return dec;
                };

                // Only kept nodes contribute geometry, including ancestors that were kept only to
                // link a target to the root.
                for (uint n = 0; n < (uint)skel.NodeCount; n++)
                {
                    if (!keep[n]) continue;
                    // Parallel arrays: groups[g] is a mesh group id and indices[g] is the
                    // element's index inside that group's blob.
                    var groups = skel.MeshElemGroups[n];
                    if (groups.Length == 0) continue;
                    var indices = skel.MeshElemIndices[n];

                    // 요소를 머티리얼 단위로 버킷팅
                    var colorOrder = new List<uint>();
                    var byColor = new Dictionary<uint, List<int>>();
                    for (int g = 0; g < groups.Length; g++)
                    {
                        var blobG = getBlob(groups[g]);
                        // Byte 12 of the blob gives the vertex type, which selects a 15-, 19- or
                        // 23-byte vertex stride.
                        byte vt = blobG[12];
                        int vStride = VertexStrideOf(vt);
                        // Index data for an element starts at the first of these words plus the
                        // element's index offset. Vertex records start at the second word, the
                        // same base that EmitTriSet uses.
                        uint vbOff = BitConverter.ToUInt32(blobG, 0);
                        uint vbSize = BitConverter.ToUInt32(blobG, 4);
                        // Element records are 16 bytes each, starting at byte 21, with the
                        // material id at +4, the index offset at +8 and the index count at +12;
                        // e.g. element 3 gives a record at 69 and a material at 73.
                        int rec = 21 + (int)indices[g] * 16;
                        uint materialId = BitConverter.ToUInt32(blobG, rec + 4);
                        uint ibOff = BitConverter.ToUInt32(blobG, rec + 8);
                        uint tribSize = BitConverter.ToUInt32(blobG, rec + 12);
                        // Elements with no indices are dropped before any color is picked, so they
                        // never create a bucket.
                        if (tribSize == 0) continue;

                        // Uses the element's material first. If that material has no color, it
                        // falls back to the material id stored at +1 of the group's mesh skeleton
                        // record.
                        byte[] rgba = ColorOf(materialColors, materialId);
                        if (rgba == null) rgba = ColorOf(materialColors, BitConverter.ToUInt32(meshSkelData, 4 + (int)groups[g] * 45 + 1));
                        // For vertex type 1, the four bytes after the 15 copied vertex bytes of
                        // the first referenced vertex override the material color for the whole
                        // element.
                        if (vt == 1)
                        {
                            // 정점 컬러가 있으면 첫 정점 색을 우선(버킷 단일 색상의 근사)
                            ushort firstIdx = BitConverter.ToUInt16(blobG, (int)(vbOff + ibOff));
                            int off = (int)vbSize + firstIdx * vStride + 15;
                            rgba = new byte[] { blobG[off], blobG[off + 1], blobG[off + 2], blobG[off + 3] };
                        }
                        // Opaque light gray when neither a material color nor a vertex color was
                        // found.
                        if (rgba == null) rgba = new byte[] { 200, 200, 200, 255 };
                        // Packs RGBA with R in the low byte; e.g. (255, 0, 0, 255) gives
                        // 0xFF0000FF. Equal colors share a bucket and, later, a mesh block.
                        uint ck = (uint)(rgba[0] | (rgba[1] << 8) | (rgba[2] << 16) | (rgba[3] << 24));

                        List<int> list;
                        if (!byColor.TryGetValue(ck, out list))
                        {
                            list = new List<int>();
                            byColor[ck] = list;
                            colorOrder.Add(ck);
                        }
                        list.Add(g);
                    }
                    // A node whose elements were all empty produces no entry.
                    if (colorOrder.Count == 0) continue;

                    var triSets = new List<TriSetRef>();
                    foreach (uint ck in colorOrder)
                    {
                        // Unpacks the key back into the same RGBA bytes it was built from.
                        byte[] rgba = new byte[] { (byte)ck, (byte)(ck >> 8), (byte)(ck >> 16), (byte)(ck >> 24) };

                        // 버킷의 요소를 UInt16 인덱스 한계(65,407) 단위로 세그먼트 분할
                        var curMap = new Dictionary<long, ushort>();
                        // curMap maps a (group id, source vertex index) key to a segment-local
                        // index. curVerts lists those keys in local order, so a key's position is
                        // its local index.
                        var curVerts = new List<long>();
                        var curIdx = new List<ushort>();

                        foreach (int g in byColor[ck])
                        {
                            var blobG = getBlob(groups[g]);
                            uint vbOff = BitConverter.ToUInt32(blobG, 0);
                            int rec = 21 + (int)indices[g] * 16;
                            uint ibOff = BitConverter.ToUInt32(blobG, rec + 8);
                            uint tribSize = BitConverter.ToUInt32(blobG, rec + 12);

                            // Start of this element's 2-byte indices inside the blob.
                            int iPos = (int)(vbOff + ibOff);
                            // Counts the element's distinct vertices for the limit check. Vertices
                            // already mapped by an earlier element of the same group are counted
                            // again, so the check errs toward starting a new segment.
                            var used = new HashSet<ushort>();
                            for (uint i = 0; i < tribSize; i++)
                                used.Add(BitConverter.ToUInt16(blobG, iPos + (int)i * 2));

                            // 단일 요소가 한계를 넘으면 건너뜀
                            if (used.Count > 65407 || tribSize / 3 > 65407)
                            {
                                // An element that alone exceeds 65,407 vertices or triangles is
                                // left out and counted in the report.
                                report.SkippedElements++;
                                continue;
                            }
                            // If adding the element would pass either limit, the current segment
                            // is flushed first; e.g. 60,000 vertices so far plus 6,000 more gives
                            // 66,000 > 65,407, so a new segment starts.
                            if (curVerts.Count + used.Count > 65407 || (curIdx.Count / 3) + (tribSize / 3) > 65407)
                            {
                                // Guards against emitting an empty segment when the very first
                                // element triggers the split.
                                if (curIdx.Count > 0)
                                {
                                    triSets.Add(EmitTriSet(rgba, ck, curVerts, curIdx, getBlob, graph));
                                    curMap.Clear();
                                    curVerts.Clear();
                                    curIdx.Clear();
                                }
                            }

                            // The group id goes in the high 32 bits and the source index in the
                            // low bits, so the same index in two groups stays distinct; e.g. group
                            // 2, index 7 gives 0x0000000200000007.
                            long prefix = ((long)groups[g]) << 32;
                            for (uint i = 0; i < tribSize; i++)
                            {
                                ushort oi = BitConverter.ToUInt16(blobG, iPos + (int)i * 2);
                                long key = prefix | oi;
                                ushort ni;
                                // A vertex's first appearance takes the next local index; later
                                // uses of it reuse that index.
                                if (!curMap.TryGetValue(key, out ni))
                                {
                                    ni = (ushort)curVerts.Count;
                                    curMap[key] = ni;
                                    curVerts.Add(key);
                                }
                                curIdx.Add(ni);
                            }
                        }

                        // Flushes whatever is left in the last segment of this color.
                        if (curIdx.Count > 0)
                            triSets.Add(EmitTriSet(rgba, ck, curVerts, curIdx, getBlob, graph));
                    }

                    // Nodes whose buckets produced no segment get no entry.
                    if (triSets.Count > 0) result[n] = triSets;
                }
            }
            return result;
        }

        /// <summary>세그먼트(세그먼트 로컬 정점 목록 + 로컬 인덱스)를 현재 MeshBlock 에 쓰고 TriSet 참조를 돌려준다.</summary>
        private TriSetRef EmitTriSet(byte[] rgba, uint colorKey, List<long> segVerts, List<ushort> segIdx,
            Func<uint, byte[]> getBlob, BstGraph graph)
        {
            // Each triangle is three indices, so 9 indices give 3 triangles.
            int nTri = segIdx.Count / 3;
            BstMeshBlockEnt blk;
            // A mesh block of the same color is reused across nodes and entities, because the
            // graph is shared, until the block would pass 65,407 vertices or triangles. Tri.Length
            // / 6 counts triangles because each one takes three 2-byte indices.
            if (!graph.BlockByColor.TryGetValue(colorKey, out blk)
                || blk.VertexCount + segVerts.Count > 65407
                || (int)(blk.Tri.Length / 6) + nTri > 65407)
            {
                // The new block takes over this color in BlockByColor; the full block stays in the
                // graph and is still written.
                blk = new BstMeshBlockEnt { Id = graph.NewId(), Rgba = rgba };
                blk.VnW = new BinaryWriter(blk.Vn);
                blk.TriW = new BinaryWriter(blk.Tri);
                graph.Add(blk);
                graph.BlockByColor[colorKey] = blk;
            }

            // Added to each local index so that indices address the block's combined vertex list;
            // e.g. with 1,000 vertices already in the block, local 0 becomes 1,000. The limit
            // check keeps the sum within ushort range.
            int vBase = blk.VertexCount;
            // Byte offsets are taken before writing, so the tri-set points at the start of its own
            // data.
            int vnOff = (int)blk.Vn.Length;
            int triOff = (int)blk.Tri.Length;
            var ts = new TriSetRef
            {
                MeshBlockId = blk.Id,
                VnByteOffset = vnOff,
                TriByteOffset = triOff,
                NVtx = (ushort)segVerts.Count,
                NTri = (ushort)(segIdx.Count / 3),
                Rgba = rgba,
                Bbox = new float[] { float.MaxValue, float.MaxValue, float.MaxValue, float.MinValue, float.MinValue, float.MinValue }
            };

            // 정점(세그먼트 로컬) — 15bytes, bbox 산출
            foreach (long key in segVerts)
            {
                // Unpacks the group id and source vertex index that BuildNodeTriSets packed into
                // the key.
                uint gid = (uint)(key >> 32);
                int vi = (int)(key & 0xFFFF);
                var blobG = getBlob(gid);
                // The stride depends on the group's vertex type, but only the first 15 bytes are
                // copied. Every output vertex is therefore 15 bytes, and its first 12 bytes are
                // read as x, y and z floats.
                byte vt = blobG[12];
                int vStride = VertexStrideOf(vt);
                // Vertex records start at the blob word at offset 4, matching the base used for
                // vertex colors in BuildNodeTriSets.
                int vbOff = (int)BitConverter.ToUInt32(blobG, 4);
                int rec = vbOff + vi * vStride;
                blk.VnW.Write(blobG, rec, 15);
                float x = BitConverter.ToSingle(blobG, rec), y = BitConverter.ToSingle(blobG, rec + 4), z = BitConverter.ToSingle(blobG, rec + 8);
                // The box starts at float.MaxValue / float.MinValue, so the first vertex sets both
                // corners.
                if (x < ts.Bbox[0]) ts.Bbox[0] = x; if (y < ts.Bbox[1]) ts.Bbox[1] = y; if (z < ts.Bbox[2]) ts.Bbox[2] = z;
                if (x > ts.Bbox[3]) ts.Bbox[3] = x; if (y > ts.Bbox[4]) ts.Bbox[4] = y; if (z > ts.Bbox[5]) ts.Bbox[5] = z;
            }
            // Updated only after the vertices are written, so vBase above stays the segment's
            // base.
            blk.VertexCount += segVerts.Count;

            // 블록 기준으로 옮긴 인덱스
            foreach (ushort s in segIdx)
                blk.TriW.Write((ushort)(vBase + s));

            return ts;
        }

        /// <summary>
        /// Walks nodes in pre-order with a manual index so that a level 2+ node can skip its whole
        /// subtree. asmOf and partOf record the entity made for each node, so children find their
        /// parent's entity through ParentIndex; a parent always precedes its child.
        /// </summary>
        private void BuildStructure(VxNodeSkeleton skel, bool[] keep, VxStrings names, VxAttributes attrs,
            Dictionary<uint, List<TriSetRef>> nodeTriSets, BstGraph graph)
        {
            var asmOf = new BstAsm[skel.NodeCount];
            var partOf = new BstPartEnt[skel.NodeCount];

            uint i = 0;
            while (i < (uint)skel.NodeCount)
            {
                // Dropped nodes create nothing. In selective mode their kept descendants cannot
                // exist, because every kept node's ancestors are kept.
                if (!keep[i]) { i++; continue; }

                // The root never becomes an assembly, so asmOf[0] stays null and its direct
                // children are not listed as any entity's child.
                if (i == 0)
                {
                    // 루트: 자체 형상이 있으면 부분품으로 만든다
                    List<TriSetRef> rootSets;
                    // With geometry of its own, the root becomes a part named after node 0 that
                    // holds one body.
                    if (nodeTriSets.TryGetValue(0, out rootSets) && rootSets.Count > 0)
                    {
                        var root = new BstPartEnt { Id = graph.NewId() };
                        root.Head.Name = names.Get(skel.NameStringIndex[0]);
                        graph.Add(root);
                        AddBodyEnt(graph, root, root.Head.Name, skel.GetBbox(0), rootSets);
                    }
                    i = 1;
                    continue;
                }

                // Level is taken from bits 1 to 3 of the flags; e.g. flags 0x5 give (5 >> 1) & 7 =
                // 2.
                int level = (int)((skel.Flags[i] >> 1) & 0x7);
                // Parent entries are already filled in because parents precede children. At most
                // one of the two is non-null.
                var parentAsm = asmOf[skel.ParentIndex[i]];
                var parentPart = partOf[skel.ParentIndex[i]];
                string name = names.Get(skel.NameStringIndex[i]);

                // Level 2 or higher: the kept tri-sets of the whole subtree form one body. The
                // node's transform, custom color and properties are not written.
                if (level >= 2)
                {
                    // 서브트리 전체를 하나의 바디로 평탄화
                    var sets = new List<TriSetRef>();
                    // Pre-order puts the subtree in [i, i + stride), and i jumps to end so the
                    // descendants are not visited again.
                    uint end = i + skel.NextSiblingStride[i];
                    for (uint k = i; k < end; k++)
                    {
                        List<TriSetRef> s;
                        if (keep[k] && nodeTriSets.TryGetValue(k, out s) && s.Count > 0)
                            sets.AddRange(s);
                    }
                    // The body joins the parent's part when the parent is a part; otherwise a new
                    // part named after this node is made and linked to the parent assembly, if
                    // there is one.
                    var part = parentPart;
                    if (part == null)
                    {
                        part = new BstPartEnt { Id = graph.NewId() };
                        part.Head.Name = name;
                        graph.Add(part);
                        if (parentAsm != null) parentAsm.ChildIds.Add(part.Id);
                    }
                    // A body is added even when no tri-sets were found; it is then written without
                    // geometry.
                    AddBodyEnt(graph, part, name, skel.GetBbox(i), sets);
                    i = end;
                    continue;
                }

                // Only level 0 and level 1 nodes carry a head. The transform is null for identity
                // matrices, and the color is null when no custom color is set.
                var head = new NodeHeadData
                {
                    Name = name,
                    Transform = skel.GetTransformBytes(i),
                    ColorRgba = skel.GetCustomColorRgba(i),
                    Props = attrs.GetProps(i)
                };

                if (level == 1)
                {
                    // 부분품 — 부모 조립체의 직계 자식으로 둔다.
                    var part = new BstPartEnt { Id = graph.NewId(), Head = head };
                    graph.Add(part);
                    partOf[i] = part;
                    // Only an assembly parent records the link. A part under the root or under
                    // another part is not listed as any entity's child.
                    if (parentAsm != null) parentAsm.ChildIds.Add(part.Id);

                    List<TriSetRef> tsList;
                    if (nodeTriSets.TryGetValue(i, out tsList) && tsList.Count > 0)
                        AddBodyEnt(graph, part, name, skel.GetBbox(i), tsList);
                }
                else
                {
                    // 조립체
                    var asm = new BstAsm { Id = graph.NewId(), Head = head };
                    graph.Add(asm);
                    asmOf[i] = asm;
                    if (parentAsm != null) parentAsm.ChildIds.Add(asm.Id);

                    // 자체 형상이 있는 중간 조립체는 부분품으로 감싼다(자식 순서: 형상 부분품 → 하위 노드)
                    List<TriSetRef> tsList;
                    // The self-geometry part is added before the loop reaches this node's
                    // children, so it comes first in ChildIds.
                    if (nodeTriSets.TryGetValue(i, out tsList) && tsList.Count > 0)
                    {
                        var selfPart = new BstPartEnt { Id = graph.NewId() };
                        selfPart.Head.Name = name;
                        graph.Add(selfPart);
                        asm.ChildIds.Add(selfPart.Id);
                        AddBodyEnt(graph, selfPart, name, skel.GetBbox(i), tsList);
                    }
                }
                // Advances by one so the children of assemblies and parts are visited next.
                i++;
            }
        }

        /// <summary>
        /// The body takes the first tri-set's color, or none when the list is empty. The box comes
        /// from the node record rather than from the tri-sets, and the body id is appended to the
        /// part's BodyIds.
        /// </summary>
        private void AddBodyEnt(BstGraph graph, BstPartEnt part, string name, float[] bbox, List<TriSetRef> triSets)
        {
            var body = new BstBodyEnt();
            body.Id = graph.NewId();
            body.Name = name;
            body.ColorRgba = triSets.Count > 0 ? triSets[0].Rgba : null;
            body.Bbox = bbox;
            body.TriSets.AddRange(triSets);
            graph.Add(body);
            part.BodyIds.Add(body.Id);
        }
        #endregion

        #region helpers

        /// <summary>
        /// Returns null when the material has no diffuse color, which lets callers try the next
        /// source.
        /// </summary>
        private static byte[] ColorOf(Dictionary<uint, byte[]> materialColors, uint materialId)
        {
            byte[] c;
            return materialColors.TryGetValue(materialId, out c) ? c : null;
        }

        /// <summary>
        /// Type 0 is 15 bytes, type 1 adds 4 (the vertex color read in BuildNodeTriSets), and type
        /// 2 adds 8. Any other type throws, which fails the export.
        /// </summary>
        private static int VertexStrideOf(byte vertexType)
        {
            switch (vertexType)
            {
                case 0: return 15;
                case 1: return 19;
                case 2: return 23;
                default: throw new NotSupportedException("알 수 없는 정점 타입: " + vertexType);
            }
        }

        /// <summary>
        /// The range check uses subtraction so that Offset + Size cannot overflow. The loop is
        /// needed because Read may return fewer bytes than asked; a zero return means the file
        /// ended early.
        /// </summary>
        private static byte[] ReadBlock(FileStream fs, VxBlock b)
        {
            if (b.Offset > (ulong)fs.Length || b.Size > (ulong)fs.Length - b.Offset)
                throw new InvalidDataException("블록 범위가 파일 크기를 벗어납니다 (type " + b.Type + ")");
            fs.Seek((long)b.Offset, SeekOrigin.Begin);
            var data = new byte[b.Size];
            int got = 0;
            while (got < data.Length)
            {
                int n = fs.Read(data, got, data.Length - got);
                if (n <= 0) throw new EndOfStreamException("블록 읽기 실패 (type " + b.Type + ")");
                got += n;
            }
            return data;
        }

        /// <summary>Scene 블록 파싱. Material 레지스트리로 머티리얼 id → diffuse_rgb(RGBA 바이트) 매핑도 구축.</summary>
        private static Dictionary<uint, VxEntity> ParseScene(byte[] data, ushort verMajor, ushort verMinor, out Dictionary<uint, byte[]> materialColors)
        {
            var entities = new Dictionary<uint, VxEntity>();
            materialColors = new Dictionary<uint, byte[]>();
            // Versions 1.3 and above add one extra uint to each NODE component, which must be read
            // past.
            bool hasMaterialModelSettings = verMajor > 1 || (verMajor == 1 && verMinor >= 3);

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                uint entityCount = br.ReadUInt32();
                uint materialCount = br.ReadUInt32();

                // ---- Entity 레지스트리 ----
                for (uint e = 0; e < entityCount; e++)
                {
                    br.ReadByte();              // active
                    uint entId = br.ReadUInt32();
                    br.ReadUInt32();            // unique
                    ms.Seek(512, SeekOrigin.Current); // name
                    br.ReadByte();              // edited
                    br.ReadUInt32();            // comp_count
                    ms.Seek(64, SeekOrigin.Current);  // desc

                    var ent = new VxEntity();
                    // Each component is a type byte followed by its data. NODE gives the five
                    // block ids, and CAD is skipped as a fixed 2368 bytes. Any other type throws,
                    // because its size is unknown and the records after it cannot be found.
                    byte numComps = br.ReadByte();
                    for (int c = 0; c < numComps; c++)
                    {
                        byte ct = br.ReadByte();
                        switch (ct)
                        {
                            case 10: // NODE
                                ent.NodeSkeletonId = br.ReadUInt32();
                                ent.NodeStringId = br.ReadUInt32();
                                ent.NodeAttributeId = br.ReadUInt32();
                                ent.MeshSkeletonId = br.ReadUInt32();
                                ent.MeshDetailId = br.ReadUInt32();
                                if (hasMaterialModelSettings) br.ReadUInt32();
                                break;
                            case 21: // CAD: 2368 바이트
                                ms.Seek(2368, SeekOrigin.Current);
                                break;
                            default:
                                throw new NotSupportedException("지원하지 않는 엔티티 컴포넌트 타입: " + ct);
                        }
                    }
                    // A repeated entity id overwrites the earlier record.
                    entities[entId] = ent;
                }

                // ---- Material 레지스트리 (diffuse_rgb 추출) ----
                for (uint m = 0; m < materialCount; m++)
                {
                    // Each material record is its id, a 512-byte name, an edited byte, then
                    // dataCount fixed-size entries.
                    uint matId = br.ReadUInt32();
                    ms.Seek(512, SeekOrigin.Current); // material_name
                    br.ReadByte();                    // edited
                    uint dataCount = br.ReadUInt32();
                    for (uint d = 0; d < dataCount; d++)
                    {
                        // Each data entry is 82 bytes: a kind byte, four floats, a uint value, a
                        // flag byte and 60 skipped bytes.
                        byte kind = br.ReadByte();
                        float r = br.ReadSingle(), gn = br.ReadSingle(), b = br.ReadSingle(), a = br.ReadSingle();
                        br.ReadUInt32();  // value
                        byte colorOrFactor = br.ReadByte();
                        ms.Seek(60, SeekOrigin.Current);
                        // Only kind 0 entries give a color, and the first such entry seen for a
                        // material id is kept.
                        if (kind == 0 && !materialColors.ContainsKey(matId)) // diffuse_rgb
                        {
                            // A flag of 1 takes the components as 0 to 255 values, and any other
                            // value scales them from 0 to 1; e.g. 0.5 gives (int)(128.0) = 128.
                            // Results are clamped to 0 to 255.
                            float mul = (colorOrFactor == 1) ? 1f : 255f;
                            materialColors[matId] = new byte[]
                            {
                                (byte)Math.Max(0, Math.Min(255, (int)(r * mul + 0.5f))),
                                (byte)Math.Max(0, Math.Min(255, (int)(gn * mul + 0.5f))),
                                (byte)Math.Max(0, Math.Min(255, (int)(b * mul + 0.5f))),
                                (byte)Math.Max(0, Math.Min(255, (int)(a * mul + 0.5f))),
                            };
                        }
                    }
                }
            }

            return entities;
        }

        #endregion

        #region nested model types

        /// <summary>
        /// Holds every BST entity in write order. Ids come only from NewId, starting at 1.
        /// BlockByColor always points at the newest mesh block for each color.
        /// </summary>
        private sealed class BstGraph
        {
            public readonly List<BstEnt> Entities = new List<BstEnt>();
            private int _nextId = 1;
            public readonly Dictionary<uint, BstMeshBlockEnt> BlockByColor = new Dictionary<uint, BstMeshBlockEnt>();

            public int NewId() { return _nextId++; }
            public void Add(BstEnt e) { Entities.Add(e); }
        }

        /// <summary>
        /// Every entity writes its id first, then its type code.
        /// </summary>
        private abstract class BstEnt
        {
            public int Id;
            public abstract void Write(BstWriter w);
        }

        /// <summary>
        /// Head written by assemblies and parts: name, attribute bits, a zero short, then the
        /// optional 64-byte transform, 4-byte color and property list, in that order.
        /// </summary>
        private sealed class NodeHeadData
        {
            public string Name = string.Empty;
            public byte[] Transform;
            public byte[] ColorRgba;
            public List<KeyValuePair<string, string>> Props;

            public void Write(BstWriter w)
            {
                w.WriteMbString(Name);
                // The flags are computed from the same null checks used below, so a reader sees
                // exactly the payloads that follow.
                short attr = 0;
                if (Transform != null) attr |= AVHAF_TRANSFORM;
                if (ColorRgba != null) attr |= AVHAF_COLOR;
                if (Props != null && Props.Count > 0) attr |= AVHAF_PROPERTY;
                w.WriteShort(attr);
                w.WriteUShort(0); // anim_svdind
                if (Transform != null) w.WriteBytes(Transform);
                if (ColorRgba != null) w.WriteBytes(ColorRgba);
                // The count fits a short because GetProps caps each list at 32,767 entries.
                if ((attr & AVHAF_PROPERTY) != 0)
                {
                    w.WriteShort((short)Props.Count);
                    foreach (var p in Props)
                    {
                        w.WriteShort(0); // type: string
                        w.WriteMbString(p.Key);
                        w.WriteMbString(p.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Layout: id, type, head, child id count and ids, then fixed revision fields.
        /// </summary>
        private sealed class BstAsm : BstEnt
        {
            public NodeHeadData Head = new NodeHeadData();
            public readonly List<int> ChildIds = new List<int>();
            public override void Write(BstWriter w)
            {
                w.WriteLong(Id);
                w.WriteLong(EntAssembly);
                Head.Write(w);
                w.WriteLong(ChildIds.Count);
                foreach (int c in ChildIds) w.WriteLong(c);
                w.WriteLong(0);   // revision
                w.WriteLong(-1);  // prev_revision_id
                w.WriteShort(0);  // blog_val
            }
        }

        /// <summary>
        /// Like an assembly, but lists body ids and ends with four extra zero fields.
        /// </summary>
        private sealed class BstPartEnt : BstEnt
        {
            public NodeHeadData Head = new NodeHeadData();
            public readonly List<int> BodyIds = new List<int>();
            public override void Write(BstWriter w)
            {
                w.WriteLong(Id);
                w.WriteLong(EntPart);
                Head.Write(w);
                w.WriteLong(BodyIds.Count);
                foreach (int b in BodyIds) w.WriteLong(b);
                w.WriteLong(0);   // revision
                w.WriteLong(-1);  // prev_revision_id
                w.WriteShort(0);  // blog_val
                w.WriteLong(0);   // treelog_id
                w.WriteLong(0);   // material_id
                w.WriteLong(0);   // replace_done_time
                w.WriteLong(0);   // replace_info_time
            }
        }

        /// <summary>
        /// Locates one segment inside a mesh block by byte offsets into its vertex and index
        /// streams, taken when the segment was emitted.
        /// </summary>
        private sealed class TriSetRef
        {
            public int MeshBlockId;
            public int VnByteOffset;
            public int TriByteOffset;
            public ushort NVtx;
            public ushort NTri;
            public byte[] Rgba;
            public float[] Bbox;
        }

        /// <summary>
        /// Geometry fields are written only when the body has tri-sets. Bodies made from empty
        /// subtrees write only name, flags, color and the trailing fields.
        /// </summary>
        private sealed class BstBodyEnt : BstEnt
        {
            public string Name = string.Empty;
            public float[] Bbox = new float[6];
            public byte[] ColorRgba;
            public readonly List<TriSetRef> TriSets = new List<TriSetRef>();

            public override void Write(BstWriter w)
            {
                w.WriteLong(Id);
                w.WriteLong(EntBody);
                w.WriteMbString(Name);
                // Also used as the condition for writing the box and the tri-set list below.
                short blogVis = (short)(TriSets.Count > 0 ? 1 : 0);
                w.WriteShort(blogVis);
                w.WriteShort(0); // repr_mode
                short attr = (short)(ColorRgba != null ? AVHAF_COLOR : 0);
                w.WriteShort(attr);
                if (ColorRgba != null) w.WriteBytes(ColorRgba);
                if (blogVis == 1)
                {
                    for (int k = 0; k < 3; k++) w.WriteFloat(Bbox[k]);
                    for (int k = 3; k < 6; k++) w.WriteFloat(Bbox[k]);
                    w.WriteLong(MeshInfoFlagsIndexedTriEx);
                    w.WriteLong(TriSets.Count);
                    foreach (var ts in TriSets)
                    {
                        w.WriteLong(MeshInfoFlagsIndexedTriEx);
                        for (int k = 0; k < 6; k++) w.WriteFloat(ts.Bbox[k]);
                        w.WriteUShort(ts.NVtx);
                        w.WriteUShort(ts.NTri);
                        // The block reference is written only when both counts are nonzero.
                        if (ts.NVtx > 0 && ts.NTri > 0)
                        {
                            w.WriteLong(ts.MeshBlockId);
                            w.WriteLong(ts.VnByteOffset);
                            w.WriteLong(ts.TriByteOffset);
                        }
                        if (ts.Rgba != null)
                        {
                            w.WriteShort(AVHAF_COLOR);
                            w.WriteBytes(ts.Rgba);
                        }
                        else
                        {
                            w.WriteShort(0);
                        }
                    }
                }
                w.WriteLong(-1);  // replace_part_id
                w.WriteShort(0);  // blog_val
            }
        }

        /// <summary>
        /// Vn holds 15-byte vertices and Tri holds ushort indices that are relative to this block's
        /// whole vertex list.
        /// </summary>
        private sealed class BstMeshBlockEnt : BstEnt
        {
            /// <summary>
            /// Replaced with the bucket color when the block is created in EmitTriSet.
            /// </summary>
            public byte[] Rgba = new byte[] { 200, 200, 200, 255 };
            public int VertexCount;
            public readonly MemoryStream Vn = new MemoryStream();
            public readonly MemoryStream Tri = new MemoryStream();
            public BinaryWriter VnW;
            public BinaryWriter TriW;

            public override void Write(BstWriter w)
            {
                w.WriteLong(Id);
                w.WriteLong(EntMeshBlock);
                w.WriteBytes(Rgba);
                w.WriteLong(MeshInfoFlagsIndexedTriEx);
                // Both lengths are in bytes, matching the byte offsets stored in each TriSetRef.
                w.WriteLong((int)Vn.Length);
                w.WriteLong((int)Tri.Length);
                // GetBuffer can be longer than the data, so only Length bytes are written.
                w.WriteBytes(Vn.GetBuffer(), (int)Vn.Length);
                w.WriteBytes(Tri.GetBuffer(), (int)Tri.Length);
            }
        }

        /// <summary>BST 바이너리 writer(리틀엔디안, MBCS 문자열은 CP949 우선, 없으면 시스템 기본 ANSI)</summary>
        private sealed class BstWriter
        {
            /// <summary>
            /// BinaryWriter writes little-endian values straight into the gzip stream.
            /// </summary>
            private readonly BinaryWriter _w;

            /// <summary>
            /// If the runtime cannot supply code page 949, GetEncoding throws and the system
            /// default encoding is used.
            /// </summary>
            private static Encoding GetKoreanAnsi()
            {
                try { return Encoding.GetEncoding(949); }
                catch (Exception) { return Encoding.Default; }
            }
            /// <summary>
            /// Resolved once per process and shared by every writer.
            /// </summary>
            private static readonly Encoding Mbcs = GetKoreanAnsi();

            public BstWriter(Stream stream) { _w = new BinaryWriter(stream); }

            public void WriteHeader(uint fileVersion, int numEntity, string orgSystem, short unit)
            {
                // Header layout: 4-byte signature, file version, entity count, source system
                // string, int 0, short 0, unit, then 4 bytes of attribute bits.
                _w.Write(new byte[] { 0x42, 0x53, 0x54, 0x00 });
                _w.Write(fileVersion);
                _w.Write(numEntity);
                WriteMbString(orgSystem);
                _w.Write(0);
                _w.Write((short)0);
                _w.Write(unit);
                _w.Write(0); // 헤더 속성 비트
            }

            public void WriteLong(int v) { _w.Write(v); }
            public void WriteShort(short v) { _w.Write(v); }
            public void WriteUShort(ushort v) { _w.Write(v); }
            public void WriteFloat(float v) { _w.Write(v); }
            public void WriteBytes(byte[] data) { _w.Write(data); }
            public void WriteBytes(byte[] data, int count) { _w.Write(data, 0, count); }

            /// <summary>
            /// Strings are a signed short byte length followed by the encoded bytes. Null or empty
            /// writes only a zero length, and longer encodings are cut to the first 32,767 bytes so
            /// the length fits.
            /// </summary>
            public void WriteMbString(string s)
            {
                byte[] b = Mbcs.GetBytes(s ?? string.Empty);
                if (b.Length > 32767) { byte[] t = new byte[32767]; Array.Copy(b, t, 32767); b = t; }
                _w.Write((short)b.Length);
                if (b.Length > 0) _w.Write(b);
            }
        }

        /// <summary>
        /// One 28-byte block table entry. Offset and Size are absolute within the source file.
        /// </summary>
        private sealed class VxBlock
        {
            public uint Id, Type, Version;
            public ulong Offset, Size;
        }

        /// <summary>
        /// Block ids taken from an entity's NODE component; all stay 0 when the entity has none.
        /// </summary>
        private sealed class VxEntity
        {
            public uint NodeSkeletonId, NodeStringId, NodeAttributeId, MeshSkeletonId, MeshDetailId;
        }

        /// <summary>Node Skeleton(100) 블록 파싱 결과</summary>
        private sealed class VxNodeSkeleton
        {
            /// <summary>
            /// Parallel per-node arrays, indexed by pre-order node index.
            /// </summary>
            public int NodeCount;
            public uint[] ParentIndex;
            public uint[] NextSiblingStride;
            public uint[] NameStringIndex;
            public uint[] TransformIndex;
            public uint[] MaterialId;
            public uint[] Flags;
            public uint[][] MeshElemGroups;
            public uint[][] MeshElemIndices;

            public int[] RecordOffset;      // Raw 상의 노드 레코드 시작 위치(Custom Color & Alpha 읽기용)
            public bool HasCustomColorAlpha;
            public byte[] Raw;
            public int MatrixCount;
            public int MatrixDataOffset;

            /// <summary>
            /// Each record is six uints (24 bytes), an optional 16-byte color, a 24-byte box, and a
            /// count followed by 8-byte (group, element) pairs. The matrix table follows the last
            /// record. CheckCount uses the smallest record size, 68 or 52 bytes, to bound the node
            /// count before the arrays are allocated.
            /// </summary>
            public static VxNodeSkeleton Parse(byte[] data, bool hasCustomColorAlpha)
            {
                var s = new VxNodeSkeleton { Raw = data, HasCustomColorAlpha = hasCustomColorAlpha };
                int pos = 0;
                uint nodeCount = ReadU32(data, ref pos);
                CheckCount(nodeCount, hasCustomColorAlpha ? 68 : 52, data.Length - pos);
                s.NodeCount = (int)nodeCount;
                s.ParentIndex = new uint[s.NodeCount];
                s.NextSiblingStride = new uint[s.NodeCount];
                s.NameStringIndex = new uint[s.NodeCount];
                s.TransformIndex = new uint[s.NodeCount];
                s.MaterialId = new uint[s.NodeCount];
                s.Flags = new uint[s.NodeCount];
                s.MeshElemGroups = new uint[s.NodeCount][];
                s.MeshElemIndices = new uint[s.NodeCount][];
                s.RecordOffset = new int[s.NodeCount];

                for (int i = 0; i < s.NodeCount; i++)
                {
                    s.RecordOffset[i] = pos;
                    s.ParentIndex[i] = ReadU32(data, ref pos);
                    s.NameStringIndex[i] = ReadU32(data, ref pos);
                    s.Flags[i] = ReadU32(data, ref pos);
                    s.NextSiblingStride[i] = ReadU32(data, ref pos);
                    s.TransformIndex[i] = ReadU32(data, ref pos);
                    s.MaterialId[i] = ReadU32(data, ref pos);
                    // Skips the custom color here; GetCustomColorRgba reads it later through
                    // RecordOffset.
                    if (hasCustomColorAlpha) pos += 16;
                    pos += 24; // bbox Min/Max
                    uint n = ReadU32(data, ref pos);
                    // Each (group, element) pair is 8 bytes.
                    CheckCount(n, 8, data.Length - pos);
                    var grp = new uint[n];
                    var idx = new uint[n];
                    for (uint k = 0; k < n; k++)
                    {
                        grp[k] = ReadU32(data, ref pos);
                        idx[k] = ReadU32(data, ref pos);
                    }
                    s.MeshElemGroups[i] = grp;
                    s.MeshElemIndices[i] = idx;
                }

                // Matrices follow the last node record, 64 bytes (16 floats) each, and are read
                // later through Raw.
                s.MatrixCount = (int)ReadU32(data, ref pos);
                s.MatrixDataOffset = pos;
                return s;
            }

            /// <summary>
            /// Returns null for an out-of-range transform index or for an identity matrix. The
            /// diagonal entries are those where i % 5 == 0 (0, 5, 10, 15), and each entry must be
            /// within 1e-6 of 1 or 0.
            /// </summary>
            public byte[] GetTransformBytes(uint nodeIndex)
            {
                uint idx = TransformIndex[nodeIndex];
                if (idx >= (uint)MatrixCount) return null;
                int mo = MatrixDataOffset + (int)idx * 64;
                // 항등 행렬이면 변형을 생략한다
                bool identity = true;
                for (int i = 0; i < 16 && identity; i++)
                {
                    float v = BitConverter.ToSingle(Raw, mo + i * 4);
                    if (Math.Abs(v - (i % 5 == 0 ? 1f : 0f)) > 1e-6f) identity = false;
                }
                if (identity) return null;

                byte[] m = new byte[64];
                Array.Copy(Raw, mo, m, 0, 64);
                return m;
            }

            /// <summary>
            /// Reads four floats at record + 24. A negative red means no custom color, and a
            /// negative alpha is treated as opaque. Values are truncated, so 0.5 gives 127, while
            /// the material path rounds 0.5 to 128.
            /// </summary>
            public byte[] GetCustomColorRgba(uint nodeIndex)
            {
                if (!HasCustomColorAlpha) return null;
                int o = RecordOffset[nodeIndex] + 24;
                float r = BitConverter.ToSingle(Raw, o), g = BitConverter.ToSingle(Raw, o + 4), b = BitConverter.ToSingle(Raw, o + 8), a = BitConverter.ToSingle(Raw, o + 12);
                if (r < 0f) return null;
                if (a < 0f) a = 1f;
                return new byte[]
                {
                    (byte)Math.Max(0, Math.Min(255, (int)(r * 255f))),
                    (byte)Math.Max(0, Math.Min(255, (int)(g * 255f))),
                    (byte)Math.Max(0, Math.Min(255, (int)(b * 255f))),
                    (byte)Math.Max(0, Math.Min(255, (int)(a * 255f))),
                };
            }

            /// <summary>
            /// Six floats after the optional color, passed to bodies as min x, y, z then max x, y,
            /// z.
            /// </summary>
            public float[] GetBbox(uint nodeIndex)
            {
                int o = RecordOffset[nodeIndex] + 24 + (HasCustomColorAlpha ? 16 : 0);
                var bbox = new float[6];
                for (int k = 0; k < 6; k++)
                    bbox[k] = BitConverter.ToSingle(Raw, o + k * 4);
                return bbox;
            }
        }

        /// <summary>String Pool(110) 블록 파싱 결과(UTF-16LE 문자열)</summary>
        private sealed class VxStrings
        {
            private string[] _strings;

            /// <summary>
            /// Layout: count, pool offset, then 6-byte entries of a 4-byte pool offset and a 2-byte
            /// byte length; e.g. a length of 10 gives 5 UTF-16 characters. A block shorter than 8
            /// bytes gives an empty pool.
            /// </summary>
            public static VxStrings Parse(byte[] data)
            {
                var s = new VxStrings();
                if (data.Length < 8) { s._strings = new string[0]; return s; }
                uint count = BitConverter.ToUInt32(data, 0);
                uint poolOff = BitConverter.ToUInt32(data, 4);
                CheckCount(count, 6, data.Length - 8);
                s._strings = new string[count];
                for (uint i = 0; i < count; i++)
                {
                    int o = 8 + (int)i * 6;
                    uint pOff = BitConverter.ToUInt32(data, o);
                    ushort len = BitConverter.ToUInt16(data, o + 4);
                    s._strings[i] = Encoding.Unicode.GetString(data, (int)(poolOff + pOff), len);
                }
                return s;
            }

            /// <summary>
            /// An index past the pool gives an empty string rather than throwing.
            /// </summary>
            public string Get(uint index)
            {
                return index < _strings.Length ? _strings[(int)index] : string.Empty;
            }
        }

        /// <summary>Node Attribute(120) 블록 파싱 결과(ZSTD 압축. 노드 → {이름, 값} 속성)</summary>
        private sealed class VxAttributes
        {
            private string[] _strings;
            private uint[] _itemName, _itemValue;
            private uint[] _nodeStart, _nodeCount;

            /// <summary>
            /// The compressed size is at offset 4 and the zstd data starts at offset 8. The
            /// decompressed layout is a UTF-16 word pool, a string table, 12-byte items (type,
            /// name, value), and a per-node (start, count) table. A short or empty block gives
            /// empty tables.
            /// </summary>
            public static VxAttributes Parse(byte[] blockData)
            {
                var a = new VxAttributes { _strings = new string[0], _itemName = new uint[0], _itemValue = new uint[0], _nodeStart = new uint[0], _nodeCount = new uint[0] };
                if (blockData.Length < 8) return a;
                uint comp = BitConverter.ToUInt32(blockData, 4);
                if (comp == 0) return a;
                CheckCount(comp, 1, blockData.Length - 8);

                byte[] comp_data = new byte[comp];
                Array.Copy(blockData, 8, comp_data, 0, (int)comp);
                byte[] data;
                using (var dec = new ZstdSharp.Decompressor()) data = dec.Unwrap(comp_data).ToArray();

                int pos = 0;
                uint wordSize = ReadU32(data, ref pos);
                CheckCount(wordSize, 2, data.Length - pos);
                int wordPos = pos;
                pos += (int)wordSize * 2;

                uint strCount = ReadU32(data, ref pos);
                CheckCount(strCount, 8, data.Length - pos);
                a._strings = new string[strCount];
                for (uint i = 0; i < strCount; i++)
                {
                    uint o = BitConverter.ToUInt32(data, pos); pos += 4;
                    uint l = BitConverter.ToUInt32(data, pos); pos += 4;
                    // Offset and length are in 2-byte words; e.g. o = 3 and l = 4 read 8 bytes
                    // starting 6 bytes into the pool.
                    a._strings[i] = Encoding.Unicode.GetString(data, wordPos + (int)o * 2, (int)l * 2);
                }

                uint itemCount = ReadU32(data, ref pos);
                CheckCount(itemCount, 12, data.Length - pos);
                a._itemName = new uint[itemCount];
                a._itemValue = new uint[itemCount];
                for (uint i = 0; i < itemCount; i++)
                {
                    pos += 4; // type
                    a._itemName[i] = BitConverter.ToUInt32(data, pos); pos += 4;
                    a._itemValue[i] = BitConverter.ToUInt32(data, pos); pos += 4;
                }

                uint nodeCount = ReadU32(data, ref pos);
                CheckCount(nodeCount, 8, data.Length - pos);
                a._nodeStart = new uint[nodeCount];
                a._nodeCount = new uint[nodeCount];
                for (uint i = 0; i < nodeCount; i++)
                {
                    a._nodeStart[i] = BitConverter.ToUInt32(data, pos); pos += 4;
                    a._nodeCount[i] = BitConverter.ToUInt32(data, pos); pos += 4;
                }
                return a;
            }

            /// <summary>
            /// Returns null when the node is out of range, has no items, or has no named items, so
            /// the head then omits the property flag. The list is capped at 32,767 entries, and
            /// entries with empty names are dropped.
            /// </summary>
            public List<KeyValuePair<string, string>> GetProps(uint nodeIndex)
            {
                if (nodeIndex >= _nodeStart.Length) return null;
                uint cnt = _nodeCount[nodeIndex];
                if (cnt == 0) return null;
                int toWrite = (int)Math.Min(cnt, 32767);
                var list = new List<KeyValuePair<string, string>>(toWrite);
                uint start = _nodeStart[nodeIndex];
                for (uint k = 0; k < cnt && list.Count < 32767; k++)
                {
                    uint ni = _itemName[start + k], vi = _itemValue[start + k];
                    string name = ni < _strings.Length ? _strings[ni] : string.Empty;
                    string val = vi < _strings.Length ? _strings[vi] : string.Empty;
                    if (name.Length > 0) list.Add(new KeyValuePair<string, string>(name, val));
                }
                return list.Count > 0 ? list : null;
            }
        }
        #endregion

        #region io helpers

        /// <summary>
        /// Reads a little-endian uint at pos and moves pos past it.
        /// </summary>
        private static uint ReadU32(byte[] data, ref int pos)
        {
            uint v = BitConverter.ToUInt32(data, pos);
            pos += 4;
            return v;
        }

        /// <summary>
        /// Requires count * recordSize &lt;= available, tested by division so the product cannot
        /// overflow; e.g. 100 bytes with 8-byte records allow at most 12.
        /// </summary>
        private static void CheckCount(uint count, int recordSize, int available)
        {
            if (available < 0 || count > (uint)(available / recordSize))
                throw new InvalidDataException("레코드 수가 블록 크기를 넘습니다: " + count);
        }
        #endregion
    }
}

/*
 * Copies a VIZX file and keeps only the requested nodes of each entity, together with every
 * ancestor and, if asked, every descendant. Export checks the input and groups the (entity, node)
 * pairs by entity. RewriteFile reads the header, description and block table, and parses the Scene
 * block to find each entity's block IDs. For each entity it marks the kept nodes and builds an
 * old-to-new index map, then rewrites the mesh, node skeleton and node attribute blocks in that
 * order. Rewritten blocks carry their bytes in BlockEntry.NewData or in a temp stream in
 * NewStream, and WriteFile lays all retained blocks out in a fixed type order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GalviTec.NET.Data;
using VizModel = GalviTec.NET.Utility.VizImporter.VizModel;

namespace GalviTec.NET.Utility
{
    internal static class VizModelExtensions
    {
        /// <summary>
        /// Adds the node to the Nodes list and indexes it by Id. A duplicate Id replaces the
        /// dictionary entry but leaves both nodes in the list.
        /// </summary>
        public static void AddNode(this VizModel m, VizImporter.VizNode nd) 
        { m.Nodes.Add(nd); m.ById[nd.Id] = nd; }
    } 

    /// <summary>
    /// <para>VIZX 파일에서 대상 노드만 발췌하여 다시 기록하는 내보내기 로직.</para>
    /// Exports the selected nodes of a VIZX file.
    /// </summary>
    internal sealed class VizxExporter
    {
        /// <summary>
        /// Block type codes as stored in the block table. Only blocks of these seven types are
        /// carried into the output file.
        /// </summary>
        private const uint BT_Scene = 10, BT_NodeSkeleton = 100, BT_NodeString = 110,
                           BT_NodeAttribute = 120, BT_MeshSkeleton = 130, BT_MeshDetail = 140, BT_AttachedFiles = 200;

        /// <summary>
        /// Bit in the header's flags word at byte 20. Files without this bit are rejected.
        /// </summary>
        private const uint FLAG_UseZstd = 0x1;
        /// <summary>
        /// Sentinel in newIndexOf for a node that is removed. It is also the default PmiId when the
        /// Scene version stores no PMI id.
        /// </summary>
        private const uint DROPPED = 0xFFFFFFFFu;

        /// <summary>
        /// <para>모델을 파일로 내보냅니다.</para>
        /// Exports a model to the specified file path.
        /// </summary>
        /// <param name="sourcePath">Path to the source VIZX file.<br/>읽을 원본 VIZX 경로.</param>
        /// <param name="targetNodes">
        /// <para>(EntityIndex, NodeIndex) 쌍의 컬렉션. 음수 값은 무시됨.</para>
        /// A collection of (EntityIndex, NodeIndex) pairs. Negative values are ignored.
        /// </param>
        /// <param name="exportPath">Output file path.<br/>저장할 결과 파일 경로. (지정된 VIZX 중 대상 노드의 내용만 발췌해서 내보냄)</param>
        /// <param name="includeDescendants">true면 대상 노드를 포함한 하위 노드 포함, false면 대상 노드만 내보냄.</param>
        /// <returns>Returns the export result report.<br/>내보내기 결과 보고서 반환</returns>
        internal VizxExporter.Report Export(string sourcePath, IEnumerable<KeyValuePair<int,int>> targetNodes, string exportPath, bool includeDescendants = true)
        {
            // The report is created first so that every early return and the catch block still
            // carry ExportPath.
            var report = new VizxExporter.Report { ExportPath = exportPath };
            try
            {
                // Returning a report with Success left false, rather than throwing, is how every
                // input error reaches the caller.
                if (targetNodes == null) { report.Message = "대상 노드가 지정되지 않았습니다."; return report; }
                // The extension is compared case-insensitively, so ".VIZX" is accepted.
                if (string.IsNullOrEmpty(sourcePath)
                    || !string.Equals(Path.GetExtension(sourcePath), ".vizx", StringComparison.OrdinalIgnoreCase)
                    || !File.Exists(sourcePath))
                { report.Message = "열린 파일이 VIZX 가 아니거나 찾을 수 없습니다: " + sourcePath; return report; }
                // Pairs are grouped by entity ID. Duplicates are kept and counted, so (3,5) given
                // twice gives RequestedCount 2 and marks node 5 twice, which has no further
                // effect.
                var byEntity = new Dictionary<uint, List<uint>>();
                int requested = 0;
                foreach (var kv in targetNodes)
                {
                    // A pair with a negative entity or node index is skipped and does not count
                    // toward RequestedCount.
                    if (kv.Key < 0 || kv.Value < 0) continue;
                    List<uint> list;
                    if (!byEntity.TryGetValue((uint)kv.Key, out list)) { list = new List<uint>(); byEntity[(uint)kv.Key] = list; }
                    list.Add((uint)kv.Value); requested++;
                }
                report.RequestedCount = requested;
                // Input that is non-null but holds only negative pairs ends here without opening
                // the file.
                if (requested == 0) { report.Message = "대상 노드가 비어 있습니다."; return report; }
                // Any exception thrown while rewriting, including a missing block ID in the table,
                // reaches the catch below and is reported as a failure.
                RewriteFile(sourcePath, exportPath, byEntity, includeDescendants, report);
                report.Success = true;
                // A message already set on the report is kept. Otherwise the success text is
                // filled in.
                if (string.IsNullOrEmpty(report.Message)) report.Message = "완료";
                return report;
            }
            catch (Exception err) { report.Success = false; report.Message = err.Message; return report; }
        }

        /// <summary>
        /// Drives the whole rewrite on one open source stream. Blocks that are not rewritten are
        /// later copied straight from this stream, so it must stay open until WriteFile returns.
        /// </summary>
        private static void RewriteFile(string src, string dst,
                                        Dictionary<uint, List<uint>> requestedByEntity,
                                        bool includeDescendants,
                                        VizxExporter.Report report)
        {
            // FileShare.ReadWrite allows the source to be read while another handle still has it
            // open for writing.
            using (var fs = new FileStream(src, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var rd = new BinaryReader(fs))
            {
                // ── 헤더 (84 bytes) ──
                byte[] header = rd.ReadBytes(84);
                // A header shorter than 84 bytes or without the four magic letters stops the
                // export.
                if (header.Length != 84 || header[0] != 'V' || header[1] != 'I' || header[2] != 'Z' || header[3] != 'X')
                    throw new InvalidDataException("VIZX 파일 헤더가 아닙니다.");
                if ((BitConverter.ToUInt32(header, 20) & FLAG_UseZstd) == 0)
                    throw new NotSupportedException("zstd 압축 파일만 지원합니다 (구 zlib 포맷 미지원).");
                // ── 디스크립션 ──
                uint descChars = rd.ReadUInt32();
                // The description length is counted in 2-byte characters. It is checked against
                // the bytes left in the file before anything is allocated.
                if ((long)descChars * 2 > fs.Length - fs.Position)
                    throw new InvalidDataException("디스크립션 길이가 파일 크기를 벗어납니다.");
                byte[] descBytes = rd.ReadBytes((int)descChars * 2);
                // ── 블록 테이블 ──
                uint blockCount = rd.ReadUInt32();
                // Each table record is 28 bytes: three uint fields (Id, Type, Version) and two
                // ulong fields (Offset, Size).
                if ((long)blockCount * 28 > fs.Length - fs.Position)
                    throw new InvalidDataException("블록 테이블 크기가 파일 크기를 벗어납니다.");
                var blocks = new List<BlockEntry>((int)blockCount);
                for (uint i = 0; i < blockCount; i++)
                {
                    var b = new BlockEntry();
                    b.Id = rd.ReadUInt32(); b.Type = rd.ReadUInt32(); b.Version = rd.ReadUInt32();
                    b.Offset = rd.ReadUInt64(); b.Size = rd.ReadUInt64();
                    blocks.Add(b);
                }
                // If two records share an Id, the later one wins in this lookup.
                var byId = new Dictionary<uint, BlockEntry>();
                foreach (var b in blocks) byId[b.Id] = b;

                // The finally block disposes the temp streams made by RewriteMeshBlocks even when
                // a later step or the write fails.
                try
                {
                    // ── Scene ──
                    var sceneBlock = blocks.Find(b => b.Type == BT_Scene)
                        ?? throw new InvalidDataException("Scene 블록이 없습니다.");
                    // Version holds the major number in its low 16 bits and the minor in its high
                    // 16 bits. For example, 0x00030001 means v1.3.
                    var entities = ParseSceneEntities(ReadBlock(fs, sceneBlock),
                        (ushort)(sceneBlock.Version & 0xFFFF), (ushort)(sceneBlock.Version >> 16));
                    // ── 엔티티별 선택 → 보존 집합 계산 ──
                    int totalNodes = 0, keepNodes = 0;
                    foreach (var kv in entities)
                    {
                        uint entityId = kv.Key;
                        var eb = kv.Value;
                        // The indexer throws if the Scene refers to a block ID that is not in the
                        // table.
                        var nsBlock = byId[eb.NodeSkeletonId];
                        var nsData = ReadBlock(fs, nsBlock);
                        ushort vMajor = (ushort)(nsBlock.Version & 0xFFFF);
                        ushort vMinor = (ushort)(nsBlock.Version >> 16);
                        if (vMajor != 1) throw new NotSupportedException($"NodeSkeleton v1.x 만 지원합니다 (파일: v{vMajor}.{vMinor})");
                        // From minor version 2 on, each node record carries 16 extra bytes, which
                        // Parse skips.
                        var ns = NodeSkeletonData.Parse(nsData, vMinor >= 2);
                        totalNodes += ns.NodeCount;
                        // An entity with no nodes gets no rewrite, so its blocks are copied
                        // unchanged from the source.
                        if (ns.NodeCount == 0) continue;
                        // 선택 마킹
                        var kept = new bool[ns.NodeCount];
                        List<uint> picks;
                        // An entity with no requested pairs still goes through the rewrite below
                        // and keeps only its root.
                        requestedByEntity.TryGetValue(entityId, out picks);

                        if (picks != null)
                        {
                            foreach (uint p in picks)
                            {
                                // Node indices past the end of this entity's skeleton are ignored
                                // without error.
                                if (p >= (uint)ns.NodeCount) continue;
                                if (includeDescendants)
                                {
                                    // DFS 서브트리: 사전순에서 next_sibling_stride 만큼이 곧 서브트리
                                    uint end = p + ns.NextSiblingStride[p];
                                    if (end > (uint)ns.NodeCount) end = (uint)ns.NodeCount;
                                    for (uint x = p; x < end; x++) kept[x] = true;
                                }
                                else kept[p] = true;
                            }
                        }

                        // This one backward pass marks whole ancestor chains as long as each
                        // parent index is smaller than its child's, so every kept node keeps its
                        // path to the root.
                        for (int j = ns.NodeCount - 1; j >= 1; j--)
                            if (kept[j]) kept[ns.ParentIndex[j]] = true;
                        // The root is always kept, so an entity never ends up with an empty
                        // skeleton.
                        kept[0] = true; // 루트 유지 (파일 규약)
                        // 인덱스 리맵
                        var newIndexOf = new uint[ns.NodeCount];
                        // Kept nodes get compact new indices in their original order. For example,
                        // kept [T,F,T,T] gives 0, DROPPED, 1, 2, with kc=3.
                        uint kc = 0;
                        for (int j = 0; j < ns.NodeCount; j++)
                            newIndexOf[j] = kept[j] ? kc++ : DROPPED;
                        // keep 집계 (리포트용)
                        keepNodes += (int)kc;
                        // ── 메시 블록 재작성 ──
                        var msEb = byId[eb.MeshSkeletonId];
                        var mdEb = byId[eb.MeshDetailId];
                        var msData = ReadBlock(fs, msEb);
                        byte[] newMeshSkelData;
                        FileStream meshDetailStream;                 
                        Dictionary<uint, uint>[] savedElemMaps;      
                        // This must run before the NodeSkeleton rewrite because it produces
                        // savedElemMaps, the per-group element remapping that the skeleton's mesh
                        // entries need.
                        RewriteMeshBlocks(fs, msData, mdEb, newIndexOf,
                            out newMeshSkelData, out meshDetailStream, out savedElemMaps);
                        // msEb and mdEb are the same objects held in blocks, so WriteFile sees the
                        // new data. The detail stream becomes owned by its entry and is disposed
                        // in the finally block.
                        msEb.NewData = newMeshSkelData;
                        mdEb.NewStream = meshDetailStream;
                        // ── NodeSkeleton 재작성 ──
                        nsBlock.NewData = ns.Rewrite(kept, newIndexOf, kc, savedElemMaps);
                        // ── NodeAttribute (선택 노드만) ──
                        var naEb = byId[eb.NodeAttributeId];
                        // The attribute block keeps only the material ranges of surviving nodes,
                        // in their new order.
                        naEb.NewData = RewriteNodeAttribute(ReadBlock(fs, naEb), newIndexOf);
                    }

                    // Blocks whose type is not among the listed seven are left out of the output.
                    // NodeString and AttachedFiles blocks pass through unchanged.
                    var keepBlocks = new List<BlockEntry>();
                    foreach (var b in blocks)
                        switch (b.Type)
                        {
                            case BT_Scene: case BT_NodeSkeleton: case BT_NodeString:
                            case BT_NodeAttribute: case BT_MeshSkeleton: case BT_MeshDetail:
                            case BT_AttachedFiles:
                                keepBlocks.Add(b);
                                break;
                        }

                    // WriteFile copies unchanged blocks from fs, so it has to run while the using
                    // block still holds the source open.
                    WriteFile(dst, header, descBytes, keepBlocks, fs);
                    // The node counts are stored only after the file has been written without
                    // error.
                    report.TotalNodeCount = totalNodes;
                    report.KeepNodeCount = keepNodes;
                }
                finally   // 새로 만든 임시 스트림 정리 (원본 fs는 using이 닫음)
                {
                    foreach (var b in blocks)
                        if (b.NewStream != null) b.NewStream.Dispose();
                }
            }
        }

        // ============================================================
        //  블록 데이터 읽기
        // ============================================================
        private static byte[] ReadBlock(FileStream fs, BlockEntry b)
        {
            // The range check subtracts instead of adding Offset and Size, so a huge Offset cannot
            // wrap around and pass the check.
            ulong fileLength = (ulong)fs.Length;
            if (b.Offset > fileLength || b.Size > fileLength - b.Offset)
                throw new InvalidDataException("블록 범위가 파일 크기를 벗어납니다 (type " + b.Type + ")");
            fs.Seek((long)b.Offset, SeekOrigin.Begin);
            byte[] data = new byte[b.Size];
            int got = 0;
            // Read may return fewer bytes than asked for, so the loop continues until the buffer
            // is full. A zero return before then means the file is truncated.
            while (got < data.Length)
            {
                int n = fs.Read(data, got, data.Length - got);
                if (n <= 0) throw new EndOfStreamException("블록 읽기 실패 (type " + b.Type + ")");
                got += n;
            }
            return data;
        }
        /// <summary>
        /// Writes the header and description, reserves space for the block table, writes each
        /// block's data, and then goes back to fill in the table with the new offsets and sizes.
        /// </summary>
        private static void WriteFile(string dst, byte[] header, byte[] descBytes,
                                      List<BlockEntry> keepBlocks, FileStream srcFs)
        {
            // 블록 종류별 기록 순서
            //   Scene → MeshDetail → MeshSkeleton → NodeSkeleton → NodeString → NodeAttribute → AttachedFiles
            var order = new Dictionary<uint, int>
            {
                { BT_Scene, 0 }, { BT_MeshDetail, 1 }, { BT_MeshSkeleton, 2 },
                { BT_NodeSkeleton, 3 }, { BT_NodeString, 4 }, { BT_NodeAttribute, 5 }, { BT_AttachedFiles, 6 }
            };
            // Every type in keepBlocks has an entry in order, so the lookup cannot miss.
            keepBlocks.Sort((a, b) => order[a.Type].CompareTo(order[b.Type]));
            using (var outFs = new FileStream(dst, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var wr = new BinaryWriter(outFs))
            {
                // 원본 헤더/디스크립션 재사용
                wr.Write(header);
                // The description length is written back as a character count, matching how it was
                // read.
                wr.Write((uint)(descBytes.Length / 2));
                wr.Write(descBytes);
                // The table is reserved by seeking past it: a 4-byte count plus 28 bytes per
                // record. With 7 blocks that is 4 + 196 = 200 bytes, filled in once the offsets
                // are known.
                long tableCountPos = outFs.Position;
                long recordsPos = 4 + keepBlocks.Count * 28;  // 블록 수 + 레코드 28B
                outFs.Seek(recordsPos, SeekOrigin.Current);
                foreach (var b in keepBlocks)
                {
                    long start = outFs.Position;
                    // Precedence: rewritten bytes first, then a temp stream copied from its start,
                    // then the original range of the source file.
                    if (b.NewData != null) wr.Write(b.NewData);
                    else if (b.NewStream != null) CopyRange(b.NewStream, outFs, 0, b.NewStream.Length);
                    else CopyRange(srcFs, outFs, (long)b.Offset, (long)b.Size);
                    // The entry's Offset and Size are overwritten with output positions, so its
                    // source location is no longer available after this loop.
                    b.Offset = (ulong)start;
                    b.Size = (ulong)(outFs.Position - start);
                }
                // The file position returns to the reserved gap, and the table is written over it.
                outFs.Seek(tableCountPos, SeekOrigin.Begin);
                wr.Write((uint)keepBlocks.Count);
                foreach (var b in keepBlocks)
                {
                    wr.Write(b.Id); wr.Write(b.Type); wr.Write(b.Version);
                    wr.Write(b.Offset); wr.Write(b.Size);
                }
            }
        }
        /// <summary>
        /// Copies size bytes starting at offset, using a 1 MiB buffer, and fails if the source ends
        /// early.
        /// </summary>
        private static void CopyRange(FileStream src, FileStream dst, long offset, long size)
        {
            src.Seek(offset, SeekOrigin.Begin);
            byte[] buf = new byte[1 << 20];
            long left = size;
            while (left > 0)
            {
                int n = src.Read(buf, 0, (int)Math.Min(buf.Length, left));
                if (n <= 0) throw new EndOfStreamException("블록 복사 실패");
                dst.Write(buf, 0, n);
                left -= n;
            }
        }

        // ============================================================
        //  Scene 블록 파싱 (엔티티별 블록 ID 테이블)
        // ============================================================
        private sealed class EntityBlocks
        {
            /// <summary>
            /// Block IDs that one entity's Scene record points to.
            /// </summary>
            public uint NodeSkeletonId, NodeStringId, NodeAttributeId, MeshSkeletonId, MeshDetailId, PmiId;
        }

        /// <summary>
        /// Walks the Scene block's entity records and reads each entity's component list into a map
        /// from entity ID to its block IDs. Other fields are skipped by their fixed sizes.
        /// </summary>
        private static Dictionary<uint, EntityBlocks> ParseSceneEntities(byte[] data, ushort verMajor, ushort verMinor)
        {
            var result = new Dictionary<uint, EntityBlocks>();
            // Scene v1.3 and later add a PMI block ID to the block-ID component.
            bool isNewVer = (verMajor > 1) || (verMajor == 1 && verMinor >= 3);
            using (var ms = new MemoryStream(data))
            using (var rd = new BinaryReader(ms))
            {
                uint entityCount = rd.ReadUInt32();
                uint entryCount = rd.ReadUInt32();
                for (uint i = 0; i < entityCount; i++)
                {
                    // The reads and seeks below only move past fixed-size fields: 1 + 4 + 4 + 512
                    // + 1 + 4 + 64 bytes before the component count.
                    rd.ReadByte();                    // has_pending_update
                    uint entityId = rd.ReadUInt32();
                    rd.ReadUInt32();                  // pending_update_type
                    ms.Seek(512, SeekOrigin.Current); // pending_comp_order
                    rd.ReadByte();                    // live_in_mosaic
                    rd.ReadUInt32();                  // end_line_state
                    ms.Seek(64, SeekOrigin.Current);  // end_line_style
                    var eb = new EntityBlocks { PmiId = DROPPED };
                    byte compCount = rd.ReadByte();
                    for (int c = 0; c < compCount; c++)
                    {
                        byte type = rd.ReadByte();
                        switch (type)
                        {
                            case 0x0A: // V3DSceneBlockIds
                                eb.NodeSkeletonId = rd.ReadUInt32();
                                eb.NodeStringId = rd.ReadUInt32();
                                eb.NodeAttributeId = rd.ReadUInt32();
                                eb.MeshSkeletonId = rd.ReadUInt32();
                                eb.MeshDetailId = rd.ReadUInt32();
                                if (isNewVer) eb.PmiId = rd.ReadUInt32();
                                break;
                            // The mosaic component has a fixed size of 2368 bytes and is skipped
                            // whole.
                            case 0x15: ms.Seek(2368, SeekOrigin.Current); break;  // V3DSceneMosaic 고정 2368B
                            default:
                                // Component sizes are known only for these two types, so any other
                                // type stops the export rather than losing its place in the
                                // stream.
                                throw new NotSupportedException("지원하지 않는 엔티티 컴포넌트 타입: " + type);
                        }
                    }
                    // A repeated entity ID overwrites the earlier entry.
                    result[entityId] = eb;
                }
            }
            return result;
        }

        // ============================================================
        //  메시 스켈레톤/디테일 재작성 (스트리밍으로 디테일 블록 교체)
        // ============================================================
        private static void RewriteMeshBlocks(FileStream fs, byte[] meshSkelData, BlockEntry meshDetail,
                                              uint[] newIndexOf,
                                              out byte[] newMeshSkelData, out FileStream newMeshDetailStream,
                                              out Dictionary<uint, uint>[] savedElemMaps)  
        {
            // The mesh skeleton is a 4-byte group count followed by 45-byte records. Bytes 33–40
            // of a record hold the group's offset within the detail block, and bytes 41–44 its
            // compressed size.
            int pos = 0;
            uint groupCount = ReadU32(meshSkelData, ref pos);
            if ((ulong)groupCount * 45 > (ulong)(meshSkelData.Length - 4))
                throw new InvalidDataException("메시 스켈레톤 그룹 수가 블록 크기를 벗어납니다.");
            savedElemMaps = new Dictionary<uint, uint>[(int)groupCount];            
            // A clone keeps every record byte except the patched offset and size.
            byte[] newSkel = (byte[])meshSkelData.Clone();
            // Rewritten detail data goes to a temp file that is deleted when the stream closes, so
            // large meshes are not held in memory.
            FileStream tmp = new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite,
                                            FileShare.None, 1 << 20, FileOptions.DeleteOnClose);
            try
            {
                using (var comp = new ZstdSharp.Compressor(15))
                using (var decomp = new ZstdSharp.Decompressor())
                {
                    for (uint g = 0; g < groupCount; g++)
                    {
                        // For example, group 2's record starts at 4 + 2*45 = 94, so its offset is
                        // read at 127 and its size at 135.
                        int recPos = 4 + (int)g * 45;
                        ulong detailOffset = BitConverter.ToUInt64(meshSkelData, recPos + 33);
                        uint detailSize = BitConverter.ToUInt32(meshSkelData, recPos + 41);
                        if (detailOffset > meshDetail.Size || detailSize > meshDetail.Size - detailOffset)
                            throw new InvalidDataException("메시 그룹 blob 범위가 블록 크기를 벗어납니다.");
                        // The group offset is relative to the start of the detail block in the
                        // source file.
                        fs.Seek((long)(meshDetail.Offset + detailOffset), SeekOrigin.Begin);
                        byte[] blob = new byte[detailSize];
                        int got = 0;
                        while (got < blob.Length)
                        {
                            int n = fs.Read(blob, got, blob.Length - got);
                            if (n <= 0) throw new EndOfStreamException("메시 그룹 blob 읽기 실패");
                            got += n;
                        }
                        byte[] plain = decomp.Unwrap(blob, int.MaxValue).ToArray();
                        // The group header is 21 bytes: triangle index data offset (0), vertex
                        // data offset (4), index count (8), vertex type (12), vertex count (13),
                        // element count (17). The 16-byte element records follow it.
                        if (plain.Length < 21)
                            throw new InvalidDataException("메시 그룹 데이터가 너무 짧습니다.");
                        uint triIdxDataOffset = BitConverter.ToUInt32(plain, 0);
                        uint vertexDataOffset = BitConverter.ToUInt32(plain, 4);
                        byte vertexType = plain[12];
                        uint elemCount = BitConverter.ToUInt32(plain, 17);
                        if ((ulong)elemCount * 16 > (ulong)(plain.Length - 21))
                            throw new InvalidDataException("메시 엘리먼트 수가 그룹 데이터 크기를 벗어납니다.");
                        int vertexStride = VertexStrideOf(vertexType);
                        var keptElems = new List<int>();
                        var elemMap = new Dictionary<uint, uint>();   
                        for (uint e = 0; e < elemCount; e++)
                        {
                            int ep = 21 + (int)e * 16;
                            uint nodeIndex = BitConverter.ToUInt32(plain, ep);
                            // An element survives only if its node index is in range and that node
                            // was kept.
                            if (nodeIndex < newIndexOf.Length && newIndexOf[nodeIndex] != DROPPED)
                            {
                                // The map takes old element indices to new ones. For example,
                                // keeping elements 0, 2 and 3 gives {0→0, 2→1, 3→2}.
                                elemMap[e] = (uint)keptElems.Count;    
                                keptElems.Add((int)e);
                            }
                        }
                        savedElemMaps[g] = elemMap;
                        byte[] newPlain = BuildGroupBlob(plain, keptElems, newIndexOf,
                                                          triIdxDataOffset, vertexDataOffset, vertexType, vertexStride);
                        byte[] newComp = comp.Wrap(newPlain).ToArray();
                        // The new offset is relative to the temp stream's start, which becomes the
                        // start of the new detail block because WriteFile copies the stream from
                        // position 0.
                        long newOffset = tmp.Position;
                        tmp.Write(newComp, 0, newComp.Length);
                        // 스켈레톤 레코드의 데이터 오프셋/크기 갱신
                        Array.Copy(BitConverter.GetBytes((ulong)newOffset), 0, newSkel, recPos + 33, 8);
                        Array.Copy(BitConverter.GetBytes((uint)newComp.Length), 0, newSkel, recPos + 41, 4);
                    }
                }
            }
            catch { tmp.Dispose(); throw; }
            newMeshDetailStream = tmp;
            newMeshSkelData = newSkel;
        }

        /// <summary>
        /// Bytes per vertex record for each vertex type. An unknown type stops the export because
        /// vertex data could not be sliced.
        /// </summary>
        private static int VertexStrideOf(byte vertexType)
        {
            switch (vertexType)
            {
                case 0: return 15; // xxx nxnxnx
                case 1: return 19; // xxx nxnxnx ii
                case 2: return 23; // xxx nxnxnx iiii
                default: throw new NotSupportedException("알 수 없는 정점 타입: " + vertexType);
            }
        }
        /// <summary>
        /// Builds the uncompressed group data again: the element records of kept elements, then
        /// their triangle indices renumbered, then only the vertices those indices use. The header
        /// is patched in at the end.
        /// </summary>
        private static byte[] BuildGroupBlob(byte[] plain, List<int> keptElems, uint[] newIndexOf,
                                             uint triIdxDataOffset, uint vertexDataOffset,
                                             byte vertexType, int vertexStride)
        {
            using (var ms = new MemoryStream())
            using (var wr = new BinaryWriter(ms))
            {
                // The 21 header bytes are reserved now and filled in once the offsets and counts
                // are known.
                ms.SetLength(21);
                ms.Position = 21;
                uint newTriOff = 0;
                var triRanges = new List<KeyValuePair<uint, uint>>(keptElems.Count);
                foreach (int e in keptElems)
                {
                    int ep = 21 + e * 16;
                    uint nodeIndex = BitConverter.ToUInt32(plain, ep);
                    uint matIndex = BitConverter.ToUInt32(plain, ep + 4);
                    uint triOff = BitConverter.ToUInt32(plain, ep + 8);
                    uint triCnt = BitConverter.ToUInt32(plain, ep + 12);
                    wr.Write(newIndexOf[nodeIndex]);
                    wr.Write(matIndex);
                    wr.Write(newTriOff);
                    wr.Write(triCnt);
                    triRanges.Add(new KeyValuePair<uint, uint>(triOff, triCnt));
                    // Triangle offsets are byte offsets of 2-byte indices. For example, two
                    // elements with 6 and 3 indices get new offsets 0 and 12.
                    newTriOff += triCnt * 2;
                }
                uint newTriIdxDataOffset = (uint)ms.Position;
                uint newTriIdxCount = 0;
                // Vertices are renumbered in order of first use. For example, indices [7,3,7,9]
                // become [0,1,0,2] with usedVertices [7,3,9].
                var oldToNew = new Dictionary<ushort, ushort>();
                var usedVertices = new List<ushort>();
                foreach (var r in triRanges)
                {
                    // The old element offset is a byte offset counted from the start of the
                    // triangle index data.
                    int p = (int)(triIdxDataOffset + r.Key);
                    for (uint t = 0; t < r.Value; t++)
                    {
                        ushort oldIdx = BitConverter.ToUInt16(plain, p + (int)t * 2);
                        ushort newIdx;
                        if (!oldToNew.TryGetValue(oldIdx, out newIdx))
                        {
                            newIdx = (ushort)usedVertices.Count;
                            oldToNew[oldIdx] = newIdx;
                            usedVertices.Add(oldIdx);
                        }
                        wr.Write(newIdx);
                        newTriIdxCount++;
                    }
                }
                uint newVertexDataOffset = (uint)ms.Position;
                // Each used vertex record is copied in its new order, so every new index points at
                // the right vertex.
                foreach (ushort oldIdx in usedVertices)
                    wr.Write(plain, (int)vertexDataOffset + oldIdx * vertexStride, vertexStride);
                // 그룹 헤더 패치
                ms.Position = 0;
                wr.Write(newTriIdxDataOffset);
                wr.Write(newVertexDataOffset);
                wr.Write(newTriIdxCount);
                wr.Write(vertexType);
                wr.Write((uint)usedVertices.Count);
                wr.Write((uint)keptElems.Count);
                return ms.ToArray();
            }
        }

        // ============================================================
        //  NodeAttribute 재작성 (엔티티별 선택된 노드만 보존, zstd 재압축)
        // ============================================================
        private static byte[] RewriteNodeAttribute(byte[] blockData, uint[] newIndexOf)
        {
            // A block too short for the prefix, or with a compressed size of zero, is returned as
            // it is.
            if (blockData.Length < 8) return blockData;
            uint rawSize = BitConverter.ToUInt32(blockData, 0);
            uint compSize = BitConverter.ToUInt32(blockData, 4);
            if (compSize == 0) return blockData;
            if (compSize > (uint)(blockData.Length - 8))
                throw new InvalidDataException("NodeAttribute 압축 크기가 블록 크기를 벗어납니다.");
            var comp = new byte[compSize];
            Array.Copy(blockData, 8, comp, 0, compSize);
            byte[] plain;
            using (var decomp = new ZstdSharp.Decompressor())
                plain = decomp.Unwrap(comp, (int)Math.Min(rawSize, (uint)int.MaxValue)).ToArray();
            int pos = 0;
            uint headCount = ReadU32(plain, ref pos); int headOff = pos; pos += (int)headCount * 2;
            uint texCount = ReadU32(plain, ref pos); int texOff = pos; pos += (int)texCount * 8;
            uint matCount = ReadU32(plain, ref pos); int matOff = pos; pos += (int)matCount * 12;
            uint nodeCount = ReadU32(plain, ref pos); int nodeOff = pos; pos += (int)nodeCount * 8;
            uint groupCount = ReadU32(plain, ref pos); int groupOff = pos;
            var keptIdx = new List<uint>();
            // Only nodes present in both the attribute table and the skeleton map can survive.
            // Nodes past either end are dropped.
            for (uint i = 0; i < nodeCount && i < newIndexOf.Length; i++)
                if (newIndexOf[i] != DROPPED) keptIdx.Add(i);
            using (var ms = new MemoryStream())      
            using (var wr = new BinaryWriter(ms))   
            {
                wr.Write(headCount);
                wr.Write(plain, headOff, (int)headCount * 2);
                wr.Write(texCount);
                wr.Write(plain, texOff, (int)texCount * 8);
                // The material total is summed first because the count is written before the
                // material records.
                uint newTotalMats = 0;
                foreach (uint oldIdx in keptIdx)
                    newTotalMats += BitConverter.ToUInt32(plain, nodeOff + (int)oldIdx * 8 + 4);
                wr.Write(newTotalMats);
                uint newStart = 0;
                var ranges = new List<KeyValuePair<uint, uint>>(keptIdx.Count);
                // Kept nodes' materials are joined in order and their ranges rebased. For example,
                // (start 5, count 2) and (start 0, count 3) become materials [5,6,0,1,2] with
                // ranges (0,2) and (2,3).
                foreach (uint oldIdx in keptIdx)
                {
                    uint start = BitConverter.ToUInt32(plain, nodeOff + (int)oldIdx * 8);
                    uint cnt = BitConverter.ToUInt32(plain, nodeOff + (int)oldIdx * 8 + 4);
                    if (cnt > 0) wr.Write(plain, matOff + (int)(start * 12), (int)(cnt * 12));
                    ranges.Add(new KeyValuePair<uint, uint>(newStart, cnt));
                    newStart += cnt;
                }
                wr.Write((uint)ranges.Count);
                foreach (var r in ranges) { wr.Write(r.Key); wr.Write(r.Value); }
                wr.Write(groupCount);
                wr.Write(plain, groupOff, (int)groupCount * 4);
                byte[] newPlain = ms.ToArray();  
                byte[] newComp;
                using (var comp2 = new ZstdSharp.Compressor(10)) newComp = comp2.Wrap(newPlain).ToArray();
                // The result uses the same 8-byte prefix layout as the input block, so it can
                // replace the block as it is.
                var result = new byte[8 + newComp.Length];
                Array.Copy(BitConverter.GetBytes((uint)newPlain.Length), 0, result, 0, 4);
                Array.Copy(BitConverter.GetBytes((uint)newComp.Length), 0, result, 4, 4);
                Array.Copy(newComp, 0, result, 8, newComp.Length);
                return result;
            }   
        }

        // ============================================================
        //  NodeSkeleton 파서/재작성기
        // ============================================================
        private sealed class NodeSkeletonData
        {
            /// <summary>
            /// Parsed view of one entity's skeleton block. Each node record is read in place, and
            /// Raw keeps the block bytes so Rewrite can copy fixed parts verbatim.
            /// </summary>
            public int NodeCount;
            public uint[] ParentIndex;
            /// <summary>
            /// Stride covers the node itself plus all of its descendants in pre-order, which is how
            /// subtree ranges are computed.
            /// </summary>
            public uint[] NextSiblingStride;
            public int[] RecordOffset;          // 각 노드 레코드 시작 (plain 기준)
            public int[] RecordFixedEnd;        // 가변 메시 엔트리 시작
            /// <summary>
            /// MeshElemGroups and MeshElemIndices are parallel per node: entry e pairs a mesh group
            /// index with an element index inside that group.
            /// </summary>
            public uint[][] MeshElemGroups;
            public uint[][] MeshElemIndices;
            public byte[] Raw;
            public int MatrixSectionOffset;

            /// <summary>
            /// Each node record is: parent (4), level and link (8), stride (4), state and line
            /// state (8), 16 more bytes if the flag is set, 24 fixed bytes, then a mesh entry count
            /// and 8-byte (group, element) pairs.
            /// </summary>
            public static NodeSkeletonData Parse(byte[] data, bool hasCustomColorAlpha)
            {
                var d = new NodeSkeletonData { Raw = data };
                int pos = 0;
                d.NodeCount = (int)ReadU32(data, ref pos);
                // 52 bytes is the smallest possible record (4+8+4+8+24+4), so this rejects counts
                // the block cannot hold before any arrays are allocated.
                if (d.NodeCount < 0 || (long)d.NodeCount * 52 > data.Length - pos)
                    throw new InvalidDataException("NodeSkeleton 노드 수가 블록 크기를 벗어납니다.");
                d.ParentIndex = new uint[d.NodeCount];
                d.NextSiblingStride = new uint[d.NodeCount];
                d.RecordOffset = new int[d.NodeCount];
                d.RecordFixedEnd = new int[d.NodeCount];
                d.MeshElemGroups = new uint[d.NodeCount][];
                d.MeshElemIndices = new uint[d.NodeCount][];
                for (int i = 0; i < d.NodeCount; i++)
                {
                    d.RecordOffset[i] = pos;
                    d.ParentIndex[i] = ReadU32(data, ref pos);
                    pos += 8;                       // level + current_link_begin
                    d.NextSiblingStride[i] = ReadU32(data, ref pos);
                    // The root's parent field is not checked. A stride may not go past the last
                    // node, so i + stride is always a valid bound.
                    if ((i > 0 && d.ParentIndex[i] >= (uint)d.NodeCount)
                        || d.NextSiblingStride[i] > (uint)(d.NodeCount - i))
                        throw new InvalidDataException("NodeSkeleton 노드 인덱스가 범위를 벗어납니다.");
                    pos += 8;                       // node_state + line_state
                    if (hasCustomColorAlpha) pos += 16;
                    pos += 24;                      // 고정 24바이트
                    d.RecordFixedEnd[i] = pos;
                    uint mc = ReadU32(data, ref pos);
                    if ((ulong)mc * 8 > (ulong)(data.Length - pos))
                        throw new InvalidDataException("NodeSkeleton 메시 엔트리 수가 블록 크기를 벗어납니다.");
                    uint[] gs = new uint[mc], es = new uint[mc];
                    for (uint e = 0; e < mc; e++)
                    {
                        gs[e] = ReadU32(data, ref pos);
                        es[e] = ReadU32(data, ref pos);
                    }
                    d.MeshElemGroups[i] = gs;
                    d.MeshElemIndices[i] = es;
                }
                // Everything after the last node record is treated as the matrix section.
                d.MatrixSectionOffset = pos;
                return d;
            }
            /// <summary>
            /// Writes only kept nodes, with parent and stride remapped and mesh entries filtered
            /// through the element maps from RewriteMeshBlocks. Other record bytes are copied from
            /// Raw.
            /// </summary>
            public byte[] Rewrite(bool[] keep, uint[] newIndexOf, uint keepCount, Dictionary<uint, uint>[] savedElemMaps)
            {
                // 보존 노드만의 next_sibling_stride 계산을 위해 prefix count
                int[] prefix = new int[NodeCount + 1];
                // prefix[k] counts kept nodes before index k. For example, keep=[T,T,F,T,T] gives
                // [0,1,2,2,3,4], so node 1 with stride 3 gets new stride prefix[4]-prefix[1]=2.
                for (int i = 0; i < NodeCount; i++)
                    prefix[i + 1] = prefix[i] + (keep[i] ? 1 : 0);
                using (var ms = new MemoryStream())
                using (var wr = new BinaryWriter(ms))
                {
                    wr.Write(keepCount);
                    for (int i = 0; i < NodeCount; i++)
                    {
                        if (!keep[i]) continue;
                        // The root's parent is written as 0. Every other kept node's parent was
                        // kept by the ancestor pass, so its new index is never DROPPED.
                        uint parent = (i == 0) ? 0u : newIndexOf[ParentIndex[i]];
                        uint stride = (uint)(prefix[i + NextSiblingStride[i]] - prefix[i]);
                        wr.Write(parent);
                        wr.Write(Raw, RecordOffset[i] + 4, 8);      // level + current_link_begin
                        wr.Write(stride);
                        // This copies from byte 16 to the end of the fixed part: the state fields,
                        // the optional 16 bytes and the 24 fixed bytes.
                        wr.Write(Raw, RecordOffset[i] + 16, RecordFixedEnd[i] - (RecordOffset[i] + 16));
                        var gs = MeshElemGroups[i];
                        var es = MeshElemIndices[i];
                        var keptGs = new List<uint>(gs.Length);
                        var keptEs = new List<uint>(gs.Length);
                        for (int e = 0; e < gs.Length; e++)
                        {
                            // A mesh entry is dropped if its group is out of range or its element
                            // was removed. A kept entry gets its new element index.
                            Dictionary<uint, uint> map = gs[e] < (uint)savedElemMaps.Length ? savedElemMaps[gs[e]] : null;
                            uint newElemIdx;
                            if (map != null && map.TryGetValue(es[e], out newElemIdx))
                            {
                                keptGs.Add(gs[e]);
                                keptEs.Add(newElemIdx);     
                            }
                        }
                        wr.Write((uint)keptGs.Count);
                        for (int e = 0; e < keptGs.Count; e++) { wr.Write(keptGs[e]); wr.Write(keptEs[e]); }
                    }
                    // The section after the node records is copied unchanged.
                    wr.Write(Raw, MatrixSectionOffset, Raw.Length - MatrixSectionOffset);
                    return ms.ToArray();
                }
            }
        }

        // ============================================================
        //  공용 유틸
        // ============================================================
        private static uint ReadU32(byte[] data, ref int pos)
        {
            uint v = BitConverter.ToUInt32(data, pos);
            pos += 4;
            return v;
        }

        #region Sub Class
        /// <summary>
        /// Result returned by Export. Success is true only after a complete rewrite, and Message
        /// holds either a fixed text or the exception message.
        /// </summary>
        internal sealed class Report
        {
            public bool Success;
            public string ExportPath;
            public int RequestedCount;
            public int KeepNodeCount;
            public int TotalNodeCount;
            public string Message;
        }

        /// <summary>
        /// One block table record. After WriteFile, Offset and Size describe the output file.
        /// NewData or NewStream, when set, replaces the source bytes.
        /// </summary>
        private sealed class BlockEntry
        {
            public uint Id, Type, Version;
            public ulong Offset, Size;
            public byte[] NewData;
            public FileStream NewStream;
        }
        #endregion
    }
}

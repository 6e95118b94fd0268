/*
 * Reads VIZ model caches in several layouts, and BST streams (plain or gzip), into an in-memory
 * VizModel of tree nodes, names, properties, mesh blocks and triangle sets. It can then rewrite
 * that model as a VIZX file. ReadStructure decides by content: gzip or 'BST' input goes to the BST
 * entity reader, cflmodelcache or versions below 301 go to the v2 ref-node parser, and the rest go
 * to the legacy four-section or unified v3 parsers, which reach TOC blocks through Inflate.
 * Convert runs ReadStructure and, on success, WriteVizx numbers nodes in pre-order, packs each
 * mesh block into a zstd blob with per-vertex colour, and writes six blocks behind a directory
 * whose offsets are filled in after the data. The v2 parser keeps accumulator state in instance
 * fields, which are cleared at the start of each v2 parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using ZstdSharp;

namespace GalviTec.NET.Utility
{
    // VIZ → VIZX 변환기.
    //
    // VIZ/BST 바이너리에서 구조(트리), 트라이앵글, 속성을 읽어
    // 뷰어용 VIZX 로 쓴다.
    internal sealed class VizImporter
    {
        /// <summary>
        /// Raw vertex and index bytes for one colour group. Each vertex takes 15 bytes and each
        /// triangle 6 bytes (three 16-bit indices), so the counts are the byte lengths divided by
        /// those sizes. For example, 30 Vn bytes and 12 Tri bytes give 2 vertices and 2 triangles.
        /// A null array counts as zero. Rgba is the colour copied after every vertex when the VIZX
        /// blob is built.
        /// </summary>
        public sealed class VizMeshBlock
        {
            public byte[] Vn;
            public byte[] Tri;
            public int VertexCount
            {
                get { return Vn != null ? Vn.Length / 15 : 0; }
            }

            public int TriangleCount
            {
                get { return Tri != null ? Tri.Length / 6 : 0; }
            }
            public byte[] Rgba = new byte[4];
        }

        /// <summary>
        /// A run of triangles inside one mesh block. MeshBlockIndex points into
        /// VizModel.MeshBlocks. In the v2 path, VnIdx is a byte offset into Vn (vertex index × 15)
        /// and TriIdx a byte offset into Tri (triangle index × 6). Other paths store whatever the
        /// source supplies. FaceId stays -1 unless a mesh-block sub-record with a version above 303
        /// carries one.
        /// </summary>
        public sealed class VizTriSet
        {
            public int MeshBlockIndex;
            public int PartId;
            public int BodyId;
            public uint VnIdx;
            public uint TriIdx;
            public ushort NVtx;
            public ushort NTri;
            public uint Flags;
            public float[] Bbox = new float[6];
            public int FaceId = -1;
        }

        /// <summary>
        /// One key/value property. Key and Value default to empty strings so the writer can intern
        /// them without null checks. KeyIdx and Type keep the raw 16-bit codes from the source, and
        /// Type is what DecodePropValue and ReadBstProperties use to decide how a value is
        /// rendered.
        /// </summary>
        public sealed class VizProp
        {
            public ushort KeyIdx;
            public ushort Type;
            public string Key = string.Empty;
            public string Value = string.Empty;
        }

        /// <summary>
        /// One entity of the model. ParentId -1 means no parent yet. Children holds child ids, not
        /// list indices; it is filled from the stream in the v2 and BST paths and from ParentId
        /// links in the v3 path. In the v3 layouts NameIndex is used as a byte length for the
        /// node's name. Colours are floats in 0..1, and BodyColor wins over NodeColor when VIZX is
        /// written.
        /// </summary>
        public sealed class VizNode
        {
            public int Id;
            public int Type;
            public string Name = string.Empty;
            public int NameIndex;
            public int ChildCount;
            public int ParentId;
            public int OrgNodeId;
            public int TocId;
            public int BType;
            public float[] Transform;
            public float[] Bbox;
            public float[] NodeColor;
            public float[] BodyColor;
            public List<VizProp> Props;
            public readonly List<int> Children = new List<int>();
        }

        // 파서 출력: 명칭 계층 + 트라이앵글 셋 + 메쉬 블록(정점/인덱스).
        public sealed class VizModel
        {
            public int Version;
            public int Unit;
            public readonly List<VizNode> Nodes = new List<VizNode>();
            /// <summary>
            /// In the v3 path, assembly, part and body nodes are registered here before parent
            /// links are built, so lookups there see tree nodes.
            /// </summary>
            public readonly Dictionary<int, VizNode> ById = new Dictionary<int, VizNode>();
            /// <summary>
            /// Ids of top-level tree nodes. WriteVizx numbers nodes only by walking down from
            /// these, so a node reachable from no root does not appear in the VIZX node skeleton.
            /// </summary>
            public readonly List<int> Roots = new List<int>();
            public readonly List<VizMeshBlock> MeshBlocks = new List<VizMeshBlock>();
            public readonly List<VizTriSet> TriSets = new List<VizTriSet>();
            /// <summary>
            /// Holds the same VizTriSet objects as TriSets, grouped by BodyId. One body may own
            /// sets in several mesh blocks.
            /// </summary>
            public readonly Dictionary<int, List<VizTriSet>> TriSetsByBody = new Dictionary<int, List<VizTriSet>>();

            /// <summary>
            /// Linear scan counting nodes whose entity type code matches, used to fill the
            /// assembly, part and body totals of a report.
            /// </summary>
            public int CountOf(int type)
            {
                int n = 0;
                foreach (VizNode nd in Nodes) if (nd.Type == type) n++;
                return n;
            }
        }

        /// <summary>
        /// Result of a read or a conversion. On failure Success is false and Message holds the
        /// reason or the exception text. Version may already be set from the header, but the node
        /// and mesh totals are only filled on success.
        /// </summary>
        public sealed class Report
        {
            public bool Success;
            public string SourcePath;
            public int Version;
            public int NodeCount;
            public int AssemblyCount;
            public int PartCount;
            public int BodyCount;
            public int NamedCount;
            public int MeshBlockCount;
            public int TriSetCount;
            public long TriangleCount;
            public string Message;
            public VizModel Model; // Success 시 채움 — ReadStructure().Model 로 모델 취득
        }

        /// <summary>
        /// TOC block type codes used as dictionary keys. When the TOC has several records with one
        /// code, only the last is found by type; earlier ones remain reachable by position.
        /// </summary>
        private const uint CT_Structure = 2;
        private const uint CT_MeshBlock = 3;
        private const uint CT_PropDic = 10;
        private const uint CT_MeshBlockSub = 22;
        private const uint CT_NameStructure = 24;
        private const uint CT_NodeStructure = 25;
        private const uint CT_BodyStructure = 26;

        // 엔티티 타입 코드 (VIZCore ENTITY_TYPE)
        public const int EntAssembly = 500;
        public const int EntPart = 501;
        public const int EntBody = 507;
        public const int EntEdgeBlock = 511;

        // v2 엔티티/블록/메쉬 상수
        private const ushort V2_AVHAF_TRANSFORM = 0x0001;
        private const ushort V2_AVHAF_PROPERTY = 0x0010;
        private const ushort V2_AVHAF_COLOR = 0x0020;
        private const ushort V2_BSTAF_EXT_LINK = 0x0080;
        private const ushort V2_CFLAF_MODEL_PROP = 0x0200;
        private const ushort V2_CFLAF_NODE_EXT = 0x0400;
        private const ushort V2_CFLAF_SAPARATED_NODE_PROP = 0x0800;
        private const int EntRefNode = 504;
        private const int EntBinaryBlockV2 = 511;
        private const int EntCurveBSpline = 502;
        private const int EntMeshBlockBst = 510;
        private const short BSTAF_MATERIAL = 0x0002;
        private const short BSTAF_SOURCE_UUID = 0x0040;
        private const short BSTAF_NODE_FLAGS = 0x0100;

        // ---------------- 공개 API ----------------

        // VIZ 파일의 구조(트리), 명칭, 속성, 메쉬를 읽는다.
        // gzip(1f 8b) 또는 BST 매직으로 시작하는 입력은 ReadStructureBst 로 처리한다.
        public Report ReadStructure(string vizPath)
        {
            // A missing path returns an unsuccessful report instead of throwing. Otherwise the
            // whole file is read into memory, because every parser works on offsets into one byte
            // array.
            if (!File.Exists(vizPath))
                return new Report { SourcePath = vizPath, Message = "파일이 없습니다: " + vizPath };
            return ReadStructure(File.ReadAllBytes(vizPath), vizPath);
        }

        /// <summary>
        /// Decides the format from the content, then builds the tree and the report. Any exception
        /// from the parsers, such as a short buffer, a CheckLength failure or an unsupported entity
        /// type, is caught below and turned into a failed report carrying the exception message.
        /// </summary>
        public Report ReadStructure(byte[] data, string sourceName)
        {
            Report report = new Report { SourcePath = sourceName };
            try
            {
                if (data == null || data.Length == 0)
                {
                    report.Message = "내용이 비어 있습니다.";
                    return report;
                }
                // 확장자와 무관하게 내용으로 gzip(1f 8b)/BST('BST' 아스키) 를 판별한다.
                if ((data.Length > 2 && data[0] == 0x1F && data[1] == 0x8B) ||
                    (data.Length > 4 && data[0] == 'B' && data[1] == 'S' && data[2] == 'T'))
                    return ReadStructureBst(data, report);
                // The first 14 bytes are read as ASCII and trailing NULs are trimmed before the
                // prefix test. Input shorter than 14 bytes throws here and ends in the catch as a
                // failed report.
                string magic = Encoding.ASCII.GetString(data, 0, 14).TrimEnd('\0');
                bool cfl = magic.StartsWith("cflmodelcache", StringComparison.Ordinal);
                bool sh = magic.StartsWith("shmodelcache", StringComparison.Ordinal);
                if (!cfl && !sh)
                {
                    report.Message = "VIZ 포맷이 아닙니다 (BST/cflmodelcache/shmodelcache 매직 불일치). 매직=" + magic;
                    return report;
                }
                // Fixed header fields after the magic: version at byte 16, TOC record size at 20,
                // TOC record count at 24, and the TOC's own file offset as a 64-bit value at 28.
                int version = BitConverter.ToInt32(data, 16);
                int tocSize = BitConverter.ToInt32(data, 20);
                int tocCount = BitConverter.ToInt32(data, 24);
                long tocOff = BitConverter.ToInt64(data, 28);
                report.Version = version;

                // Rejects a negative count, or a count whose records cannot fit in the file,
                // before anything is allocated. A tocSize of 0 is treated as 1 so the check still
                // bounds the count.
                CheckLength(tocCount, Math.Max(1, tocSize), data, 0);
                List<TocItem> tocList = new List<TocItem>(tocCount);
                Dictionary<uint, TocItem> toc = new Dictionary<uint, TocItem>();
                long p = tocOff + 12; // tocId(4) + tocSize(4) + tocCount(4)
                for (int i = 0; i < tocCount; i++)
                {
                    // Records are tocSize bytes apart, so any fields past the 24 bytes read here
                    // are stepped over. For example, with tocSize 32 and tocOff 1000, record 2
                    // starts at 1000 + 12 + 64 = 1076.
                    long po = p + (long)i * tocSize;
                    TocItem t = new TocItem
                    {
                        Type = BitConverter.ToUInt32(data, (int)po),
                        Position = BitConverter.ToInt64(data, (int)po + 8),
                        DataSize = BitConverter.ToInt32(data, (int)po + 16),
                        UncompSize = BitConverter.ToInt32(data, (int)po + 20)
                    };
                    tocList.Add(t);
                    // A later record with the same Type overwrites the earlier one in the
                    // dictionary. tocList keeps every record so body and mesh blocks can be
                    // addressed by TOC position.
                    toc[t.Type] = t;
                }

                // PropDic (CT_PropDic=10)은 구조와 분리된 블록이라
                // v2 구조블록도 이를 참조할 수 있으므로 아무 버전에서나 먼저 파싱한다.
                List<List<VizProp>> propDic = null;
                TocItem pdTi;
                if (toc.TryGetValue(CT_PropDic, out pdTi))
                    propDic = ParsePropDic(Inflate(data, pdTi));

                // cflmodelcache 이거나 version < 301: 구조 블록 하나에 ref-node 흐름 + 인라인 지오메트리.
                if (cfl || version < 301)
                {
                    // The v2 path needs only the Structure block. Its mesh data is reached through
                    // TOC positions stored per body.
                    if (!toc.ContainsKey(CT_Structure))
                    {
                        report.Message = "v2 Structure 블록이 없습니다.";
                        return report;
                    }
                    VizModel m3 = new VizModel { Version = version };
                    ParseStructureV2(Inflate(data, toc[CT_Structure]), version, data, tocList, m3, propDic);
                    // Roots are the tree nodes still lacking a parent after ParseStructureV2 has
                    // set parents from child lists. IsTreeNode keeps edge-block nodes out of the
                    // roots.
                    foreach (VizNode nd in m3.Nodes)
                        if (IsTreeNode(nd.Type) && nd.ParentId < 0) m3.Roots.Add(nd.Id);
                    report.Success = true; report.Model = m3;
                    report.NodeCount = m3.Nodes.Count;
                    report.AssemblyCount = m3.CountOf(EntAssembly);
                    report.PartCount = m3.CountOf(EntPart);
                    report.BodyCount = m3.CountOf(EntBody);
                    // A node counts as named when its decoded name is non-empty.
                    foreach (VizNode nd in m3.Nodes) if (nd.Name.Length > 0) report.NamedCount++;
                    report.MeshBlockCount = m3.MeshBlocks.Count;
                    report.TriSetCount = m3.TriSets.Count;
                    // Triangle totals are summed into a long from the 16-bit per-set counts.
                    foreach (VizTriSet ts in m3.TriSets) report.TriangleCount += ts.NTri;
                    report.Message = "완료 (v2)";
                    return report;
                }

                // v3 may carry the structure only in Structure(2) with no name/node/body blocks
                // (the unified format below). Only require the blocks the chosen format reads.
                if (!toc.ContainsKey(CT_Structure))
                {
                    report.Message = "Structure 블록이 없습니다 (지원 외 변형).";
                    return report;
                }
                // From here the model is v3. The layout is chosen by whether a NameStructure block
                // is present: if so, the legacy four-section layout is read, otherwise the unified
                // layout.
                VizModel m = new VizModel { Version = version };
                byte[] structRaw = Inflate(data, toc[CT_Structure]);
                if (toc.ContainsKey(CT_NameStructure))
                {
                    // 레거시 4섹션 포맷: Structure + 명칭/속성 + (Node/Body 블록).
                    ParseStructure(structRaw, m);
                    // Names are applied after the header pass because ParseNames walks model.Nodes
                    // in order and consumes each node's NameIndex bytes.
                    ParseNames(Inflate(data, toc[CT_NameStructure]), m);
                    TocItem nsTi;
                    // Node and body blocks are optional. Their colours and properties are matched
                    // to nodes by position, so they depend on model.Nodes keeping the header
                    // order.
                    if (toc.TryGetValue(CT_NodeStructure, out nsTi))
                        ParseNodeStructure(Inflate(data, nsTi), m, propDic);
                    TocItem bsTi;
                    if (toc.TryGetValue(CT_BodyStructure, out bsTi))
                        ParseBodyStructure(Inflate(data, bsTi), data, tocList, m);
                }
                else
                {
                    // 통일 포맷: 구조 블록 하나에 트리 + 명칭 + 노드/바디 데이터가 함께 들어있다.
                    ParseStructureV3Unified(structRaw, m, propDic);
                }

                // 부모/자식/루트 구성
                foreach (VizNode nd in m.Nodes)
                    if (IsTreeNode(nd.Type)) m.ById[nd.Id] = nd;

                // Every tree node is registered first, so a child may come before its parent in
                // Nodes. A node is attached only when its ParentId names a different registered
                // node. Negative, unknown or self-referencing parent ids make it a root.
                foreach (VizNode nd in m.Nodes)
                {
                    if (!IsTreeNode(nd.Type)) continue;
                    VizNode parent;
                    if (nd.ParentId >= 0 && nd.ParentId != nd.Id && m.ById.TryGetValue(nd.ParentId, out parent) && !ReferenceEquals(parent, nd))
                        parent.Children.Add(nd.Id);
                    else
                        m.Roots.Add(nd.Id);
                }

                // 메쉬 블록 (CT_MeshBlock)
                TocItem mbTi;
                // The mesh-block index block lists TOC positions. Out-of-range positions are
                // skipped, and every valid one is inflated and parsed in order. Because
                // ParseMeshBlockSub takes MeshBlockIndex from the current MeshBlocks count,
                // indices are global across all listed blocks.
                if (toc.TryGetValue(CT_MeshBlock, out mbTi))
                {
                    byte[] d = Inflate(data, mbTi);
                    int p0 = 0;
                    int n = ReadI32(d, ref p0);
                    for (int i = 0; i < n; i++)
                    {
                        int toc2 = ReadI32(d, ref p0);
                        if (toc2 < 0 || toc2 >= tocList.Count) continue;
                        ParseMeshBlockSub(Inflate(data, tocList[toc2]), version, m);
                    }
                }

                report.Success = true;
                report.Model = m;
                report.NodeCount = m.Nodes.Count;
                report.AssemblyCount = m.CountOf(EntAssembly);
                report.PartCount = m.CountOf(EntPart);
                report.BodyCount = m.CountOf(EntBody);
                foreach (VizNode nd in m.Nodes) if (nd.Name.Length > 0) report.NamedCount++;
                report.MeshBlockCount = m.MeshBlocks.Count;
                report.TriSetCount = m.TriSets.Count;
                foreach (VizTriSet ts in m.TriSets) report.TriangleCount += ts.NTri;
                report.Message = "완료";
                return report;
            }
            catch (Exception ex)
            {
                // Success is reset and Model is left unset. Version may already have been filled
                // from the header.
                report.Success = false;
                report.Message = ex.Message;
                return report;
            }
        }

        /// <summary>
        /// Reads the legacy structure block: unit, two skipped ints, the number of assembly lists
        /// and the number of parts. Then come the assembly lists, each prefixed by its own item
        /// count, and a flat run of part items. Every item is a fixed-size header item, so assCount
        /// counts lists, not assemblies.
        /// </summary>
        private static void ParseStructure(byte[] s, VizModel model)
        {
            int p = 0;
            model.Unit = ReadI32(s, ref p); // mm,um,cm,nm,inch
            ReadI32(s, ref p);
            ReadI32(s, ref p);
            int assCount = ReadI32(s, ref p);
            int partCount = ReadI32(s, ref p);
            int index = 0;
            for (int k2 = 0; k2 < assCount; k2++)
            {
                int n = ReadI32(s, ref p);
                for (int j = 0; j < n; j++)
                {
                    model.AddNode(ReadHeaderItem(s, ref p));
                    index++;
                }
            }
            for (int i = 0; i < partCount; i++)
            {
                model.AddNode(ReadHeaderItem(s, ref p));
                index++;
            }
        }

        /// <summary>
        /// Reads one 128-byte header item: id and type, 4 skipped bytes, the name length, 4 more
        /// skipped bytes, a 16-float transform, a 6-float box and five ints. Both v3 layouts use
        /// it, so changing any field size shifts every read that follows.
        /// </summary>
        private static VizNode ReadHeaderItem(byte[] s, ref int p)
        {
            VizNode n = new VizNode();
            n.Id = ReadI32(s, ref p);
            n.Type = ReadI32(s, ref p);
            p += 2; /*short displayed*/
            p += 2;
            n.NameIndex = ReadI32(s, ref p);
            p += 2; /*propFlag*/
            p += 2; /*owner*/
            n.Transform = new float[16];
            for (int i = 0; i < 16; i++) n.Transform[i] = ReadF32(s, ref p);
            n.Bbox = new float[6];
            for (int i = 0; i < 6; i++) n.Bbox[i] = ReadF32(s, ref p);
            n.ChildCount = ReadI32(s, ref p);
            n.ParentId = ReadI32(s, ref p);
            n.OrgNodeId = ReadI32(s, ref p);
            n.TocId = ReadI32(s, ref p);
            n.BType = ReadI32(s, ref p);
            return n;
        }

        /// <summary>
        /// Reads a list of length-prefixed byte buffers, then hands names out in sequence. Each
        /// node with NameIndex &gt; 0 takes the next NameIndex bytes of the current buffer, and the
        /// cursor moves to the next buffer once it reaches the end. For example, with one 10-byte
        /// buffer and nodes of length 4 and 6, the first gets bytes 0..3 and the second 4..9, after
        /// which the cursor rolls over.
        /// </summary>
        private static void ParseNames(byte[] n, VizModel model)
        {
            int p = 0;
            int bufCount = ReadI32(n, ref p);
            // Allows at least 4 bytes per buffer for its length prefix, so counts that cannot
            // possibly fit are rejected before the list is sized.
            CheckLength(bufCount, 4, n, p);
            List<byte[]> bufs = new List<byte[]>(bufCount);
            for (int i = 0; i < bufCount; i++)
            {
                int len = ReadI32(n, ref p);
                CheckLength(len, 1, n, p);
                byte[] b = new byte[len];
                Array.Copy(n, p, b, 0, len);
                p += len;
                bufs.Add(b);
            }
            if (bufs.Count == 0) return;
            int curPos = 0, curIndex = 0, curLen = bufs[0].Length;
            foreach (VizNode nd in model.Nodes)
            {
                if (nd.NameIndex <= 0) continue;
                int len = nd.NameIndex;
                // A name that would run past the buffer end is not decoded, but its length is
                // still consumed so later names stay aligned with their nodes.
                if (curIndex < bufs.Count && curPos + len <= bufs[curIndex].Length)
                    nd.Name = DecodeName(bufs[curIndex], curPos, len);
                curPos += len;
                if (curPos >= curLen)
                {
                    curPos = 0; curIndex++;
                    // Once the last buffer is used up, the index stays pinned to the last buffer
                    // instead of running past the list.
                    if (curIndex < bufs.Count) curLen = bufs[curIndex].Length; else curIndex = bufs.Count - 1;
                }
            }
        }

        /// <summary>
        /// Assembly, part and body entities form the tree. Edge-block nodes stay in Nodes but are
        /// not given parent links in the v3 pass and are never added to Roots.
        /// </summary>
        private static bool IsTreeNode(int type)
        {
            return type == EntAssembly || type == EntPart || type == EntBody;
        }

        /// <summary>
        /// Reads the shared property dictionary. It holds an entry count, and each entry has a
        /// 16-bit property count followed by, per property, a key string, key index, value string
        /// and value type. Nodes refer to an entry by its position in the returned list, and a
        /// negative count yields an empty entry.
        /// </summary>
        private static List<List<VizProp>> ParsePropDic(byte[] pd)
        {
            List<List<VizProp>> dic = new List<List<VizProp>>();
            int p = 0;
            int cnt = ReadI32(pd, ref p);
            for (int i = 0; i < cnt; i++)
            {
                short np = BitConverter.ToInt16(pd, p); p += 2;
                List<VizProp> list = new List<VizProp>(Math.Max(0, (int)np));
                for (int j = 0; j < np; j++)
                {
                    string key = ReadMbString(pd, ref p);
                    ushort keyIdx = BitConverter.ToUInt16(pd, p); p += 2;
                    string val = ReadMbString(pd, ref p);
                    ushort vType = BitConverter.ToUInt16(pd, p); p += 2;
                    list.Add(new VizProp { Key = key, Value = val, KeyIdx = keyIdx, Type = vType });
                }
                dic.Add(list);
            }
            return dic;
        }
        /// <summary>
        /// Appends rather than replaces, and the same VizProp objects are shared by every node that
        /// uses the entry. A null dictionary, an out-of-range index or an empty entry leaves the
        /// node untouched, so Props can stay null.
        /// </summary>
        private static void ApplyPropDic(VizNode nd, List<List<VizProp>> propDic, int propIndex)
        {
            if (propDic == null || propIndex < 0 || propIndex >= propDic.Count) return;
            List<VizProp> src = propDic[propIndex];
            if (src.Count == 0) return;
            if (nd.Props == null) nd.Props = new List<VizProp>(src.Count);
            nd.Props.AddRange(src);
        }

        // ---------------- v2 ('cflmodelcache' 또는 < v301) ----------------
        // 구조가 Structure(2) 통블록에 ref-node 흐름으로 직렬화돼 있고, 바디 메쉬는 TOC 인덱스로 가리키는 블록에 있다.
        private readonly Dictionary<uint, VizMeshBlockAccum> _v2Blocks = new Dictionary<uint, VizMeshBlockAccum>();
        /// <summary>
        /// _v2Blocks maps a packed RGBA key to the block currently being filled for that colour.
        /// This list keeps every block ever opened, including those replaced in the map after
        /// filling up. Only this list is used to copy bytes back into the model.
        /// </summary>
        private readonly List<VizMeshBlockAccum> _v2AllBlocks = new List<VizMeshBlockAccum>();
        /// <summary>
        /// Growing byte streams for one output mesh block. Index is its position in
        /// model.MeshBlocks. VertexCount and TriCount drive index remapping and the 0xFF7F split
        /// limit.
        /// </summary>
        private sealed class VizMeshBlockAccum
        {
            public int Index;
            public byte[] Rgba;
            public readonly MemoryStream Vn = new MemoryStream();
            public readonly MemoryStream Tri = new MemoryStream();
            public int VertexCount;
            public int TriCount;
        }

        /// <summary>
        /// Reads the v2 structure stream: unit, entity count, then typed entities in sequence.
        /// Assemblies and parts carry child id lists, bodies carry a TOC index for their mesh, ref
        /// nodes become assemblies, and edge blocks are stepped over. After all entities, parents
        /// are set from the collected child pairs. Each body's mesh block is then parsed into
        /// colour-grouped accumulators, whose bytes are copied into MeshBlocks at the end.
        /// </summary>
        private void ParseStructureV2(byte[] s, int version, byte[] fileData, List<TocItem> tocList, VizModel model, List<List<VizProp>> propDic)
        {
            // The accumulator state lives in the instance, so it is reset here to start each file
            // with no open colour blocks.
            _v2Blocks.Clear();
            _v2AllBlocks.Clear();
            int p = 0;
            model.Unit = ReadI32(s, ref p);
            int n = ReadI32(s, ref p);

            // 바디 id → 메쉬 데이터가 든 TOC 인덱스.
            Dictionary<int, int> bodyTocById = new Dictionary<int, int>();
            List<KeyValuePair<int, int>> childPairs = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < n; i++)
            {
                int eid = ReadI32(s, ref p);
                int et = ReadI32(s, ref p);
                // Two bytes after id and type are skipped for every entity type.
                p += 2;
                if (et == EntAssembly || et == EntPart)
                {
                    VizNode nd = new VizNode { Id = eid, Type = et, ParentId = -1 };
                    ReadNodeHeaderV2(s, ref p, version, nd, propDic);
                    int cc = ReadI32(s, ref p);
                    for (int j = 0; j < cc; j++)
                    {
                        int cid = ReadI32(s, ref p);
                        nd.Children.Add(cid);
                        childPairs.Add(new KeyValuePair<int, int>(eid, cid));
                    }
                    model.AddNode(nd);
                }
                else if (et == EntRefNode)
                {
                    // 외부 참조 노드: 그룹 노드로 보고 표시 타입은 ASSEMBLY.
                    {
                        VizNode refNode = new VizNode { Id = eid, Type = EntAssembly, ParentId = -1 };
                        ReadNodeHeaderV2(s, ref p, version, refNode, propDic);
                        // From version 0xD0 a ref node carries one extra int after its header,
                        // which is read and discarded.
                        if (version >= 0xD0) ReadI32(s, ref p);
                        model.AddNode(refNode);
                    }
                }
                else if (et == EntBody)
                {
                    // Each body field below exists only from its listed version threshold and
                    // appears in stream order, so these checks must stay in this sequence for the
                    // cursor to remain aligned.
                    if (version >= 0xD0) ReadI32(s, ref p);
                    VizNode nd = new VizNode { Id = eid, Type = EntBody, ParentId = -1 };
                    nd.Name = ReadWString(s, ref p);
                    if (version >= 0xCF) ReadI32(s, ref p);
                    // Colour bytes are stored as 0..255 and kept as 0..1 floats; for example, 200
                    // becomes about 0.784.
                    bool flagColor = s[p++] != 0;
                    if (flagColor)
                    {
                        nd.BodyColor = new float[4];
                        for (int k = 0; k < 4; k++) nd.BodyColor[k] = s[p + k] / 255f;
                        p += 4;
                    }
                    nd.Bbox = new float[6];
                    for (int k = 0; k < 6; k++) nd.Bbox[k] = ReadF32(s, ref p);
                    int tocIdx = -1;
                    if (version >= 0xC9) tocIdx = ReadI32(s, ref p);
                    if (version >= 0xCB)
                    {
                        // A one-byte flag; when it is nonzero, two more bytes follow and are
                        // skipped.
                        if (s[p++] != 0) p += 2;
                    }
                    if (version >= 0xCD)
                    {
                        // Metadata entries are each 4 skipped bytes, a length, and that many
                        // bytes, all discarded.
                        int nMd = BitConverter.ToUInt16(s, p); p += 2;
                        for (int k = 0; k < nMd; k++) { p += 4; int len = ReadI32(s, ref p); p += len; }
                    }
                    // Bodies without a TOC index (older versions leave it -1) still get a node,
                    // but no mesh.
                    if (tocIdx >= 0) bodyTocById[eid] = tocIdx;
                    model.AddNode(nd);
                }
                else if (et == EntEdgeBlock/*511*/)
                {
                    // An edge block is skipped as 8 bytes, a length-prefixed buffer and 4 more
                    // bytes.
                    p += 8;
                    int nBufLen = ReadI32(s, ref p);
                    p += nBufLen;
                    p += 4;

                    // 엣지 데이터는 건너뛰고 노드만 남긴다.
                    VizNode nd = new VizNode { Id = eid, Type = EntEdgeBlock, ParentId = -1 };
                    model.AddNode(nd);

                }
                else
                {
                    // Any other entity type stops the parse, since its size is unknown and the
                    // rest of the stream could not be aligned.
                    throw new NotSupportedException("v2 엔티티 타입 미지원: " + et + " (id " + eid + ", ver " + version + ")");
                }
            }
            // The first parent that lists a child wins; later listings of the same child leave
            // ParentId unchanged. The Children lists themselves keep every listed id.
            foreach (KeyValuePair<int, int> cp in childPairs)
            {
                VizNode ch;
                if (model.ById.TryGetValue(cp.Value, out ch) && ch.ParentId < 0) ch.ParentId = cp.Key;
            }

            // 바디별 메쉬 블록에서 meshBlock/triSet 을 추출합니다.
            foreach (KeyValuePair<int, int> bp in bodyTocById)
            {
                // Bodies are meshed only after all nodes exist, so ParseBodyMeshV2 can look up
                // each body's colour and parent.
                int bodyId = bp.Key;
                int tocIdx = bp.Value;
                // An out-of-range TOC index silently skips that body's mesh.
                if (tocIdx < 0 || tocIdx >= tocList.Count) continue;
                byte[] d = Inflate(fileData, tocList[tocIdx]);
                ParseBodyMeshV2(d, bodyId, model);
            }

            // meshBlock byte 스트림 ↔ 배열
            foreach (VizMeshBlockAccum acc in _v2AllBlocks)
            {
                // Only here are the streams turned into arrays. Until this step the VizMeshBlock
                // Vn and Tri arrays are null, so their counts read zero.
                VizMeshBlock mb = model.MeshBlocks[acc.Index];
                mb.Vn = acc.Vn.ToArray();
                mb.Tri = acc.Tri.ToArray();
            }
        }

        /// <summary>
        /// Reads a v2 assembly, part or ref-node header in an order set by the flag word: colour,
        /// transform, external link, properties, model metadata and extension. Then come the
        /// metadata entries (from 0xCD) and always a 6-float box. Each optional section is consumed
        /// even when discarded, so the cursor stays aligned.
        /// </summary>
        private void ReadNodeHeaderV2(byte[] s, ref int p, int version, VizNode nd, List<List<VizProp>> propDic)
        {
            nd.Name = ReadWString(s, ref p);
            ushort nFlag = BitConverter.ToUInt16(s, p); p += 2;
            // Node colour is 4 bytes scaled to 0..1.
            if ((nFlag & V2_AVHAF_COLOR) != 0) { nd.NodeColor = new float[4]; for (int i = 0; i < 4; i++) nd.NodeColor[i] = s[p + i] / 255f; p += 4; }
            if ((nFlag & V2_AVHAF_TRANSFORM) != 0) { nd.Transform = new float[16]; for (int i = 0; i < 16; i++) nd.Transform[i] = ReadF32(s, ref p); }
            if ((nFlag & V2_BSTAF_EXT_LINK) != 0) ReadWString(s, ref p);
            if ((nFlag & V2_AVHAF_PROPERTY) != 0)
            {
                // Property 블록: 인라인이 아니면 PropDic 인덱스
                bool flagProp = true;
                // From version 0xCA a byte says whether properties are inline; older streams are
                // always inline.
                if (version >= 0xCA) flagProp = s[p++] != 0;
                if (!flagProp)
                {
                    // Non-inline properties are a single int index into the shared dictionary.
                    int propIndex = ReadI32(s, ref p);
                    ApplyPropDic(nd, propDic, propIndex);
                }
                else if ((nFlag & V2_CFLAF_SAPARATED_NODE_PROP) != 0) { p += 8; }
                else
                {
                    // Inline properties are a 16-bit count, then key string, key index, value
                    // string and value type per entry. A count of zero or less leaves Props null.
                    short m = BitConverter.ToInt16(s, p); p += 2;
                    if (m > 0) nd.Props = new List<VizProp>(m);
                    for (int i = 0; i < m; i++)
                    {
                        string key = ReadMbString(s, ref p);
                        ushort keyIdx = BitConverter.ToUInt16(s, p); p += 2;
                        string val = ReadMbString(s, ref p);
                        ushort vType = BitConverter.ToUInt16(s, p); p += 2;
                        nd.Props.Add(new VizProp { Key = key, Value = val, KeyIdx = keyIdx, Type = vType });
                    }
                }
            }
            if ((nFlag & V2_CFLAF_MODEL_PROP) != 0)
            {
                // Model metadata pairs are UTF-16 strings appended as properties, with KeyIdx and
                // Type left at 0.
                int modelMeta = ReadI32(s, ref p);
                for (int i = 0; i < modelMeta; i++)
                {
                    string k = ReadWString(s, ref p);
                    string v = ReadWString(s, ref p);
                    if (nd.Props == null)
                    {
                        nd.Props = new List<VizProp>();
                    }
                    nd.Props.Add(new VizProp { Key = k, Value = v });
                }
            }
            // The node extension is a fixed 92-byte block, skipped.
            if ((nFlag & V2_CFLAF_NODE_EXT) != 0) p += 92;
            if (version >= 0xCD)
            {
                int n = BitConverter.ToUInt16(s, p); p += 2;
                for (int i = 0; i < n; i++) { p += 4; int len = ReadI32(s, ref p); p += len; }
            }
            nd.Bbox = new float[6];
            for (int i = 0; i < 6; i++) nd.Bbox[i] = ReadF32(s, ref p);
        }

        // 바디 블록 → 트라이앵글을 바이트스트림에
        private void ParseBodyMeshV2(byte[] s, int bodyPartId, VizModel model)
        {
            // Each triangle set in a body block is copied into the accumulator for its colour.
            // Sets with the same RGBA from any body share one output mesh block until it is full.
            int p = 0;
            int nTriSet = ReadI32(s, ref p);
            // The second header int is read and discarded.
            ReadI32(s, ref p);
            VizNode bodyNode;
            model.ById.TryGetValue(bodyPartId, out bodyNode);
            for (int ts = 0; ts < nTriSet; ts++)
            {
                // Per set: a flag, a 6-float box, vertex and triangle counts, an optional colour,
                // 15-byte vertices and 16-bit indices.
                uint flag = (uint)ReadI32(s, ref p);
                float[] bbox = new float[6];
                for (int i = 0; i < 6; i++) bbox[i] = ReadF32(s, ref p);
                ushort nVtx = BitConverter.ToUInt16(s, p); p += 2;
                ushort nTri = BitConverter.ToUInt16(s, p); p += 2;
                // An empty set still carries a colour flag byte, plus 4 colour bytes when the flag
                // is set. These are consumed before skipping so the next set is read in place.
                if (nVtx == 0 || nTri == 0) { if (s[p++] != 0) p += 4; continue; }
                // Colour priority: the set's own RGBA, else the body colour rounded to bytes with
                // alpha forced to 255, else light grey 200,200,200,255. For example, a body
                // channel of 0.5 gives (int)(127.5 + 0.5) = 128.
                byte[] matColor = new byte[] { 0xC8, 0xC8, 0xC8, 0xFF };
                if (s[p++] != 0) { matColor = new byte[] { s[p], s[p + 1], s[p + 2], s[p + 3] }; p += 4; }
                else if (bodyNode != null && bodyNode.BodyColor != null)
                {
                    matColor = new byte[]
                    {
                        (byte)(Math.Max(0, Math.Min(255, (int)(bodyNode.BodyColor[0] * 255 + 0.5f)))),
                        (byte)(Math.Max(0, Math.Min(255, (int)(bodyNode.BodyColor[1] * 255 + 0.5f)))),
                        (byte)(Math.Max(0, Math.Min(255, (int)(bodyNode.BodyColor[2] * 255 + 0.5f)))),
                        255
                    };
                }
                int vnBytes = nVtx * 15;
                // RGBA is packed little-endian into one key, so sets with identical colour bytes
                // land in the same accumulator.
                uint matKey = (uint)(matColor[0] | (matColor[1] << 8) | (matColor[2] << 16) | (matColor[3] << 24));
                VizMeshBlockAccum acc;
                // A new block is opened when no block exists for this colour, or when adding the
                // set would push vertices or triangles past 0xFF7F, which keeps remapped indices
                // within 16 bits. For example, a block at 65000 vertices receiving 600 more (65600
                // > 65407) starts a new block; the old one stays in _v2AllBlocks.
                if (!_v2Blocks.TryGetValue(matKey, out acc) ||
                    acc.VertexCount + nVtx > 0xFF7F || acc.TriCount + nTri > 0xFF7F)
                {
                    acc = new VizMeshBlockAccum { Index = model.MeshBlocks.Count, Rgba = matColor };
                    model.MeshBlocks.Add(new VizMeshBlock { Rgba = matColor });
                    _v2Blocks[matKey] = acc;
                    _v2AllBlocks.Add(acc);
                }
                int blockIndex = acc.Index;
                int vnBase = acc.VertexCount;
                // Vertices are copied verbatim, 15 bytes each.
                acc.Vn.Write(s, p, vnBytes);
                p += vnBytes;
                // 인덱스 변환: 블록 내 정점 기준(vnBase)으로 remap
                for (int i = 0; i < nTri * 3; i++)
                {
                    ushort idx = BitConverter.ToUInt16(s, p); p += 2;
                    // Indices are local to the set, so each is shifted by the block's vertex count
                    // before this set; with vnBase 100, index 5 becomes 105. Each result is
                    // written as two little-endian bytes.
                    ushort remapped = (ushort)(vnBase + idx);
                    acc.Tri.WriteByte((byte)remapped);
                    acc.Tri.WriteByte((byte)(remapped >> 8));
                }
                // VnIdx and TriIdx are byte offsets taken before the counters advance. For
                // example, the 101st vertex starts at byte 1500 and the 11th triangle at byte 60.
                VizTriSet ts2 = new VizTriSet
                {
                    MeshBlockIndex = blockIndex,
                    BodyId = bodyPartId,
                    PartId = bodyNode != null ? bodyNode.ParentId : -1,
                    VnIdx = (uint)(vnBase * 15),
                    TriIdx = (uint)(acc.TriCount * 6),
                    NVtx = nVtx,
                    NTri = nTri,
                    Flags = flag,
                    Bbox = bbox
                };
                // The counters advance only after the offsets are captured, which is what makes
                // those offsets the set's start positions.
                acc.VertexCount += nVtx;
                acc.TriCount += nTri;
                model.TriSets.Add(ts2);
                List<VizTriSet> list;
                if (!model.TriSetsByBody.TryGetValue(bodyPartId, out list)) { list = new List<VizTriSet>(); model.TriSetsByBody[bodyPartId] = list; }
                list.Add(ts2);
            }
        }

        /// <summary>
        /// Reads an Int32 character count followed by UTF-16LE code units, and trims trailing NULs.
        /// A count of 3 consumes 4 + 6 bytes; zero or negative consumes only the prefix.
        /// </summary>
        private static string ReadWString(byte[] s, ref int p)
        {
            int n = ReadI32(s, ref p);
            if (n <= 0) return string.Empty;
            string val = Encoding.Unicode.GetString(s, p, n * 2);
            p += n * 2;
            return val.TrimEnd('\0');
        }

        /// <summary>
        /// Reads an Int32 byte count followed by code page 949 bytes, and trims trailing NULs. On
        /// .NET Core, code page encodings such as 949 are only available once an encoding provider
        /// has been registered.
        /// </summary>
        private static string ReadMbString(byte[] s, ref int p)
        {
            int n = ReadI32(s, ref p);
            if (n <= 0) return string.Empty;
            string val = Encoding.GetEncoding(949).GetString(s, p, n);
            p += n;
            return val.TrimEnd('\0');
        }

        /// <summary>
        /// Reads the legacy node block: three counts, then 144-byte records grouped into
        /// assembly/part lists followed by body records, and after them variable-length property
        /// data. Records are matched to model.Nodes by position, up to the shorter of the two, and
        /// the property data is read in the same order.
        /// </summary>
        private static void ParseNodeStructure(byte[] s, VizModel model, List<List<VizProp>> propDic)
        {
            int p = 0;
            int nodeCount = ReadI32(s, ref p);
            int nAssPartlist = ReadI32(s, ref p);
            int nBodyStruct = ReadI32(s, ref p);
            int structCount = 0;
            // nodeCount is used only as a bound before sizing the offset list.
            CheckLength(nodeCount, 1, s, p);
            List<int> blockOffsets = new List<int>(nodeCount);
            for (int i = 0; i < nAssPartlist; i++)
            {
                int n = ReadI32(s, ref p);
                // Each list's records must fit in the remaining bytes. Their offsets are
                // remembered and the cursor jumps past them, so the property data starts right
                // after the last record.
                CheckLength(n, 144, s, p);
                for (int j = 0; j < n; j++)
                {
                    blockOffsets.Add(p);
                    p += 144;
                    structCount++;
                }
            }
            CheckLength(nBodyStruct, 144, s, p);
            for (int i = 0; i < nBodyStruct; i++)
            {
                blockOffsets.Add(p);
                p += 144;
                structCount++;
            }
            // Extra records or extra nodes are ignored; for example, 5 records and 4 nodes apply 4
            // records.
            int count = Math.Min(structCount, model.Nodes.Count);

            // 144바이트 레코드: 색상(0..15), 속성 사전 사용 여부/인덱스(20/24), 속성 수(40), 모델 속성 수(44).
            int[] frstPropPos = new int[count];
            int[] frstMdlPrpsPos = new int[count];
            for (int i = 0; i < count; i++)
            {
                int bo = blockOffsets[i];
                VizNode nd = model.Nodes[i];
                float r = BitConverter.ToSingle(s, bo + 0);
                float g = BitConverter.ToSingle(s, bo + 4);
                float b = BitConverter.ToSingle(s, bo + 8);
                float a = BitConverter.ToSingle(s, bo + 12);
                if (r != 0 || g != 0 || b != 0 || a != 0) nd.NodeColor = new float[] { r, g, b, a };
                // A zero at offset 20 means the node's properties come from the shared dictionary,
                // at the index stored at offset 24.
                if (BitConverter.ToInt32(s, bo + 20) == 0)
                    ApplyPropDic(nd, propDic, BitConverter.ToInt32(s, bo + 24));
                // Offsets 40 and 44 hold the counts of the node's own property entries and
                // model-property entries, which are consumed later in node order.
                frstPropPos[i] = BitConverter.ToInt32(s, bo + 40);
                frstMdlPrpsPos[i] = BitConverter.ToInt32(s, bo + 44);
            }
            // Property data is read only after all records, because it follows the last record in
            // the stream and each node's share is sized by its counts.
            for (int i = 0; i < count; i++)
                ReadNodeDataProps(s, ref p, model.Nodes[i], frstPropPos[i], frstMdlPrpsPos[i]);
        }

        // 노드별 속성 & 모델 속성 엔트리 (모델 속성은 건너뛴다).
        private static void ReadNodeDataProps(byte[] s, ref int p, VizNode nd, int nProps, int nModelProps)
        {
            // Entries are stored column-wise: all key lengths, all key bytes, all key indices, all
            // value lengths, all value bytes, then all value types. For nProps 2 that is 8 bytes
            // of key lengths, the keys, 4 bytes of indices, 8 bytes of value lengths, the values
            // and 4 bytes of types.
            if (nProps > 0)
            {
                int n = nProps;
                CheckLength(n, 4, s, p);
                int[] keyLen = new int[n];
                for (int j = 0; j < n; j++) keyLen[j] = ReadI32(s, ref p);
                string[] keyName = new string[n];
                for (int j = 0; j < n; j++) if (keyLen[j] > 0) { keyName[j] = DecodeName(s, p, keyLen[j]); p += keyLen[j]; } else keyName[j] = string.Empty;
                ushort[] keyIdx = new ushort[n];
                for (int j = 0; j < n; j++) { keyIdx[j] = BitConverter.ToUInt16(s, p); p += 2; }
                int[] valLen = new int[n];
                for (int j = 0; j < n; j++) valLen[j] = ReadI32(s, ref p);
                byte[][] valData = new byte[n][];
                for (int j = 0; j < n; j++)
                {
                    valData[j] = new byte[Math.Max(0, valLen[j])];
                    if (valLen[j] > 0) { Array.Copy(s, p, valData[j], 0, valLen[j]); p += valLen[j]; }
                }
                ushort[] valType = new ushort[n];
                for (int j = 0; j < n; j++) { valType[j] = BitConverter.ToUInt16(s, p); p += 2; }
                // A node's own properties replace any list set earlier from the shared dictionary.
                nd.Props = new List<VizProp>(n);
                for (int j = 0; j < n; j++)
                {
                    nd.Props.Add(new VizProp { Key = keyName[j], KeyIdx = keyIdx[j], Type = valType[j], Value = DecodePropValue(valData[j], valType[j]) });
                }
            }
            // Model properties use the same column layout without indices or types. Only their
            // lengths are read so the bytes can be skipped; negative lengths skip nothing.
            if (nModelProps > 0)
            {
                int m = nModelProps;
                CheckLength(m, 4, s, p);
                int[] kl = new int[m];
                for (int j = 0; j < m; j++) kl[j] = ReadI32(s, ref p);
                for (int j = 0; j < m; j++) p += Math.Max(0, kl[j]);
                int[] vl = new int[m];
                for (int j = 0; j < m; j++) vl[j] = ReadI32(s, ref p);
                for (int j = 0; j < m; j++) p += Math.Max(0, vl[j]);
            }
        }

        // 통일 포맷: 구조 블록 하나에
        // [트리][명칭 버퍼][노드 데이터 블록][바디 색상 블록][바디 메타 블록] 이 연속 직렬화돼 있다.
        private static void ParseStructureV3Unified(byte[] s, VizModel model, List<List<VizProp>> propDic)
        {
            // The sections are parsed strictly in stream order, because each one starts where the
            // previous one ended.
            int p = 0;
            model.Unit = ReadI32(s, ref p);
            ReadI32(s, ref p);
            // [1] 트리: 헤더 항목 개수 + 항목들
            {
                // Tree: a header item count followed by that many 128-byte header items.
                int headerCount = ReadI32(s, ref p);
                for (int a = 0; a < headerCount; a++)
                    model.AddNode(ReadHeaderItem(s, ref p));
            }
            // [2] 명칭 버퍼: 전체 길이 int + 데이터. 노드별 NameIndex 가 명칭 길이
            int nameBytes = ReadI32(s, ref p);
            // Names are laid end to end, and each node with NameIndex > 0 takes that many bytes in
            // node order. The main cursor jumps the whole buffer by nameBytes, so the later
            // sections start where the buffer ends whatever the names consume.
            int nameBase = p;
            p += nameBytes;
            int np = nameBase;
            foreach (VizNode nd in model.Nodes)
                if (nd.NameIndex > 0) { nd.Name = DecodeName(s, np, nd.NameIndex); np += nd.NameIndex; }

            // [3] 노드 데이터 블록: 144바이트 레코드 (노드 색상 + 속성 사전 인덱스 + 속성 수)
            int nData = ReadI32(s, ref p);
            // All nData records must fit in the block. Only the first min(nData, node count)
            // records are applied to nodes, but the counts at offsets 40 and 44 are kept for every
            // record.
            CheckLength(nData, 144, s, p);
            int count = Math.Min(nData, model.Nodes.Count);
            int[] varCPos = new int[nData];
            int[] varMdl = new int[nData];
            for (int j = 0; j < nData; j++)
            {
                int bo = p + j * 144;
                if (j < count)
                {
                    VizNode nd = model.Nodes[j];
                    float r = BitConverter.ToSingle(s, bo + 0);
                    float g = BitConverter.ToSingle(s, bo + 4);
                    float b = BitConverter.ToSingle(s, bo + 8);
                    float a = BitConverter.ToSingle(s, bo + 12);
                    if (r != 0 || g != 0 || b != 0 || a != 0) nd.NodeColor = new float[] { r, g, b, a };
                    if (BitConverter.ToInt32(s, bo + 20) == 0)
                        ApplyPropDic(nd, propDic, BitConverter.ToInt32(s, bo + 24));
                }
                varCPos[j] = BitConverter.ToInt32(s, bo + 40);
                varMdl[j] = BitConverter.ToInt32(s, bo + 44);
            }
            // The cursor skips the records as one block and lands on the property data that
            // follows them.
            p += nData * 144;
            // [3b] 노드별 속성 & 모델 속성 엔트리
            for (int i = 0; i < count; i++) ReadNodeDataProps(s, ref p, model.Nodes[i], varCPos[i], varMdl[i]);

            // [4] 바디 색상 블록: 길이만큼 건너뜀
            int nBodyColor = ReadI32(s, ref p);
            // The body colour block is skipped by its length; a negative length skips nothing.
            p += Math.Max(0, nBodyColor);

            // [5] 바디 메타 블록: 304바이트 레코드 (색상 존재 플래그 + RGBA float)
            int nBodyMeta = ReadI32(s, ref p);
            // Body meta records are 304 bytes each and matched to nodes by position. A nonzero
            // byte at offset 4 marks a float RGBA at offsets 8 to 20, and a colour with a NaN in
            // red, green or blue is ignored.
            int bmCount = Math.Min(nBodyMeta, model.Nodes.Count);
            for (int j = 0; j < bmCount; j++)
            {
                int bo = p + j * 304;
                if (s[bo + 4] != 0)
                {
                    float r = BitConverter.ToSingle(s, bo + 8);
                    float g = BitConverter.ToSingle(s, bo + 12);
                    float b = BitConverter.ToSingle(s, bo + 16);
                    float a = BitConverter.ToSingle(s, bo + 20);
                    if (!float.IsNaN(r) && !float.IsNaN(g) && !float.IsNaN(b)) model.Nodes[j].BodyColor = new float[] { r, g, b, a };
                }
            }
        }

        // 속성 값 디코드: 타입 1 = int, 2 = float, 그 외는 문자열.
        private static string DecodePropValue(byte[] raw, ushort type)
        {
            // Null or empty data gives an empty string, and so do numeric types shorter than 4
            // bytes. Numbers are formatted with the current culture, so a float's decimal
            // separator follows the running thread's culture.
            if (raw == null || raw.Length == 0) return string.Empty;
            switch (type)
            {
                case 1: if (raw.Length >= 4) return BitConverter.ToInt32(raw, 0).ToString(); return string.Empty;
                case 2: if (raw.Length >= 4) return BitConverter.ToSingle(raw, 0).ToString(); return string.Empty;
                default: return DecodeName(raw, 0, raw.Length);
            }
        }

        // 레거시 4섹션 포맷의 바디 블록: TOC 인덱스로 가리키는 블록들의 304바이트 레코드와
        // 본문에 붙은 304바이트 레코드에서 바디 색상을 읽는다.
        private static void ParseBodyStructure(byte[] s, byte[] fileData, List<TocItem> tocList, VizModel model)
        {
            // Header: the number of referenced TOC blocks, two ints, and the number of 304-byte
            // records stored in this block itself.
            int p = 0;
            int nBlocks = ReadI32(s, ref p);
            int expected = ReadI32(s, ref p);
            ReadI32(s, ref p);
            int rootCount = ReadI32(s, ref p);
            List<KeyValuePair<byte[], int>> items = new List<KeyValuePair<byte[], int>>(); // (block, offset)
            for (int b = 0; b < nBlocks; b++)
            {
                // Each referenced block is found by TOC position, and out-of-range positions are
                // skipped.
                int order = ReadI32(s, ref p);
                if (order < 0 || order >= tocList.Count) continue;
                byte[] data2 = Inflate(fileData, tocList[order]);
                int q = 0;
                // A referenced block holds groups, each a record count followed by that many
                // 304-byte records. Only each record's buffer and offset are kept, so colours can
                // be read in one pass afterwards.
                int bc2 = ReadI32(data2, ref q);
                for (int i = 0; i < bc2; i++)
                {
                    int nd = ReadI32(data2, ref q);
                    CheckLength(nd, 304, data2, q);
                    for (int j = 0; j < nd; j++) { items.Add(new KeyValuePair<byte[], int>(data2, q)); q += 304; }
                }
            }
            // 본문에 붙은 304바이트 레코드
            CheckLength(rootCount, 304, s, p);
            // Records stored in this block come after all referenced-block records in the matching
            // order.
            for (int i = 0; i < rootCount; i++) { items.Add(new KeyValuePair<byte[], int>(s, p)); p += 304; }
            // Record i colours node i, up to the shorter of the two lists. The flag byte and float
            // layout are the same as in the unified parser's body meta records.
            int count = Math.Min(items.Count, model.Nodes.Count);
            for (int i = 0; i < count; i++)
            {
                byte[] d = items[i].Key;
                int q = items[i].Value;
                if (d[q + 4] != 0)
                {
                    float r = BitConverter.ToSingle(d, q + 8);
                    float g = BitConverter.ToSingle(d, q + 12);
                    float b = BitConverter.ToSingle(d, q + 16);
                    float a = BitConverter.ToSingle(d, q + 20);
                    if (!float.IsNaN(r) && !float.IsNaN(g) && !float.IsNaN(b)) model.Nodes[i].BodyColor = new float[] { r, g, b, a };
                }
            }
        }

        // /////////////////////////////////////////////////////////
        // # 명칭 decode
        // /////////////////////////////////////////////////////////
        private static string DecodeName(byte[] buf, int pos, int len)
        {
            // Picks the encoding from the content: any zero byte with an even length is read as
            // UTF-16LE, otherwise as code page 949. For example, "A" in UTF-16 is 41 00, which
            // contains a zero and has length 2. An odd-length span containing a zero is still
            // decoded as code page 949.
            bool hasNull = false;
            for (int i = 0; i < len; i++) if (buf[pos + i] == 0) { hasNull = true; break; }
            if (hasNull && (len & 1) == 0)
                return Encoding.Unicode.GetString(buf, pos, len).TrimEnd('\0');
            return Encoding.GetEncoding(949).GetString(buf, pos, len).TrimEnd('\0');
        }

        private static void ParseMeshBlockSub(byte[] s, int version, VizModel model)
        {
            // Reads prebuilt mesh blocks. Each has RGBA, vertex and index byte lengths with their
            // data, then its triangle sets. Sets bring their own offsets and counts, used
            // unchanged, and get MeshBlockIndex from the block's position in the model.
            int p = 0;
            int n = ReadI32(s, ref p);
            for (int i = 0; i < n; i++)
            {
                VizMeshBlock mb = new VizMeshBlock();
                Array.Copy(s, p, mb.Rgba, 0, 4);
                p += 4;
                int vnLen = ReadI32(s, ref p);
                int triLen = ReadI32(s, ref p);
                // Each length is bounded by the remaining bytes before its array is allocated.
                CheckLength(vnLen, 1, s, p);
                mb.Vn = new byte[vnLen];
                Array.Copy(s, p, mb.Vn, 0, vnLen);
                p += vnLen;
                CheckLength(triLen, 1, s, p);
                mb.Tri = new byte[triLen];
                Array.Copy(s, p, mb.Tri, 0, triLen);
                p += triLen;
                int blockIndex = model.MeshBlocks.Count;
                model.MeshBlocks.Add(mb);

                int triSetCount = ReadI32(s, ref p);
                for (int k = 0; k < triSetCount; k++)
                {
                    VizTriSet ts = new VizTriSet { MeshBlockIndex = blockIndex };
                    ts.Flags = (uint)ReadI32(s, ref p);
                    ts.PartId = ReadI32(s, ref p);
                    ts.BodyId = ReadI32(s, ref p);
                    ts.VnIdx = (uint)ReadI32(s, ref p);
                    ts.TriIdx = (uint)ReadI32(s, ref p);
                    ts.NVtx = BitConverter.ToUInt16(s, p); p += 2;
                    ts.NTri = BitConverter.ToUInt16(s, p); p += 2;
                    for (int j = 0; j < 6; j++) ts.Bbox[j] = ReadF32(s, ref p);
                    // Sets carry a trailing face id only when the file version is above 303. This
                    // changes the set record size, so the version decides how the following bytes
                    // are read.
                    if (version > 303) ts.FaceId = ReadI32(s, ref p);
                    model.TriSets.Add(ts);
                    List<VizTriSet> list;
                    if (!model.TriSetsByBody.TryGetValue(ts.BodyId, out list))
                    {
                        list = new List<VizTriSet>();
                        model.TriSetsByBody[ts.BodyId] = list;
                    }
                    list.Add(ts);
                }
            }
        }

        private static byte[] Inflate(byte[] data, TocItem ti)
        {
            // Bounds the stored block before reading it. A block counts as zlib when its first
            // byte is 0x78 and its second is 0x01, 0x9C or 0xDA; anything else is returned as a
            // plain copy.
            CheckLength(ti.DataSize, 1, data, ti.Position);
            bool looksLikeZlib = ti.DataSize >= 2 && data[ti.Position] == 0x78 &&
                (data[ti.Position + 1] == 0x9C || data[ti.Position + 1] == 0xDA || data[ti.Position + 1] == 0x01);
            if (!looksLikeZlib) // 비압축
            {
                byte[] raw = new byte[ti.DataSize];
                Array.Copy(data, ti.Position, raw, 0, ti.DataSize);
                return raw;
            }
            // The 2-byte zlib header is skipped and the rest is fed to a raw DeflateStream.
            // UncompSize only presizes the output buffer; the result is whatever the stream
            // yields.
            using (MemoryStream ms = new MemoryStream(data, (int)ti.Position + 2, ti.DataSize - 2))
            using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Decompress))
            using (MemoryStream outMs = new MemoryStream(ti.UncompSize > 0 ? ti.UncompSize : 0))
            {
                ds.CopyTo(outMs);
                return outMs.ToArray();
            }
        }

        /// <summary>
        /// One TOC record: block type, absolute file position, stored size and uncompressed size. A
        /// non-positive uncompressed size just leaves the output buffer unpresized.
        /// </summary>
        private struct TocItem
        {
            public uint Type;
            public long Position;
            public int DataSize;
            public int UncompSize;
        }

        /// <summary>
        /// BitConverter reads in host byte order, and reading past the end throws. The cursor
        /// advances by 4.
        /// </summary>
        private static int ReadI32(byte[] b, ref int p)
        {
            int v = BitConverter.ToInt32(b, p);
            p += 4;
            return v;
        }

        // count 개 × unit 바이트가 p 위치부터 버퍼 안에 들어가는지 확인한다.
        private static void CheckLength(long count, long unit, byte[] s, long p)
        {
            // The product is computed in long so count × unit cannot overflow; for example, count
            // 1000 with unit 144 needs 144000 bytes from p.
            if (count < 0 || count * unit > s.Length - p)
                throw new InvalidDataException("데이터 길이가 블록 범위를 벗어났습니다.");
        }

        /// <summary>
        /// Same host-order rule and 4-byte advance as ReadI32.
        /// </summary>
        private static float ReadF32(byte[] b, ref int p)
        {
            float v = BitConverter.ToSingle(b, p);
            p += 4;
            return v;
        }

        // ---------------- VIZX 쓰기 ----------------
        //
        // 파서 출력(VizModel)을 VIZX 로 재배열합니다.
        // 블록: [씬][메쉬 데이터][메쉬 스켈레톤][노드 스켈레톤][명칭 문자열][노드 속성].
        // 메쉬 데이터의 각 정점은 19바이트 = 정점/노멀(15) + 색상(4, RGBA).

        public Report Convert(string vizPath, string vizxPath)
        {
            // Reads the file, then writes VIZX titled with the input file name minus its
            // extension. A failed read comes back unchanged.
            Report report = WriteConverted(ReadStructure(vizPath), vizxPath, Path.GetFileNameWithoutExtension(vizPath));
            return report;
        }

        public Report Convert(byte[] data, string vizxPath, string title)
        {
            // The title serves both as the report's source name and as the model name in the
            // output.
            return WriteConverted(ReadStructure(data, title), vizxPath, title);
        }

        private static Report WriteConverted(Report report, string vizxPath, string title)
        {
            // A failed read is passed through without touching the output path. A write error
            // keeps the read totals but marks the report failed.
            if (!report.Success) return report;
            try
            {
                WriteVizx(report.Model, vizxPath, title);
                report.Message = "변환 완료: " + vizxPath;
                return report;
            }
            catch (Exception ex)
            {
                report.Success = false;
                report.Message = "VIZX 쓰기 실패: " + ex.Message;
                return report;
            }
        }

        private static void WriteVizx(VizModel model, string vizxPath, string title)
        {
            // 노드 인덱스(pre-order) 고정 → 명칭 버퍼 순서와 동일
            List<VizNode> order = new List<VizNode>();
            // Index 0 is reserved for a virtual model root (the null entry), so real nodes start
            // at 1, in pre-order from each root in Roots order. newIndexOf maps a source id to
            // that index and is used for parent links, strides and triangle-set ownership.
            Dictionary<int, uint> newIndexOf = new Dictionary<int, uint>();
            order.Add(null);
            foreach (int rootId in model.Roots)
                CollectPreorder(model, rootId, order, newIndexOf);
            uint[] strideOf = new uint[order.Count];
            // Strides are computed bottom-up over the same order.
            ComputeStrides(model, order, newIndexOf, strideOf);

            // 명칭 문자열 사전 빌드(스켈레톤 인덱스 확정용)
            Dictionary<string, uint> stringIndexOf = new Dictionary<string, uint>();
            List<string> strings = new List<string>();
            // Interns strings so each distinct name is stored once, with indices assigned in
            // first-use order. The title is interned first and so gets index 0; interning it again
            // for the root later returns the same index.
            Func<string, uint> internString = delegate(string s)
            {
                uint idx;
                if (stringIndexOf.TryGetValue(s, out idx)) return idx;
                idx = (uint)strings.Count;
                strings.Add(s);
                stringIndexOf[s] = idx;
                return idx;
            };
            internString(title ?? "Model");

            // Per body id, the (mesh block, set position) pairs that BuildNodeSkeleton writes
            // under that body's node.
            Dictionary<int, List<KeyValuePair<uint, uint>>> elemsByBody = new Dictionary<int, List<KeyValuePair<uint, uint>>>();

            List<byte[]> groupBlobs = new List<byte[]>();
            List<float[]> groupMeta = new List<float[]>();
            // One zstd compressor at level 15 is reused for every block.
            using (ZstdSharp.Compressor groupComp = new ZstdSharp.Compressor(15))
            {
                for (int mi = 0; mi < model.MeshBlocks.Count; mi++)
                {
                    VizMeshBlock mb = model.MeshBlocks[mi];
                    // Sets are gathered by scanning all triangle sets for each block, which keeps
                    // their source order.
                    List<VizTriSet> sets = new List<VizTriSet>();
                    foreach (VizTriSet fs in model.TriSets)
                        if (fs.MeshBlockIndex == mi) sets.Add(fs);
                    int vc = mb.VertexCount;
                    int nIdx = mb.TriangleCount * 3;

                    // [헤더 21][트라이앵글 셋 16 × n][인덱스][정점 19 × vc]
                    int hdr = 21;
                    // Blob layout: a 21-byte header (index start, vertex start, index count, a
                    // flag byte, vertex count, set count), 16 bytes per set, the index bytes as
                    // is, then 19-byte vertices. With 2 sets, 12 index bytes and 4 vertices this
                    // is 21 + 32 + 12 + 76 = 141 bytes, with indices at 53 and vertices at 65.
                    int setSize = 16;
                    int triBytes = mb.Tri.Length;
                    byte[] blob = new byte[hdr + sets.Count * setSize + triBytes + vc * 19];
                    int triStart = hdr + sets.Count * setSize;
                    int vnStart = triStart + triBytes;
                    WriteI32(blob, 0, triStart);
                    WriteI32(blob, 4, vnStart);
                    WriteI32(blob, 8, nIdx);          // nTriIndex
                    blob[12] = 1;                     // 정점 버퍼 타입 플래그
                    WriteI32(blob, 13, vc);
                    WriteI32(blob, 17, sets.Count);
                    // The block box starts inverted and is widened by each set's box. A block with
                    // no sets gets an all-zero box further down.
                    float[] blockBbox = new float[] { float.MaxValue, float.MaxValue, float.MaxValue,
                        float.MinValue, float.MinValue, float.MinValue };
                    for (int i = 0; i < sets.Count; i++)
                    {
                        VizTriSet ts = sets[i];
                        int so = hdr + i * setSize;
                        uint rgbaKey;
                        // The first set field is the owning body's new pre-order index. A body
                        // outside the numbered tree leaves it 0, the virtual root.
                        newIndexOf.TryGetValue(ts.BodyId, out rgbaKey);
                        WriteI32(blob, so + 0, (int)rgbaKey);
                        WriteI32(blob, so + 4, 0);                 // PmiSetIndex
                        // Set start and length are written as TriIdx as stored and three indices
                        // per triangle.
                        WriteI32(blob, so + 8, (int)ts.TriIdx);
                        WriteI32(blob, so + 12, ts.NTri * 3);
                        for (int j = 0; j < 3; j++)
                        {
                            if (ts.Bbox[j] < blockBbox[j]) blockBbox[j] = ts.Bbox[j];
                            if (ts.Bbox[3 + j] > blockBbox[3 + j]) blockBbox[3 + j] = ts.Bbox[3 + j];
                        }
                        List<KeyValuePair<uint, uint>> elems;
                        if (!elemsByBody.TryGetValue(ts.BodyId, out elems))
                        {
                            elems = new List<KeyValuePair<uint, uint>>();
                            elemsByBody[ts.BodyId] = elems;
                        }
                        // Records that this body owns set i of block mi.
                        elems.Add(new KeyValuePair<uint, uint>((uint)mi, (uint)i));
                    }
                    Array.Copy(mb.Tri, 0, blob, triStart, triBytes);
                    // Each 15-byte vertex is followed by the block's RGBA, so every vertex in a
                    // block gets the same colour.
                    for (int v = 0; v < vc; v++)
                    {
                        int vnOfs = v * 15;
                        int dst = vnStart + v * 19;
                        Array.Copy(mb.Vn, vnOfs, blob, dst, 15);
                        blob[dst + 15] = mb.Rgba[0];
                        blob[dst + 16] = mb.Rgba[1];
                        blob[dst + 17] = mb.Rgba[2];
                        blob[dst + 18] = mb.Rgba[3];
                    }
                    // Only the compressed bytes are kept, and their lengths become the
                    // mesh-skeleton lengths.
                    groupBlobs.Add(groupComp.Wrap(blob).ToArray());
                    if (sets.Count == 0) blockBbox = new float[] { 0, 0, 0, 0, 0, 0 };
                    groupMeta.Add(blockBbox);
                }
            }
            long[] groupOffsets;
            // Compressed blobs are laid end to end. Their offsets, relative to the start of the
            // mesh-data block, go into the mesh skeleton.
            byte[] concatBlobs = ConcatBlobs(groupBlobs, out groupOffsets);
            byte[] meshSkeleton = BuildMeshSkeleton(groupBlobs, groupOffsets, groupMeta);
            byte[] nodeStructure = BuildNodeSkeleton(model, order, newIndexOf, strideOf, elemsByBody, internString, title);
            byte[] nodeString = BuildNodeString(strings);
            byte[] nodeAttribute = BuildNodeAttribute(order);
            byte[] scenePart = BuildScene(title);
            // FileMode.Create truncates an existing file at the path.
            using (FileStream fs = new FileStream(vizxPath, FileMode.Create, FileAccess.Write, FileShare.None))
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                // An 84-byte header with the ASCII magic at 0, 65537 (0x00010001) at 16 and 3 at
                // 20, the rest zero; a zero int follows it.
                byte[] head = new byte[84];
                head[0] = 0x56; head[1] = 0x49; head[2] = 0x5A; head[3] = 0x58; // "VIZX"
                WriteI32(head, 16, 65537); // 버전
                WriteI32(head, 20, 3);
                bw.Write(head);
                bw.Write(0); // reserved

                // 블록 디렉터리: {id, type, ver, offset, length}
                var skelEntries = new[]
                {
                    new { Id = 7u, Type = 0x0000000Au, Ver = 0x00030001u, Data = scenePart },      // 씬
                    new { Id = 5u, Type = 0x0000008Cu, Ver = 0x00010001u, Data = concatBlobs },    // 메쉬 데이터
                    new { Id = 4u, Type = 0x00000082u, Ver = 0x00010001u, Data = meshSkeleton },   // 메쉬 스켈레톤
                    new { Id = 1u, Type = 0x00000064u, Ver = 0x00020001u, Data = nodeStructure },  // Struct
                    new { Id = 2u, Type = 0x0000006Eu, Ver = 0x00010001u, Data = nodeString },     // String
                    new { Id = 3u, Type = 0x00000078u, Ver = 0x00010001u, Data = nodeAttribute },  // Attr
                };
                // Directory: the entry count, then 28 bytes per entry (three uints and two
                // ulongs).
                bw.Write((uint)skelEntries.Length);

                // 디렉터리 자리를 비워 두고 데이터 먼저 쓴 뒤 오프셋을 채운다
                long dirPos = fs.Position;
                // The directory space is skipped first because offsets are only known after the
                // data is written; the stream is then rewound to fill it. Offsets are absolute
                // file positions, so the first block starts at 84 + 4 + 4 + 6 × 28 = 260.
                fs.Seek(skelEntries.Length * 28, SeekOrigin.Current);
                long[] skelOffsets = new long[skelEntries.Length];
                for (int i = 0; i < skelEntries.Length; i++)
                {
                    skelOffsets[i] = fs.Position;
                    bw.Write(skelEntries[i].Data);
                }
                fs.Seek(dirPos, SeekOrigin.Begin);
                for (int i = 0; i < skelEntries.Length; i++)
                {
                    var e = skelEntries[i];
                    bw.Write(e.Id);
                    bw.Write(e.Type);
                    bw.Write(e.Ver);
                    bw.Write((ulong)skelOffsets[i]);
                    bw.Write((ulong)e.Data.Length);
                }
            }
        }

        // 원본 트리 순서를 유지하도록 preorder로 순서 확정, newIndexOf 는 트라이앵글 셋 연결 출력
        private static void CollectPreorder(VizModel model, int id, List<VizNode> order, Dictionary<int, uint> newIndexOf)
        {
            VizNode node;
            // An id missing from ById ends that branch, and an id already numbered is skipped. A
            // node listed under two parents is therefore numbered once, under the first one
            // reached.
            if (!model.ById.TryGetValue(id, out node)) return;
            if (newIndexOf.ContainsKey(id)) return;
            newIndexOf[id] = (uint)order.Count;
            order.Add(node);
            // Recursion depth equals tree depth.
            foreach (int c in node.Children) CollectPreorder(model, c, order, newIndexOf);
        }

        private static void ComputeStrides(VizModel model, List<VizNode> order, Dictionary<int, uint> newIndexOf, uint[] strideOf)
        {
            // Walks pre-order indices backwards so every child's stride is known before its
            // parent's. A node's stride is 1 plus its numbered children's strides, i.e. its
            // subtree size, so a part with two childless bodies gets 3. Index 0 then gets the
            // total entry count.
            for (int i = order.Count - 1; i >= 1; i--)
            {
                uint s = 1;
                foreach (int cid in order[i].Children)
                {
                    uint ci;
                    if (newIndexOf.TryGetValue(cid, out ci)) s += strideOf[ci];
                }
                strideOf[i] = s;
            }
            strideOf[0] = (uint)order.Count;
        }

        private static byte[] BuildNodeSkeleton(VizModel model, List<VizNode> order, Dictionary<int, uint> newIndexOf,
             uint[] strideOf, Dictionary<int, List<KeyValuePair<uint, uint>>> elemsByBody, Func<string, uint> internString,
             string title)
        {
            // 행렬 테이블: 단위행렬은 색인 0
            List<float[]> matrices = new List<float[]>();
            // The matrix table is deduplicated by exact float text. Entry 0 is the identity, so
            // nodes without a real transform point there.
            matrices.Add(IdentityMatrix());
            Dictionary<string, uint> matrixIndexOf = new Dictionary<string, uint>();
            matrixIndexOf[MatrixKey(matrices[0])] = 0;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // Record per node: parent, name string, flag, stride, matrix index, a zero, 4
                // colour floats, 6 box floats, then an element count and (block, set) pairs. The
                // matrix table follows after all records.
                w.Write((uint)order.Count);
                for (int i = 0; i < order.Count; i++)
                {
                    VizNode nd = order[i];
                    uint parent = 0;
                    uint strIdx, flag;
                    uint matIdx = 0;
                    float[] bbox;
                    List<KeyValuePair<uint, uint>> elems = null;
                    if (i == 0) // 가상 루트(모델 1개)
                    {
                        strIdx = internString(title ?? "Model");
                        // The virtual root takes the model title, flag 1 and a box spanning every
                        // triangle set.
                        flag = 0x0001;
                        bbox = ComputeModelBbox(model);
                    }
                    else
                    {
                        // A parent outside the pre-order map falls back to 0, the virtual root.
                        parent = 0;
                        uint pi;
                        if (nd.ParentId >= 0 && newIndexOf.TryGetValue(nd.ParentId, out pi)) parent = pi;
                        strIdx = internString(nd.Name ?? string.Empty);
                        // 노드 타입: ASSEMBLY→0x00, PART→0x01, BODY→0x02
                        uint uNodeType = nd.Type == EntAssembly ? 0U : (nd.Type == EntPart ? 1U : (nd.Type == EntBody ? 2U : 0U));
                        // Bit 0 is always set, with the type code above it: assembly gives 1, part
                        // 3 and body 5. Other types are written as assemblies.
                        flag = 0x0001 | (uNodeType << 1);
                        bbox = nd.Bbox;
                        elemsByBody.TryGetValue(nd.Id, out elems);
                        // Null, all-zero and identity transforms all map to matrix 0.
                        if (nd.Transform != null && !IsZero(nd.Transform) && !IsIdentity(nd.Transform))
                        {
                            string key = MatrixKey(nd.Transform);
                            if (!matrixIndexOf.TryGetValue(key, out matIdx))
                            {
                                matIdx = (uint)matrices.Count;
                                matrices.Add(nd.Transform);
                                matrixIndexOf[key] = matIdx;
                            }
                        }
                    }
                    // 바디 색상 우선, 없으면 노드 색상
                    float[] vc = nd != null ? (nd.BodyColor ?? nd.NodeColor) : null;
                    w.Write(parent);
                    w.Write(strIdx);
                    w.Write(flag);
                    w.Write(strideOf[i]);
                    w.Write(matIdx);
                    w.Write((uint)0); // propertyFlag
                    if (vc != null) { w.Write(vc[0]); w.Write(vc[1]); w.Write(vc[2]); w.Write(vc.Length > 3 && vc[3] > 0 ? vc[3] : 1f); }
                    else { w.Write(-1f); w.Write(-1f); w.Write(-1f); w.Write(-1f); }
                    // A box of any length other than 6 is written as six zeros.
                    for (int b = 0; b < 6; b++) w.Write(bbox != null && bbox.Length == 6 ? bbox[b] : 0f);
                    if (elems == null) { w.Write((uint)0); }
                    else
                    {
                        w.Write((uint)elems.Count);
                        foreach (KeyValuePair<uint, uint> e in elems) { w.Write(e.Key); w.Write(e.Value); }
                    }
                }
                // The matrix table follows every node record, 64 bytes per matrix, with the
                // identity first.
                w.Write((uint)matrices.Count);
                foreach (float[] m in matrices)
                    for (int b = 0; b < 16; b++) w.Write(m[b]);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns a fresh array on each call, so callers may keep it.
        /// </summary>
        private static float[] IdentityMatrix() { float[] m = new float[16]; m[0] = m[5] = m[10] = m[15] = 1; return m; }

        private static bool IsIdentity(float[] m)
        {
            // Diagonal entries are those whose index is divisible by 5 (0, 5, 10, 15), checked
            // with tolerance 1e-6. Null or wrong-size arrays count as identity.
            if (m == null || m.Length != 16) return true;
            for (int i = 0; i < 16; i++) { float e = (i % 5 == 0) ? 1f : 0f; if (Math.Abs(m[i] - e) > 1e-6f) return false; }
            return true;
        }

        // 0 행렬은 단위행렬(색인 0)로 취급
        private static bool IsZero(float[] m)
        {
            // Every entry is checked with tolerance 1e-9; null or wrong-size arrays also count as
            // zero.
            if (m == null || m.Length != 16) return true;
            for (int i = 0; i < 16; i++) if (Math.Abs(m[i]) > 1e-9f) return false;
            return true;
        }

        private static string MatrixKey(float[] m)
        {
            // Round-trip ("R") formatting keeps distinct floats distinct, so only matrices with
            // equal printed values share a table entry.
            StringBuilder sb = new StringBuilder(16 * 9);
            for (int i = 0; i < 16; i++) sb.Append(m[i].ToString("R")).Append(',');
            return sb.ToString();
        }

        private static float[] ComputeModelBbox(VizModel model)
        {
            float[] bb = new float[] { float.MaxValue, float.MaxValue, float.MaxValue,
                float.MinValue, float.MinValue, float.MinValue };
            // Union of every triangle set's box. With no sets the result is all zeros rather than
            // the inverted start values.
            bool any = false;
            foreach (VizTriSet ts in model.TriSets)
            {
                any = true;
                for (int j = 0; j < 3; j++)
                {
                    if (ts.Bbox[j] < bb[j]) bb[j] = ts.Bbox[j];
                    if (ts.Bbox[3 + j] > bb[3 + j]) bb[3 + j] = ts.Bbox[3 + j];
                }
            }
            return any ? bb : new float[6];
        }

        // 노드 속성 블록: [문자열 풀(UTF-16)][문자열 오프셋/길이][엔트리 {target,key,value}][노드별 {first,count}][target 목록]
        // 을 zstd 로 압축하고 앞에 원본/압축 길이를 붙인다.
        private static byte[] BuildNodeAttribute(List<VizNode> order)
        {
            // This string table is separate from the node-name table. "General" is interned first,
            // as index 0, and is the single target used by every entry.
            Dictionary<string, uint> strIndexOf = new Dictionary<string, uint>();
            List<string> strList = new List<string>();
            Func<string, uint> internStr = delegate(string s)
            {
                uint idx;
                if (strIndexOf.TryGetValue(s, out idx)) return idx;
                idx = (uint)strList.Count;
                strList.Add(s);
                strIndexOf[s] = idx;
                return idx;
            };
            uint tarRes = internStr("General");
            // 속성 엔트리 [targetResIdx, keyIdx, valIdx] + 노드별 (첫 엔트리 색인, 엔트리 수)
            List<uint[]> entries = new List<uint[]>();
            // One range per pre-order node, including the virtual root, which always gets an empty
            // range.
            uint[][] nodeRange = new uint[order.Count][];
            for (int i = 0; i < order.Count; i++)
            {
                VizNode nd = order[i];
                uint first = (uint)entries.Count;
                uint cnt = 0;
                if (nd != null && nd.Props != null)
                {
                    foreach (VizProp p in nd.Props)
                    {
                        // Properties with empty keys are dropped and not counted; null values
                        // become empty strings.
                        if (string.IsNullOrEmpty(p.Key)) continue;
                        entries.Add(new uint[] { tarRes, internStr(p.Key), internStr(p.Value ?? string.Empty) });
                        cnt++;
                    }
                }
                nodeRange[i] = new uint[] { first, cnt };
            }
            // 문자열 풀: 모든 문자열을 이어 붙이고 문자 단위 오프셋/길이를 기록
            StringBuilder pool = new StringBuilder();
            uint[] strOffset = new uint[strList.Count];
            uint[] strLength = new uint[strList.Count];
            // Offsets and lengths are in UTF-16 characters. For example, strings "General" and
            // "Name" get offsets 0 and 7 and lengths 7 and 4.
            for (int i = 0; i < strList.Count; i++)
            {
                strOffset[i] = (uint)pool.Length;
                strLength[i] = (uint)strList[i].Length;
                pool.Append(strList[i]);
            }
            string poolText = pool.ToString();
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // Character count, then the UTF-16LE bytes, so the byte count is twice the first
                // field.
                w.Write((uint)poolText.Length);
                w.Write(Encoding.Unicode.GetBytes(poolText));
                w.Write((uint)strList.Count); // stringCount
                for (int i = 0; i < strList.Count; i++) { w.Write(strOffset[i]); w.Write(strLength[i]); }
                w.Write((uint)entries.Count); // entryCount
                foreach (uint[] e in entries) { w.Write(e[0]); w.Write(e[1]); w.Write(e[2]); }
                w.Write((uint)order.Count); // orderCount
                foreach (uint[] r in nodeRange) { w.Write(r[0]); w.Write(r[1]); }
                // A trailing target list with one entry, the "General" index.
                w.Write((uint)1);
                w.Write(tarRes);
                byte[] raw = ms.ToArray();
                // Compressed with zstd at level 10 and prefixed by the raw and compressed lengths,
                // 8 bytes in all.
                using (ZstdSharp.Compressor comp = new ZstdSharp.Compressor(10))
                {
                    byte[] comped = comp.Wrap(raw).ToArray();
                    byte[] blob = new byte[8 + comped.Length];
                    WriteI32(blob, 0, raw.Length);
                    WriteI32(blob, 4, comped.Length);
                    Array.Copy(comped, 0, blob, 8, comped.Length);
                    return blob;
                }
            }
        }

        private static byte[] BuildNodeString(List<string> strings)
        {
            // Strings are written in intern order, so the indices handed out by internString
            // address them directly.
            Encoding enc = Encoding.Unicode; // UTF-16LE
            List<byte[]> encoded = new List<byte[]>(strings.Count);
            int total = 0;
            foreach (string s in strings)
            {
                // 길이는 u16 으로 저장되므로 그 범위로 자른다.
                byte[] d = enc.GetBytes(s ?? string.Empty);
                // Lengths are stored in 16 bits, so longer encodings are cut to 65534 bytes, an
                // even count that keeps whole UTF-16 code units.
                if (d.Length > 65535) Array.Resize(ref d, 65534);
                encoded.Add(d);
                total += d.Length;
            }
            // [count u32][dataStart u32][{offset u32, length u16} × count][data]
            int header = 4 + 4 + strings.Count * 6;
            // The header is 8 bytes plus 6 per string; with 3 strings the data starts at 26, and
            // each offset is relative to that start.
            byte[] body = new byte[header + total];
            WriteI32(body, 0, strings.Count);
            WriteI32(body, 4, header);
            int cur = 0;
            for (int i = 0; i < strings.Count; i++)
            {
                int so = 8 + i * 6;
                WriteI32(body, so, cur);                 // stIdx[i]
                body[so + 4] = (byte)(encoded[i].Length & 0xFF);
                body[so + 5] = (byte)((encoded[i].Length >> 8) & 0xFF);
                Array.Copy(encoded[i], 0, body, header + cur, encoded[i].Length);
                cur += encoded[i].Length;
            }
            return body;
        }

        // 메쉬 스켈레톤: [nBlocks u32] + 블록별 45바이트
        // {isSentTransformed(1), matrixIdx(4), bbox(6 float), blockFlag(4), offset(8), length(4)}.
        private static byte[] BuildMeshSkeleton(List<byte[]> groupBlobs, long[] groupOffsets, List<float[]> groupMeta)
        {
            // 45 bytes per block: 1 + 4 + 24 + 4 + 8 + 4. The transform flag, matrix index and
            // block flag are always zero; the box, blob offset and compressed length come from the
            // per-block lists built in WriteVizx.
            byte[] blob = new byte[4 + groupBlobs.Count * 45];
            WriteI32(blob, 0, groupBlobs.Count);
            for (int i = 0; i < groupBlobs.Count; i++)
            {
                int o = 4 + i * 45;
                blob[o] = (byte)0; // isSentTransformed
                WriteI32(blob, o + 1, 0); // transformMatrixIdx
                float[] bb = groupMeta[i];
                for (int b = 0; b < 6; b++) Array.Copy(BitConverter.GetBytes(bb[b]), 0, blob, o + 5 + b * 4, 4);
                WriteI32(blob, o + 29, 0); // blockFlag: 텍스쳐 없음
                Array.Copy(BitConverter.GetBytes((ulong)groupOffsets[i]), 0, blob, o + 33, 8);
                WriteI32(blob, o + 41, groupBlobs[i].Length);
            }
            return blob;
        }

        private static byte[] ConcatBlobs(List<byte[]> blobs, out long[] offsets)
        {
            // Offsets are running totals, so blobs of 100 and 40 bytes get offsets 0 and 100 in a
            // 140-byte result.
            long total = 0;
            offsets = new long[blobs.Count];
            for (int i = 0; i < blobs.Count; i++) { offsets[i] = total; total += blobs[i].Length; }
            byte[] result = new byte[total];
            for (int i = 0; i < blobs.Count; i++) Array.Copy(blobs[i], 0L, result, offsets[i], blobs[i].Length);
            return result;
        }

        // 씬 블록: 루트 하나, 모델 이름, 단위 변환 행렬, 기본 재질 값.
        private static byte[] BuildScene(string title)
        {
            // Fixed layout: counts and flags, a zero, a 512-byte UTF-16 name, more flags, an
            // identity 4×4 matrix, and a fixed tail of small values ending in 0xFFFFFFFF. Only the
            // title changes from file to file.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write((uint)1);
                w.Write((uint)0);
                w.Write((byte)1);
                w.Write((uint)1);

                w.Write((uint)0);
                byte[] nameBuf = new byte[512]; // 이름: 512 바이트 고정(UTF-16LE), 나머지 0 채움
                byte[] name = Encoding.Unicode.GetBytes(title ?? "Model");
                // At most 510 bytes are copied, so the last two bytes of the name field stay zero;
                // a longer title is cut.
                Array.Copy(name, nameBuf, Math.Min(name.Length, 510));
                w.Write(nameBuf);
                w.Write((byte)1);
                w.Write((uint)0);
                for (int i = 0; i < 16; i++) w.Write((i % 5 == 0) ? 1f : 0f); // 4×4 단위행렬
                w.Write((byte)1);
                w.Write((byte)10);
                w.Write((uint)1);
                w.Write((uint)2);
                w.Write((uint)3);
                w.Write((uint)4);
                w.Write((uint)5);
                w.Write(uint.MaxValue);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Always writes little-endian, whatever the host byte order.
        /// </summary>
        private static void WriteI32(byte[] buf, int off, int v)
        {
            buf[off] = (byte)v; buf[off + 1] = (byte)(v >> 8);
            buf[off + 2] = (byte)(v >> 16); buf[off + 3] = (byte)(v >> 24);
        }

        // ==================== BST ('BST' 매직, gzip 가능) ====================
        // [BST 매직 4B][fileVersion u32][entityNum i32][creator string][i32][userData 길이 i16 + 데이터][단위 i16]
        // [DRM 플래그 i32 (fileVersion ≥ 0x01000500)] 다음 엔티티 × entityNum: [id i32][type i32] + 타입별 데이터.
        private VizImporter.Report ReadStructureBst(byte[] raw, VizImporter.Report report)
        {
            // gzip 이면 먼저 해제한다.
            byte[] data;
            // gzip input is fully decompressed into memory first; raw.Length × 4 is only the
            // initial buffer size. The same "BST" check then applies, so a gzip stream holding
            // anything else fails below.
            if (raw[0] == 0x1f && raw[1] == 0x8b)
            {
                using (MemoryStream gzm = new MemoryStream(raw))
                using (GZipStream gz = new GZipStream(gzm, CompressionMode.Decompress))
                using (MemoryStream outm = new MemoryStream(raw.Length * 4))
                {
                    gz.CopyTo(outm);
                    data = outm.ToArray();
                }
            }
            else
            {
                data = raw;
            }

            int p = 0;
            // At least 8 bytes are needed for the magic and the version word.
            if (data.Length < 8 || data[0] != 'B' || data[1] != 'S' || data[2] != 'T')
            {
                report.Message = "BST 매직 불일치 (gzip 해제 후).";
                return report;
            }
            p = 4;
            uint fileVersion = (uint)ReadI32(data, ref p);
            // Packs the version word into a decimal number: top byte × 100, plus middle 16 bits ×
            // 10, plus low byte. For example, 0x01000603 gives 100 + 60 + 3 = 163, the scale the
            // nVersion thresholds in the BST readers use.
            int nVersion = (int)(fileVersion >> 24) * 100 + (int)((fileVersion & 0x00FFFF00) >> 8) * 10 + (int)(fileVersion & 0x000000FF);
            report.Version = nVersion;

            // Versions below 0x01000300 (nVersion 130) throw, and ReadStructure turns that into a
            // failed report.
            if (fileVersion < 0x01000300u)
                throw new NotSupportedException("BST v1.3 미만(fileVersion 0x" + fileVersion.ToString("X8") + ")은 미지원입니다.");

            int entityNum = ReadI32(data, ref p);
            ReadBstString(data, ref p); // creator
            ReadI32(data, ref p);
            // User data is a 16-bit length plus bytes, skipped; a negative length skips nothing.
            short userDataLen = System.BitConverter.ToInt16(data, p); p += 2;
            p += Math.Max(0, (int)userDataLen); // userData
            // BST 단위(0=mm 1=um 2=cm 3=nm 4=inch)
            short unit = System.BitConverter.ToInt16(data, p); p += 2;
            // At these versions the int is always read, even when the bit is clear, so the cursor
            // stays aligned.
            if (fileVersion >= 0x01000500u && (ReadI32(data, ref p) & 0x0001) != 0)
                throw new NotSupportedException("DRM 정책이 포함된 BST 파일은 미지원입니다.");

            VizModel model = new VizModel { Version = nVersion, Unit = unit };
            // 부모-자식 쌍, 메쉬 블록 id → 메쉬 블록 색인, 메쉬 블록 연결을 기다리는 트라이앵글 셋
            List<KeyValuePair<int, int>> childPairs = new List<KeyValuePair<int, int>>();
            // Mesh blocks and bodies can come in either order, so triangle sets are held with
            // their block id and linked after all entities are read.
            Dictionary<int, int> meshIdxByGid = new Dictionary<int, int>();
            List<KeyValuePair<int, VizTriSet>> pendingTs = new List<KeyValuePair<int, VizTriSet>>();

            for (int ent = 0; ent < entityNum; ent++)
            {
                int avPartId = ReadI32(data, ref p);
                int avType = ReadI32(data, ref p);
                // Each entity is id, type and type-specific data with no length prefix, so every
                // branch must consume exactly its own bytes.
                if (avType == EntAssembly || avType == EntPart)
                {
                    VizNode nd = new VizNode { Id = avPartId, Type = avType, ParentId = -1 };
                    ReadBstNodeHeader(data, ref p, nVersion, nd);
                    int cc = ReadI32(data, ref p);
                    for (int i = 0; i < cc; i++)
                    {
                        int cid = ReadI32(data, ref p);
                        nd.Children.Add(cid);
                        childPairs.Add(new KeyValuePair<int, int>(avPartId, cid));
                    }
                    // After the children come free points, layer info and, for parts from
                    // 0x01000400, markup data, all skipped.
                    SkipBstFreePoints(data, ref p);
                    SkipBstLayerInfo(data, ref p);
                    if (avType == EntPart && fileVersion >= 0x01000400u) // PMI
                        SkipBstPmi(data, ref p);
                    model.AddNode(nd);
                }
                else if (avType == EntRefNode)
                {
                    // 외부 참조 노드: 그룹 노드로 보고 표시 타입은 ASSEMBLY.
                    {
                        VizNode refNode = new VizNode { Id = avPartId, Type = EntAssembly, ParentId = -1 };
                        ReadBstNodeHeader(data, ref p, nVersion, refNode);
                        // One int after the header, then layer info, both skipped.
                        ReadI32(data, ref p);
                        SkipBstLayerInfo(data, ref p);
                        model.AddNode(refNode);
                    }
                }
                else if (avType == EntBody)
                {
                    VizNode nd = new VizNode { Id = avPartId, Type = EntBody, ParentId = -1 };
                    nd.Name = ReadBstString(data, ref p);
                    ReadBstBodyData(data, ref p, fileVersion, nVersion, nd, model, pendingTs);
                    // After the body data, an int and a string are read and discarded.
                    ReadI32(data, ref p);
                    ReadBstString(data, ref p);
                    model.AddNode(nd);
                }
                else if (avType == EntMeshBlockBst)
                {
                    // 메쉬 블록: 색상 + 정점/인덱스 데이터
                    VizMeshBlock mb = new VizMeshBlock { Rgba = ReadBstColor(data, ref p, nVersion) };
                    ReadI32(data, ref p); // parentId
                    // Byte lengths of the vertex and index data. VizMeshBlock divides them by 15
                    // and 6 for its counts.
                    int vnLen = ReadI32(data, ref p);
                    int triLen = ReadI32(data, ref p);
                    CheckLength(vnLen, 1, data, p);
                    mb.Vn = new byte[vnLen];
                    Array.Copy(data, p, mb.Vn, 0, vnLen);
                    p += vnLen;
                    CheckLength(triLen, 1, data, p);
                    mb.Tri = new byte[triLen];
                    Array.Copy(data, p, mb.Tri, 0, triLen);
                    p += triLen;
                    // A later block with the same id replaces the earlier mapping.
                    meshIdxByGid[avPartId] = model.MeshBlocks.Count;
                    model.MeshBlocks.Add(mb);
                }
                else if (avType == EntEdgeBlock)
                {
                    // 엣지 블록: 건너뜀
                    ReadI32(data, ref p);
                    ReadI32(data, ref p);
                    ReadBstString(data, ref p);
                    int curveAreaSize = ReadI32(data, ref p);
                    p += curveAreaSize;
                }
                else if (avType == EntCurveBSpline)
                {
                    // B-spline curve: two shorts skipped, then knot and control-point counts and a
                    // kind code, followed by 4 bytes per knot and 16 bytes per control point when
                    // kind is 4, else 12.
                    p += 2;
                    p += 2;         // degree
                    int knotsCount = System.BitConverter.ToUInt16(data, p); p += 2;
                    int cpCount = System.BitConverter.ToUInt16(data, p); p += 2;
                    short kind = System.BitConverter.ToInt16(data, p); p += 2;
                    p += knotsCount * 4;
                    p += cpCount * (kind == 4 ? 16 : 12);
                    // 곡선은 렌더 대상이 아니므로 건너뜀
                }
                else
                {
                    throw new NotSupportedException("BST 엔티티 타입 미지원: " + avType +
                        " (id " + avPartId + ", ent " + ent + "/" + entityNum + ")");
                }
            }

            // 바디의 트라이앵글 셋을 참조하는 메쉬 블록에 연결
            foreach (KeyValuePair<int, VizTriSet> pending in pendingTs)
            {
                // Sets whose block id never appeared are dropped, so they count neither in TriSets
                // nor in the totals.
                int meshIdx;
                if (meshIdxByGid.TryGetValue(pending.Key, out meshIdx))
                {
                    VizTriSet ts = pending.Value;
                    ts.MeshBlockIndex = meshIdx;
                    model.TriSets.Add(ts);
                    List<VizTriSet> list;
                    if (!model.TriSetsByBody.TryGetValue(ts.BodyId, out list))
                    {
                        list = new List<VizTriSet>();
                        model.TriSetsByBody[ts.BodyId] = list;
                    }
                    list.Add(ts);
                }
            }

            // Parents are assigned from child lists only after all entities exist; the first
            // listing of a child wins.
            foreach (KeyValuePair<int, int> cp in childPairs)
            {
                VizNode ch;
                if (model.ById.TryGetValue(cp.Value, out ch) && ch.ParentId < 0) ch.ParentId = cp.Key;
            }
            foreach (VizNode nd in model.Nodes)
            {
                if (!IsTreeNode(nd.Type)) continue;
                if (nd.ParentId < 0) model.Roots.Add(nd.Id);
            }

            report.Success = true;
            report.Model = model;
            report.NodeCount = model.Nodes.Count;
            report.AssemblyCount = model.CountOf(EntAssembly);
            report.PartCount = model.CountOf(EntPart);
            report.BodyCount = model.CountOf(EntBody);
            foreach (VizNode nd in model.Nodes) if (nd.Name.Length > 0) report.NamedCount++;
            report.MeshBlockCount = model.MeshBlocks.Count;
            report.TriSetCount = model.TriSets.Count;
            foreach (VizTriSet ts in model.TriSets) report.TriangleCount += ts.NTri;
            report.Message = "완료 (BST v1.x)";
            return report;
        }

        // 노드 헤더: 이름 + 플래그에 따른 트랜스폼/색상/소스 정보/속성.
        private static void ReadBstNodeHeader(byte[] s, ref int p, int nVersion, VizNode nd)
        {
            // Fixed order: name, flags (plus 2 more bytes from nVersion 162), transform, 68
            // skipped bytes, colour, a code page 949 string, a UTF-16 string, 2 bytes, and
            // properties last.
            nd.Name = ReadBstString(s, ref p);
            short flags = System.BitConverter.ToInt16(s, p);
            p += 2;
            if (nVersion >= 162) p += 2;
            if ((flags & 0x0001) != 0)
            {
                nd.Transform = new float[16];
                for (int i = 0; i < 16; i++) nd.Transform[i] = ReadF32(s, ref p);
            }
            if ((flags & 0x0002) != 0) p += 68;
            if ((flags & 0x0020) != 0)
            {
                byte[] c = ReadBstColor(s, ref p, nVersion);
                // Colour bytes are converted to 0..1 floats; 255 becomes 1.
                nd.NodeColor = new float[] { c[0] / 255f, c[1] / 255f, c[2] / 255f, c[3] / 255f };
            }
            if ((flags & 0x0040) != 0) ReadBstString(s, ref p); // sourceUUID
            if ((flags & 0x0080) != 0) ReadBstWString(s, ref p);
            if ((flags & 0x0100) != 0) p += 2;
            if ((flags & 0x0010) != 0) ReadBstProperties(s, ref p, nVersion, nd);
        }

        // 속성 블록: nVersion ≥ 164 는 key 뒤 u16 typeOrdinal, 160~163 은 "번호.이름" 형식의 key.
        private static void ReadBstProperties(byte[] s, ref int p, int nVersion, VizNode nd)
        {
            // The count is 16-bit. Each entry is a type, a key, an optional ordinal, and a value
            // whose size depends on the type. Props is created only for a positive count, and
            // entries are appended to any list already present.
            int attrCnt = System.BitConverter.ToInt16(s, p);
            p += 2;
            if (attrCnt > 0 && nd.Props == null) nd.Props = new List<VizProp>(attrCnt);
            for (int i = 0; i < attrCnt; i++)
            {
                short type = System.BitConverter.ToInt16(s, p);
                p += 2;
                string key = ReadBstString(s, ref p);
                ushort typeOrd = 0;
                // From nVersion 164 the ordinal is a separate 16-bit field. From 160 to 163 a key
                // such as "3.Weight" is split into ordinal 3 and key "Weight". A zero or
                // non-numeric prefix leaves the key whole.
                if (nVersion >= 164)
                {
                    typeOrd = System.BitConverter.ToUInt16(s, p);
                    p += 2;
                }
                else if (nVersion >= 160)
                {
                    int dot = key.IndexOf('.');
                    int num;
                    if (dot > 0 && int.TryParse(key.Substring(0, dot), out num) && num != 0)
                    {
                        typeOrd = (ushort)num;
                        key = key.Substring(dot + 1);
                    }
                }
                string val;
                switch (type) // STRING=0 LONG=1 DOUBLE=2 DATE=3
                {
                    case 0:
                        val = ReadBstString(s, ref p);
                        break;
                    case 1:
                        val = ReadI32(s, ref p).ToString();
                        break;
                    case 2:
                        val = ReadF32(s, ref p).ToString();
                        break;
                    case 3:
                        {
                            short year = System.BitConverter.ToInt16(s, p); p += 2;
                            short mon = System.BitConverter.ToInt16(s, p); p += 2;
                            short day = System.BitConverter.ToInt16(s, p); p += 2;
                            short hour = System.BitConverter.ToInt16(s, p); p += 2;
                            short min = System.BitConverter.ToInt16(s, p); p += 2;
                            short sec = System.BitConverter.ToInt16(s, p); p += 2;
                            // The six 16-bit date fields are formatted with zero padding as given,
                            // without range checks.
                            val = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", year, mon, day, hour, min, sec);
                            break;
                        }
                    // Unknown types read no value bytes.
                    default: // 값 없음
                        val = string.Empty;
                        break;
                }
                if (nd.Props != null)
                    nd.Props.Add(new VizProp { Key = key, Value = val, KeyIdx = typeOrd, Type = (ushort)type });
            }
        }

        // 바디 데이터: 플래그에 따른 색상/속성, flags == 1 이면 bbox 와 IndexedTriEx 메쉬 버퍼.
        // 각 버퍼의 트라이앵글 셋은 메쉬 블록 id(offsetHeader)로 나중에 연결한다.
        private static void ReadBstBodyData(byte[] s, ref int p, uint fileVersion, int nVersion,
            VizNode nd, VizModel model, List<KeyValuePair<int, VizTriSet>> pendingTs)
        {
            // Header: flags, a skipped body type, and a section mask. Mask bits add 64 or 68
            // skipped bytes, a colour, and (from 0x01000200) properties. Only flags == 1 means
            // geometry follows.
            short flags = System.BitConverter.ToInt16(s, p);
            p += 2;
            p += 2; // bodyType
            short type = System.BitConverter.ToInt16(s, p);
            p += 2;
            if ((type & 0x0001) != 0) p += 64;
            if ((type & 0x0002) != 0) p += 68;
            if ((type & 0x0020) != 0)
            {
                byte[] c = ReadBstColor(s, ref p, nVersion);
                nd.BodyColor = new float[] { c[0] / 255f, c[1] / 255f, c[2] / 255f, c[3] / 255f };
            }
            if (fileVersion >= 0x01000200u && (type & 0x0010) != 0)
                ReadBstProperties(s, ref p, nVersion, nd);
            if (flags != 1) return; // 지오메트리 없음

            nd.Bbox = new float[] { ReadF32(s, ref p), ReadF32(s, ref p), ReadF32(s, ref p),
                ReadF32(s, ref p), ReadF32(s, ref p), ReadF32(s, ref p) };
            // From nVersion 160 the low 4 bits of an int give the mesh type. Older files read as 0
            // and are rejected like any type other than 6.
            int optionType = (nVersion >= 160 ? ReadI32(s, ref p) : 0) & 0x0F;
            if (optionType != 6) // IndexedTriEx
                throw new NotSupportedException("BST meshType " + optionType +
                    " 미지원 (IndexedTriEx 만 지원, body '" + nd.Name + "')");

            int bufferNum = ReadI32(s, ref p);
            for (int b = 0; b < bufferNum; b++)
            {
                // Per buffer: a size (from 161), a box, vertex and triangle counts (16-bit from
                // 163, else 32-bit). Non-empty buffers then add a mesh block id, a skipped int,
                // the set start and a material colour.
                if (nVersion >= 161) ReadI32(s, ref p); // bufferSize
                float[] bbox = new float[6];
                for (int i = 0; i < 6; i++) bbox[i] = ReadF32(s, ref p);
                int nVtx, nTri;
                if (nVersion >= 163)
                {
                    nVtx = System.BitConverter.ToUInt16(s, p);
                    p += 2;
                    nTri = System.BitConverter.ToUInt16(s, p);
                    p += 2;
                }
                else
                {
                    nVtx = ReadI32(s, ref p);
                    nTri = ReadI32(s, ref p);
                }
                if (nVtx == 0 || nTri == 0) // 빈 버퍼 → 건너뜀
                {
                    SkipBstMatColor(s, ref p, nVersion);
                    continue;
                }
                // offsetHeader names the mesh-block entity that holds this set's data, and
                // setHeader becomes TriIdx as is.
                int offsetHeader = ReadI32(s, ref p);
                ReadI32(s, ref p);
                int setHeader = ReadI32(s, ref p);
                SkipBstMatColor(s, ref p, nVersion);

                // Only BodyId, TriIdx, NTri and the box are filled here; the mesh block index is
                // set later, once the block id is resolved.
                pendingTs.Add(new KeyValuePair<int, VizTriSet>(offsetHeader, new VizTriSet
                {
                    BodyId = nd.Id,
                    TriIdx = (uint)setHeader,
                    NTri = (ushort)nTri,
                    Bbox = bbox
                }));
            }
        }

        private static void SkipBstMatColor(byte[] s, ref int p, int nVersion)
        {
            // Flag bit 0x0002 skips 68 bytes. Bit 0x0020 skips a colour of 4 bytes from nVersion
            // 163, else 16 bytes (four floats).
            short flag = System.BitConverter.ToInt16(s, p);
            p += 2;
            if ((flag & 0x0002) != 0) p += 68;
            if ((flag & 0x0020) != 0) p += (nVersion >= 163) ? 4 : 16; // 163 부터 RGBA 8비트
        }

        private static void SkipBstFreePoints(byte[] s, ref int p) // [cnt i32][x,y,z float × cnt]
        {
            // 12 bytes per point, so 3 points skip 36 bytes.
            int cnt = ReadI32(s, ref p);
            p += cnt * 12;
        }

        private static void SkipBstLayerInfo(byte[] s, ref int p) // [layerNo i32][string]
        {
            ReadI32(s, ref p);
            ReadBstString(s, ref p);
        }

        // PMI = 마크업 묶음 + Query 묶음 + 최소 색인 2개. 내용은 읽지 않고 건너뜀.
        private static void SkipBstPmi(byte[] s, ref int p)
        {
            // Markups and queries share one record layout, so both loops use SkipBstPmiDp.
            int markupNum = ReadI32(s, ref p);
            for (int m = 0; m < markupNum; m++) SkipBstPmiDp(s, ref p);
            int queryNum = ReadI32(s, ref p);
            for (int q = 0; q < queryNum; q++) SkipBstPmiDp(s, ref p);
            ReadI32(s, ref p);
            ReadI32(s, ref p);
        }

        private static void SkipBstPmiDp(byte[] s, ref int p)
        {
            // Owner string, 36 bytes, a count of 24-byte entries, then 12 + 16 + 6 fixed bytes.
            // With 2 entries that is 36 + 4 + 48 + 34 = 122 bytes after the string.
            ReadBstString(s, ref p);      // owner
            p += 36;
            int origNum = ReadI32(s, ref p);
            p += origNum * 24;
            p += 12;
            p += 16;
            p += 6;
        }

        // nVersion ≥ 163: RGBA 8비트, 그 이전은 float RGBA.
        private static byte[] ReadBstColor(byte[] s, ref int p, int nVersion)
        {
            // Both forms return 4 bytes. Floats are scaled by 255, truncated and clamped: 0.5
            // gives 127 and 1.2 gives 255.
            if (nVersion >= 163)
            {
                byte[] c = new byte[4];
                Array.Copy(s, p, c, 0, 4);
                p += 4;
                return c;
            }
            float r = ReadF32(s, ref p), g = ReadF32(s, ref p), b = ReadF32(s, ref p), a = ReadF32(s, ref p);
            return new byte[]
            {
                (byte)Math.Max(0, Math.Min(255, (int)(r * 255f))),
                (byte)Math.Max(0, Math.Min(255, (int)(g * 255f))),
                (byte)Math.Max(0, Math.Min(255, (int)(b * 255f))),
                (byte)Math.Max(0, Math.Min(255, (int)(a * 255f)))
            };
        }

        // i16 바이트 길이 + CP949 문자열
        private static string ReadBstString(byte[] s, ref int p)
        {
            // The length is a signed 16-bit byte count; zero or negative yields empty and consumes
            // only the 2-byte prefix. Unlike ReadMbString, trailing NULs are kept.
            short n = System.BitConverter.ToInt16(s, p);
            p += 2;
            if (n <= 0) return string.Empty;
            string val = Encoding.GetEncoding(949).GetString(s, p, n);
            p += n;
            return val;
        }

        private static string ReadBstWString(byte[] s, ref int p) // u16 charNum + charNum*2B UTF-16LE
        {
            // Signed 16-bit character count; 5 characters consume 2 + 10 bytes. Trailing NULs are
            // kept.
            short n = System.BitConverter.ToInt16(s, p);
            p += 2;
            if (n <= 0) return string.Empty;
            string val = Encoding.Unicode.GetString(s, p, n * 2);
            p += n * 2;
            return val;
        }
    }
}

// Stand-in for the native 3D engine: the reader of the project's .vizx model files (the format that
// 002's Utility/VizImporter.cs writes): header, table of contents, scene block, and per entity the
// node skeleton (parent, name, type, visibility, colour, bounds, matrix table) and node names.
// Meshes are not read (the stand-in draws nothing). Node attributes are stored zstd-compressed; they
// are read when a decompressor is set in VizxFormat.Decompress, and skipped otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace viz
{
    public static unsafe partial class ModelFile
    {
        static partial void RegisterFormats()
        {
            RegisterReader(".vizx", VizxFormat.Read);
            RegisterWriter(".vizx", VizxFormat.Write);
        }
    }

    public static unsafe class VizxFormat
    {
        private const int HeaderBytes = 84;
        private const uint BlockScene = 10;

        /// <summary>Decompresses a zstd frame to the given size; null leaves node attributes unread.</summary>
        public static Func<byte[], int, byte[]> Decompress = (data, size) =>
        {
            using (var dec = new ZstdSharp.Decompressor()) return dec.Unwrap(data, size).ToArray();
        };

        private sealed class Toc
        {
            public uint Id, Type;
            public ushort Major, Minor;
            public ulong Offset, Size;
        }

        /// <summary>Compresses bytes to a zstd frame; null leaves node attributes out of written files.</summary>
        public static Func<byte[], byte[]> Compress = data =>
        {
            using (var comp = new ZstdSharp.Compressor(15)) return comp.Wrap(data).ToArray();
        };

        private sealed class FileEntity
        {
            public string Name;
            public Matrix4 Matrix = Matrix4.Identity;
            public uint Id, SkeletonBlock, StringBlock, AttributeBlock;
        }

        /// <summary>Reads every entity of the file into the given entity (their root nodes become the entity's roots).</summary>
        public static bool Read(Scene* scene, Entity* entity, string path)
        {
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var br = new BinaryReader(fs, Encoding.Unicode);
                var header = br.ReadBytes(HeaderBytes);
                if (header.Length < HeaderBytes || header[0] != 'V' || header[1] != 'I' || header[2] != 'Z' || header[3] != 'X')
                    throw new InvalidDataException("Not a VIZX file.");
                uint descWords = br.ReadUInt32();
                if (descWords * 2L > fs.Length - fs.Position) throw new InvalidDataException("Corrupt VIZX description.");
                fs.Seek(descWords * 2L, SeekOrigin.Current);
                uint tocCount = br.ReadUInt32();
                if (tocCount * 28L > fs.Length) throw new InvalidDataException("Corrupt VIZX table of contents.");
                var toc = new Dictionary<uint, Toc>();
                Toc sceneBlock = null;
                for (uint i = 0; i < tocCount; i++)
                {
                    var t = new Toc { Id = br.ReadUInt32(), Type = br.ReadUInt32(), Major = br.ReadUInt16(), Minor = br.ReadUInt16(), Offset = br.ReadUInt64(), Size = br.ReadUInt64() };
                    if (t.Offset + t.Size > (ulong)fs.Length) throw new InvalidDataException("VIZX block out of range.");
                    if (!toc.ContainsKey(t.Id)) toc.Add(t.Id, t);
                    if (t.Type == BlockScene && sceneBlock == null) sceneBlock = t;
                }
                if (sceneBlock == null) throw new InvalidDataException("VIZX has no scene block.");

                fs.Seek((long)sceneBlock.Offset, SeekOrigin.Begin);
                var entities = ReadScene(br, sceneBlock.Major, sceneBlock.Minor);
                if (entities.Count > 0) entity->m_matrixStorage = entities[0].Matrix;
                // A single-entity file keeps its entity id when it is free, as the exporters key nodes by it.
                if (entities.Count == 1 && entities[0].Id != 0 && scene->GetEntity(entities[0].Id) == null)
                {
                    entity->m_id = entities[0].Id;
                    if (scene->m_nextEntityID <= entity->m_id) scene->m_nextEntityID = entity->m_id + 1;
                }
                foreach (var fe in entities)
                {
                    if (fe.SkeletonBlock == 0 || !toc.TryGetValue(fe.SkeletonBlock, out var skeleton)) continue;
                    string[] names = null;
                    if (fe.StringBlock != 0 && toc.TryGetValue(fe.StringBlock, out var strings))
                        names = ReadNames(fs, br, strings);
                    fs.Seek((long)skeleton.Offset, SeekOrigin.Begin);
                    var nodes = ReadSkeleton(br, skeleton, entity, names);
                    if (Decompress != null && fe.AttributeBlock != 0 && toc.TryGetValue(fe.AttributeBlock, out var attributes))
                    {
                        fs.Seek((long)attributes.Offset, SeekOrigin.Begin);
                        ReadAttributes(br, nodes);
                    }
                }
                if (entity->GetNumNodes() == 0) throw new InvalidDataException("VIZX has no nodes.");
                return true;
            }
        }

        private static List<FileEntity> ReadScene(BinaryReader br, ushort major, ushort minor)
        {
            bool hasMeshBlockField = major > 1 || (major == 1 && minor >= 3);
            uint count = br.ReadUInt32();
            br.ReadUInt32();
            var list = new List<FileEntity>();
            for (uint e = 0; e < count; e++)
            {
                var fe = new FileEntity();
                br.ReadByte();
                fe.Id = br.ReadUInt32();
                br.ReadUInt32();
                var nameBytes = br.ReadBytes(512);
                int len = 0;
                while (len + 1 < nameBytes.Length && (nameBytes[len] != 0 || nameBytes[len + 1] != 0)) len += 2;
                fe.Name = Encoding.Unicode.GetString(nameBytes, 0, len);
                br.ReadByte();
                br.ReadUInt32();
                var matrix = new Matrix4();
                for (int k = 0; k < 16; k++) matrix.m[k] = br.ReadSingle();
                if (!matrix.IsZero) fe.Matrix = matrix;
                byte components = br.ReadByte();
                for (int c = 0; c < components; c++)
                {
                    byte type = br.ReadByte();
                    if (type == 10)
                    {
                        fe.SkeletonBlock = br.ReadUInt32();
                        fe.StringBlock = br.ReadUInt32();
                        fe.AttributeBlock = br.ReadUInt32();
                        br.ReadUInt32();
                        br.ReadUInt32();
                        if (hasMeshBlockField) br.ReadUInt32();
                    }
                    else if (type == 21)
                    {
                        br.BaseStream.Seek(2368, SeekOrigin.Current);
                    }
                    else
                    {
                        throw new InvalidDataException("Unsupported VIZX entity component " + type + ".");
                    }
                }
                list.Add(fe);
            }
            return list;
        }

        private static string[] ReadNames(FileStream fs, BinaryReader br, Toc block)
        {
            fs.Seek((long)block.Offset, SeekOrigin.Begin);
            uint count = br.ReadUInt32();
            uint poolOffset = br.ReadUInt32();
            if (count * 6L > (long)block.Size) throw new InvalidDataException("Corrupt VIZX name block.");
            var start = new uint[count];
            var size = new ushort[count];
            for (uint i = 0; i < count; i++) { start[i] = br.ReadUInt32(); size[i] = br.ReadUInt16(); }
            long poolLength = (long)block.Size - poolOffset;
            if (poolLength < 0) poolLength = 0;
            fs.Seek((long)block.Offset + poolOffset, SeekOrigin.Begin);
            var pool = br.ReadBytes((int)poolLength);
            var names = new string[count];
            for (uint i = 0; i < count; i++)
                names[i] = start[i] + (long)size[i] <= pool.Length ? Encoding.Unicode.GetString(pool, (int)start[i], size[i]) : string.Empty;
            return names;
        }

        /// <summary>Creates the entity's nodes from a skeleton block; returns them in file order.</summary>
        private static List<IntPtr> ReadSkeleton(BinaryReader br, Toc block, Entity* entity, string[] names)
        {
            bool v120 = block.Major > 1 || (block.Major == 1 && block.Minor >= 2);
            long end = (long)block.Offset + (long)block.Size;
            uint count = br.ReadUInt32();
            if (count * (v120 ? 68L : 52L) > (long)block.Size) throw new InvalidDataException("Corrupt VIZX skeleton block.");
            var parents = new uint[count];
            var matrixIndex = new uint[count];
            var nodes = new List<IntPtr>((int)count);
            var bounds = new Bounds3[count];
            for (uint i = 0; i < count; i++)
            {
                parents[i] = br.ReadUInt32();
                uint nameIndex = br.ReadUInt32();
                uint flags = br.ReadUInt32();
                br.ReadUInt32(); // stride (subtree size)
                matrixIndex[i] = br.ReadUInt32();
                br.ReadUInt32(); // property flags
                float r = -1f, g = -1f, b = -1f;
                if (v120) { r = br.ReadSingle(); g = br.ReadSingle(); b = br.ReadSingle(); br.ReadSingle(); }
                var box = new Bounds3 { minX = br.ReadSingle(), minY = br.ReadSingle(), minZ = br.ReadSingle(), maxX = br.ReadSingle(), maxY = br.ReadSingle(), maxZ = br.ReadSingle() };
                uint ids = br.ReadUInt32();
                br.BaseStream.Seek(ids * 8L, SeekOrigin.Current);

                uint p = parents[i];
                Node* parent = p == i || p >= count || p >= nodes.Count ? null : (Node*)nodes[(int)p];
                uint kind = (flags >> 1) & 7;
                var type = kind <= 4 ? (NodeType)kind : NodeType.Unknown;
                string name = names != null && nameIndex < names.Length ? names[nameIndex] : string.Empty;
                var node = entity->AddNode(parent, type, name);
                node->m_isHidden = (byte)((flags & 1) != 0 ? 0 : 1);
                if (r >= 0f && g >= 0f && b >= 0f) node->m_defaultColor = new aar { R = r, G = g, B = b };
                bounds[i] = box;
                nodes.Add((IntPtr)node);
            }

            // Matrix table after the nodes: index 0 is the identity.
            var matrices = new List<Matrix4> { Matrix4.Identity };
            if (br.BaseStream.Position + 4 <= end)
            {
                uint matrixCount = br.ReadUInt32();
                if (matrixCount * 64L <= end - br.BaseStream.Position)
                {
                    matrices.Clear();
                    for (uint m = 0; m < matrixCount; m++)
                    {
                        var matrix = new Matrix4();
                        for (int k = 0; k < 16; k++) matrix.m[k] = br.ReadSingle();
                        matrices.Add(matrix.IsZero ? Matrix4.Identity : matrix);
                    }
                }
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = (Node*)nodes[i];
                if (matrixIndex[i] < matrices.Count)
                {
                    node->m_localMatrix = matrices[(int)matrixIndex[i]];
                    node->m_defaultMatrix = node->m_localMatrix;
                }
            }
            // The file's boxes are in world coordinates; leaves keep theirs as their own geometry's
            // bounds, in their own coordinates when their transform is a plain translation.
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = (Node*)nodes[i];
                var box = bounds[i];
                if (!node->IsLeaf() || box.IsEmpty || (box.minX == 0 && box.maxX == 0 && box.minY == 0 && box.maxY == 0 && box.minZ == 0 && box.maxZ == 0)) continue;
                var world = node->GetTransformMatrix();
                node->m_localBounds = new Bounds3
                {
                    minX = box.minX - world->m[12], minY = box.minY - world->m[13], minZ = box.minZ - world->m[14],
                    maxX = box.maxX - world->m[12], maxY = box.maxY - world->m[13], maxZ = box.maxZ - world->m[14]
                };
            }
            return nodes;
        }

        /// <summary>Reads the (compressed) attribute block: strings, items (category, name, value) and each node's range of items.</summary>
        private static void ReadAttributes(BinaryReader br, List<IntPtr> nodes)
        {
            uint uncompressed = br.ReadUInt32();
            uint compressed = br.ReadUInt32();
            if (compressed > br.BaseStream.Length - br.BaseStream.Position) throw new InvalidDataException("Corrupt VIZX attribute block.");
            var data = Decompress(br.ReadBytes((int)compressed), (int)uncompressed);
            using (var r = new BinaryReader(new MemoryStream(data, false)))
            {
                uint words = r.ReadUInt32();
                var text = r.ReadBytes((int)(words * 2));
                uint stringCount = r.ReadUInt32();
                var strings = new string[stringCount];
                for (uint i = 0; i < stringCount; i++)
                {
                    long start = r.ReadUInt32() * 2L, length = r.ReadUInt32() * 2L;
                    strings[i] = start + length <= text.Length ? Encoding.Unicode.GetString(text, (int)start, (int)length) : string.Empty;
                }
                uint itemCount = r.ReadUInt32();
                var items = new uint[itemCount * 3];
                for (long i = 0; i < items.Length; i++) items[i] = r.ReadUInt32();
                uint viewCount = r.ReadUInt32();
                var viewStart = new uint[viewCount];
                var viewLength = new uint[viewCount];
                for (uint i = 0; i < viewCount; i++) { viewStart[i] = r.ReadUInt32(); viewLength[i] = r.ReadUInt32(); }
                uint categoryCount = r.ReadUInt32();
                var categories = new uint[categoryCount];
                for (uint i = 0; i < categoryCount; i++) categories[i] = r.ReadUInt32();

                string S(uint index) => index < strings.Length ? strings[index] : string.Empty;
                for (int n = 0; n < nodes.Count && n < viewCount; n++)
                {
                    var data0 = ((Node*)nodes[n])->Data;
                    for (uint j = 0; j < viewLength[n]; j++)
                    {
                        uint item = viewStart[n] + j;
                        if (item >= itemCount) break;
                        uint category = items[item * 3];
                        data0.SetAttribute(category < categories.Length ? S(categories[category]) : string.Empty, S(items[item * 3 + 1]), S(items[item * 3 + 2]));
                    }
                }
            }
        }
    
        /// <summary>
        /// Writes the scene's entities (names, node tree, types, visibility, colours, transforms and
        /// world bounds; attributes when a compressor is set) as a .vizx file. Meshes are not written.
        /// </summary>
        public static bool Write(Scene* scene, string path)
        {
            var blocks = new List<KeyValuePair<uint[], byte[]>>(); // {id, type, version} and data
            var sceneEntities = new List<IntPtr>();
            uint count = scene->GetNumEntities();
            for (int i = 0; i < count; i++)
            {
                var e = scene->GetEntityAt(i);
                if (!e->isDeleted && e->GetRootNode() != null) sceneEntities.Add((IntPtr)e);
            }
            if (sceneEntities.Count == 0) return false;

            uint nextId = 1;
            var components = new List<uint[]>();
            foreach (var p in sceneEntities)
            {
                var e = (Entity*)p;
                var order = new List<IntPtr>();
                uint n = e->GetNumNodes();
                for (uint i = 0; i < n; i++)
                {
                    var node = e->GetNode(i);
                    if (node->m_parent == null && !node->IsObsolete()) Preorder(node, order);
                }
                uint skeletonId = nextId++, stringId = nextId++, attributeId = 0;
                blocks.Add(new KeyValuePair<uint[], byte[]>(new uint[] { skeletonId, 0x64, 0x00020001 }, BuildSkeleton(order)));
                blocks.Add(new KeyValuePair<uint[], byte[]>(new uint[] { stringId, 0x6E, 0x00010001 }, BuildStrings(order)));
                if (Compress != null)
                {
                    attributeId = nextId++;
                    blocks.Add(new KeyValuePair<uint[], byte[]>(new uint[] { attributeId, 0x78, 0x00010001 }, BuildAttributes(order)));
                }
                components.Add(new[] { skeletonId, stringId, attributeId });
            }
            uint sceneId = nextId++;
            blocks.Insert(0, new KeyValuePair<uint[], byte[]>(new uint[] { sceneId, BlockScene, 0x00030001 }, BuildScene(sceneEntities, components)));

            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            using (var bw = new BinaryWriter(fs))
            {
                var head = new byte[HeaderBytes];
                head[0] = (byte)'V'; head[1] = (byte)'I'; head[2] = (byte)'Z'; head[3] = (byte)'X';
                head[16] = 1; head[18] = 1; // version 1.1
                head[20] = 3;
                bw.Write(head);
                bw.Write(0u); // no description
                bw.Write((uint)blocks.Count);
                long directory = fs.Position;
                fs.Seek(blocks.Count * 28L, SeekOrigin.Current);
                var offsets = new long[blocks.Count];
                for (int i = 0; i < blocks.Count; i++)
                {
                    offsets[i] = fs.Position;
                    bw.Write(blocks[i].Value);
                }
                fs.Seek(directory, SeekOrigin.Begin);
                for (int i = 0; i < blocks.Count; i++)
                {
                    bw.Write(blocks[i].Key[0]);
                    bw.Write(blocks[i].Key[1]);
                    bw.Write(blocks[i].Key[2]);
                    bw.Write((ulong)offsets[i]);
                    bw.Write((ulong)blocks[i].Value.Length);
                }
            }
            return true;
        }

        private static void Preorder(Node* node, List<IntPtr> order)
        {
            order.Add((IntPtr)node);
            for (var c = node->m_firstChild; c != null; c = c->m_next)
                if (!c->IsObsolete()) Preorder(c, order);
        }

        private static byte[] BuildScene(List<IntPtr> entities, List<uint[]> components)
        {
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write((uint)entities.Count);
                w.Write(0u);
                for (int i = 0; i < entities.Count; i++)
                {
                    var e = (Entity*)entities[i];
                    w.Write((byte)1);
                    w.Write(e->m_id);
                    w.Write(0u);
                    var name = new byte[512];
                    var bytes = Encoding.Unicode.GetBytes(e->Data.Name ?? string.Empty);
                    Array.Copy(bytes, name, Math.Min(bytes.Length, 510));
                    w.Write(name);
                    w.Write((byte)1);
                    w.Write(0u);
                    for (int k = 0; k < 16; k++) w.Write(e->m_matrixStorage.m[k]);
                    w.Write((byte)1);
                    w.Write((byte)10);
                    w.Write(components[i][0]);
                    w.Write(components[i][1]);
                    w.Write(components[i][2]);
                    w.Write(0u); // no mesh skeleton
                    w.Write(0u); // no mesh data
                    w.Write(uint.MaxValue);
                }
                return ms.ToArray();
            }
        }

        private static byte[] BuildSkeleton(List<IntPtr> order)
        {
            var index = new Dictionary<IntPtr, uint>();
            for (int i = 0; i < order.Count; i++) index[order[i]] = (uint)i;
            var matrices = new List<Matrix4> { Matrix4.Identity };
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write((uint)order.Count);
                for (int i = 0; i < order.Count; i++)
                {
                    var node = (Node*)order[i];
                    w.Write(node->m_parent != null && index.TryGetValue((IntPtr)node->m_parent, out var parent) ? parent : (uint)i);
                    w.Write((uint)i); // name index: names are written in node order
                    uint kind = node->m_nodeType <= NodeType.Face ? (uint)node->m_nodeType : 0u;
                    w.Write((node->m_isHidden == 0 ? 1u : 0u) | (kind << 1));
                    w.Write(SubtreeSize(node));
                    uint matrixIndex = 0;
                    var local = node->m_localMatrix;
                    if (!IsIdentity(&local))
                    {
                        matrixIndex = (uint)matrices.Count;
                        matrices.Add(local);
                    }
                    w.Write(matrixIndex);
                    w.Write(0u); // property flags
                    var color = node->m_hasCustomColor != 0 ? node->m_customColor : node->m_defaultColor;
                    w.Write(color.R); w.Write(color.G); w.Write(color.B); w.Write(node->m_customAlpha >= 0f ? node->m_customAlpha : 1f);
                    var box = node->GetWorldBoundingBox();
                    if (box.IsEmpty) box = new Bounds3();
                    w.Write(box.minX); w.Write(box.minY); w.Write(box.minZ); w.Write(box.maxX); w.Write(box.maxY); w.Write(box.maxZ);
                    w.Write(0u); // no mesh elements
                }
                w.Write((uint)matrices.Count);
                foreach (var m in matrices)
                {
                    var copy = m;
                    for (int k = 0; k < 16; k++) w.Write(copy.m[k]);
                }
                return ms.ToArray();
            }
        }

        private static bool IsIdentity(Matrix4* m)
        {
            for (int k = 0; k < 16; k++)
                if (Math.Abs(m->m[k] - (k % 5 == 0 ? 1f : 0f)) > 1e-6f) return false;
            return true;
        }

        private static uint SubtreeSize(Node* node)
        {
            uint size = 1;
            for (var c = node->m_firstChild; c != null; c = c->m_next)
                if (!c->IsObsolete()) size += SubtreeSize(c);
            return size;
        }

        private static byte[] BuildStrings(List<IntPtr> order)
        {
            var encoded = new List<byte[]>();
            int total = 0;
            foreach (var p in order)
            {
                var d = Encoding.Unicode.GetBytes(((Node*)p)->GetName() ?? string.Empty);
                if (d.Length > 65534) Array.Resize(ref d, 65534);
                encoded.Add(d);
                total += d.Length;
            }
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write((uint)encoded.Count);
                w.Write((uint)(8 + encoded.Count * 6));
                int offset = 0;
                foreach (var d in encoded)
                {
                    w.Write((uint)offset);
                    w.Write((ushort)d.Length);
                    offset += d.Length;
                }
                foreach (var d in encoded) w.Write(d);
                return ms.ToArray();
            }
        }

        private static byte[] BuildAttributes(List<IntPtr> order)
        {
            var strings = new List<string>();
            var stringIndex = new Dictionary<string, uint>(StringComparer.Ordinal);
            uint Intern(string s)
            {
                s = s ?? string.Empty;
                if (!stringIndex.TryGetValue(s, out var i)) { i = (uint)strings.Count; strings.Add(s); stringIndex.Add(s, i); }
                return i;
            }
            var categories = new List<uint>();
            var categoryIndex = new Dictionary<uint, uint>();
            var items = new List<uint>();
            var views = new List<uint>();
            foreach (var p in order)
            {
                var attributes = ((Node*)p)->Data.Attributes;
                views.Add((uint)(items.Count / 3));
                views.Add((uint)attributes.Count);
                foreach (var a in attributes)
                {
                    uint category = Intern(a.Category);
                    if (!categoryIndex.TryGetValue(category, out var c)) { c = (uint)categories.Count; categories.Add(category); categoryIndex.Add(category, c); }
                    items.Add(c);
                    items.Add(Intern(a.Name));
                    items.Add(Intern(a.Value));
                }
            }
            byte[] raw;
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                var text = new StringBuilder();
                var starts = new List<uint>();
                foreach (var s in strings) { starts.Add((uint)text.Length); text.Append(s); }
                w.Write((uint)text.Length);
                w.Write(Encoding.Unicode.GetBytes(text.ToString()));
                w.Write((uint)strings.Count);
                for (int i = 0; i < strings.Count; i++) { w.Write(starts[i]); w.Write((uint)strings[i].Length); }
                w.Write((uint)(items.Count / 3));
                foreach (var v in items) w.Write(v);
                w.Write((uint)(views.Count / 2));
                foreach (var v in views) w.Write(v);
                w.Write((uint)categories.Count);
                foreach (var v in categories) w.Write(v);
                raw = ms.ToArray();
            }
            var packed = Compress(raw);
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write((uint)raw.Length);
                w.Write((uint)packed.Length);
                w.Write(packed);
                return ms.ToArray();
            }
        }
    }
}

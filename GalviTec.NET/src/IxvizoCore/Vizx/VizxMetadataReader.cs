/*
 * Parses a VIZX file into a Raw result for VizxMetadata. It checks the header magic, reads the
 * version, a UTF-16 description and a table of contents of blocks, and then reads the first
 * Scene-type block for the entity list and each entity's block ids. Next come three per-entity
 * passes, in entity order: skeletons are merged into global node arrays, with each entity's nodes
 * numbered from its NodeBase; then name pools are read; then, if requested, zstd-compressed
 * attribute blocks are read. Each pass seeks to a block's TOC offset. ChunkReader bounds reading
 * to a block's declared length, and malformed sizes raise InvalidDataException before any large
 * allocation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZstdSharp;

namespace GalviTec.NET.IxvizoCore.Vizx
{
    internal static class VizxMetadataReader
    {
        private const int HeaderBytes = 84;
        private const int TocEntryBytes = 28;
        /// <summary>
        /// TOC type value that marks the Scene block.
        /// </summary>
        private const uint BlockScene = 10;

        /// <summary>
        /// FileShare.Read still lets other readers open the file. Structural errors throw
        /// InvalidDataException, and unknown entity components or node totals beyond int range
        /// throw NotSupportedException.
        /// </summary>
        public static Raw Read(string path, bool loadAttributes, bool loadBounds)
        {
            Raw raw = new Raw();
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 65536, FileOptions.SequentialScan))
            {
                byte[] header = new byte[HeaderBytes];
                ReadExact(fs, header, 0, HeaderBytes);
                if (header[0] != 'V' || header[1] != 'I' || header[2] != 'Z' || header[3] != 'X')
                {
                    throw new InvalidDataException("Not a VIZX file (magic mismatch).");
                }
                // Version fields sit at header offsets 16 and 18, read with BitConverter in host
                // byte order.
                raw.Major = BitConverter.ToUInt16(header, 16);
                raw.Minor = BitConverter.ToUInt16(header, 18);

                // BinaryReader reads straight from fs, so later seeks on fs also move where br
                // reads.
                BinaryReader br = new BinaryReader(fs);
                // The description length is given in UTF-16 code units, and it is checked against
                // the remaining bytes before the bytes are read.
                uint descWords = br.ReadUInt32();
                long fileLen = fs.Length;
                if (descWords * 2L > fileLen - fs.Position) throw new InvalidDataException("Corrupt VIZX description.");
                raw.Description = descWords > 0 ? Encoding.Unicode.GetString(br.ReadBytes((int)descWords * 2)) : string.Empty;
                uint tocCount = br.ReadUInt32();
                // Rough sanity check: the TOC entries must fit in the file at 28 bytes each.
                if ((long)tocCount * TocEntryBytes > fileLen) throw new InvalidDataException("Corrupt VIZX TOC.");

                Dictionary<uint, Toc> toc = new Dictionary<uint, Toc>((int)tocCount);
                Toc sceneBlock = null;
                for (uint i = 0; i < tocCount; i++)
                {
                    Toc e = new Toc
                    {
                        Id = br.ReadUInt32(),
                        Type = br.ReadUInt32(),
                        Major = br.ReadUInt16(),
                        Minor = br.ReadUInt16(),
                        Offset = br.ReadUInt64(),
                        Size = br.ReadUInt64()
                    };
                    // Rejects any block whose start or end lies past the end of the file.
                    if (e.Offset > (ulong)fileLen || e.Offset + e.Size > (ulong)fileLen)
                        throw new InvalidDataException("VIZX TOC block out of range.");
                    // If an id appears twice, the first entry is kept.
                    if (!toc.ContainsKey(e.Id)) toc.Add(e.Id, e);
                    // Only the first Scene-type entry is used.
                    if (e.Type == BlockScene && sceneBlock == null) sceneBlock = e;
                }
                if (sceneBlock == null) throw new InvalidDataException("VIZX has no Scene block.");

                fs.Seek((long)sceneBlock.Offset, SeekOrigin.Begin);
                ReadScene(br, raw.Entities, sceneBlock.Major, sceneBlock.Minor);

                List<SkelTmp> skelByEntity = new List<SkelTmp>(raw.Entities.Count);
                long totalNodes = 0;
                foreach (Entity ent in raw.Entities)
                {
                    Toc e;
                    // An id of 0, or an id missing from the TOC, means the entity has no skeleton;
                    // it gets a null entry and, later, zero nodes.
                    if (ent.NodeSkeletonBlockId == 0 || !toc.TryGetValue(ent.NodeSkeletonBlockId, out e))
                    {
                        skelByEntity.Add(null);
                        continue;
                    }
                    fs.Seek((long)e.Offset, SeekOrigin.Begin);
                    // The reader is bounded to the block's size and uses a 1 MiB buffer.
                    SkelTmp s = ReadSkeleton(new ChunkReader(fs, (long)e.Size, 1 << 20), e.Major, e.Minor, loadBounds);
                    skelByEntity.Add(s);
                    totalNodes += s.Count;
                }
                // Total nodes must fit int-indexed arrays, and this is checked before the global
                // arrays are allocated.
                if (totalNodes > 2147483631L) throw new NotSupportedException("Node count exceeds int range.");
                raw.NodeCount = (int)totalNodes;
                raw.Parent = new int[raw.NodeCount];
                raw.NameIdx = new uint[raw.NodeCount];
                raw.Kind = new byte[raw.NodeCount];
                raw.Visible = new byte[raw.NodeCount];
                raw.Stride = new uint[raw.NodeCount];
                if (loadBounds) raw.Bounds = new float[raw.NodeCount * 6L];

                int running = 0;
                for (int ei = 0; ei < raw.Entities.Count; ei++)
                {
                    Entity ent = raw.Entities[ei];
                    SkelTmp s = skelByEntity[ei];
                    // NodeBase is set even for entities without a skeleton, giving them an empty
                    // range at the current running position.
                    ent.NodeBase = running;
                    ent.NodeCount = s == null ? 0 : s.Count;
                    if (s != null)
                    {
                        for (int i = 0; i < s.Count; i++)
                        {
                            uint p = s.Parent[i];
                            // Local parent indices become global ones; a node that is its own
                            // parent, or points out of range, becomes a root (-1). For example,
                            // with running = 100, local parent 3 becomes 103.
                            raw.Parent[running + i] = (p == (uint)i || p >= (uint)s.Count) ? -1 : running + (int)p;
                            raw.NameIdx[running + i] = s.NameIdx[i];
                            uint f = s.Flags[i];
                            // Packed flags: bit 0 is visibility and bits 1 to 3 are the kind.
                            raw.Kind[running + i] = (byte)((f >> 1) & 7);
                            raw.Visible[running + i] = (byte)(f & 1);
                            raw.Stride[running + i] = s.Stride[i];
                        }
                        if (loadBounds) Array.Copy(s.Bounds, 0L, raw.Bounds, running * 6L, s.Count * 6L);
                        running += s.Count;
                    }
                }

                // ReadNames starts reading at the stream's current position, so the seek to the
                // block must come first.
                for (int ei = 0; ei < raw.Entities.Count; ei++)
                {
                    Toc e;
                    uint b = raw.Entities[ei].NodeStringBlockId;
                    if (b == 0 || !toc.TryGetValue(b, out e)) continue;
                    fs.Seek((long)e.Offset, SeekOrigin.Begin);
                    raw.Entities[ei].Names = ReadNames(fs, (long)e.Offset, (long)e.Size);
                }

                if (loadAttributes)
                {
                    for (int ei = 0; ei < raw.Entities.Count; ei++)
                    {
                        Toc e;
                        uint b = raw.Entities[ei].NodeAttributeBlockId;
                        if (b == 0 || !toc.TryGetValue(b, out e)) continue;
                        fs.Seek((long)e.Offset, SeekOrigin.Begin);
                        AttrBlock ab = ReadAttr(fs);
                        raw.Entities[ei].Attr = ab;
                        // The sum of item counts gives VizxMetadata its capacity for the global
                        // attribute arrays.
                        raw.TotalAttrItems += ab.ItemCount;
                    }
                }
            }
            return raw;
        }

        /// <summary>
        /// One 28-byte TOC record: id, type, version, then a 64-bit offset and size.
        /// </summary>
        internal sealed class Toc { public uint Id; public uint Type; public ushort Major; public ushort Minor; public ulong Offset; public ulong Size; }

        /// <summary>
        /// Block ids come from ReadScene; NodeBase and NodeCount are set by Read; and Names and
        /// Attr are set later, then cleared by VizxMetadata once used.
        /// </summary>
        internal sealed class Entity
        {
            public uint Id; public string Name;
            public uint NodeSkeletonBlockId, NodeStringBlockId, NodeAttributeBlockId, MeshSkeletonBlockId, MeshDetailBlockId;
            public int NodeBase, NodeCount;
            public NamePool Names;
            public AttrBlock Attr;
        }

        /// <summary>
        /// Start is a byte offset into Data, measured from the pool region, and Size is a byte
        /// length of UTF-16 text; Get returns an empty string when the range falls outside Data.
        /// </summary>
        internal sealed class NamePool
        {
            public byte[] Data;
            public uint[] Start;
            public ushort[] Size;
            public int Count { get { return Start == null ? 0 : Start.Length; } }
            public string Get(int i)
            {
                uint s = Start[i];
                int n = Size[i];
                if (Data == null || s >= (uint)Data.Length || (long)s + n > Data.Length) return string.Empty;
                return Encoding.Unicode.GetString(Data, (int)s, n);
            }
        }

        /// <summary>
        /// Items are (category index, key string index, value string index) triples. ViewStart and
        /// ViewCount give each local node's range of items, and CatSv maps a category index to a
        /// string index.
        /// </summary>
        internal sealed class AttrBlock
        {
            public byte[] StrData;
            public uint[] SvStart, SvCount;
            public uint[] ItemCat, ItemName, ItemVal;
            public uint[] ViewStart, ViewCount;
            public uint[] CatSv;
            public int ItemCount { get { return ItemCat == null ? 0 : ItemCat.Length; } }
            public int StringCount { get { return SvStart == null ? 0 : SvStart.Length; } }
            public string GetString(uint sv)
            {
                if (sv >= (uint)StringCount) return string.Empty;
                // SvStart and SvCount are counted in UTF-16 units, so they are doubled into bytes;
                // for example, start 5 and count 3 read bytes 10 to 15.
                long off = (long)SvStart[sv] * 2, len = (long)SvCount[sv] * 2;
                if (StrData == null || off + len > StrData.Length) return string.Empty;
                return Encoding.Unicode.GetString(StrData, (int)off, (int)len);
            }
        }

        internal sealed class Raw
        {
            public ushort Major, Minor;
            public string Description;
            public List<Entity> Entities = new List<Entity>();
            public int NodeCount;
            public int[] Parent;
            public uint[] NameIdx;
            public byte[] Kind, Visible;
            public uint[] Stride;
            public float[] Bounds;
            public long TotalAttrItems;
        }

        /// <summary>
        /// One entity's skeleton as stored, with parent indices still local to that entity.
        /// </summary>
        sealed class SkelTmp
        {
            public int Count;
            public uint[] Parent, NameIdx, Flags, Stride;
            public float[] Bounds;
        }

        /// <summary>
        /// Buffered reader limited to length bytes of the stream. Unread bytes sit in
        /// _buf[_pos.._len), _remaining counts bytes not yet pulled from the stream, and reading
        /// past the limit throws EndOfStreamException.
        /// </summary>
        internal sealed class ChunkReader
        {
            readonly Stream _s;
            readonly byte[] _buf;
            int _pos, _len;
            long _remaining;

            public ChunkReader(Stream s, long length, int bufSize)
            {
                _s = s;
                _remaining = length;
                _buf = new byte[bufSize];
            }

            /// <summary>
            /// Unread bytes left in the block: those still in the stream plus those buffered but
            /// not yet consumed.
            /// </summary>
            public long Remaining { get { return _remaining + (_len - _pos); } }

            void Ensure(int need) { if (_len - _pos < need) Fill(need); }

            /// <summary>
            /// Moves leftover bytes to the front of the buffer, then reads until at least need
            /// bytes are buffered, never taking more than _remaining. need must not exceed the
            /// buffer length, or want reaches 0 and this throws.
            /// </summary>
            void Fill(int need)
            {
                int have = _len - _pos;
                if (have > 0) Buffer.BlockCopy(_buf, _pos, _buf, 0, have);
                _pos = 0;
                _len = have;
                while (_len < need)
                {
                    int want = (int)Math.Min(_buf.Length - _len, _remaining);
                    if (want <= 0) throw new EndOfStreamException("VIZX block shorter than expected.");
                    int n = _s.Read(_buf, _len, want);
                    if (n <= 0) throw new EndOfStreamException("VIZX stream ended early.");
                    _len += n;
                    _remaining -= n;
                }
            }

            public uint U32()
            {
                Ensure(4);
                uint v = BitConverter.ToUInt32(_buf, _pos);
                _pos += 4;
                return v;
            }

            public ushort U16()
            {
                Ensure(2);
                ushort v = BitConverter.ToUInt16(_buf, _pos);
                _pos += 2;
                return v;
            }

            public float F32()
            {
                Ensure(4);
                float v = BitConverter.ToSingle(_buf, _pos);
                _pos += 4;
                return v;
            }

            /// <summary>
            /// Uses buffered bytes first; a larger skip on a seekable stream seeks directly and
            /// empties the buffer, while a non-seekable stream such as the decompressor is read
            /// through Fill.
            /// </summary>
            public void Skip(long n)
            {
                while (n > 0)
                {
                    int have = _len - _pos;
                    if (have > 0)
                    {
                        int t = (int)Math.Min(have, n);
                        _pos += t;
                        n -= t;
                        continue;
                    }
                    if (_s.CanSeek && n > _buf.Length)
                    {
                        _s.Seek(n, SeekOrigin.Current);
                        _remaining -= n;
                        _pos = _len = 0;
                        return;
                    }
                    Fill(1);
                }
            }

            /// <summary>
            /// Copies count bytes, refilling at least one byte whenever the buffer runs empty.
            /// </summary>
            public void ReadBytes(byte[] dst, int off, int count)
            {
                while (count > 0)
                {
                    int have = _len - _pos;
                    if (have == 0) { Fill(1); have = _len - _pos; }
                    int t = Math.Min(have, count);
                    Buffer.BlockCopy(_buf, _pos, dst, off, t);
                    _pos += t;
                    off += t;
                    count -= t;
                }
            }

            /// <summary>
            /// Copies whole 4-byte values straight from the buffer; Fill(4) makes sure a value
            /// split across the buffer end is completed before copying.
            /// </summary>
            public void ReadU32Array(uint[] dst, int count)
            {
                int i = 0;
                while (i < count)
                {
                    int have = (_len - _pos) / 4;
                    if (have == 0) { Fill(4); have = (_len - _pos) / 4; }
                    int t = Math.Min(have, count - i);
                    Buffer.BlockCopy(_buf, _pos, dst, i * 4, t * 4);
                    _pos += t * 4;
                    i += t;
                }
            }
        }

        /// <summary>
        /// Reads fixed-layout entity records, skipping fields it does not use. Only the component
        /// types listed below are known, because any other type has an unknown size and stops
        /// parsing. Scene version 1.3 and later adds one extra uint to type 10.
        /// </summary>
        static void ReadScene(BinaryReader br, List<Entity> list, ushort major, ushort minor)
        {
            bool hasMeshBlockField = major > 1 || (major == 1 && minor >= 3);
            uint entityCount = br.ReadUInt32();
            br.ReadUInt32();
            for (uint e = 0; e < entityCount; e++)
            {
                Entity ent = new Entity();
                br.ReadByte();
                ent.Id = br.ReadUInt32();
                br.ReadUInt32();
                byte[] nm = br.ReadBytes(512);
                int len = 0;
                // The name is a fixed 512-byte UTF-16 field that ends at the first zero code unit
                // found at an even offset.
                for (int i = 0; i + 1 < 512; i += 2) { if (nm[i] == 0 && nm[i + 1] == 0) break; len += 2; }
                ent.Name = Encoding.Unicode.GetString(nm, 0, len);
                br.ReadByte();
                br.ReadUInt32();
                br.BaseStream.Seek(64, SeekOrigin.Current);
                byte compCount = br.ReadByte();
                for (int c = 0; c < compCount; c++)
                {
                    byte t = br.ReadByte();
                    switch (t)
                    {
                        case 10:
                            ent.NodeSkeletonBlockId = br.ReadUInt32();
                            ent.NodeStringBlockId = br.ReadUInt32();
                            ent.NodeAttributeBlockId = br.ReadUInt32();
                            ent.MeshSkeletonBlockId = br.ReadUInt32();
                            ent.MeshDetailBlockId = br.ReadUInt32();
                            if (hasMeshBlockField) br.ReadUInt32();
                            break;
                        case 21:
                            br.BaseStream.Seek(2368, SeekOrigin.Current);
                            break;
                        default:
                            throw new NotSupportedException("Unsupported entity component type: " + t);
                    }
                }
                list.Add(ent);
            }
        }

        // One streaming pass over the skeleton block, capturing parent / name index /
        // packed state / stride and, when requested, the bounds of each node.
        static SkelTmp ReadSkeleton(ChunkReader r, ushort major, ushort minor, bool loadBounds)
        {
            uint count = r.U32();
            // Version 1.2 and later adds 16 bytes per node, so the fixed part of a record is 68
            // bytes instead of 52: 16 bytes of fields, 8 skipped bytes, the optional 16, 24 bytes
            // of bounds and a 4-byte id count.
            bool v120 = major > 1 || (major == 1 && minor >= 2);
            long nodeBytes = v120 ? 68L : 52L;
            // The block must hold at least the fixed part of every node before arrays are
            // allocated.
            if (count > int.MaxValue || count * nodeBytes > r.Remaining)
                throw new InvalidDataException("Corrupt VIZX skeleton block.");
            SkelTmp s = new SkelTmp
            {
                Count = (int)count,
                Parent = new uint[count],
                NameIdx = new uint[count],
                Flags = new uint[count],
                Stride = new uint[count]
            };
            if (loadBounds) s.Bounds = new float[count * 6UL];

            for (int i = 0; i < (int)count; i++)
            {
                s.Parent[i] = r.U32();
                s.NameIdx[i] = r.U32();
                s.Flags[i] = r.U32();
                s.Stride[i] = r.U32();
                r.Skip(8);
                if (v120) r.Skip(16);
                if (loadBounds)
                {
                    long o = i * 6L;
                    for (int k = 0; k < 6; k++) s.Bounds[o + k] = r.F32();
                }
                else r.Skip(24);
                uint idCount = r.U32();
                // Each node ends with a variable list of 8-byte entries, which is skipped.
                r.Skip(idCount * 8L);
            }
            return s;
        }

        /// <summary>
        /// Reads a table of 6-byte (start, size) entries through a ChunkReader, then seeks fs
        /// directly to the pool, which runs from poolOff (counted from the block start) to the
        /// block's end, and reads it whole into Data.
        /// </summary>
        static NamePool ReadNames(FileStream fs, long blockStart, long blockSize)
        {
            ChunkReader r = new ChunkReader(fs, blockSize, 1 << 20);
            uint count = r.U32();
            uint poolOff = r.U32();
            if (count * 6L > r.Remaining) throw new InvalidDataException("Corrupt VIZX name block.");
            NamePool p = new NamePool { Start = new uint[count], Size = new ushort[count] };
            for (uint i = 0; i < count; i++) { p.Start[i] = r.U32(); p.Size[i] = r.U16(); }

            long region = blockStart + poolOff;
            long tail = blockStart + blockSize - region;
            // A poolOff past the block's end gives an empty pool, so every Get returns an empty
            // string.
            if (tail < 0) tail = 0;
            fs.Seek(region, SeekOrigin.Begin);

            p.Data = new byte[tail];
            ReadExact(fs, p.Data, 0, (int)tail);
            return p;
        }

        /// <summary>
        /// An 8-byte header gives the uncompressed and compressed sizes. The compressed bytes are
        /// read into memory and decompressed by ZstdSharp through a ChunkReader bounded by the
        /// uncompressed size, in this order: string data, string-value pairs, item triples, view
        /// pairs, then CatSv.
        /// </summary>
        static AttrBlock ReadAttr(FileStream fs)
        {
            byte[] hdr = new byte[8];
            ReadExact(fs, hdr, 0, 8);
            uint uncompressedSize = BitConverter.ToUInt32(hdr, 0);
            uint compressedSize = BitConverter.ToUInt32(hdr, 4);
            if (compressedSize > fs.Length - fs.Position) throw new InvalidDataException("Corrupt VIZX attribute block.");

            byte[] comp = new byte[compressedSize];
            ReadExact(fs, comp, 0, (int)compressedSize);
            AttrBlock a = new AttrBlock();
            using (MemoryStream ms = new MemoryStream(comp, false))
            using (DecompressionStream dz = new DecompressionStream(ms))
            {
                ChunkReader r = new ChunkReader(dz, uncompressedSize, 1 << 22);
                uint strWords = r.U32();
                if (strWords * 2L > r.Remaining) throw new InvalidDataException("Corrupt VIZX attribute block.");
                a.StrData = new byte[strWords * 2UL];
                r.ReadBytes(a.StrData, 0, a.StrData.Length);
                uint sv = r.U32();
                if (sv * 8L > r.Remaining) throw new InvalidDataException("Corrupt VIZX attribute block.");
                a.SvStart = new uint[sv];
                a.SvCount = new uint[sv];
                ReadPairs(r, a.SvStart, a.SvCount);
                uint n = r.U32();
                if (n * 12L > r.Remaining) throw new InvalidDataException("Corrupt VIZX attribute block.");
                a.ItemCat = new uint[n];
                a.ItemName = new uint[n];
                a.ItemVal = new uint[n];
                // Items are read in batches of up to 1 << 20 triples, which keeps the interleaved
                // temporary buffer bounded while it is split into three arrays.
                uint[] tmp = new uint[Math.Min(n, 1 << 20) * 3];
                int done = 0;
                while (done < n)
                {
                    int t = Math.Min((int)n - done, 1 << 20);
                    r.ReadU32Array(tmp, t * 3);
                    for (int i = 0; i < t; i++)
                    {
                        a.ItemCat[done + i] = tmp[3 * i];
                        a.ItemName[done + i] = tmp[3 * i + 1];
                        a.ItemVal[done + i] = tmp[3 * i + 2];
                    }
                    done += t;
                }
                uint vc = r.U32();
                if (vc * 8L > r.Remaining) throw new InvalidDataException("Corrupt VIZX attribute block.");
                a.ViewStart = new uint[vc];
                a.ViewCount = new uint[vc];
                ReadPairs(r, a.ViewStart, a.ViewCount);
                uint cs = r.U32();
                if (cs * 4L > r.Remaining) throw new InvalidDataException("Corrupt VIZX attribute block.");
                a.CatSv = new uint[cs];
                r.ReadU32Array(a.CatSv, (int)cs);
            }
            return a;
        }

        /// <summary>
        /// Splits interleaved (a, b) pairs into two arrays, in batches of up to 1 &lt;&lt; 20
        /// pairs; the count comes from a.Length.
        /// </summary>
        static void ReadPairs(ChunkReader r, uint[] a, uint[] b)
        {
            int n = a.Length;
            uint[] tmp = new uint[Math.Min(n, 1 << 20) * 2];
            int done = 0;
            while (done < n)
            {
                int t = Math.Min(n - done, 1 << 20);
                r.ReadU32Array(tmp, t * 2);
                for (int i = 0; i < t; i++)
                {
                    a[done + i] = tmp[2 * i];
                    b[done + i] = tmp[2 * i + 1];
                }
                done += t;
            }
        }

        /// <summary>
        /// Loops because Stream.Read can return fewer bytes than asked for; a return of zero or
        /// less means the stream has ended and throws.
        /// </summary>
        static void ReadExact(Stream s, byte[] buf, int off, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, off, count);
                if (n <= 0) throw new EndOfStreamException("Unexpected end of VIZX stream.");
                off += n;
                count -= n;
            }
        }
    }
}

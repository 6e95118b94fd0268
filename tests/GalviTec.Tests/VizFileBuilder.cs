using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalviTec.Tests
{
    /// <summary>
    /// Writes small .viz/.dav files in the layout the project's readers expect: a 16-byte type string,
    /// version (16), TOC item size (20), TOC count (24), TOC position (28); at the TOC position an id,
    /// the item size and the count, then 24-byte items (type, position at 8, size at 16, uncompressed
    /// size at 20; 0 = stored).
    /// </summary>
    internal static class VizFileBuilder
    {
        public const int EntAssembly = 500, EntPart = 501;

        public static byte[] Build(string magic, int version, params BlockData[] blocks)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            byte[] m = new byte[16];
            Encoding.ASCII.GetBytes(magic, 0, magic.Length, m, 0);
            w.Write(m);
            w.Write(version);
            w.Write(24);
            w.Write(blocks.Length);
            w.Write(0L); // TOC position, patched below
            var pos = new List<long>();
            foreach (var b in blocks) { pos.Add(ms.Position); w.Write(b.Data); }
            long toc = ms.Position;
            w.Write(0); w.Write(24); w.Write(blocks.Length);
            for (int i = 0; i < blocks.Length; i++)
            {
                w.Write(blocks[i].Type); w.Write(0); w.Write(pos[i]); w.Write(blocks[i].Data.Length); w.Write(blocks[i].UncompressedSize);
            }
            ms.Position = 28;
            w.Write(toc);
            return ms.ToArray();
        }

        /// <summary>One 128-byte entity record (index, type, name length in bytes, parent index).</summary>
        public static void WriteRecord(BinaryWriter w, int index, int type, int nameBytes, int parent)
        {
            w.Write(index); w.Write(type); w.Write((short)1); w.Write((short)0); w.Write(nameBytes);
            w.Write((short)0); w.Write((short)0);
            for (int i = 0; i < 16; i++) w.Write(i % 5 == 0 ? 1f : 0f);
            for (int i = 0; i < 6; i++) w.Write(i < 3 ? 0f : 100f);
            w.Write(0); w.Write(parent); w.Write(-1); w.Write(-1); w.Write(0);
        }

        public static byte[] Utf16(string s) { return Encoding.Unicode.GetBytes(s); }

        public sealed class BlockData { public int Type; public byte[] Data; public int UncompressedSize; }

        /// <summary>A stored block (uncompressed size 0).</summary>
        public static BlockData Block(int type, byte[] data) { return new BlockData { Type = type, Data = data }; }

        /// <summary>A zlib block: two header bytes, then deflate data; the TOC holds the uncompressed size.</summary>
        public static BlockData Zlib(int type, byte[] data)
        {
            var ms = new MemoryStream();
            ms.WriteByte(0x78); ms.WriteByte(0x9C);
            using (var ds = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Compress, true)) ds.Write(data, 0, data.Length);
            return new BlockData { Type = type, Data = ms.ToArray(), UncompressedSize = data.Length };
        }

        /// <summary>
        /// Legacy 4-section .viz (version 301) read by VizImporter: a structure block (unit, two
        /// reserved ints, one assembly group and the parts) and a name block of UTF-16 names.
        /// </summary>
        public static byte[] LegacyViz(string assembly, params string[] parts)
        {
            var s = new MemoryStream(); var w = new BinaryWriter(s);
            w.Write(2); w.Write(0); w.Write(0); w.Write(1); w.Write(parts.Length);
            w.Write(1);
            WriteRecord(w, 1, EntAssembly, Utf16(assembly).Length, -1);
            for (int i = 0; i < parts.Length; i++) WriteRecord(w, 2 + i, EntPart, Utf16(parts[i]).Length, 1);
            var n = new MemoryStream(); var nw = new BinaryWriter(n);
            var names = new MemoryStream();
            foreach (string x in new[] { assembly }.Concat(parts)) { byte[] b = Utf16(x); names.Write(b, 0, b.Length); }
            nw.Write(1); nw.Write((int)names.Length); nw.Write(names.ToArray());
            return Build("shmodelcache", 301, Block(2, s.ToArray()), Block(24, n.ToArray()));
        }

        private static IEnumerable<string> Concat(this string[] a, string[] b) { var l = new List<string>(a); l.AddRange(b); return l; }
    }
}

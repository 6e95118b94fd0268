/*
 * Builds a flat, array-based model of a VIZX scene from what VizxMetadataReader.Read returns.
 * Nodes from all entities sit in one global index space, with each entity's nodes in consecutive
 * order. Per-node parent, subtree size, kind, visibility, name and optional bounds are held in
 * parallel arrays. Node names and attribute strings from every entity are decoded and deduplicated
 * into one Strings table, and NameId and the attribute arrays hold indices into it. Attributes use
 * an offset layout: node n's items are AttrCategory/AttrKey/AttrValue[AttrStart[n] ..
 * AttrStart[n+1]). Children and NodePath depend on the file's subtree sizes and parent indices
 * following that DFS order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace GalviTec.NET.IxvizoCore.Vizx
{
    // Node arrays hold one contiguous DFS per Entity; EntityBase[i]..[i+1] is its node
    // range. Node names and attribute strings are interned into one shared string table.
    internal sealed class VizxMetadata
    {
        public int NodeCount { get; private set; }
        /// <summary>
        /// Global parent index of each node, or -1 for a root, as set by the reader.
        /// </summary>
        public int[] Parent { get; private set; }
        /// <summary>
        /// Number of nodes in each node's subtree, counting the node itself, so node +
        /// SubtreeSize[node] is the first index past its subtree.
        /// </summary>
        public int[] SubtreeSize { get; private set; }
        /// <summary>
        /// Three-bit value taken from bits 1 to 3 of the node's packed flags.
        /// </summary>
        public byte[] Kind { get; private set; }
        /// <summary>
        /// Bit 0 of the node's packed flags, so 0 or 1.
        /// </summary>
        public byte[] Visible { get; private set; }
        /// <summary>
        /// Index into Strings for each node's name.
        /// </summary>
        public int[] NameId { get; private set; }
        /// <summary>
        /// Six floats per node starting at node * 6, or null when bounds were not requested.
        /// </summary>
        public float[] Bounds { get; private set; }

        public int EntityCount { get; private set; }
        /// <summary>
        /// Has EntityCount + 1 entries, and the last one equals NodeCount, so entity i owns nodes
        /// [EntityBase[i], EntityBase[i+1]) and an entity with no skeleton gets an empty range.
        /// </summary>
        public int[] EntityBase { get; private set; }
        public string[] EntityNames { get; private set; }
        public uint[] EntityIds { get; private set; }

        public string[] Strings { get; private set; }

        /// <summary>
        /// Always NodeCount + 1 long; when attributes are not loaded every entry is 0, so every
        /// node's range is empty.
        /// </summary>
        public int[] AttrStart { get; private set; }
        /// <summary>
        /// Null when attributes were not requested, and the same holds for AttrKey and AttrValue,
        /// which is why AttrCount checks AttrKey for null.
        /// </summary>
        public int[] AttrCategory { get; private set; }
        public int[] AttrKey { get; private set; }
        public int[] AttrValue { get; private set; }
        public int AttrCount { get { return AttrKey == null ? 0 : AttrKey.Length; } }

        public int MajorVersion { get; private set; }
        public int MinorVersion { get; private set; }
        public long ElapsedMilliseconds { get; private set; }

        /// <summary>
        /// The reader fills everything first, then conversion runs; ElapsedMilliseconds covers both
        /// file reading and interning.
        /// </summary>
        public VizxMetadata(string path, bool attribute, bool bounds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            VizxMetadataReader.Raw raw = VizxMetadataReader.Read(path, attribute, bounds);

            MajorVersion = raw.Major;
            MinorVersion = raw.Minor;
            NodeCount = raw.NodeCount;
            Parent = raw.Parent;
            Kind = raw.Kind;
            Visible = raw.Visible;
            Bounds = raw.Bounds;
            SubtreeSize = new int[NodeCount];
            for (int i = 0; i < NodeCount; i++) SubtreeSize[i] = (int)raw.Stride[i];

            int ec = raw.Entities.Count;
            EntityCount = ec;
            EntityBase = new int[ec + 1];
            EntityNames = new string[ec];
            EntityIds = new uint[ec];
            for (int i = 0; i < ec; i++)
            {
                EntityBase[i] = raw.Entities[i].NodeBase;
                EntityNames[i] = raw.Entities[i].Name ?? string.Empty;
                EntityIds[i] = raw.Entities[i].Id;
            }
            // Sentinel entry, so EntityBase[i + 1] works for the last entity in FromEntry and
            // EntityOf.
            EntityBase[ec] = NodeCount;

            // One table and dictionary serve every entity, so the same text in two entities gets
            // one id.
            List<string> table = new List<string>();
            Dictionary<string, int> dict = new Dictionary<string, int>(StringComparer.Ordinal);

            NameId = new int[NodeCount];
            // Capacity is the raw item total, clamped to int; fewer items can be stored, because
            // items past a block's ItemCount and views past the node count are skipped, and the
            // arrays are trimmed afterwards.
            int ac = attribute ? (int)Math.Min(raw.TotalAttrItems, int.MaxValue) : 0;
            int[] aStart = new int[NodeCount + 1];
            AttrStart = aStart;
            int[] aCat = attribute ? new int[ac] : null;
            int[] aKey = attribute ? new int[ac] : null;
            int[] aVal = attribute ? new int[ac] : null;
            int arunning = 0;

            for (int ei = 0; ei < ec; ei++)
            {
                VizxMetadataReader.Entity ent = raw.Entities[ei];

                VizxMetadataReader.NamePool np = ent.Names;
                // nl maps this entity's local name-pool index to a global string id.
                int[] nl = DecodeAndIntern(np == null ? 0 : np.Count, i => np.Get(i), table, dict);
                // With a dictionary, this returns the same empty-string id on every call, and that
                // id stands for any out-of-range index.
                int noName = InternEmpty(table, dict);
                for (int i = 0; i < ent.NodeCount; i++)
                {
                    uint ni = raw.NameIdx[ent.NodeBase + i];
                    // For example, a node whose NameIdx is 7 in an entity whose pool holds 5 names
                    // gets the empty-string id.
                    NameId[ent.NodeBase + i] = ni < nl.Length ? nl[ni] : noName;
                }
                // Drops the entity's reference to the decoded pool, because only the mapped ids
                // are kept.
                ent.Names = null;

                VizxMetadataReader.AttrBlock ab = ent.Attr;
                if (attribute && ab != null)
                {
                    // sv2k maps this block's string-value indices to global string ids.
                    int[] sv2k = DecodeAndIntern(ab.StringCount, i => ab.GetString((uint)i), table, dict);
                    int[] catv = new int[ab.CatSv.Length];
                    // catv maps a category index to a global id through CatSv, with out-of-range
                    // string indices mapped to the empty string.
                    for (int c = 0; c < catv.Length; c++) catv[c] = ab.CatSv[c] < sv2k.Length ? sv2k[ab.CatSv[c]] : noName;

                    // Nodes past the end of the view table get no attributes, but they still
                    // receive AttrStart entries below.
                    int vn = Math.Min(ab.ViewStart.Length, ent.NodeCount);
                    for (int li = 0; li < ent.NodeCount; li++)
                    {
                        if (li < vn)
                        {
                            uint s = ab.ViewStart[li], c = ab.ViewCount[li];
                            for (uint j = 0; j < c; j++)
                            {
                                uint it = s + j;
                                // Ends a view early if it runs past the block's item arrays.
                                if (it >= ab.ItemCount) break;
                                aCat[arunning] = ab.ItemCat[it] < catv.Length ? catv[ab.ItemCat[it]] : noName;
                                aKey[arunning] = ab.ItemName[it] < sv2k.Length ? sv2k[ab.ItemName[it]] : noName;
                                aVal[arunning] = ab.ItemVal[it] < sv2k.Length ? sv2k[ab.ItemVal[it]] : noName;
                                arunning++;
                            }
                        }
                        // Stores the end offset of local node li; arunning only grows, so
                        // AttrStart never decreases. For example, 2 items on the first node and
                        // none on the second give AttrStart[base+1] = 2 and AttrStart[base+2] = 2.
                        aStart[ent.NodeBase + li + 1] = arunning;
                    }
                    ent.Attr = null;
                }
                else
                {
                    // Entities without attribute data still need their end offsets; left at 0,
                    // they would make later nodes' ranges start at the wrong place.
                    for (int li = 0; li < ent.NodeCount; li++) aStart[ent.NodeBase + li + 1] = arunning;
                }
            }
            if (attribute)
            {
                if (arunning != aKey.Length)
                {
                    Array.Resize(ref aCat, arunning);
                    Array.Resize(ref aKey, arunning);
                    Array.Resize(ref aVal, arunning);
                }
                AttrCategory = aCat;
                AttrKey = aKey;
                AttrValue = aVal;
            }

            // Makes sure Strings holds an empty string even when there are no entities; the
            // returned id is not used.
            InternEmpty(table, dict);
            Strings = table.ToArray();

            sw.Stop();
            ElapsedMilliseconds = sw.ElapsedMilliseconds;
        }

        // Decodes strings (in parallel for large counts), then interns them serially
        // through the dictionary, or appends them as they are when no dictionary is given.
        static int[] DecodeAndIntern(int count, Func<int, string> get, List<string> table, Dictionary<string, int> dict)
        {
            // When count exceeds 4096, get runs concurrently, so it must handle parallel calls;
            // each result is stored by its index, so order is kept.
            string[] strs = new string[count];
            if (count > 4096)
                Parallel.For(0, count, i => strs[i] = get(i));
            else
                for (int i = 0; i < count; i++) strs[i] = get(i);

            int[] map = new int[count];
            // Without a dictionary, strings are appended as they are, with no deduplication, and
            // map[i] is their position.
            if (dict == null)
            {
                int basePos = table.Count;
                table.AddRange(strs);
                for (int i = 0; i < count; i++) map[i] = basePos + i;
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    int j;
                    // Ids follow the order of first appearance, and a repeated string reuses the
                    // id of its first copy.
                    if (!dict.TryGetValue(strs[i], out j))
                    {
                        j = table.Count;
                        table.Add(strs[i]);
                        dict.Add(strs[i], j);
                    }
                    map[i] = j;
                }
            }
            return map;
        }

        /// <summary>
        /// Returns the id of an empty string, adding one if needed; without a dictionary, only the
        /// last table entry is checked for reuse.
        /// </summary>
        static int InternEmpty(List<string> table, Dictionary<string, int> dict)
        {
            if (dict != null)
            {
                int idx;
                if (!dict.TryGetValue(string.Empty, out idx))
                {
                    idx = table.Count;
                    table.Add(string.Empty);
                    dict.Add(string.Empty, idx);
                }
                return idx;
            }
            int last = table.Count - 1;
            if (last >= 0 && table[last].Length == 0) return last;
            table.Add(string.Empty);
            return table.Count - 1;
        }

        public string Name(int node)
        {
            return Strings[NameId[node]];
        }

        /// <summary>
        /// Binary search for the last entity whose base is &lt;= node; the upper-biased midpoint
        /// (lo + hi + 1) / 2 lets lo = m always make progress. Empty entities share a base with the
        /// next one, so the owning entity wins: with EntityBase {0, 0, 5, 9}, node 3 gives m = 1 (0
        /// &lt;= 3, lo = 1), then m = 2 (5 &gt; 3, hi = 1), and the result is 1.
        /// </summary>
        public int EntityOf(int node)
        {
            int lo = 0, hi = EntityBase.Length - 2;
            while (lo < hi)
            {
                int m = (lo + hi + 1) >> 1;
                if (EntityBase[m] <= node) lo = m;
                else hi = m - 1;
            }
            return lo;
        }

        public void ToEntry(int node, out int entityIndex, out int localIndex)
        {
            entityIndex = EntityOf(node);
            localIndex = node - EntityBase[entityIndex];
        }

        /// <summary>
        /// Returns -1 for a bad entity or a local index outside the entity's range; for example,
        /// with EntityBase {0, 5, 9}, entry (1, 4) gives -1 because 5 + 4 reaches the next base.
        /// </summary>
        public int FromEntry(int entityIndex, int localIndex)
        {
            if (entityIndex < 0 || entityIndex >= EntityCount || localIndex < 0) return -1;
            int g = EntityBase[entityIndex] + localIndex;
            if (g >= EntityBase[entityIndex + 1]) return -1;
            return g;
        }

        // Direct children only: skip each child's whole subtree.
        public IEnumerable<int> Children(int node)
        {
            int end = node + SubtreeSize[node];
            int c = node + 1;
            while (c < end)
            {
                yield return c;
                // Jumps over the whole subtree of child c to reach its next sibling. For example,
                // if node 0 has size 4, node 1 has size 2 and node 3 has size 1, the yields are 1
                // and then 3.
                c += SubtreeSize[c];
            }
        }

        // Level names joined with Windows separators.
        public string NodePath(int node)
        {
            List<string> parts = new List<string>();
            // Climbs parent links until the -1 root marker, then reverses so the root name comes
            // first.
            for (int n = node; n >= 0; n = Parent[n]) parts.Add(Name(n));
            parts.Reverse();
            return string.Join("\\", parts.ToArray());
        }
    }
}

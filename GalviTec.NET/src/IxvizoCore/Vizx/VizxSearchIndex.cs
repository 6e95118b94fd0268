/*
 * Builds in-memory lookup tables from a VizxMetadata instance and answers searches over its
 * strings, node names, attribute values and attribute triples. Build runs once: it groups nodes by
 * name string and turns every attribute into a term keyed by its (category, key) pair and value.
 * It then runs three tasks in parallel: one groups nodes by value string, one maps exact strings
 * to ids, and one builds lower-case trigram postings. Each table is a Csr, an offset array plus a
 * flat item array, built by counting sorts or by a stable 48-bit radix sort. The node queries
 * return ascending, unique node id arrays that And, Or and InSubtree can combine further.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GalviTec.NET.IxvizoCore.Vizx
{
    /// <summary>
    /// 既存メタデータから構築する転置インデックス群（CSR）。
    /// VIZX ファイルフォーマットには影響しない（純メモリ上の派生物）。
    /// </summary>
    internal sealed class VizxSearchIndex
    {
        /// <summary>
        /// Zero-length array shared as the miss result by the node queries and term lookups, so a
        /// miss allocates nothing.
        /// </summary>
        public static readonly int[] Empty = new int[0];

        // ---------------------------------------------------------------
        // CSR (Compressed Sparse Row)
        // ---------------------------------------------------------------
        internal sealed class Csr
        {
            /// <summary>
            /// Start has one entry more than there are keys; key k owns Items from Start[k] up to,
            /// but not including, Start[k+1].
            /// </summary>
            public int[] Start, Items;
            public int Len(int k) => Start[k + 1] - Start[k];
            public ArraySegment<int> Slice(int k) => new ArraySegment<int>(Items, Start[k], Start[k + 1] - Start[k]);

            /// <summary>
            /// Counting sort: each key is counted into the slot after it, the counts are
            /// prefix-summed into start offsets, then each value is placed at its key's cursor.
            /// Every key must lie in [0, keyCount), and values keep their input order within a key.
            /// Example: keyCount 3, keys [2,0,2], vals [10,11,12] give Start [0,1,1,3] and Items
            /// [11,10,12], so key 0 holds 11, key 1 is empty and key 2 holds 10 and 12.
            /// </summary>
            public static Csr BuildFromArrays(int keyCount, int[] keys, int[] vals)
            {
                int n = keys.Length;
                var start = new int[keyCount + 1];
                for (int i = 0; i < n; i++) start[keys[i] + 1]++;
                for (int i = 0; i < keyCount; i++) start[i + 1] += start[i];
                // Start must stay intact for the result, so a copy serves as the moving write
                // cursor of each key.
                var cur = (int[])start.Clone();
                var items = new int[n];
                for (int i = 0; i < n; i++) items[cur[keys[i]]++] = vals[i];
                return new Csr { Start = start, Items = items };
            }

            /// <summary>
            /// The same counting sort as BuildFromArrays over the first n keys, with the item being
            /// the position i itself, so each key's list comes out ascending.
            /// </summary>
            public static Csr BuildIdentity(int keyCount, int[] keys, int n)
            {
                var start = new int[keyCount + 1];
                for (int i = 0; i < n; i++) start[keys[i] + 1]++;
                for (int i = 0; i < keyCount; i++) start[i + 1] += start[i];
                var cur = (int[])start.Clone();
                var items = new int[n];
                for (int i = 0; i < n; i++) items[cur[keys[i]]++] = i;
                return new Csr { Start = start, Items = items };
            }
        }

        /// <summary>
        /// Read only by InSubtree, for SubtreeSize.
        /// </summary>
        private readonly VizxMetadata _m;

        // ---- Phase 1-b ----
        public string[] Lower;
        /// <summary>
        /// Bits 32 to 47 hold the first char, 16 to 31 the second and 0 to 15 the third; GramIndex
        /// binary-searches this array.
        /// </summary>
        public long[] Grams;           // sorted, 48-bit packed (char0,char1,char2)
        /// <summary>
        /// Each gram's ids are ascending and unique, which the in-place intersection in
        /// StringsContaining depends on.
        /// </summary>
        public Csr GramStrings;        // gram → sorted string ids

        // ---- Phase 2 ----
        public Csr NameNodes;          // name string id → nodes (identity)
        /// <summary>
        /// Holds one entry per attribute, so a node repeats when several of its attributes share a
        /// value; Union removes the repeats.
        /// </summary>
        public Csr ValueNodes;         // value string id → nodes

        // ---- Phase 3 ----
        public Dictionary<long, int> QKeyId = new Dictionary<long, int>();   // (cat<<32|name) → qkey
        /// <summary>
        /// Indexed by qkey id; ids are handed out in the order the pairs first occur while scanning
        /// nodes and their attributes.
        /// </summary>
        public int[] QKeyCat, QKeyName;
        public long[] TermKey;         // sorted: qkey*strcount+val
        /// <summary>
        /// TermKey split back into the quotient and remainder by StrCount.
        /// </summary>
        public int[] TermQKey, TermVal;
        public Csr TermNodes;          // term slot → nodes
        public Csr NodeTerms;          // node → term slot (AttrStart と同形)
        /// <summary>
        /// Multiplier inside every term key; TermSliceByQKey must use the same value Build used.
        /// </summary>
        public int StrCount;

        /// <summary>
        /// Exact, ordinal lookup; when a string occurs more than once, the lowest id is kept.
        /// </summary>
        private Dictionary<string, int> _strId;
        /// <summary>
        /// Maps a lower-cased text to every string id with that form, in ascending order.
        /// </summary>
        private Dictionary<string, List<int>> _lowerIds;

        // ---------------------------------------------------------------
        private VizxSearchIndex(VizxMetadata m) { _m = m; }

        /// <summary>
        /// Order matters: ValueNodes needs valKeys and itemNode from the attribute pass, and the
        /// lower-case map needs Lower from BuildTrigram, so each step runs after its inputs exist.
        /// </summary>
        public static VizxSearchIndex Build(VizxMetadata m)
        {
            var ix = new VizxSearchIndex(m);
            int S = m.Strings.Length;
            ix.StrCount = S;

            // ---------- Phase 2: name index ----------
            ix.NameNodes = Csr.BuildIdentity(S, m.NameId, m.NodeCount);

            // ---------- Phase 3: attribute terms ----------
            int A = m.AttrCount;
            var catList = new List<int>();
            var keyList = new List<int>();
            // Per attribute index: the composite term key, the owning node and the value string
            // id.
            var qkeyOf = new long[A];
            var itemNode = new int[A];
            var valKeys = new int[A];
            for (int j = 0; j < m.NodeCount; j++)
            {
                int a0 = m.AttrStart[j], a1 = m.AttrStart[j + 1];
                for (int a = a0; a < a1; a++)
                {
                    int cat = m.AttrCategory[a], key = m.AttrKey[a], val = m.AttrValue[a];
                    // The uint cast keeps a negative key from sign-extending over the category
                    // bits.
                    long k2 = ((long)cat << 32) | (uint)key;
                    if (!ix.QKeyId.TryGetValue(k2, out int qk))
                    {
                        qk = catList.Count;
                        catList.Add(cat); keyList.Add(key);
                        ix.QKeyId.Add(k2, qk);
                    }
                    // Example: S = 1000, qk 2, val 37 gives 2037; since val < S, distinct (qk,
                    // val) pairs never collide.
                    qkeyOf[a] = (long)qk * S + val;
                    itemNode[a] = j;
                    valKeys[a] = val;
                }
            }
            ix.QKeyCat = catList.ToArray();
            ix.QKeyName = keyList.ToArray();

            // The radix sort orders only the low 48 bits, so every term key must stay below 2^48;
            // maxKey is the exclusive upper bound, qkey count times S.
            long maxKey = (long)ix.QKeyCat.Length * S;
            if (maxKey >= (1L << 48))
                throw new NotSupportedException("Composite term key exceeds 48 bits.");

            // item k = attrIndex, already in node order
            var items0 = new int[A];
            // items0 carries the attribute indices through the sort.
            for (int i = 0; i < A; i++) items0[i] = i;
            var sortedKeys = (long[])qkeyOf.Clone();
            // Stability keeps attributes with equal keys in index order, which is node order, so
            // each term's node list comes out ascending.
            ParallelRadixSort48(ref sortedKeys, ref items0);

            int T = 0;
            for (int i = 0; i < A; i++)
                if (i == 0 || sortedKeys[i] != sortedKeys[i - 1]) T++;

            var TermKey = new long[T];
            var tstart = new int[T + 1];
            var termNodes = new int[A];
            var nodeTerms = new int[A];
            // Starting at -1 lets the first attribute open term 0.
            int ti = -1;
            for (int i = 0; i < A; i++)
            {
                if (i == 0 || sortedKeys[i] != sortedKeys[i - 1])
                {
                    ti++;
                    TermKey[ti] = sortedKeys[i];
                    tstart[ti] = i;
                }
                int ai = items0[i];
                termNodes[i] = itemNode[ai];
                // Written at the original attribute index, so nodeTerms lines up with AttrStart.
                nodeTerms[ai] = ti;
            }
            tstart[T] = A;

            ix.TermKey = TermKey;
            ix.TermQKey = new int[T];
            ix.TermVal = new int[T];
            for (int i = 0; i < T; i++)
            {
                // Example: 2037 / 1000 gives qkey 2 and 2037 % 1000 gives value 37.
                ix.TermQKey[i] = (int)(TermKey[i] / S);
                ix.TermVal[i] = (int)(TermKey[i] % S);
            }
            ix.TermNodes = new Csr { Start = tstart, Items = termNodes };
            // AttrStart is cloned, so these offsets do not follow later writes to the metadata
            // array.
            ix.NodeTerms = new Csr { Start = (int[])m.AttrStart.Clone(), Items = nodeTerms };

            // ---------- Phase 1 (parallel) ----------
            var pValue = Task.Run(() => Csr.BuildFromArrays(S, valKeys, itemNode));
            var pString = Task.Run(() =>
            {
                var map = new Dictionary<string, int>(S, StringComparer.Ordinal);
                for (int i = 0; i < S; i++) if (!map.ContainsKey(m.Strings[i])) map.Add(m.Strings[i], i);
                ix._strId = map;
            });
            var pTri = Task.Run(() => ix.BuildTrigram(m.Strings));

            // Lower and ValueNodes are read only after all three tasks finish; a fault in any task
            // is rethrown here as an AggregateException.
            Task.WaitAll(pValue, pString, pTri);
            ix.ValueNodes = pValue.Result;
            var lowerMap = new Dictionary<string, List<int>>(S, StringComparer.Ordinal);
            for (int i = 0; i < S; i++)
            {
                // Ids are appended in ascending order, so each list stays sorted.
                if (!lowerMap.TryGetValue(ix.Lower[i], out var lst)) { lst = new List<int>(1); lowerMap.Add(ix.Lower[i], lst); }
                lst.Add(i);
            }
            ix._lowerIds = lowerMap;

            return ix;
        }

        // ---------------------------------------------------------------
        // Phase 1-b : trigram — COUNT → PREFIX → FILL → sort → unique
        // ---------------------------------------------------------------
        private void BuildTrigram(string[] strings)
        {
            // Each string id keeps a slot, with null text treated as empty, so Lower stays
            // indexable by id.
            int N = strings.Length;
            Lower = new string[N];
            // First holds each string's trigram count, then after the prefix sum the position
            // where its pairs start. Example: "abcd" yields "abc" and "bcd", so 2; "ab" yields 0.
            var off = new long[N + 1]; // per-string pair count
            // parallel lower-case & count
            var lowerRef = Lower;
            // Each iteration writes only its own slots, so the parallel loop needs no lock.
            Parallel.For(0, N, i =>
            {
                var l = (strings[i] ?? string.Empty).ToLowerInvariant();
                lowerRef[i] = l;
                off[i + 1] = l.Length >= 3 ? l.Length - 2 : 0;
            });
            for (int i = 0; i < N; i++) off[i + 1] += off[i];
            long total = off[N];
            // The pair arrays and CSR offsets are indexed by int.
            if (total > int.MaxValue) throw new NotSupportedException("Trigram pair count exceeds int range.");

            var keys = new long[total];
            var vals = new int[total];
            // String i fills only its own range [off[i], off[i+1]).
            Parallel.For(0, N, i =>
            {
                var l = lowerRef[i];
                long p = off[i];
                for (int j = 0; j + 3 <= l.Length; j++)
                {
                    // Each UTF-16 char takes 16 bits, so three chars fit in the 48 bits the radix
                    // sort handles.
                    keys[p] = ((long)l[j] << 32) | ((long)l[j + 1] << 16) | l[j + 2];
                    vals[p] = i;
                    p++;
                }
            });

            // Pairs were written in id order and the sort is stable, so the ids under each gram
            // come out ascending.
            ParallelRadixSort48(ref keys, ref vals);

            // unique within gram
            int G = 0;
            for (int i = 0; i < keys.Length; i++) { if (i == 0 || keys[i] != keys[i - 1]) G++; }
            Grams = new long[G];
            var gstart = new int[G + 1];
            int w = 0;
            // Packed keys are never negative, so the first entry always opens a new gram.
            long curKey = long.MinValue;
            int runAt = 0;
            for (int i = 0; i < keys.Length; i++)
            {
                bool newKey = keys[i] != curKey;
                // Compacts vals in place; runAt never passes i, so no unread entry is overwritten.
                // Repeats of one id within a gram, as "aaaa" yielding "aaa" twice, are adjacent
                // and skipped by comparing with the previous raw entry.
                if (newKey) { Grams[w] = keys[i]; gstart[w] = runAt; w++; curKey = keys[i]; vals[runAt++] = vals[i]; }
                else if (vals[i] != vals[i - 1]) vals[runAt++] = vals[i];
            }
            gstart[G] = runAt;
            if (runAt < keys.Length) Array.Resize(ref vals, runAt);
            GramStrings = new Csr { Start = gstart, Items = vals };
        }

        /// <summary>48-bit キーを下位16bitから順に処理する安定な並列 LSD ラディクスソート。</summary>
        internal static void ParallelRadixSort48(ref long[] keys, ref int[] vals)
        {
            int n = keys.Length;
            if (n == 0) return;
            // Uses at most 16 threads and no more than the processor count; below 65536 items a
            // single chunk does all the work.
            int p = Math.Max(1, Math.Min(Environment.ProcessorCount, 16));
            if (n < (1 << 16)) p = 1;
            // Ceiling division: n = 100000 and p = 8 give chunks of 12500. A chunk starting past n
            // gets hi < lo and does nothing.
            int chunk = (int)(((long)n + p - 1) / p);
            var tmpK = new long[n];
            var tmpV = new int[n];
            var bufHist = new int[p][];
            for (int t = 0; t < p; t++) bufHist[t] = new int[65536];

            long[] src = keys, dst = tmpK;
            int[] srcV = vals, dstV = tmpV;
            // Three 16-bit digits cover bits 0 to 47; any higher bits are ignored.
            for (int pass = 0; pass < 3; pass++)
            {
                int shift = pass << 4;
                var s = src; var sv = srcV; var d = dst; var dv = dstV;
                Parallel.For(0, p, t =>
                {
                    var h = bufHist[t]; Array.Clear(h, 0, h.Length);
                    int lo = t * chunk, hi = Math.Min(n, lo + chunk);
                    for (int i = lo; i < hi; i++) h[(int)((s[i] >> shift) & 0xFFFF)]++;
                });
                // Offsets are laid out digit by digit and, within a digit, chunk by chunk, so
                // chunk 0's items precede chunk 1's; this keeps the sort stable across chunks.
                int acc = 0;
                for (int digit = 0; digit < 65536; digit++)
                    for (int t = 0; t < p; t++)
                    {
                        // Each count is replaced by its start offset, and acc runs up to n.
                        int c = bufHist[t][digit]; bufHist[t][digit] = acc; acc += c;
                    }
                Parallel.For(0, p, t =>
                {
                    var pos = bufHist[t];
                    int lo = t * chunk, hi = Math.Min(n, lo + chunk);
                    for (int i = lo; i < hi; i++)
                    {
                        long k = s[i];
                        // Each chunk advances only its own cursor table, so no two chunks write
                        // the same slot.
                        int z = pos[(int)((k >> shift) & 0xFFFF)]++;
                        d[z] = k; dv[z] = sv[i];
                    }
                });
                // swap
                var tk = src; src = dst; dst = tk;
                var tv = srcV; srcV = dstV; dstV = tv;
            }
            // After three passes the sorted data lies in the buffers allocated here, so the
            // caller's references are replaced and the input arrays are left in an intermediate
            // order.
            keys = src; vals = srcV;
        }

        // ---------------------------------------------------------------
        // Public API
        // ---------------------------------------------------------------

        /// <summary>Strings id 集合: 3文字以上は 3-gram 後絞込み(包含)、2文字以下は全走査。</summary>
        public List<int> StringsContaining(string keyword)
        {
            var result = new List<int>();
            if (string.IsNullOrEmpty(keyword)) return result;
            // Both sides are compared in their invariant lower-case form.
            var ex = keyword.ToLowerInvariant();

            // A keyword shorter than three chars has no trigram, so every string is scanned.
            if (ex.Length < 3)
            {
                for (int i = 0; i < Lower.Length; i++)
                    if (Lower[i].IndexOf(ex, StringComparison.Ordinal) >= 0) result.Add(i);
                return result;
            }

            var segs = new List<ArraySegment<int>>();
            var seen = new HashSet<long>();
            for (int i = 0; i + 3 <= ex.Length; i++)
            {
                long g = ((long)ex[i] << 32) | ((long)ex[i + 1] << 16) | ex[i + 2];
                // A repeated gram adds nothing to the intersection.
                if (!seen.Add(g)) continue;
                int gi = GramIndex(g);
                if (gi < 0) return result; // 存在しない gram が1つでもあれば積集合は空
                segs.Add(GramStrings.Slice(gi));
            }

            // Starting from the smallest posting list bounds the candidate count, and each later
            // intersection can only shrink it.
            segs.Sort((a, b) => a.Count.CompareTo(b.Count));
            // IntersectSorted overwrites its first array, so the postings are copied rather than
            // intersected in place.
            var cand = new int[segs[0].Count];
            Array.Copy(segs[0].Array, segs[0].Offset, cand, 0, cand.Length);
            int clen = cand.Length;
            for (int s = 1; s < segs.Count && clen > 0; s++)
                clen = IntersectSorted(cand, clen, segs[s]);

            // A trigram match only nominates a candidate: "abcd" needs "abc" and "bcd", and
            // "abcxbcd" holds both without containing "abcd", so each candidate is checked
            // directly.
            for (int i = 0; i < clen; i++)
                if (Lower[cand[i]].IndexOf(ex, StringComparison.Ordinal) >= 0) result.Add(cand[i]);
            return result;
        }

        /// <summary>前方一致 Strings id 集合。3文字未満は全走査（包含検索は絞込み）。</summary>
        public List<int> StringsStartingWith(string prefix)
        {
            var result = new List<int>();
            if (string.IsNullOrEmpty(prefix)) return result;
            var ex = prefix.ToLowerInvariant();
            if (ex.Length < 3)
            {
                for (int i = 0; i < Lower.Length; i++)
                    if (Lower[i].StartsWith(ex, StringComparison.Ordinal)) result.Add(i);
                return result;
            }
            // A prefix is also a substring, so the trigram candidates are reused and then filtered
            // by StartsWith.
            foreach (var i in StringsContaining(ex))
                if (Lower[i].StartsWith(ex, StringComparison.Ordinal)) result.Add(i);
            return result;
        }

        public List<int> StringsEqualIgnoreCase(string s)
        {
            // Returns the list stored in the index, not a copy; a caller that changes it changes
            // later results. A null or unknown name gets a fresh empty list.
            if (s == null || !_lowerIds.TryGetValue(s.ToLowerInvariant(), out var lst))
                return new List<int>();
            return lst;
        }

        /// <summary>Name が部分一致する Node 列。ソート済みユニーク int[]。</summary>
        public int[] NodesByNameContains(string keyword) =>
            NodesOf(NameNodes, StringsContaining(keyword));

        public int[] NodesByNamePrefix(string prefix) =>
            NodesOf(NameNodes, StringsStartingWith(prefix));

        /// <summary>
        /// Names match case-insensitively, through the shared lower-case forms.
        /// </summary>
        public int[] NodesByNameEquals(string name) =>
            NodesOf(NameNodes, StringsEqualIgnoreCase(name));

        /// <summary>
        /// Uses the value table, so any attribute value containing the keyword selects its node.
        /// </summary>
        public int[] NodesByValueContains(string keyword) =>
            NodesOf(ValueNodes, StringsContaining(keyword));

        /// <summary>完全一致属性検索。category/key/value が Strings に存在しなければ空。key/value が null なら空、category が null ならカテゴリ無制限。</summary>
        public int[] NodesByAttribute(string category, string key, string value)
        {
            if (key == null || value == null) return Empty;
            // Key and value must match a stored string exactly, with ordinal comparison.
            if (!_strId.TryGetValue(key, out int nk)) return Empty;
            if (!_strId.TryGetValue(value, out int nv)) return Empty;

            var segs = new List<ArraySegment<int>>();
            if (category != null)
            {
                if (!_strId.TryGetValue(category, out int nc)) return Empty;
                var slot = TermSlice(nc, nk, nv);
                if (slot.Count > 0) segs.Add(slot);
            }
            else
            {
                // カテゴリ指定なし: key が一致する全 QKey を走る
                for (int q = 0; q < QKeyName.Length; q++)
                    if (QKeyName[q] == nk)
                    {
                        // Every qkey with this key name counts, whatever its category.
                        var slot = TermSliceByQKey(q, nv);
                        if (slot.Count > 0) segs.Add(slot);
                    }
            }
            // A node reached through several terms or categories appears once.
            return Union(segs);
        }

        public void AttributeAt(int node, int i, out int category, out int key, out int value)
        {
            // i is the position among the node's attributes, from 0 to NodeTerms.Len(node) - 1.
            int ai = NodeTerms.Items[NodeTerms.Start[node] + i];
            int qk = TermQKey[ai];
            category = QKeyCat[qk];
            key = QKeyName[qk];
            value = TermVal[ai];
        }

        /// <summary>scope の部分木にある要素だけを通す（VIZX 格納順による連続区間判定）。</summary>
        public int[] InSubtree(int[] sorted, int scope)
        {
            // A negative scope returns the input array itself.
            if (scope < 0) return sorted;
            int a = scope;
            // The subtree holds ids [scope, scope + SubtreeSize[scope]); scope 5 with size 3
            // covers 5, 6 and 7, so b is 8.
            int b = scope + _m.SubtreeSize[scope];
            // sorted must be ascending for both bounds to be valid.
            int lo = LowerBound(sorted, a);
            int hi = LowerBound(sorted, b);
            var res = new int[hi - lo];
            Array.Copy(sorted, lo, res, 0, hi - lo);
            return res;
        }

        /// <summary>
        /// Merge intersection of two ascending arrays; the result never exceeds the shorter one.
        /// </summary>
        public static int[] And(int[] a, int[] b)
        {
            var res = new int[Math.Min(a.Length, b.Length)];
            int ia = 0, ib = 0, n = 0;
            while (ia < a.Length && ib < b.Length)
            {
                if (a[ia] < b[ib]) ia++;
                else if (a[ia] > b[ib]) ib++;
                else { res[n++] = a[ia]; ia++; ib++; }
            }
            Array.Resize(ref res, n);
            return res;
        }

        /// <summary>
        /// Merges two ascending arrays into one ascending array without repeats.
        /// </summary>
        public static int[] Or(int[] a, int[] b)
        {
            return Union(new List<ArraySegment<int>> { new ArraySegment<int>(a), new ArraySegment<int>(b) });
        }
        // ---------------------------------------------------------------
        // Internal helpers
        // ---------------------------------------------------------------

        private int GramIndex(long g)
        {
            // Binary search over the sorted Grams; returns -1 when the gram never occurs.
            int lo = 0, hi = Grams.Length - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1;
                long v = Grams[mid];
                if (v < g) lo = mid + 1;
                else if (v > g) hi = mid - 1;
                else return mid;
            }
            return -1;
        }

        private ArraySegment<int> TermSlice(int cat, int key, int val)
        {
            // Rebuilds the same (category, key) composite that Build used; a pair that never
            // occurred has no term.
            if (!QKeyId.TryGetValue(((long)cat << 32) | (uint)key, out int qk))
                return new ArraySegment<int>(Empty);
            return TermSliceByQKey(qk, val);
        }

        private ArraySegment<int> TermSliceByQKey(int qk, int val)
        {
            // The same composite formula as Build, so a binary search over TermKey finds the term
            // slot.
            long key = (long)qk * StrCount + val;
            int lo = 0, hi = TermKey.Length - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1;
                long v = TermKey[mid];
                if (v < key) lo = mid + 1;
                else if (v > key) hi = mid - 1;
                else return TermNodes.Slice(mid);
            }
            return new ArraySegment<int>(Empty);
        }

        private static int[] NodesOf(Csr csr, List<int> stringIds)
        {
            // Empty slices are skipped, so a search with no hits returns Empty.
            var segs = new List<ArraySegment<int>>(stringIds.Count);
            foreach (var sid in stringIds)
            {
                var sl = csr.Slice(sid);
                if (sl.Count > 0) segs.Add(sl);
            }
            return Union(segs);
        }

        private static int LowerBound(int[] s, int v)
        {
            // Returns the first index whose value is at least v, or s.Length when there is none.
            int lo = 0, hi = s.Length;
            while (lo < hi)
            {
                int mid = (lo + hi) >> 1;
                if (s[mid] < v) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        private static int IntersectSorted(int[] a, int aLen, ArraySegment<int> b)
        {
            // Keeps the entries of a[0..aLen) that also occur in b, writing them to the front of
            // a; both inputs must be ascending. Returns the new length.
            int w = 0, ia = 0, ib = b.Offset;
            int ilim = b.Offset + b.Count;
            var bArr = b.Array;
            while (ia < aLen && ib < ilim)
            {
                int x = a[ia], y = bArr[ib];
                if (x < y) ia++;
                else if (x > y) ib++;
                else { a[w++] = x; ia++; ib++; }
            }
            return w;
        }

        private static int[] Union(List<ArraySegment<int>> segs)
        {
            if (segs.Count == 0) return Empty;
            // Summed as long so that an oversized total is caught before the allocation.
            long total = 0;
            foreach (var s in segs) total += s.Count;
            if (total > int.MaxValue) throw new NotSupportedException("Result set too large.");
            var buf = new int[total];
            int off = 0;
            foreach (var s in segs)
            {
                Array.Copy(s.Array, s.Offset, buf, off, s.Count);
                off += s.Count;
            }
            // The segments are concatenated and deduplicated; several are sorted first, while a
            // single segment is already ascending. The result is ascending and unique.
            if (segs.Count > 1) Array.Sort(buf);
            // Sorted order puts equal ids side by side, so one pass keeps the first of each run.
            int n = 0;
            for (int i = 0; i < buf.Length; i++)
                if (i == 0 || buf[i] != buf[i - 1]) buf[n++] = buf[i];
            if (n < buf.Length) Array.Resize(ref buf, n);
            return buf;
        }
    }
}

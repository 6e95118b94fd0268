/*
 * Supplies model-tree colors for each theme and defines shared helpers for the rest of the class:
 * weak side tables that attach data to Core instances, plain structs for geometry keys and
 * records, and an Aho-Corasick searcher that tests text against many patterns in one pass. The
 * searcher builds its entire automaton in the constructor and is read-only afterwards, so one
 * instance can be reused for many texts. The bulk thresholds and the single-keyword regex flag are
 * computed once, at static initialization, from the effective processor count.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms.VisualStyles;


using GalviTec.Markup;
using GalviTec.NET.Data;



using MeasureType = GalviTec.Markup.MeasureType;
using File = System.IO.File;
using Directory = System.IO.Directory;
using Path = System.IO.Path;




namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        /// <summary>
        /// Builds a new dictionary on every call, so callers may change it freely. Each branch
        /// fills the same 26 roles, so a lookup by any listed role succeeds for every theme. Dark
        /// and Gray take most colors from the palette and set a few fixed RGB values. Any other
        /// theme value falls to the default branch, which uses only fixed colors.
        /// </summary>
        internal static Dictionary<ModelTreeColorRole,Color> MODELTREE_ThemeColors(ModelTreeTheme theme)
        {
            var ret = new Dictionary<ModelTreeColorRole, Color>();
            // The palette is fetched for every theme, but only the Dark and Gray branches read it.
            var p = Controls.ThemePalette.For(theme);
            switch (theme)
            {
                case ModelTreeTheme.Dark:
                    ret[ModelTreeColorRole.Background] = p.Background;
                    ret[ModelTreeColorRole.AlternatingRowBackground] = Color.FromArgb(46, 48, 53);
                    ret[ModelTreeColorRole.Text] = p.Text;
                    ret[ModelTreeColorRole.DisabledText] = p.TextDisabled;
                    ret[ModelTreeColorRole.FilterMatchText] = Color.FromArgb(255, 170, 80);
                    ret[ModelTreeColorRole.FocusOutline] = p.TabSelectedText;

                    // Indirect selection and fully selected descendants get the same background
                    // and border here (Hover and HoverBorder), so those two states look identical.
                    // The default branch makes the same choice with fixed colors.
                    ret[ModelTreeColorRole.DirectSelectionBackground] = p.Checked;
                    ret[ModelTreeColorRole.DirectSelectionBorder] = p.Accent;
                    ret[ModelTreeColorRole.IndirectSelectionBackground] = p.Hover;
                    ret[ModelTreeColorRole.IndirectSelectionBorder] = p.HoverBorder;
                    ret[ModelTreeColorRole.FullySelectedDescendantsBackground] = p.Hover;
                    ret[ModelTreeColorRole.FullySelectedDescendantsBorder] = p.HoverBorder;
                    ret[ModelTreeColorRole.PartiallySelectedDescendantsBackground] = Color.FromArgb(52, 55, 60);
                    ret[ModelTreeColorRole.PartiallySelectedDescendantsBorder] = Color.FromArgb(90, 94, 100);

                    ret[ModelTreeColorRole.ExpanderBackground] = p.Background;
                    ret[ModelTreeColorRole.ExpanderBorder] = p.TextDisabled;
                    ret[ModelTreeColorRole.ExpanderGlyph] = p.Icon;

                    ret[ModelTreeColorRole.VisibilityBoxBackground] = p.Background;
                    ret[ModelTreeColorRole.VisibilityBoxBorder] = p.GroupLabel;
                    ret[ModelTreeColorRole.VisibilityCheckMark] = p.Text;
                    ret[ModelTreeColorRole.VisibilityPartialCheckMark] = p.TextDisabled;

                    ret[ModelTreeColorRole.ScrollBarBackground] = p.HeaderBand;
                    ret[ModelTreeColorRole.ScrollBarBorder] = p.HeaderBand;
                    ret[ModelTreeColorRole.ScrollBarButtonGlyph] = p.GroupLabel;
                    ret[ModelTreeColorRole.ScrollBarThumbBackground] = p.Pressed;
                    ret[ModelTreeColorRole.ScrollBarThumbBorder] = Color.FromArgb(90, 94, 100);
                    break;

                case ModelTreeTheme.Gray:
                    ret[ModelTreeColorRole.Background] = p.Background;
                    ret[ModelTreeColorRole.AlternatingRowBackground] = Color.FromArgb(104, 107, 112);
                    ret[ModelTreeColorRole.Text] = p.Text;
                    ret[ModelTreeColorRole.DisabledText] = p.TextDisabled;
                    ret[ModelTreeColorRole.FilterMatchText] = Color.FromArgb(255, 215, 120);
                    ret[ModelTreeColorRole.FocusOutline] = p.TabSelectedText;

                    ret[ModelTreeColorRole.DirectSelectionBackground] = p.Checked;
                    ret[ModelTreeColorRole.DirectSelectionBorder] = p.Accent;
                    ret[ModelTreeColorRole.IndirectSelectionBackground] = p.Hover;
                    ret[ModelTreeColorRole.IndirectSelectionBorder] = p.HoverBorder;
                    ret[ModelTreeColorRole.FullySelectedDescendantsBackground] = p.Hover;
                    ret[ModelTreeColorRole.FullySelectedDescendantsBorder] = p.HoverBorder;
                    ret[ModelTreeColorRole.PartiallySelectedDescendantsBackground] = Color.FromArgb(112, 115, 120);
                    ret[ModelTreeColorRole.PartiallySelectedDescendantsBorder] = Color.FromArgb(140, 143, 148);

                    ret[ModelTreeColorRole.ExpanderBackground] = p.Background;
                    ret[ModelTreeColorRole.ExpanderBorder] = p.TextDisabled;
                    ret[ModelTreeColorRole.ExpanderGlyph] = p.Icon;

                    ret[ModelTreeColorRole.VisibilityBoxBackground] = p.Background;
                    ret[ModelTreeColorRole.VisibilityBoxBorder] = p.GroupLabel;
                    ret[ModelTreeColorRole.VisibilityCheckMark] = p.Text;
                    ret[ModelTreeColorRole.VisibilityPartialCheckMark] = p.TextDisabled;

                    ret[ModelTreeColorRole.ScrollBarBackground] = p.HeaderBand;
                    ret[ModelTreeColorRole.ScrollBarBorder] = p.HeaderBand;
                    ret[ModelTreeColorRole.ScrollBarButtonGlyph] = p.GroupLabel;
                    ret[ModelTreeColorRole.ScrollBarThumbBackground] = p.Pressed;
                    ret[ModelTreeColorRole.ScrollBarThumbBorder] = Color.FromArgb(150, 154, 160);
                    break;

                // Color.FromArgb(r, g, b) gives fully opaque colors, so no role in this branch is
                // translucent.
                default:
                    ret[ModelTreeColorRole.Background] = Color.FromArgb(255, 255, 255);
                    ret[ModelTreeColorRole.AlternatingRowBackground] = Color.FromArgb(245, 245, 245);
                    ret[ModelTreeColorRole.Text] = Color.FromArgb(0, 0, 0);
                    ret[ModelTreeColorRole.DisabledText] = Color.FromArgb(150, 150, 150);
                    ret[ModelTreeColorRole.FilterMatchText] = Color.FromArgb(205, 88, 0);
                    ret[ModelTreeColorRole.FocusOutline] = Color.FromArgb(215, 0, 0);

                    ret[ModelTreeColorRole.DirectSelectionBackground] = Color.FromArgb(203, 225, 252);
                    ret[ModelTreeColorRole.DirectSelectionBorder] = Color.FromArgb(125, 162, 206);
                    ret[ModelTreeColorRole.IndirectSelectionBackground] = Color.FromArgb(233, 245, 255);
                    ret[ModelTreeColorRole.IndirectSelectionBorder] = Color.FromArgb(203, 225, 252);
                    ret[ModelTreeColorRole.FullySelectedDescendantsBackground] = Color.FromArgb(233, 245, 255);
                    ret[ModelTreeColorRole.FullySelectedDescendantsBorder] = Color.FromArgb(203, 225, 252);
                    ret[ModelTreeColorRole.PartiallySelectedDescendantsBackground] = Color.FromArgb(220, 220, 220);
                    ret[ModelTreeColorRole.PartiallySelectedDescendantsBorder] = Color.FromArgb(200, 200, 200);

                    ret[ModelTreeColorRole.ExpanderBackground] = Color.FromArgb(255, 255, 255);
                    ret[ModelTreeColorRole.ExpanderBorder] = Color.FromArgb(145, 145, 145);
                    ret[ModelTreeColorRole.ExpanderGlyph] = Color.FromArgb(29, 82, 128);

                    ret[ModelTreeColorRole.VisibilityBoxBackground] = Color.FromArgb(255, 255, 255);
                    ret[ModelTreeColorRole.VisibilityBoxBorder] = Color.FromArgb(29, 82, 128);
                    ret[ModelTreeColorRole.VisibilityCheckMark] = Color.FromArgb(0, 0, 0);
                    ret[ModelTreeColorRole.VisibilityPartialCheckMark] = Color.FromArgb(192, 192, 192);

                    ret[ModelTreeColorRole.ScrollBarBackground] = Color.FromArgb(240, 240, 240);
                    ret[ModelTreeColorRole.ScrollBarBorder] = Color.FromArgb(240, 240, 240);
                    ret[ModelTreeColorRole.ScrollBarButtonGlyph] = Color.FromArgb(171, 171, 171);
                    ret[ModelTreeColorRole.ScrollBarThumbBackground] = Color.FromArgb(255, 255, 255);
                    ret[ModelTreeColorRole.ScrollBarThumbBorder] = Color.FromArgb(171, 171, 171);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The weak table attaches an object to a Core without keeping that Core alive. The entry
        /// goes away when the Core is collected, so nothing here needs explicit cleanup.
        /// </summary>
        private static readonly ConditionalWeakTable<Core, object> SuppressedCores
            = new ConditionalWeakTable<Core, object>();

        /// <summary>
        /// A class rather than a struct, so the instance stored in LockTallies can be updated in
        /// place through the reference the table returns.
        /// </summary>
        internal sealed class LockTally
        {
            public int UpdateDebt;
            public int ViewBatchDebt;
            public int CommandLockDepth;
        }

        /// <summary>
        /// One tally per Core, with the same weak lifetime as SuppressedCores.
        /// </summary>
        private static readonly ConditionalWeakTable<Core, LockTally> LockTallies
            = new ConditionalWeakTable<Core, LockTally>();

        /// <summary>
        /// Separator characters for rows and for data fields inside one string. They are static and
        /// not readonly, so any code in the assembly can reassign them.
        /// </summary>
        static internal char rowSplitter = '↕';
        static internal char dataSplitter = '§';

        /// <summary>
        /// Dictionary key made of three integer coordinates. Equality is exact, and implementing
        /// IEquatable lets generic collections compare keys without boxing.
        /// </summary>
        struct FeatureEdgeVertexKey : IEquatable<FeatureEdgeVertexKey>
        {
            public long X;
            public long Y;
            public long Z;

            public FeatureEdgeVertexKey(long x, long y, long z)
            {
                X = x;
                Y = y;
                Z = z;
            }

            public bool Equals(FeatureEdgeVertexKey other)
            {
                return X == other.X && Y == other.Y && Z == other.Z;
            }

            public override bool Equals(object obj)
            {
                // Returns false for null or for any other type before the unboxing cast.
                return obj is FeatureEdgeVertexKey && Equals((FeatureEdgeVertexKey)obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Multiplication binds tighter than XOR, so this is (X*73856093) ^
                    // (Y*19349663) ^ (Z*83492791). Overflow wraps under unchecked, and the high 32
                    // bits are folded into the low 32. Example: (1, 0, 0) gives h = 73856093, h >>
                    // 32 = 0, hash 73856093.
                    long h = (long)X * 73856093L ^ (long)Y * 19349663L ^ (long)Z * 83492791L;
                    return (int)(h ^ (h >> 32));
                }
            }
        }

        /// <summary>
        /// Holds a face count and two vectors, N1 and N2, stored component by component.
        /// </summary>
        struct FeatureEdgeRecord
        {
            public int FaceCount;
            public double N1X;
            public double N1Y;
            public double N1Z;
            public double N2X;
            public double N2Y;
            public double N2Z;
        }

        /// <summary>
        /// Copying this struct copies the List reference, not the list, so both copies share the
        /// same Points.
        /// </summary>
        struct PipeCenterlinePiece
        {
            public List<Vector3D> Points;
            public double Radius;
        }

        /// <summary>
        /// Answers whether a text contains any of the patterns as a substring. The constructor
        /// turns the patterns into a complete automaton, and a search then costs one table lookup
        /// per character.
        /// </summary>
        private sealed class AhoCorasickSearcher
        {
            private readonly int[] _transitions;
            private readonly bool[] _isMatch;
            private readonly Dictionary<char, int> _charIndex;
            private readonly int[] _foldTable;
            private readonly int _alphabetSize;

            public AhoCorasickSearcher(IList<string> patterns, bool caseSensitive = false)
            {
                // Each distinct character, after folding, gets an index from 1 to k in order of
                // first appearance. Index 0 stands for every character that appears in no pattern.
                // Example: case-insensitive patterns "ab" and "B" give A=1 and B=2, so the
                // alphabet size is 3.
                _charIndex = new Dictionary<char, int>();
                foreach (string word in patterns)
                {
                    foreach (char c in word)
                    {
                        char k = caseSensitive ? c : char.ToUpperInvariant(c);
                        if (!_charIndex.ContainsKey(k)) _charIndex.Add(k, _charIndex.Count + 1);
                    }
                }
                _alphabetSize = _charIndex.Count + 1;

                // A direct map from every UTF-16 code unit to its symbol, with unmapped characters
                // left at 0. It lets ContainsAny skip both ToUpperInvariant and the dictionary
                // lookup for each character. It costs a 65536-entry array per searcher and a full
                // loop at construction.
                _foldTable = new int[0x10000];
                for (int i = 0; i <= 0xFFFF; i++)
                {
                    char k = caseSensitive ? (char)i : char.ToUpperInvariant((char)i);
                    int v;
                    if (_charIndex.TryGetValue(k, out v)) _foldTable[i] = v;
                }

                var trieRows = new List<int[]>();
                var matchFlags = new List<bool>();

                // State 0 is the root. NewRow reads _alphabetSize, so rows can only be created
                // after it has been set above.
                trieRows.Add(NewRow());
                matchFlags.Add(false);

                foreach (string word in patterns)
                {
                    // Walks each pattern from the root and adds states where edges are missing.
                    // The state that ends the pattern is marked as a match. A duplicate pattern
                    // follows the existing path and only sets the flag again.
                    int current = 0;
                    foreach (char ch in word)
                    {
                        char k = caseSensitive ? ch : char.ToUpperInvariant(ch);
                        int idx = _charIndex[k];
                        if (trieRows[current][idx] == -1)
                        {
                            trieRows[current][idx] = trieRows.Count;
                            trieRows.Add(NewRow());
                            matchFlags.Add(false);
                        }
                        current = trieRows[current][idx];
                    }
                    matchFlags[current] = true;
                }

                int n = trieRows.Count;
                var failLink = new int[n];
                var bfs = new Queue<int>();
                // At the root, missing edges, including symbol 0, loop back to the root. Real
                // children get the root as their fail link and start the breadth-first pass.
                for (int c = 0; c < _alphabetSize; c++)
                {
                    int child = trieRows[0][c];
                    if (child == -1) trieRows[0][c] = 0;
                    else { failLink[child] = 0; bfs.Enqueue(child); }
                }
                // Breadth-first order means a node's fail state is shallower and already fully
                // resolved, so its row can be copied from safely.
                while (bfs.Count > 0)
                {
                    int node = bfs.Dequeue();
                    // A state whose suffix is a pattern also counts as a match. Example: with
                    // "abc" and "b", the state for "ab" fails to "b" and inherits its flag. An
                    // empty pattern marks the root, and this line spreads that flag to every
                    // state, so any non-empty text then matches.
                    if (matchFlags[failLink[node]]) matchFlags[node] = true;
                    for (int c = 0; c < _alphabetSize; c++)
                    {
                        int child = trieRows[node][c];
                        if (child == -1)
                        {
                            // Missing edges borrow the fail state's transition, which makes the
                            // automaton complete, so a search never follows fail links.
                            trieRows[node][c] = trieRows[failLink[node]][c];
                        }
                        else
                        {
                            // A real child's fail link is wherever the parent's fail state goes on
                            // the same symbol.
                            failLink[child] = trieRows[failLink[node]][c];
                            bfs.Enqueue(child);
                        }
                    }
                }

                // Flattens the rows into one array in row-major order, so state s on symbol c is
                // at s * _alphabetSize + c.
                _transitions = new int[n * _alphabetSize];
                for (int i = 0; i < n; i++)
                {
                    Array.Copy(trieRows[i], 0, _transitions, i * _alphabetSize, _alphabetSize);
                }
                _isMatch = matchFlags.ToArray();
            }

            private int[] NewRow()
            {
                var row = new int[_alphabetSize];
                for (int i = 0; i < _alphabetSize; i++) row[i] = -1;
                return row;
            }

            internal bool ContainsAny(string text)
            {
                // Null or empty text returns false, even when an empty pattern would match
                // everything else. With no patterns, the automaton is a single non-matching state,
                // and every text returns false.
                if (string.IsNullOrEmpty(text)) return false;
                int state = 0;
                string s = text;
                for (int i = 0; i < s.Length; i++)
                {
                    // Unknown characters map to symbol 0. The method returns at the first match,
                    // so a search reads at most the whole text once.
                    state = _transitions[state * _alphabetSize + _foldTable[s[i]]];
                    if (_isMatch[state]) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Static readonly fields are evaluated once, at type initialization. Later changes in
        /// processor availability do not change these values.
        /// </summary>
        private static readonly int BULK_THRESHOLD_FULLMATCH = FullMatchThresholdFor(EffectiveProcessorCount());
        private static readonly int BULK_THRESHOLD_OR_META = MetaThresholdFor(EffectiveProcessorCount());
        private static readonly int BULK_THRESHOLD_OR_LITERAL = LiteralThresholdFor(EffectiveProcessorCount());
        /// <summary>
        /// True when the effective processor count is 4 or fewer.
        /// </summary>
        private static readonly bool REGEX_FOR_SINGLE_KEYWORD = EffectiveProcessorCount() <= 4;

        /// <summary>
        /// Attaches to any object a map from long keys to nullable colors, without keeping that
        /// object alive.
        /// </summary>
        static readonly ConditionalWeakTable<object, Dictionary<long, Color4n?>> _Object3DCustomColors = new ConditionalWeakTable<object, Dictionary<long, Color4n?>>();

        /// <summary>
        /// Unit names in ascending order. Index 0 is "bytes" and index 8 is "YB".
        /// </summary>
        static readonly string[] SizeSuffixes = new string[]
        {
            "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB"
        };
    }
}

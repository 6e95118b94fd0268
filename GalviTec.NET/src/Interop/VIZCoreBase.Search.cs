/*
 * Finds scene nodes by name and by richer search-set conditions, and also looks up sections and
 * builds mouse input presets. A quick search enters SearchRouted, which chooses between a single
 * engine query with a name pattern (Search_Name or Search) and BulkSearch. BulkSearch queries
 * every node of the allowed types and tests the names in managed code through BulkFilter. Name
 * patterns come from EscapeForNativeRegex and the BuildNameRegex helpers, and
 * SEARCHSET_ApplyNodeName reuses them, so both paths escape text identically.
 * SEARCHSET_TryBuildQueryCondition fills one QueryCondition step by step and stops at the first
 * rejected value, returning a localized message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using GalviTec.Markup;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        /// <summary>
        /// Multiplies the processor count by OBJECT3D_GEOMETRY_PROPERTY_AXIS_BAND_LIMIT and caps
        /// the product at 1000.
        /// </summary>
        static int LiteralThresholdFor(int processorCount)
        {
            return Math.Min(1000, processorCount * OBJECT3D_GEOMETRY_PROPERTY_AXIS_BAND_LIMIT);
        }

        /// <summary>
        /// Scales with the processor count and caps at 480: 8 processors give 200, and 32 give 480
        /// rather than 800.
        /// </summary>
        static int FullMatchThresholdFor(int processorCount)
        {
            return Math.Min(480, processorCount * 25);
        }

        /// <summary>
        /// Decides which search path runs, reports it through strategy, and returns the matching
        /// nodes. The order of checks matters: Regex and Wildcard modes are handled first and never
        /// reach bulk, then single keywords, then the bulk heuristics, and finally the regex Search
        /// path. Null or empty keywords are dropped, and if none remain the result is an empty list
        /// with strategy left at None.
        /// </summary>
        internal List<GalviTec.NET.Data.Node> SearchRouted(SearchCondition condition, out SearchStrategy strategy)
        {
            strategy = SearchStrategy.None;

            List<string> keywords = new List<string>();
            foreach (string keyword in condition.Keywords)
            {
                if (!string.IsNullOrEmpty(keyword)) keywords.Add(keyword);
            }

            if (keywords.Count == 0)
                return new List<GalviTec.NET.Data.Node>();

            bool fullMatch = condition.MatchMode == NameMatchMode.Exact;
            bool joinCondition = condition.KeywordCombine == ConditionCombine.And;

            if (condition.MatchMode == NameMatchMode.Regex)
            {
                strategy = SearchStrategy.NameRegex;
                // Regex mode uses only the first keyword as the pattern, and any further keywords
                // are ignored.
                return Search_Name(keywords[0], condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, false, condition.CaseSensitive, true);
            }

            if (condition.MatchMode == NameMatchMode.Wildcard)
            {
                strategy = SearchStrategy.NameRegex;
                // Wildcard mode folds all keywords into one anchored regex, joined by alternation
                // or by lookaheads depending on the And/Or combine.
                return Search_Name(BuildNameRegexTerms(keywords, false, true, joinCondition), condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, false, condition.CaseSensitive, true);
            }

            // This branch depends on the REGEX_FOR_SINGLE_KEYWORD switch, and an exact single
            // keyword always skips it and goes to Search_Name.
            if (keywords.Count == 1 && REGEX_FOR_SINGLE_KEYWORD && !fullMatch)
            {
                strategy = SearchStrategy.NameRegex;
                return Search(keywords, joinCondition, condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, fullMatch, condition.CaseSensitive);
            }

            if (keywords.Count == 1)
            {
                strategy = SearchStrategy.NameDirect;
                // With a single keyword, Search_Name decides between a plain exact name and a glob
                // regex.
                return Search_Name(keywords[0], condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, fullMatch, condition.CaseSensitive);
            }

            // Bulk is chosen only when every keyword can be matched by plain string tests and
            // IsBulkFaster judges the keyword count large enough.
            if (CanUseBulk(keywords, fullMatch) && IsBulkFaster(keywords, fullMatch, joinCondition))
            {
                strategy = SearchStrategy.Bulk;
                return BulkSearch(keywords, joinCondition, condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, fullMatch, condition.CaseSensitive);
            }

            // Exact + AND has no bulk form; otherwise fall back to bulk when the regex grows too long.
            if (CanUseBulk(keywords, fullMatch) && !(fullMatch && joinCondition) && EstimateRegexLength(keywords) > REGEX_LENGTH_FALLBACK)
            {
                strategy = SearchStrategy.Bulk;
                return BulkSearch(keywords, joinCondition, condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, fullMatch, condition.CaseSensitive);
            }

            strategy = SearchStrategy.NameRegex;
            // Reached when bulk was not chosen: for keywords CanUseBulk rejects, for exact And
            // joins, and for other sets whose count and estimated regex length stay within the
            // thresholds.
            return Search(keywords, joinCondition, condition.AssemblyOnly, condition.VisibleOnly, condition.SelectedNodeOnly, fullMatch, condition.CaseSensitive);
        }

        /// <summary>
        /// Gives a rough upper estimate of the combined regex size: 16, plus for each keyword twice
        /// its length (room for escaping) and 12 for grouping. For "abc" and "de" it gives 16 + 18
        /// + 16 = 50.
        /// </summary>
        private static int EstimateRegexLength(List<string> keywords)
        {
            int length = 16;
            foreach (string keyword in keywords) length += keyword.Length * 2 + 12;
            return length;
        }

        /// <summary>
        /// Tells whether every keyword can be matched by plain string tests. For example "*bolt*"
        /// passes, while "bo*lt", "bol?" or, in exact mode, "bolt*" fail.
        /// </summary>
        internal static bool CanUseBulk(List<string> keywords, bool fullMatch)
        {
            foreach (string keyword in keywords)
            {
                if (keyword.IndexOf('?') >= 0) return false;                // ? keeps the regex path
                if (fullMatch && keyword.IndexOf('*') >= 0) return false;   // Exact exposes no wildcard syntax
                if (keyword.Trim('*').IndexOf('*') >= 0) return false;      // interior '*' has no bounded literal
            }
            return true;
        }

        /// <summary>
        /// Only Or-joined searches ever go bulk. Exact keywords use BULK_THRESHOLD_FULLMATCH.
        /// Substring keywords use BULK_THRESHOLD_OR_META as soon as one trimmed term holds a
        /// wildcard or a character that escaping would change, and BULK_THRESHOLD_OR_LITERAL
        /// otherwise.
        /// </summary>
        private static bool IsBulkFaster(List<string> keywords, bool fullMatch, bool joinCondition)
        {
            if (fullMatch && joinCondition) return false;   // non-expressible AND
            if (joinCondition) return false;
            if (fullMatch) return keywords.Count >= BULK_THRESHOLD_FULLMATCH;
            foreach (string keyword in keywords)
            {
                string term = keyword.Trim('*');
                // Spaces and '#' pass through EscapeForNativeRegex unchanged, so a term like "pipe
                // #2" still counts as literal, while "a.b" counts as meta because it escapes to
                // "a\.b".
                if (term.IndexOf('*') >= 0 || term.IndexOf('?') >= 0 || EscapeForNativeRegex(term) != term)
                    return keywords.Count >= BULK_THRESHOLD_OR_META;
            }
            return keywords.Count >= BULK_THRESHOLD_OR_LITERAL;
        }

        /// <summary>
        /// Translates the node-type filter flags into a <see cref="QueryNodeType"/>
        /// bit set.
        /// </summary>
        private QueryNodeType ResolveNodeType(bool assemblyOnly)
        {
            if (assemblyOnly) return QueryNodeType.Assembly;
            // MODEL_EnableFace is tested before MODEL_EnableBody, so enabling faces also includes
            // bodies and body sets. With neither flag set, only assemblies and parts are queried.
            if (MODEL_EnableFace) return QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face;
            if (MODEL_EnableBody) return QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet;
            return QueryNodeType.Assembly | QueryNodeType.Part;
        }

        /// <summary>
        /// Wildcard takes precedence over exact. "bolt" gives ".*bolt.*" in contains mode and
        /// "^bolt$" in exact mode, and "bo?t*" gives "^bo.t.*$" in wildcard mode.
        /// </summary>
        internal static string BuildNameRegexSingle(string term, bool exact, bool wildcard)
        {
            if (wildcard) return "^" + BuildWildcardRegexBody(term) + "$";
            if (exact) return "^" + EscapeForNativeRegex(term) + "$";
            return ".*" + EscapeForNativeRegex(term) + ".*";
        }

        /// <summary>
        /// For the terms "A" and "B", exact gives "^(?:A|B)$", contains Or gives ".*(?:A|B).*", and
        /// contains And gives "^(?=.*A)(?=.*B).*$". Exact is tested first and has no And form, so
        /// an exact call ignores joinAnd.
        /// </summary>
        internal static string BuildNameRegexTerms(List<string> terms, bool exact, bool wildcard, bool joinAnd)
        {
            if (terms.Count == 1) return BuildNameRegexSingle(terms[0], exact, wildcard);
            if (exact)
                return "^(?:" + string.Join("|", terms.Select(EscapeForNativeRegex)) + ")$";
            if (wildcard)
            {
                if (!joinAnd) return "^(?:" + string.Join("|", terms.Select(BuildWildcardRegexBody)) + ")$";
                // Each lookahead ends its wildcard body with "$" after the leading "^", so every
                // term must match the whole name on its own.
                var lookaheads = terms.Select(term => "(?=" + BuildWildcardRegexBody(term) + "$)");
                return "^" + string.Join("", lookaheads) + ".*$";
            }
            if (!joinAnd) return ".*(?:" + string.Join("|", terms.Select(EscapeForNativeRegex)) + ").*";
            var joinedLookaheads = terms.Select(term => "(?=.*" + EscapeForNativeRegex(term) + ")");
            return "^" + string.Join("", joinedLookaheads) + ".*$";
        }

        /// <summary>
        /// Relies on Regex.Escape turning '*' and '?' into "\*" and "\?", so "AB*C?" becomes
        /// "AB.*C.".
        /// </summary>
        internal static string BuildWildcardRegexBody(string pattern)
        {
            return EscapeForNativeRegex(pattern).Replace("\\*", ".*").Replace("\\?", ".");
        }

        /// <summary>
        /// Builds one pattern from glob keywords. With condition set it uses And lookaheads;
        /// otherwise fullmatch selects an anchored alternation, and the remaining case a substring
        /// alternation. For "a*" and "b", And without fullmatch gives "^(?=.*?a)(?=.*?b).*", Or
        /// with fullmatch gives "^(a.*|b)$", and Or without it gives ".*(a|b).*".
        /// </summary>
        internal string CreateRegex(List<string> patterns, bool fullmatch, bool condition)
        {
            string regex;
            if (condition)
            {
                var terms = patterns.Select(p =>
                {
                    // Escape regex metacharacters, then turn '*' and '?' into wildcards.
                    string glob = EscapeForNativeRegex(p).Replace("\\*", ".*").Replace("\\?", ".");
                    // The leading "^" of the final pattern anchors these lookaheads, so each glob
                    // must span the whole name up to its "$".
                    if (fullmatch) return "(?=" + glob + "$)";

                    // Drop leading/trailing wildcards.
                    glob = StripEdgeWildcards(glob);
                    return "(?=.*?" + glob + ")";
                });
                regex = "^" + string.Join("", terms) + ".*";
            }
            else if (fullmatch)
            {
                string alternation = string.Join("|", patterns.Select(p =>
                {
                    string glob = EscapeForNativeRegex(p).Replace("\\*", ".*").Replace("\\?", ".");
                    return glob;
                }));
                regex = "^(" + alternation + ")$"; // Match the whole name.
            }
            else
            {
                string alternation = string.Join("|", patterns.Select(p =>
                {
                    string glob = EscapeForNativeRegex(p).Replace("\\*", ".*").Replace("\\?", ".");
                    // Edge wildcards add nothing inside the surrounding ".*( ).*" wrapper, so they
                    // are removed.
                    return StripEdgeWildcards(glob);
                }));
                regex = ".*(" + alternation + ").*";    //substring or partial.
            }

            return regex;
        }

        /// <summary>
        /// Works on already escaped text, so the only ".*" pairs at the edges are ones made from a
        /// user '*'. ".*bolt.*" becomes "bolt", and repeated edges such as ".*.*x" are stripped in
        /// full.
        /// </summary>
        private static string StripEdgeWildcards(string escaped)
        {
            while (escaped.StartsWith(".*")) escaped = escaped.Substring(2);
            while (escaped.EndsWith(".*")) escaped = escaped.Substring(0, escaped.Length - 2);
            return escaped;
        }

        /// <summary>
        /// Escapes a literal for the native regex engine: Regex.Escape, plus ']' and '}',
        /// with spaces and '#' left bare.
        /// </summary>
        internal static string EscapeForNativeRegex(string s)
        {
            // Regex.Escape leaves ']' and '}' bare but escapes spaces and '#', and these
            // replacements reverse both. For example, "a b#]" first becomes "a\ b\#]" and ends as
            // "a b#\]".
            return System.Text.RegularExpressions.Regex.Escape(s)
                .Replace("]", "\\]")
                .Replace("}", "\\}")
                .Replace("\\ ", " ")
                .Replace("\\#", "#");
        }

        /// <summary>
        /// Runs one engine query with the name as its pattern and adds visibility, selection and
        /// node-type filters. A null or empty name returns an empty list without querying.
        /// </summary>
        internal List<GalviTec.NET.Data.Node> Search_Name(string name, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false, bool caseSensitive = false, bool isRegex = false)
        {
            var results = new List<GalviTec.NET.Data.Node>();
            if (name == null || name == "") return results;

            string searchPattern;
            bool searchRegex;

            if (isRegex)
            {
                // Already a regex pattern - use as-is.
                searchPattern = name;
                searchRegex = true;
            }
            else if (fullMatch && !name.Contains("*") && !name.Contains("?"))
            {
                // Plain exact match.
                searchPattern = name;
                // Exact text with no '*' or '?' is sent as a plain name, so the engine compares it
                // literally and no escaping is applied.
                searchRegex = false;
            }
            else
            {
                // Escape the name, treat '*' and '?' in it as glob wildcards, then wrap:
                //   Contains  -> ".*escaped.*"
                //   Exact     -> "^escaped$"
                string escaped = EscapeForNativeRegex(name).Replace("\\*", ".*").Replace("\\?", ".");
                if (!fullMatch)
                {
                    // For example, "*bolt*" in contains mode escapes to ".*bolt.*", is stripped to
                    // "bolt" and rewrapped as ".*bolt.*", while exact "bolt?" becomes "^bolt.$".
                    escaped = StripEdgeWildcards(escaped);
                    searchPattern = ".*" + escaped + ".*";
                }
                else
                {
                    searchPattern = "^" + escaped + "$";
                }
                searchRegex = true;
            }

            var condition = new QueryCondition();
            condition.IsNodeNameRegex = searchRegex;
            condition.NodeName = searchPattern;
            condition.IsNodeNameCaseSensitive = caseSensitive;

            // Visibility is constrained only when visibleOnly is true; false leaves hidden and
            // shown nodes alike.
            if (visibleOnly)
                condition.IsVisible = true;

            // Both direct and indirect selection count as selected.
            if (selectedNodeOnly)
                condition.SelectionState = QueryNodeSelectionState.DirectSelected | QueryNodeSelectionState.IndirectSelected;

            condition.NodeType = ResolveNodeType(assemblyOnly);

            var result = VIZCore.Scene.Query(condition);
            results = OBJECT3D_ToNodes(result);
            return results;
        }

        /// <summary>
        /// Queries every node that passes the visibility, selection and type filters, with no name
        /// constraint, then filters names locally with a matcher chosen by mode. Case-insensitive
        /// tests upper-case both the keywords and the names with the invariant culture.
        /// </summary>
        internal List<GalviTec.NET.Data.Node> BulkSearch(List<string> keywords, bool joinCondition = false, bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool fullMatch = false, bool caseSensitive = false)
        {
            var results = new List<GalviTec.NET.Data.Node>();
            if (keywords == null || keywords.Count == 0) return results;

            var condition = new QueryCondition();
            if (visibleOnly) condition.IsVisible = true;
            if (selectedNodeOnly) condition.SelectionState = QueryNodeSelectionState.DirectSelected | QueryNodeSelectionState.IndirectSelected;
            condition.NodeType = ResolveNodeType(assemblyOnly);

            // The name test is applied after this query, so the whole result set without any name
            // filter is fetched first.
            var rawResult = VIZCore.Scene.Query(condition);

            // Match strings: fold case once up front so the per-name tests are pure Ordinal compares.
            var matchStrings = caseSensitive
                ? keywords
                : keywords.Select(k => k.ToUpperInvariant()).ToList();

            if (!fullMatch)
            {
                // Substring + trim('*') only.
                // A pattern reduced to '*' alone means "no substring test" (matches everything),
                // so drop it entirely rather than degrading the join/automaton to match-all.
                matchStrings = matchStrings.Select(k => k.Trim('*')).Where(k => k.Length > 0).ToList();
                // Keywords made only of '*' are all dropped, so a search for "*" alone returns
                // nothing.
                if (matchStrings.Count == 0) return results;
            }

            Func<string, bool> isMatch;
            if (fullMatch)
            {
                // Exact matching is a hash lookup on the whole name: without case sensitivity,
                // "Bolt" finds "BOLT", "bolt" or "Bolt" but not "Bolt1".
                var keywordSet = new HashSet<string>(matchStrings);
                isMatch = name => keywordSet.Contains(caseSensitive ? name : name.ToUpperInvariant());
            }
            else if (!joinCondition)
            {
                // The automaton is built from the original keyword text trimmed of '*', and it
                // receives caseSensitive itself rather than the pre-folded strings.
                var literals = keywords.Select(k => k.Trim('*')).Where(k => k.Length > 0).ToList();
                if (literals.Count == 0) return results;
                var automaton = new AhoCorasickSearcher(literals, caseSensitive);
                isMatch = automaton.ContainsAny;
            }
            else
            {
                // Conjunction of substrings: shortest first for fast failing.
                var sortedKeywords = matchStrings.OrderBy(k => k.Length).ToArray();
                // And mode needs every keyword as an ordinal substring: "PIPE" and "A" both match
                // "PIPE_A1".
                isMatch = name =>
                {
                    var content = caseSensitive ? name : name.ToUpperInvariant();
                    foreach (var k in sortedKeywords)
                        if (!content.Contains(k)) return false;
                    return true;
                };
            }

            return BulkFilter(rawResult, isMatch);
        }

        /// <summary>
        /// Walks each entity's nodes in parallel chunks and keeps the nodes whose names pass
        /// isMatch, in enumeration order. isMatch is called from several threads at once, so any
        /// matcher passed in must tolerate concurrent calls.
        /// </summary>
        private List<GalviTec.NET.Data.Node> BulkFilter(QueryResult result, Func<string, bool> isMatch)
        {
            var mappedResults = new List<GalviTec.NET.Data.Node>();
            foreach (var entity in result.Entities)
            {
                var nodes = entity.Nodes;
                int count = nodes.Count;
                if (count == 0) continue;

                // Scan in index-range chunks in parallel: each task fills a thread-private
                // hits[chunk] slot (no shared mutable state), and the chunks are concatenated
                // in order so the result preserves node-enumeration order exactly.
                var names = new string[count];
                int ni = 0;
                // Names are copied into an array first, so the parallel workers index plain
                // strings instead of enumerating the node collection.
                foreach (var n in nodes) names[ni++] = n.Name;

                // Aims for about 4096 names per chunk, with at most four chunks per processor.
                // With 8 processors, 10000 names give min(32, 2) = 2 chunks of 5000, and 1000
                // names give a single chunk of 1000.
                int chunkCount = Math.Max(1, Math.Min(Environment.ProcessorCount * 4, count / 4096));
                // Uses ceiling division, so the last chunk takes the remainder: 10001 names in 2
                // chunks gives 5001 and 5000.
                int chunkSize = (count + chunkCount - 1) / chunkCount;
                var hits = new List<int>[chunkCount];

                Parallel.For(0, chunkCount, chunk =>
                {
                    int start = chunk * chunkSize;
                    int end = Math.Min(count, start + chunkSize);
                    var list = new List<int>();
                    for (int j = start; j < end; j++)
                        if (isMatch(names[j])) list.Add(j);
                    hits[chunk] = list;
                });

                // Lists are read in chunk order, which keeps the original node order across
                // chunks.
                foreach (var list in hits)
                    if (list != null)
                        foreach (int i in list)
                            mappedResults.Add(new GalviTec.NET.Data.Node(VIZCore, nodes[i]));
            }
            return mappedResults;
        }

        // ------------------------------------------------------------------
        // Advanced query
        // ------------------------------------------------------------------

        /// <summary>
        /// 검색 집합 항목(<see cref="GalviTec.NET.Data.SearchSetItem"/>)을 Querying Engine의 단일 조건(<see cref="QueryCondition"/>)으로 치환합니다.
        /// 유효하지 않은 조합/값은 여기서 거부합니다.
        /// </summary>
        internal bool SEARCHSET_TryBuildQueryCondition(GalviTec.NET.Data.SearchSetItem item, out QueryCondition condition, out string error)
        {
            // Applies the item's sections in order: name, node type, selection, flags, attributes,
            // then bounding box. The first failing step returns false with its message and leaves
            // condition partly filled, so the condition is meaningful only when true is returned.
            condition = new QueryCondition();
            error = null;

            // A null item reports the same missing-name message.
            if (item == null) { error = LanguageManager.GetString("T0689", "노드 이름 검색어를 입력해야 합니다."); return false; }
            if (!SEARCHSET_ApplyNodeName(item, condition, out error)) return false;
            if (!SEARCHSET_ApplyNodeType(item, condition, out error)) return false;

            // Selection flags are combined, and with none set no selection filter is applied.
            QueryNodeSelectionState selection = 0;
            if (item.SelectDeselected) selection |= QueryNodeSelectionState.Deselected;
            if (item.SelectDirect) selection |= QueryNodeSelectionState.DirectSelected;
            if (item.SelectIndirect) selection |= QueryNodeSelectionState.IndirectSelected;
            if (selection != 0) condition.SelectionState = selection;

            if (item.Visible.HasValue) condition.IsVisible = item.Visible.Value;
            // RenderedOnly is applied after Visible, so it forces IsVisible to true even when
            // Visible is false.
            if (item.RenderedOnly) condition.IsVisible = true;   // Rendering → Rendered only
            if (item.Leaf.HasValue) condition.IsLeaf = item.Leaf.Value;
            if (item.HasAttributes.HasValue) condition.HasAttributes = item.HasAttributes.Value;
            if (item.OverrideColorIgnored.HasValue) condition.IsOverrideColorIgnored = item.OverrideColorIgnored.Value;
            if (item.NodeLevel.HasValue) condition.NodeLevel = (uint)item.NodeLevel.Value;

            if (!SEARCHSET_ApplyAttributes(item, condition, out error)) return false;
            if (!SEARCHSET_ApplyBoundingBox(item, condition, out error)) return false;
            return true;
        }

        /// <summary>
        /// Regex mode passes the text through as one pattern, while other modes split it on '|'
        /// into terms and build a regex with the shared builders. Empty text leaves no name filter
        /// and succeeds.
        /// </summary>
        private bool SEARCHSET_ApplyNodeName(GalviTec.NET.Data.SearchSetItem item, QueryCondition condition, out string error)
        {
            error = null;
            // The text is not split on '|' here, because in this mode '|' is regex alternation.
            if (item.NameMatch == NameMatchMode.Regex)
            {
                // Validate now so a bad pattern is reported here rather than by the engine.
                string pattern = (item.NameText ?? string.Empty).Trim();
                if (pattern.Length == 0) return true;
                // Only the .NET parser checks the syntax; the constructed Regex is discarded and
                // the pattern goes to the engine unchanged.
                try { new System.Text.RegularExpressions.Regex(pattern); }
                catch (System.ArgumentException ex) { error = LanguageManager.GetString("T0688", "정규식 오류") + ": " + ex.Message; return false; }

                condition.NodeName = pattern;
                condition.IsNodeNameRegex = true;
                condition.IsNodeNameCaseSensitive = item.NameCaseSensitive;
                return true;
            }

            // '|'로 구분된 여러 이름을 하나의 정규식으로 묶는다
            bool exact = item.NameMatch == NameMatchMode.Exact;
            bool wildcard = item.NameMatch == NameMatchMode.Wildcard;
            var terms = SEARCHSET_SplitNameTerms(item.NameText);
            if (terms.Count == 0) return true;

            bool joinAnd = item.NameCombine == ConditionCombine.And;
            if (terms.Count == 1)
            {
                // Unlike Search_Name, an exact term without wildcards still becomes an anchored
                // regex here.
                condition.NodeName = BuildNameRegexSingle(terms[0], exact, wildcard);
            }
            else
            {
                // Rejected because one name cannot equal several different exact terms, and
                // BuildNameRegexTerms has no exact And form.
                if (exact && joinAnd) { error = LanguageManager.GetString("T0690", "정확 검색에서 여러 이름을 AND로 묶을 수 없습니다."); return false; }
                condition.NodeName = BuildNameRegexTerms(terms, exact, wildcard, joinAnd);
            }
            condition.IsNodeNameRegex = true;   // 패턴 문자열을 항상 정규식으로 사용
            condition.IsNodeNameCaseSensitive = item.NameCaseSensitive;
            return true;
        }

        /// <summary>
        /// For example, " a | |b " gives ["a", "b"], and null or empty text gives an empty list.
        /// </summary>
        private static List<string> SEARCHSET_SplitNameTerms(string text)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(text)) return list;
            foreach (var term in text.Split('|'))
            {
                var t = term.Trim();
                if (t.Length > 0) list.Add(t);   // 항목별 앞뒤 공백 제거 + 빈 항목 무시
            }
            return list;
        }

        /// <summary>
        /// Builds the node-type bit set from the item's flags. At least one flag must be set, or
        /// the item is rejected.
        /// </summary>
        private bool SEARCHSET_ApplyNodeType(GalviTec.NET.Data.SearchSetItem item, QueryCondition condition, out string error)
        {
            error = null;
            QueryNodeType type = 0;
            if (item.TypeAssembly) type |= QueryNodeType.Assembly;
            if (item.TypePart) type |= QueryNodeType.Part;
            if (item.TypeBody) type |= QueryNodeType.Body;
            if (item.TypeBodySet) type |= QueryNodeType.BodySet;
            if (item.TypeFace) type |= QueryNodeType.Face;
            if (type == 0)
            {
                error = LanguageManager.GetString("T0691", "노드 타입을 하나 이상 선택해야 합니다.");
                return false;
            }
            condition.NodeType = type;
            return true;
        }

        /// <summary>
        /// Turns each attribute row into one NodeAttributeQueryCondition, and with no rows neither
        /// a filter nor an operator is set. Null rows are skipped. The first invalid row stops the
        /// loop with its message, and rows before it stay added.
        /// </summary>
        private bool SEARCHSET_ApplyAttributes(GalviTec.NET.Data.SearchSetItem item, QueryCondition condition, out string error)
        {
            error = null;
            if (item.Attributes == null || item.Attributes.Count == 0) return true;

            // The logical operator applies to every NodeAttributeQueryConditions entry.
            condition.NodeAttributeQueryConditionsLogicalOperator = item.AttributeCombineOr
                ? NodeAttributeQueryConditionsLogicalOperator.Or
                : NodeAttributeQueryConditionsLogicalOperator.And;

            foreach (var attr in item.Attributes)
            {
                if (attr == null) continue;
                // A blank category or name becomes null, while a null value becomes an empty
                // string.
                var category = SEARCHSET_Normalize(attr.Category);
                var name = SEARCHSET_Normalize(attr.Name);
                var value = attr.Value ?? string.Empty;

                var op = (NodeAttributeQueryConditionOperator)attr.Operator;
                if (!SEARCHSET_ValidateAttribute(op, name, value, out error)) return false;

                var cond = new NodeAttributeQueryCondition();
                cond.Operator = op;
                cond.Category = category;            // blank -> null
                cond.Name = name;                    // blank -> null
                cond.Value = value;
                cond.IsCategoryCaseSensitive = attr.CategoryCaseSensitive;
                cond.IsNameCaseSensitive = attr.NameCaseSensitive;
                cond.IsValueCaseSensitive = attr.ValueCaseSensitive;
                cond.IsValueRegex = attr.ValueIsRegex;
                condition.NodeAttributeQueryConditions.Add(cond);
            }
            return true;
        }

        /// <summary>
        /// The required fields depend on the operator: Match needs only a value, NotMatch and the
        /// comparisons need both name and value, and Defined and Undefined need only a name. Any
        /// other operator passes without checks.
        /// </summary>
        private bool SEARCHSET_ValidateAttribute(NodeAttributeQueryConditionOperator op, string name, string value, out string error)
        {
            error = null;
            switch (op)
            {
                case NodeAttributeQueryConditionOperator.Match:
                    if (string.IsNullOrEmpty(value)) error = LanguageManager.GetString("T0692", "속성 Match 조건은 Value가 필요합니다.");
                    break;
                case NodeAttributeQueryConditionOperator.NotMatch:
                case NodeAttributeQueryConditionOperator.GreaterThan:
                case NodeAttributeQueryConditionOperator.GreaterThanOrEqual:
                case NodeAttributeQueryConditionOperator.LessThan:
                case NodeAttributeQueryConditionOperator.LessThanOrEqual:
                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value)) error = LanguageManager.GetString("T0693", "속성 비교 조건은 Name과 Value가 필요합니다.");
                    break;
                case NodeAttributeQueryConditionOperator.Defined:
                case NodeAttributeQueryConditionOperator.Undefined:
                    if (string.IsNullOrEmpty(name)) error = LanguageManager.GetString("T0694", "속성 정의 여부 조건은 Name이 필요합니다.");
                    break;
            }
            return error == null;
        }

        /// <summary>
        /// Adds a spatial filter only when UseBoundingBox is set. It needs at least one relation
        /// flag and a box that reports IsValid.
        /// </summary>
        private bool SEARCHSET_ApplyBoundingBox(GalviTec.NET.Data.SearchSetItem item, QueryCondition condition, out string error)
        {
            error = null;
            if (!item.UseBoundingBox) return true;

            var relation = QueryBoundingBoxRelation.None;
            if (item.BoxDisjoint) relation |= QueryBoundingBoxRelation.Disjoint;
            if (item.BoxTouch) relation |= QueryBoundingBoxRelation.Touch;
            if (item.BoxEqual) relation |= QueryBoundingBoxRelation.Equal;
            if (item.BoxContain) relation |= QueryBoundingBoxRelation.Contain;
            if (item.BoxWithin) relation |= QueryBoundingBoxRelation.Within;
            if (item.BoxOverlap) relation |= QueryBoundingBoxRelation.Overlap;
            if (relation == QueryBoundingBoxRelation.None)
            {
                error = LanguageManager.GetString("T0695", "공간 검색은 관계를 하나 이상 선택해야 합니다.");
                return false;
            }

            var box = new BoundingBox3(
                new Vector3(item.BoxMinX, item.BoxMinY, item.BoxMinZ),
                new Vector3(item.BoxMaxX, item.BoxMaxY, item.BoxMaxZ));
            if (!box.IsValid)
            {
                error = LanguageManager.GetString("T0696", "BoundingBox 값이 올바르지 않습니다.");
                return false;
            }

            condition.BoundingBox = box;
            condition.BoundingBoxRelation = relation;
            condition.IsRawBoundingBox = item.BoxRaw;
            return true;
        }

        /// <summary>빈 문자열/공백은 ‘미지정(null)’으로 정규화합니다.</summary>
        private static string SEARCHSET_Normalize(string value)
        {
            // For example, "  Pipe " becomes "Pipe", and "" or "   " becomes null.
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }

        #region Section
        /// <summary>
        /// Returns the first section with this ID, or null when none matches or VIZCore is null.
        /// Each section ID is cast to int before the comparison.
        /// </summary>
        internal GalviTec.Markup.Section SECTION_Find(int id)
        {
            if (VIZCore == null) return null;
            return VIZCore.SectionManager.Sections.FirstOrDefault(s => (int)s.ID == id);
        }

        /// <summary>
        /// Compares the uint IDs directly, without any cast.
        /// </summary>
        internal GalviTec.Markup.Section SECTION_Find(uint id)
        {
            if (VIZCore == null) return null;
            return VIZCore.SectionManager.Sections.FirstOrDefault(s => s.ID == id);
        }
        #endregion

        /// <summary>
        /// Maps a preset to a builder. Named presets start from FromBase, while Custom and any
        /// unlisted value both fall back to InputBindingProfileBuilder.FromDefault.
        /// </summary>
        internal InputBindingProfileBuilder INPUT_BuildPresetBuilder(GalviTec.NET.Data.InputPreset preset)
        {
            switch (preset)
            {
                case GalviTec.NET.Data.InputPreset.Catia:
                    return INPUT_BuildCatia();
                case GalviTec.NET.Data.InputPreset.NX:
                    return INPUT_BuildNX();
                case GalviTec.NET.Data.InputPreset.SolidWorks:
                    return INPUT_BuildSolidWorks();
                case GalviTec.NET.Data.InputPreset.Inventor:
                    return INPUT_BuildInventor();
                case GalviTec.NET.Data.InputPreset.Navisworks:
                    return INPUT_BuildNavisworks();
                case GalviTec.NET.Data.InputPreset.Aveva:
                    return INPUT_BuildAveva();
                case GalviTec.NET.Data.InputPreset.Custom:
                    return InputBindingProfileBuilder.FromDefault();
                default:
                    return InputBindingProfileBuilder.FromDefault();
            }
        }

        /// <summary>
        /// Starts from FromBase, sets the global mouse bindings, then adds Walk and Fly modes
        /// configured by shared helpers. Left drag picks in a region and middle drag pans. Middle
        /// dragged together with left or right orbits, middle followed by left or right as a
        /// sequence drag zooms, and Control with middle drag also zooms.
        /// </summary>
        private static InputBindingProfileBuilder INPUT_BuildCatia()
        {
            return InputBindingProfileBuilder.FromBase()
                // 전역 baseline: CATIA 방식 매핑
                .Global(g =>
                {
                    g.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
                    g.Click(MouseButtonFlags.Middle).Does(DiscreteAction.FitAtCursor);
                    g.Drag(MouseButtonFlags.Middle).Does(DragAction.Pan);
                    g.Drag(MouseButtonFlags.Left | MouseButtonFlags.Middle).Does(DragAction.Orbit);
                    g.Drag(MouseButtonFlags.Middle | MouseButtonFlags.Right).Does(DragAction.Orbit);
                    g.SequenceDrag(MouseButtonFlags.Middle, MouseButtonFlags.Left).Does(DragAction.ZoomDrag);
                    g.SequenceDrag(MouseButtonFlags.Middle, MouseButtonFlags.Right).Does(DragAction.ZoomDrag);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Control).Does(DragAction.ZoomDrag);
                    g.Wheel().Does(WheelAction.ZoomWheel);
                })
                // Walk/Fly를 토글 모드로 추가
                .AddMode("Walk", m => INPUT_ConfigureWalkMode(m))
                .AddMode("Fly", m => INPUT_ConfigureFlyMode(m));
        }

        /// <summary>
        /// The global bindings make middle drag orbit and middle-plus-right drag pan, with Shift
        /// and Control variants for pan and zoom. The Orbit, Pan and Zoom modes each rebind left
        /// drag to that action, and Fly reuses the shared fly setup.
        /// </summary>
        private static InputBindingProfileBuilder INPUT_BuildNX()
        {
            return InputBindingProfileBuilder.FromBase()
                .Global(g =>
                {
                    g.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
                    g.Drag(MouseButtonFlags.Middle).Does(DragAction.Orbit);
                    g.Drag(MouseButtonFlags.Middle | MouseButtonFlags.Right).Does(DragAction.Pan);
                    g.Drag(MouseButtonFlags.Left | MouseButtonFlags.Middle).Does(DragAction.ZoomDrag);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Shift).Does(DragAction.Pan);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Control).Does(DragAction.ZoomDrag);
                    g.Wheel().Does(WheelAction.ZoomWheel);
                    g.DoubleClick(MouseButtonFlags.Left).Does(DiscreteAction.CenterViewAtCursor);
                    g.LongPress(MouseButtonFlags.Middle).Does(DiscreteAction.FitAtCursor);
                })
                .AddMode("Orbit", m => m.Drag(MouseButtonFlags.Left).Does(DragAction.Orbit))
                .AddMode("Pan", m => m.Drag(MouseButtonFlags.Left).Does(DragAction.Pan))
                .AddMode("Zoom", m => m.Drag(MouseButtonFlags.Left).Does(DragAction.ZoomDrag))
                .AddMode("Fly", m => INPUT_ConfigureFlyMode(m));
        }
    }
}

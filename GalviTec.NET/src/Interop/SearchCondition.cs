using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A name search: keywords, how each keyword matches, how the keywords combine, and which nodes
    /// are searched.
    /// </summary>
    public class SearchCondition
    {
        public List<string> Keywords { get; private set; }
        public NameMatchMode MatchMode { get; set; }
        public ConditionCombine KeywordCombine { get; set; }
        public bool AssemblyOnly { get; set; }
        public bool VisibleOnly { get; set; }
        public bool SelectedNodeOnly { get; set; }
        public bool CaseSensitive { get; set; }

        public SearchCondition(IEnumerable<string> keywords)
        {
            Keywords = keywords == null ? new List<string>() : new List<string>(keywords);
        }
    }
}

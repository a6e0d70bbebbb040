// Stand-in for Actipro's text library (ActiproSoftware.Text.Wpf), which can't be had here: the
// search options of a text find.
namespace ActiproSoftware.Text.Searching
{
    public class EditorSearchOptions
    {
        public string FindText { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool SearchUp { get; set; }
        public ISearchPatternProvider PatternProvider { get; set; } = SearchPatternProviders.Normal;
    }

    /// <summary>How a find text is matched.</summary>
    public interface ISearchPatternProvider
    {
        /// <summary>The regular expression that finds the text.</summary>
        string GetPattern(string findText);
    }

    public static class SearchPatternProviders
    {
        /// <summary>The text itself, literally.</summary>
        public static ISearchPatternProvider Normal { get; } = new NormalPatternProvider();

        private class NormalPatternProvider : ISearchPatternProvider
        {
            public string GetPattern(string findText) => System.Text.RegularExpressions.Regex.Escape(findText ?? string.Empty);
        }
    }
}

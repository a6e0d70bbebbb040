// Stand-in for Actipro SyntaxEditor for WPF (ActiproSoftware.SyntaxEditor.Wpf), which can't be had
// here: a plain text box whose active view finds text in it and selects the match.
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Markup;
using ActiproSoftware.Text.Searching;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/syntaxeditor", "ActiproSoftware.Windows.Controls.SyntaxEditor")]

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public class SyntaxEditor : TextBox
    {
        public SyntaxEditor()
        {
            ActiveView = new EditorView(this);
        }

        public EditorView ActiveView { get; }
    }

    public class EditorView
    {
        public EditorView(SyntaxEditor editor)
        {
            Searcher = new EditorSearcher(editor);
        }

        public EditorSearcher Searcher { get; }
    }

    /// <summary>Finds the next match after the selection (or before it, searching up) and selects it.</summary>
    public class EditorSearcher
    {
        private readonly SyntaxEditor _editor;

        public EditorSearcher(SyntaxEditor editor)
        {
            _editor = editor;
        }

        /// <summary>True when a match was found.</summary>
        public bool FindNext(EditorSearchOptions options)
        {
            string pattern = options.PatternProvider.GetPattern(options.FindText);
            if (options.MatchWholeWord)
                pattern = @"\b" + pattern + @"\b";
            var regex = new Regex(pattern, (options.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase) | (options.SearchUp ? RegexOptions.RightToLeft : RegexOptions.None));
            string text = _editor.Text ?? string.Empty;
            var match = options.SearchUp
                ? regex.Match(text, 0, _editor.SelectionStart)
                : regex.Match(text, _editor.SelectionStart + _editor.SelectionLength);
            if (!match.Success)
                return false;
            _editor.Select(match.Index, match.Length);
            return true;
        }
    }
}

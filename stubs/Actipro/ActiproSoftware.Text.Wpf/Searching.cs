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
    }
}

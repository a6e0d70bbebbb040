// Stand-in for Actipro SyntaxEditor for WPF (ActiproSoftware.SyntaxEditor.Wpf), which can't be had
// here: a plain text editor control whose view finds text in the document it holds.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/syntaxeditor", "ActiproSoftware.Windows.Controls.SyntaxEditor")]

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public class SyntaxEditor : Control
    {
        public string Text { get; set; }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation { internal class TmpNs {} }
//

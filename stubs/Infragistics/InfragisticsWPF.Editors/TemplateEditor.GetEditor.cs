// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the template
// editor an element of its template belongs to.
using System.Windows;

namespace Infragistics.Windows.Editors
{
    public partial class TemplateEditor
    {
        /// <summary>The nearest template editor at or above the element, else null.</summary>
        public static TemplateEditor GetEditor(DependencyObject element)
        {
            return Utilities.GetAncestorFromType(element, typeof(TemplateEditor), false) as TemplateEditor;
        }
    }
}

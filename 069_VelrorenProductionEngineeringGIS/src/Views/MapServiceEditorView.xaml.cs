/*
 * WPF user control with no custom code; the constructor only loads the paired XAML.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    using System.Windows.Controls;

    [ExcludeFromCodeCoverage]
    public partial class MapServiceEditorView : UserControl
    {
        public MapServiceEditorView()
        {
            InitializeComponent();
        }
    }
}

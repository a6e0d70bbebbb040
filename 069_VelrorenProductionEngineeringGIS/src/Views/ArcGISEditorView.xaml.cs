/*
 * WPF user control code-behind with no logic beyond loading the layout declared in its XAML.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ArcGISEditorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ArcGISEditorView : UserControl
    {
        public ArcGISEditorView()
        {
            // Builds the control tree from the markup.
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;


namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// Interaction logic for PluginView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PluginView : UserControl
    {
        public PluginView()
        {
            // Builds the element tree from the compiled markup; without this call the control
            // renders empty.
            InitializeComponent();
        }
    }
}

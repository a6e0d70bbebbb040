/*
 * Code-behind for a WPF options control that carries no logic, so everything it shows is defined
 * in XAML.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GISWorkspaceOptionsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class GISWorkspaceOptionsView : UserControl
    {
        public GISWorkspaceOptionsView()
        {
            // Builds the content defined in the markup.
            this.InitializeComponent();
        }
    }
}

/*
 * Thin WPF user control whose constructor only loads its XAML, leaving all content to the markup.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LocateNetworkView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class LocateNetworkView : UserControl
    {
        public LocateNetworkView()
        {
            this.InitializeComponent();
        }
    }
}

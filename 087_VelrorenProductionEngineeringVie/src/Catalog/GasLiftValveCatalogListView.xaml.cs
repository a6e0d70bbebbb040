/*
 * WPF user control code-behind whose only work is loading its XAML markup; the class is excluded
 * from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for GasLiftValveCatalogListView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class GasLiftValveCatalogListView : UserControl
    {
        public GasLiftValveCatalogListView()
        {
            InitializeComponent();
        }
    }
}

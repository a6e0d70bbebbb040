/*
 * Code-behind for a WPF user control whose only logic is loading its XAML layout; it is tagged
 * with a small FloatSize.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for PCPCatalogSelectorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = SizeDimension.Small)]
    public partial class PCPCatalogSelectorView: UserControl
    {
        public PCPCatalogSelectorView()
        {
            // InitializeComponent builds the XAML-declared elements; without it the control
            // renders empty.
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for another catalog list user control; it only loads its XAML, with ViewBehavior
 * asking for a Large float size.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for PCPCatalogListView.xaml
    /// </summary>
    [ViewBehavior(FloatSize = Velroren.Production.Engineering.UI.SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class PCPCatalogListView : UserControl
    {
        public PCPCatalogListView()
        {
            // Builds the elements declared in the matching XAML.
            this.InitializeComponent();
        }
    }
}

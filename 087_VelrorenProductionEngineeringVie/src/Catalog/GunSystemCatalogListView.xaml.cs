/*
 * Code-behind for a catalog list user control that only loads its XAML and requests a Large float
 * size through ViewBehavior.
 */
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    [ViewBehavior(FloatSize = Velroren.Production.Engineering.UI.SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class GunSystemCatalogListView : UserControl
    {
        public GunSystemCatalogListView()
        {
            this.InitializeComponent();
        }
    }
}

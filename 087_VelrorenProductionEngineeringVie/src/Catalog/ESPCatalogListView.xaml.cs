/*
 * Builds the XAML-defined content of a catalog list user control and does nothing else; its
 * attributes request a large float size and exclude it from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for ESPCatalogListView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    public partial class ESPCatalogListView : UserControl
    {
        public ESPCatalogListView()
        {
            InitializeComponent();
        }
    }
}

using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for FlowlineRiserCatalogSelectorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = UI.SizeDimension.Medium)]
    public partial class FlowlineRiserCatalogSelectorView : UserControl
    {
        public FlowlineRiserCatalogSelectorView()
        {
            InitializeComponent();
        }
    }
}

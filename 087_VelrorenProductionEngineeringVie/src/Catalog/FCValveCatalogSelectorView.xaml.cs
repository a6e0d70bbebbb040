using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for FCValveCatalogSelectorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = UI.SizeDimension.Medium)]
    public partial class FCValveCatalogSelectorView : UserControl
    {
        public FCValveCatalogSelectorView()
        {
            InitializeComponent();
        }
    }
}

using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for ReciprocatingCompressorCatalogSelectorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = UI.SizeDimension.Large)]
    public partial class ReciprocatingCompressorCatalogSelectorView : UserControl
    {
        public ReciprocatingCompressorCatalogSelectorView()
        {
            InitializeComponent();
        }
    }
}

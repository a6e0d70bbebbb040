/*
 * WPF user control code-behind for a pump catalog selector, marked with the same large float size
 * as the list view; construction only loads the XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for GenericPumpCatalogSelectorView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = UI.SizeDimension.Large)]
    public partial class GenericPumpCatalogSelectorView : UserControl
    {
        public GenericPumpCatalogSelectorView()
        {
            InitializeComponent();
        }
    }
}

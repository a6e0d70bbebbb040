/*
 * WPF user control code-behind for a pump catalog list, marked through ViewBehavior with a large
 * float size; its constructor only loads the XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI;
using static Velroren.Production.Engineering.UI.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for GenericPumpCatalogListView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    public partial class GenericPumpCatalogListView : UserControl
    {
        public GenericPumpCatalogListView()
        {
            // Named elements declared in the markup stay null until this call returns, so any
            // setup code must follow it.
            InitializeComponent();
        }
    }
}

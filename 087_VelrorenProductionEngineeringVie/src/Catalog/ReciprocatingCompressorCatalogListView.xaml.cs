/*
 * Code-behind for a WPF user control that a view attribute marks for large floating size; its only
 * logic is loading the XAML layout when the control is built.
 */
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for ReciprocatingCompressorCatalogListView.xaml
    /// </summary>
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class ReciprocatingCompressorCatalogListView : UserControl
    {
        public ReciprocatingCompressorCatalogListView()
        {
            // Named XAML elements are unset until this call loads the markup, so it must run
            // before they are used.
            InitializeComponent();            
        }
    }
}

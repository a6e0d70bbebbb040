/*
 * WPF user control whose code-behind only loads its XAML markup, tagged ExtraLarge for
 * ViewBehavior's FloatSize and excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for GlobalEquipmentCatalogView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = SizeDimension.ExtraLarge)]
    public partial class GlobalEquipmentCatalogView : UserControl
    {
        public GlobalEquipmentCatalogView()
        {
            // Builds the element tree defined in the XAML, so named elements exist only after this
            // call.
            this.InitializeComponent();
        }
    }
}

using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Interaction logic for ESPMotorCatalogSelectorView.xaml
    /// </summary>
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class ESPMotorCatalogSelectorView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ESPMotorCatalogSelectorView"/> class.
        /// </summary>
        public ESPMotorCatalogSelectorView()
        {
            // Loads the XAML and assigns the MotorCoefficients field, so any code using the grid
            // must run after this call.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The valve catalog dialog of the gas lift redesign: the valves its view model offers, one of which the user selects.</summary>
    public partial class GasliftValveCatalogSelectorView : UserControl
    {
        public GasliftValveCatalogSelectorView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>The view of the VPC gas lift valve catalog entry.</summary>
    public partial class VpcGasLiftValveCatalogSelectorView : UserControl
    {
        public VpcGasLiftValveCatalogSelectorView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>The editor of a PVT table fluid.</summary>
    public partial class PVTTableFluidView : UserControl
    {
        public PVTTableFluidView()
        {
            InitializeComponent();
        }
    }
}

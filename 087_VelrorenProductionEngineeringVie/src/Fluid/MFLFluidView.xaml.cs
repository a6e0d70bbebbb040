using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>The editor of an MFL fluid.</summary>
    public partial class MFLFluidView : UserControl
    {
        public MFLFluidView()
        {
            InitializeComponent();
        }
    }
}

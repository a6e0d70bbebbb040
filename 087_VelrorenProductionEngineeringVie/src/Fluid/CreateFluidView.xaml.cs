using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>The dialog that makes a new fluid of the model's fluid mode.</summary>
    public partial class CreateFluidView : UserControl
    {
        public CreateFluidView()
        {
            InitializeComponent();
        }
    }
}

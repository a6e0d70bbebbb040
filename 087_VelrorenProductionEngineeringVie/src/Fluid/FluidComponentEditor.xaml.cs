using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>The editor of a fluid component of the component library.</summary>
    public partial class FluidComponentEditor : UserControl
    {
        public FluidComponentEditor()
        {
            InitializeComponent();
        }
    }
}

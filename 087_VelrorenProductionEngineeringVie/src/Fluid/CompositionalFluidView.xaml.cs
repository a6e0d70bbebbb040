using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>The editor of a compositional fluid.</summary>
    public partial class CompositionalFluidView : UserControl
    {
        public CompositionalFluidView()
        {
            InitializeComponent();
        }
    }
}

namespace Velroren.Production.Engineering.Simulation.Controls
{
    using System.Diagnostics.CodeAnalysis;

    using System.Windows.Controls;

    [ExcludeFromCodeCoverage] // This is WPF control. No Unit tests required here.
    public partial class FluidRatiosOverrideView : UserControl
    {
        public FluidRatiosOverrideView()
        {
            // Loads the markup, which declares no elements, so the view is empty.
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for a WPF user control; its constructor loads the XAML-defined layout, and the
 * control has no other logic here.
 */
using Velroren.Production.Engineering.UI.Grid;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /// <summary>
    /// Interaction logic for OptimizerBoundaryConditionsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class OptimizerBoundaryConditionsView : UserControl
    {
        public OptimizerBoundaryConditionsView()
        {
            // Builds the visual tree and named elements declared in the XAML.
            InitializeComponent();
        }
    }
}

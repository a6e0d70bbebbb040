/*
 * WPF user control code-behind whose only work is loading its markup; it is excluded from code
 * coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer;

[ExcludeFromCodeCoverage]
public partial class OptimizerGlobalConstraintsView : UserControl
{
    public OptimizerGlobalConstraintsView()
    {
        // Loads and wires the elements declared in the paired XAML.
        InitializeComponent();
    }
}

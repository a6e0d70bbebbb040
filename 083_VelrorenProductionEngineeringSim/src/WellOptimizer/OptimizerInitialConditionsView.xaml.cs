/*
 * Code-behind for a WPF user control that adds no logic beyond building its XAML-declared content.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer;

[ExcludeFromCodeCoverage]
public partial class OptimizerInitialConditionsView : UserControl
{
    public OptimizerInitialConditionsView()
    {
        // Must run in the constructor so the markup's elements exist.
        InitializeComponent();
    }
}

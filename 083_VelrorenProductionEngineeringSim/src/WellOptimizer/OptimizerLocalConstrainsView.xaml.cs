/*
 * Code-behind for a WPF user control; the constructor only loads the paired XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer;

[ExcludeFromCodeCoverage]
public partial class OptimizerLocalConstrainsView : UserControl
{
    public OptimizerLocalConstrainsView()
    {
        // Builds the element tree declared in the XAML file.
        InitializeComponent();
    }
}

/*
 * Code-behind for a WPF user control with no logic of its own beyond loading markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer;

[ExcludeFromCodeCoverage]
public partial class OptimizerOptionsView : UserControl
{
    public OptimizerOptionsView()
    {
        // Creates the controls the paired XAML file declares.
        InitializeComponent();
    }
}

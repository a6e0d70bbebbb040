/*
 * WPF user control code-behind that only loads its XAML layout and is excluded from coverage.
 */
namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    [ExcludeFromCodeCoverage]
    public partial class SystemPerformanceView : UserControl
    {
        public SystemPerformanceView()
        {
            // Builds the XAML-defined element tree; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}

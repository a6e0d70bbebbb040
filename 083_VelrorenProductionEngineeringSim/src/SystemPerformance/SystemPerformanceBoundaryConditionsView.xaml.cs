/*
 * Code-behind for a WPF user control whose only logic loads its XAML layout; the attribute keeps
 * the class out of code coverage results.
 */
namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure;

    [ExcludeFromCodeCoverage]
    public partial class SystemPerformanceBoundaryConditionsView : UserControl
    {
        public SystemPerformanceBoundaryConditionsView()
        {
            // Builds the elements declared in the matching XAML, so the control would show nothing
            // without this call.
            this.InitializeComponent();
        }
    }
}

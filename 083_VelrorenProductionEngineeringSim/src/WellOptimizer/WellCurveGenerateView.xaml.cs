/*
 * Code-behind for a WPF user control, excluded from code coverage, whose constructor only loads
 * the control's XAML-defined content.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /// <summary>
    /// Interaction logic for WellCurveGenerateView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class WellCurveGenerateView : UserControl
    {
        public WellCurveGenerateView()
        {
            // Builds the elements declared in the XAML, so named elements stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}

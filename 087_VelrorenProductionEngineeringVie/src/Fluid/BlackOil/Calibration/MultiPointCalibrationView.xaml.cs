#nullable enable
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration;

/// <summary>
/// Interaction logic for MultiPointCalibrationView.xaml
/// </summary>
[ExcludeFromCodeCoverage]
public partial class MultiPointCalibrationView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MultiPointCalibrationView"/> class.
    /// </summary>
    public MultiPointCalibrationView()
    {
        // Loads the XAML; the named tabs, FluidTypeCombo and CalibrationCorrelationDataGrid stay
        // null until this call.
        InitializeComponent();
    }
}

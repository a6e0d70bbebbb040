#nullable enable
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration;

/// <summary>
/// Interaction logic for SinglePointCalibrationView.xaml
/// </summary>
[ExcludeFromCodeCoverage]
public partial class SinglePointCalibrationView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SinglePointCalibrationView"/> class.
    /// </summary>
    public SinglePointCalibrationView()
    {
        // Loads the XAML; the seven named correlation combos stay null until this call has run.
        InitializeComponent();
    }
}

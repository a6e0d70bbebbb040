namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.ParameterData
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// UI grid for presenting the test calibration parameters and the result.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationResultParameterTuningView : UserControl
    {
        /// <summary>
        /// The normalized diff special header
        /// </summary>
        public static readonly string NormalizedDiffSpecialHeader = CoreStrings.WellCalibrationTestResultNormalized + System.Environment.NewLine +
                                                                     CoreStrings.WellCalibrationTestResultDiff;

        /// <summary>
        /// Initializes a new instance of the <see cref="WellCalibrationResultParameterTuningView"/> class.
        /// </summary>
        public WellCalibrationResultParameterTuningView()
        {
            // Loads the XAML and assigns NormalizedVisibility and ParametersGrid, which stay null
            // until then, so code using them must follow this call. The two-line header is built
            // once for the type, not per instance.
            this.InitializeComponent();
        }
    }
}

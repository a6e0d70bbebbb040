namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.TestData
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// UI grid for presenting the test data and the calibration result for each test parameter.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationResultTestDataView : UserControl
    {
        /// <summary>
        /// The normalized diff special header
        /// </summary>
        public static readonly string NormalizedDiffSpecialHeader = CoreStrings.WellCalibrationTestResultNormalized + System.Environment.NewLine +
                                                                    CoreStrings.WellCalibrationTestResultDiff;

        /// <summary>
        /// Initializes a new instance of the <see cref="WellCalibrationResultTestDataView"/> class.
        /// </summary>
        public WellCalibrationResultTestDataView()
        {
            // Loads the XAML and assigns NormalizedVisibility and ParametersGrid, which stay null
            // until then, so code using them must follow this call. The two-line header is built
            // once for the type, not per instance.
            this.InitializeComponent();
        }
    }
}

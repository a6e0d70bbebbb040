/*
 * Represents the single cell that holds the value shared by all tests. It is shown as an enabled
 * cell ahead of the per-test cells.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized
{
    public class WellCalibrationResultNormalizedAllTestsCellViewModel : WellCalibrationResultNormalizedCellViewModel
    {
        public WellCalibrationResultNormalizedAllTestsCellViewModel(
            double value,
            IDisplayValueConverter displayValueConverter) : base(value, displayValueConverter, string.Empty, double.NaN)
        {
            // Overwrites the header that the base constructor built from the empty name and the
            // NaN factor, putting a fixed label in its place.
            TestName = CoreStrings.WellCalibrationParameterResultNormalized;
        }

        public override bool IsCellEnable { get { return true; } }
    }
}

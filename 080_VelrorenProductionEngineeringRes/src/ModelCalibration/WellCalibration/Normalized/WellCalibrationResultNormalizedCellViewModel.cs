/*
 * Holds one test's optimized value in the normalized grid, together with a two-line column header
 * that names the test and its normalized factor. A cell is disabled unless a subclass overrides
 * IsCellEnable.
 */
using System;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized
{
    public class WellCalibrationResultNormalizedCellViewModel : WellCalibrationResultCellViewModel
    {
        public WellCalibrationResultNormalizedCellViewModel(double value,
            IDisplayValueConverter displayValueConverter, string testName, double normalizedFactor)
            : base(value, displayValueConverter)
        {
            // The format keeps at most two decimals, so a factor of 1.2345 shows as NF=1.23 and
            // 2.0 shows as NF=2.
            TestName = $"{testName}{Environment.NewLine}{WellCalibrationResultConstants.Optimized} NF={normalizedFactor:0.##}";
        }

        public string TestName { get; protected set; }

        public virtual bool IsCellEnable { get { return false; } }
    }
}

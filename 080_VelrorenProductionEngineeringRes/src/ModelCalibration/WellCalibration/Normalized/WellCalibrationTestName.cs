/*
 * Wraps a result test name so that test names can be sorted with TestCaseNameComparer. The display
 * name is the result name itself, and no normalized error is ever reported.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized
{
    public class WellCalibrationTestName: IWellCalibrationTestName
    {
        public bool IsNormalized
        {
            // True only when the name equals the Normalized result constant, an ordinal string
            // comparison.
            get { return ResultTestName == WellCalibrationResultConstants.Normalized; }
        }

        public string ResultTestName { get; }

        public string TestName => ResultTestName;

        /// <summary>
        /// Fixed values: this wrapper carries no normalized error state.
        /// </summary>
        public bool HasNormalizedResultError => false;

        public string NormalizedErrorMessage => null;

        public WellCalibrationTestName(string resultTestName)
        {
            ResultTestName = resultTestName;
        }
    }
}

using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Looks up the keyword mapping for a well calibration test by test name.
    /// </summary>
    public interface IWellCalibrationOptimizeKeywordMapProvider
    {
        /// <summary>
        /// Gets the type of the well calibration test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <returns></returns>
        WellCalibrationOptKeywordMap GetWellCalibrationOptKeywordMap(string testName);
    }
}

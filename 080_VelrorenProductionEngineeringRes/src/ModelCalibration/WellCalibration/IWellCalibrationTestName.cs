namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    /// <summary>
    /// This interface provides information about a well calibration test name.
    /// </summary>
    public interface IWellCalibrationTestName
    {
        /// <summary>
        /// True if the test is a normalized test.
        /// </summary>
        bool IsNormalized { get; }

        /// <summary>
        /// Return the unique name of the result test name.
        /// </summary>
        string ResultTestName { get; }
    }
}

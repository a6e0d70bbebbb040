namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Supplies the labels for a well calibration case chart.
    /// </summary>
    public interface IWellCalibrationCaseLabelProvider
    {
        /// <summary>
        /// Return the name of the test.
        /// </summary>
        string TestName { get; }

        /// <summary>
        /// Return the 'Title'.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Return the 'Case Title'.
        /// </summary>
        string CaseTitle { get; }
    }
}

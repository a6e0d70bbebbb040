namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Denote the chart type of this object.
    /// </summary>
    public enum WellCalibrationChartTypeObject
    {
        /// <summary>
        /// Chart of a single test case.
        /// </summary>
        TestCase,

        /// <summary>
        /// Normalized chart.
        /// </summary>
        Normalized
    }
}

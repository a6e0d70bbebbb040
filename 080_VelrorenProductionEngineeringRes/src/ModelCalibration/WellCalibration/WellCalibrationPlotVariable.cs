namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Denote the Plot Variable used in the Normalized Well Calibration chart.
    /// </summary>
    public enum WellCalibrationPlotVariable
    {
        /// <summary>
        /// Variable on the axis of the normalized chart.
        /// </summary>
        Pressure,
        Temperature,
    }
}

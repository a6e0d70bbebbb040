namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration.CalibrationChart
{
    /// <summary>
    /// Tuning type of the BlackOil model
    /// </summary>
    public enum CalibrationTuningType
    {
        /// <summary>
        /// Test
        /// </summary>
        Test,
        /// <summary>
        /// Tuned
        /// </summary>
        Tuned,
        /// <summary>
        /// Untuned
        /// </summary>
        UnTuned
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.BlackOilTuning
{
    /// <summary>
    /// Each value is a calibration factor for one correlation output; the oil FVF and oil viscosity
    /// factors are split at the bubble point.
    /// </summary>
    public interface IBlackOilTuningDataProvider
    {
        /// <summary>
        /// Gor calibration factor.
        /// </summary>
        double GorCalibrationFactorData { get; }

        /// <summary>
        /// Oil FVF above BP calibration factor.
        /// </summary>
        double OilFvfAboveBpCalibrationFactorData { get; }
        /// <summary>
        /// Oil FVF at or below BP calibration factor.
        /// </summary>
        double OilFvfAtOrBelowBpCalibrationFactorData { get; }
        /// <summary>
        /// Dead oil viscosity calibration factor.
        /// </summary>
        double DeadOilViscosityCalibrationFactorData { get; }
        /// <summary>
        /// Oil viscosity above BP calibration factor.
        /// </summary>
        double OilViscosityAboveBpCalibrationFactorData { get; }
        /// <summary>
        /// Oil viscosity at or below BP calibration factor.
        /// </summary>
        double OilViscosityAtOrBelowBpCalibrationFactorData { get; }
        /// <summary>
        /// Gas viscosity calibration factor.
        /// </summary>
        double GasViscosityCalibrationFactorData { get; }
        /// <summary>
        /// Gas Z calibration factor.
        /// </summary>
        double GasZCalibrationFactorData { get; }
    }
}

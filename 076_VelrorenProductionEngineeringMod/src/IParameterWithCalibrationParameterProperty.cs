namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;
    
    /// <summary>
    /// Represent a parameter that can be calibrated in a well as part of its <see cref="WellCalibrationParameterProperty"></see>
    /// </summary>
    public interface IParameterWithCalibrationParameterProperty
    {
        #region Properties
        /// <summary>
        /// Calibration property this parameter maps to when calibrating a well.
        /// </summary>
        WellCalibrationParameterProperty WellCalibrationParameterProperty { get; }
        #endregion
    }
}

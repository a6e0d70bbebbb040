using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// Interface for a calibration test value with the capablity of assigning value 
    /// from the calibration test's result
    /// </summary>
    public interface IWellCalibrationAssignValueFromResult
    {
        /// <summary>
        /// Assigns value from the calibration test result.
        /// </summary>
        /// <param name="value">The value.</param>
        void Assign(double value, string propertyKey);
    }
}

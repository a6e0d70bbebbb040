/*
 * Declares a keyed numeric value, a ParameterKey with a DoubleValue. It is listed in the
 * TestDataPoints collection of an IImplWellCalibrationTestData and points back to it.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Calibration parameter and the result of calibration process
    /// </summary>
    public interface IImplWellCalibrationScalarItem : IImplModelItem
    {
        /// <summary>
        /// The value carries no UnitMeasurement tag and defaults to NaN.
        /// </summary>
        [DefaultValue(double.NaN)]
        double DoubleValue { get; set; } 

        [DefaultValue("")]
        string ParameterKey { get; set; }

        IImplWellCalibrationTestData WellCalibrationTestData { get; set; }
    }
}

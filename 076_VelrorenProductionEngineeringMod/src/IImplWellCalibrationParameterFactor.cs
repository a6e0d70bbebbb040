/*
 * Declares initial, minimum and maximum values for a calibration parameter, keyed by ParameterKey.
 * Each one belongs to an IImplWellCalibrationTestData through that type's ParameterFactors
 * collection and points back to it.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Calibration parameter cache
    /// </summary>
    public interface IImplWellCalibrationParameterFactor : IImplModelItem
    {
        [DefaultValue(double.NaN)]
        double InitialValue { get; set; }

        /// <summary>
        /// MaxValue and MinValue both default to NaN, and no ordering between them or InitialValue
        /// is declared here.
        /// </summary>
        [DefaultValue(double.NaN)]
        double MaxValue { get; set; }

        [DefaultValue(double.NaN)]
        double MinValue { get; set; }

        [DefaultValue("")]
        string ParameterKey { get; set; }

        IImplWellCalibrationTestData WellCalibrationTestData { get; set; }
    }
}

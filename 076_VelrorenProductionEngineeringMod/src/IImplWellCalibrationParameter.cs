/*
 * Declares one calibration parameter entry: a ParameterKey string, a Calibrate flag defaulting to
 * false, and a back reference to the owning IImplWellCalibrationOperation.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWellCalibrationParameter : IImplModelItem
    {
        [DefaultValue(false)]
        bool Calibrate { get; set; }

        /// <summary>
        /// A ParameterKey string also appears on IImplWellCalibrationParameterFactor and
        /// IImplWellCalibrationScalarItem.
        /// </summary>
        [DefaultValue("")]
        string ParameterKey { get; set; }

        IImplWellCalibrationOperation WellCalibrationOperation { get; set; }
    }
}

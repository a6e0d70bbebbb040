/*
 * Declares one survey point: current velocity and temperature at an elevation, each NaN by default
 * and tagged with the Flow_Velocity, Temperature and Elevation measures. Each point keeps a back
 * reference to its owning IImplWaterTempVelocitySurvey.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWaterTempVelocitySurveyPoint : IImplModelItem, System.IEquatable<IImplWaterTempVelocitySurveyPoint>
    {
        [UnitMeasurement("Flow_Velocity")]
        [DefaultValue(double.NaN)]
        double CurrentVelocity { get; set; }

        /// <summary>
        /// Points are located by an Elevation value, not by a Measured_Depth value.
        /// </summary>
        [UnitMeasurement("Elevation")]
        [DefaultValue(double.NaN)]
        double Elevation { get; set; }

        [UnitMeasurement("Temperature")]
        [DefaultValue(double.NaN)]
        double Temperature { get; set; }

        IImplWaterTempVelocitySurvey WaterTempVelocitySurvey { get; set; }
    }
}
